namespace DeviceCtrlLibrary
{
    /// <summary>
    /// The Module Configuration dialog of the PSA panel.
    /// </summary>
    public class ModuleConfig : PsaDialog
    {
        public ModuleConfig(PsaControl psaControl)
            : base(psaControl, "Module Configuration")
        {
        }
    }
}
