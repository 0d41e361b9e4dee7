/*
 * Handles the device's replies for the DVS control and sends some of the query commands that
 * produce them. Query methods send View commands through RaiseOnCtrlCmdEvent. UpdateUserControl
 * takes each received RespEntry, moves to the UI thread if needed, and routes it by RxCmdName to
 * an Update handler. Most handlers parse the reply, validate the value, store it in mDVS304Data
 * and set the matching WinForms control. Reset and recall confirmations instead wait briefly and
 * re-query the device, and the output resolution table is pruned by PCB bit count and firmware
 * version. Every method catches its own exceptions and passes them to LogException instead of
 * rethrowing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Reflection;
using System.IO;
using System.Threading;
using System.Xml.Schema;
using System.Net.NetworkInformation;


namespace DeviceCtrlLibrary
{
  public partial class DVSControl : DeviceControl
  {
    /// <summary>
    /// Sends a blocking View query for pixel phase and looks at the returned string directly,
    /// without waiting for the dispatcher. If the reply contains "E13" or "E14", the pixel phase
    /// entry in the input sampling list is set to -5000 and IsHiResSignal is cleared. For HDMI
    /// inputs, that flag makes GetMaxHorzStart and GetMaxVertStart fall back to 127 and 93.
    /// </summary>
    private void GetPixelPhase()
    {
      try
      {
        // When called off the UI thread, this re-enters the same method through Invoke, so only
        // the UI-thread pass reaches the else branch and sends the query.
        if (this.InvokeRequired)
        {
          GetPixelPhaseCallback t = new GetPixelPhaseCallback(GetPixelPhase);
          this.Invoke(t);
        }
        else
        {
          // No parameters are sent, and block is true so that a response string is returned for
          // the check below. An empty or null response leaves all state unchanged.
          string strResponse = RaiseOnCtrlCmdEvent(CmdName.PixelPhase, CmdType.View, null, true, false);

          if (!string.IsNullOrEmpty(strResponse))
          {
            if ((strResponse.Contains("E13")) || (strResponse.Contains("E14")))
            {
              UpdateLsvInpSamplingItem(CmdName.PixelPhase, -5000);
              mDVS304Data.IsHiResSignal = false;
            }
          }
        }
      }
      catch (Exception ex)
      {
        LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
      }
    }

    /// <summary>
    /// The block flag is passed straight through. A FilmMode reply that reaches UpdateUserControl
    /// is routed to UpdateFilmMode.
    /// </summary>
    public void GetFilmMode(bool block)
    {
      try
      {
        RaiseOnCtrlCmdEvent(CmdName.FilmMode, CmdType.View, null, block, false);
      }
      catch (Exception ex)
      {
        LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
      }
    }

    /// <summary>
    /// GetInp4PresetName
    /// </summary>
    /// <param name="nPreset"></param>
    /// <param name="block"></param>
    public void GetInp4PresetName(int nPreset, bool block)
    {
      try
      {
        object[] oParams = new object[] { nPreset };
        RaiseOnCtrlCmdEvent(CmdName.InpPresetName, CmdType.View, oParams, block, false);
      }
      catch (Exception ex)
      {
        LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
      }
    }

    /// <summary>
    /// GetInp4PresetNames
    /// </summary>
    /// <param name="block"></param>
    public void GetInp4PresetNames(bool block)
    {
      try
      {
        // One array is reused for all queries, and only its single slot is overwritten on each
        // pass.
        object[] oParams = new object[1];

        // Queries presets 1 through 128 inclusive. Once Globals.maxNumOfTimeoutsOccured is true,
        // the loop stops and the remaining presets are not queried.
        for (int n = 1; n <= 128; n++)
        {
          if (Globals.maxNumOfTimeoutsOccured == true)
            break;
          
          oParams[0] = n;
          RaiseOnCtrlCmdEvent(CmdName.InpPresetName, CmdType.View, oParams, block, false);
          // Pumps pending UI messages between queries, so the form keeps repainting during up to
          // 128 requests.
          Application.DoEvents();
        }
      }
      catch (Exception ex)
      {
        LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
      }
    }

    /// <summary>
    /// GetOSDTextLabel
    /// </summary>
    public void GetOSDTextLabel(bool block)
    {
      try
      {
        RaiseOnCtrlCmdEvent(CmdName.OsdTextLabel, CmdType.View, null, block, false);
      }
      catch (Exception ex)
      {
        LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
      }
    }

    /// <summary>
    /// UpdateUserControl
    /// </summary>
    /// <param name="respData"></param>
    public override void UpdateUserControl(RespEntry respData)
    {
      try
      {
        if (this.InvokeRequired)
        {
          UpdateUserControlCallback t = new UpdateUserControlCallback(UpdateUserControl);
          // The reply is packed into an object array so Invoke can pass it to the delegate's
          // single parameter on the UI thread.
          this.Invoke(t, new object[] {respData});
        }
        else
        {
          if (respData != null)
          {
            switch (respData.RxCmdName)
            {
              case CmdName.ExeMode: UpdateExeMode(respData); break;
              case CmdName.InfoRequest: UpdateInfoRequest(respData); break;
              case CmdName.InputSelect: UpdateInputAV(respData); break;
              case CmdName.InputSelectAudio: UpdateInputAudio(respData); break;
              case CmdName.InputSelectVideo: UpdateInputVideo(respData); break;
              case CmdName.PixelInfo: UpdatePixelInfoRequest(respData); break;
              case CmdName.InpVidType: UpdateInpVidType(respData); break;
              case CmdName.InpVidStandard: UpdateInpVidStandard(respData); break;
              case CmdName.InpAutoImage: UpdateInpAutoImage(respData); break;
              case CmdName.SdiFieldFlip: UpdateSdiFieldFlip(respData); break;
              case CmdName.HorzStart: UpdateHorzStart(respData); break;
              case CmdName.VertStart: UpdateVertStart(respData); break;
              case CmdName.PixelPhase: UpdatePixelPhase(respData); break;
              case CmdName.ActivePixel: UpdateActivePixel(respData); break;
              case CmdName.ActiveLine: UpdateActiveLine(respData); break;
              case CmdName.TotalPixel: UpdateTotalPixel(respData); break;
              case CmdName.FilmMode: UpdateFilmMode(respData); break;
              case CmdName.AspectRatio: UpdateAspectRatio(respData); break;
              case CmdName.AspectMode: UpdateAspectMode(respData); break;
              case CmdName.VidMute: UpdateVidMute(respData); break;
              case CmdName.AudMute: UpdateAudMute(respData); break;
              case CmdName.InpAudGain: UpdateInpAudioGain(respData); break;
              case CmdName.Volume: UpdateVolume(respData); break;
              case CmdName.Freeze: UpdateFreeze(respData); break;
              case CmdName.Color: UpdateColor(respData); break;
              case CmdName.Tint: UpdateTint(respData); break;
              case CmdName.Contrast: UpdateContrast(respData); break;
              case CmdName.Brightness: UpdateBrightness(respData); break;
              case CmdName.Detail: UpdateDetail(respData); break;
              case CmdName.ResolRate: UpdateResolutionAndRefreshRate(respData); break;
              case CmdName.HorzPosition: UpdateHorzPosition(respData); break;
              case CmdName.VertPosition: UpdateVertPosition(respData); break;
              case CmdName.HorzSize: UpdateHorzSize(respData); break;
              case CmdName.VertSize: UpdateVertSize(respData); break;
              case CmdName.Zoom: UpdateZoom(respData); break;
              case CmdName.Pip: UpdatePip(respData); break;
              case CmdName.PipSwap: UpdatePipSwap(respData); break;
              case CmdName.PipSize: UpdatePipSize(respData); break;
              case CmdName.PipAudioFollow: UpdatePipAudioFollow(respData); break;
              case CmdName.OutpPolarity: UpdateOutputPolarity(respData); break;
              case CmdName.OutpSyncFormat: UpdateOutputSyncFormat(respData); break;
              case CmdName.TestPattern: UpdateTestPattern(respData); break;
              case CmdName.RgbDelay: UpdateRgbDelay(respData); break;
              case CmdName.AutoSwitching: UpdateAutoSwitching(respData); break;
              case CmdName.BlueScreen: UpdateBlueScreen(respData); break;
              case CmdName.AutoMemory: UpdateAutoMemory(respData); break;
              case CmdName.EnhancedMode: UpdateEnhancedMode(respData); break;
              case CmdName.RefreshLock: UpdateRefreshLock(respData); break;
              case CmdName.Reconfig: UpdateReconfig(respData); break;
              // These commands, and the two groups further down, have no UI to update in this
              // control, so their replies are dropped.
              case CmdName.SaveConfig:
              case CmdName.InpSettingRanges:
              case CmdName.HorzPan:
              case CmdName.VertPan:
              case CmdName.ScanOutpFormat:
              case CmdName.ScanOutpStandard:
              case CmdName.ScanHorzPosition:
              case CmdName.ScanVertPosition:
              case CmdName.ScanHorzSize:
              case CmdName.ScanVertSize:
              case CmdName.ScanFlickerFilter:
              case CmdName.ScanEncoderFilter:
                break;
              case CmdName.OsdDuration: UpdateOSDDuration(respData); break;
              case CmdName.OsdTextLabel: UpdateOSDTextLabel(respData); break;
              case CmdName.InpPresetName: UpdateInputPresetName(respData); break;
              case CmdName.SaveInpPreset: UpdateSavedInputPresets(respData); break;
              case CmdName.RecallInpPreset: UpdateRecallInputPresets(respData); break;
              case CmdName.SaveUserPreset: UpdateUserPresets(respData); break;
              case CmdName.RecallUserPreset: UpdateRecallUserPresets(respData); break;
              case CmdName.Temperature: UpdateInternalTemp(respData); break;
              case CmdName.ResetAudioInputs: UpdateResetAudioInputs(respData); break;
              case CmdName.ResetPicImgPosSize: UpdateResetPicImgPosSize(respData); break;
              case CmdName.SystemReset: UpdateSystemReset(respData); break;
              case CmdName.ListFilesInDirectory: UpdateDirectoryList(respData); break;
              case CmdName.FirmwareVersion: UpdateFirmwareVersion(respData); break;
              case CmdName.PCBBitCount: UpdatePCBBitCount(respData); break;
              case CmdName.EDIDEmulation: UpdateEdidEmulation(respData); break;

              case CmdName.FirmwareVerWithBuild:
              case CmdName.FullModelName:
              case CmdName.GatewayAddress:
              case CmdName.IpAddress:
              case CmdName.KernelVersion:
              case CmdName.MacAddress:
              case CmdName.MailServer:
              case CmdName.ModelDescription:
              case CmdName.OffsetGMT:
              case CmdName.PartNumber:
              case CmdName.ReadEventBuffer:
              case CmdName.RestoreConfig:
              case CmdName.SerialPortFlow:
              case CmdName.SerialPortType:
              case CmdName.StartEvents:
              case CmdName.StopEvents:
              case CmdName.SubnetMask:
              case CmdName.TelnetTimeout:
              case CmdName.UnitName:
              case CmdName.UserPassword:
              case CmdName.Verbose:
                break;

              case CmdName.AudioBitDepth:
              case CmdName.Bass:
              case CmdName.Treble:
              case CmdName.AudioFormat:
              case CmdName.InpRealVidType:
              case CmdName.InpName:
              case CmdName.ExecuteAutoImage:
              case CmdName.ExecuteAndFillAutoImage:
              case CmdName.ExecuteAndFollowAutoImage:
              case CmdName.SelectSDI:
              case CmdName.ScanHFilter:
              case CmdName.ScalerCardResolRate:
              case CmdName.ScalerCardOutpPolarity:
              case CmdName.ScalerCardOutpSyncFormat:
              case CmdName.ScalerCardAspectRatio:
              case CmdName.ScalerCardDetail:
              case CmdName.ScalerCardTestPattern:
              case CmdName.UserPreset:
              case CmdName.ViewUserPresets:
              case CmdName.InpPreset:
              case CmdName.ViewInputPresets:
              case CmdName.PipPreset:
              case CmdName.RecallPipPreset:
              case CmdName.SavePipPreset:
              case CmdName.SwitchEffect:
              case CmdName.MtpPrePeaking:
              case CmdName.AutoImage:
              case CmdName.AudioDelay:
              case CmdName.FadeMode:
              case CmdName.IRReceiverEnable:
              case CmdName.DVIAutoDetect:
              case CmdName.ImageCapture:
              case CmdName.ImageRecall:
              case CmdName.ImageBkgrndRecall:
              case CmdName.ImageBlank:
              case CmdName.CurrentImage:
              case CmdName.TextFont:
              case CmdName.AnnotationDisplay:
              case CmdName.CursorDisplay:
              case CmdName.MenuDisplay:
              case CmdName.MenuDuration:
              case CmdName.OsdClockHorzPosition:
              case CmdName.OsdClockVertPosition:
              case CmdName.OsdClockDisplayMode:
              case CmdName.OsdCaptureMode:
              case CmdName.OsdMenuMode:
              case CmdName.DropShadow:
              case CmdName.OverScan:
              case CmdName.PowerSaveMode:
              case CmdName.PowerAmpLimiter:
              case CmdName.AudioLimitOnPowerUp:
              case CmdName.InputHDCPStatus:
              case CmdName.OutputHDCPStatus:
                break;
            }
            respData = null;
          }
        }
      }
      catch (Exception ex)
      {
        LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
      }
    }

    /// <summary>
    /// Maps the first reply parameter to the aspect mode radio buttons. Only the Fill and Follow
    /// enum values change a button, and mDVS304Data is not updated here. A value rejected by
    /// IsValidOnOff, or text that does not parse, leaves the buttons unchanged.
    /// </summary>
    private void UpdateAspectMode(RespEntry respData)
    {
      try
      {     
        // ParseParams may return null, so both null and the length are checked before index 0 is
        // read.
        string[] strData = CmdUtility.ParseParams(respData, CmdName.AspectMode);
        if (strData != null && strData.Length >= 1)
        {
          int nAspectMode = 0;
          bool bSuccess = int.TryParse(strData[0], out nAspectMode);

          if (bSuccess && IsValidOnOff(nAspectMode))
          {
            switch ((AspectMode)nAspectMode)
            {
              case AspectMode.Fill:
                radioBtnAspectModeFill.Checked = true;
              break;
              case AspectMode.Follow:
                radioBtnAspectModeFollow.Checked = true;
                break;
            }
          }        
        }
      }
      catch (Exception ex)
      {
        LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
      }
    }

    /// <summary>
    /// UpdateEdidEmulation
    /// </summary>
    /// <param name="respData"></param>
    private void UpdateEdidEmulation(RespEntry respData)
    {
      try
      {
        // ParseParams also receives '*' here. The reply must yield at least two fields, although
        // only the first is read.
        string[] strData = CmdUtility.ParseParams(respData, CmdName.EDIDEmulation, '*');

        if (strData != null && strData.Length >= 2)
        {
          int nEdidEmulation;
          bool bSuccess = int.TryParse(strData[0], out nEdidEmulation);

          if (bSuccess && IsValidEdidEmulation(nEdidEmulation))
          {
            // The value is stored for the first output only. It is stored before the dictionary
            // lookup, so it is kept even when the combo box has no matching entry.
            mDVS304Data.DeviceOutputArray[0].EdidResol = nEdidEmulation;

            // The combo box selection changes only when DicEdidEmulation has an entry for the
            // value; otherwise the current selection stays.
            if (DicEdidEmulation.ContainsKey(nEdidEmulation))
              comboEDIDEmulation.SelectedItem = DicEdidEmulation[nEdidEmulation];
          }
        }
      }
      catch (Exception ex)
      {
        LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
      }
    }

    /// <summary>
    /// IsValidEdidEmulation
    /// </summary>
    /// <param name="nResolution"></param>
    /// <returns></returns>
    private bool IsValidEdidEmulation(int nResolution)
    {
      return IsValidValue(CmdName.EDIDEmulation, nResolution);
    }
    /// <summary>
    /// UpdatePCBBitCount
    /// </summary>
    /// <param name="respData"></param>
    private void UpdatePCBBitCount(RespEntry respData)
    {
      try
      {
        string[] strData = CmdUtility.ParseParams(respData, CmdName.PCBBitCount);

        if (strData != null && strData.Length >= 1)
        {
          int nPCBBitCount = 0;
          bool bSuccess = int.TryParse(strData[0], out nPCBBitCount);

          if (bSuccess)
          {
            mDVS304Data.PCBBitCount = nPCBBitCount;
            UpdateResolutionAndRefreshRateTable(nPCBBitCount);
            LoadResolutionComboBox();
          }
        }
      }
      catch (Exception ex)
      {
        LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
      }
    }

    /// <summary>
    /// UpdateResolutionAndRefreshRateTable with PCB bit count
    /// </summary>
    /// <param name="nPCBBitCount"></param>
    private void UpdateResolutionAndRefreshRateTable(int nPCBBitCount)
    {
      // Acts only when the count is 64; any other value leaves the table untouched. In that case
      // it removes every entry whose HWVersion is not 64. For two part numbers it also removes key
      // 24.
      try
      {
        if (nPCBBitCount == 64)//Product supports 64 bit resolutions
        {
          // The count is read before any removal, so the loop visits keys 1 through the original
          // count. For example, with 30 entries it checks keys 1 to 30 even after some are
          // removed, and a missing key is simply skipped.
          int nResolutionCount = DicOutputResolution.Count;

          for (int n = 0; n < nResolutionCount; n++)
          {
            if (DicOutputResolution.ContainsKey(n + 1))
              if (DicOutputResolution[n + 1].HWVersion != 64)
                DicOutputResolution.Remove(n + 1);
          }

          if ((PartNumber.Contains("60-1027")) || (PartNumber.Contains("60-736")))
          {
            if (DicOutputResolution.ContainsKey(24))
              DicOutputResolution.Remove(24);
          }
        }
      }
      catch (Exception ex)
      {
        LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
      }
    }

    /// <summary>
    /// UpdateFirmwareVersion
    /// </summary>
    /// <param name="respData"></param>
    private void UpdateFirmwareVersion(RespEntry respData)
    {
      try
      {
        if ((respData != null) && ((respData.RxCmdName.Equals(CmdName.FirmwareVersion)) && (respData.RxTag != null) && (respData.RxValid == true)))
        {
          FirmwareVersion = respData.RxData.Trim();

          UpdateResolutionAndRefreshRateTable();
          LoadResolutionComboBox();
        }
      }
      catch (Exception ex)
      {
        LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
      }
    }

    /// <summary>
    /// UpdateResolutionAndRefreshRateTable with firmware version information
    /// </summary>
    private void UpdateResolutionAndRefreshRateTable()
    {
      try
      {
        // The key range 1..Count is fixed here, before any removal, and shared by whichever branch
        // runs.
        int nResolutionCount = DicOutputResolution.Count;

        if (firmwareVersionAsDouble < 1.15)
        {
          for (int n = 0; n < nResolutionCount; n++)
          {
            if (DicOutputResolution.ContainsKey(n + 1))
              if (DicOutputResolution[n + 1].FWVersion >= 1.15)
                DicOutputResolution.Remove(n + 1);
          }
        }
        else if (firmwareVersionAsDouble < 1.18)
        {
          for (int n = 0; n < nResolutionCount; n++)
          {
            if (DicOutputResolution.ContainsKey(n + 1))
              if (DicOutputResolution[n + 1].FWVersion >= 1.18)
                DicOutputResolution.Remove(n + 1);
          }
        }
        else if (firmwareVersionAsDouble < 1.25)
        {
          for (int n = 0; n < nResolutionCount; n++)
          {
            if (DicOutputResolution.ContainsKey(n + 1))
              if (DicOutputResolution[n + 1].FWVersion >= 1.25)
                DicOutputResolution.Remove(n + 1);
          }
        }
        else if (firmwareVersionAsDouble < 1.28)
        {
          for (int n = 0; n < nResolutionCount; n++)
          {
            if (DicOutputResolution.ContainsKey(n + 1))
              if (DicOutputResolution[n + 1].FWVersion >= 1.28)
                DicOutputResolution.Remove(n + 1);
          }
        }
      }
      catch (Exception ex)
      {
        LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
      }
    }

    /// <summary>
    /// UpdateSdiFieldFlip
    /// </summary>
    /// <param name="respData"></param>
    private void UpdateSdiFieldFlip(RespEntry respData)
    {
      try
      {
        if ((respData != null) && ((respData.RxCmdName.Equals(CmdName.SdiFieldFlip)) && (respData.RxTag != null) && (respData.RxData.Contains(respData.RxTag)) && (respData.RxValid == true)))
        {
          int nListingStartIndx = respData.RxData.IndexOf(respData.RxTag);
          if (nListingStartIndx > -1)
          {
            int nSdiFieldFlip = 0;
            bool bSuccess = int.TryParse(respData.RxData.Substring(nListingStartIndx + respData.RxTag.Length, 1), out nSdiFieldFlip);

            if (bSuccess && IsValidOnOff(nSdiFieldFlip))
            {
              // The value is stored only when mDVS304Data exists, but the checkbox is updated
              // either way.
              if (mDVS304Data != null)
                mDVS304Data.SdiFieldFlip = nSdiFieldFlip;

              checkSDIFieldFlip.Checked = (nSdiFieldFlip == 1);
            }
          }
        }
      }
      catch (Exception ex)
      {
        LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
      }
    }

    /// <summary>
    /// UpdateRecallInputPresets
    /// </summary>
    /// <param name="respData"></param>
    private void UpdateRecallInputPresets(RespEntry respData)
    {
      try
      {
        if ((respData != null) && (respData.RxCmdName == CmdName.RecallInpPreset) &&
              (respData.RxData != null) && (respData.RxTag != null) && (respData.RxData.Contains(respData.RxTag)) && (respData.RxValid == true))
        {
          int nStartIndx = respData.RxData.IndexOf(respData.RxTag);
          if (nStartIndx >= 0)
          {
            Thread.Sleep(100);
            QueryInputPresetRelatedInfo();
          }
        }
      }
      catch (Exception ex)
      {
        LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
      }
    }

    /// <summary>
    /// UpdateRecallUserPresets
    /// </summary>
    /// <param name="respData"></param>
    private void UpdateRecallUserPresets(RespEntry respData)
    {
      try
      {
        if (CmdUtility.IsValidResponse(respData, CmdName.RecallUserPreset) && respData.RxData.IndexOf(respData.RxTag) >= 0)
        {
          Thread.Sleep(100);
          QueryUserPresetRelatedInfo();
        }
      }
      catch (Exception ex)
      {
        LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
      }
    }

    /// <summary>
    /// UpdateDirectoryList
    /// </summary>
    /// <param name="respData"></param>
    private void UpdateDirectoryList(RespEntry respData)
    {
      try
      {
        if (CmdUtility.IsValidResponse(respData, CmdName.ListFilesInDirectory))
        {
          string strFilename, strFileDate, strFileSize;
          int nSlashIdx = -1;

          // RxData is shortened in place after each entry, so this method consumes the reply's
          // data. The loop ends when the data is empty or any marker is missing.
          while (respData.RxData.Length > 0)
          {
            // find name which is before \space+\space
            int colonindex = respData.RxData.IndexOf(":");
            if (colonindex < 0)
              break;

            // The space is searched only in the text before the colon, so the name ends at the
            // last space before it. The colon itself is expected inside the timestamp.
            int spaceindex = respData.RxData.Substring(0, colonindex).IndexOf(' ');
            if (spaceindex < 0)
              break;

            strFilename = respData.RxData.Substring(0, spaceindex).Trim();

            // find time stamp which is between \space + \space and \space + GMT
            int gmtindex = respData.RxData.IndexOf("GMT", colonindex);
            if (gmtindex < 0)
              break;

            // The slice starts at the space that ended the name, and Trim removes the leading
            // space and any space before "GMT".
            strFileDate = respData.RxData.Substring(spaceindex, gmtindex - spaceindex);
            strFileDate = strFileDate.Trim();

            // find file size such as 3478 bytes
            int crlfindex = respData.RxData.IndexOf("\r\n");
            // If there is no CRLF on a serial connection, parsing stops. On other connections the
            // rest of the data is taken as the size of a final entry.
            if (crlfindex < 0 && (int)ConnectionType == (int)ConnectionType.Serial)
              break;

            // Get File Size
            if (crlfindex >= 0)
              strFileSize = respData.RxData.Substring(gmtindex + 3, crlfindex - (gmtindex + 3));
            else
              strFileSize = respData.RxData.Substring(gmtindex + 3);


            // Entries are added to dvsFolder only when buildDirectory is true. Otherwise the
            // listing is still walked and consumed but nothing is stored.
            if (buildDirectory == true)
            {
              FileFolder round = new FileFolder();

              // Splits at the last slash, and the path keeps the trailing slash. For example,
              // "img/a.bmp" gives path "img/" and name "a.bmp". A name with no slash gets a null
              // path.
              if ((nSlashIdx = strFilename.LastIndexOf("/")) > -1)
              {
                round.filePath = strFilename.Substring(0, nSlashIdx + 1);
                strFilename = strFilename.Substring(nSlashIdx + 1);
              }
              else
                round.filePath = null;

              round.fileName = strFilename;
              round.fileDate = strFileDate;
              // Convert.ToInt32 accepts the spaces around the size, but non-numeric text throws,
              // and the catch then abandons the rest of the listing.
              round.fileSize = Convert.ToInt32(strFileSize);
              dvsFolder.Add(round);
            }

            // Advances past the CRLF. Without a CRLF, it skips past "GMT" and the size text. When
            // the size was the rest of the data, this leaves an empty string and ends the loop.
            if (crlfindex >= 0)
              respData.RxData = respData.RxData.Substring(crlfindex + 2);
            else
              respData.RxData = respData.RxData.Substring(gmtindex + strFileSize.Length + 3);
          }
        }
      }
      catch (Exception ex)
      {
        LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
      }
    }

    /// <summary>
    /// UpdateSystemReset
    /// </summary>
    /// <param name="respData"></param>
    private void UpdateSystemReset(RespEntry respData)
    {
      try
      {
        if (CmdUtility.IsValidResponse(respData, CmdName.SystemReset) &&  respData.RxData.IndexOf(respData.RxTag) >= 0)
        {
          btnRecallUserPreset.Enabled = false;
          ResetAudioInputLevelsForDVSDataAndDGV();
          Thread.Sleep(1000);
          QueryDeviceSettings();
        }
      }
      catch (Exception ex)
      {
        LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
      }
    }

    /// <summary>
    /// UpdateResetPicImgPosSize
    /// </summary>
    /// <param name="respData"></param>
    private void UpdateResetPicImgPosSize(RespEntry respData)
    {
      try
      {
        if (CmdUtility.IsValidResponse(respData, CmdName.ResetPicImgPosSize) && respData.RxData.IndexOf(respData.RxTag) >= 0)
        {
          bool keepCurrentOutputTiming = true;
          QueryCommonSettings(keepCurrentOutputTiming);
        }
      }
      catch (Exception ex)
      {
        LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
      }
    }

    /// <summary>
    /// UpdateResetAudioInputs
    /// </summary>
    /// <param name="respData"></param>
    private void UpdateResetAudioInputs(RespEntry respData)
    {
      try
      {
        if (CmdUtility.IsValidResponse(respData, CmdName.ResetAudioInputs) && respData.RxData.IndexOf(respData.RxTag) >= 0)
        {
          Thread.Sleep(500);
          ResetAudioInputLevelsForDVSDataAndDGV();
          QueryCommonAudioSettings();
        }
      }
      catch (Exception ex)
      {
        LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
      }
    }

    /// <summary>
    /// ResetAudioInputLevelsForDVSDataAndDGV
    /// </summary>
    private void ResetAudioInputLevelsForDVSDataAndDGV()
    {
      try
      {
        /// Reset mDVS304Data
        if (mDVS304Data != null)
        {
          for (int n = 0; n < mDVS304Data.DeviceInputArray.Length; n++)     
            mDVS304Data.DeviceInputArray[n].InpAudGain = 0 ;          
        }

        /// Reset DGV
        for(int n = 0; n < dataGridViewInputConfig.Rows.Count; n++)
        {
          // The cast goes through object to the custom cell type. A cell of another type, or a
          // missing column name, throws, and the catch logs it.
          DataGridViewNumericUpDownCell numbUpDnCell = (DataGridViewNumericUpDownCell)(object)dataGridViewInputConfig.Rows[n].Cells["ColumnAudioLevel"];
          if(numbUpDnCell != null)
          {
            numbUpDnCell.Value = 0;
            // Called after each cell change so that a cell currently in edit mode shows the new
            // value.
            dataGridViewInputConfig.RefreshEdit();
          }
        }
      }
      catch(Exception ex)
      {
        LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
      }
    }

    /// <summary>
    /// UpdateInternalTemp
    /// </summary>
    /// <param name="respData"></param>
    private void UpdateInternalTemp(RespEntry respData)
    {
      try
      {
        string[] strData = CmdUtility.ParseParams(respData, CmdName.Temperature);
      }
      catch (Exception ex)
      {
        LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
      }
    }

    /// <summary>
    /// UpdateSavedInputPresets
    /// </summary>
    /// <param name="respData"></param>
    private void UpdateSavedInputPresets(RespEntry respData)
    {
      try
      {
        string[] strData = CmdUtility.ParseParams(respData, CmdName.SaveInpPreset);
       
        if (strData != null && strData.Length >= 1)
        {
          int nNumberOfPresetSaved = 0;
          bool bSuccess = int.TryParse(strData[0], out nNumberOfPresetSaved);

          if (bSuccess && IsValidInpPreset(nNumberOfPresetSaved))
          {
            if (mDVS304Data != null)
              mDVS304Data.InputPresetsArray[nNumberOfPresetSaved - 1] = 1;

            GetInp4PresetName(nNumberOfPresetSaved, true);
            UpdateInput4PresetComboBoxes();
          }
        }
      }
      catch (Exception ex)
      {
        LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
      }
    }

    /// <summary>
    /// UpdateUserPresets
    /// </summary>
    /// <param name="respData"></param>
    private void UpdateUserPresets(RespEntry respData)
    {
      try
      {
        string[] strData = CmdUtility.ParseParams(respData, CmdName.SaveUserPreset);

        if (strData != null && strData.Length >= 1)
        {
          int nNumberOfPresetSaved = 0;
          bool bSuccess = int.TryParse(strData[0], out nNumberOfPresetSaved);

          if (bSuccess && mDVS304Data != null && IsValidInput(mDVS304Data.VidInputSelect) && IsValidUserPreset(nNumberOfPresetSaved))
            mDVS304Data.DeviceInputArray[mDVS304Data.VidInputSelect - 1].UserPresetArray[nNumberOfPresetSaved - 1] = 49;
        }
      }
      catch (Exception ex)
      {
        LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
      }
    }

    /// <summary>
    /// IsValidUserPreset
    /// </summary>
    /// <param name="nPreset"></param>
    /// <returns></returns>
    private bool IsValidUserPreset(int nPreset)
    {
      return IsValidValue(CmdName.SaveUserPreset, nPreset);
    }

    /// <summary>
    /// Returns 127 unless the selected input's type calls for more. All three SDI types return 255,
    /// and HDMI returns 255 only while IsHiResSignal is true. With no data, no selected input or an
    /// unlisted type, the default of 127 is returned.
    /// </summary>
    public int GetMaxHorzStart()
    {
      int nMaxHorzStart = 127;

      try
      {
        if (mDVS304Data != null && mDVS304Data.SelectedInput != null)
        {
          switch (mDVS304Data.SelectedInput.InpVidType)
          {
            case (int)InputVidType.Analog:
            case (int)InputVidType.YC:
            case (int)InputVidType.Component:
            case (int)InputVidType.DVI:
            case (int)InputVidType.Undetected:
              nMaxHorzStart = 127;
              break;
            case (int)InputVidType.SDI_Low_Res:
            case (int)InputVidType.SDI_Medium_Res:
            case (int)InputVidType.SDI_High_Res:
              nMaxHorzStart = 255;
              break;
            case (int)InputVidType.HDMI:
              if (mDVS304Data.IsHiResSignal == true)
                nMaxHorzStart = 255;
              else
                nMaxHorzStart = 127;
              break;
          }
        }
      }
      catch (Exception ex)
      {
        LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
      }

      return nMaxHorzStart;
    }

    /// <summary>
    /// Same selection as GetMaxHorzStart, but the lower limit is 93. For example, an HDMI input
    /// after GetPixelPhase cleared IsHiResSignal returns 93.
    /// </summary>
    public int GetMaxVertStart()
    {
      int nMaxVertStart = 93;

      try
      {
        if (mDVS304Data != null && mDVS304Data.SelectedInput != null)
        {
          switch (mDVS304Data.SelectedInput.InpVidType)
          {
            case (int)InputVidType.Analog:
            case (int)InputVidType.YC:
            case (int)InputVidType.Component:
            case (int)InputVidType.DVI:
            case (int)InputVidType.Undetected:
              nMaxVertStart = 93;
              break;
            case (int)InputVidType.SDI_Low_Res:
            case (int)InputVidType.SDI_Medium_Res:
            case (int)InputVidType.SDI_High_Res:
              nMaxVertStart = 255;
              break;
            case (int)InputVidType.HDMI:
              if (mDVS304Data.IsHiResSignal == true)
                nMaxVertStart = 255;
              else
                nMaxVertStart = 93;
              break;
          }
        }
      }
      catch (Exception ex)
      {
        LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
      }

      return nMaxVertStart;
    }

    /// <summary>
    /// Forwards only to EnableDisablePipTabControls, and any exception from it is logged here.
    /// </summary>
    public void EnableDisablePicAndPipControls(bool bEnable)
    {
      try
      {
        EnableDisablePipTabControls(bEnable);
      }
      catch (Exception ex)
      {
        LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
      }
    }

    /// <summary>
    /// Stores the mode and sets the execute-mode checkbox and the two radio buttons. Online clears
    /// and disables both radios. OneXMode checks mode 1 and enables mode 2 only if
    /// Is2XModeSupported. TwoXMode checks mode 2 and enables both. A valid value that is none of
    /// these is stored with the UI left unchanged.
    /// </summary>
    public void UpdateExeMode(RespEntry respEntry)
    {
      try
      {
        string[] strData = CmdUtility.ParseParams(respEntry, CmdName.ExeMode);

        if (strData != null && strData.Length >= 1)
        {
          int nMode;
          bool bSuccess = int.TryParse(strData[0], out nMode);

          if (bSuccess && IsValidExecutiveMode(nMode))
          {
            mDVS304Data.ExecutiveMode = nMode;

            if (nMode == (int)ExecutiveMode.Online) //online
            {
              checkBoxExecuteMode.Checked = false;
              radioButtonExecutiveMode1.Checked = false;
              radioButtonExecutiveMode1.Enabled = false;
              radioButtonExecutiveMode2.Checked = false;
              radioButtonExecutiveMode2.Enabled = false;
            }
            else if (nMode == (int)ExecutiveMode.OneXMode)
            {
              checkBoxExecuteMode.Checked = true;
              radioButtonExecutiveMode1.Checked = true;
              radioButtonExecutiveMode1.Enabled = true;
              radioButtonExecutiveMode2.Checked = false;
              radioButtonExecutiveMode2.Enabled = Is2XModeSupported();
            }
            else if (nMode == (int)ExecutiveMode.TwoXMode)
            {
              checkBoxExecuteMode.Checked = true;
              radioButtonExecutiveMode1.Checked = false;
              radioButtonExecutiveMode1.Enabled = true;
              radioButtonExecutiveMode2.Checked = true;
              radioButtonExecutiveMode2.Enabled = true;
            }
          }
        }
      }
      catch (Exception ex)
      {
        LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
      }
    }

    /// <summary>
    /// Stores the flag, and the checkbox is checked only when the value is 1.
    /// </summary>
    public void UpdateAutoMemory(RespEntry respEntry)
    {
      try
      {
        string[] strData = CmdUtility.ParseParams(respEntry, CmdName.AutoMemory);

        if (strData != null && strData.Length >= 1)
        {
          int nMode;
          bool bSuccess = int.TryParse(strData[0], out nMode);

          if (bSuccess && IsValidOnOff(nMode))
          {
            mDVS304Data.AutoMemory = nMode;

            checkAutoMemories.Checked = (nMode == 1);
          }
        }
      }
      catch (Exception ex)
      {
        LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
      }
    }

    /// <summary>
    /// Same handling as UpdateAutoMemory, for the enhanced mode flag and checkbox.
    /// </summary>
    public void UpdateEnhancedMode(RespEntry respEntry)
    {
      try
      {
        string[] strData = CmdUtility.ParseParams(respEntry, CmdName.EnhancedMode);

        if (strData != null && strData.Length >= 1)
        {
          int nMode;
          bool bSuccess = int.TryParse(strData[0], out nMode);

          if (bSuccess && IsValidOnOff(nMode))
          {
            mDVS304Data.EnhancedMode = nMode;

            checkEnhancedMode.Checked = (nMode == 1);
          }
        }
      }
      catch (Exception ex)
      {
        LogException(ex.Message, MethodBase.GetCurrentMethod().Name);
      }
    } 
  }
}
