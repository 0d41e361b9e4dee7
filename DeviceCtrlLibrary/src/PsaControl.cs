/*
 * Builds and dispatches control and status commands for the scaler, as one part of the partial
 * class PsaControl. Most public Get/Set methods wrap their arguments in an object array and create
 * a CmdEntry with CmdType View, Set or Execute and status CmdStatus.Ready. They append it to the
 * shared psaCmds list and call EnableTimer(true), so none of these methods sends anything itself.
 * A few commands (SetPip, image capture, recall and blank) instead build a CtrlCmdEventArgs and
 * raise OnControlCmdEvent at once, never touching psaCmds. The private Query methods append whole
 * batches of View entries and then switch timerQuery on if it is off, so the order of their Add
 * calls is the order the entries sit in psaCmds.
 */
using System;
using System.Windows.Forms;

namespace DeviceCtrlLibrary
{
    /// <summary>
    /// This is the Ctrl Library program for the Lanterex PSA Presentation Scaler. It is derived from the base class DeviceControl.
    /// </summary>
    public partial class PsaControl : DeviceControl
    {
        #region Color/Input Settings Methods

        /// <summary>
        /// Set methods carry their value as the single element of p and pass it as given, with no
        /// range check here, so any limits are left to the device or to whatever reads psaCmds.
        /// </summary>
        public void SetContrast(int contrast)
        {
            object[] p = { contrast };
            CmdEntry cmd = new CmdEntry(CmdName.Contrast, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            // EnableTimer(true) is called after every Add, even when psaCmds already held waiting
            // entries, so repeated calls simply pile up more entries behind the earlier ones.
            EnableTimer(true);
        }

        /// <summary>
        /// View entries carry null parameters; the reading is not returned by this method, which
        /// only queues the request and returns at once.
        /// </summary>
        public void GetBrightness()
        {
            CmdEntry cmd = new CmdEntry(CmdName.Brightness, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void SetBrightness(int brightness)
        {
            object[] p = { brightness };
            CmdEntry cmd = new CmdEntry(CmdName.Brightness, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void GetDetail()
        {
            CmdEntry cmd = new CmdEntry(CmdName.Detail, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void SetDetail(int detail)
        {
            object[] p = { detail };
            CmdEntry cmd = new CmdEntry(CmdName.Detail, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void GetHorzPosition()
        {
            CmdEntry cmd = new CmdEntry(CmdName.HorzPosition, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        /// <summary>
        /// The caller's position is shifted by 2048 before queuing. For example, -100 becomes 1948,
        /// 0 becomes 2048 and 100 becomes 2148. GetHorzPosition applies no such shift, so a value
        /// read back is not on the same scale as the one passed in here.
        /// </summary>
        public void SetHorzPosition(int hPosition)
        {
            object[] p = { hPosition + 2048 };
            CmdEntry cmd = new CmdEntry(CmdName.HorzPosition, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void GetVertPosition()
        {
            CmdEntry cmd = new CmdEntry(CmdName.VertPosition, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        /// <summary>
        /// Same 2048 shift as SetHorzPosition: a vertical value of -50 is queued as 1998 and 0 as
        /// 2048.
        /// </summary>
        public void SetVertPosition(int vPosition)
        {
            object[] p = { vPosition + 2048 };
            CmdEntry cmd = new CmdEntry(CmdName.VertPosition, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void GetHorzSize()
        {
            CmdEntry cmd = new CmdEntry(CmdName.HorzSize, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        /// <summary>
        /// Unlike the position setters, sizes are queued unshifted, so a value of 100 goes into p
        /// as 100.
        /// </summary>
        public void SetHorzSize(int hSize)
        {
            object[] p = { hSize };
            CmdEntry cmd = new CmdEntry(CmdName.HorzSize, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void GetVertSize()
        {
            CmdEntry cmd = new CmdEntry(CmdName.VertSize, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void SetVertSize(int vSize)
        {
            object[] p = { vSize };
            CmdEntry cmd = new CmdEntry(CmdName.VertSize, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        /// <summary>
        /// Gets the input setting ranges of H/V Position, H/V Size, H/V Pan of the current input of the presentation scaler
        /// </summary>
        public void GetInpSettingRanges(int input)
        {
            // Inputs outside inpMin..inpMax are dropped silently. Nothing is queued, the timer is
            // left as it was, and the caller gets neither an error nor a reply.
            if (input >= inpMin && input <= inpMax)
            {
                object[] p = { input };
                CmdEntry cmd = new CmdEntry(CmdName.InpSettingRanges, CmdType.View, p, null, CmdStatus.Ready);
                psaCmds.Add(cmd);
                EnableTimer(true);
            }
        }

        /// <summary>
        /// These pixel and timing getters queue the same View entries that QueryInpSettings adds
        /// when the stored input reports IsPixPhaseTotalPixel or IsActivePixelLine, but they make
        /// no such check.
        /// </summary>
        public void GetPixelPhase()
        {
            CmdEntry cmd = new CmdEntry(CmdName.PixelPhase, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void SetPixelPhase(int pPhase)
        {
            object[] p = { pPhase };
            CmdEntry cmd = new CmdEntry(CmdName.PixelPhase, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void GetTotalPixel()
        {
            CmdEntry cmd = new CmdEntry(CmdName.TotalPixel, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void SetTotalPixel(int tPixel)
        {
            object[] p = { tPixel };
            CmdEntry cmd = new CmdEntry(CmdName.TotalPixel, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void GetActivePixel()
        {
            CmdEntry cmd = new CmdEntry(CmdName.ActivePixel, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void SetActivePixel(int aPixel)
        {
            object[] p = { aPixel };
            CmdEntry cmd = new CmdEntry(CmdName.ActivePixel, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void GetActiveLine()
        {
            CmdEntry cmd = new CmdEntry(CmdName.ActiveLine, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void SetActiveLine(int aLine)
        {
            object[] p = { aLine };
            CmdEntry cmd = new CmdEntry(CmdName.ActiveLine, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void GetHorzStart()
        {
            CmdEntry cmd = new CmdEntry(CmdName.HorzStart, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void SetHorzStart(int hStart)
        {
            object[] p = { hStart };
            CmdEntry cmd = new CmdEntry(CmdName.HorzStart, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void GetVertStart()
        {
            CmdEntry cmd = new CmdEntry(CmdName.VertStart, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void SetVertStart(int vStart)
        {
            object[] p = { vStart };
            CmdEntry cmd = new CmdEntry(CmdName.VertStart, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void GetZoom()
        {
            CmdEntry cmd = new CmdEntry(CmdName.Zoom, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        /// <summary>
        /// Zoom steps put the char '+' or '-' in p[0], while SetZoom puts an int in the same slot,
        /// so whatever consumes a Zoom Set entry must cope with both types.
        /// </summary>
        public void SetZoomIn()
        {
            object[] p = { '+' };
            CmdEntry cmd = new CmdEntry(CmdName.Zoom, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void SetZoomOut()
        {
            object[] p = { '-' };
            CmdEntry cmd = new CmdEntry(CmdName.Zoom, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        /// <summary>
        /// Absolute zoom shares CmdName.Zoom and CmdType.Set with the step methods; only the type
        /// of p[0] tells them apart.
        /// </summary>
        public void SetZoom(int zoom)
        {
            object[] p = { zoom };
            CmdEntry cmd = new CmdEntry(CmdName.Zoom, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        /// <summary>
        /// Pan direction is coded by the sign char alone: left is '+' and right is '-' on HorzPan,
        /// while up is '-' and down is '+' on VertPan. Swapping any of them reverses the movement
        /// for callers.
        /// </summary>
        public void SetPanLeft()
        {
            object[] p = { '+' };
            CmdEntry cmd = new CmdEntry(CmdName.HorzPan, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void SetPanRight()
        {
            object[] p = { '-' };
            CmdEntry cmd = new CmdEntry(CmdName.HorzPan, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void SetPanUp()
        {
            object[] p = { '-' };
            CmdEntry cmd = new CmdEntry(CmdName.VertPan, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void SetPanDown()
        {
            object[] p = { '+' };
            CmdEntry cmd = new CmdEntry(CmdName.VertPan, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        #endregion

        #region Output Display Methods
        /// <summary>
        /// Only queues the request; the current mute state is not returned here.
        /// </summary>
        public void GetVidMute()
        {
            CmdEntry cmd = new CmdEntry(CmdName.VidMute, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        /// <summary>
        /// vMute is queued as a plain int with no mapping or check here.
        /// </summary>
        public void SetVidMute(int vMute)
        {
            object[] p = { vMute };
            CmdEntry cmd = new CmdEntry(CmdName.VidMute, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }
        #endregion

        #region PIP Controls
        public void GetPip()
        {
            CmdEntry cmd = new CmdEntry(CmdName.Pip, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        /// <summary>
        /// SetPipInpToMainInp queues a Pip Set entry with the same single parameter, but this
        /// method raises OnControlCmdEvent immediately instead. It never adds to psaCmds, so it
        /// does not wait its turn behind entries already there.
        /// </summary>
        public void SetPip(int pip)
        {
            object[] p = { pip };
            CtrlCmdEventArgs ctrlCmdArgs = new CtrlCmdEventArgs(CmdName.Pip, CmdType.Set, p, null,false);
            // ctrlCmdArgs is passed by ref, so a handler may change or replace it; this method
            // does not read it again after the call.
            OnControlCmdEvent(ref ctrlCmdArgs);
        }

        /// <summary>
        /// Command PIP to toogle to PIP and send both main and sub image from the specified input
        /// </summary>
        /// <param name="pip"></param>
        public void SetPipInpToMainInp(int pip)
        {
            // Queued through psaCmds like the other setters, unlike SetPip, which goes out through
            // the event straight away.
            object[] p = { pip };
            CmdEntry cmd = new CmdEntry(CmdName.Pip, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        /// <summary>
        /// Swap the current input with the PIP input
        /// </summary>
        public void SetPipSwap()
        {
            // Carries no parameters; the whole request is given by CmdName.PipSwap.
            CmdEntry cmd = new CmdEntry(CmdName.PipSwap, CmdType.Set, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void GetScanHorzPosition()
        {
            CmdEntry cmd = new CmdEntry(CmdName.ScanHorzPosition, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        /// <summary>
        /// Scan positions are queued as given, without the 2048 shift that SetHorzPosition and
        /// SetVertPosition apply.
        /// </summary>
        public void SetScanHorzPosition(int hPosition)
        {
            object[] p = { hPosition };
            CmdEntry cmd = new CmdEntry(CmdName.ScanHorzPosition, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void GetScanVertPosition()
        {
            CmdEntry cmd = new CmdEntry(CmdName.ScanVertPosition, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void SetScanVertPosition(int vPosition)
        {
            object[] p = { vPosition };
            CmdEntry cmd = new CmdEntry(CmdName.ScanVertPosition, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void GetScanHorzSize()
        {
            CmdEntry cmd = new CmdEntry(CmdName.ScanHorzSize, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void SetScanHorzSize(int hSize)
        {
            object[] p = { hSize };
            CmdEntry cmd = new CmdEntry(CmdName.ScanHorzSize, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void GetScanVertSize()
        {
            CmdEntry cmd = new CmdEntry(CmdName.ScanVertSize, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void SetScanVertSize(int vSize)
        {
            object[] p = { vSize };
            CmdEntry cmd = new CmdEntry(CmdName.ScanVertSize, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void GetScanFlickerFilter()
        {
            CmdEntry cmd = new CmdEntry(CmdName.ScanFlickerFilter, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void SetScanFlickerFilter(int flicker)
        {
            object[] p = { flicker };
            CmdEntry cmd = new CmdEntry(CmdName.ScanFlickerFilter, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        /// <summary>
        /// Paired with SetScanHorzFilter; despite the differing method names, both use
        /// CmdName.ScanHFilter.
        /// </summary>
        public void GetScanHFilter()
        {
            CmdEntry cmd = new CmdEntry(CmdName.ScanHFilter, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void SetScanHorzFilter(int hFilter)
        {
            object[] p = { hFilter };
            CmdEntry cmd = new CmdEntry(CmdName.ScanHFilter, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void GetScanEncoderFilter()
        {
            CmdEntry cmd = new CmdEntry(CmdName.ScanEncoderFilter, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void SetScanEncoderFilter(int eFilter)
        {
            object[] p = { eFilter };
            CmdEntry cmd = new CmdEntry(CmdName.ScanEncoderFilter, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void GetScanOutpStandard()
        {
            CmdEntry cmd = new CmdEntry(CmdName.ScanOutpStandard, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void SetScanOutpStandard(int outpStandard)
        {
            object[] p = { outpStandard };
            CmdEntry cmd = new CmdEntry(CmdName.ScanOutpStandard, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void GetScanOutpFormat()
        {
            CmdEntry cmd = new CmdEntry(CmdName.ScanOutpFormat, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void SetScanOutpFormat(int outpFormat)
        {
            object[] p = { outpFormat };
            CmdEntry cmd = new CmdEntry(CmdName.ScanOutpFormat, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        /// <summary>
        /// Get the setting of Auto Image (On/Off) for the corrresponding input
        /// </summary>
        /// <param name="input">its value is between 1 and 3</param>
        public void GetAutoImage(int input)
        {
            // input is passed through without the inpMin..inpMax check used by
            // GetInpSettingRanges, so the 1 to 3 range in the summary is not enforced here.
            object[] p = { input };
            CmdEntry cmd = new CmdEntry(CmdName.InpAutoImage, CmdType.View, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        /// <summary>
        /// Set the Auto Image (On/Off) setting for the corrresponding input
        /// </summary>
        /// <param name="input">its value is between 1 and 3</param>
        /// <param name="aImage"></param>
        public void SetAutoImage(int input, int aImage)
        {
            // Parameter order matters: p[0] is the input and p[1] the Auto Image value. This
            // matches the input-first layout that GetAutoImage and QueryInpConfig use for the same
            // command name.
            object[] p = { input, aImage };
            CmdEntry cmd = new CmdEntry(CmdName.InpAutoImage, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        /// <summary>
        /// Execute Auto Image of the PSA
        /// </summary>
        public void ExecuteAutoImage()
        {
            // The only CmdType.Execute entry here; it carries no input number, unlike the View and
            // Set forms of InpAutoImage.
            CmdEntry cmd = new CmdEntry(CmdName.InpAutoImage, CmdType.Execute, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void GetScalerCardResolRate()
        {
            CmdEntry cmd = new CmdEntry(CmdName.ScalerCardResolRate, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void SetScalerCardResolRate(int resol, int rate)
        {
            // resol goes first and rate second in p, and both are queued unchecked.
            object[] p = { resol, rate };
            CmdEntry cmd = new CmdEntry(CmdName.ScalerCardResolRate, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void GetScalerCardOutpPolarity()
        {
            CmdEntry cmd = new CmdEntry(CmdName.ScalerCardOutpPolarity, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void SetScalerCardOutpPolarity(int outpPolarity)
        {
            object[] p = { outpPolarity };
            CmdEntry cmd = new CmdEntry(CmdName.ScalerCardOutpPolarity, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void GetScalerCardOutpSyncFormat()
        {
            CmdEntry cmd = new CmdEntry(CmdName.ScalerCardOutpSyncFormat, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void SetScalerCardOutpSyncFormat(int syncFormat)
        {
            object[] p = { syncFormat };
            CmdEntry cmd = new CmdEntry(CmdName.ScalerCardOutpSyncFormat, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void GetScalerCardAspectRatio()
        {
            CmdEntry cmd = new CmdEntry(CmdName.ScalerCardAspectRatio, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        /// <summary>
        /// ScalerCardAspectRatio and AspectRatio are separate command names, so this method and
        /// SetAspectRatio never produce the same entry.
        /// </summary>
        public void SetScalerCardAspectRatio(int aspectRatio)
        {
            object[] p = { aspectRatio };
            CmdEntry cmd = new CmdEntry(CmdName.ScalerCardAspectRatio, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void GetScalerCardDetail()
        {
            CmdEntry cmd = new CmdEntry(CmdName.ScalerCardDetail, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void SetScalerCardDetail(int detail)
        {
            object[] p = { detail };
            CmdEntry cmd = new CmdEntry(CmdName.ScalerCardDetail, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        /// <summary>
        /// ScalerCardTestPattern is a different command name from the TestPattern view queued by
        /// QueryAdvancedConfig.
        /// </summary>
        public void GetScalerCardTestPattern()
        {
            CmdEntry cmd = new CmdEntry(CmdName.ScalerCardTestPattern, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void SetScalerCardTestPattern(int testPattern)
        {
            object[] p = { testPattern };
            CmdEntry cmd = new CmdEntry(CmdName.ScalerCardTestPattern, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        /// <summary>
        /// QueryAdvancedConfig queues this same View only above a firmware threshold; calling it
        /// directly skips that check.
        /// </summary>
        public void GetAspectRatio()
        {
            CmdEntry cmd = new CmdEntry(CmdName.AspectRatio, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        public void SetAspectRatio(int aspectRatio)
        {
            object[] p = { aspectRatio };
            CmdEntry cmd = new CmdEntry(CmdName.AspectRatio, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        #endregion

        #region Image Control, Import Annotation, Text Font Control
        /// <summary>
        /// Copy the current image to the user gallery
        /// </summary>
        public void CaptureImage(string imageName)
        {
            // The image name is sent as given; null or empty names are not rejected before the
            // command is raised.
            object[] p = { imageName };
            CtrlCmdEventArgs ctrlCmdArgs = new CtrlCmdEventArgs(CmdName.ImageCapture, CmdType.Set, p, null,false);
            // The capture command goes out through OnControlCmdEvent first. Only then is
            // OnStopCheckConnectAliveEvent fired and the wait dialog opened with a delay argument
            // of 600000. Reordering these would show the dialog or stop the connection check
            // before the command is handed off.
            OnControlCmdEvent(ref ctrlCmdArgs);
            OnStopCheckConnectAliveEvent(this, new EventArgs());
            Globals.ShowWaitChildDialogDelay(this, "Capturing image, please wait ...", 600000);
        }

        /// <summary>
        /// Raised at once through OnControlCmdEvent like CaptureImage, but without stopping the
        /// connection check or showing a wait dialog.
        /// </summary>
        public void RecallImage(string imageName)
        {
            object[] p = { imageName };
            CtrlCmdEventArgs ctrlCmdArgs = new CtrlCmdEventArgs(CmdName.ImageRecall, CmdType.Set, p, null, false);
            OnControlCmdEvent(ref ctrlCmdArgs);
        }

        /// <summary>
        /// Same direct path as RecallImage, but with CmdName.ImageBkgrndRecall.
        /// </summary>
        public void RecallBkgrdImage(string imageName)
        {
            object[] p = { imageName };
            CtrlCmdEventArgs ctrlCmdArgs = new CtrlCmdEventArgs(CmdName.ImageBkgrndRecall, CmdType.Set, p, null, false);
            OnControlCmdEvent(ref ctrlCmdArgs);
        }

        private void BlankCurrentImage()
        {
            // Carries no parameters and goes straight out through OnControlCmdEvent, bypassing
            // psaCmds.
            CtrlCmdEventArgs ctrlCmdArgs = new CtrlCmdEventArgs(CmdName.ImageBlank, CmdType.Set, null, null, false);
            OnControlCmdEvent(ref ctrlCmdArgs);
        }

        /// <summary>
        /// QueryGlobalData queues the same CurrentImage View entry inline rather than calling this
        /// method.
        /// </summary>
        private void GetCurrentImage()
        {
            CmdEntry cmd = new CmdEntry(CmdName.CurrentImage, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        /// <summary>
        /// QueryGlobalData adds the same TextFont View only when IsAnnotator() is true; this method
        /// has no such check.
        /// </summary>
        private void GetTextFont()
        {
            CmdEntry cmd = new CmdEntry(CmdName.TextFont, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        /// <summary>
        /// The font name string is queued as given; null or empty values are not rejected here.
        /// </summary>
        public void SetTextFont(string fontName)
        {
            object[] p = { fontName };
            CmdEntry cmd = new CmdEntry(CmdName.TextFont, CmdType.Set, p, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }
        #endregion

        #region Query Methods
        /// <summary>
        /// Queues a single InfoRequest and uses EnableTimer(true), whereas the batch queries below
        /// switch timerQuery on directly.
        /// </summary>
        private void QueryInfoRequest()
        {
            CmdEntry cmd = null;
            cmd = new CmdEntry(CmdName.InfoRequest, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);
            EnableTimer(true);
        }

        /// <summary>
        /// Queues InfoRequest, then ViewUserPresets, and turns timerQuery on only if it is off. It
        /// never calls EnableTimer, so it depends on timerQuery alone to get the entries processed.
        /// </summary>
        private void QueryPerInputData()
        {
            CmdEntry cmd = null;

            cmd = new CmdEntry(CmdName.InfoRequest, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);

            cmd = new CmdEntry(CmdName.ViewUserPresets, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);

            // Setting Enabled only when it is false leaves an already running timer untouched.
            if (!timerQuery.Enabled)
            {
                timerQuery.Enabled = true;
            }
        }

        /// <summary>
        /// Queues the global views in a fixed order, with ShowDeviceFiles called between them:
        /// ExeMode, ViewInputPresets, then CurrentImage and, for annotator units, TextFont. It ends
        /// with EnableTimer(true).
        /// </summary>
        private void QueryGlobalData()
        {
            CmdEntry cmd = null;
            cmd = new CmdEntry(CmdName.ExeMode, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);

            cmd = new CmdEntry(CmdName.ViewInputPresets, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);

            // If timerQuery was running, it is paused for the duration of ShowDeviceFiles and
            // switched back on afterwards. If it was off, it stays off here, and ExeMode and
            // ViewInputPresets already sit in psaCmds while ShowDeviceFiles runs.
            if (timerQuery.Enabled == true)
            {
                timerQuery.Enabled = false;
                ShowDeviceFiles();
                timerQuery.Enabled = true;
            }
            else
            {
                ShowDeviceFiles();
            }

            // CurrentImage and the optional TextFont are added after ShowDeviceFiles returns, so
            // in psaCmds they follow ExeMode and ViewInputPresets.
            cmd = new CmdEntry(CmdName.CurrentImage, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);

            // TextFont is only asked for when IsAnnotator() is true; other units get no TextFont
            // entry from this batch.
            if (IsAnnotator() == true)
            {
                cmd = new CmdEntry(CmdName.TextFont, CmdType.View, null, null, CmdStatus.Ready);
                psaCmds.Add(cmd);
            }

            EnableTimer(true);
        }

        /// <summary>
        /// For each input from 1 to inpMax it queues InpVidType, InpAutoImage and FilmMode, with
        /// InpRealVidType right after InpVidType for input 3 only. With inpMax of 3 that is 3 + 1 +
        /// 3 + 3 = 10 entries. The loop starts at 1, not inpMin, and if inpMax is below 1 nothing
        /// is queued and only the timer step runs.
        /// </summary>
        private void QueryInpConfig()
        {
            CmdEntry cmd = null;
            object[] p = null;
            for (int input = 1; input <= inpMax; input++)
            {
                p = new object[] { input };
                cmd = new CmdEntry(CmdName.InpVidType, CmdType.View, p, null, CmdStatus.Ready);
                psaCmds.Add(cmd);

                // The extra InpRealVidType query is tied to the literal input number 3; if inpMax
                // is below 3 it is never queued.
                if (input == 3)
                {
                    // p is rebuilt with the same input value, so the InpAutoImage and FilmMode
                    // entries that follow still carry the current input number.
                    p = new object[] { input };
                    cmd = new CmdEntry(CmdName.InpRealVidType, CmdType.View, p, null, CmdStatus.Ready);
                    psaCmds.Add(cmd);
                }

                cmd = new CmdEntry(CmdName.InpAutoImage, CmdType.View, p, null, CmdStatus.Ready);
                psaCmds.Add(cmd);

                cmd = new CmdEntry(CmdName.FilmMode, CmdType.View, p, null, CmdStatus.Ready);
                psaCmds.Add(cmd);
            }

            if (!timerQuery.Enabled)
            {
                timerQuery.Enabled = true;
            }
        }

        /// <summary>
        /// Queues the setting ranges for selInput, waits defaultInterval, then uses psaData's
        /// stored DeviceInput to decide which further View entries to queue. If psaData is null
        /// nothing happens. If GetInput returns null, only the InpSettingRanges entry is queued and
        /// timerQuery is not touched.
        /// </summary>
        private void QueryInpSettings(int selInput)
        {
            CmdEntry cmd = null;
            if (psaData != null)
            {
                object[] p = { selInput };
                cmd = new CmdEntry(CmdName.InpSettingRanges, CmdType.View, p, null, CmdStatus.Ready);
                psaCmds.Add(cmd);

                // Thread.Sleep blocks the calling thread for defaultInterval; the flags read next
                // come from psaData as it stands after that pause.
                System.Threading.Thread.Sleep(defaultInterval);
                DeviceInput inp = psaData.GetInput(selInput);
                if (inp != null)
                {
                    // The settings display is first reset with blankValue. Fields the input does
                    // not support are then set to notAvailable instead of being queried, while
                    // supported fields stay blank until their replies are handled.
                    UpdateLsvInpSettings(blankValue);
                    // IsPixPhaseTotalPixel gates four queries as one group, PixelPhase,
                    // TotalPixel, HorzStart and VertStart, so they are either all queued or all
                    // marked notAvailable.
                    if (inp.IsPixPhaseTotalPixel == true)
                    {
                        //Pixel Phase
                        cmd = new CmdEntry(CmdName.PixelPhase, CmdType.View, null, null, CmdStatus.Ready);
                        psaCmds.Add(cmd);

                        //Total Pixel
                        cmd = new CmdEntry(CmdName.TotalPixel, CmdType.View, null, null, CmdStatus.Ready);
                        psaCmds.Add(cmd);

                        //Horz Start
                        cmd = new CmdEntry(CmdName.HorzStart, CmdType.View, null, null, CmdStatus.Ready);
                        psaCmds.Add(cmd);

                        //Vert Start
                        cmd = new CmdEntry(CmdName.VertStart, CmdType.View, null, null, CmdStatus.Ready);
                        psaCmds.Add(cmd);
                    }
                    else
                    {
                        UpdateLsvInpSettingItem(CmdName.PixelPhase, notAvailable);
                        UpdateLsvInpSettingItem(CmdName.TotalPixel, notAvailable);
                        UpdateLsvInpSettingItem(CmdName.HorzStart, notAvailable);
                        UpdateLsvInpSettingItem(CmdName.VertStart, notAvailable);
                    }

                    // ActivePixel and ActiveLine are gated together by IsActivePixelLine, in the
                    // same all-or-none way.
                    if (inp.IsActivePixelLine == true)
                    {
                        //Active Pixel and Active Line are present together
                        cmd = new CmdEntry(CmdName.ActivePixel, CmdType.View, null, null, CmdStatus.Ready);
                        psaCmds.Add(cmd);

                        cmd = new CmdEntry(CmdName.ActiveLine, CmdType.View, null, null, CmdStatus.Ready);
                        psaCmds.Add(cmd);
                    }
                    else
                    {
                        UpdateLsvInpSettingItem(CmdName.ActivePixel, notAvailable);
                        UpdateLsvInpSettingItem(CmdName.ActiveLine, notAvailable);
                    }

                    // Reached only when the stored input exists, so the timer is not switched on
                    // by this method for an unknown input.
                    if (!timerQuery.Enabled)
                    {
                        timerQuery.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Get input settings of the current input only
        /// </summary>
        private void QueryInpSettings()
        {
            CmdEntry cmd = null;
            if (psaData != null)
            {
                // The input comes from psaData.InputSelect at call time. Apart from that, this
                // matches QueryInpSettings(int), except that ActivePixel and ActiveLine are queued
                // before the pixel phase group rather than after it.
                int selInput = psaData.InputSelect;
                object[] p = { selInput };
                cmd = new CmdEntry(CmdName.InpSettingRanges, CmdType.View, p, null, CmdStatus.Ready);
                psaCmds.Add(cmd);

                // Same pause as in the overload: the calling thread blocks for defaultInterval
                // before the stored input is read.
                System.Threading.Thread.Sleep(defaultInterval);
                DeviceInput inp = psaData.GetInput(selInput);
                if (inp != null)
                {
                    UpdateLsvInpSettings(blankValue);
                    if (inp.IsActivePixelLine == true)
                    {
                        //Active Pixel and Active Line are present together
                        cmd = new CmdEntry(CmdName.ActivePixel, CmdType.View, null, null, CmdStatus.Ready);
                        psaCmds.Add(cmd);

                        cmd = new CmdEntry(CmdName.ActiveLine, CmdType.View, null, null, CmdStatus.Ready);
                        psaCmds.Add(cmd);
                    }
                    else
                    {
                        UpdateLsvInpSettingItem(CmdName.ActivePixel, notAvailable);
                        UpdateLsvInpSettingItem(CmdName.ActiveLine, notAvailable);
                    }

                    if (inp.IsPixPhaseTotalPixel == true)
                    {
                        //Pixel Phase
                        cmd = new CmdEntry(CmdName.PixelPhase, CmdType.View, null, null, CmdStatus.Ready);
                        psaCmds.Add(cmd);

                        //Total Pixel
                        cmd = new CmdEntry(CmdName.TotalPixel, CmdType.View, null, null, CmdStatus.Ready);
                        psaCmds.Add(cmd);

                        //Horz Start
                        cmd = new CmdEntry(CmdName.HorzStart, CmdType.View, null, null, CmdStatus.Ready);
                        psaCmds.Add(cmd);

                        // Vert Start
                        cmd = new CmdEntry(CmdName.VertStart, CmdType.View, null, null, CmdStatus.Ready);
                        psaCmds.Add(cmd);
                    }
                    else
                    {
                        UpdateLsvInpSettingItem(CmdName.PixelPhase, notAvailable);
                        UpdateLsvInpSettingItem(CmdName.TotalPixel, notAvailable);
                        UpdateLsvInpSettingItem(CmdName.HorzStart, notAvailable);
                        UpdateLsvInpSettingItem(CmdName.VertStart, notAvailable);
                    }

                    if (!timerQuery.Enabled)
                    {
                        timerQuery.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// The call order sets the order in psaCmds: user presets first, then the setting ranges
        /// and per-input settings for selInput, then the ten image-control views. QueryInpSettings
        /// also blocks for defaultInterval partway through.
        /// </summary>
        private void QueryInpDependentData(int selInput)
        {
            // ViewUserPresets is called without an input, so the presets request does not depend
            // on selInput.
            ViewUserPresets();
            QueryInpSettings(selInput);
            QueryImageControls();
        }

        /// <summary>
        /// Queues four output views without parameters, in the order ResolRate, EDIDEmulation,
        /// OutpSyncFormat, OutpPolarity, then starts timerQuery if it is off.
        /// </summary>
        private void QueryOutpConfig()
        {
            CmdEntry cmd = null;

            cmd = new CmdEntry(CmdName.ResolRate, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);

            cmd = new CmdEntry(CmdName.EDIDEmulation, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);

            cmd = new CmdEntry(CmdName.OutpSyncFormat, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);

            cmd = new CmdEntry(CmdName.OutpPolarity, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);

            if (!timerQuery.Enabled)
            {
                timerQuery.Enabled = true;
            }
        }

        /// <summary>
        /// Six views are always queued. AspectRatio is added only when FirmwareVersion reaches a
        /// threshold that depends on IsAnnotator(): 2.05 for annotator units and 1.05 otherwise.
        /// For example, a non-annotator at 1.05 gets it, while an annotator at 1.50 does not.
        /// </summary>
        private void QueryAdvancedConfig()
        {
            CmdEntry cmd = null;
            cmd = new CmdEntry(CmdName.TestPattern, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);

            cmd = new CmdEntry(CmdName.Freeze, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);

            cmd = new CmdEntry(CmdName.RgbDelay, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);

            cmd = new CmdEntry(CmdName.AutoMemory, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);

            cmd = new CmdEntry(CmdName.SwitchEffect, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);

            cmd = new CmdEntry(CmdName.MtpPrePeaking, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);

            if (IsAnnotator() == true)
            {
                // The comparison is numeric, so 2.1 passes and 2.04 fails; at exactly 2.05 the
                // entry is queued.
                if (FirmwareVersion >= 2.05)
                {
                    cmd = new CmdEntry(CmdName.AspectRatio, CmdType.View, null, null, CmdStatus.Ready);
                    psaCmds.Add(cmd);
                }
            }
            else
            {
                if (FirmwareVersion >= 1.05)
                {
                    cmd = new CmdEntry(CmdName.AspectRatio, CmdType.View, null, null, CmdStatus.Ready);
                    psaCmds.Add(cmd);
                }
            }

            if (!timerQuery.Enabled)
            {
                timerQuery.Enabled = true;
            }
        }

        /// <summary>
        /// Queues ten View entries in order, Color, Tint, Contrast, Brightness, Detail, the two
        /// positions, the two sizes and Zoom. Unlike QueryInpSettings, it has no psaData or input
        /// check, so it always queues all ten.
        /// </summary>
        private void QueryImageControls()
        {
            CmdEntry cmd = null;
            cmd = new CmdEntry(CmdName.Color, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);

            cmd = new CmdEntry(CmdName.Tint, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);

            cmd = new CmdEntry(CmdName.Contrast, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);

            cmd = new CmdEntry(CmdName.Brightness, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);

            cmd = new CmdEntry(CmdName.Detail, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);

            cmd = new CmdEntry(CmdName.HorzPosition, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);

            cmd = new CmdEntry(CmdName.VertPosition, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);

            cmd = new CmdEntry(CmdName.HorzSize, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);

            cmd = new CmdEntry(CmdName.VertSize, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);

            cmd = new CmdEntry(CmdName.Zoom, CmdType.View, null, null, CmdStatus.Ready);
            psaCmds.Add(cmd);

            // As in the other batch queries, a timer that is already running is left as it is; the
            // new entries simply follow whatever was already waiting in psaCmds.
            if (!timerQuery.Enabled)
            {
                timerQuery.Enabled = true;
            }
        }
        #endregion
    }
}
