using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Linq;

namespace DeviceCtrlLibrary
{
    public class DVS510CtrlData : CtrlData
    {
        #region public Enums
        /// <summary>
        /// Status of the query batch most recently queued. Apart from QueryStart (0), each member
        /// is a distinct bit. Only one value at a time is ever assigned here, and IsQueryInProgress
        /// compares for equality, so the values are not combined.
        /// </summary>
        public enum QueryStatus
        {
            /// <summary>
            /// QueryStart is the value a new instance starts with. IsQueryInProgress still reports
            /// true for it, because only QueryDone counts as finished.
            /// </summary>
            QueryStart = 0,
            QueryDone = 0x1,
            QueryDeviceSettings = 0x2,
            QueryCommonSettings = 0x4,
            QueryInputPresetDependency = 0x8,
            QueryUserPresetDependency = 0x10,
            QueryInpAutoImage = 0x20,
            QueryCommonAudioSettings = 0x40,
            QueryPosSize = 0x80,
            QueryInpSampling = 0x200,
            QueryReconfigSettings = 0x400,
            QueryDeviceResettings=0x800,
            QueryResetPicImgPosSize=0x1000,
            QueryVideoTypeDependency=0x2000,
            QueryInputDependency=0x4000
        }

        /// <summary>
        /// Video mute values of the VidMute command.
        /// </summary>
        public enum MuteVidType
        {
            Disable = 0,
            Mute = 1,
            DisabledByAV = 2
        }
        #endregion
        #region Private Members

        /// <summary>
        /// Holds CtrlCmdEventArgs for status queries until the communication layer dequeues them.
        /// Every access that changes or reads it is locked on its SyncRoot, so other threads can
        /// drain it while new batches are queued.
        /// </summary>
        Queue mTxCommandQueue = null;
        QueryStatus mQueryStatus = QueryStatus.QueryStart;
        int mHdmiData = 0;
        int mAspectRatio = 0;
        /// <summary>
        /// Output numbers are 1-based, so the first output is selected by default.
        /// </summary>
        int mSelectedOutputNumber = 1;

        #endregion

        #region Events & Delegates

        public event RaiseCtrlCmdEvent OnDVS510CtrlDataRaiseEvent;

        #endregion

        #region Constructors
        /// <summary>
        /// Constructor: DVS510CtrlData
        /// </summary>
        /// <param name="devInps"></param>
        /// <param name="devOutps"></param>
        public DVS510CtrlData(DeviceInput[] devInps, DeviceOutput[] devOutps) : base(devInps, devOutps)
        {
            // Creates the query queue so QueueCommand and DequeueCommand work straight after
            // construction.
            InitQuery();
        }

        /// <summary>
        /// Whether valid mid value or not
        /// </summary>
        /// <param name="nMidValue"></param>
        /// <param name="nMinValue"></param>
        /// <param name="nMaxValue"></param>
        /// <returns></returns>
        public static bool IsValidMinMax(int nMidValue, int nMinValue, int nMaxValue)
        {
            // Both bounds are inclusive. For example, with min 0 and max 100, both 0 and 100 are
            // valid and 101 is not.
            return (nMidValue >= nMinValue && nMidValue <= nMaxValue);
        }

        /// <summary>
        /// Set Color Value
        /// </summary>
        /// <param name="nValue"></param>
        public void SetCmdColor(int nValue)
        {
            // Color is sent only when the selected input reports color support. With no selected
            // input the value is dropped without notice.
            if (IsColorSupported())
            {
                SetCommand(CmdName.Color, new object[] { nValue });
            }
        }

        /// <summary>
        /// Set Tint Value
        /// </summary>
        /// <param name="nValue"></param>
        public void SetCmdTint(int nValue)
        {
            if (IsTintSupported())
            {
                SetCommand(CmdName.Tint, new object[] { nValue });
            }
        }

        /// <summary>
        /// Set Brightness Value
        /// </summary>
        /// <param name="nValue"></param>
        public void SetCmdBrightness(int nValue)
        {
            SetCommand(CmdName.Brightness, new object[] { nValue });
        }

        /// <summary>
        /// Set Contrast Value
        /// </summary>
        /// <param name="nValue"></param>
        public void SetCmdContrast(int nValue)
        {

            SetCommand(CmdName.Contrast, new object[] { nValue });
        }

        /// <summary>
        /// Set Detail Value
        /// </summary>
        /// <param name="nValue"></param>
        public void SetCmdDetail(int nValue)
        {
            SetCommand(CmdName.Detail, new object[] { nValue });
        }

        /// <summary>
        /// Set Horizontal Position Value
        /// </summary>
        /// <param name="nValue"></param>
        public void SetCmdHorizontalPos(int nValue)
        {
            // The range check also requires a selected input, so the position is never sent while
            // neither PIP nor the video input select names a valid input.
            if (IsValidHorizPos(nValue))
            {
                SetCommand(CmdName.HorzPosition, new object[] { nValue });
            }
        }

        /// <summary>
        /// Set Vertical Position Value
        /// </summary>
        /// <param name="nValue"></param>
        public void SetCmdVerticalPos(int nValue)
        {
            if (IsValidSISVertPos(nValue))
            {
                SetCommand(CmdName.VertPosition, new object[] { nValue });
            }
        }

        /// <summary>
        /// Set Horizontal Size
        /// </summary>
        /// <param name="nHorizontalSize"></param>
        public void SetCmdHorizontalSize(int nHorizontalSize)
        {
            if (IsValidHorizSize(nHorizontalSize))
            {
                SetCommand(CmdName.HorzSize, new object[] { nHorizontalSize });
            }
        }

        /// <summary>
        /// Set Vertical Size
        /// </summary>
        /// <param name="nVSize"></param>
        public void SetCmdVerticalSize(int nVSize)
        {
            if (IsValidVertSize(nVSize))
            {
                SetCommand(CmdName.VertSize, new object[] { nVSize });
            }
        }

        /// <summary>
        /// Set Pixel Phase
        /// </summary>
        /// <param name="nPixelPhase"></param>
        public void SetCmdPixelPhase(int nPixelPhase)
        {
            if (IsPixelPhaseSupported())
            {
                SetCommand(CmdName.PixelPhase, new object[] { nPixelPhase });
            }
        }

        /// <summary>
        /// Set Total Pixels
        /// </summary>
        /// <param name="nTotalPixels"></param>
        public void SetCmdTotalPixels(int nTotalPixels)
        {
            // Limits come from the selected input, so the valid range changes when the selection
            // changes. Out-of-range values are dropped, not clamped.
            if (SelectedInput!=null && IsValidMinMax(nTotalPixels, SelectedInput.MinTotalPixel, SelectedInput.MaxTotalPixel))
            {
                SetCommand(CmdName.TotalPixel, new object[] { nTotalPixels });
            }
        }

        /// <summary>
        /// Set Horizontal Start
        /// </summary>
        /// <param name="nHorzStart"></param>
        public void SetCmdHorizontalStart(int nHorzStart)
        {
            // The lower bound is fixed at 0, and the upper bound depends on the input.
            if (SelectedInput!=null && IsValidMinMax(nHorzStart, 0, SelectedInput.GetHorzStartMax()))
            {
                SetCommand(CmdName.HorzStart, new object[] { nHorzStart });
            }
        }

        /// <summary>
        /// Set Vertical Start
        /// </summary>
        /// <param name="nVertStart"></param>
        public void SetCmdVerticalStart(int nVertStart)
        {
            if (SelectedInput!=null && IsValidMinMax(nVertStart, 0, SelectedInput.GetVertStartMax()))
            {
                SetCommand(CmdName.VertStart, new object[] { nVertStart });
            }
        }

        /// <summary>
        /// Set Active Pixels
        /// </summary>
        /// <param name="nActivePixel"></param>
        public void SetCmdActivePixels(int nActivePixel)
        {
            if (SelectedInput!=null && IsValidMinMax(nActivePixel, SelectedInput.MinActivePixel, SelectedInput.MaxActivePixel))
            {
                SetCommand(CmdName.ActivePixel, new object[] { nActivePixel });
            }
        }

