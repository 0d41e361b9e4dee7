using DeviceCtrlLibrary.Interfaces;

namespace DeviceCtrlLibrary.Interfaces
{
    /// <summary>
    /// Reports an error as a plain string.
    /// </summary>
    public delegate void ErrEventHandler(object sender, string err);

    public interface IError
    {
        event ErrEventHandler ErrEvent;
        /// <summary>
        /// Raises ErrEvent with the given text.
        /// </summary>
        void InvokeError(string str);
    }

    public interface IModel
    {
        // return menu duration string. "Always On" for 0, "x mins" for else
        string MenuDurationString(int nMenuDuration);
        
        // log exception encounted during operation
        void LogException(string ex, string exMethod);
        
        // interface to DevEngine
        string RaiseOnCtrlCmdEvent(CmdName cmdName, CmdType cmdType, object[] objParams, bool block, bool bSendCmdAsByteBuffer);
        /// <summary>
        /// Like RaiseOnCtrlCmdEvent but returns nothing; nSleep is passed with the command.
        /// </summary>
        void SubmitCommand(CmdName cmdName, CmdType cmdType, object[] objParams, bool bBlockMode, bool bSendCmdAsByteBuffer, int nSleep);
    }
}
