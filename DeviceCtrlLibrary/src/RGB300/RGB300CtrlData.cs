using System;
using System.Collections.Generic;
using System.Collections;

namespace DeviceCtrlLibrary.RGB300
{
    public class RGB300CtrlData : CtrlData
    {
        #region Member Variables

        //The PCB version number
        private double mPCBVersion = 0;

        //HDMI Data
        private int mHdmiData = 0;

        //Audio bit depth
        private int mAudioBitDepth = 0;

        //Audio gain
        private int mAudioGain = 0;

        //The transmit command queue
        private Queue mTxCommandQueue;

        private QueryStatus mQueryStatus;

        #endregion Member Variables

        #region Constructors

        //Constructors
        public RGB300CtrlData(DeviceInput[] devInps, DeviceOutput[] devOutps)
            : base(devInps, devOutps)
        {
            // This constructor does not create inputs or outputs; it keeps the arrays handed to
            // the base class.
            InitDevice();
            InitQuery();
        }

        public RGB300CtrlData(int nMaxInputs, int nMaxOutputs)
            : base(nMaxInputs, nMaxOutputs)
        {
            CreateInputs();
            CreateOutputs();

            InitDevice();
            InitQuery();
        }

        public RGB300CtrlData(int nMaxInputs, int nMaxOutputs, string strPartNumber, int nSecurityLevel)
            : base(nMaxInputs, nMaxOutputs)
        {
            CreateInputs();
            CreateOutputs();

            PartNumber = strPartNumber;
            SecurityLevel = nSecurityLevel;

            InitDevice();
            InitQuery();
        }
        #endregion Constructors

        #region Initialize

        public void InitDevice()
        {
            // Selections start at 1 because input and output numbers are 1-based.
            InputSelect = 1;
            VidInputSelect = 1;
            OutputSelect = 1;
        }

        #endregion Initialize

        #region Inputs & Outputs

        /// <summary>
        /// With MaxInputs of 0 or less, the input array is set to null rather than to an empty
        /// array.
        /// </summary>
        public RGB300DeviceInput[] CreateInputs()
        {
            RGB300DeviceInput[] devInput = null;

            if (MaxInputs > 0)
            {
                devInput = new RGB300DeviceInput[MaxInputs];

                for (int i = 0; i < MaxInputs; i++)
                {
                    devInput[i] = new RGB300DeviceInput();
                }
            }

            DeviceInputArray  = devInput;

            return devInput;
        }

        /// <summary>
        /// With MaxOutputs of 0 or less, the output array is set to null.
        /// </summary>
        public RGB300DeviceOutput[] CreateOutputs()
        {
            RGB300DeviceOutput[] devOutput = null;

            if (MaxOutputs > 0)
            {
                devOutput = new RGB300DeviceOutput[MaxOutputs];

                for (int i = 0; i < MaxOutputs; i++)
                {
                    devOutput[i] = new RGB300DeviceOutput();
                }
            }

            DeviceOutputArray = devOutput;

            return devOutput;
        }

        /// <summary>
        /// Input numbers are 1-based. Out of range, or with no array, the result is null; a wrong
        /// element type throws InvalidCastException, which is caught and also gives null.
        /// </summary>
        public RGB300DeviceInput GetInput(int nInputNumber)
        {
            RGB300DeviceInput RGB300DevInp = null;

            try
            {
                //If list is intialized and the input number is valid
                if ((DeviceInputArray != null) && (nInputNumber >= 1) && (nInputNumber <= DeviceInputArray.Length))
                {
                    RGB300DevInp = (RGB300DeviceInput)DeviceInputArray[nInputNumber - 1];
                }
            }
            catch (IndexOutOfRangeException exc)
            {
                RGB300DevInp = null;
                Console.WriteLine(DeviceStrings.ExceptionMessage, exc.Message);
            }
            catch (Exception e)
            {
                RGB300DevInp = null;
                Console.WriteLine(DeviceStrings.ExceptionMessage, e.Message);
            }

            return RGB300DevInp;
        }

        #endregion Inputs & Outputs Array List

        #region Member Property

