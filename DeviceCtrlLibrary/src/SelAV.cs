/*
 * Audio/video selection codes; Both (2) selects the two together.
 */
namespace DeviceCtrlLibrary
{
    public enum SelAV
    {
        Audio = 0,
        Video = 1,
        Both  = 2,
    }
}
