using System;
using System.Collections;
using System.Collections.Generic;

namespace DeviceCtrlLibrary
{
    // ===========================================================================
    /// <summary>
    /// This class contains control data for the IN1508 device.
    /// </summary>
    // ---------------------------------------------------------------------------
    public class IN1508CtrlData : CtrlData
    {
        #region Private variables
        /// <summary>
        /// Holds only enter command and parameters.
        /// </summary>
        private Queue mTxCommandQueue;

        /// <summary>
        /// Stores the query status.
        /// </summary>
        private QueryStatus mQueryStatus;

        #endregion // Private variables


        #region Constructor and Destructor
        // ============================================================================
        /// <summary>
        /// Takes in an array of DeviceInput objects and an array of DeviceOutput objects.
        /// </summary>
        /// <param name="devInps">An array of DeviceInput objects.</param>
        /// <param name="devOutps">An array of DeviceOutput objects.</param>
        /// <returns>None</returns>
        // ----------------------------------------------------------------------------
        public IN1508CtrlData(DeviceInput[] devInps, DeviceOutput[] devOutps)
            : base(devInps, devOutps)
        {
            // Initialize all the device variables.
            InitDevice();
            // InitQuery runs after InitDevice, so the command queue exists before any query method
            // is called.
            InitQuery();
        }



         /// <summary>
        /// Creates the derived class objects
        /// </summary>
        /// <param name="nMaxInputs"></param>
         /// <param name="nMaxOutputs"></param>
        public IN1508CtrlData(int nMaxInputs, int nMaxOutputs)
            : base(nMaxInputs, nMaxOutputs)
        {
            // The inputs and outputs must exist before InitDevice, because it looks each one up
            // through GetInput and skips any that are missing.
            CreateInputs();
            CreateOutputs();
            // Initialize all the device variables.
            InitDevice();
            InitQuery();
        }

         /// <summary>
        /// Creates the derived class objects
        /// </summary>
        /// <param name="nMaxInputs"></param>
         /// <param name="nMaxOutputs"></param>
        public IN1508CtrlData(int nMaxInputs, int nMaxOutputs, string strPartNumber, int nSecurityLevel)
            : base(nMaxInputs, nMaxOutputs)
        {
            CreateInputs();
            CreateOutputs();
            // Part number and security level are set before InitDevice, so any device setup that
            // reads them sees the final values.
            PartNumber = strPartNumber;
            SecurityLevel = nSecurityLevel;
            // Initialize all the device variables.
            InitDevice();
            InitQuery();
        }


        // ==========================================================================
        /// <summary>
        /// Initialize all the device variables to default values.
        /// </summary>
        // --------------------------------------------------------------------------
        public void InitDevice()
        {
            // Initialize the current input to default input.
            VidInputSelect = 1;

            // Set audio input to default input.
            AudInputSelect = 1;

            PipChannel = 0;

            PipMode = 0;

            OutputSelect = 1;

            // Set each input type to default input type.
            for (int nInpNum = 1; nInpNum <= MaxInputs; nInpNum++)
            {
                // NOTE: Input #5 does not have the same video types as the rest of the inputs.
                DeviceCtrlLibrary.IN1508DeviceInput input = GetInput(nInpNum);
                if (input != null)
                {
                    // The video type is assigned by input number; inputs above 8 are left with
                    // whatever type they already had.
                    switch (nInpNum)
                    {

                        case 1:
                        case 2:
                            // Set intputs 1 or 2 to type DI15-RGB.
                            input.InpVidType = (int)(eInpVidType.InputType_DI15_RGB);
                            break;

                        case 3:
                        case 4:
                            // Set intputs 3 or 4 to type DI5.
                            input.InpVidType = (int)(eInpVidType.InputType_DI5);
                            break;

                        case 5:
                            // Set input 5 to type composite.
                            input.InpVidType = (int)(eInpVidType.InputType_Composite);
                            break;

                        case 6:
                        case 7:
                            // Set inputs 6 or 7 to type RGB/RsGsBs.
                            input.InpVidType = (int)(eInpVidType.InputType_RGB_RsGsBs);
                            break;

                        case 8:
                            // Set intputs 8 to type DVI Analog.
                            input.InpVidType = (int)(eInpVidType.InputType_DVI_Analog);
                            break;

                    }
                }
            }
        }


