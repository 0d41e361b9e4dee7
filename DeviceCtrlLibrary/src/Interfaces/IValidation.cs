namespace DeviceCtrlLibrary.Interfaces
{
    /// <summary>
    /// This interface manage all the validation of Ctrl commands that may have
    /// difference between MVP models or MVC.
    /// Different devices have different control behaviors regarding critical commands.
    /// </summary>
    public interface IValidation
    {
        // MVP::FOXBOX needs to check whether a message is a critical command     
        bool IsCriticalCommand(CmdName cmdName);

        /// <summary>
        /// Reports whether a device query is still running.
        /// </summary>
        bool IsQueryInProgress();
    }
}