        /// <summary>
        /// Set Active Lines
        /// </summary>
        /// <param name="nActiveLine"></param>
        public void SetCmdActiveLines(int nActiveLine)
        {
            if (SelectedInput!=null && IsValidMinMax(nActiveLine, SelectedInput.MinActiveLine, SelectedInput.MaxActiveLine))
            {
                SetCommand(CmdName.ActiveLine, new object[] { nActiveLine });
            }
        }

        /// <summary>
        /// Set Common audio Gain - Max Audiolimit
        /// </summary>
        /// <param name="nAudioLimitOnPowerUp"></param>
        public void SetCmdAudioLimitOnPowerUp(int nAudioLimitOnPowerUp)
        {
            // Unchanged values are skipped to avoid resending the cached device value. This relies
            // on AudioLimitOnPowerUp having been refreshed by a query.
            if (nAudioLimitOnPowerUp != AudioLimitOnPowerUp)
                SetCommand(CmdName.AudioLimitOnPowerUp, new object[] { nAudioLimitOnPowerUp });
        }

        /// <summary>
        /// Set Internal Poweramp limiter
        /// </summary>
        /// <param name="nPowerAmpLimiter"></param>
        public void SetCmdPowerAmpLimiter(int nPowerAmpLimiter)
        {
            // The power amp limiter exists only on the model whose part number IsSAModel matches.
            // On other models the call does nothing.
            if (IsSAModel())
            {
                SetCommand(CmdName.PowerAmpLimiter, new object[] { nPowerAmpLimiter });
            }
        }

        /// <summary>
        /// Set RGB Delay
        /// </summary>
        /// <param name="nRgbDelay"></param>
        public void SetCmdRGBDelay(int nRgbDelay)
        {
            if (RgbDelay != nRgbDelay)
                SetCommand(CmdName.RgbDelay, new object[] {nRgbDelay});
        }

        /// <summary>
        /// Set Bass level
        /// </summary>
        /// <param name="nBass"></param>
        public void SetCmdBass(int nBass)
        {
            // Bass and Treble are sent as blocking commands, unlike most setters, so the
            // communication layer waits for the reply before the next command.
            if (Bass != nBass)
                SetCommand(CmdName.Bass, new object[] { nBass },true);
        }

        /// <summary>
        /// Set Treble Level
        /// </summary>
        /// <param name="nTreble"></param>
        public void SetCmdTreble(int nTreble)
        {
            if (nTreble != Treble)
                SetCommand(CmdName.Treble, new object[] { nTreble }, true);
        }
        #endregion

		#region public Methods

		/// <summary>
		/// Set Picture aspect Ratio
		/// </summary>
		/// <param name="nAspectRatio">Aspect Ratio Value - 0/1/2</param>
        public void SetCmdAspectRatio(int nAspectRatio)
        {
            // The comparison is against the cached AspectRatio property, which is only changed
            // through its setter. If the cache is stale, a real change may be skipped.
            if (SelectedInput != null && AspectRatio != nAspectRatio)
                SetCommand(CmdName.AspectRatio, new object[] { nAspectRatio});
        }

		/// <summary>
		/// Set Audio Format
		/// </summary>
		/// <param name="nAudioFormat">Audio Format Value - 0/1/2/3</param>
		public void SetCmdAudioFormat(int nAudioFormat)
		{
			SetCommand(CmdName.AudioFormat, new object[] { nAudioFormat });
		}

		/// <summary>
		/// Set PIP Swap
		/// </summary>
		public void SetCmdPipSwap()
		{
            // Swapping has meaning only while PIP is active, so outside PIP mode the request is
            // ignored.
            if (IsPipMode)
			SetCommand(CmdName.PipSwap, null);
		}

		/// <summary>
		/// Set Video Mute
		/// </summary>
		/// <param name="nVidMute">Video Mute Value - 0/1</param>
		public void SetCmdVideoMute(int nVidMute)
		{
			SetCommand(CmdName.VidMute, new object[] { nVidMute });
		}

		/// <summary>
		/// Set Auto Memory
		/// </summary>
		/// <param name="nAutoMemory">Auto Memory Value - 0/1/roll</param>
		public void SetCmdAutoMemory(int nAutoMemory)
		{
			SetCommand(CmdName.AutoMemory, new object[] { nAutoMemory });
		}

		/// <summary>
		/// Set Audio Delay
		/// </summary>
		/// <param name="nAudioDelay">Audio Delay Value - 0..65535 (0-65535)</param>
		public void SetAudioDelay(int nAudioDelay)
		{
			SetCommand(CmdName.AudioDelay, new object[] { nAudioDelay });
		}

		/// <summary>
		/// Set Custon Input Name
		/// </summary>
        /// <param name="nInput">Input Number- 0..7</param>
        /// <param name="strName">String Value - Customer Input Name</param>
		public void SetCmdInputName(int nInput, string strName)
		{
			SetCommand(CmdName.InpName, new object[] { nInput, strName });
		}

		/// <summary>
		/// Set DVS 510 HDMI Data
		/// </summary>
		/// <param name="nHdmiData">0 or 1</param>
		public void SetCmdHdmiData(int nHdmiData)
		{
            if (HdmiData != nHdmiData)
			SetCommand(CmdName.HdmiData, new object[] { nHdmiData });
		}

		/// <summary>
		/// Set Power Save Mode
		/// </summary>
		/// <param name="nOnOff">Enum - OnOff</param>
		public void SetCmdPowerSaveMode(int nOnOff)
		{
			SetCommand(CmdName.PowerSaveMode, new object[] { nOnOff});
		}

		/// <summary>
		/// Set Overscan
		/// </summary>
		/// <param name="nVidFormat">Enum - DVS510VideoFormat - NSTC..1080p50</param>
		/// <param name="nOverscanMode">Enum  - Overscan-> 0 None, 1 All, 2 Auto, 3 Auto+0, 4 Auto+1, 5 Auto+2, /6 Roll</param>
		public void SetCmdOverscan(int nVidFormat, int nOverscanMode)
		{
			SetCommand(CmdName.OverScan, new object[] { nVidFormat, nOverscanMode});
		}

		/// <summary>
		///  Set Executive Mode
		/// </summary>
		/// <param name="nExecutiveMode">Enum - 0 Normal, 1 Off, 2 On</param>
		public void SetCmdExecutiveMode(int nExecutiveMode)
		{
			SetCommand(CmdName.ExeMode, new object[] { nExecutiveMode});
		}

		/// <summary>
		/// Set Switch Effect
		/// </summary>
		/// <param name="nSwitchEffect">Enum - 0 Direct Cut,  1 Cut(Blank)</param>
		public void SetCmdSwitchEffect(int nSwitchEffect)
		{
			SetCommand(CmdName.SwitchEffect, new object[] { nSwitchEffect});
		}
		
		/// <summary>
		/// Set IR Receiver Enable
		/// </summary>
		/// <param name="nIRReceiver"></param>
		public void SetCmdIRReceiverEnable(int nIRReceiver)
		{
			SetCommand(CmdName.IRReceiverEnable, new object[] { nIRReceiver });
		}

		/// <summary>
		/// Set Audio Delay
		/// </summary>
		/// <param name="nAudioDelay">0-65535</param>
		public void SetCmdAudioDelay(int nAudioDelay)
		{
			SetCommand(CmdName.AudioDelay, new object[] { nAudioDelay });
		}

		/// <summary>
		/// Set Input Auto switch
		/// </summary>
		/// <param name="nAutoSwitching">0 or 1</param>
		public void SetCmdAutoSwitching(int nAutoSwitching)
		{
			SetCommand(CmdName.AutoSwitching, new object[] { nAutoSwitching });
		}

		/// <summary>
		/// Set Image Freeze
		/// </summary>
		/// <param name="nFreeze">0 or 1</param>
		public void SetCmdFreeze(int nFreeze)
		{
			SetCommand(CmdName.Freeze, new object[] { nFreeze });
		}

		/// <summary>
		/// Sets Pip Mode
		/// </summary>
		/// <param name="nPIPInput"> 0  for PIP Off and each Input</param>
		public void SetCmdPipMode(int nPIPInput)
		{
            if (PipMode != nPIPInput)
			SetCommand(CmdName.Pip, new object[] { nPIPInput });
		}

