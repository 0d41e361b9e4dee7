using System;
using System.Windows.Forms;
using System.Collections.Generic;
using DeviceCtrlLibrary.FoxBox_PowerCageDevices;
using System.Windows.Forms.Design;

namespace DeviceCtrlLibrary
{
    public interface IView
    {
        // error handling
        void LogException(string ex, string exMethod);

        /// <summary>
        /// Raised when the user asks to save user presets.
        /// </summary>
        event EventHandler SaveUserPresets;

        // FoxBox_PowerCage resolution and frame rate short cut.
        Dictionary<int, FoxBox_PowerCageResolutionAndRate> DicOutputResolution();
        
        // Build Resolution and Rate map
        Dictionary<int, FoxBox_PowerCageResolutionAndRate> BuildOutputResTable();

        /// <summary>
        /// Builds the menu duration text shown in the view.
        /// </summary>
        string MenuDurationString(int nMenuDuration);

        // raise the control command event to DevEngine
        string RaiseOnCtrlCmdEvent(CmdName cmdName, CmdType cmdType, object[] objParams, bool block, bool bSendCmdAsByteBuffer);

        // omit video delay for FOXBOX, PowerCage, PowerCage RRP
        void DisablePowerCageControls();

    }
}
