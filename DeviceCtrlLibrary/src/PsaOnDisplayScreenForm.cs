namespace DeviceCtrlLibrary
{
    /// <summary>
    /// The On Screen Display dialog of the PSA panel.
    /// </summary>
    public class PsaOnDisplayScreenForm : PsaDialog
    {
        public PsaOnDisplayScreenForm(PsaControl psaControl)
            : base(psaControl, "On Screen Display")
        {
        }
    }
}
