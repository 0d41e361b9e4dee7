/*
 * Event delegates plus two interfaces. IEventAdaptor bundles the command, connection, error text
 * and RespEntry update events, and IFoxBox_PowerCageView fills the test pattern and shutdown delay
 * lists.
 */
using System;

using DeviceCtrlLibrary.FoxBox_PowerCageDevices;

namespace DeviceCtrlLibrary.Interfaces
{
    /// <summary>
    /// Same names as DeviceCtrlLibrary delegates but distinct types, so importing both namespaces
    /// makes unqualified uses ambiguous.
    /// </summary>
    public delegate bool IsDeviceConnectedEventHandler(object sender, EventArgs evt);
    public delegate void SendCmdEventHandler(object sender, ref CtrlCmdEventArgs evt);
    public delegate void UpdateUserControlHandler(RespEntry resp);
    public delegate void DisconnectEventHandler(object sender, EventArgs evt);
    public delegate void DisplayErrorMessageHandler(string evt);

    public interface IEventAdaptor
    {
        event SendCmdEventHandler SendCmdEvent;
        event IsDeviceConnectedEventHandler IsDeviceConnectedEvent;
        event DisconnectEventHandler DisconnectEvent;
        event DisplayErrorMessageHandler DisplayErrorMessage;
        event UpdateUserControlHandler UpdateUserControlEvent;
    }

    public interface IFoxBox_PowerCageView
    {
        void InitTestPatternImageList();
        void InitVideoShutdownDelayList();
    }
}