		/// <summary>
		/// Set Audio Mute
		/// </summary>
		/// <param name="nAuioMute">Enum OnOff</param>
		public void SetCmdAudioMute(int nAuioMute)
		{
			SetCommand(CmdName.AudMute, new object[] { nAuioMute});
		}

		/// <summary>
		/// Set Zoom Level
		/// </summary>
		/// <param name="nZoom"> 1 to 32 levels</param>
		public void SetCmdZoom(int nZoom)
		{
			SetCommand(CmdName.Zoom, new object[] { nZoom});
		}

		/// <summary>
		/// Set Audio Volume
		/// </summary>
		/// <param name="nVolume">0-30</param>
		public void SetCmdVolume(int nVolume)
		{
			SetCommand(CmdName.Volume, new object[] { nVolume });
		}

		/// <summary>
		/// Set Input Vid Type
		/// </summary>
		/// <param name="nInput">Input Number- 0..7</param>
		/// <param name="nVideoFormat">Vid Type - 0,1,4,5,7-9</param>
		public void SetCmdVidType(int nInput, int nVideoFormat)
		{
			// Video type and resolution are blocking because the device reconfigures after them.
			// The later queries in SetQueryVideoTypeDependency and SetQueryReconfigSettings depend
			// on the new state.
			SetCommand(CmdName.InpVidType, new object[] { nInput, nVideoFormat}, true);
		}

		/// <summary>
		/// Set Resolution
		/// </summary>
		/// <param name="nResolution">Index of resolution</param>
		public void SetCmdReSolution(int nResolution)
		{
			SetCommand(CmdName.ResolRate, new object[] { nResolution}, true);
		}

		/// <summary>
		/// Set Input Auto Image
		/// </summary>
		/// <param name="nInput">Input - Enum - EnumInputs per model</param>
		/// <param name="nEnable">Enable or Not - Enum - OnOff</param>
		public void SetCmdAutoImageInput(int nInput,int nEnable)
		{
            SetCommand(CmdName.InpAutoImage, new object[] { nInput, nEnable});
		}


		/// <summary>
		/// Set Film Mode
		/// </summary>
		/// <param name="nInput">Enum  - EnumInputs per model</param>
		/// <param name="nFilmMode">Enum</param>
		public void SetCmdFilmMode(int nInput, int nFilmMode)
		{
			SetCommand(CmdName.FilmMode, new object[] { nInput, nFilmMode});
		}

		/// <summary>
		///  Set Input Preset Name
		/// </summary>
		/// <param name="nPreset">Preset Number</param>
		/// <param name="strPresetname">String value - Customized name for Input Preset</param>
		public void SetCmdInputPresetName(int nPreset, string strPresetname)
		{
			SetCommand(CmdName.InpPresetName, new object[] { nPreset, strPresetname });
		}

		/// <summary>
		/// Recall Input Preset
		/// </summary>
		/// <param name="nPreset">Preset Number</param>
		public void RecallInputPreset(int nPreset)
		{
			SetCommand(CmdName.RecallInpPreset, new object[] { nPreset });
		}

		#region  Commands without Arguments

		/// <summary>
		/// Set Test Pattern
		/// </summary>
		/// <param name="nPattern">Enum for Test Pattern</param>
		public void SetCmdTestPattern(int nPattern)
		{
			SetCommand(CmdName.TestPattern, new object[] { nPattern});
		}

		/// <summary>
		/// Set Right  pan
		/// </summary>
		public void SetCmdPanRight()
		{
			// Pan direction is sent as a sign string. Right pan uses "-" and left pan uses "+",
			// and vertically down uses "+" and up uses "-". Keep these pairs together if the
			// mapping is changed.
			SetCommand(CmdName.HorzPan, new object[] { "-" });
		}

		/// <summary>
		/// Set Left  pan
		/// </summary>
		public void SetCmdPanLeft()
		{
			SetCommand(CmdName.HorzPan, new object[] { "+" });
		}

		/// <summary>
		/// Set Image Down
		/// </summary>
		public void SetCmdPanDown()
		{
			SetCommand(CmdName.VertPan, new object[] { "+" });
		}

		/// <summary>
		/// Set Image Up
		/// </summary>
		public void SetCmdPanUp()
		{
			SetCommand(CmdName.VertPan, new object[] { "-" });
		}
		#endregion

		/// <summary>
		/// Set Command from client
		/// </summary>
		/// <param name="cmdName">Command Name</param>
		/// <param name="objParams">Command Param</param>
		public void SetCommand(CmdName cmdName, object[] objParams)
		{
			// Non-blocking, sent as text rather than a byte buffer.
			RaiseSendCommandEvent(cmdName, CmdType.Set, objParams, false, false);
		}

        /// <summary>
        /// Set Command from client
        /// </summary>
        /// <param name="cmdName"></param>
        /// <param name="objParams"></param>
        /// <param name="bBlocking"></param>
		public void SetCommand(CmdName cmdName, object[] objParams, bool bBlocking)
		{
			RaiseSendCommandEvent(cmdName, CmdType.Set, objParams, bBlocking, false);
		}

        /// <summary>
        /// Save Input Preset
        /// </summary>
        /// <param name="nPreset"></param>
		public void SaveInputPreset(int nPreset)
		{
			SetCommand(CmdName.SaveInpPreset, new object[] { nPreset });
		}

        /// <summary>
        /// View Input Preset Name
        /// </summary>
        /// <param name="nPreset"></param>
		public void ViewInputPresetName(int nPreset)
		{
			ViewCommand(CmdName.InpPresetName,new object[] { nPreset });
		}

        /// <summary>
        /// View Command from client
        /// </summary>
        /// <param name="cmdName"></param>
        /// <param name="objParams"></param>
		public void ViewCommand(CmdName cmdName, object[] objParams)
		{
			// Views are always blocking, because their reply carries the requested value.
			RaiseSendCommandEvent(cmdName, CmdType.View, objParams, true, false);
		}
		#endregion

		#region internal functions

		/// <summary>
		/// Raise Send Command Event
		/// </summary>
		/// <param name="cmdName">Command Name</param>
		/// <param name="cmdType">Command Type</param>
		/// <param name="objParams">Command Params</param>
		/// <param name="bBlockingCmd">Whether Blocking Or Non-Blocking</param>
        /// <param name="bSendCmdAsByteBuffer">byte Buffer</param>
        private void RaiseSendCommandEvent(CmdName cmdName, CmdType cmdType, object[] objParams, bool bBlockingCmd,bool bSendCmdAsByteBuffer)
		{
			// Any exception from a subscriber is swallowed. A failed send never reaches the caller
			// of a SetCmd method.
			try
			{
				if (OnDVS510CtrlDataRaiseEvent != null)
				{
					EventManager.RaiseEvent(OnDVS510CtrlDataRaiseEvent, new object[] { cmdName, cmdType, objParams, bBlockingCmd,bSendCmdAsByteBuffer });
				}
			}
			catch (Exception )
			{
			}
		}

		/// <summary>
		/// Whether Horz Position if valid or not
		/// </summary>
		/// <param name="nHPos"></param>
		/// <returns></returns>
		public Boolean IsValidHorizPos(int nHPos)
		{
			Boolean bStatus = false;
			try
			{
				// Fixed range of -2048 to 9045 inclusive, independent of the selected input, but a
				// selected input must still exist.
				if (SelectedInput !=null && (nHPos >= -2048 && nHPos <= 9045))
				{
					bStatus = true;
				}
			}
			catch (Exception )
			{
				bStatus = false;
			}
			return bStatus;
		}

		/// <summary>
		/// whether SIS Vert Position is Valid or not
		/// </summary>
		/// <param name="nVPos"></param>
		/// <returns></returns>
		public bool IsValidSISVertPos(int nVPos)
		{
			bool bStatus = false;
			try
			{
                if (SelectedInput != null && (nVPos >= -2048 && nVPos <= 9045))
				{
					bStatus = true;
				}
			}
			catch (Exception )
			{
				bStatus = false;
			}
			return bStatus;
		}

