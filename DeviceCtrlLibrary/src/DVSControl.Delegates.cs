/*
 * Declares private delegate types nested in DVSControl, and a public holder class that groups a
 * SelAV value with fixed-size arrays of radio buttons and labels.
 */
using System.Windows.Forms;

namespace DeviceCtrlLibrary
{
    public partial class DVSControl : DeviceControl
    {
        private delegate void EnableDisableControlsCallback();

        private delegate void GetPixelPhaseCallback();

        private delegate void RestoreConfigurationCallback();

        private delegate void SaveConfigurationCallback();

        private delegate void SetReadOnlyCallback(bool bTabClicked);

        private delegate void UpdateInp4PresetsCallback();

        private delegate void UpdateUserControlCallback(RespEntry respData);
    }

    public class DVSControls
    {
        public SelAV selAV;

        /// <summary>
        /// The arrays are created with fixed lengths, but each element stays null until it is
        /// assigned.
        /// </summary>
        public RadioButton[] radioBtnsInput = new RadioButton[4];

        public RadioButton[] radioBtnsPip = new RadioButton[5];

        public Label[] labelsCtrlInpFormat = new Label[4];

    }
}
