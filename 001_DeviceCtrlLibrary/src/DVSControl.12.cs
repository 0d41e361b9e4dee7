using System.Windows.Forms;
using LanterexCorLib;
using LanterexDriverCatalog;

namespace DeviceCtrlLibrary
{
    public partial class DVSControl : DeviceControl
    {
        private delegate void EnableDisableControlsCallback();

        private delegate void GetDeviceSettingsCallback();

        private delegate void GetPixelPhaseCallback();

        private delegate string GetTotalPixelCallback();

        private delegate string RaiseOnCtrlCmdEventCallback(CmdName cmdName, CmdType cmdType, object[] objParams, bool block, bool bSendCmdAsByteBuffer);

        private delegate void RestoreConfigurationCallback();

        private delegate void SaveConfigurationCallback();

        private delegate void SetReadOnlyCallback(bool bTabClicked);

        private delegate void UpdateInp4PresetsCallback();

        private delegate void UpdateUserControlCallback(RespEntry respData);
    }

    /// <summary>
    /// Groups the panel's selector controls and format labels so they can be indexed by position
    /// rather than by individual field.
    /// </summary>
    public class DVSControls
    {
        public SelAV selAV;

        /// <summary>
        /// Four input selectors, one label per input below, so the two arrays share an index.
        /// </summary>
        public RadioButton[] radioBtnsInput = new RadioButton[4];

        /// <summary>
        /// Picture-in-picture has five choices, one more than the inputs.
        /// </summary>
        public RadioButton[] radioBtnsPip = new RadioButton[5];

        public Label[] labelsCtrlInpFormat = new Label[4];

    }
}
