/*
 * Base panel that a host drives only through events and virtual methods. A panel raises
 * ControlCmdEvent with a command, and the host later hands the reply to UpdateUserControl. Every
 * raiser reads its event into a local before using it. Those raisers that return a value give
 * false or null when nothing is subscribed, so a panel without a host sees a failed result rather
 * than an exception. The overridable members are empty or minimal here, leaving behaviour to
 * subclasses. The helpers at the end check picture values and merge a parsed size or position
 * reply into a range and an up-down control.
 */
using System;
using System.Windows.Forms;

namespace DeviceCtrlLibrary
{
    /// <summary>
    /// Base of the device control panels. A panel sends each command to its host through
    /// ControlCmdEvent and takes the reply back in UpdateUserControl; the other events ask the host
    /// about the connection, ranges and the device's files.
    /// </summary>
    public class DeviceControl : UserControl
    {
        private string partNumber;
        private ConnectionType connectionType;
        private int securityLevel;
        /// <summary>
        /// Upper bound of IsValidInput; it starts at 0, so until a host sets MaxInputs every input
        /// number is rejected.
        /// </summary>
        private int maxInputs;
        private int maxOutputs;
        private string firmwareVersion;

        #region Events
        public event CtrlCmdEventHandler ControlCmdEvent;
        public event CtrlRespEventHandler ControlRespEvent;
        public event GetCmdMinMaxEventHandler GetCmdMinMaxEvent;
        public event IsDeviceConnectedEventHandler IsDeviceConnectedEvent;
        public event DisconnectEventHandler DisconnectEvent;
        public event ReconnectEventHandler ReconnectEvent;
        public event LogErrorEventHandler LogErrorEvent;
        public event GetFileFromDeviceEventHandler GetFileFromDeviceEvent;
        public event UploadFileToDeviceEventHandler UploadFileToDeviceEvent;
        public event DeleteDeviceFileEventHandler DeleteDeviceFileEvent;
        public event GetDeviceDirectoryEventHandler GetDeviceDirectoryEvent;
        public event StartCheckConnectAliveEventHandler StartCheckConnectAliveEvent;
        public event StopCheckConnectAliveEventHandler StopCheckConnectAliveEvent;
        public event StartWaitDialogTimerEventHandler StartWaitDialogTimerEvent;
        public event StopWaitDialogTimerEventHandler StopWaitDialogTimerEvent;
        #endregion Events

        #region Properties
        public string PartNumber
        {
            get { return partNumber; }
            set { partNumber = value; }
        }

        public ConnectionType ConnectionType
        {
            get { return connectionType; }
            set { connectionType = value; }
        }

        /// <summary>
        /// Operator level: 11 user, 12 admin (EnumSecurityLevel).
        /// </summary>
        public int SecurityLevel
        {
            get { return securityLevel; }
            set { securityLevel = value; }
        }

        public int MaxInputs
        {
            get { return maxInputs; }
            set { maxInputs = value; }
        }

        public int MaxOutputs
        {
            get { return maxOutputs; }
            set { maxOutputs = value; }
        }

        public virtual string FirmwareVersion
        {
            get { return firmwareVersion; }
            set { firmwareVersion = value; }
        }

        /// <summary>
        /// The base returns null, so callers of a panel that does not override it get no data
        /// object.
        /// </summary>
        public virtual CtrlData DeviceData
        {
            get { return null; }
        }
        #endregion Properties

        #region Members a panel overrides
        public virtual void InitDeviceControl()
        {
        }

        /// <summary>
        /// Applies a device reply to the panel.
        /// </summary>
        public virtual void UpdateUserControl(RespEntry respData)
        {
        }

        /// <summary>
        /// Inputs are 1-based and inclusive: with MaxInputs 8, inputs 1 and 8 pass while 0 and 9
        /// fail.
        /// </summary>
        public virtual bool IsValidInput(int input)
        {
            return input >= 1 && input <= maxInputs;
        }

        public virtual bool IsSerialConnection()
        {
            return connectionType == ConnectionType.Serial;
        }

        public virtual void ReSubmitCommand(CmdEntry cmdEntry)
        {
        }

        public virtual void ShowHideMenu(bool bShow)
        {
        }

        public virtual void SetExeMode(int nExeMode)
        {
        }

        public virtual void KillWaitDialog()
        {
        }

        public virtual void EnableDeviceControl(bool ctrlStatus)
        {
            // Setting Enabled on a UserControl also makes its child controls unusable, so this
            // turns the whole panel on or off.
            Enabled = ctrlStatus;
        }