        public IN1508DeviceInput[] CreateInputs()
        {
            // Create device inputs.
            IN1508DeviceInput[] devInps = null;
            // When MaxInputs is zero or less the array stays null, the loop doesn't run, and
            // DeviceInputArray is set to null.
            if (MaxInputs > 0)
            {
                devInps = new IN1508DeviceInput[MaxInputs];
            }
            for (int inpCount = 0; inpCount < MaxInputs; inpCount++)
            {
                devInps[inpCount] = new IN1508DeviceInput();
            }
            // Set the DeviceInputs array.
            DeviceInputArray = devInps;

            return devInps;
        }

        /// <summary>
        /// Used to create IN1508 outputs.
        /// </summary>
        public IN1508DeviceOutput[] CreateOutputs()
        {
            // Create device outputs.
            IN1508DeviceOutput[] devOutps = null;
            // Same as for inputs: a non-positive MaxOutputs leaves DeviceOutputArray null.
            if (MaxOutputs > 0)
            {
                devOutps = new IN1508DeviceOutput[MaxOutputs];
            }
            for (int outputCount = 0; outputCount < MaxOutputs; outputCount++)
            {
                devOutps[outputCount] = new IN1508DeviceOutput();
            }
            // Set the DeviceOutputs array.
            DeviceOutputArray = devOutps;

            return devOutps;
        }
        #endregion // Constructor


