/*
 * Declares the IN1508 input and output types, which add nothing to their base classes, plus
 * callback delegate signatures for the partial IN1508Control and a holder for its on-screen
 * controls. The delegates take no arguments, or a command name with an integer value.
 */
using System;
using System.Windows.Forms;
using System.Timers;
using Microsoft.Win32;

namespace DeviceCtrlLibrary
{
    public class IN1508DeviceInput : DeviceInput
    {
        #region Constructor

        public IN1508DeviceInput() : base()
        {

        }

        #endregion
    }

    public class IN1508DeviceOutput : DeviceOutput
    {
        #region Constructor

        public IN1508DeviceOutput() : base()
        {

        }

        #endregion 
    }

    public partial class IN1508Control : DeviceControl
    {
        #region Delegate Methods

        private delegate void EnableDisableControlsCallback();
        private delegate void SetReadOnlyCallback();
        private delegate void UpdateInp4PresetsCallback();
        private delegate void UpdateLsvImageItemCallback( CmdName cmdName, int imgVal );
        private delegate void UpdateLsvInpSmplingItemCallback( CmdName cmdName, int imgVal );

        #endregion        
    }

    public class IN1508Controls
    {
        public SelAV selAV;
        /// <summary>
        /// The arrays are created with room for eight input buttons and two picture-in-picture
        /// buttons, but each element stays null until code assigns it.
        /// </summary>
        public RadioButton[] btnsInput = new RadioButton[ 8 ];
        public RadioButton[] radioBtnsPip = new RadioButton[ 2 ];
    }
}