        public virtual void SetOnScreenDisplay(int osdMode)
        {
        }

        public virtual void SetAudioSwitcherSync()
        {
        }

        public virtual void SetTouchScreenPanel()
        {
        }

        /// <summary>
        /// Being internal, it can be overridden or called only from inside this assembly; the base
        /// does nothing.
        /// </summary>
        internal virtual void IncrementDecrementHorizontalSize(char cValue)
        {
        }

        internal virtual void IncrementDecrementVerticalSize(char cValue)
        {
        }
        #endregion Members a panel overrides

        #region Host menu handlers
        /// <summary>
        /// Shaped as an EventHandler so a host can attach it directly to a menu item's Click; the
        /// base ignores the click.
        /// </summary>
        public virtual void ResetAudioInputLevels(object sender, EventArgs e)
        {
        }

        public virtual void ResetPictureImagePositionAndSizeControls(object sender, EventArgs e)
        {
        }

        public virtual void ResetToFactoryDefaults(object sender, EventArgs e)
        {
        }

        public virtual void ResetToAbsoluteDefaults(object sender, EventArgs e)
        {
        }

        public virtual void SaveRestoreConfiguration(object sender, EventArgs e)
        {
        }
        #endregion Host menu handlers

        #region Event raisers
        /// <summary>
        /// e is passed by ref both here and in the handler call, so an args object that a handler
        /// assigns reaches the calling panel's own variable.
        /// </summary>
        protected void OnControlCmdEvent(ref CtrlCmdEventArgs e)
        {
            // Reading the event into a local first means the null test and the call use the same
            // delegate list even if a handler unsubscribes in between; every raiser below does the
            // same.
            CtrlCmdEventHandler handler = ControlCmdEvent;
            if (handler != null)
            {
                handler(this, ref e);
            }
        }

        protected void OnControlRespEvent(ref CtrlRespEventArgs e)
        {
            CtrlRespEventHandler handler = ControlRespEvent;
            if (handler != null)
            {
                handler(this, ref e);
            }
        }

        /// <summary>
        /// False when no host answers.
        /// </summary>
        protected bool OnGetCmdMinMaxEvent(ref CmdMinMaxEventArgs e)
        {
            // A true result means only that a handler ran; whether it knew the command has to be
            // read from e.
            GetCmdMinMaxEventHandler handler = GetCmdMinMaxEvent;
            if (handler == null)
            {
                return false;
            }
            handler(this, ref e);
            return true;
        }

        protected bool OnIsDeviceConnectedEvent(object sender, EventArgs e)
        {
            IsDeviceConnectedEventHandler handler = IsDeviceConnectedEvent;
            // With no handler the && stops at false; with several handlers the bool is the one the
            // last handler returned.
            return handler != null && handler(sender, e);
        }