        private int SelectedInputNumber
        {
            get
            {
                // -1 means the selected video input is not valid. GetInput returns null for that
                // number.
                int nNumber = -1;

                if (IsValidInput(VidInputSelect))
                {
                    nNumber = VidInputSelect;
                }

                return nNumber;
            }
        }

        //The selected input
        public RGB300DeviceInput SelectedInput
        {
            get
            {
                RGB300DeviceInput deviceInput = null;

                try
                {
                    //If list is intialized and the input number is valid
                    if (IsValidInput(VidInputSelect))
                    {
                        deviceInput = GetInput(SelectedInputNumber);
                    }
                }
                catch (System.Exception e)
                {
                    deviceInput = null;
                }

                return deviceInput;
            }
        }

        //The selected output
        public RGB300DeviceOutput SelectedOutput
        {
            get
            {
                RGB300DeviceOutput deviceOutput = null;

                try
                {
                    //If list is intialized and the output number is valid
                    if (IsValidOutput(OutputSelect))
                    {
                        deviceOutput = GetOutput(OutputSelect);
                    }
                }
                catch (System.Exception e)
                {
                    deviceOutput = null;
                }

                return deviceOutput;
            }
        }

        public RGB300DeviceOutput GetOutput(int nOutputNumber)
        {
            RGB300DeviceOutput RGB300DevOutput = null;

            try
            {
                // Any failure from the base lookup or the cast gives null instead of throwing.
                RGB300DevOutput = (RGB300DeviceOutput)base.GetOutput(nOutputNumber);
            }
            catch (System.Exception e)
            {
                RGB300DevOutput = null;
            }

            return RGB300DevOutput;
        }

        //PCB Version number
        public double PCBVersion
        {
            get { return mPCBVersion; }
            set { mPCBVersion = value; }
        }

        public int AudioGain
        {
            get { return mAudioGain; }
            set { mAudioGain = value; }
        }

        public int HdmiData
        {
            get { return mHdmiData; }
            set { mHdmiData = value; }
        }

        public bool IsHdmiDataSupported()
        {
            // HDMI data is supported on the part-numbered model, or on any board whose PCB version
            // is 2.0 or higher. For example, version 1.5 on another model gives false.
            bool bSupported = (IsModelRgbHdmi300A() || (PCBVersion >= 2.0));

            return(bSupported);
        }

        public int AudioBitDepth
        {
            get { return mAudioBitDepth; }
            set { mAudioBitDepth = value; }
        }

        #endregion Member Property

        #region Member Functions

        /// <summary>
        /// Returns whether the command is critical or not. The critical commands will block its execution when requested.
        /// </summary>
        public bool IsCriticalCommand(CmdName cmdName)
        {
            // InfoRequest, input video type and resolution/rate are the only critical commands;
            // every other name returns false.
            switch (cmdName)
            {
                case CmdName.InfoRequest:
                case CmdName.InpVidType:
                case CmdName.ResolRate:
                    return (true);

                default:
                    return (false);
            }
        }

        /// <summary>
        /// A property to return the query device status
        /// </summary>
        public QueryStatus QueryDeviceStatus
        {
            get { return mQueryStatus; }
            set { mQueryStatus = value; }
        }

        #endregion Member Functions

        #region Member Transmit Q Functions
        /// <summary>
        /// Initializes the transmit command queue.
        /// </summary>
        public void InitQuery()
        {
            // Calling this again keeps the same queue object and only empties it, so references
            // taken from an earlier call stay valid.
            if (mTxCommandQueue != null)
            {
                ClearCmds();
            }
            else
            {
                //Create a queue if it doesn't exist
                if (mTxCommandQueue == null)
                {
                    mTxCommandQueue = new Queue();
                }
            }
            

        }

        /// <summary>
        /// Clear the transmit queue
        /// </summary>
        public void ClearCmds()
        {
            // The Count check outside the lock can race with another thread, but Clear on an empty
            // queue does nothing, so a missed clear only leaves commands that were added
            // concurrently.
            if ((mTxCommandQueue != null) && (mTxCommandQueue.Count > 0))
            {
                lock (mTxCommandQueue.SyncRoot)
                {
                    mTxCommandQueue.Clear();
                }
            }
        }
        /// <summary>
        /// Gets the count in the queue
        /// </summary>
        public int QueryCount
        {
            get
            {
                int nCount = 0;

                // With no queue, or an empty one, the count is 0.
                if ((mTxCommandQueue != null) && (mTxCommandQueue.Count > 0))
                {
                    lock (mTxCommandQueue.SyncRoot)
                    {
                        nCount = mTxCommandQueue.Count;
                    }
                }

                return (nCount);

            }
        }

