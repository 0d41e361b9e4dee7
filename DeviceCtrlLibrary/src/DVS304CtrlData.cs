/*
 * Holds the control state for one video scaler model and builds ordered batches of query commands
 * for it. Inputs and outputs are created from the base class's MaxInputs and MaxOutputs. The
 * selected input is derived from PipMode and VidInputSelect, and its video type plus the hi-res
 * flag decide which picture controls and value ranges apply. Each SetQuery method clears one
 * shared FIFO, records the batch kind in QueryDeviceStatus and enqueues View commands, gated by
 * part number and firmware version. Callers then read commands with PickCommand (peek) and
 * DequeueCommand (remove), all under the queue's SyncRoot lock, after InitQuery has created the
 * queue.
 */
using System;
using System.Collections;
using System.Collections.Generic;


namespace DeviceCtrlLibrary
{
    public class DVS304CtrlData : CtrlData
    {
        public const double HW_64BIT_VERSION = 64;

        /// <summary>
        /// Non-generic FIFO of CtrlCmdEventArgs, and every access below locks its SyncRoot. It
        /// stays null until InitQuery runs, and QueueCommand drops commands without any error while
        /// it is null.
        /// </summary>
        Queue mTxCommandQueue;      // queue to send commands in order to reach the result
        /// <summary>
        /// Sixteen bytes by default, but UserPresetArray can replace the whole array, so readers
        /// should not rely on that length.
        /// </summary>
        byte[] userPresets = new byte[16];  // Added to support Output(Project) EXE file for conversion purpose only

        // It has been observed that there are times when the device sent both Hi Res Format code
        // 21 and Hi Res Color code 8 to indicate that the format is Hi Res.  Hence the first to
        // receive a Hi Res indicator will set the flag.
        bool mIsHiResSignal = false;
        // flag to check if video input is high resolution YUV/RGB

        public DVS304CtrlData(DeviceInput[] devInps, DeviceOutput[] devOutps)
            : base(devInps, devOutps)
        {

        }

        /// <summary>
        /// Records which query batch the queue currently holds; each SetQuery method overwrites it
        /// after clearing the queue and before enqueuing.
        /// </summary>
        private QueryStatus mQueryStatus;

        public QueryStatus QueryDeviceStatus
        {
            get { return mQueryStatus;}
            set { mQueryStatus = value;}
        }
 
 
        /// <summary>
        /// HiResVideo1 inputs are treated as hi-res or not purely by this flag in the IsOkTo checks
        /// and in IsValidTotalAndPhasePixels.
        /// </summary>
        public bool IsHiResSignal
        {
            get { return mIsHiResSignal; }
            set { mIsHiResSignal = value; }
        }

        /// <summary>
        /// Order matters: the arrays are sized from MaxInputs and MaxOutputs set by the base
        /// constructor, and InitQuery runs last so the queue exists before any SetQuery call. The
        /// other constructor skips InitQuery, leaving the queue null until it is called.
        /// </summary>
        public DVS304CtrlData(int nMaxInput, int nMaxOutput, string strPartNumber, int nSecurityLevel)
            : base(nMaxInput, nMaxOutput)
        {
            CreateInputs();
            CreateOutputs();
            PartNumber = strPartNumber;
            SecurityLevel = nSecurityLevel;
            InitQuery();
        }

        /// <summary>
        /// Builds one DVS304Input per input and stores the array in DeviceInputArray. With
        /// MaxInputs of zero or less, both the property and the return value are null, so GetInput
        /// then returns null for every number.
        /// </summary>
        public DVS304Input[] CreateInputs()
        {
            DVS304Input[] devInputArray = null;
            if (MaxInputs > 0)
            {
                devInputArray = new DVS304Input[MaxInputs];
                for (int i = 0; i < MaxInputs; i++)
                {
                    devInputArray[i] = new DVS304Input();
                }
            }

            DeviceInputArray = devInputArray;
            return devInputArray;
        }

