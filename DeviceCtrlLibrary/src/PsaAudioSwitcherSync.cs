namespace DeviceCtrlLibrary
{
    /// <summary>
    /// The Audio Switcher Sync dialog of the PSA panel.
    /// </summary>
    public class AudioSwitcherSync : PsaDialog
    {
        public AudioSwitcherSync(PsaControl psaControl)
            : base(psaControl, "Audio Switcher Sync")
        {
        }
    }
}