        public bool IsModelRgbHdmi300A()
        {
            // This throws if PartNumber is null. Only the constructor that takes a part number
            // sets it.
            return PartNumber.Equals("60-1074-01");
        }

        /// <summary>
        /// Returns the head command without removing it, or null when the queue is empty or
        /// missing.
        /// </summary>
        public CtrlCmdEventArgs PickCommand()
        {
            CtrlCmdEventArgs cmd = null;

            if ((mTxCommandQueue != null) && (mTxCommandQueue.Count > 0))
            {
                lock (mTxCommandQueue.SyncRoot)
                {
                    if (mTxCommandQueue.Count > 0)
                    {
                        cmd = (CtrlCmdEventArgs)mTxCommandQueue.Peek();
                    }
                }
            }

            return cmd;
        }
		
		        /// <summary>
        /// Retrieves the next transmit command from the queue.
        /// </summary>
        /// <returns>The CtrlCmdEventArgs containing the next transmit command.</returns>
        public CtrlCmdEventArgs DequeueCommand()
        {
            CtrlCmdEventArgs cmd = null;

            if ((mTxCommandQueue != null) && (mTxCommandQueue.Count > 0))
            {
                lock (mTxCommandQueue.SyncRoot)
                {
                    if (mTxCommandQueue.Count > 0)
                    {
                        cmd = (CtrlCmdEventArgs)mTxCommandQueue.Dequeue();
                    }
                }
            }

            return cmd;
        }

        /// <summary>
        /// Synchronized helper method places a command in the transmit queue.
        /// </summary>
        /// <param name="cmdName">The command name</param>
        /// <param name="cmdType">The command type.</param>
        /// <param name="objParams">The command parameters.</param>
        /// <param name="block">Indicate whether or not the command blocks its execution.</param> 
        /// <param name="bSendCmdAsByteBuffer">A flag specifying whether or not to send the command as an ASCII byte buffer or to send the command using the ICtrlPlatform.Execute</param>
        public void QueueCommand(CmdName cmdName, CmdType cmdType, object[] objParams, bool block, bool bSendCmdAsByteBuffer)
        {
            //Create the transmit command
            CtrlCmdEventArgs cmd = new CtrlCmdEventArgs(cmdName, cmdType, objParams, null, block);
            cmd.SendCmdAsByteBuffer = bSendCmdAsByteBuffer;

            //Enqueue the command
            if (mTxCommandQueue != null)
            {
                lock (mTxCommandQueue.SyncRoot)
                {
                    mTxCommandQueue.Enqueue(cmd);
                }
            }
        }
        #endregion Member Transmit Q Functions



        #region Member Query Device Settings

        /// <summary>
        /// The arguments are overwritten, so every sampling query always blocks, goes as a byte
        /// buffer and carries no parameters.
        /// </summary>
        private void QueueQueryInpSampling(object[] objParams, bool bBlockCommand, bool bByteBuffer)
        {
            bBlockCommand = true;
            bByteBuffer = true;
            objParams = null;

            QueueCommand(CmdName.PixelPhase, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.TotalPixel, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.ActivePixel, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.ActiveLine, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.HorzStart, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.VertStart, CmdType.View, objParams, bBlockCommand, bByteBuffer);
        }

        /// <summary>
        /// The argument is ignored and the queries always block. Any pending commands are discarded
        /// first, then the status is set before the four position and size queries are queued.
        /// </summary>
        public void SetQueryPosAndSize(bool bBlockCommand)
        {
            bBlockCommand = true;
            bool bByteBuffer = true;
            object[] objParams = null;

            ClearCmds();
            QueryDeviceStatus = QueryStatus.QueryPosSize;

            QueueQueryPosAndSize(objParams, bBlockCommand, bByteBuffer);
        }