        /// <summary>
        /// Same pattern as CreateInputs for outputs; a MaxOutputs of zero or less leaves
        /// DeviceOutputArray null.
        /// </summary>
        public DVS304Output[] CreateOutputs()
        {
            DVS304Output[] devOutputArray = null;
            if (MaxOutputs > 0)
            {
                devOutputArray = new DVS304Output[MaxOutputs];
                for (int i = 0; i < MaxOutputs; i++)
                {
                    devOutputArray[i] = new DVS304Output();
                }
            }

            DeviceOutputArray = devOutputArray;
            return devOutputArray;
        }

        /// <summary>
        /// Input numbers are 1-based, so number 1 reads element 0 and number 4 on a four-input
        /// device reads element 3. Numbers below 1 or above the array length, or a null array, give
        /// null without throwing.
        /// </summary>
        public DVS304Input GetInput(int nInputNumber)
        {
            DVS304Input input = null;

            try
            {
                if ((DeviceInputArray != null) && (nInputNumber >= 1) && nInputNumber <= DeviceInputArray.Length)
                {
                    input = (DVS304Input)DeviceInputArray[nInputNumber - 1];
                }
            }
            catch(IndexOutOfRangeException rangeEx)
            {
                input = null;
                Console.WriteLine(DeviceStrings.ExceptionMessage, rangeEx.Message);
            }
            catch (Exception ex)
            {
                // An element that is not a DVS304Input makes the cast throw. That exception lands
                // here, is written to the console and yields null.
                input = null;
                Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }

            return input;
        }

        /// <summary>
        /// Added to support Output(Project) EXE file for conversion purpose only
        /// </summary>
        public byte[] UserPresetArray
        {
            get { return userPresets; }
            set { userPresets = value; }
        }

        /// <summary>
        /// Returns PipMode if IsValidInput accepts it, otherwise VidInputSelect if valid, otherwise
        /// -1, so PipMode wins when both are valid.
        /// </summary>
        public int SelectedInputNumber
        {
            get
            {
                /// Check PiP Mode before Video Input.  They should not be both valid.
                int nSelInp = -1;
                if (IsValidInput(PipMode))
                    nSelInp = PipMode;
                else if (IsValidInput(VidInputSelect))
                    nSelInp = VidInputSelect;
                return nSelInp;
            }
        }

        /// <summary>
        /// Defaults to output 1. The setter takes any value, and SelectedOutput only returns an
        /// output when IsValidOutput accepts the number.
        /// </summary>
        int mSelectedOutputNumber = 1;
        public int SelectedOutputNumber
        {
            get { return mSelectedOutputNumber; }
            set { mSelectedOutputNumber = value; }
        }

        /// <summary>
        /// Makes the same PipMode-then-VidInputSelect choice as SelectedInputNumber and resolves it
        /// to the object; any exception becomes null. Every IsOkTo and IsValid check below reads
        /// this property, so each read repeats the lookup.
        /// </summary>
        public DVS304Input SelectedInput
        {
            get
            {
                DVS304Input input = null;

                try
                {
                    int nSelInp = -1;
                    if (IsValidInput(PipMode))
                        nSelInp = PipMode;
                    else if (IsValidInput(VidInputSelect))
                        nSelInp = VidInputSelect;

                    if (IsValidInput(nSelInp))
                    {
                        input = GetInput(nSelInp);
                    }
                }
                catch (Exception ex)
                {
                    input = null;
                }

                return input;
            }
        }

        public DVS304Output SelectedOutput
        {
            get
            {
                DVS304Output output = null;

                try
                {
                    if (IsValidOutput(mSelectedOutputNumber))
                    {
                        output = GetOutput(mSelectedOutputNumber);
                    }
                }
                catch (Exception ex)
                {
                    output = null;
                }

                return output;
            }
        }

        /// <summary>
        /// Leaves the range check to the base GetOutput and only narrows the type. A failed cast or
        /// any exception from the base returns null.
        /// </summary>
        public DVS304Output GetOutput(int nOutputNumber)
        {
            DVS304Output output = null;

            try
            {
                output = (DVS304Output)base.GetOutput(nOutputNumber);
            }
            catch (Exception ex)
            {
                output = null;
            }

            return output;
        }

