/*
 * Declares private delegate types for DVS510Control, in a form usable with Control.Invoke. Only
 * RaiseOnCtrlCmdEventCallback returns a value (a string) and takes parameters beyond one.
 * UpdateUserControlCallback takes a single RespEntry, and the rest take nothing.
 */
using System.Windows.Forms;

namespace DeviceCtrlLibrary
{
    public partial class DVS510Control : DeviceControl
    {
        private delegate string RaiseOnCtrlCmdEventCallback(CmdName cmdName, CmdType cmdType, object[] objParams, bool block, bool bSendCmdAsByteBuffer);
        private delegate void GetDeviceSettingsCallback();
        private delegate void EnableDisableControlsCallback();
        private delegate void SetReadOnlyCallback();
        private delegate void UpdateUserControlCallback(RespEntry respData);
        private delegate void UpdateInp4PresetsCallback();
        private delegate void SaveConfigurationCallback();
        private delegate void RestoreConfigurationCallback();
    }
}
