/*
 * Video format codes for FOXBOX_PowerCage controls; AUTO is 0.
 */
namespace DeviceCtrlLibrary
{
    public enum FOXBOX_PowerCageVideoFormat
    {
        AUTO    = 0,
        DVI     = 1,
        HDMIRGB = 2,
    }
}