        /// <summary>
        /// True only for four exact part numbers. Any other part number reports no audio, which
        /// removes every audio query from the SetQuery batches.
        /// </summary>
        public bool IsAudioSupported()
        {
            bool IsAudio = false;

            if ((PartNumber.Equals("60-736-04") || PartNumber.Equals("60-736-02") || PartNumber.Equals("60-1027-02") || PartNumber.Equals("60-1027-04")))
            {
                IsAudio = true;
            }

            return IsAudio;
        }

        /// <summary>
        /// No selected input gives false. Composite, S-Video and YUV allow colour, and HiResVideo1
        /// allows it only while IsHiResSignal is false, so the same input type flips with the flag.
        /// Every other type gives false.
        /// </summary>
        public bool IsOkToAskColor()
        {
            bool IsShow = false;
            if (SelectedInput != null)
            {
                switch (SelectedInput.InpVidType)
                {
                    case (int)InputVideoType.CompositeVideo:
                    case (int)InputVideoType.SVideo:
                    case (int)InputVideoType.YUVVideo:
                        IsShow = true;
                        break;
                    case (int)InputVideoType.HiResVideo1:
                        if (IsHiResSignal)
                        {
                            IsShow = false;
                           
                        }
                        else
                        {
                            IsShow = true;
                        }
                        break;
                    default:
                        IsShow = false;
                        break;
                }
            }

            return IsShow;
        }

        /// <summary>
        /// Composite and S-Video allow tint for NTSC_4d43, NTSC_3d58 or None. HiResVideo1 without
        /// the hi-res flag allows it only for the two NTSC standards, so SVideo with None gives
        /// true but HiResVideo1 with None gives false. YUV and all other types give false.
        /// </summary>
        public bool IsOkToAskTint()
        {
            bool IsShow = false;
            if (SelectedInput != null)
            {
                switch (SelectedInput.InpVidType)
                {
                    case (int)InputVideoType.CompositeVideo:
                    case (int)InputVideoType.SVideo:
                        if (SelectedInput.InpVidStandard == (int)DVSInpStandard.NTSC_4d43 ||
                            SelectedInput.InpVidStandard == (int)DVSInpStandard.NTSC_3d58 ||
                            SelectedInput.InpVidStandard == (int)DVSInpStandard.None)
                        {
                            IsShow = true;
                        }
                        else
                        {
                            IsShow = false;
                        }
                        break;
                    case (int)InputVideoType.HiResVideo1:
                        if (IsHiResSignal)
                        {
                            IsShow = false;
                        }
                        else
                        {
                            if (SelectedInput.InpVidStandard == (int)DVSInpStandard.NTSC_4d43 ||
                            SelectedInput.InpVidStandard == (int)DVSInpStandard.NTSC_3d58)
                            {
                                IsShow = true;
                            }
                            else
                            {
                                IsShow = false;
                            }
                        }
                         
                        break;
                    default:
                        IsShow = false;
                        break;
                }
            }

            return IsShow;
        }

        /// <summary>
        /// Unlike the colour and tint checks, unlisted video types default to valid here. The six
        /// listed types are invalid, HiResVideo1 is valid only when the hi-res flag is set, and no
        /// selected input gives false.
        /// </summary>
        public bool IsValidTotalAndPhasePixels()
        {
            bool IsValid = true;
            if (SelectedInput != null)
            {
                switch (SelectedInput.InpVidType)
                {
                    case (int)InputVideoType.CompositeVideo:
                    case (int)InputVideoType.SVideo:
                    case (int)InputVideoType.YUVVideo:
                    case (int)InputVideoType.HiResVideo4:
                    case (int)InputVideoType.YUVMix:
                    case (int)InputVideoType.SdiVideo:
                        IsValid = false;
                        break;
                    case (int)InputVideoType.HiResVideo1:
                        if (IsHiResSignal)
                        {
                            IsValid = true;
                        }
                        else
                        {
                            IsValid = false;
                        }
                        break;
                    default:
                        IsValid = true;
                        break;
                }
            }
            else
            {
                IsValid = false;
            }
          
            return IsValid;
        }