        /// <summary>
        /// Whether Horz size is valid or not
        /// </summary>
        /// <param name="nHSize"></param>
        /// <returns></returns>
		public bool IsValidHorizSize(int nHSize)
		{
			bool bStatus = false;
			try
			{
				// Size limits are per input, so a size valid for one input can be rejected after
				// switching inputs.
				if (SelectedInput != null && (nHSize >= SelectedInput.MinHorzSize && nHSize <= SelectedInput.MaxHorzSize))
				{
					bStatus = true;
				}
			}
			catch (Exception )
			{
				bStatus = false;
			}
			return bStatus;
		}

        /// <summary>
        /// Whether vertical size is valid or not
        /// </summary>
        /// <param name="nVSize"></param>
        /// <returns></returns>
        public bool IsValidVertSize(int nVSize)
		{
			bool bStatus = false;
			try
			{
				if (SelectedInput != null && (nVSize >= SelectedInput.MinVertSize && nVSize <= SelectedInput.MaxVertSize))
				{
					bStatus = true;
				}
			}
			catch (Exception )
			{
				bStatus = false;
			}
			return bStatus;
		}

		/// <summary>
		/// Whether Picture adjustment error response or not
		/// </summary>
		/// <param name="respData"></param>
		/// <returns></returns>
		public static bool IsPictureAdjustmentResponseError(RespEntry respData)
		{
			// Only Tint replies are checked. Any reply text containing "E" counts as an error,
			// except one containing "E14", which is treated as acceptable.
			try
			{
				if (respData != null)
					if (respData.RxCmdName == CmdName.Tint)
						if (respData.RxData != null && respData.RxData.Contains("E") && !respData.RxData.Contains("E14"))
							return true;
			}
			catch (Exception )
			{
			}
			return false;
		}

        /// <summary>
        /// Whether device returns Error E20 - E20 - Invalid preset input
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
		public static bool IsErrorResponse(string response)
		{
			bool bErrorResponse = false;
            // An error reply is exactly three characters: "E" followed by text int.TryParse
            // accepts. For example, "E20" is an error, while "E2", "E200" and "EAB" are not.
            // Because TryParse allows a sign or leading whitespace, "E-1" also counts.
            if(!string.IsNullOrEmpty(response) && response.Length == 3 && response.IndexOf('E') == 0)
			{
                int nError= -1;
                if(int.TryParse(response.Substring(1), out nError))
				    bErrorResponse = true;
			}
			return bErrorResponse;
		}