        private void QueueQueryPosAndSize(object[] objParams, bool bBlockCommand, bool bByteBuffer)
        {
            bBlockCommand = true;  // for the test
            bByteBuffer = true;
            objParams = null;

            QueueCommand(CmdName.HorzPosition, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.VertPosition, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.HorzSize, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.VertSize, CmdType.View, objParams, bBlockCommand, bByteBuffer);
        }


        private void QueueQueryPictureSettings(object[] objParams, bool bBlockCommand, bool bByteBuffer)
        {
            bBlockCommand = true; // for the test
            bByteBuffer = true;

            QueueCommand(CmdName.Contrast, CmdType.View, null, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.Brightness, CmdType.View, null, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.Detail, CmdType.View, null, bBlockCommand, bByteBuffer);
        }


        private void QueueQueryControls(object[] objParams, bool bBlockCommand, bool bByteBuffer)
        {
            bBlockCommand = true; // for the test
            bByteBuffer = true;
            objParams = null;

            QueueCommand(CmdName.InfoRequest, CmdType.View, objParams, bBlockCommand, false);

            // The effect of this query is that the unit reports only the currently selected video type (VGA, YUV, Digital etc.) to the application.
            QueueCommand(CmdName.InpVidType, CmdType.View, new object[] { 1 }, bBlockCommand, false);

            // PCBVer must be read because some of the commands behave differently for R600, RGB-300, RGB-200. So we need to know which product
            // it is. For example: In R600/RGB-300, the unit reports only the range of values (0-255)for Brightness, Contrast, Detail from the application.
            // However, in case of RGB-200, the unit reports resolution information 10-bit and 8-bit on top of the range from 0 to 255. Then,
            // this information is needed to determine which value should be used for calculation. If it's 10-bit, it should be (ResponseValue / 1024) * (MaxValue-MinValue) + MinValue.
            // And if it's 8-bit, it should be (ResponseValue / 256) * (MaxValue-MinValue) + MinValue
            QueueCommand(CmdName.PCBVer, CmdType.View, objParams, bBlockCommand, false);
            QueueCommand(CmdName.PixelInfo, CmdType.View, objParams, bBlockCommand, false);      //If not supported then marked as valid for current input

            // This command must executed before queue the Resolution & Rate and Sampling and DisplayPictureSettings commands.  
            // Since these commands depend on input preset setting.
            QueueCommand(CmdName.ViewInputPresets, CmdType.View, objParams, bBlockCommand, false);

            QueueQueryInpSampling(objParams, bBlockCommand, bByteBuffer);

            QueueQueryPictureSettings(objParams, bBlockCommand, bByteBuffer);

            QueueQueryPosAndSize(objParams, bBlockCommand, bByteBuffer);
            
            QueueCommand(CmdName.Zoom, CmdType.View, objParams, bBlockCommand, bByteBuffer);

            QueueCommand(CmdName.Freeze, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.VidMute, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.AudMute, CmdType.View, objParams, bBlockCommand, bByteBuffer);
         }