        /// <summary>
        /// Film mode is allowed for any unlisted type. HiResVideo2 to 4 are refused, HiResVideo1 is
        /// allowed only without the hi-res flag, and no selected input gives false.
        /// </summary>
        public bool IsOkToAskFilmMode()
        {
            bool IsShow = false;
            if (SelectedInput != null)
            {
                switch (SelectedInput.InpVidType)
                {
                    case (int)InputVideoType.HiResVideo2:
                    case (int)InputVideoType.HiResVideo3:
                    case (int)InputVideoType.HiResVideo4:
                        IsShow = false;
                        break;
                    case (int)InputVideoType.HiResVideo1:
                        if (IsHiResSignal)
                        {
                            IsShow = false;
                        }
                        else
                        {
                            IsShow = true;
                        }
                        break;
                    default:
                        IsShow = true;
                        break;
                }
            }

            return IsShow;
        }

        /// <summary>
        /// Compares the first seven characters with "60-1027": "60-1027-02" matches, while
        /// "60-736-04" yields "60-736-" and does not. A null or empty part number gives false.
        /// </summary>
        public bool IsDVIModel()
        {
            bool IsDVI = false;
            if (String.IsNullOrEmpty(PartNumber) == false)
            {
               IsDVI = PartNumber.Substring(0, 7).Equals("60-1027");
            }
            
            return IsDVI;
        }

        /// <summary>
        /// Membership test over nine fixed command names; every other CmdName gives false.
        /// </summary>
        public bool IsCriticalCommand(CmdName cmdName)
        {
            bool IsCritical = false;

            if ((cmdName == CmdName.InputSelect) ||
                (cmdName == CmdName.InputSelectAudio) ||
                (cmdName == CmdName.InputSelectVideo) ||
                (cmdName == CmdName.ResolRate) ||
                (cmdName == CmdName.FirmwareVersion) ||
                (cmdName == CmdName.ResetAudioInputs) ||
                (cmdName == CmdName.ResetPicImgPosSize) ||
                (cmdName == CmdName.SystemReset) ||
                (cmdName == CmdName.InfoRequest))
            {
                IsCritical = true;
            }

            return IsCritical;
        }

        /// <summary>
        /// The allowed range depends on the selected input's type: the first six types accept 0 to
        /// 127, and HiResVideo1 to 3 accept 0 to 255. For example, 200 passes on HiResVideo2 but
        /// fails on SVideo. No selected input or an unlisted type rejects every value.
        /// </summary>
        public bool IsValidHorzStart(int nHorzStart)
        {
            bool IsValid = false;

            if (SelectedInput != null)
            {
                switch (SelectedInput.InpVidType)
                {
                    case (int)InputVideoType.CompositeVideo:
                    case (int)InputVideoType.SVideo:
                    case (int)InputVideoType.YUVVideo:
                    case (int)InputVideoType.HiResVideo4:
                    case (int)InputVideoType.YUVMix:
                    case (int)InputVideoType.SdiVideo:
                        if ((nHorzStart >= 0) && (nHorzStart <= 127))
                        {
                            IsValid = true;
                        }
                        break;
                    case (int)InputVideoType.HiResVideo2:
                    case (int)InputVideoType.HiResVideo3:
                    case (int)InputVideoType.HiResVideo1:
                        if ((nHorzStart >= 0) && (nHorzStart <= 255))
                        {
                            IsValid = true;
                        }
                        break;
                    default:
                        break;
                }
            }

            return IsValid;
        }

        /// <summary>
        /// Uses the same grouping as IsValidHorzStart with a narrower first range: 0 to 93 for the
        /// first six types and 0 to 255 for HiResVideo1 to 3. So 94 is rejected on CompositeVideo
        /// but accepted on HiResVideo3.
        /// </summary>
        public bool IsValidVertStart(int nVertStart)
        {
            bool IsValid = false;

            if (SelectedInput != null)
            {
                switch (SelectedInput.InpVidType)
                {
                    case (int)InputVideoType.CompositeVideo:
                    case (int)InputVideoType.SVideo:
                    case (int)InputVideoType.YUVVideo:
                    case (int)InputVideoType.HiResVideo4:
                    case (int)InputVideoType.YUVMix:
                    case (int)InputVideoType.SdiVideo:

                        if ((nVertStart >= 0) && (nVertStart <= 93))
                        {
                            IsValid = true;
                        }
                        break;
                    case (int)InputVideoType.HiResVideo2:
                    case (int)InputVideoType.HiResVideo3:
                    case (int)InputVideoType.HiResVideo1:
                        if ((nVertStart >= 0) && (nVertStart <= 255))
                        {
                            IsValid = true;
                        }
                        break;
                    default:
                        break;
                }
            }

            return IsValid;
        }
 