        /// <summary>
        /// Forwards the caller's sender and e rather than this, unlike the command raisers.
        /// </summary>
        protected void OnDisconnectEvent(object sender, EventArgs e)
        {
            DisconnectEventHandler handler = DisconnectEvent;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        protected bool OnReconnectEvent(bool bSilent)
        {
            ReconnectEventHandler handler = ReconnectEvent;
            return handler != null && handler(bSilent);
        }

        /// <summary>
        /// With no host subscribed, the message is dropped with no fallback.
        /// </summary>
        protected void OnLogErrorEvent(string strMsg, string strMethodName)
        {
            LogErrorEventHandler handler = LogErrorEvent;
            if (handler != null)
            {
                handler(strMsg, strMethodName);
            }
        }

        /// <summary>
        /// Here and in the upload and delete raisers, false stands both for no subscribed host and
        /// for a host that reports failure.
        /// </summary>
        protected bool OnGetFileFromDeviceEvent(string sourceFilePath, string destinationFilePath)
        {
            GetFileFromDeviceEventHandler handler = GetFileFromDeviceEvent;
            return handler != null && handler(sourceFilePath, destinationFilePath);
        }

        protected bool OnUploadFileToDeviceEvent(string sourceFilePath, string destinationFilePath)
        {
            UploadFileToDeviceEventHandler handler = UploadFileToDeviceEvent;
            return handler != null && handler(sourceFilePath, destinationFilePath);
        }

        protected bool OnDeleteDeviceFileEvent(string filePath)
        {
            DeleteDeviceFileEventHandler handler = DeleteDeviceFileEvent;
            return handler != null && handler(filePath);
        }

        protected Lanterex.Communication.FileTransfer.DeviceDirectoryInfo OnGetDeviceDirectoryEvent(string directoryPath)
        {
            GetDeviceDirectoryEventHandler handler = GetDeviceDirectoryEvent;
            // Null when no host is subscribed, and otherwise whatever the host returns, which may
            // also be null.
            return handler != null ? handler(directoryPath) : null;
        }

        protected void OnStartCheckConnectAliveEvent(object sender, EventArgs e)
        {
            StartCheckConnectAliveEventHandler handler = StartCheckConnectAliveEvent;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        protected void OnStopCheckConnectAliveEvent(object sender, EventArgs e)
        {
            StopCheckConnectAliveEventHandler handler = StopCheckConnectAliveEvent;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        protected void OnStartWaitDialogTimerEvent(object sender, EventArgs e)
        {
            StartWaitDialogTimerEventHandler handler = StartWaitDialogTimerEvent;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        protected void OnStopWaitDialogTimerEvent(object sender, EventArgs e)
        {
            StopWaitDialogTimerEventHandler handler = StopWaitDialogTimerEvent;
            if (handler != null)
            {
                handler(sender, e);
            }
        }
        #endregion Event raisers

        #region Shared value checks
        /// <summary>
        /// Picture values run 0 - 127.
        /// </summary>
        protected bool IsValidImageValue(int nValue)
        {
            // Inclusive at both ends: 0 and 127 pass, -1 and 128 fail.
            return nValue >= 0 && nValue <= 127;
        }

        /// <summary>
        /// Pixel phase runs 0 - 31.
        /// </summary>
        protected bool IsValidPixelPhase(int nValue)
        {
            // Inclusive: 31 passes, 32 fails.
            return nValue >= 0 && nValue <= 31;
        }

        protected bool IsValidSamplingVal(int nValue, int nMin, int nMax)
        {
            // The bounds come from the caller and are inclusive; if nMin exceeds nMax, no value
            // passes.
            return nValue >= nMin && nValue <= nMax;
        }

        /// <summary>
        /// Takes a position or size reply: the value is its last '*' field (-1 when there is
        /// none), the range is widened to hold it, and the up-down editing that command shows both.
        /// </summary>
        protected void UpdateSizeAndPos(RespEntry respData, NumericUpDown upDownCtrl, ref int nValue, ref int nMin, ref int nMax)
        {
            int? value = null;
            UpdateSizeAndPos(respData, upDownCtrl, ref value, ref nMin, ref nMax);
            // A missing value becomes -1, so a reply whose last field is -1 gives the same result
            // as no value at all.
            nValue = value.HasValue ? value.Value : -1;
        }

        /// <summary>
        /// nValue is reset to null first, so every early exit reports no value while nMin, nMax and
        /// the control stay unchanged.
        /// </summary>
        protected void UpdateSizeAndPos(RespEntry respData, NumericUpDown upDownCtrl, ref int? nValue, ref int nMin, ref int nMax)
        {
            nValue = null;
            if (respData == null)
            {
                return;
            }

            // Fields come from CmdUtility.ParseParams with '*' as the separator, for the command
            // named in RxCmdName; a null or empty result counts as no value.
            string[] respParams = CmdUtility.ParseParams(respData, respData.RxCmdName, '*');
            int parsed;
            // Only the last field is used, trimmed and parsed with TryParse, so a non-integer ends
            // the method with no value instead of throwing.
            if (respParams != null && respParams.Length > 0 &&
                int.TryParse(respParams[respParams.Length - 1].Trim(), out parsed))
            {
                nValue = parsed;
                // The range only widens: with nMin 0, nMax 100 and a reply of 120, nMax becomes
                // 120, while a reply of 50 leaves both as they were.
                if (parsed < nMin)
                {
                    nMin = parsed;
                }
                if (parsed > nMax)
                {
                    nMax = parsed;
                }

                // A control whose Tag does not equal the reply's command name is left alone, so
                // one reply moves only the up-down bound to that command.
                if (upDownCtrl != null && upDownCtrl.Tag != null && upDownCtrl.Tag.Equals(respData.RxCmdName))
                {
                    // Minimum and Maximum are set before Value because NumericUpDown throws on a
                    // Value outside its range; the widening above keeps parsed inside them.
                    upDownCtrl.Minimum = nMin;
                    upDownCtrl.Maximum = nMax;
                    upDownCtrl.Value = parsed;
                }
            }
        }
        #endregion Shared value checks
    }
}
