using System.Windows.Forms;

namespace DeviceCtrlLibrary
{
    /// <summary>
    /// Control Command Event delegates
    /// </summary>
    /// <param name="evt">
    ///     CtrlCmdEventArgs object for command parameters
    /// </param>
    public delegate void CtrlCmdEventHandler(object sender, ref CtrlCmdEventArgs evt);

    /// <summary>
    /// Control Response Event delegates to user interface
    /// </summary>
    /// <param name="evt">
    ///     CtrlRespEventArgs object for response parameters
    /// </param>
    public delegate void CtrlRespEventHandler(object sender, ref CtrlRespEventArgs evt);

    // raise a control command and return its response
    public delegate string RaiseCtrlCmdEvent(CmdName cmdName, CmdType cmdType, object[] objParams, bool bBlockingCmd, bool bSendCmdAsByteBuffer);

    /// <summary>
    /// Same signature as RaiseCtrlCmdEvent, kept internal for use inside this library.
    /// </summary>
    internal delegate string RaiseOnCtrlCmdEventCallback(CmdName cmdName, CmdType cmdType, object[] objParams, bool block, bool bSendCmdAsByteBuffer);
}