        #region Command Queue Methods

        /// <summary>
        /// The first call creates the queue. Later calls only empty it and keep the same Queue
        /// object and SyncRoot.
        /// </summary>
        public void InitQuery()
        {
            if (mTxCommandQueue != null)
            {
                ClearCmds();
            }
            else
            {
                if (mTxCommandQueue == null)
                {
                    mTxCommandQueue = new Queue();
                }
            }
        }

        /// <summary>
        /// Empties the queue under its lock; a null or already empty queue is left untouched.
        /// </summary>
        public void ClearCmds()
        {
            if (mTxCommandQueue != null)
            {
                if (mTxCommandQueue.Count > 0)
                {
                    lock (mTxCommandQueue.SyncRoot)
                    {
                        mTxCommandQueue.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Returns 0 when the queue does not exist or is empty.
        /// </summary>
        public int QueryCount
        {
            get
            {
                int nCount = 0;
                if (mTxCommandQueue != null)
                {
                    if (mTxCommandQueue.Count > 0)
                    {
                        lock (mTxCommandQueue.SyncRoot)
                        {
                            nCount = mTxCommandQueue.Count;
                        }
                    }
                }

                return nCount;
            }
        }

        /// <summary>
        /// Returns the oldest command without removing it, or null. Count is checked again inside
        /// the lock because another thread may have dequeued the last item between the outer check
        /// and taking the lock.
        /// </summary>
        public CtrlCmdEventArgs PickCommand()
        {
            CtrlCmdEventArgs cmdCq = null;
            if (mTxCommandQueue != null)
            {
                if (mTxCommandQueue.Count > 0)
                {
                    lock (mTxCommandQueue.SyncRoot)
                    {
                        cmdCq = (mTxCommandQueue.Count > 0) ? (CtrlCmdEventArgs)mTxCommandQueue.Peek() : null;
                    }
                }
            }

            return cmdCq;

        }

        /// <summary>
        /// Removes and returns the oldest command, or null when none is left. PickCommand followed
        /// by DequeueCommand yields the same item only if no other caller dequeues in between.
        /// </summary>
        public CtrlCmdEventArgs DequeueCommand()
        {
            CtrlCmdEventArgs cmdCq = null;

            if (mTxCommandQueue != null)
            {
                if (mTxCommandQueue.Count > 0)
                {
                    lock (mTxCommandQueue.SyncRoot)
                    {
                        cmdCq = (mTxCommandQueue.Count > 0) ? (CtrlCmdEventArgs)mTxCommandQueue.Dequeue() : null;
                    }
                }
            }

            return cmdCq;
        }

        /// <summary>
        /// Wraps the arguments in a CtrlCmdEventArgs, with null as the fourth constructor argument,
        /// and appends it, so commands leave in the order queued.
        /// </summary>
        public void QueueCommand(CmdName cmdName, CmdType cmdType, object[] objParams, bool block, bool bSendCmdAsByteBuffer)
        {
            CtrlCmdEventArgs cmdCq = new CtrlCmdEventArgs(cmdName, cmdType, objParams, null, block);
            
            cmdCq.SendCmdAsByteBuffer = bSendCmdAsByteBuffer;
            
            if (mTxCommandQueue != null)
            {
                lock (mTxCommandQueue.SyncRoot)
                {
                    mTxCommandQueue.Enqueue(cmdCq);
                }
            }
        }

        /// <summary>
        /// Full refresh: clears any pending batch, then enqueues Pip, InfoRequest, one InpVidType
        /// per input, 128 preset-name queries and the remaining picture, sampling, output, audio
        /// and option queries. FirmwareVersionNumber and PartNumber are read now, so they must
        /// already be known. For example, at version 1.20 EnhancedMode is queued but PCBBitCount,
        /// AutoMemory and RefreshLock are not.
        /// </summary>
        public void SetQueryDeviceSettings(bool bBlockCommand)
        {
            ClearCmds();

            QueryDeviceStatus = QueryStatus.QueryDeviceSettings;

            // The flag is true, but almost every call below passes its negation, so commands are
            // not sent as byte buffers. EDIDEmulation is the only query in this batch that passes
            // true.
            bool bSendCmdAsByteBuffer = true;

            object[] objParams = null; ;

            /// MASTER CONTROLS
            QueueCommand(CmdName.Pip, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            QueueCommand(CmdName.InfoRequest, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);

            QueueQueryAllInputsVideoType(bBlockCommand);

            QueueCommand(CmdName.PixelInfo, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            QueueCommand(CmdName.OsdTextLabel, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);

            /// User Prest Names
            QuueQueryInp4PresetNames(bBlockCommand);

            if (this.FirmwareVersionNumber >= 1.28)
            {
                QueueCommand(CmdName.PCBBitCount, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            }
            QueueCommand(CmdName.ResolRate, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);

            // The picture and sampling helpers receive the already negated flag, so their queries
            // are also not sent as byte buffers.
            QueueQueryPictureValues(objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            QueueQueryInpSampling(objParams, bBlockCommand, !bSendCmdAsByteBuffer);

            QueueCommand(CmdName.FilmMode, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);

            QueueCommand(CmdName.AspectRatio, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);

            /// Ver 2.03+
            if (IsAspectModeSupported() == true)
            {
                QueueCommand(CmdName.AspectMode, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            }

            QueueCommand(CmdName.VidMute, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);

            QueueQueryPosAndSize(objParams, bBlockCommand, !bSendCmdAsByteBuffer);

            QueueCommand(CmdName.Zoom, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);

            QueueCommand(CmdName.OutpSyncFormat, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            QueueCommand(CmdName.OutpPolarity, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);

            if (IsAudioSupported() == true)
            {
                QueueCommand(CmdName.AudMute, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
                QueueCommand(CmdName.InpAudGain, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
                QueueCommand(CmdName.Volume, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
                QueueCommand(CmdName.PipAudioFollow, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            }

            QueueCommand(CmdName.TestPattern, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            QueueCommand(CmdName.Freeze, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            QueueCommand(CmdName.RgbDelay, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            QueueCommand(CmdName.AutoSwitching, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            QueueCommand(CmdName.AutoSwitching, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);

            QueueCommand(CmdName.BlueScreen, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);

            // Only part numbers starting with "60-1027" get the EDID emulation query.
            if (IsDVIModel() == true)
            { 
                QueueCommand(CmdName.EDIDEmulation, CmdType.View, objParams, bBlockCommand, bSendCmdAsByteBuffer);
            }

            QueueCommand(CmdName.InpAutoImage, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);

            QueueCommand(CmdName.SdiFieldFlip, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            QueueCommand(CmdName.OsdDuration, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            QueueCommand(CmdName.ExeMode, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            QueueCommand(CmdName.PipSize, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);


            if (FirmwareVersionNumber >= 1.15)
            {
                QueueCommand(CmdName.EnhancedMode, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            }

            if (FirmwareVersionNumber >= 1.25)
            {
                QueueCommand(CmdName.AutoMemory, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
                QueueCommand(CmdName.RefreshLock, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            }
        }

        /// <summary>
        /// Part numbers starting with "60-736" need firmware 2.03 or later, and those starting with
        /// "60-1027" need 2.06 or later; for example, "60-1027-04" at 2.05 gives false. Other
        /// prefixes give false, and an exception from a null or short part number is caught and
        /// also gives false.
        /// </summary>
        private bool IsAspectModeSupported()
        {
            bool IsSup = false;

            try
            {
                if (PartNumber.Substring(0, 6).Equals("60-736"))
                {
                    IsSup = (FirmwareVersionNumber >= 2.03) ? true : false;
                }
                else if (PartNumber.Substring(0, 7).Equals("60-1027"))
                {
                    IsSup = (FirmwareVersionNumber >= 2.06) ? true : false;
                }
            }

            catch (Exception ex)
            {
                IsSup = false;
            }

            return IsSup;
        }

        /// <summary>
        /// Audio-only refresh: InfoRequest is always queued, then the four audio queries only for
        /// part numbers IsAudioSupported accepts. For other models the batch is a single command.
        /// </summary>
        public void SetQueryCommonAudioSettings(bool bBlockCommand)
        {
            ClearCmds();

            QueryDeviceStatus = QueryStatus.QueryCommonAudioSettings;
            
            bool bSendCmdAsByteBuffer = true;

            object[] objParams = null;

            QueueCommand(CmdName.InfoRequest, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);

            if (IsAudioSupported() == true)
            {
                QueueCommand(CmdName.AudMute, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
                QueueCommand(CmdName.InpAudGain, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
                QueueCommand(CmdName.Volume, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
                QueueCommand(CmdName.PipAudioFollow, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            }
        }

        /// <summary>
        /// Queues one InpVidType query per input from 1 to MaxInputs in ascending order; nothing is
        /// queued when MaxInputs is zero or less.
        /// </summary>
        private void QueueQueryAllInputsVideoType(bool bBlockCommand)
        {
            for (int ctr = 1; ctr <= MaxInputs; ctr++)
            {
                QueueQueryInputVideoType(ctr, bBlockCommand);
            }
        }

        /// <summary>
        /// The input number is the command's only parameter, and this query is never sent as a byte
        /// buffer.
        /// </summary>
        private void QueueQueryInputVideoType(int nInput, bool bBlockCommand)
        {
            bool bSendCmdAsByteBuffer = true;

            object[] objParams = new object[] { nInput };
            QueueCommand(CmdName.InpVidType, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
        }

        /// <summary>
        /// Queues 128 InpPresetName queries with parameters 1 to 128, which makes up most of the
        /// SetQueryDeviceSettings batch.
        /// </summary>
        private void QuueQueryInp4PresetNames(bool bBlockCommand)
        {
            bool bSendCmdAsByteBuffer = true;

            for (int ctr = 1; ctr <= 128; ctr++)
            {
                object[] objParams = new object[] { ctr };
                QueueCommand(CmdName.InpPresetName, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            }
        }

        /// <summary>
        /// Appends five picture queries that share one objParams array. Every caller passes null,
        /// so none of them carries a parameter.
        /// </summary>
        private void QueueQueryPictureValues(Object[] objParams, bool bBlockCommand, bool bByteBuffer)
        {
            QueueCommand(CmdName.Color, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.Tint, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.Contrast, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.Brightness, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.Detail, CmdType.View, objParams, bBlockCommand, bByteBuffer);
        }

        /// <summary>
        /// Appends six sampling queries with the same parameters and flags; five of the SetQuery
        /// batches reuse this helper.
        /// </summary>
        private void QueueQueryInpSampling(Object[] objParams, bool bBlockCommand, bool bByteBuffer)
        {
            QueueCommand(CmdName.PixelPhase, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.TotalPixel, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.ActivePixel, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.ActiveLine, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.HorzStart, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.VertStart, CmdType.View, objParams, bBlockCommand, bByteBuffer);
        }

        /// <summary>
        /// Appends the four position and size queries; SetQueryPosAndSize sends only these.
        /// </summary>
        private void QueueQueryPosAndSize(Object[] objParams, bool bBlockCommand, bool bByteBuffer)
        {
            QueueCommand(CmdName.HorzPosition, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.VertPosition, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.HorzSize, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.VertSize, CmdType.View, objParams, bBlockCommand, bByteBuffer);
        }

        /// <summary>
        /// Refreshes the values a selected input preset affects. The video type is asked for input
        /// 4 alone, not for every input.
        /// </summary>
        public void SetQueryInputPresetRelatedInfo(bool bBlockCommand)
        {
            ClearCmds();

            QueryDeviceStatus = QueryStatus.QueryInputPresetRelatedInfo;

            bool bSendCmdAsByteBuffer = true;

            object[] objParams = null;

            /// specifically for User select an item in the Presets List to user name return
            QueueQueryInputVideoType(4, bBlockCommand);
            QueueCommand(CmdName.PixelInfo, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            QueueCommand(CmdName.OsdTextLabel, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            QueueQueryPictureValues(objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            QueueQueryInpSampling(objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            QueueCommand(CmdName.Freeze, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            QueueCommand(CmdName.AspectRatio, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            QueueQueryPosAndSize(objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            QueueCommand(CmdName.Zoom, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
        }

        /// <summary>
        /// Re-reads picture, sampling, freeze, aspect, position, size and zoom values, without
        /// InfoRequest or any video-type query.
        /// </summary>
        public void SetQueryUserPresetRelatedInfo(bool bBlockCommand)
        {
            ClearCmds();

            QueryDeviceStatus = QueryStatus.QueryUserPresetRelatedInfo;

            bool bSendCmdAsByteBuffer = true;

            object[] objParams = null;

            /// some of these isn't really related to user preset but is needed by user preset options
            QueueQueryPictureValues(objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            QueueQueryInpSampling(objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            QueueCommand(CmdName.Freeze, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            QueueCommand(CmdName.AspectRatio, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            QueueQueryPosAndSize(objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            QueueCommand(CmdName.Zoom, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
        }

        /// <summary>
        /// Re-reads position, size, zoom and sampling values; no picture or audio values are
        /// queued.
        /// </summary>
        public void SetQueryInpAutoImage(bool bBlockCommand)
        {
            ClearCmds();

            QueryDeviceStatus = QueryStatus.QueryInpAutoImage;

            bool bSendCmdAsByteBuffer = true;

            object[] objParams = null;
            QueueQueryPosAndSize(objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            QueueCommand(CmdName.Zoom, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            QueueQueryInpSampling(objParams, bBlockCommand, !bSendCmdAsByteBuffer);
        }

        /// <summary>
        /// A lighter refresh than SetQueryDeviceSettings, with no preset names and no output or
        /// option queries. bQueryPipMode decides whether Pip is asked ahead of InfoRequest.
        /// </summary>
        public void SetQueryCommonSettings(bool bQueryPipMode, bool bBlockCommand)
        {
            ClearCmds();

            QueryDeviceStatus = QueryStatus.QueryCommonSettings;

            bool bSendCmdAsByteBuffer = true;

            object[] objParams = null;

            if (bQueryPipMode == true)
            {
                QueueCommand(CmdName.Pip, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            }

            /// Info Rep will get PipMode first
            QueueCommand(CmdName.InfoRequest, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);

            QueueQueryAllInputsVideoType(bBlockCommand);
            QueueCommand(CmdName.PixelInfo, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            QueueCommand(CmdName.ResolRate, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            QueueQueryPictureValues(objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            QueueQueryInpSampling(objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            QueueCommand(CmdName.FilmMode, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);

            if (IsAudioSupported() == true)
            {
                QueueCommand(CmdName.AudMute, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
                QueueCommand(CmdName.InpAudGain, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
                QueueCommand(CmdName.Volume, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
                QueueCommand(CmdName.PipAudioFollow, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            }

            QueueCommand(CmdName.AspectRatio, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);

            /// Ver 2.03+
            if (IsAspectModeSupported() == true)
            {
                QueueCommand(CmdName.AspectMode, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            }

            QueueQueryPosAndSize(objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            QueueCommand(CmdName.Zoom, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            QueueCommand(CmdName.Freeze, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            QueueCommand(CmdName.VidMute, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
            QueueCommand(CmdName.TestPattern, CmdType.View, objParams, bBlockCommand, !bSendCmdAsByteBuffer);
        }

        /// <summary>
        /// Replaces the queue with the four position and size queries and tags the batch as
        /// QueryPosSize before anything is enqueued.
        /// </summary>
        public void SetQueryPosAndSize(bool bBlockCommand)
        {
            ClearCmds();

            bool bSendCmdAsByteBuffer = true;

            object[] objParams = null;
            QueryDeviceStatus = QueryStatus.QueryPosSize;

            QueueQueryPosAndSize(objParams, bBlockCommand, !bSendCmdAsByteBuffer);
        }

        #endregion
    }
}