        #region Operator Methods
        // ==========================================================================
        /// <summary>
        /// Returns an input.
        /// </summary>
        /// <param name="nInputNumber">A number between 1 and the max number of inputs.</param>
        /// <returns>Reference to a device input. Null if out of range.</returns>
        /// <remarks>This removes the burden of calling base.GetInput() and then casting the return value.
        /// This will simplify the use of derived classes. The same will be done for GetOutput().
        /// </remarks>
        // --------------------------------------------------------------------------
        public IN1508DeviceInput GetInput(int nInputNumber)
        {
            IN1508DeviceInput inp = null;
            try
            {
                // Input numbers start at 1, so input n is at index n-1; out-of-range numbers or a
                // missing array give null, and an element of a different type ends in the general
                // catch, also giving null.
                if (DeviceInputArray != null && (nInputNumber >= 1 && nInputNumber <= DeviceInputArray.Length))
                {
                    // No need to use the []operator as we need it beyond the max count which is not handled by the base class.
                    inp = (IN1508DeviceInput)DeviceInputArray[(nInputNumber - 1)];
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                inp = null;
                System.Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }
            catch (Exception ex)
            {
                inp = null;
                System.Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
            }

            return inp;
        }

        /// <summary>
        /// Returns current selected input. Validates PIP channel as well.
        /// </summary>
        /// <value>Valid input number, else -1.</value>
        // --------------------------------------------------------------------------
        public int SelectedInputNumber
        {
            get
            {
                // Init the return value to an invalid value.
                int nInpNum = -1;
                // Give importance to PIP channel if PIP is active.
                if (IsValidInput(PipChannel))
                {
                    // The input number is valid.
                    nInpNum = PipChannel;
                }
                // If PIP channel is not a valid input, use the video channel.
                else if (IsValidInput(VidInputSelect))
                {
                    // The input number is valid.
                    nInpNum = VidInputSelect;
                }
                // Returns -1 when neither channel is a valid input.
                return nInpNum;
            }
        }

        /// <summary>
        /// Returns current input. Validates PIP channel as well.
        /// </summary>
        /// <value>Reference to a device input if valid input else null.</value>
        // --------------------------------------------------------------------------
        public IN1508DeviceInput SelectedInput
        {
            get
            {
                // Using just null for storage.
                IN1508DeviceInput inp = null;
                try
                {
                    // SelectedInputNumber is read twice; if another thread changes the channels
                    // between the two reads, the input fetched can differ from the one that was
                    // checked.
                    if (IsValidInput(SelectedInputNumber))
                    {
                        inp = GetInput(SelectedInputNumber);
                    }
                }
                catch (Exception ex)
                {
                    inp = null;
                }
                return inp;
            }
        }

        /// <summary>
        /// Returns current output.
        /// </summary>
        /// <value>Reference to a device output if valid else null.</value>
        // --------------------------------------------------------------------------
        public IN1508DeviceOutput SelectedOutput
        {
            get
            {
                IN1508DeviceOutput outp = null;
                try
                {
                    if (IsValidOutput(OutputSelect))
                    {
                        outp = GetOutput(OutputSelect);
                    }
                }
                catch (Exception ex)
                {
                    outp = null;
                }

                return outp;
            }
        }

        /// <summary>
        /// Returns the device output object at the outputNumberth place in the IN1508 DeviceOutput array. 
        /// </summary>
        /// <param name="nOutputNumber"></param>
        /// <returns></returns>
        // --------------------------------------------------------------------------
        public IN1508DeviceOutput GetOutput(int nOutputNumber)
        {
            IN1508DeviceOutput outp;
            try
            {
                // A base output that isn't an IN1508DeviceOutput comes back as null, the same as
                // an out-of-range number.
                outp = base.GetOutput(nOutputNumber) as IN1508DeviceOutput;

            }
            catch (Exception ex)
            {
                outp = null;
            }
            return outp;
        }
        #endregion // Operator Methods


        #region Methods
        // ==========================================================================
        /// <summary>
        /// Checks whether if tint can be queried.
        /// </summary>
        /// <returns>True if tint can be queried, false otherwise.</returns>
        // --------------------------------------------------------------------------
        public bool IsOkToAskTint()
        {
            bool bRet = false;
            if (SelectedInput != null)
            {
                int inpVidType = (int)SelectedInput.InpVidType;
                switch (inpVidType)
                {
                    case (int)eInpVidType.InputType_AV:
                    case (int)eInpVidType.InputType_Svideo:
                        int inpStandard = SelectedInput.InpVidStandard;
                        // Tint is only asked for AV or S-video inputs that use an NTSC standard;
                        // every other standard and type returns false.
                        if (inpStandard == (int)DVSInpStandard.NTSC_3d58 || inpStandard == (int)DVSInpStandard.NTSC_4d43)
                        {
                            bRet = true;
                        }
                        else
                        {
                            bRet = false;
                        }
                        break;
                    default:
                        bRet = false;
                        break;
                }
            }
            return bRet;
        }

        // ==========================================================================
        /// <summary>
        /// Checks whether if color can be queried.
        /// </summary>
        /// <returns>True if color can be queried, false otherwise.</returns>
        // --------------------------------------------------------------------------
        public bool IsOkToAskColor()
        {
            bool bRet = false;
            if (SelectedInput != null)
            {
                int inpVidType = (int)SelectedInput.InpVidType;
                switch (inpVidType)
                {
                    case (int)eInpVidType.InputType_Composite:
                    case (int)eInpVidType.InputType_AV:
                    case (int)eInpVidType.InputType_Svideo:
                        bRet = true;
                        break;
                    default:
                        bRet = false;
                        break;
                }
            }
            return bRet;
        }


        // ==========================================================================
        /// <summary>
        /// Checks if the command is a critical command.
        /// </summary>
        /// <param name="cmdName"></param>
        /// <returns>True if the command is critical, false otherwise.</returns>
        // --------------------------------------------------------------------------
        public bool IsCriticalCommand(CmdName cmdName)
        {
            bool bRet = false;
            // These commands are treated as critical; any command not listed returns false.
            switch (cmdName)
            {
                case CmdName.InputSelect:
                case CmdName.InputSelectAudio:
                case CmdName.InputSelectVideo:
                case CmdName.ResolRate:
                case CmdName.InfoRequest:
                    bRet = true;
                    break;
                default:
                    bRet = false;
                    break;
            }
            return bRet;
        }

        public bool IsValidTotalAndPhasePixels()
        {
            bool bRet = true;
            int inpNum = SelectedInputNumber;
            // Input 5 is handled on its own because its video types differ from the other inputs;
            // there only composite rules out these values.
            if (inpNum == 5)
            {
                int vidType = GetInput(inpNum).InpVidType;
                if (vidType == (int)eInpVidType.InputType_Composite)
                {
                    bRet = false;
                }
                else
                {
                    bRet = true;
                }
            }
            else
            {
                // GetInput returns null for an invalid number, and this dereferences it without
                // checking, so there must be a valid selected input before calling.
                switch (GetInput(inpNum).InpVidType)
                {
                    case (int)eInpVidType.InputType_DI5:
                    case (int)eInpVidType.InputType_DI15_RGB:
                    case (int)eInpVidType.InputType_DVI_Analog:
                    case (int)eInpVidType.InputType_DVI_Digital:
                    case (int)eInpVidType.InputType_SDI:
                    case (int)eInpVidType.InputType_YUV:
                        bRet = false;
                        break;
                    default:
                        break;
                }
            }
            return bRet;
        }

        #endregion // Methods


        #region Queue-dequeue Methods
        // ++++++++++++++++++++++++++++++++ Queue-dequeue Methods ++++++++++++++++++++++++++++++


        // ==========================================================================
        /// <summary>
        /// Initializes the command queues.
        /// </summary>
        /// <returns>None</returns>
        // --------------------------------------------------------------------------
        public void InitQuery()
        {
            // A second call keeps the existing queue and only empties it, so any code still
            // holding the queue instance keeps working.
            if (mTxCommandQueue != null)
            {
                ClearCmds();
                return;
            }
            if (mTxCommandQueue == null)
            {
                mTxCommandQueue = new Queue();
            }
        }

        // ==========================================================================
        /// <summary>
        /// Clears all the queues.
        /// </summary>
        /// <returns>None</returns>
        // --------------------------------------------------------------------------
        public void ClearCmds()
        {
            // Clear any pending commands before queuing this command - command execution priority
            if (mTxCommandQueue != null && mTxCommandQueue.Count > 0)
            {
                lock (mTxCommandQueue.SyncRoot)
                {
                    mTxCommandQueue.Clear();
                }
            }
        }

        // =========================================================================
        /// <summary>
        /// Gets the number of command queued in the txCommandQueue.
        /// </summary>
        /// <value>Number of commands.</value>
        // -------------------------------------------------------------------------
        public int QueryCount
        {
            get
            {
                int count = 0;
                if (mTxCommandQueue != null && mTxCommandQueue.Count > 0)
                {
                    // This locks on SyncRoot, the same object the enqueue and dequeue methods use,
                    // so all queue access goes through one lock.
                    lock (mTxCommandQueue.SyncRoot)
                    {
                        count = mTxCommandQueue.Count;
                    }
                }

                return count;
            }
        }



        // ==========================================================================
        /// <summary>
        /// Peeks and returns the CtrlCmdEventArgs commands stored in commandQueue's head (first).
        /// </summary>
        /// <returns>Pops CtrlCmdEventArgs object.</returns>
        // --------------------------------------------------------------------------
        public CtrlCmdEventArgs PickCommand()
        {
            CtrlCmdEventArgs popObj = null;
            // When the queue is empty this returns null without taking the lock; the command stays
            // in the queue.
            if (mTxCommandQueue != null && mTxCommandQueue.Count > 0)
            {
                // Sync access on queue instance for thread safety as COM event is asynchronous.
                // So multiple events may occur and dequeue and enqueue may occur simultaneously.
                lock (mTxCommandQueue.SyncRoot)
                {
                    if (mTxCommandQueue.Count > 0)
                        popObj = (CtrlCmdEventArgs)mTxCommandQueue.Peek();
                }
            }
            return popObj;
        }

        // ==========================================================================
        /// <summary>
        /// Deques and returns the CtrlCmdEventArgs command stored in commandQueue at the head.
        /// </summary>
        /// <returns>CtrlCmdEventArgs object</returns>
        // --------------------------------------------------------------------------
        public CtrlCmdEventArgs DequeueCommand()
        {
            CtrlCmdEventArgs popObj = null;
            // The count is checked again under the lock, so of two threads racing for the last
            // item the second gets null.
            if (mTxCommandQueue != null && mTxCommandQueue.Count > 0)
            {
                // Sync access on queue instance for thread safety as COM event is asynchronous.
                // So multiple events may occur and dequeue and enqueue may occur simultaneously.
                lock (mTxCommandQueue.SyncRoot)
                {
                    if (mTxCommandQueue.Count > 0)
                        popObj = (CtrlCmdEventArgs)mTxCommandQueue.Dequeue();
                }
            }            
            return popObj;
        }



        // ==========================================================================
        /// <summary>
        /// Pushes a CtrlCmdEventArgs in commandQueue.
        /// </summary>
        /// <param name="cmdName">A Command name.</param>
        /// <param name="cmdType">A Command type.</param>
        /// <param name="objParams">An optional object array of command parameters.</param>
        /// <param name="block">A boolean stating whether thread must be blocked till this command is processed.</param>
        /// <param name="bSendCmdAsByteBuffer">Only used for Query commands and some specified SET commands which can be send as byte buffer.</param>
        /// <returns>None.</returns>
        // --------------------------------------------------------------------------
        public void QueueCommand(CmdName cmdName, CmdType cmdType, object[] objParams, bool block,
                        bool bSendCmdAsByteBuffer)
        {
            // The reply field is passed as null.
            CtrlCmdEventArgs cmdEvtArgs = new CtrlCmdEventArgs(cmdName, cmdType, objParams, null, block);
            cmdEvtArgs.SendCmdAsByteBuffer = bSendCmdAsByteBuffer;
            // Commands are dropped without notice if the queue hasn't been created yet.
            if (mTxCommandQueue != null)
            {
                lock (mTxCommandQueue.SyncRoot)
                {
                    mTxCommandQueue.Enqueue(cmdEvtArgs);
                }
            }
        }
        #endregion // Queue-dequeue Methods


        #region Query Methods

        // ==========================================================================
        /// <summary>
        /// Gets or sets the query status.
        /// </summary>
        /// <value>One of QueryStatus values.</value>
        // --------------------------------------------------------------------------
        public QueryStatus QueryDeviceStatus
        {
            get { return mQueryStatus; }
            set { mQueryStatus = value; }
        }



        // ==========================================================================
        /// <summary>
        /// Enqueues all the commands required to get all the device parameters.
        /// </summary>
        /// <param name="bBlockCommand">True to block the calling thread till a response or timeout occurs.</param>
        /// <returns>None.</returns>
        // --------------------------------------------------------------------------
        public void SetQueryDeviceSettings(bool bBlockCommand)
        {
            // Clear any pending commands before queuing this command - command execution priority
            ClearCmds();
            // ClearCmds runs first, so commands from an earlier query are thrown away before this
            // batch is queued in order.
            this.QueryDeviceStatus = QueryStatus.QueryDeviceSettings;

            // Enqueue a command to display info screen for a minute... Query will be done after that event
            // is received from (timed out event from) the device.
            bool bSendCmdAsByteLine = true;
            object[] objDummyParams = null;
            // InfoRequest goes first because the queries that follow wait on the device's response
            // to it, and every query here is sent without a byte buffer.
            this.QueueCommand(CmdName.InfoRequest, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteLine);
            this.QueueCommand(CmdName.Pip, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteLine);
            this.QueueCommand(CmdName.InputSelectAudio, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteLine);
            this.QueueCommand(CmdName.ResolRate, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteLine);
            QueryInpSampling(objDummyParams, bBlockCommand, !bSendCmdAsByteLine);
            QueryPictureValues(objDummyParams, bBlockCommand, !bSendCmdAsByteLine);
            QueueCommand(CmdName.InpVidType, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteLine);
            this.QueueCommand(CmdName.AspectRatio, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteLine);
            this.QueryPosAndSize(objDummyParams, bBlockCommand, !bSendCmdAsByteLine);
            this.QueueCommand(CmdName.VidMute, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteLine);
            this.QueueCommand(CmdName.OutpSyncFormat, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteLine);
            this.QueueCommand(CmdName.OutpPolarity, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteLine);
            this.QueueCommand(CmdName.AudMute, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteLine);
            this.QueueCommand(CmdName.InpAudGain, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteLine);
            this.QueueCommand(CmdName.Volume, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteLine);
            this.QueueCommand(CmdName.Freeze, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteLine);
            this.QueueCommand(CmdName.AudioDelay, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteLine);
            this.QueueCommand(CmdName.FadeMode, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteLine);
            this.QueueCommand(CmdName.BlueScreen, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteLine);
            this.QueueCommand(CmdName.PipSize, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteLine);
            this.QueueCommand(CmdName.PipAudioFollow, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteLine);
            this.QueueCommand(CmdName.DVIAutoDetect, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteLine);
            this.QueueCommand(CmdName.EDIDEmulation, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteLine);
            this.QueueCommand(CmdName.TestPattern, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteLine);
            this.QueueCommand(CmdName.ExeMode, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteLine);
            this.QueueCommand(CmdName.ScalerVer, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteLine);
        }



        // ==========================================================================
        /// <summary>
        /// Enqueues all the commands required to get all common device parameters.
        /// </summary>
        /// <param name="bBlockCommand">True to block the calling thread till a response or timeout occurs.</param>
        /// <returns>None.</returns>
        // --------------------------------------------------------------------------
        public void SetQueryCommonSettings(bool bQueryPipMode, bool bBlockCommand)
        {
            // The status is set here before the queue is cleared; the other query methods do it
            // the other way round.
            this.QueryDeviceStatus = QueryStatus.QueryCommonSettings;

            bool bSendCmdAsByteBuffer = true;
            object[] objDummyParams = null;

            // Clear any pending commands before queuing this command - command execution priority
            ClearCmds();

            // Enqueue a command to display info screen for a minute... Query will be done after that event
            // is received from (timed out event from) the device.
            QueueCommand(CmdName.InfoRequest, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteBuffer);
            // The PIP query is optional here; the full device query always includes it.
            if (bQueryPipMode)
            {
                QueueCommand(CmdName.Pip, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteBuffer);
            }
            QueueCommand(CmdName.InputSelectAudio, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteBuffer);
            QueueCommand(CmdName.ResolRate, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteBuffer);
            QueryInpSampling(objDummyParams, bBlockCommand, !bSendCmdAsByteBuffer);
            QueryPictureValues(objDummyParams, bBlockCommand, !bSendCmdAsByteBuffer);
            this.QueueCommand(CmdName.InpAudGain, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteBuffer);
            this.QueueCommand(CmdName.AspectRatio, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteBuffer);
            this.QueryPosAndSize(objDummyParams, bBlockCommand, !bSendCmdAsByteBuffer);
            this.QueueCommand(CmdName.Volume, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteBuffer);
            this.QueueCommand(CmdName.Freeze, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteBuffer);
            this.QueueCommand(CmdName.PipSize, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteBuffer);
            this.QueueCommand(CmdName.VidMute, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteBuffer);
            this.QueueCommand(CmdName.OutpSyncFormat, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteBuffer);
            this.QueueCommand(CmdName.OutpPolarity, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteBuffer);
            this.QueueCommand(CmdName.PipAudioFollow, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteBuffer);
            this.QueueCommand(CmdName.InpVidType, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteBuffer);
            this.QueueCommand(CmdName.AudMute, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteBuffer);
            this.QueueCommand(CmdName.TestPattern, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteBuffer);
        }

        /// <summary>
        /// Queues up inputs sampling values - Pixel Phase, TotalPixels, ActivePixels, ActuveLine, HorzStart, VertStart.
        /// </summary>
        /// <param name="objParams"></param>
        /// <param name="bBlockCommand"></param>
        /// <param name="bByteBuffer"></param>
        private void QueryInpSampling(object[] objParams, bool bBlockCommand, bool bByteBuffer)
        {
            this.QueueCommand(CmdName.PixelPhase, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            this.QueueCommand(CmdName.TotalPixel, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            this.QueueCommand(CmdName.ActivePixel, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            this.QueueCommand(CmdName.ActiveLine, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            this.QueueCommand(CmdName.HorzStart, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            this.QueueCommand(CmdName.VertStart, CmdType.View, objParams, bBlockCommand, bByteBuffer);
        }

        /// <summary>
        /// Queues up picture values - Color, Tint, Contrast, Brightness, Detail.
        /// </summary>
        /// <param name="objParams"></param>
        /// <param name="bBlockCommand"></param>
        /// <param name="bByteBuffer"></param>
        private void QueryPictureValues(object[] objParams, bool bBlockCommand, bool bByteBuffer)
        {
            this.QueueCommand(CmdName.Color, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            this.QueueCommand(CmdName.Tint, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            this.QueueCommand(CmdName.Contrast, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            this.QueueCommand(CmdName.Brightness, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            this.QueueCommand(CmdName.Detail, CmdType.View, objParams, bBlockCommand, bByteBuffer);
        }

        /// <summary>
        /// Queues up vertical & horizontal position and size - VertPosition, HorzPosition, VertSize, HorzSize.
        /// </summary>
        /// <param name="objParams"></param>
        /// <param name="bBlockCommand"></param>
        /// <param name="bByteBuffer"></param>
        private void QueryPosAndSize(object[] objParams, bool bBlockCommand, bool bByteBuffer)
        {
            this.QueueCommand(CmdName.HorzPosition, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            this.QueueCommand(CmdName.VertPosition, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            this.QueueCommand(CmdName.HorzSize, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            this.QueueCommand(CmdName.VertSize, CmdType.View, objParams, bBlockCommand, bByteBuffer);
        }

        // ==========================================================================
        /// <summary>
        /// Enqueues all the commands required to get all common device parameters.
        /// </summary>
        /// <param name="bBlockCommand">True to block the calling thread till a response or timeout occurs.</param>
        /// <returns>None.</returns>
        // --------------------------------------------------------------------------
        public void SetQueryAudioCommonSettings(bool bQueryInputSelectAudio, bool bBlockCommand)
        {
            // Clear any pending commands before queuing this command - command execution priority
            ClearCmds();
            this.QueryDeviceStatus = QueryStatus.QueryCommonAudioSettings;

            bool bSendCmdAsByteLine = true;
            object[] objDummyParams = null;

            // Enqueue a command to display info screen for a minute... Query will be done after that event
            // is received from (timed out event from) the device.
            this.QueueCommand(CmdName.InfoRequest, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteLine);
            // The audio input query can be skipped; gain, volume and mute are always queued after
            // InfoRequest.
            if (bQueryInputSelectAudio)
            {
                this.QueueCommand(CmdName.InputSelectAudio, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteLine);
            }
            this.QueueCommand(CmdName.InpAudGain, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteLine);
            this.QueueCommand(CmdName.Volume, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteLine);
            this.QueueCommand(CmdName.AudMute, CmdType.View, objDummyParams, bBlockCommand, !bSendCmdAsByteLine);
        }



        // ==========================================================================
        /// <summary>
        /// Enqueues all the commands required to get all the input auto image parameters.
        /// Sets the query status to auto image in this case.
        /// </summary>
        /// <param name="bBlockCommand">True to block the calling thread till a response or timeout occurs.</param>
        /// <returns>None.</returns>
        // --------------------------------------------------------------------------
        public void SetQueryInpAutoImage(bool bBlockCommand)
        {
            // Clear any pending commands before queuing this command - command execution priority
            ClearCmds();
            // Only position and size are queued for auto image, under their own status so
            // responses can be told apart from a plain position and size query.
            QueryDeviceStatus = QueryStatus.QueryInpAutoImage;

            bool bSendCmdAsByteLine = true;
            // Dummy parameters
            object[] objDummyParams = null;

            QueryPosAndSize(objDummyParams, bBlockCommand, !bSendCmdAsByteLine);
        }



        // ==========================================================================
        /// <summary>
        /// Enqueues all the commands required to get all the input sampling parameters.
        /// Sets the query status to input sampling in this case.
        /// </summary>
        /// <param name="bBlockCommand">True to block the calling thread till a response or timeout occurs.</param>
        /// <returns>None.</returns>
        // --------------------------------------------------------------------------
        public void SetQueryInpSampling(bool bBlockCommand)
        {
            // Clear any pending commands before queuing this command - command execution priority
            ClearCmds();
            QueryDeviceStatus = QueryStatus.QueryInpSampling;

            bool bSendCmdAsByteLine = true;
            // Dummy parameters
            object[] objDummyParams = null;

            QueryInpSampling(objDummyParams, bBlockCommand, !bSendCmdAsByteLine);
        }

        // ==========================================================================
        /// <summary>
        /// Enqueues all the commands required to get all the vert/horz positions
        ///  and size parameters. Sets the query status to posisiton and size in this case.
        /// </summary>
        /// <param name="bBlockCommand">True to block the calling thread till a response or timeout occurs.</param>
        /// <returns>None.</returns>
        // --------------------------------------------------------------------------
        public void SetQueryPosAndSize(bool bBlockCommand)
        {
            // Clear any pending commands before queuing this command - command execution priority
            ClearCmds();

            bool bSendCmdAsByteLine = true;
            // Dummy parameters
            object[] objDummyParams = null;

            QueryDeviceStatus = QueryStatus.QueryPosSize;
            QueryPosAndSize(objDummyParams, bBlockCommand, !bSendCmdAsByteLine);
        }
        #endregion // Query Methods
    }
}
