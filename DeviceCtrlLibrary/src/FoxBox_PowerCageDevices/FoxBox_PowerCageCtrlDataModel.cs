namespace DeviceCtrlLibrary.FoxBox_PowerCageDevices
{
    /// <summary>
    /// Holds the resolution and refresh-rate codes of the FOXBOX / PowerCage SR HDMI devices.
    /// </summary>
    public class FoxBox_PowerCageCtrlDataModel
    {
        public enum FOXBOX_PowerCage_SR_HDMI_RESOLUTIONS
        {
        }

        public enum FOXBOX_PowerCage_SR_HDMI_RefreshRates
        {
        }
    }
}