        /// <summary>
        /// Whether Crtitical Command or not  - For Verifcation
        /// </summary>
        /// <param name="cmdName"></param>
        /// <returns></returns>
        public static bool IsCriticalCommand(CmdName cmdName)
		{
			bool bIsCritical = false;
			try
			{
				// These commands change or report core device state (input selection, resolution,
				// resets, identity), so they are flagged for reply verification.
				if (cmdName == CmdName.InputSelect || cmdName == CmdName.InputSelectAudio ||
					cmdName == CmdName.InputSelectVideo || cmdName == CmdName.ResolRate ||
					cmdName == CmdName.FirmwareVersion || cmdName == CmdName.ResetAudioInputs ||
					cmdName == CmdName.ResetPicImgPosSize || cmdName == CmdName.SystemReset ||
					cmdName == CmdName.InfoRequest)
				{
					bIsCritical = true;
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("Exception " + e.Message);
			}
			return bIsCritical;
		}

        /// <summary>
        /// Whether Valid Input for supported Radio buttons
        /// </summary>
        /// <param name="nInput"></param>
        /// <returns></returns>
        public static bool IsValidEDIDSupportedInput(int nInput)
		{
			// Only these four menu buttons offer EDID selection. Any other button value returns
			// false.
			return nInput == (int)DVS510MenuButtons.eButton5 ||
						nInput == (int)DVS510MenuButtons.eButton6 ||
						nInput == (int)DVS510MenuButtons.eButton8 ||
						nInput == (int)DVS510MenuButtons.eButton10;
		}

        /// <summary>
        /// Whether valid preset bytes or not
        /// </summary>
        /// <param name="inputPresetBytes"></param>
        /// <param name="nLength"></param>
        /// <returns></returns>
        public static bool IsValidPresetMemFlags(Byte[] inputPresetBytes, int nLength)
		{
            bool bStatus = false;
            try
            {
                // A null or empty array is invalid. Otherwise every byte must be the ASCII
                // character '0' or '1'. For example, "0110" passes and "01 0" fails at the space.
                if (inputPresetBytes != null && inputPresetBytes.Length>0)
				{
                    foreach (byte memFlag in inputPresetBytes)
                    {
                        bStatus = (memFlag == '0' || memFlag == '1');
                        if (bStatus == false)
                            break;
                    }
				}
            }
            catch (Exception)
            {
                bStatus = false;
            }
            return bStatus;
		}

		#endregion

        #region  Exclusive Functions
        /// <summary>
        /// Constructor: DVS510CtrlData
        /// </summary>
        /// <param name="nMaxInputs"></param>
        /// <param name="nMaxOutputs"></param>
        public DVS510CtrlData(int nMaxInputs, int nMaxOutputs)
            : base(nMaxInputs, nMaxOutputs)
        {
			// Ports must exist before InitQuery, so that SelectedInput and the per-input query
			// loops have inputs to work with.
			CreateInputs();
			CreateOutputs();
            InitQuery();
        }
		/// <summary>
		/// Create Inputs
		/// </summary>
		public DVS510Input[] CreateInputs()
		{
			DVS510Input[] InputPorts = null;
			// With zero or negative MaxInputs, DeviceInputArray becomes null and GetInput then
			// always returns null.
			if (MaxInputs > 0)
			{
				InputPorts = new DVS510Input[MaxInputs];
				for (int nInput = 1; nInput <= MaxInputs; nInput++)
				{
					// Input numbers are 1-based, so input n is stored at index n-1.
					InputPorts[nInput - 1] = new DVS510Input(nInput);
				}
			}
			DeviceInputArray = InputPorts;
			return InputPorts;
		}
        /// <summary>
        /// Create Outputs
        /// </summary>
        public DVS510Output[] CreateOutputs()
		{
			DVS510Output[] OutputPorts = null;
			if (MaxOutputs > 0)
			{
				OutputPorts = new DVS510Output[MaxOutputs];
				for (int nOutputIndex = 0; nOutputIndex < MaxOutputs; nOutputIndex++)
				{
					OutputPorts[nOutputIndex] = new DVS510Output();
				}
			}
			DeviceOutputArray = OutputPorts;
			return OutputPorts;
		}


		/// <summary>
		/// Whether Edid is Suported or not
		/// </summary>
		/// <param name="nInput"></param>
		/// <returns></returns>
        public Boolean IsEDIDSupported(int nInput)
		{
			DVS510Input input = GetInput(nInput);
			if (input != null && input.IsEDIDSupported())
			{
				return true;
			}
			return false;
		}


        /// <summary>
        /// Get Input by number
        /// </summary>
        /// <param name="nInputNumber"></param>
        /// <returns></returns>
        public DVS510Input GetInput(int nInputNumber)
		{
			DVS510Input input = null;
			try
			{
				// Only 1 to Length is accepted, and 0 or negative numbers return null rather than
				// throwing.
				if(DeviceInputArray != null && (nInputNumber > 0 && nInputNumber <= DeviceInputArray.Length))
				{
					input = (DVS510Input)DeviceInputArray[nInputNumber-1];
				}

			}
			catch (IndexOutOfRangeException _ex)
			{
				input = null;
				Console.WriteLine(DeviceStrings.ExceptionMessage, _ex.Message);
			}
			catch (System.Exception ex)
			{
				input = null;
				Console.WriteLine(DeviceStrings.ExceptionMessage, ex.Message);
			}
           return input;
		}

        /// <summary>
        /// Gets the selected input number.
        /// </summary>
        /// <value>The selected input number.</value>
        public int SelectedInputNumber
        {
            get
            {
                int nInputNumber = -1;

                // An active PIP input takes priority over the main video input. If neither is
                // valid the result is -1.
                if (IsValidInput(PipMode))
                {
                    nInputNumber = PipMode;
                }         
                else if (IsValidInput(VidInputSelect))
                {
                    nInputNumber = VidInputSelect;
                }
                return nInputNumber;
            }
        }

        /// <summary>
        /// Selected Output Number
        /// </summary>
        public int SelectedOutputNumber
        {
            get
            {
                return this.mSelectedOutputNumber;
            }
            set
            {
                mSelectedOutputNumber = value;
            }
        }

        /// <summary>
        /// Selected Input
        /// </summary>
        public DVS510Input SelectedInput
        {
			get
			{
				DVS510Input input = null;
				try
				{
					int nSelectedInputNumber = -1;
	
					// This uses the same priority as SelectedInputNumber: the PIP input first,
					// then VidInputSelect. Every setter that validates against the selected input
					// therefore validates against the PIP input while PIP is on.
					if (IsValidInput(PipMode))
					{
						nSelectedInputNumber = PipMode;
					}           
					else if (IsValidInput(VidInputSelect))
					{
						nSelectedInputNumber = VidInputSelect;
					}
					if (IsValidInput(nSelectedInputNumber))
					{
						input = GetInput(nSelectedInputNumber);
					}
				}
				catch (System.Exception )
				{
					input = null;
				}
				return input;
            }
        }

        /// <summary>
        /// Selected Output by
        /// </summary>
        public DVS510Output SelectedOutput
        {
			get
			{
				DVS510Output output = null;
	
				try 
				{
                    // An output number outside the valid range yields null rather than an
                    // exception.
                    if (IsValidOutput(mSelectedOutputNumber))
					{
						output = GetOutput(mSelectedOutputNumber);
					}
					
				}
				catch (System.Exception )
				{
					output = null;
				}
				return output;
            }
        }
        /// <summary>
        /// Gets the Output by number.
        /// </summary>
        /// <param name="nOutputNumber">The n output number.</param>
        /// <returns></returns>
        public DVS510Output GetOutput(int nOutputNumber)
		{
			DVS510Output output = null;
			try
			{
				// The cast throws if the base array holds a different output type, and that case
				// is turned into null.
				output = (DVS510Output)base.GetOutput(nOutputNumber);
			}
			catch (System.Exception )
			{
				output = null;
			}
			return output;
		}
        /// <summary>
        /// Query Device status
        /// </summary>
        public QueryStatus QueryDeviceStatus
        {
            get
            {
                return this.mQueryStatus;
            }
            set
            {
                mQueryStatus = value;
            }
        }

        /// <summary>
        /// InitQuery
        /// </summary>
        private void InitQuery()
        {
            // When called again on an existing queue, this empties it instead of replacing it, so
            // any thread holding a reference to the queue keeps working on the same object.
            if (mTxCommandQueue != null)
            {
                ClearCmds();
            }
            else
            {
                if (mTxCommandQueue == null)
                    mTxCommandQueue = new Queue();
            }

        }

        /// <summary>
        /// Clear Queue Commands
        /// </summary>
        public void ClearCmds()
		{
			if (mTxCommandQueue != null)
			{
                if (mTxCommandQueue != null && mTxCommandQueue.Count > 0)
				{
                    lock (mTxCommandQueue.SyncRoot)
					{
                        mTxCommandQueue.Clear();
					}
				}
			}
		}

        /// <summary>
        /// Total queue bufferd commands
        /// </summary>
        public int QueryCount
        {
            get
            {
                int nTxCmdQueueCount = 0;

                // An empty queue reports 0 without taking the lock.
                if (mTxCommandQueue != null && mTxCommandQueue.Count > 0)
				{
					lock (mTxCommandQueue.SyncRoot)
					{
						nTxCmdQueueCount = mTxCommandQueue.Count;
					}
				}
                return nTxCmdQueueCount;
            }
        }

        /// <summary>
        /// Dequeue Commands
        /// </summary>
        /// <returns></returns>
        public Object DequeueCommand()
        {
			Object command = null;

			// Returns null when the queue is empty, so callers must treat null as "nothing to
			// send".
			if (mTxCommandQueue != null && mTxCommandQueue.Count > 0)
			{
				lock (mTxCommandQueue.SyncRoot)
				{
					if (mTxCommandQueue.Count > 0)
						command = mTxCommandQueue.Dequeue();
				}
			}
			return command;
        }
        /// <summary>
        /// Pick top command without removing from queue
        /// </summary>
        /// <returns></returns>
        public CtrlCmdEventArgs PickCommand()
        {
            CtrlCmdEventArgs command = null;
				if (mTxCommandQueue != null && mTxCommandQueue.Count > 0)
				{
					lock (mTxCommandQueue.SyncRoot)
					{
						// Peek leaves the command in place. The consumer must call DequeueCommand
						// after handling it, or the same command is returned again.
						if (mTxCommandQueue.Count > 0)
							command = (CtrlCmdEventArgs)mTxCommandQueue.Peek();
					}
				}
            return command;
        }

        /// <summary>
        /// Queue Command
        /// </summary>
        /// <param name="cmdName"></param>
        /// <param name="cmdType"></param>
        /// <param name="objParams"></param>
        /// <param name="block"></param>
        /// <param name="bSendCmdAsByteBuffer"></param>
        public void QueueCommand(CmdName cmdName, CmdType cmdType, object[] objParams, bool block, bool bSendCmdAsByteBuffer)
        {
			// The reply slot is null when queued and is filled by whoever processes the reply.
			CtrlCmdEventArgs _e = new CtrlCmdEventArgs(cmdName, cmdType, objParams, null, block);
			_e.SendCmdAsByteBuffer = bSendCmdAsByteBuffer;

            // Commands queued before the queue exists are discarded.
            if (mTxCommandQueue != null)
            {
                lock (mTxCommandQueue.SyncRoot)
                {
                    mTxCommandQueue.Enqueue(_e);
                }
            }
        }

		/// <summary>
		/// Cached HDMI data value. SetCmdHdmiData compares against it to avoid resending an
		/// unchanged setting.
		/// </summary>
		public int HdmiData
		{
			get
			{
				return mHdmiData;
			}
			set
			{
				mHdmiData = value;
			}
		}

		public int AspectRatio
		{
			get
			{
				return mAspectRatio;
			}
			set
			{
				mAspectRatio = value;
			}
		}
		#region Input Based On Model
		/// <summary>
		/// Whether Film Mode Supported
		/// </summary>
		/// <param name="nInput"></param>
		/// <returns></returns>
        public Boolean IsFilmModeSupported(int nInput)
		{
			DVS510Input input = GetInput(nInput);
			if (input != null && input.IsFilmModeSupporteded())
			{
				return true;
			}
			return false;
		}

        /// <summary>
        /// Whether Color Supported
        /// </summary>
        /// <returns></returns>
        public Boolean IsColorSupported()
		{
			DVS510Input input = SelectedInput;
			if (input != null && input.IsColorSupported())
			{
				return true;
			}
			return false;
		}

        /// <summary>
        /// Whether TotalPixel Supported
        /// </summary>
        /// <returns></returns>
        public Boolean IsTotalPixelsSupported()
		{
            if (this.SelectedInput != null && this.SelectedInput.IsTotalPixelsSupported())
			{
				return true;
			}
			return false;
		}

        /// <summary>
        /// Whether Pixel Phase Supported
        /// </summary>
        /// <returns></returns>
        public Boolean IsPixelPhaseSupported()
        {
            if (this.SelectedInput != null && this.SelectedInput.IsPixelPhaseSupported())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// whether Horz start is Supported
        /// </summary>
        /// <returns></returns>
        public Boolean IsHorzStartSupported()
        {
            if (this.SelectedInput != null && this.SelectedInput.IsHorzStartSupported())
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Whether Vert Start is supported
        /// </summary>
        /// <returns></returns>
        public Boolean IsVertStartSupported()
        {
            if (this.SelectedInput != null && this.SelectedInput.IsVertStartSupported())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Whether Hi Resolution Signal for vert position
        /// </summary>
        public Boolean IsHiResSignal
        {
            get
            {
                if (this.SelectedInput != null && this.SelectedInput.IsHiResSignal)
                {
                    return true;
                }
                return false;
            }
        }
		#endregion


		/// <summary>
		/// Whether PowerAmp limiter is supported
		/// </summary>
		/// <returns></returns>
		public Boolean IsPowerAmpLimiterSupported()
		{
			return IsSAModel();
		}

		/// <summary>
		/// whether SA Model
		/// </summary>
		/// <returns></returns>
		public Boolean IsSAModel()
		{
			// The model is identified by exact, case-sensitive string equality with the part
			// number. Any other or empty part number counts as not SA.
			return ("60-835-02" == PartNumber);
		}


		/// <summary>
        /// Whether Tint Is Suppoerted
        /// </summary>
        /// <returns></returns>
        public Boolean IsTintSupported()
        {
			DVS510Input input = SelectedInput;
			if (input != null && input.IsTintSupported())
			{
				return true;
			}
			return false;
		}
		#endregion

		#region Query And Reponses

		/// <summary>
		/// Query Inprogress
		/// </summary>
		/// <returns></returns>
        public Boolean IsQueryInProgress()
        {
            // Any status other than QueryDone, including the initial QueryStart, counts as in
            // progress. Setting QueryDone is left to the reply handler.
            if (this.QueryDeviceStatus == QueryStatus.QueryDone)
                return false;
            else
                return true;
        }

		/// <summary>
		/// Set Query Device Settings
		/// </summary>
		/// <param name="bBlockCommand">whether Block Command or Not</param>
        public void SetQueryDeviceSettings(Boolean bBlockCommand)
        {
            try
            {
                // Each SetQuery method first discards whatever batch is still queued, so only one
                // batch is pending at a time. The status is set before queueing so that the reply
                // handler can tell which batch the replies belong to.
                ClearCmds();
                QueryDeviceStatus = QueryStatus.QueryDeviceSettings;
                Boolean bByteBuffer = true;
                object[] obj = null;

                // bByteBuffer is true, but every group except the common audio settings is passed
                // its negation. Only the audio gain, volume and mute queries go out as byte
                // buffers in this batch.
                QueueQueryInfo(obj, bBlockCommand, !bByteBuffer);
                QueueQueryIOConfigurations(obj, bBlockCommand, !bByteBuffer);
                QueueQueryPictureAdjustment(obj, bBlockCommand, !bByteBuffer);
                QueueQueryImageControl(obj, bBlockCommand, !bByteBuffer);
                QueueQueryCommonAudioSettings(obj, bBlockCommand, bByteBuffer);
                QueueQueryOutputConfiguartions(obj, bBlockCommand, !bByteBuffer);
                QueueQueryVideoAdvancedSettings(obj, bBlockCommand, !bByteBuffer);
                QueueQueryAudioAdvancedSettings(obj, bBlockCommand, !bByteBuffer);
                QueueQueryAdvancedSettings(obj, bBlockCommand, !bByteBuffer);
                // The order matters to a consumer reading replies in sequence. Identity and PIP
                // come first, then per-input configuration, then picture, audio, output and preset
                // state.
                QueueQueryViewPresets(obj, bBlockCommand, !bByteBuffer);
            }
            catch (Exception)
            {
            }    
        }

		/// <summary>
		/// Set Query Input Dependency
		/// </summary>
		/// <param name="bQueryPipMode">whether to check pip Mode or not</param>
		/// <param name="bBlockCommand">whether Block Command or Not</param>
        public void SetQueryInputDependency(Boolean bQueryPipMode,Boolean bBlockCommand)
        {
            try
            {
                ClearCmds();
                QueryDeviceStatus = QueryStatus.QueryInputDependency;
                Boolean bByteBuffer = true;
                object[] obj = null;

                // Input info is requested before the picture values, so the input type is known
                // when the picture and image control replies are read.
                QueueCommand(CmdName.InfoRequest, CmdType.View, obj, bBlockCommand, !bByteBuffer);
                QueueQueryPictureAdjustment(obj, bBlockCommand, !bByteBuffer);
                QueueQueryImageControl(obj, bBlockCommand, !bByteBuffer);  
            }
            catch (Exception)
            {
            }   
        }

		/// <summary>
		/// Set Query Reconfig settings
		/// </summary>
		/// <param name="bQueryPipMode">whether to check pip Mode or not</param>
		/// <param name="bBlockCommand">whether Block Command or Not</param>
        public void SetQueryReconfigSettings(Boolean bQueryPipMode, Boolean bBlockCommand)
        {
            try
            {
                ClearCmds();
                QueryDeviceStatus = QueryStatus.QueryReconfigSettings;
                Boolean bByteBuffer = true;
                object[] obj = null;
                // PIP is queried first when requested, because SelectedInput depends on PipMode
                // and the following picture queries apply to that input.
                if (bQueryPipMode == true)
                {
                    QueueCommand(CmdName.Pip, CmdType.View, obj, bBlockCommand, !bByteBuffer);
                }
                QueueCommand(CmdName.InfoRequest, CmdType.View, obj, bBlockCommand, !bByteBuffer);
                QueueQueryPictureAdjustment(obj, bBlockCommand, !bByteBuffer);
                QueueQueryImageControl(obj, bBlockCommand, !bByteBuffer);
                QueueQueryCommonAudioSettings(obj, bBlockCommand, !bByteBuffer);
                // User presets are the only part of this batch sent as a byte buffer.
                QueueCommand(CmdName.ViewUserPresets, CmdType.View, obj, bBlockCommand, bByteBuffer);  
            }
            catch (Exception)
            {
            }   
        }

		/// <summary>
		/// Set Query Common Settings
		/// </summary>
		/// <param name="bQueryPipMode">whether to check pip Mode or not</param>
		/// <param name="bBlockCommand">whether Block Command or Not</param>
        public void SetQueryCommonSettings(Boolean bQueryPipMode, Boolean bBlockCommand)
        {
            try
            {
                ClearCmds();
                QueryDeviceStatus = QueryStatus.QueryCommonSettings ;
                Boolean bByteBuffer = true;
                object[] obj = null;
                if (bQueryPipMode == true)
                {
                    QueueCommand(CmdName.Pip, CmdType.View, obj, bBlockCommand, !bByteBuffer);
                }
                QueueCommand(CmdName.InfoRequest, CmdType.View, obj, bBlockCommand, !bByteBuffer);
                QueueQueryPictureAdjustment(obj, bBlockCommand, !bByteBuffer);
                QueueQueryImageControl(obj, bBlockCommand, !bByteBuffer);
                QueueQueryCommonAudioSettings(obj, bBlockCommand, !bByteBuffer);
                QueueQueryOutputConfiguartions(obj, bBlockCommand, !bByteBuffer);
                QueueQueryVideoAdvancedSettings(obj, bBlockCommand, !bByteBuffer);
                QueueQueryAudioAdvancedSettings(obj, bBlockCommand, !bByteBuffer);
            }
            catch (Exception)
            {
            }  
        }

		/// <summary>
		/// Set Query Input preset dependency
		/// </summary>
		/// <param name="bBlockCommand">whether Block Command or Not</param>
        public void SetQueryInputPresetDependency(Boolean bBlockCommand)
        {
            try
            {
                ClearCmds();
                QueryDeviceStatus = QueryStatus.QueryInputPresetDependency;
                Boolean bByteBuffer = true;
                object[] obj = null;
                QueueQueryPictureAdjustment(obj, bBlockCommand, !bByteBuffer);
                QueueQueryImageControl(obj, bBlockCommand, !bByteBuffer);
            }
            catch (Exception)
            {
            } 
        }

		/// <summary>
		/// Set Query User Preset dependency
		/// </summary>
		/// <param name="bBlockCommand">whether Block Command or Not</param>
        public void SetQueryUserPresetDependency(Boolean bBlockCommand)
        {
            try
            {
                ClearCmds();
                QueryDeviceStatus = QueryStatus.QueryUserPresetDependency;
                Boolean bByteBuffer = true;
                object[] obj = null;
                QueueQueryPictureSettings(obj, bBlockCommand, !bByteBuffer);
                QueueQueryZoomPan(obj, bBlockCommand, !bByteBuffer);
            }
            catch (Exception)
            {
            }
        }

		/// <summary>
		/// Set Query Auto Image
		/// </summary>
		/// <param name="bBlockCommand">whether Block Command or Not</param>
        public void SetQueryAutoImage(Boolean bBlockCommand)
        {
            try
            {
                ClearCmds();
                QueryDeviceStatus = QueryStatus.QueryInpAutoImage;
                Boolean bByteBuffer = true;
                object[] obj = null;
                // Unlike the other batches, every auto-image query is sent as a byte buffer.
                QueueQueryPositionAndSize(obj, bBlockCommand, bByteBuffer);
                QueueCommand(CmdName.PixelPhase, CmdType.View, obj, bBlockCommand, bByteBuffer);
                QueueCommand(CmdName.ActivePixel, CmdType.View, obj, bBlockCommand, bByteBuffer);
                QueueCommand(CmdName.ActiveLine, CmdType.View, obj, bBlockCommand, bByteBuffer);
                QueueCommand(CmdName.HorzStart, CmdType.View, obj, bBlockCommand, bByteBuffer);
                QueueCommand(CmdName.VertStart, CmdType.View, obj, bBlockCommand, bByteBuffer);
                QueueCommand(CmdName.Zoom, CmdType.View, obj, bBlockCommand, bByteBuffer);
            }
            catch (Exception)
            {
            }
        }

		/// <summary>
		/// Set Query position and size
		/// </summary>
		/// <param name="bBlockCommand">whether Block Command or Not</param>
        public void SetQueryPosAndSize(Boolean bBlockCommand)
        {
            try
            {
                ClearCmds();
                QueryDeviceStatus = QueryStatus.QueryPosSize;
                // Here bByteBuffer is false and passed directly, so these position and size
                // queries are sent as text, the same as the negated flag elsewhere.
                Boolean bByteBuffer = false;
                object[] obj = null;           
                QueueQueryPositionAndSize(obj, bBlockCommand, bByteBuffer);
            }
            catch (Exception)
            {
            }
        }

		/// <summary>
		/// Set Query VideoType dependency
		/// </summary>
		/// <param name="bBlockCommand">whether Block Command or Not</param>
        public void SetQueryVideoTypeDependency(Boolean bBlockCommand)
        {
            try
            {
                ClearCmds();
                QueryDeviceStatus = QueryStatus.QueryVideoTypeDependency;
                Boolean bByteBuffer = false;
                object[] obj = null;
                QueryVideoTypeDependency(obj, bBlockCommand, bByteBuffer);
                // Film mode is queried only for the currently selected input (PIP input first),
                // not for every input.
                this.QueueQueryFilmMode(SelectedInputNumber,bBlockCommand,bByteBuffer);
            }
            catch (Exception)
            {
            }  
        }

        private void QueueQueryFilmMode(int nInputNumber, Boolean bBlockCommand, Boolean bByteBuffer)
        {
            // The input number is the only parameter of the film mode view.
            object[] datae = new object[] { nInputNumber };
            QueueCommand(CmdName.FilmMode, CmdType.View, datae, bBlockCommand, bByteBuffer);
        }

		/// <summary>
		/// Set Query audio Settings
		/// </summary>
		/// <param name="bBlockCommand">whether Block Command or Not</param>
        public void SetQueryCommonAudioSettings(Boolean bBlockCommand)
        {
            try
            {
                ClearCmds();
                QueryDeviceStatus = QueryStatus.QueryCommonAudioSettings;
                Boolean bByteBuffer = true;
                object[] obj = null;
                QueueQueryCommonAudioSettings(obj, bBlockCommand, bByteBuffer);
            }
            catch (Exception)
            {
            }     
        }


		/// <summary>
		/// Query Video Type Dependency
		/// </summary>
		/// <param name="objParams"></param>
		/// <param name="bBlockCommand"></param>
		/// <param name="bByteBuffer"></param>
        private void QueryVideoTypeDependency(object[] objParams, Boolean bBlockCommand, Boolean bByteBuffer)
        {
            QueueCommand(CmdName.Color, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.Tint, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.PixelPhase, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.TotalPixel, CmdType.View, objParams, bBlockCommand, bByteBuffer);
        }

		/// <summary>
		///Queue Query info
		/// </summary>
		/// <param name="objParams"></param>
		/// <param name="bBlockCommand"></param>
		/// <param name="bByteBuffer"></param>
        private void QueueQueryInfo(object[] objParams, Boolean bBlockCommand, Boolean bByteBuffer)
        {
            QueueCommand(CmdName.Pip, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.InfoRequest, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.FirmwareVersion, CmdType.View, objParams, bBlockCommand, bByteBuffer);
        }

		/// <summary>
		/// Queue Query Film Mode
		/// </summary>
		/// <param name="bBlockCommand"></param>
		/// <param name="bByteBuffer"></param>
        private void QueueQueryFilmMode( Boolean bBlockCommand, Boolean bByteBuffer)
        {
            // Queues one film mode view per input, numbered 1 to MaxInputs. With MaxInputs of 4,
            // this queues four commands.
            for (int nCurrentInputNumber = 1; nCurrentInputNumber <= this.MaxInputs; nCurrentInputNumber++)
            {
                QueueQueryFilmMode(nCurrentInputNumber, bBlockCommand, bByteBuffer);
            }
        }

        /// <summary>
        /// Queue Query Input vid types
        /// </summary>
        /// <param name="bBlockCommand"></param>
        /// <param name="bByteBuffer"></param>
        private void QueueQueryInputVidTypes(Boolean bBlockCommand, Boolean bByteBuffer)
        {
            for (int nCurrentInputNumber = 1; nCurrentInputNumber <= this.MaxInputs; nCurrentInputNumber++)
            {
                QueueCommand(CmdName.InpVidType, CmdType.View, new object[] { nCurrentInputNumber }, bBlockCommand, bByteBuffer);
            }
        }
        /// <summary>
        /// Query Edid Emulation
        /// </summary>
        /// <param name="bBlockCommand"></param>
        /// <param name="bByteBuffer"></param>
        private void QueueQueryEDIDEmulation(Boolean bBlockCommand, Boolean bByteBuffer)
        {
            for (int nCurrentInputNumber = 1; nCurrentInputNumber <= this.MaxInputs; nCurrentInputNumber++)
            {
                QueueCommand(CmdName.EDIDEmulation, CmdType.View, new object[] { nCurrentInputNumber }, bBlockCommand, bByteBuffer);
            }
        }

		/// <summary>
		/// Query Input Prset Names
		/// </summary>
		/// <param name="bBlockCommand"></param>
		/// <param name="bByteBuffer"></param>
        private void QueueQueryInputPresetNames(Boolean bBlockCommand, Boolean bByteBuffer)
        {
			// Preset names are queried for the fixed range 1 to 128, one command each, regardless
			// of the number of inputs.
			for (int nCurrentPresetNumber = 1; nCurrentPresetNumber <= 128; nCurrentPresetNumber++)
            {
				object[] objParams = new object[] {nCurrentPresetNumber};
                QueueCommand(CmdName.InpPresetName, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            }
        }

        /// <summary>
        /// Query input names
        /// </summary>
        /// <param name="bBlockCommand"></param>
        /// <param name="bByteBuffer"></param>
        private void QueueQueryInputNames(Boolean bBlockCommand, Boolean bByteBuffer)
        {
			for (int nInpNumber = 1; nInpNumber <= this.MaxInputs; nInpNumber++)
            {
                QueueCommand(CmdName.InpName, CmdType.View, new object[] { nInpNumber }, bBlockCommand, bByteBuffer);
            }
        }

		/// <summary>
		/// Queue query picture adjustment
		/// </summary>
		/// <param name="objParams"></param>
		/// <param name="bBlockCommand"></param>
        /// <param name="bByteBuffer"></param>
        private void QueueQueryPictureAdjustment(object[] objParams, Boolean bBlockCommand, Boolean bByteBuffer)
        {
            QueueQueryPictureSettings(objParams, bBlockCommand, bByteBuffer);
            QueueQueryInputConfigurations(objParams, bBlockCommand, bByteBuffer);
            QueueQueryZoomPan(objParams, bBlockCommand, bByteBuffer);
        }

        /// <summary>
        /// Query picture settings
        /// </summary>
        /// <param name="objParams"></param>
        /// <param name="bBlockCommand"></param>
        /// <param name="bByteBuffer"></param>
        private void QueueQueryPictureSettings(object[] objParams, Boolean bBlockCommand, Boolean bByteBuffer)
        {
            QueueCommand(CmdName.Color, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.Tint, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.Contrast, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.Brightness, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.Detail, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            // Position and size queries are included with every picture settings query, so any
            // batch calling this also refreshes position and size.
            QueueQueryPositionAndSize(objParams, bBlockCommand, bByteBuffer);
        }

        /// <summary>
        /// Position and size
        /// </summary>
        /// <param name="objParams"></param>
        /// <param name="bBlockCommand"></param>
        /// <param name="bByteBuffer"></param>
        private void QueueQueryPositionAndSize(object[] objParams, Boolean bBlockCommand, Boolean bByteBuffer)
        {
            QueueCommand(CmdName.HorzPosition, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.VertPosition, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.HorzSize, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.VertSize, CmdType.View, objParams, bBlockCommand, bByteBuffer);
        }

        /// <summary>
        /// Query Input configurations
        /// </summary>
        /// <param name="objParams"></param>
        /// <param name="bBlockCommand"></param>
        /// <param name="bByteBuffer"></param>
        private void QueueQueryInputConfigurations(object[] objParams, Boolean bBlockCommand, Boolean bByteBuffer)
        {
            // Pixel info comes first, ahead of the timing values for the current input.
            QueueCommand(CmdName.PixelInfo, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.PixelPhase, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.TotalPixel, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.ActivePixel, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.ActiveLine, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.HorzStart, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.VertStart, CmdType.View, objParams, bBlockCommand, bByteBuffer);
        }

        /// <summary>
        /// Query View Presets
        /// </summary>
        /// <param name="objParams"></param>
        /// <param name="bBlockCommand"></param>
        /// <param name="bByteBuffer"></param>
        private void QueueQueryViewPresets(object[] objParams, Boolean bBlockCommand, Boolean bByteBuffer)
        {
            QueueCommand(CmdName.ViewUserPresets, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.ViewInputPresets, CmdType.View, objParams, bBlockCommand, bByteBuffer);
        }

        /// <summary>
        /// Queue Zoom and pan
        /// </summary>
        /// <param name="objParams"></param>
        /// <param name="bBlockCommand"></param>
        /// <param name="bByteBuffer"></param>
        private void QueueQueryZoomPan(object[] objParams, Boolean bBlockCommand, Boolean bByteBuffer)
        {
			QueueCommand(CmdName.Zoom, CmdType.View, objParams, bBlockCommand, bByteBuffer);
        }

        /// <summary>
        /// Queue Input configurations
        /// </summary>
        /// <param name="objParams"></param>
        /// <param name="bBlockCommand"></param>
        /// <param name="bByteBuffer"></param>
        private void QueueQueryIOConfigurations(object[] objParams, Boolean bBlockCommand, Boolean bByteBuffer)
        {
            // Each per-input group loops over all inputs in turn, so with 8 inputs this queues 32
            // commands (8 each for video type, film mode, auto image and EDID).
            QueueQueryInputVidTypes(bBlockCommand, bByteBuffer);
            QueueQueryFilmMode(bBlockCommand, bByteBuffer);
            QueueQueryInputAutoImage(bBlockCommand, bByteBuffer);
			QueueQueryEDIDEmulation(bBlockCommand, bByteBuffer);
        }

        /// <summary>
        /// QUeueu Ueryimage control
        /// </summary>
        /// <param name="objParams"></param>
        /// <param name="bBlockCommand"></param>
        /// <param name="bByteBuffer"></param>
        private void QueueQueryImageControl(object[] objParams, Boolean bBlockCommand, Boolean bByteBuffer)
        {
            QueueCommand(CmdName.Freeze, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.VidMute, CmdType.View, objParams, bBlockCommand, bByteBuffer);
        }

        /// <summary>
        /// Query Input Auto image
        /// </summary>
        /// <param name="bBlockCommand"></param>
        /// <param name="bByteBuffer"></param>
        private void QueueQueryInputAutoImage(Boolean bBlockCommand, Boolean bByteBuffer)
        {
			for (int nCurrentInputNumber = 1; nCurrentInputNumber <= this.MaxInputs; nCurrentInputNumber++)
            {
                object[] data = new object[] { nCurrentInputNumber };
                QueueCommand(CmdName.InpAutoImage, CmdType.View, data, bBlockCommand, bByteBuffer);
            }
        }


		/// <summary>
		/// Queue Common Audio Settings
		/// </summary>
		/// <param name="objParams"></param>
		/// <param name="bBlockCommand"></param>
        /// <param name="bByteBuffer"></param>
        private void QueueQueryCommonAudioSettings(object[] objParams, Boolean bBlockCommand, Boolean bByteBuffer)
        {
            QueueCommand(CmdName.InpAudGain, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.Volume, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.AudMute, CmdType.View, objParams, bBlockCommand, bByteBuffer);
        }

		/// <summary>
		/// Queue Query Output Configurations
		/// </summary>
		/// <param name="objParams"></param>
		/// <param name="bBlockCommand"></param>
        /// <param name="bByteBuffer"></param>
        private void QueueQueryOutputConfiguartions(object[] objParams, Boolean bBlockCommand, Boolean bByteBuffer)
        {
            QueueCommand(CmdName.ResolRate, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.OutpSyncFormat, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.OutpPolarity, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.PipAudioFollow, CmdType.View, objParams, bBlockCommand, bByteBuffer);
        }		

		/// <summary>
		/// Query Advanced Settings
		/// </summary>
		/// <param name="objParams"></param>
        /// <param name="bBlockCommand"></param>
        /// <param name="bByteBuffer"></param>
        private void QueueQueryAdvancedSettings(object[] objParams, Boolean bBlockCommand, Boolean bByteBuffer)
        {
            QueueCommand(CmdName.AutoMemory, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.AspectRatio, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.RgbDelay, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.SwitchEffect, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            // HDMI data is always queried with no parameters, whatever objParams holds.
            QueueCommand(CmdName.HdmiData, CmdType.View, null, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.PowerSaveMode, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.IRReceiverEnable, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.TestPattern, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.ExeMode, CmdType.View, objParams, bBlockCommand, bByteBuffer);
        }

		/// <summary>
		/// Query Video Advanced Settings
		/// </summary>
		/// <param name="objParams"></param>
        /// <param name="bBlockCommand"></param>
        /// <param name="bByteBuffer"></param>
		private void QueueQueryVideoAdvancedSettings(object[] objParams, Boolean bBlockCommand, Boolean bByteBuffer)
        {           
            QueueQueryOverScan(bBlockCommand, bByteBuffer);          
        }

        /// <summary>
        /// Queue Query Oscan
        /// </summary>
        /// <param name="bBlockCommand"></param>
        /// <param name="bByteBuffer"></param>
        private void QueueQueryOverScan(Boolean bBlockCommand, Boolean bByteBuffer)
        {
            // Overscan is queried once per video format. Roll is excluded, and only enum values 1
            // to 7 are sent, so other members never produce a query.
            foreach (DVS510VideoFormat vidFormat in Enum.GetValues(typeof(DVS510VideoFormat)))
            {
                if (vidFormat != DVS510VideoFormat.DVS510Roll)
                {
					int nVidFormat = (int)vidFormat;
					if(nVidFormat >= 1 && nVidFormat <= 7)
					{
						object[] objParams = new object[] { (int)vidFormat };
						QueueCommand(CmdName.OverScan, CmdType.View, objParams, bBlockCommand, bByteBuffer);
					}
                }
            }
        }


		/// <summary>
		/// Queur audio advanced settings query
		/// </summary>
		/// <param name="objParams"></param>
        /// <param name="bBlockCommand"></param>
        /// <param name="bByteBuffer"></param>
		private void QueueQueryAudioAdvancedSettings(object[] objParams, Boolean bBlockCommand, Boolean bByteBuffer)
        {
            QueueCommand(CmdName.AudioFormat, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.Bass, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.Treble, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            // The power amp limiter is queried on every model, even though SetCmdPowerAmpLimiter
            // only sends on the SA model.
            QueueCommand(CmdName.PowerAmpLimiter, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.AudioDelay, CmdType.View, objParams, bBlockCommand, bByteBuffer);
            QueueCommand(CmdName.AudioLimitOnPowerUp, CmdType.View, objParams, bBlockCommand, bByteBuffer);
        }

        #endregion
    }
}