        private void QueueQueryAdvancedSettings(object[] objParams, bool bBlockCommand, bool bByteBuffer)
        {
            bBlockCommand = true; // for the test
            bByteBuffer = true;
            objParams = null;

            QueueCommand(CmdName.TestPattern, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.RgbDelay, CmdType.View, objParams, bBlockCommand, bByteBuffer);
             // Display Blanking
            QueueCommand(CmdName.OverScan, CmdType.View, new object[] { 1 }, bBlockCommand, bByteBuffer);
            // Blanking Type
            QueueCommand(CmdName.OverScan, CmdType.View, new object[] { 2 }, bBlockCommand, bByteBuffer);

            QueueCommand(CmdName.ExeMode, CmdType.View, objParams, bBlockCommand, false);

            QueueCommand(CmdName.AutoMemory, CmdType.View, objParams, bBlockCommand, bByteBuffer);

            //Commands below require newer fimware versions
            QueueCommand(CmdName.AudioDelay, CmdType.View, objParams, bBlockCommand, bByteBuffer);

            QueueCommand(CmdName.AudioBitDepth, CmdType.View, objParams, bBlockCommand, bByteBuffer);

            if (IsAspectModeSupported())
            {
                QueueCommand(CmdName.AspectMode, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            }

            if (IsPowerSaveModeSupported())
            {
                QueueCommand(CmdName.PowerSaveMode, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            }
        }

        private bool IsPowerSaveModeSupported()
        {
            bool bSupported = false;

            try
            {
                // Firmware below 1.07 leaves the power-save query out of the batch. Any exception
                // while reading the version counts as unsupported, so the query is skipped rather
                // than the batch failing.
                bSupported = (FirmwareVersionNumber >= 1.07);
            }
            catch (Exception e)
            {
                bSupported = false;
            }

            return bSupported;
        }

        private bool IsAspectModeSupported()
        {
            bool bSupported = false;

            try
            {
                // Firmware below 1.14 leaves the aspect-mode query out. As with power save, a
                // failed version read counts as unsupported.
                bSupported = (FirmwareVersionNumber >= 1.14);
            }
            catch (Exception e)
            {
                bSupported = false;
            }

            return bSupported;
        }

        private void QueueQueryIOConfigurations(object[] objParams, bool bBlockCommand, bool bByteBuffer)
        {
            bBlockCommand = true; // for the test
            bByteBuffer = true;

            // Negating the forced true flag sends the input-type and audio-gain queries as
            // platform commands, while the other I/O queries go as byte buffers.
            QueueCommand(CmdName.InpVidType, CmdType.View, new object[] { 1 }, bBlockCommand, !bByteBuffer); // Input Type
            QueueCommand(CmdName.ResolRate, CmdType.View, null, bBlockCommand, bByteBuffer); // Resolution & Rate
            QueueCommand(CmdName.OutpSyncFormat, CmdType.View, null, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.EDIDEmulation, CmdType.View, null, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.MenuDuration, CmdType.View, null, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.InpAudGain, CmdType.View, null, bBlockCommand, !bByteBuffer);
            QueueCommand(CmdName.HdmiData, CmdType.View, null, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.InpAutoImage, CmdType.View, null, bBlockCommand, bByteBuffer); // Auto image perform type
        }

        /// <summary>
        /// This method queries all status information which is impacted when changing input preset.
        /// </summary>
        public void SetInputPresetRelatedInfoQuery(bool bBlockCommand)
        {
            bBlockCommand = true; // for the test
            bool bByteBuffer = true;
            object[] objParams = null;

            ClearCmds();
            QueryDeviceStatus = QueryStatus.QueryInputPresetRelatedInfo;

            // The input-type query goes as a platform command, not a byte buffer, because
            // bByteBuffer is forced to true here; it carries parameter 1, as in the full controls
            // query.
            QueueCommand(CmdName.InpVidType, CmdType.View, new object[] { 1 }, bBlockCommand, !bByteBuffer); // Input Type

            //Sampling     
            QueueCommand(CmdName.PixelPhase, CmdType.View, null, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.TotalPixel, CmdType.View, null, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.ActivePixel, CmdType.View, null, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.ActiveLine, CmdType.View, null, bBlockCommand, bByteBuffer);

            // Horizontal Start, Vertical Start
            QueueCommand(CmdName.HorzStart, CmdType.View, null, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.VertStart, CmdType.View, null, bBlockCommand, bByteBuffer);

            // Picture Settings
            QueueCommand(CmdName.Contrast, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.Brightness, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.Detail, CmdType.View, objParams, bBlockCommand, bByteBuffer);

            // Display Settings - Position & Size
            QueueCommand(CmdName.HorzPosition, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.VertPosition, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.HorzSize, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.VertSize, CmdType.View, objParams, bBlockCommand, bByteBuffer);

            // Zoom
            QueueCommand(CmdName.Zoom, CmdType.View, objParams, bBlockCommand, true);
        }

        /// <summary>
        /// This method queries all status information related to user presets.
        /// </summary>
        public void SetUserPresetRelatedInfoQuery(bool bBlockCommand)
        {
            bBlockCommand = true; // for the test
            bool bByteBuffer = true;
            object[] objParams = null;

            ClearCmds();
            QueryDeviceStatus = QueryStatus.QueryUserPresetRelatedInfo;

            // Picture Settings
            QueueCommand(CmdName.Contrast, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.Brightness, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.Detail, CmdType.View, objParams, bBlockCommand, bByteBuffer);

            // Display Settings - Position & Size
            QueueCommand(CmdName.HorzPosition, CmdType.View, objParams, bBlockCommand, bByteBuffer); // Horizontal Position
            QueueCommand(CmdName.VertPosition, CmdType.View, objParams, bBlockCommand, bByteBuffer); // Vertical Position
            QueueCommand(CmdName.HorzSize, CmdType.View, objParams, bBlockCommand, bByteBuffer); // Horizontal Size
            QueueCommand(CmdName.VertSize, CmdType.View, objParams, bBlockCommand, bByteBuffer); // Vertical Size

            // Zoom
            QueueCommand(CmdName.Zoom, CmdType.View, objParams, bBlockCommand, bByteBuffer);
        }

        /// <summary>
        /// This method queries all device settings.
        /// </summary>
        public void SetQueryDeviceSettings(bool bBlockCommand)
        {
            bool bByteBuffer = true;
            object[] objParams = null;

            ClearCmds();
            QueryDeviceStatus = QueryStatus.QueryDeviceSettings;

            // The three groups run in this order, so the info, video-type, firmware and preset
            // replies come back before the I/O and advanced queries. The advanced group picks
            // optional commands from FirmwareVersionNumber, which is read when this batch is
            // built, not when it is sent.
            QueueQueryControls(objParams, bBlockCommand, bByteBuffer);
            QueueQueryIOConfigurations(objParams, bBlockCommand, bByteBuffer);
            QueueQueryAdvancedSettings(objParams, bBlockCommand, bByteBuffer);
        }

        /// <summary>
        /// Query the settings for re-configuration
        /// </summary>
        /// <param name="bBlockCommand">Blocking?</param>
        public void SetQueryReconfigSettings(bool bBlockCommand)
        {
            bBlockCommand = true; // for the test
            bool bByteBuffer = true;
            object[] objParams = null;

            // The whole batch is built under the queue's lock, and Monitor locks are re-entrant,
            // so the nested locks in ClearCmds and QueueCommand do not deadlock. Another thread
            // cannot dequeue or add commands between the clear and the new batch. This line throws
            // if InitQuery has not run, because the queue is then null.
            lock (mTxCommandQueue.SyncRoot)
            {
                ClearCmds();
                QueryDeviceStatus = QueryStatus.QueryReconfigSettings;

                QueueQueryControls(objParams, bBlockCommand, bByteBuffer);

                QueueCommand(CmdName.ResolRate, CmdType.View, objParams, bBlockCommand, bByteBuffer);	// Resolution and Rate
                QueueCommand(CmdName.TestPattern, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            }
        }
        /// <summary>
        /// This method queries the auto image related information.
        /// </summary>
        public void SetQueryAutoImageRelatedInfo(bool bBlockCommand)
        {
            bBlockCommand = true; // for the test
            bool bByteBuffer = true;
            object[] objparams = null;

            ClearCmds();
            QueueCommand(CmdName.InfoRequest, CmdType.View, objparams, bBlockCommand, !bByteBuffer);
            QueueCommand(CmdName.HorzPosition, CmdType.View, objparams, bBlockCommand, bByteBuffer); // Horizontal Position
            QueueCommand(CmdName.VertPosition, CmdType.View, objparams, bBlockCommand, bByteBuffer); // Vertical Position
            QueueCommand(CmdName.HorzSize, CmdType.View, objparams, bBlockCommand, bByteBuffer); // Horizontal Size
            QueueCommand(CmdName.VertSize, CmdType.View, objparams, bBlockCommand, bByteBuffer); // Vertical Size

            // Zoom
            QueueCommand(CmdName.Zoom, CmdType.View, objparams, bBlockCommand, bByteBuffer);

            // Sampling
            QueueCommand(CmdName.PixelPhase, CmdType.View, objparams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.ActiveLine, CmdType.View, objparams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.ActivePixel, CmdType.View, objparams, bBlockCommand, bByteBuffer);

            // Horizontal Start, Vertical Start
            QueueCommand(CmdName.HorzStart, CmdType.View, objparams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.VertStart, CmdType.View, objparams, bBlockCommand, bByteBuffer);
        }

        #endregion Member Query Device Settings
    }
}
