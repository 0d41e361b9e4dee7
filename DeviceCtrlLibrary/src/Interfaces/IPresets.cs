namespace DeviceCtrlLibrary.Interfaces
{
    /// <summary>
    /// Preset settings that include screen saver timeout values.
    /// </summary>
    public interface IPresets
    {
        // screen saver timeout values
        byte[] ScreenSaverTimeoutArray { get; set; }
    }
}
