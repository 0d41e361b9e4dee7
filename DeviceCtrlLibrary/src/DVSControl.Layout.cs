/*
 * Computes and applies the geometry of a DVS device control's output view: per-resolution size and
 * position limits, the output screen size and scale used by the viewport, and the vertical layout
 * of the control's group boxes. CreateViewPorts wires up the viewport once, with btnOutput and
 * btnPipWindow as its two movable controls. When one of them is moved or resized,
 * ScreenUpdateProgram reads the new geometry, writes the changed values into the image-control
 * list view and the selected input's data in mDVS304Data, then raises one Set command per changed
 * value through SendPosSizeCommand. UpdateViewPort goes the other way, pushing stored input
 * geometry back into the viewport, while globalResSize and globalResScale hold the current output
 * size and scale shared by CreateViewPorts and GetResolutionSizeAndScale.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace DeviceCtrlLibrary
{
    public partial class DVSControl : DeviceControl
    {
        /// <summary>
        /// Returns a two-element list, minimum then maximum window size, for the PIP window at the
        /// given output resolution. It returns null when mDVS304Data is null, when PipMode is not a
        /// valid input, or when an exception is thrown. The minimum is always 0 by 0 here and only
        /// the maximum depends on the resolution, e.g. 17 gives [(0,0), (1280,720)].
        /// </summary>
        public List<Size> GetSizeLimitsForPipMode(int resolution)
        {
            List<Size> sizeLimits = null;

            try
            {
                int nMaxWidth = 0;
                int nMaxHeight = 0;
                int nMinWidth = 0;
                int nMinHeight = 0;

                if (mDVS304Data != null &&
                    IsValidInput(mDVS304Data.PipMode))
                {
                    int inputNumber = mDVS304Data.PipMode;

                    // && binds tighter than ||, so this reads as 1 to 14, or 20 to 22, or 24.
                    // These values take their maximum size from the name of the matching
                    // Resolution enum member, and every other value uses the fixed sizes in the
                    // switch below.
                    if (resolution >= 1 &&
                        resolution <= 14 ||
                        resolution >= 20 &&
                        resolution <= 22 ||
                        resolution == 24)
                    {
                        // Enum.GetName returns null for a value with no named member. The Remove
                        // call then throws, and the catch below turns that into a null result.
                        string resName = Enum.GetName(typeof(Resolution), resolution);

                        // Drops the first character of the name and splits the rest on 'x', so a
                        // name made of one prefix character followed by WIDTHxHEIGHT yields the
                        // two numbers; a hypothetical name Q800x600 would give 800 and 600. A part
                        // that does not parse as an integer leaves that dimension at 0, and a name
                        // that splits into anything other than two parts leaves both at 0.
                        resName = resName.Remove(0, 1);

                        string[] resArray = resName.Split('x');
                        if (resArray.Length == 2)
                        {
                            int nSize = -1;
                            //first is width
                            if (int.TryParse(resArray[0], out nSize))
                            {
                                nMaxWidth = nSize;
                            }

                            if (int.TryParse(resArray[1], out nSize))
                            {
                                nMaxHeight = nSize;
                            }
                        }
                    }
                    else
                    {
                        // Resolutions 15 to 19 and 23 have fixed maximums. Any other value,
                        // including 0 or negatives, falls to the default of 1600 by 1200.
                        switch (resolution)
                        {
                            case 15:
                                nMaxWidth = 720;
                                nMaxHeight = 483;
                                break;
                            case 16:
                                nMaxWidth = 720;
                                nMaxHeight = 576;
                                break;
                            case 17:
                                nMaxWidth = 1280;
                                nMaxHeight = 720;
                                break;
                            case 18:
                                nMaxWidth = 1920;
                                nMaxHeight = 540;
                                break;
                            case 19:
                            case 23:
                                nMaxWidth = 1920;
                                nMaxHeight = 1080;
                                break;
                            default:
                                nMaxWidth = 1600;
                                nMaxHeight = 1200;
                                break;
                        }
                    }

                    // Callers index the list as [0] for the minimum and [1] for the maximum, so
                    // that order has to be kept.
                    sizeLimits = new List<Size>(); 
                    if (sizeLimits != null)
                    {
                        sizeLimits.Add(new Size(nMinWidth, nMinHeight));
                        sizeLimits.Add(new Size(nMaxWidth, nMaxHeight));
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure yields null rather than a partly filled list, so callers must
                // null-check before indexing [0] and [1].
                sizeLimits = null;
                LogException(ex.Message, MethodInfo.GetCurrentMethod().Name);
            }

            return sizeLimits;
        }

        /// <summary>
        /// Returns the minimum and maximum size, in that order, for the main video window at the
        /// given output resolution. It returns null when mDVS304Data is null, when VidInputSelect
        /// is not a valid input, or when an exception occurs. Unlike the PIP version, every value
        /// comes from the table below and the minimums are non-zero, e.g. resolution 4 gives
        /// [(150,342), (2044,1344)].
        /// </summary>
        public List<Size> GetSizeLimitsForVidMode(int resolution)
        {
            List<Size> sizeLimits = null;

            try
            {
                int nMaxWidth = 0;
                int nMaxHeight = 0;
                int nMinWidth = 0;
                int nMinHeight = 0;

                if (mDVS304Data != null &&
                    IsValidInput(mDVS304Data.VidInputSelect))
                {
                    int inputNumber = mDVS304Data.VidInputSelect;
                    
                    // Resolution 14 is the only value with a minimum width of 0; every other
                    // value, including unlisted ones, gets 150. So 14 yields [(0,450),
                    // (1869,2100)].
                    nMinWidth = resolution == 14 ? 0 : 150;

                    // Each case sets the maximum width and both heights, and several resolutions
                    // share identical limits. Because every case ends in break, the order of the
                    // cases has no effect.
                    switch (resolution)
                    {
                        case 1:
                            nMaxWidth = 1280;
                            nMaxHeight = 840;
                            nMinHeight = 270;
                            break;
                        case 2:
                            nMaxWidth = 1600;
                            nMinHeight = 300;
                            nMaxHeight = 1050;
                            break;
                        case 3:
                            nMaxWidth = 1704;
                            nMinHeight = 150;
                            nMaxHeight = 960;
                            break;
                        case 4:
                            nMaxWidth = 2044;
                            nMinHeight = 342;
                            nMaxHeight = 1344;
                            break;
                        case 5:
                            nMaxWidth = 2044;
                            nMinHeight = 362;
                            nMaxHeight = 1491;
                            break;
                        case 6:
                            nMaxWidth = 2044;
                            nMinHeight = 400;
                            nMaxHeight = 1791;
                            break;
                        case 7:
                            nMaxWidth = 2044;
                            nMinHeight = 150;
                            nMaxHeight = 1536;
                            break;
                        case 8:
                            nMaxWidth = 2044;
                            nMinHeight = 406;
                            nMaxHeight = 1792;
                            break;
                        case 9:
                            nMaxWidth = 2044;
                            nMinHeight = 150;
                            nMaxHeight = 1530;
                            break;
                        case 11:
                            nMaxWidth = 2044;
                            nMinHeight = 150;
                            nMaxHeight = 1536;
                            break;
                        case 10:
                            nMaxWidth = 2044;
                            nMinHeight = 406;
                            nMaxHeight = 1792;
                            break;
                        case 12:
                            nMaxWidth = 2044;
                            nMinHeight = 150;
                            nMaxHeight = 1536;
                            break;
                        case 13:
                            nMaxWidth = 2044;
                            nMinHeight = 413;
                            nMaxHeight = 1837;
                            break;
                        case 14:
                            nMaxWidth = 1869;
                            nMinHeight = 450;
                            nMaxHeight = 2100;
                            break;
                        case 15:
                            nMaxWidth = 1440;
                            nMinHeight = 271;
                            nMaxHeight = 845;
                            break;
                        case 16:
                            nMaxWidth = 1440;
                            nMinHeight = 294;
                            nMaxHeight = 1008;
                            break;
                        case 17:
                            nMaxWidth = 2044;
                            nMinHeight = 150;
                            nMaxHeight = 1440;
                            break;
                        case 18:
                            nMaxWidth = 2044;
                            nMinHeight = 150;
                            nMaxHeight = 1080;
                            break;
                        case 19:
                        case 23:
                            nMaxWidth = 2044;
                            nMinHeight = 150;
                            nMaxHeight = 2044;
                            break;
                        case 20:
                            nMaxWidth = 2044;
                            nMinHeight = 413;
                            nMaxHeight = 1837;
                            break;
                        case 21:
                            nMaxWidth = 1869;
                            nMinHeight = 450;
                            nMaxHeight = 2100;
                            break;
                        case 22:
                            nMaxWidth = 2044;
                            nMinHeight = 150;
                            nMaxHeight = 1536;
                            break;
                        case 24:
                            nMaxWidth = 2044;
                            nMinHeight = 150;
                            nMaxHeight = 2044;
                            break;
                        // Unlisted resolutions fall back to a minimum of 150 by 150 and a maximum
                        // of 1600 by 1200.
                        default:
                            nMaxWidth = 1600;
                            nMinHeight = 150;
                            nMaxHeight = 1200;
                            break;
                    }

                    sizeLimits = new List<Size>();
                    if (sizeLimits != null)
                    {
                        sizeLimits.Add(new Size(nMinWidth, nMinHeight));
                        sizeLimits.Add(new Size(nMaxWidth, nMaxHeight));
                    }
                }
            }
            catch (Exception ex)
            {
                sizeLimits = null;
                LogException(ex.Message, MethodInfo.GetCurrentMethod().Name);
            }

            return sizeLimits;


        }

        /// <summary>
        /// Picks which viewport button stands for the window being edited. The PIP button wins when
        /// PipMode names a valid input; otherwise the output button is used when VidInputSelect
        /// does. The result is null when neither is valid or when mDVS304Data is null.
        /// </summary>
        private Button SelectedViewportOutputWindow{
            get{
                if (mDVS304Data != null)
                {
                    if (IsValidInput(mDVS304Data.PipMode))
                    {
                        return btnPipWindow;
                    }
                    else if (IsValidInput(mDVS304Data.VidInputSelect))
                    {
                        return btnOutput;
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Sets the selected input's position range to 0 through the output width and height for
        /// the given resolution, then pushes both ranges into the image-control list view so its
        /// editors match. The size comes from the same enum-name parsing as the PIP limits, with
        /// its own fixed table for the other values, e.g. 17 gives a horizontal range of 0 to 1280
        /// and a vertical range of 0 to 720. Exceptions are only logged.
        /// </summary>
        public void SetPosLimits(int resolution)
        {
            try
            {
                int width = 0;
                int height = 0;

                if (resolution >= 1 &&
                    resolution <= 14 ||
                    resolution >= 20 &&
                    resolution <= 22 ||
                    resolution == 24)
                {
                    // Uses the same enum-name parsing as GetSizeLimitsForPipMode. An undefined
                    // value throws here, so the input's limits and the list view ranges stay as
                    // they were.
                    string resName = Enum.GetName(typeof(Resolution), resolution);

                    resName = resName.Remove(0, 1);

                    string[] resArray = resName.Split('x');
                    if (resArray.Length == 2)
                    {
                        int size = -1;
                        //first is width
                        if (int.TryParse(resArray[0], out size))
                        {
                            width = size;
                        }

                        if (int.TryParse(resArray[1], out size))
                        {
                            height = size;
                        }
                    }
                }
                else
                {
                    // Here 18 shares the 1920 by 1080 size with 19 and 23, and 15 is 720 by 480.
                    // Unlisted values default to 800 by 600.
                    switch (resolution)
                    {
                        case 15:
                            width = 720;
                            height = 480;
                            break;
                        case 16:
                            width = 720;
                            height = 576;
                            break;
                        case 17:
                            width = 1280;
                            height = 720;
                            break;
                        case 18:
                        case 19:
                        case 23:
                            width = 1920;
                            height = 1080;
                            break;
                        default:
                            width = 800;
                            height = 600;
                            break;
                    }
                }

                // Nothing is changed when mDVS304Data or its selected input is null. The data
                // model is written first, and the list view ranges are then read back from
                // SelectedInput, so the two agree.
                if (mDVS304Data != null && mDVS304Data.SelectedInput != null)
                {
                    mDVS304Data.SelectedInput.MinHorzPosition = 0;
                    mDVS304Data.SelectedInput.MinVertPosition = 0;
                    mDVS304Data.SelectedInput.MaxHorzPosition = width;
                    mDVS304Data.SelectedInput.MaxVertPosition = height;

                    UpdateLsvImageCtrlsRange(CmdName.HorzPosition, mDVS304Data.SelectedInput.MinHorzPosition,
                        mDVS304Data.SelectedInput.MaxHorzPosition);

                    UpdateLsvImageCtrlsRange(CmdName.VertPosition, mDVS304Data.SelectedInput.MinVertPosition,
                        mDVS304Data.SelectedInput.MaxVertPosition);

                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sets up the output viewport: adds it to the tab control, gives it screenOutput as its
        /// surface, hooks the selection and screen-update callbacks, and registers the two movable
        /// windows. ViewPortReset is called only after every setting is assigned. BringToFront then
        /// raises the viewport to the top of the tab control's z-order.
        /// </summary>
        public void CreateViewPorts()
        {
            try
            {
                tabControl.Controls.Add(viewPort);
                viewPort.settings.viewPort = screenOutput;
                viewPort.settings.SelectedControlMethod = new SelectedControlDelegate(SelectedControlProgram);
                viewPort.settings.ScreenUpdateMethod = new ScreenUpdateDelegate(ScreenUpdateProgram);
                // Index 0 is btnOutput and index 1 is btnPipWindow, both read-only with their text
                // shown. The text of the control reported back by the viewport is what
                // ScreenUpdateProgram parses for position and size.
                viewPort.settings.controls = new Controls[] { new Controls(), new Controls() };
                viewPort.settings.controls[0].control = btnOutput;
                viewPort.settings.controls[0].readOnly = true;
                viewPort.settings.controls[0].showText = true;
                viewPort.settings.controls[1].control = btnPipWindow;
                viewPort.settings.controls[1].readOnly = true;
                viewPort.settings.controls[1].showText = true;
                // Starts from the shared globalResSize with scale 1. GetResolutionSizeAndScale
                // later replaces both through ResetViewPorts.
                viewPort.settings.screenRes = new Point(globalResSize.X, globalResSize.Y);
                viewPort.settings.screenScale = 1;
                viewPort.ViewPortReset();
                viewPort.BringToFront();
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Called by the viewport when a control is selected. It immediately drops the selection,
        /// so this path never leaves a control selected, and the control argument is not used.
        /// </summary>
        private void SelectedControlProgram(Control cont)
        {
            viewPort.DropSelection();
        }

        /// <summary>
        /// Called by the viewport with a moved or resized control and its new rectangle. Values
        /// parsed from the control's text take priority, and any missing one is taken from the
        /// rectangle, so after the fallbacks all four values are set. Each value that passes its
        /// range check and differs from the list view's current value is written to the list view,
        /// then to the selected input's data, and is finally sent as a Set command.
        /// </summary>
        private void ScreenUpdateProgram(Control cont, Rectangle rect)
        {
            try
            {
                string contText = cont.Text;
                PosAndSize posSize = new PosAndSize();
                GetPosAndSizeFromControlText(contText, posSize);

                //if all the controls arent included. then take it from the 
                //rectlement given to us.
                if(!posSize.nHPos.HasValue)
                    posSize.nHPos = rect.X;

                if(!posSize.nVPos.HasValue)
                    posSize.nVPos = rect.Y;

                if(!posSize.nHSize.HasValue)
                    posSize.nHSize = rect.Width;

                if(!posSize.nVSize.HasValue)
                    posSize.nVSize = rect.Height;

                // These flags record which of the four values actually changed. They decide the
                // data-model writes, which keys go into the hashtable, and therefore which
                // commands are raised.
                bool hPosUpdate = false;
                bool vPosUpdate = false;
                bool hSizeUpdate = false;
                bool vSizeUpdate = false;

                if (posSize.nHPos != null && posSize.nHPos.HasValue &&
                    IsValidHorizPos(posSize.nHPos.Value))
                {
                    // Comparing with the list view's current value first means a drag that ends on
                    // the same value sends nothing. An out-of-range value is skipped entirely and
                    // never reaches the device.
                    if (GetLsvImageItemCurrentValue(CmdName.HorzPosition) != posSize.nHPos.Value)
                    {
                        UpdateLsvImageItem(CmdName.HorzPosition, posSize.nHPos.Value);
                        hPosUpdate = true;
                    }
                }

                if (posSize.nVPos != null && posSize.nVPos.HasValue &&
                    IsValidVertPos(posSize.nVPos.Value))
                {
                    if (GetLsvImageItemCurrentValue(CmdName.VertPosition) != posSize.nVPos.Value)
                    {
                        UpdateLsvImageItem(CmdName.VertPosition, posSize.nVPos.Value);
                        vPosUpdate = true;
                    }
                }

                if (posSize.nHSize != null && posSize.nHSize.HasValue &&
                    IsValidHorizSize(posSize.nHSize.Value))
                {
                    if (GetLsvImageItemCurrentValue(CmdName.HorzSize) != posSize.nHSize.Value)
                    {
                        UpdateLsvImageItem(CmdName.HorzSize, posSize.nHSize.Value);
                        hSizeUpdate = true;
                    }
                }

                if (posSize.nVSize != null && posSize.nVSize.HasValue &&
                    IsValidVertSize(posSize.nVSize.Value))
                {
                    if (GetLsvImageItemCurrentValue(CmdName.VertSize) != posSize.nVSize.Value)
                    {
                        UpdateLsvImageItem(CmdName.VertSize, posSize.nVSize.Value);
                        vSizeUpdate = true;
                    }
                }

                // The data model is written only for the two registered buttons, and only when the
                // selected input number is valid and resolves to an input. The list view above has
                // already been updated either way.
                if (mDVS304Data != null)
                {
                    int nInput = mDVS304Data.SelectedInputNumber;

                    if ((cont.Equals(btnOutput) || cont.Equals(btnPipWindow)) &&
                        IsValidInput(nInput) &&
                        mDVS304Data.GetInput(nInput) != null)
                    {
                        if (hPosUpdate)
                            mDVS304Data.GetInput(nInput).HorzPosition = posSize.nHPos.Value;

                        if (vPosUpdate)
                            mDVS304Data.GetInput(nInput).VertPosition = posSize.nVPos.Value;

                        if (hSizeUpdate)
                            mDVS304Data.GetInput(nInput).HorzSize = posSize.nHSize.Value;

                        if (vSizeUpdate)
                            mDVS304Data.GetInput(nInput).VertSize = posSize.nVSize.Value;
                    }
                }

                // Only changed values get a key, so SendPosSizeCommand raises exactly one command
                // per changed value. For example, moving a window without resizing it adds just
                // the two position keys.
                Hashtable hashElement = new Hashtable();
                if (hashElement != null)
                {
                    if (hPosUpdate)
                        hashElement.Add("hPosUpdated", hPosUpdate);

                    if (vPosUpdate)
                        hashElement.Add("vPosUpdated", vPosUpdate);

                    if (hSizeUpdate)
                        hashElement.Add("hSizeUpdated", hSizeUpdate);

                    if (vSizeUpdate)
                        hashElement.Add("vSizeUpdated", vSizeUpdate);

                    // The rectangle is built from all four values, which are always set after the
                    // fallbacks, but only the flagged components are sent. The call is
                    // non-blocking.
                    if (hashElement.Count > 0)
                    {
                        Rectangle newRect = new Rectangle(posSize.nHPos.Value, posSize.nVPos.Value,
                            posSize.nHSize.Value, posSize.nVSize.Value);
                        SendPosSizeCommand(newRect, hashElement, false);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Fills posSize from a two-line control text. On the first line, the numbers after the
        /// first ':' and after the first ',' are the horizontal and vertical position; the same
        /// pattern on the line after the first carriage return gives the horizontal and vertical
        /// size. Fields whose text does not parse are left untouched so the caller can fall back to
        /// other values, and nothing happens on a null or empty string or a null posSize.
        /// </summary>
        public static void GetPosAndSizeFromControlText(string str, PosAndSize posSize)
        {
            try
            {
                if (string.IsNullOrEmpty(str) ||
                    posSize == null)
                    return;

                // Trace for a text such as "Pos: 10, 20\r\nSize: 300, 200\r". The first ':' and
                // ',' frame " 10", giving nHPos 10, and the text after the ',' up to '\r' gives
                // nVPos 20. The rest, "\nSize: 300, 200\r", gives nHSize 300 and, between its ','
                // and '\r', nVSize 200. Trim removes the spaces and the leading newline.
                int nIndex1 = str.IndexOf(':');
                int nIndex2 = str.IndexOf(',');

                // If either ':' or ',' is missing, nothing is parsed. A ',' that comes before the
                // ':' makes the substring length negative; the exception is caught below, and any
                // fields already filled stay set.
                if (nIndex1 >= 0 && nIndex2 >= 0)
                {
                    int nNumber;
                    if (int.TryParse(str.Substring(nIndex1 + 1, nIndex2 - nIndex1 - 1).Trim(), out nNumber))
                    {
                        posSize.nHPos = nNumber;
                    }

                    // From here on str holds only the text after the first ',', so every later
                    // index is relative to it.
                    str = str.Substring(nIndex2 + 1);
                        
                    int nIndex3 = str.IndexOf("\r");
                    if (nIndex3 >= 0)
                    {
                        if (int.TryParse(str.Substring(0, nIndex3).Trim(), out nNumber))
                        {
                            posSize.nVPos = nNumber;
                        }

                        str = str.Substring(nIndex3 + 1);

                        // The size pair needs the remaining text to have its own ':' and ',' and a
                        // following carriage return. Without that final carriage return only
                        // nHSize is filled.
                        nIndex1 = str.IndexOf(':');
                        nIndex2 = str.IndexOf(',');
                        if (nIndex1 >= 0 && nIndex2 >= 0)
                        {
                            if (int.TryParse(str.Substring(nIndex1 + 1, nIndex2 - nIndex1 - 1).Trim(), out nNumber))
                            {
                                posSize.nHSize = nNumber;
                            }

                            nIndex3 = str.IndexOf("\r");
                            if (nIndex3 >= 0)
                            {
                                if (int.TryParse(str.Substring(nIndex2 + 1, nIndex3 - nIndex2 - 1).Trim(), out nNumber))
                                {
                                    posSize.nVSize = nNumber;
                                }

                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Failures go to the console rather than to LogException. posSize keeps whatever
                // was parsed before the failure.
                Console.WriteLine(ex.Message + " ocured in " + MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Raises one Set command for each component whose key is present with the value true. The
        /// order is horizontal position, vertical position, horizontal size, vertical size, and
        /// each value comes from the matching rectangle member. Missing keys are skipped, and
        /// bBlock is passed unchanged to every event.
        /// </summary>
        private void SendPosSizeCommand(Rectangle rect, Hashtable elementHash, bool bBlock)
        {
            try
            {
                CmdType eType = CmdType.Set;

                if (elementHash.ContainsKey("hPosUpdated") && (bool)elementHash["hPosUpdated"] == true)
                {
                    object[] obj = new object[] { rect.X };
                    RaiseOnCtrlCmdEvent(CmdName.HorzPosition, eType, obj, bBlock, false);
                }

                if (elementHash.ContainsKey("vPosUpdated") && (bool)elementHash["vPosUpdated"] == true)
                {
                    object[] obj = new object[] { rect.Y };
                    RaiseOnCtrlCmdEvent(CmdName.VertPosition, eType, obj, bBlock, false);
                }

                if (elementHash.ContainsKey("hSizeUpdated") && (bool)elementHash["hSizeUpdated"] == true)
                {
                    object[] obj = new object[] { rect.Width };
                    RaiseOnCtrlCmdEvent(CmdName.HorzSize, eType, obj, bBlock, false);

                }

                if (elementHash.ContainsKey("vSizeUpdated") && (bool)elementHash["vSizeUpdated"] == true)
                {
                    object[] obj = new object[] { rect.Height };
                    RaiseOnCtrlCmdEvent(CmdName.VertSize, eType, obj, bBlock, false);
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Updates the shared output size and scale for a resolution, then resets and relocates the
        /// viewports to match. A resolution missing from DicOutputResolution changes nothing.
        /// </summary>
        public void GetResolutionSizeAndScale(int resolution)
        {
            try
            {
                //initialize to default size to protect against resolution that doesnt exist.
                Point size = new Point(globalResSize.X, globalResSize.Y);
                int resScale = globalResScale;

                // An entry with a zero width or height means the size is taken instead from the
                // input selected by VidInputSelect. For example, an input sized 1280 by 720 gives
                // scale 4.
                if (DicOutputResolution.ContainsKey(resolution))
                {
                    if (DicOutputResolution[resolution].Width != 0 &&
                        DicOutputResolution[resolution].Height != 0)
                    {
                        size.X = DicOutputResolution[resolution].Width;
                        size.Y = DicOutputResolution[resolution].Height;
                    }
                    else
                    {
                        // This path needs mDVS304Data and the selected input to exist. If either
                        // is null, the exception is logged and the globals keep their old values,
                        // because they are only assigned afterwards.
                        size.X = mDVS304Data.GetInput(mDVS304Data.VidInputSelect).HorzSize;
                        size.Y = mDVS304Data.GetInput(mDVS304Data.VidInputSelect).VertSize;
                    }

                    // The globals are written only after both size and scale are known. The
                    // viewports are reset with them before being relocated.
                    resScale = GetResScale(size.X, size.Y);
                    globalResSize.X = size.X;
                    globalResSize.Y = size.Y;
                    globalResScale = resScale;

                    ResetViewPorts(globalResSize, globalResScale);
                    RelocateViewPorts();
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Returns a whole-number display scale for a screen size. Each dimension is divided by a
        /// 360 by 240 base, 0.6 is added, and the larger ratio is rounded. For 1280 by 720, 3.56 +
        /// 0.6 = 4.16 beats 3.0 + 0.6 = 3.6, giving 4; 720 by 480 gives 2.6 on both, so 3; 1920 by
        /// 1080 gives 5.93 against 5.1, so 6; and 0 by 0 gives 1.
        /// </summary>
        public static int GetResScale(int nWidth, int nHeight)
        {
            int resScale = 0;
            try
            {
                double dwidthScale = ((double)nWidth / (double)360) + 0.6;
                double dheightScale = ((double)nHeight / (double)240) + 0.6;

                // Math.Round rounds half to even, so a ratio landing exactly on .5 goes to the
                // even neighbour.
                resScale = (int)Math.Round(Math.Max(dwidthScale, dheightScale));
            }
            catch (Exception ex)
            {
                Console.WriteLine( ex.Message + "\nMethod is : " + MethodInfo.GetCurrentMethod().Name);
            }

            return resScale;
        }

        /// <summary>
        /// Restores the original layout. grpIOControl gets both coordinates and its height back,
        /// the other groups get only their Y, and the list views get their original heights.
        /// Restoring grpIOControl's height matters because AdjustDVSControlSize reduces it relative
        /// to its current value for resolution 16.
        /// </summary>
        private void SetControlsToOriginalLocation()
        {
            grpIOControl.Location = new Point(GRP_IO_CONTROL_ORIG_X, GRPS_IO_IMG_VOLUME_ORIG_Y);
            grpIOControl.Height = GRP_IO_CONTROL_ORIG_HEIGHT;
            grpImgControls.Location = new Point(grpImgControls.Location.X, GRPS_IO_IMG_VOLUME_ORIG_Y);
            grpAVMute.Location = new Point(grpAVMute.Location.X, GRP_AVMUTE_ORIG_Y);
            groupBoxVolume.Location = new Point(groupBoxVolume.Location.X, GRPS_IO_IMG_VOLUME_ORIG_Y);
            groupBoxPicture.Location = new Point(groupBoxPicture.Location.X, GRP_PICTURE_ORIG_Y);
            groupBoxPicture.Height = GRP_PICTURE_ORIG_HEIGHT;
            lsvImageControls.Height = LSV_IMG_CTRLS_ORIG_HEIGHT;
            lsvInpSettings.Height = LSV_INPUT_SETTINGS_ORIG_HEIGHT;
            lsvImageZoomPan.Height = LSV_ZOOM_PAN_ORIG_HEIGHT;
            grpUserPresets.Location = new Point(grpUserPresets.Location.X, GRP_USER_PRESETS_ORIG_Y);
            groupBoxInp4Presets.Location = new Point(groupBoxInp4Presets.Location.X, GRP_INPUT4_PRESETS_ORIG_Y);
            lblOutputView.Text = "Output View";

        }

        /// <summary>
        /// Moves the upper group boxes down, shrinks the list views and the picture group, and
        /// grows the whole control by an offset that depends on nResolution: 15 for 19, 55 for 23,
        /// 37 for 16, 30 for NO_DVS304_OUTPUT and 10 for anything else. Apart from one height noted
        /// below, every value is set from the original-layout constants, so repeated calls give the
        /// same result. The preset groups are then placed from the first output's Resol in
        /// mDVS304Data, which need not equal nResolution.
        /// </summary>
        private void AdjustDVSControlSize(int nResolution)
        {
            if (nResolution == 19)
            {
                grpIOControl.Location = new Point(grpIOControl.Location.X, GRPS_IO_IMG_VOLUME_ORIG_Y + 15);
                grpImgControls.Location = new Point(grpImgControls.Location.X, GRPS_IO_IMG_VOLUME_ORIG_Y + 15);
                grpAVMute.Location = new Point(grpAVMute.Location.X, GRP_AVMUTE_ORIG_Y + 15);
                groupBoxVolume.Location = new Point(groupBoxVolume.Location.X, GRPS_IO_IMG_VOLUME_ORIG_Y + 15);
                groupBoxPicture.Location = new Point(groupBoxPicture.Location.X, GRP_PICTURE_ORIG_Y + 15);
                lsvImageControls.Height = LSV_IMG_CTRLS_ORIG_HEIGHT - 15;
                lsvImageZoomPan.Height = LSV_ZOOM_PAN_ORIG_HEIGHT - 15;
                lsvInpSettings.Height = LSV_INPUT_SETTINGS_ORIG_HEIGHT - 15;
                groupBoxPicture.Height = GRP_PICTURE_ORIG_HEIGHT - 15;
                // if output resolution is 190X80P60 increase size of the dvs control size
                this.Height = DVS_CONTROL_NORMAL_HEIGHT + 15;
            }
            else if (nResolution == 23)
            {
                grpIOControl.Location = new Point(grpIOControl.Location.X, GRPS_IO_IMG_VOLUME_ORIG_Y + 55);
                grpImgControls.Location = new Point(grpImgControls.Location.X, GRPS_IO_IMG_VOLUME_ORIG_Y + 55);
                grpAVMute.Location = new Point(grpAVMute.Location.X, GRP_AVMUTE_ORIG_Y + 55);
                groupBoxVolume.Location = new Point(groupBoxVolume.Location.X, GRPS_IO_IMG_VOLUME_ORIG_Y + 55);
                groupBoxPicture.Location = new Point(groupBoxPicture.Location.X, GRP_PICTURE_ORIG_Y + 55);
                lsvImageControls.Height = LSV_IMG_CTRLS_ORIG_HEIGHT - 55;
                lsvInpSettings.Height = LSV_INPUT_SETTINGS_ORIG_HEIGHT - 55;
                lsvImageZoomPan.Height = LSV_ZOOM_PAN_ORIG_HEIGHT - 55;
                groupBoxPicture.Height = GRP_PICTURE_ORIG_HEIGHT - 55;
                // if output resolution is 190X80P120 increase size of the dvs control size
                this.Height = DVS_CONTROL_NORMAL_HEIGHT + 55;
            }
            // output res is 720x576i50 ( PAL )
            else if (nResolution == 16)
            {
                // This height is reduced relative to its current value, so the result depends on
                // whether SetControlsToOriginalLocation restored GRP_IO_CONTROL_ORIG_HEIGHT first.
                // grpIOControl also sits 5 pixels lower than the other groups in this case.
                grpIOControl.Height = grpIOControl.Height - 5;
                grpIOControl.Location = new Point(grpIOControl.Location.X, GRPS_IO_IMG_VOLUME_ORIG_Y + 42);
                grpImgControls.Location = new Point(grpImgControls.Location.X, GRPS_IO_IMG_VOLUME_ORIG_Y + 37);
                grpAVMute.Location = new Point(grpAVMute.Location.X, GRP_AVMUTE_ORIG_Y + 37);
                groupBoxVolume.Location = new Point(groupBoxVolume.Location.X, GRPS_IO_IMG_VOLUME_ORIG_Y + 37);
                groupBoxPicture.Location = new Point(groupBoxPicture.Location.X, GRP_PICTURE_ORIG_Y + 37);
                lsvImageControls.Height = LSV_IMG_CTRLS_ORIG_HEIGHT - 33;
                lsvInpSettings.Height = LSV_INPUT_SETTINGS_ORIG_HEIGHT - 33;
                lsvImageZoomPan.Height = LSV_ZOOM_PAN_ORIG_HEIGHT - 33;
                groupBoxPicture.Height = GRP_PICTURE_ORIG_HEIGHT - 34;
                this.Height = DVS_CONTROL_NORMAL_HEIGHT + 37;
            }
            //output resolution is 360x80P60 or 480x720P60 or 540x1920P60
            else if (nResolution == NO_DVS304_OUTPUT ||
                nResolution == NO_DVS304_OUTPUT ||
                nResolution == NO_DVS304_OUTPUT)
            {
                grpIOControl.Location = new Point(grpIOControl.Location.X, GRPS_IO_IMG_VOLUME_ORIG_Y + 30);
                grpImgControls.Location = new Point(grpImgControls.Location.X, GRPS_IO_IMG_VOLUME_ORIG_Y + 30);
                grpAVMute.Location = new Point(grpAVMute.Location.X, GRP_AVMUTE_ORIG_Y + 30);
                groupBoxVolume.Location = new Point(groupBoxVolume.Location.X, GRPS_IO_IMG_VOLUME_ORIG_Y + 30);
                groupBoxPicture.Location = new Point(groupBoxPicture.Location.X, GRP_PICTURE_ORIG_Y + 30);
                lsvImageControls.Height = LSV_IMG_CTRLS_ORIG_HEIGHT - 30;
                lsvInpSettings.Height = LSV_INPUT_SETTINGS_ORIG_HEIGHT - 30;
                lsvImageZoomPan.Height = LSV_ZOOM_PAN_ORIG_HEIGHT - 30;
                groupBoxPicture.Height = GRP_PICTURE_ORIG_HEIGHT - 30;
                this.Height = DVS_CONTROL_NORMAL_HEIGHT + 30;
            }
            // output resolution 1280x720 increase size of DVsControl to show all controls
            else
            {
                grpIOControl.Location = new Point(grpIOControl.Location.X, GRPS_IO_IMG_VOLUME_ORIG_Y + 10);
                grpImgControls.Location = new Point(grpImgControls.Location.X, GRPS_IO_IMG_VOLUME_ORIG_Y + 10);
                grpAVMute.Location = new Point(grpAVMute.Location.X, GRP_AVMUTE_ORIG_Y + 10);
                groupBoxVolume.Location = new Point(groupBoxVolume.Location.X, GRPS_IO_IMG_VOLUME_ORIG_Y + 10);
                groupBoxPicture.Location = new Point(groupBoxPicture.Location.X, GRP_PICTURE_ORIG_Y + 10);
                lsvImageControls.Height = LSV_IMG_CTRLS_ORIG_HEIGHT - 10;
                lsvImageZoomPan.Height = LSV_ZOOM_PAN_ORIG_HEIGHT - 10;
                lsvInpSettings.Height = LSV_INPUT_SETTINGS_ORIG_HEIGHT - 10;
                groupBoxPicture.Height = GRP_PICTURE_ORIG_HEIGHT - 10;
                this.Height = DVS_CONTROL_NORMAL_HEIGHT + 10;
            }

            // Each block below assigns an absolute Y, so when several match, the last one wins. A
            // Resol equal to NO_DVS304_OUTPUT matches the next two blocks and ends at -8. When
            // none match, the preset groups keep their current position. DeviceOutputArray must
            // have at least one element.
            if (mDVS304Data != null)
            {
                // A first output at 15 or 16 places both preset groups 3 pixels below their
                // original Y.
                if (mDVS304Data.DeviceOutputArray[0].Resol == 16 || mDVS304Data.DeviceOutputArray[0].Resol == 15)
                {
                    grpUserPresets.Location = new Point(grpUserPresets.Location.X, GRP_USER_PRESETS_ORIG_Y + 3);
                    groupBoxInp4Presets.Location = new Point(groupBoxInp4Presets.Location.X, GRP_INPUT4_PRESETS_ORIG_Y + 3);
                }
            }

            if (mDVS304Data != null)
            {
                if (mDVS304Data.DeviceOutputArray[0].Resol == NO_DVS304_OUTPUT ||
                    mDVS304Data.DeviceOutputArray[0].Resol == NO_DVS304_OUTPUT ||
                    mDVS304Data.DeviceOutputArray[0].Resol == NO_DVS304_OUTPUT)
                {
                    grpUserPresets.Location = new Point(grpUserPresets.Location.X, GRP_USER_PRESETS_ORIG_Y - 10);
                    groupBoxInp4Presets.Location = new Point(groupBoxInp4Presets.Location.X, GRP_INPUT4_PRESETS_ORIG_Y - 10);
                }
            }

            if (mDVS304Data != null)
            {
                if (mDVS304Data.DeviceOutputArray[0].Resol == 17 ||
                    mDVS304Data.DeviceOutputArray[0].Resol == 21 ||
                    mDVS304Data.DeviceOutputArray[0].Resol == 24 ||
                    mDVS304Data.DeviceOutputArray[0].Resol == NO_DVS304_OUTPUT ||
                    mDVS304Data.DeviceOutputArray[0].Resol == 20)
                {
                    grpUserPresets.Location = new Point(grpUserPresets.Location.X, GRP_USER_PRESETS_ORIG_Y - 8);
                    groupBoxInp4Presets.Location = new Point(groupBoxInp4Presets.Location.X, GRP_INPUT4_PRESETS_ORIG_Y - 8);
                }
            }

            if (mDVS304Data != null)
            {
                if (mDVS304Data.DeviceOutputArray[0].Resol == 23)
                {
                    grpUserPresets.Location = new Point(grpUserPresets.Location.X, GRP_USER_PRESETS_ORIG_Y + 8);
                    groupBoxInp4Presets.Location = new Point(groupBoxInp4Presets.Location.X, GRP_INPUT4_PRESETS_ORIG_Y + 8);
                }
            }

        }

        /// <summary>
        /// Applies a new screen size and scale to the viewport and resets it.
        /// GetResolutionSizeAndScale passes in the updated globals.
        /// </summary>
        private void ResetViewPorts(Point resSize, int resScale)
        {
            try
            {
                viewPort.settings.screenRes = new Point(resSize.X, resSize.Y);
                viewPort.settings.screenScale = resScale;
                viewPort.ViewPortReset();
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodInfo.GetCurrentMethod().Name);
            }

        }

        /// <summary>
        /// Pushes the selected input's stored position and size into the viewport for btnOutput or
        /// btnPipWindow. rectControl holds the last rectangle sent; each member that differs from
        /// the input data is overwritten. The viewport is updated and the control selected only
        /// when at least one member changed, and other controls, a null control, an invalid input
        /// number or a null mDVS304Data do nothing.
        /// </summary>
        private void UpdateViewPort(Control contrl)
        {
            try
            {
                bool hPosUpdate = false;
                bool vPosUpdate = false;
                bool hSizeUpdate = false;
                bool vSizeUpdate = false;

                if (mDVS304Data != null)
                {
                    int inputNumber = mDVS304Data.SelectedInputNumber;
                    if (contrl != null)
                    {
                        if ((contrl.Equals(btnOutput) || contrl.Equals(btnPipWindow)) &&
                            IsValidInput(inputNumber))
                        {
                            // If GetInput returns null, the exception is caught and logged, and
                            // any rectControl members already copied stay changed.
                            if (this.rectControl.X != mDVS304Data.GetInput(inputNumber).HorzPosition)
                            {
                                this.rectControl.X = mDVS304Data.GetInput(inputNumber).HorzPosition;
                                hPosUpdate = true;
                            }

                            if (this.rectControl.Y != mDVS304Data.GetInput(inputNumber).VertPosition)
                            {
                                this.rectControl.Y = mDVS304Data.GetInput(inputNumber).VertPosition;
                                vPosUpdate = true;
                            }

                            if (this.rectControl.Width != mDVS304Data.GetInput(inputNumber).HorzSize)
                            {
                                this.rectControl.Width = mDVS304Data.GetInput(inputNumber).HorzSize;
                                hSizeUpdate = true;
                            }

                            if (this.rectControl.Height != mDVS304Data.GetInput(inputNumber).VertSize)
                            {
                                this.rectControl.Height = mDVS304Data.GetInput(inputNumber).VertSize;
                                vSizeUpdate = true;
                            }

                            if (hPosUpdate || vPosUpdate || hSizeUpdate || vSizeUpdate)
                            {
                                viewPort.ControlUpdate(contrl, rectControl, false);
                                viewPort.SelectControl(contrl, false);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Loads the output resolutions before the two combo boxes. The boolean result of
        /// LoadOutputXMLFile is ignored, so loading continues even when no resolutions were found.
        /// </summary>
        private void DVSControl_Load(object sender, EventArgs e)
        {
            try
            {
                // Parse output.xml file and save resolutions to dictonary
                LoadOutputXMLFile();
                LoadResolutionComboBox();
                LoadEdidEmulationComboBox();
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Parse output.xml file and save resolutions to dictonary
        /// </summary>
        private bool LoadOutputXMLFile()
        {
            // Returns true only when the reader yields at least one resolution. Entries are merged
            // into DicOutputResolution by ResolutionId, so a repeated id keeps the last entry
            // read, and ids not in the file keep their existing entries. If an item throws
            // partway, the entries already merged stay and false is returned.
            bool bRetVal = false;
            try
            {
                OutputXmlReader outputXmlReader = new OutputXmlReader(PartNumber);
                ArrayList list = outputXmlReader.LoadOutputXmlFile(PartNumber);

                if (list == null || list.Count <= 0)
                {
                    Console.WriteLine("No resolutions found in the Output.xml file.");
                    bRetVal = false;
                }
                else
                {
                    bRetVal = true;
                    foreach (OutputResolution res in list)
                    {
                        if (DicOutputResolution.ContainsKey(res.ResolutionId))
                        {
                            DicOutputResolution[res.ResolutionId] = res;
                        }
                        else
                        {
                            DicOutputResolution.Add(res.ResolutionId, res);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, MethodInfo.GetCurrentMethod().Name);
                bRetVal = false;
            }
            return bRetVal;
        }

        /// <summary>
        /// Fills the EDID emulation combo box from DicEdidEmulation in the dictionary's enumeration
        /// order, but only for part numbers whose first seven characters equal "60-1027". For other
        /// parts the box is left as it is. A null PartNumber or one shorter than seven characters
        /// throws, and the exception is logged.
        /// </summary>
        private void LoadEdidEmulationComboBox()
        {
            try
            {
                if (PartNumber.Substring(0, 7).Equals("60-1027"))
                {
                    comboEDIDEmulation.Items.Clear();
                    foreach (KeyValuePair<int, EdidEmulation> edidEmulation in DicEdidEmulation)
                    {
                        comboEDIDEmulation.Items.Add(edidEmulation.Value);

                    }
                    // Selects the entry keyed by the first output's EdidResol. If that key is
                    // absent, this method selects nothing after clearing the items.
                    if (mDVS304Data != null)
                    {
                        if (DicEdidEmulation.ContainsKey(mDVS304Data.DeviceOutputArray[0].EdidResol))
                        {
                            comboEDIDEmulation.SelectedItem = DicEdidEmulation[mDVS304Data.DeviceOutputArray[0].EdidResol];
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                this.LogException(ex.Message, MethodInfo.GetCurrentMethod().Name);
            }
        }
    }
}
