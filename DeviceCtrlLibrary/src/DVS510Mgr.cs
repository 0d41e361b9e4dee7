/*
 * Helpers for a Windows Forms device control screen. They put command names or input numbers into
 * the Tag of list view rows, grid cells and numeric up-down controls, and later match on those
 * Tags to find the control that a device value belongs to. Other helpers work out size and
 * position limits for a resolution number, parse device reply text and file listing lines, and
 * convert values between the screen's ranges and the device's ranges. The class has no fields, so
 * all state lives in the controls passed in. The Init methods must run before the Find and Update
 * methods, because those methods locate rows and controls only by the Tags that the Init methods
 * set.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Globalization;

namespace DeviceCtrlLibrary
{
    public class DVS510Mgr
    {
        /// <summary>
        /// Replaces the combo box items with a freshly built pattern list. The list is built even
        /// when the combo box is null, and is then dropped.
        /// </summary>
        public void InitTestPatternImageList(ComboBox comboxTestPatterns)
        {
            List< TestPattern > arrOtherTestPatterns = GetTestPatternImageList();

            if (comboxTestPatterns != null)
            {
                comboxTestPatterns.Items.Clear();
                comboxTestPatterns.Items.AddRange(arrOtherTestPatterns.ToArray());
                
            }
        }

        /// <summary>
        /// Builds a new list on every call, holding 14 entries in a fixed display order. Each entry
        /// carries its pattern id cast from TestPatternType, so a combo box position is not a
        /// pattern id and the id must be read from the entry. The "Off" entry has a null image, so
        /// any code that draws these entries must allow for a missing image.
        /// </summary>
        public static List<TestPattern> GetTestPatternImageList()
        {
            List<TestPattern> arrTestPatternIcons = new List<TestPattern>();
            
            if (arrTestPatternIcons != null)
            {
                arrTestPatternIcons.Add(new TestPattern(null, "Off", (int)TestPatternType.eTestPatternOff));
                arrTestPatternIcons.Add(new TestPattern(Properties.Resources.testpat_colorbars, "Color Bars", (int)TestPatternType.eTestPatternColorBars));
                arrTestPatternIcons.Add(new TestPattern(Properties.Resources.testpat_crosshatch, "Crosshatch", (int)TestPatternType.eTestPatternCrosshatch16x16));
                arrTestPatternIcons.Add(new TestPattern(Properties.Resources.testpat_crosshatch4_4, "4x4 Crosshatch", (int)TestPatternType.eTestPatternCrosshatch4x4));
                arrTestPatternIcons.Add(new TestPattern(Properties.Resources.testpat_grayscale, "Grayscale", (int)TestPatternType.eTestPatternGrayscale));
                arrTestPatternIcons.Add(new TestPattern(Properties.Resources.testpat_ramp, "Ramp", (int)TestPatternType.eTestPatternRamp));
                arrTestPatternIcons.Add(new TestPattern(Properties.Resources.testpat_altpix, "Alternating Pixels", (int)TestPatternType.eTestPatternAltPixels));
                arrTestPatternIcons.Add(new TestPattern(Properties.Resources.testpat_white, "White Field", (int)TestPatternType.eTestPatternWhiteField));
                arrTestPatternIcons.Add(new TestPattern(Properties.Resources.testpat_rasterbrdr, "Crop", (int)TestPatternType.eTestPatternCrop));
                arrTestPatternIcons.Add(new TestPattern(Properties.Resources.testpat_133crop, "1.33 Aspect Ratio", (int)TestPatternType.eTestPatternCropTB133));
                
                arrTestPatternIcons.Add(new TestPattern(Properties.Resources.testpat_178crop, "1.78 Aspect Ratio", (int)TestPatternType.eTestPatternCropTB178));
                arrTestPatternIcons.Add(new TestPattern(Properties.Resources.testpat_185crop, "1.85 Aspect Ratio", (int)TestPatternType.eTestPatternCropTB185));
                arrTestPatternIcons.Add(new TestPattern(Properties.Resources.testpat_235crop, "2.35 Aspect Ratio", (int)TestPatternType.eTestPatternCropTB235));
                arrTestPatternIcons.Add(new TestPattern(Properties.Resources.testpat_blue, "Blue Mode", (int)TestPatternType.eTestPatternBlue));
            }
            return arrTestPatternIcons;    
        }

        /// <summary>
        /// Tags the first six rows by position with command names, so that FindListViewItem can
        /// later locate a row by command. This relies on the designer order of the rows. If the
        /// list has fewer than six rows, the indexer throws, the rows before the missing index keep
        /// their new Tags, and the message is written to the console.
        /// </summary>
        public void InitLsvAdvancedSettings(ExtendedListView lsvAdvancedSettings)
        {
            try
            {
                if (lsvAdvancedSettings != null)
                {
                    lsvAdvancedSettings.Items[0].Tag = CmdName.AutoMemory;
                    lsvAdvancedSettings.Items[1].Tag = CmdName.AspectRatio;
                    lsvAdvancedSettings.Items[2].Tag = CmdName.RgbDelay;
                    lsvAdvancedSettings.Items[3].Tag = CmdName.SwitchEffect;
                    lsvAdvancedSettings.Items[4].Tag = CmdName.PowerSaveMode;
                    lsvAdvancedSettings.Items[5].Tag = CmdName.IRReceiverEnable;
                }
            }
            catch (Exception ex)
            {
                // Writes the exception message and the current method name to the console, then
                // returns normally.
                Console.WriteLine(ex.Message + " ocured in " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Same positional tagging for the six audio rows. If a row index is out of range, the
        /// exception is caught without output and the earlier rows stay tagged.
        /// </summary>
        public void InitLsvAdvancedAudioSettings(ExtendedListView lsvAdvancedAudioSettings)
        {
            try
            {
                if (lsvAdvancedAudioSettings != null)
                {
                    lsvAdvancedAudioSettings.Items[0].Tag = CmdName.AudioFormat;
                    lsvAdvancedAudioSettings.Items[1].Tag = CmdName.Bass;
                    lsvAdvancedAudioSettings.Items[2].Tag = CmdName.Treble;
                    lsvAdvancedAudioSettings.Items[3].Tag = CmdName.PowerAmpLimiter;
                    lsvAdvancedAudioSettings.Items[4].Tag = CmdName.AudioDelay;
                    lsvAdvancedAudioSettings.Items[5].Tag = CmdName.AudioLimitOnPowerUp;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Scans only the direct children of the collection, not nested containers, and returns the
        /// first ComboBox whose Tag equals the command. Returns null when none matches. There is no
        /// catch here, so a ComboBox whose Tag holds an unrelated type makes the unboxing cast
        /// throw to the caller.
        /// </summary>
        public static ComboBox FindComboBox(Control.ControlCollection controlCollection, CmdName cmdName)
        {
            ComboBox comboBox = null;
            foreach (Control ctrl in controlCollection)
            {
                if (ctrl != null)
                {
                    comboBox = ctrl as ComboBox;

                    if (comboBox != null)
                    {
                        if ((comboBox.Tag != null) && ((CmdName)comboBox.Tag == cmdName))
                        {
                            return comboBox;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Row 0 carries VidMute. Rows 1 to 10 all carry OverScan, and the video format in sub-item
        /// 1 tells them apart. For example, FindListViewItem(list, CmdName.OverScan,
        /// DVS510VideoFormat.RGB) returns row 1, while the two-argument FindListViewItem with
        /// OverScan also returns row 1, the first OverScan row. Sub-item 1 must exist on rows 1 to
        /// 10, or the indexer throws and the remaining rows stay untagged.
        /// </summary>
        public void InitLvAdvVidFunctionsControls(ExtendedListView lsvAdvancedVideoSettings)
        {
            try
            {
                if (lsvAdvancedVideoSettings != null)
                {
                    lsvAdvancedVideoSettings.Items[0].Tag = CmdName.VidMute;
                    lsvAdvancedVideoSettings.Items[1].SubItems[1].Tag = CmdName.VidMute;
                    lsvAdvancedVideoSettings.Items[1].Tag = CmdName.OverScan;
                    // This assignment replaces the Tag set two lines above, so row 1's sub-item
                    // ends up holding the RGB format.
                    lsvAdvancedVideoSettings.Items[1].SubItems[1].Tag = DVS510VideoFormat.RGB;
                    lsvAdvancedVideoSettings.Items[2].Tag = CmdName.OverScan;
                    lsvAdvancedVideoSettings.Items[2].SubItems[1].Tag = DVS510VideoFormat.YUVp_HDTV;
                    lsvAdvancedVideoSettings.Items[3].Tag = CmdName.OverScan;
                    lsvAdvancedVideoSettings.Items[3].SubItems[1].Tag = DVS510VideoFormat.RGBcvS;
                    lsvAdvancedVideoSettings.Items[4].Tag = CmdName.OverScan;
                    lsvAdvancedVideoSettings.Items[4].SubItems[1].Tag = DVS510VideoFormat.YUVi;
                    lsvAdvancedVideoSettings.Items[5].Tag = CmdName.OverScan;
                    lsvAdvancedVideoSettings.Items[5].SubItems[1].Tag = DVS510VideoFormat.S_Video;
                    lsvAdvancedVideoSettings.Items[6].Tag = CmdName.OverScan;
                    lsvAdvancedVideoSettings.Items[6].SubItems[1].Tag = DVS510VideoFormat.Composite;
                    lsvAdvancedVideoSettings.Items[7].Tag = CmdName.OverScan;
                    lsvAdvancedVideoSettings.Items[7].SubItems[1].Tag = (DVS510VideoFormat)DVS510VideoFormat.DVI_Auto;
                    lsvAdvancedVideoSettings.Items[8].Tag = CmdName.OverScan;
                    lsvAdvancedVideoSettings.Items[8].SubItems[1].Tag = DVS510VideoFormat.DVI_RGB;
                    lsvAdvancedVideoSettings.Items[9].Tag = CmdName.OverScan;
                    lsvAdvancedVideoSettings.Items[9].SubItems[1].Tag = DVS510VideoFormat.DVI_YUV;
                    lsvAdvancedVideoSettings.Items[10].Tag = CmdName.OverScan;
                    lsvAdvancedVideoSettings.Items[10].SubItems[1].Tag = DVS510VideoFormat.YUV_Auto;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Tags the nine image-adjustment rows by position. The order of the assignments must match
        /// the row order in the designer.
        /// </summary>
        public void InitLsvImageControls(ExtendedListView lsvImageControls)
        {
            try
            {
                if (lsvImageControls != null)
                {
                    lsvImageControls.Items[0].Tag = CmdName.Color;
                    lsvImageControls.Items[1].Tag = CmdName.Tint;
                    lsvImageControls.Items[2].Tag = CmdName.Brightness;
                    lsvImageControls.Items[3].Tag = CmdName.Contrast;
                    lsvImageControls.Items[4].Tag = CmdName.Detail;
                    lsvImageControls.Items[5].Tag = CmdName.HorzPosition;
                    lsvImageControls.Items[6].Tag = CmdName.VertPosition;
                    lsvImageControls.Items[7].Tag = CmdName.HorzSize;
                    lsvImageControls.Items[8].Tag = CmdName.VertSize;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Tags the six input sampling rows by position. A shorter list stops the tagging at the
        /// first missing row and logs the exception.
        /// </summary>
        public void InitLsvInpSettings(ExtendedListView lsvInpSettings)
        {
            try
            {
                if (lsvInpSettings != null)
                {
                    lsvInpSettings.Items[0].Tag = CmdName.PixelPhase;
                    lsvInpSettings.Items[1].Tag = CmdName.TotalPixel;
                    lsvInpSettings.Items[2].Tag = CmdName.ActivePixel;
                    lsvInpSettings.Items[3].Tag = CmdName.ActiveLine;
                    lsvInpSettings.Items[4].Tag = CmdName.HorzStart;
                    lsvInpSettings.Items[5].Tag = CmdName.VertStart;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + " ocured in " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Tags the three zoom and pan rows by position.
        /// </summary>
        public void InitLsvImageZoomPan(ExtendedListView lsvImageZoomPan)
        {
            try
            {
                if (lsvImageZoomPan != null)
                {
                    lsvImageZoomPan.Items[0].Tag = CmdName.Zoom;
                    lsvImageZoomPan.Items[1].Tag = CmdName.HorzPan;
                    lsvImageZoomPan.Items[2].Tag = CmdName.VertPan;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Rebuilds the input grid with one row per input and sizes the grid to fit those rows
        /// exactly. The grid must not be null: only the clear step checks it, and the later steps
        /// use it directly. With nMaxInputs of zero or less, no rows are added and the height is
        /// left unchanged.
        /// </summary>
        public void InitInputRows(DataGridView dataGridViewIOConfig, int nMaxInputs)
        {
            if ((dataGridViewIOConfig != null) && (dataGridViewIOConfig.Rows.Count > 0))
            {
                dataGridViewIOConfig.Rows.Clear();
            }

            for (int nRowCount = 1; nRowCount <= nMaxInputs; nRowCount++)
            {
                // Rows.Add with a single value fills the first cell, so rows are labeled "1", "2"
                // and so on, matching the 1-based input numbers the other grid methods use.
                string strRowCount = string.Format("{0}", nRowCount);
                dataGridViewIOConfig.Rows.Add(strRowCount);
            }

            if (dataGridViewIOConfig.Rows.Count > 0)
            {
                // Height is one row height per input plus the header. For example, 4 inputs with a
                // row height of 22 and a header of 23 give 4 * 22 + 23 = 111 pixels.
                dataGridViewIOConfig.Height = dataGridViewIOConfig.Rows[0].Height * nMaxInputs + dataGridViewIOConfig.ColumnHeadersHeight;
            }
        }

        /// <summary>
        /// Fills the video type combo cell of each row, up to nMaxInputs, with the formats that
        /// DVS510Input reports for that 1-based input. The grid must have a ColumnVideoType column
        /// of combo cells, which InitInputRows' rows supply. The items are cleared first, so
        /// calling this again does not duplicate entries.
        /// </summary>
        public void InitDataGridInputConfigVideo(DataGridView dataGridViewIOConfig, int nMaxInputs)
        {
            for (int nIndex = 0; nIndex < dataGridViewIOConfig.Rows.Count && nIndex < (int)nMaxInputs; nIndex++)
            {
                int nInput = nIndex + 1;

                DataGridViewComboBoxCell comboBoxCell = (DataGridViewComboBoxCell)dataGridViewIOConfig.Rows[nIndex].Cells["ColumnVideoType"];

                if (comboBoxCell != null)
                {
                    comboBoxCell.Items.Clear();
                    // Stores the 1-based input number on the cell, so edit handlers can tell which
                    // input a changed cell belongs to without using the row index.
                    comboBoxCell.Tag = nInput;
                    List<DVS510VideoFormatInfo> arrVideoFormats = DVS510Input.SupportedVideoFormatList(nInput);
                    foreach (var videoFormat in arrVideoFormats)
                    {
                        comboBoxCell.Items.Add(videoFormat);
                    }

                    // A single format becomes a read-only cell with no drop-down button. Two or
                    // more formats show a normal combo box.
                    if (comboBoxCell.Items.Count == 1)
                    {
                        comboBoxCell.ReadOnly = true;
                        comboBoxCell.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                    }
                    else if (comboBoxCell.Items.Count > 1)
                    {
                        comboBoxCell.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
                    }
                    else
                    {
                        comboBoxCell.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                    }
                    // Selects the first format. An input with no supported formats makes Items[0]
                    // throw, and nothing here catches it, so every input must report at least one
                    // format.
                    comboBoxCell.Value = comboBoxCell.Items[0];
                }
            }
        }

        /// <summary>
        /// Makes the audio level cell read-only for the first nMaxInputs rows.
        /// UpdateDataGridViewAudioLevel and UpdateDataGridViewAudioLevelControls later unlock a
        /// single row.
        /// </summary>
        public void DisableDataGridInputConfigAudioLevel(DataGridView dataGridViewIOConfig, int nMaxInputs)
        {
            for (int nIndex = 0; nIndex < dataGridViewIOConfig.Rows.Count && nIndex < (int)nMaxInputs; nIndex++)
            {
                DataGridViewNumericUpDownCell numUpDnCellCtrl =
                    (DataGridViewNumericUpDownCell)dataGridViewIOConfig.Rows[nIndex].Cells["ColumnAudioLevel"];
                if (numUpDnCellCtrl != null)
                {
                    numUpDnCellCtrl.ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// Returns the entry for the resolution key, or null when the dictionary is null or has no
        /// such key.
        /// </summary>
        public EdidEmulation GetDicEdidEmulation(Dictionary<int, EdidEmulation> dicEdidEmulation, int nResolution)
        {
            EdidEmulation retEdidEmulation = null;
            if ((dicEdidEmulation != null) && dicEdidEmulation.ContainsKey(nResolution))
            {
                retEdidEmulation = dicEdidEmulation[nResolution];
            }
            return retEdidEmulation;
        }

        /// <summary>
        /// Fills the EDID combo cell of each row. Inputs accepted by IsValidEDIDSupportedInput get
        /// every EdidEmulation in the dictionary, in its enumeration order. Other inputs get a
        /// single "N/A" string. Unlike the video column, the items are not cleared first, so each
        /// call appends more entries. For a supported input, the dictionary must be non-null and
        /// non-empty, or the loop or the Items[0] read throws to the caller.
        /// </summary>
        public void InitDataGridInputConfigEdidEmulation(DataGridView dataGridViewIOConfig, int nMaxInputs,
            Dictionary<int, EdidEmulation> dicEdidEmulation)
        {
            for (int nIndex = 0; nIndex < dataGridViewIOConfig.Rows.Count && nIndex < (int)nMaxInputs; nIndex++)
            {
                int nInput = nIndex + 1;

                DataGridViewComboBoxCell comboBoxCell = (DataGridViewComboBoxCell)dataGridViewIOConfig.Rows[nIndex].Cells["ColumnEdidEmulation"];

                if (comboBoxCell != null)
                {
                    comboBoxCell.Tag = nInput;

                    if (DVS510CtrlData.IsValidEDIDSupportedInput(nInput))
                    {
                        foreach (KeyValuePair<int, EdidEmulation> pEdidEmulation in dicEdidEmulation)
                        {
                            comboBoxCell.Items.Add(pEdidEmulation.Value);
                        }
                    }
                    else
                    {
                        // This cell then holds a string rather than an EdidEmulation.
                        // UpdateEdidEmulationCombo's cast fails on it, logs the exception and
                        // leaves the cell value unchanged.
                        comboBoxCell.Items.Add("N/A");
                    }

                    // A single item, either "N/A" or a one-entry dictionary, locks the cell and
                    // selects that item.
                    if (comboBoxCell.Items.Count == 1)
                    {
                        comboBoxCell.ReadOnly = true;
                        comboBoxCell.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                        comboBoxCell.Value = comboBoxCell.Items[0];
                    }

                    if (comboBoxCell.Items.Count > 1)
                    {
                        comboBoxCell.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
                    }
                    else
                    {
                        comboBoxCell.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                    }
                    // Every row ends with its first item selected. For EDID inputs, that is the
                    // first dictionary entry in enumeration order.
                    comboBoxCell.Value = comboBoxCell.Items[0];
                }
            }
        }

        /// <summary>
        /// Parses with the invariant culture, so "1.05" reads as 1.05 whatever the machine's locale
        /// is. NumberStyles.Float allows surrounding spaces, a sign, a decimal point and an
        /// exponent, but not thousands separators. Null or unparsable text returns NaN, and every
        /// comparison with NaN is false, so a version check against a NaN result never passes.
        /// Versions compare as decimals: "1.10" equals 1.1 and is therefore lower than "1.9".
        /// </summary>
        public static double GetFirmwareVersionAsDouble(String strFirmwareVersion)
        {
            double dblFirmwareVersion;
            try
            {
                if (double.TryParse(strFirmwareVersion, NumberStyles.Float, CultureInfo.InvariantCulture, out dblFirmwareVersion) == false)
                {
                    dblFirmwareVersion = double.NaN;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + " ocured in " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                dblFirmwareVersion = double.NaN;
            }
            return dblFirmwareVersion;
        }

        /// <summary>
        /// Returns a direct child whose type is exactly RadioButton, so subclasses are skipped, and
        /// whose text is the input number, for example "3". The scan does not stop at the first
        /// match, so if several buttons match, the last one in the collection is returned. Returns
        /// null when nothing matches.
        /// </summary>
        public static RadioButton GetInputButton( Control.ControlCollection controlCollection, int nInput)
        {
            RadioButton rbInputButton = null;
            try
            {
                foreach (Control ctrl in controlCollection)
                {
                    if ((ctrl != null) && (ctrl.GetType() == typeof(RadioButton)) &&
                        (ctrl.Text == string.Format("{0}", nInput)))
                    {
                        rbInputButton = (RadioButton)ctrl;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + " ocured in " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            return rbInputButton;
        }
        
        /// <summary>
        /// Returns a two-element list, minimum size first and maximum size second, for a resolution
        /// number. GetSizeLimits passes the same number here and to GetSizeLimitsForPipMode. For
        /// example, resolution 2 gives a minimum of 150 by 300 and a maximum of 1600 by 1050. Any
        /// number not listed, including 0 and negatives, falls to the default: 150 by 150 up to
        /// 1600 by 1200.
        /// </summary>
        public static List<Size> GetSizeLimitsForVidMode(int nResolution)
        {
            List<Size> arrSizeLimit = null;
            try
            {
                int nMaxWidth = 0;
                int nMaxHeight = 0;
                int nMinWidth = 0;
                int nMinHeight = 0;

                // The minimum width is 150 for every resolution except 14, which allows 0. So
                // resolution 14 gives a minimum of 0 by 450 and a maximum of 1869 by 2100.
                nMinWidth = (nResolution == 14) ? 0 : 150;
                // Each case sets the maximum width, the minimum height and the maximum height. The
                // order of the case labels does not matter, since C# switch cases cannot fall
                // through into one another.
                switch (nResolution)
                {
                    case 1: nMaxWidth = 1280; nMaxHeight = 840; nMinHeight = 270; break;
                    case 2: nMaxWidth = 1600; nMinHeight = 300; nMaxHeight = 1050; break;
                    case 3: nMaxWidth = 1704; nMinHeight = 150; nMaxHeight = 960; break;
                    case 4: nMaxWidth = 2044; nMinHeight = 342; nMaxHeight = 1344; break;
                    case 5: nMaxWidth = 2044; nMinHeight = 362; nMaxHeight = 1491; break;
                    case 6: nMaxWidth = 2044; nMinHeight = 400; nMaxHeight = 1791; break;
                    case 7: nMaxWidth = 2044; nMinHeight = 150; nMaxHeight = 1536; break;
                    case 8: nMaxWidth = 2044; nMinHeight = 406; nMaxHeight = 1792; break;
                    case 9: nMaxWidth = 2044; nMinHeight = 150; nMaxHeight = 1530; break;
                    case 11: nMaxWidth = 2044; nMinHeight = 150; nMaxHeight = 1536; break;
                    case 10: nMaxWidth = 2044; nMinHeight = 406; nMaxHeight = 1792; break;
                    case 12: nMaxWidth = 2044; nMinHeight = 150; nMaxHeight = 1536; break;
                    case 13: nMaxWidth = 2044; nMinHeight = 413; nMaxHeight = 1837; break;
                    case 14: nMaxWidth = 1869; nMinHeight = 450; nMaxHeight = 2100; break;
                    case 15: nMaxWidth = 1440; nMinHeight = 271; nMaxHeight = 845; break;
                    case 16: nMaxWidth = 1440; nMinHeight = 294; nMaxHeight = 1008; break;
                    case 17: nMaxWidth = 2044; nMinHeight = 150; nMaxHeight = 1440; break;
                    case 18: nMaxWidth = 2044; nMinHeight = 150; nMaxHeight = 1080; break;
                    case 19: case 23: nMaxWidth = 2044; nMinHeight = 150; nMaxHeight = 2044; break;
                    case 20: nMaxWidth = 2044; nMinHeight = 413; nMaxHeight = 1837; break;
                    case 21: nMaxWidth = 1869; nMinHeight = 450; nMaxHeight = 2100; break;
                    case 22: nMaxWidth = 2044; nMinHeight = 150; nMaxHeight = 1536; break;
                    case 24: nMaxWidth = 2044; nMinHeight = 150; nMaxHeight = 2044; break;
                        
                    default: nMaxWidth = 1600; nMinHeight = 150; nMaxHeight = 1200; break;
                }
                arrSizeLimit = new List<Size>();
                if (arrSizeLimit != null)
                {
                    arrSizeLimit.Add(new Size(nMinWidth, nMinHeight));
                    arrSizeLimit.Add(new Size(nMaxWidth, nMaxHeight));
                }
            }
            catch (Exception ex)
            {
                arrSizeLimit = null;
            }
            return arrSizeLimit;
        }

        /// <summary>
        /// In PIP mode the minimum size is always 0 by 0, and only the maximum depends on the
        /// resolution. For resolutions 1 to 14, 20 to 22 and 24, the maximum is read from the name
        /// of the Resolution enum member. For the other numbers it comes from the table below.
        /// Returns null if the name lookup fails.
        /// </summary>
        public static List<Size> GetSizeLimitsForPipMode(int resolution)
        {
            List<Size> arrSizeLimit = null;
            try
            {
                int nMaxWidth = 0;
                int nMaxHeight = 0;
                int nMinWidth = 0;
                int nMinHeight = 0;

                if (((resolution >= 1) && (resolution <= 14)) ||
                    ((resolution >= 20) && (resolution <= 22)) ||
                    resolution == 24)
                {
                    // The name has its first character removed and is split on 'x'. So a name that
                    // reads 1280x1024 after its first character gives a maximum of 1280 by 1024.
                    // If the split does not give exactly two parts, the maximum stays 0 by 0. If
                    // only one part parses, only that dimension is set.
                    string strResolution = Enum.GetName(typeof(Resolution), resolution);
                    // If the number has no named member, GetName returns null and Remove throws.
                    // The catch then returns null, which makes GetMinSizeLimit and GetMaxSizeLimit
                    // fall back to 0 by 0.
                    strResolution = strResolution.Remove(0, 1);
                    string[] strRes = strResolution.Split('x');
                    if (strRes.Length == 2)
                    {
                        int nWidthOrHeight = -1; 
                        if (int.TryParse(strRes[0], out nWidthOrHeight))
                        {
                            nMaxWidth = nWidthOrHeight;
                        }
                        if (int.TryParse(strRes[1], out nWidthOrHeight))
                        {
                            nMaxHeight = nWidthOrHeight;
                        }
                    }
                }
                else
                {
                    switch (resolution)
                    {
                        case 15: nMaxWidth = 720; nMaxHeight = 483; break;
                        case 16: nMaxWidth = 720; nMaxHeight = 576; break;
                        case 17: nMaxWidth = 1280; nMaxHeight = 720; break;
                        case 18: nMaxWidth = 1920; nMaxHeight = 540; break;
                        case 19: case 23: nMaxWidth = 1920; nMaxHeight = 1080; break;
                        // Numbers outside every listed range, such as 0, negatives and 25 or more,
                        // get a maximum of 1600 by 1200.
                        default: nMaxWidth = 1600; nMaxHeight = 1200; break;
                    }
                }
                arrSizeLimit = new List<Size>();
                if (arrSizeLimit != null)
                {
                    arrSizeLimit.Add(new Size(nMinWidth, nMinHeight));
                    arrSizeLimit.Add(new Size(nMaxWidth, nMaxHeight));
                }
            }
            catch (Exception ex)
            {
                arrSizeLimit = null;
                Console.WriteLine(ex.Message + " ocured in " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            return arrSizeLimit;
        }

        /// <summary>
        /// Chooses the PIP table or the normal video table. Both return a two-element list of
        /// minimum then maximum, or null on failure.
        /// </summary>
        public static List<Size> GetSizeLimits(int nResolution, bool bPIPMode)
        {
            if (bPIPMode)
            {
                return GetSizeLimitsForPipMode(nResolution);
            }
            else
            {
                return GetSizeLimitsForVidMode(nResolution);
            }
        }

        /// <summary>
        /// Returns the first element of the list, or 0 by 0 when the list is missing. In PIP mode
        /// the real minimum is also 0 by 0, so the caller cannot tell a failure from a real
        /// minimum.
        /// </summary>
        public static Size GetMinSizeLimit(int nResolution, bool bPIPMode)
        {
            Size retSizeLimit = new Size(0, 0);
            List<Size> arrSizeLimit = GetSizeLimits(nResolution, bPIPMode);
            if ((arrSizeLimit != null) && (arrSizeLimit.Count == 2))
            {
                retSizeLimit = arrSizeLimit[0];
            }
            return retSizeLimit;
        }

        /// <summary>
        /// Returns the second element of the list, or 0 by 0 when the list is missing or does not
        /// have exactly two entries.
        /// </summary>
        public static Size GetMaxSizeLimit(int nResolution, bool bPIPMode)
        {
            Size sizeMaxLimit = new Size(0, 0);
            List<Size> arrSizeLimit = GetSizeLimits(nResolution, bPIPMode);
            if ((arrSizeLimit != null) && (arrSizeLimit.Count == 2))
            {
                sizeMaxLimit = arrSizeLimit[1];
            }
            return sizeMaxLimit;
        }

        /// <summary>
        /// Returns the largest X and Y position for a resolution as a Point. It uses the same
        /// enum-name parsing as the PIP sizes for 1 to 14, 20 to 22 and 24. The fallback table
        /// differs from the PIP table: here 15 gives 720 by 480 and 18 gives 1920 by 1080, while
        /// the PIP sizes give 720 by 483 and 1920 by 540. Failure returns 0,0.
        /// </summary>
        public static Point GetPosLimits(int nResolution)
        {
            Point retSizeLimit = new Point(0, 0);
            try
            {
                int nMaxX = 0;
                int nMaxY = 0;

                if (((nResolution >= 1) && (nResolution <= 14)) ||
                    ((nResolution >= 20) && (nResolution <= 22)) ||
                      (nResolution == 24))
                {
                    string strResolution = Enum.GetName(typeof(Resolution), nResolution);
                    strResolution = strResolution.Remove(0, 1);
                    string[] strRes = strResolution.Split('x');
                    if (strRes.Length == 2)
                    {
                        int nWidthOrHeight = -1;
                        if (int.TryParse(strRes[0], out nWidthOrHeight))
                        {
                            nMaxX = nWidthOrHeight;
                        }
                        if (int.TryParse(strRes[1], out nWidthOrHeight))
                        {
                            nMaxY = nWidthOrHeight;
                        }
                    }
                }
                else
                {
                    switch (nResolution)
                    {
                        case 15: nMaxX = 720; nMaxY = 480; break;
                        case 16: nMaxX = 720; nMaxY = 576; break;
                        case 17: nMaxX = 1280; nMaxY = 720; break;
                        case 18:
                        case 19:
                        case 23: nMaxX = 1920; nMaxY = 1080; break;
                        // Unlisted numbers get 800 by 600 here, unlike the 1600 by 1200 default
                        // for sizes.
                        default: nMaxX = 800; nMaxY = 600; break;
                    }
                }
                retSizeLimit = new Point(nMaxX, nMaxY);
            }
            catch (Exception ex)
            {
                retSizeLimit = new Point(0, 0);
                Console.WriteLine(ex.Message + " ocured in " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            return retSizeLimit;
        }

        /// <summary>
        /// Inclusive bounds check: (5, 0, 5) is true and (6, 0, 5) is false. When the minimum is
        /// greater than the maximum, the result is always false.
        /// </summary>
        public static bool IsValidMinMax(int nMidValue, int nMinValue, int nMaxValue)
        {
            return ((nMidValue >= nMinValue) && (nMidValue <= nMaxValue));
        }

        /// <summary>
        /// Matches by Equals on the boxed Tag, so both the type and the value must agree. A Tag
        /// holding CmdName.Zoom matches CmdName.Zoom, but a Tag holding the same number as a plain
        /// int does not.
        /// </summary>
        public static bool IsControlMatched(Control upDownCtrl, object cmdName)
        {
            return (( upDownCtrl != null) && 
                    ( upDownCtrl.Tag != null) && 
                    ( upDownCtrl.Tag.Equals(cmdName)));        
        }

        /// <summary>
        /// Sets the control only if its Tag carries this command, the value actually changes, and
        /// the new value lies within Minimum and Maximum. Out-of-range values are ignored, not
        /// clamped, so the control keeps its old value. This also avoids the exception that
        /// NumericUpDown throws when Value is set outside its range.
        /// </summary>
        public static void UpdateNumericUpDnControlValue(NumericUpDnWithUpDnBtnEventHandlers upDownCtrl,
                                                   CmdName cmdName, decimal nNewValue)
        {
            if (IsControlMatched(upDownCtrl, cmdName))
            {
                if ((upDownCtrl.Value != nNewValue) && 
                    (nNewValue >= upDownCtrl.Minimum) && 
                    (nNewValue <= upDownCtrl.Maximum))
                {
                    upDownCtrl.Value = nNewValue;
                }
            }
        }

        /// <summary>
        /// Applies a new range and value only if the control is tagged with this command and the
        /// value lies inside the new range. Otherwise nothing changes. GetMinValue and GetMaxValue
        /// can widen the bounds first so that this check passes.
        /// </summary>
        public static void UpdateNumericUpDnRangeAndValue(CmdName cmdName, NumericUpDown upDownCtrl,
                                                   int nMidValue, int nMinValue, int nMaxValue)
        {
            if (IsControlMatched(upDownCtrl, cmdName) && (IsValidMinMax(nMidValue, nMinValue, nMaxValue)))
            {
                // Minimum is set first, then Maximum, then Value. NumericUpDown raises Maximum to
                // meet a larger Minimum and pulls Value inside each new bound. For example, moving
                // from 0 to 10 (value 5) to 20 to 30 (value 25): Minimum 20 lifts Maximum and
                // Value to 20, Maximum becomes 30, then Value becomes 25.
                upDownCtrl.Minimum = nMinValue;
                upDownCtrl.Maximum = nMaxValue;    
                upDownCtrl.Value = nMidValue;
                upDownCtrl.Refresh();
            }
        }

        /// <summary>
        /// Returns the smaller of the two values. For example, (-3, 0) gives -3 and (4, 0) gives 0,
        /// so the lower bound stretches to include the current value.
        /// </summary>
        public static int GetMinValue(int nMidValue, int nMin)
        {
            int nMinValue = nMin;
            if (nMidValue < nMin) 
                nMinValue = nMidValue; 
            return nMinValue;
        }

        /// <summary>
        /// Returns the larger of the two values. For example, (120, 100) gives 120 and (50, 100)
        /// gives 100.
        /// </summary>
        public static int GetMaxValue(int nMidValue, int nMax)
        {
            int nMaxValue = nMax;
            if (nMidValue > nMax) 
                nMaxValue = nMidValue; 
            return nMaxValue;
        }

        /// <summary>
        /// Non-negative values become their decimal text. -5000 gives DeviceStrings.NotAvailable.
        /// -5500 and every other negative value give an empty string.
        /// </summary>
        public static string GetSamplingTextValue(CmdName cmdName, int nImgSamplingValue)
        {
            string strTmp = String.Empty;
            if (nImgSamplingValue >= 0)
            {
                strTmp = string.Format("{0}", nImgSamplingValue);
            }
            else if (nImgSamplingValue == -5000)
            {
                strTmp = DeviceStrings.NotAvailable;
            }
            else if (nImgSamplingValue == -5500)
            {
                strTmp = string.Empty;
            }
            return strTmp;
        }

        /// <summary>
        /// Returns the first row tagged with the command whose sub-item 1 Tag equals exTag. Both
        /// Tags are unboxed to int, so exTag must be a boxed int or an int-based enum value, or the
        /// cast throws. A matching row with only one sub-item makes the SubItems[1] read throw. No
        /// catch here, so either exception reaches the caller.
        /// </summary>
        public static ListViewItem FindListViewItem(ExtendedListView listViewCtrl, CmdName cmdName1, object exTag)
        {
            if (listViewCtrl != null && listViewCtrl.Items.Count > 0)
            {
                foreach (ListViewItem item in listViewCtrl.Items)
                {
                    if (item != null && (item.Tag != null) && ((CmdName)item.Tag == cmdName1))
                    {
                        if ((item.SubItems[1] != null) && (item.SubItems[1].Tag != null))
                        {
                            if ((int)item.SubItems[1].Tag == (int)exTag)
                            {
                                return item;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first row whose Tag is the command, or null. On the advanced video list,
        /// several rows share OverScan, so this returns only the first of them. Use the
        /// three-argument overload to choose by format.
        /// </summary>
        public static ListViewItem FindListViewItem(ExtendedListView listViewCtrl, CmdName cmdName)
        {
            if (listViewCtrl != null && listViewCtrl.Items.Count > 0)
            {
                foreach (ListViewItem item in listViewCtrl.Items)
                {
                    if (item != null && (item.Tag != null) && ((CmdName)item.Tag == cmdName))
                    {
                        return item;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Writes the third column of the row. The row must have at least three sub-items. A null
        /// text is skipped, but an empty string clears the column.
        /// </summary>
        public static void UpdateLsvImageCtrlsRange(ListViewItem listViewItem, string subItemText)
        {
            if ((listViewItem != null) && (subItemText != null))
            {
                listViewItem.SubItems[2].Text = subItemText;
            }
        }

        /// <summary>
        /// Parses reply text made of two lines ended by '\r', each of the form "label: first,
        /// second", into the horizontal and vertical position and then the horizontal and vertical
        /// size. Each value is set only if it parses, so values that fail to parse keep their
        /// earlier contents. If a comma comes before the colon, Substring gets a negative length
        /// and throws. The catch logs it, and the values set before that point remain.
        /// </summary>
        public static void GetPosAndSizeFromControlText(string str, PosAndSize posSize)
        {
            try
            {
                if (String.IsNullOrEmpty(str) || (posSize == null))
                {
                    return;
                }
                int nFirstColon = str.IndexOf(':');
                int nFirstComma = str.IndexOf(',');

                if (nFirstColon >= 0 && nFirstComma >= 0)
                {
                    int nValue;
                    // Trace for "Pos: 10, 20\rSize: 640, 480\r": the colon is at 3 and the comma
                    // at 7, so " 10" gives nHPos 10. The first '\r' is at 3 in the rest, so " 20"
                    // gives nVPos 20.
                    if (int.TryParse(str.Substring(nFirstColon + 1, nFirstComma - nFirstColon - 1).Trim(),out nValue))
                    {
                        posSize.nHPos = nValue;
                    }
                    str = str.Substring(nFirstComma + 1);
                    int nEndofLine = str.IndexOf("\r");
                    if (nEndofLine >= 0)
                    {
                        if (int.TryParse(str.Substring(0, nEndofLine).Trim(), out nValue))
                        {
                            posSize.nVPos = nValue;  
                        }
                        str = str.Substring(nEndofLine + 1);
                        nFirstColon = str.IndexOf(':');
                        nFirstComma = str.IndexOf(',');
                        if (nFirstColon >= 0 && nFirstComma >= 0)
                        {
                            // Continuing the trace with "Size: 640, 480\r": the colon is at 4 and
                            // the comma at 9, so " 640" gives nHSize 640. The text between the
                            // comma and the '\r' at 14, " 480", gives nVSize 480. Without that
                            // final '\r', nVSize is left unchanged.
                            if (int.TryParse(str.Substring(nFirstColon + 1, nFirstComma - nFirstColon - 1).Trim(), out nValue))
                            {
                                posSize.nHSize = nValue;
                            }
                            nEndofLine = str.IndexOf("\r");
                            if (nEndofLine >= 0 && int.TryParse(str.Substring(nFirstComma + 1, nEndofLine - nFirstComma - 1).Trim(), out nValue))
                            {
                                posSize.nVSize = nValue;  
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + " ocured in " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Unchecks every direct-child radio button and resets its background to transparent. It
        /// uses "as", so subclasses of RadioButton are included, unlike GetInputButton.
        /// </summary>
        public static void ClearButtons(Control.ControlCollection controlCollection)
        {
            try
            {
                foreach (Control ctrl in controlCollection)
                {
                    if (ctrl != null)
                    {
                        RadioButton rbButton = ctrl as System.Windows.Forms.RadioButton;
                        if (rbButton != null)
                        {
                            rbButton.BackColor = Color.Transparent;
                            rbButton.Checked = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + " ocured in " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Selects, in the 1-based input's row, the format whose VideoFormat equals the device
        /// code. If no item matches, the value stays as it was. There is no bounds check on the
        /// row, so a bad input number throws inside the try and is only logged. RefreshEdit brings
        /// an open editing control into line with the new value.
        /// </summary>
        public static void UpdateVideoDataGridViewComboBoxCell(DataGridView dataGridViewIOConfig, int nInput, int nVideoFormat)
        {
            try
            {
                DataGridViewComboBoxCell comboBoxCell = (DataGridViewComboBoxCell)dataGridViewIOConfig.Rows[nInput - 1].Cells["ColumnVideoType"];
                if (comboBoxCell != null)
                {
                    for (int nIndex = 0; nIndex < comboBoxCell.Items.Count; nIndex++)
                    {
                        DVS510VideoFormatInfo dvs510VideoFormatInfo = (DVS510VideoFormatInfo)comboBoxCell.Items[nIndex];
                        if (dvs510VideoFormatInfo != null && dvs510VideoFormatInfo.VideoFormat == nVideoFormat)
                        {
                            comboBoxCell.Value = comboBoxCell.Items[nIndex];
                            comboBoxCell.DataGridView.RefreshEdit();
                            break;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message + " ocured in " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Sets the film mode checkbox for a 1-based input, but only when that row exists. The raw
        /// integer is stored as the cell value. Refresh repaints the whole grid.
        /// </summary>
        public static void UpdateDataGridViewFilmMode(DataGridView dataGridViewIOConfig, int nInput, int nFilmMode)
        {
            try
            {
                int nRow = nInput - 1;
                if ((dataGridViewIOConfig != null) && (dataGridViewIOConfig.Rows.Count > 0) &&
                   (nRow >= 0) && (nRow < dataGridViewIOConfig.Rows.Count))
                {
                    DataGridViewCheckBoxCell checkBoxCell = (DataGridViewCheckBoxCell)dataGridViewIOConfig.Rows[nRow].Cells["ColumnFilmMode"];
                    if (checkBoxCell != null)
                    {
                        checkBoxCell.Value = nFilmMode;
                        checkBoxCell.DataGridView.Refresh();
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + " ocured in " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Converts the 1-based input to a row, checks that the row exists, then hands the EDID
        /// cell to UpdateEdidEmulationCombo.
        /// </summary>
        public static void UpdateEdidEmulationComboCell(DataGridView dataGridViewIOConfig, int nInput, int nEdidId)
        {
            try
            {
                if ( dataGridViewIOConfig != null && dataGridViewIOConfig.RowCount > 0)
                {
                    int nRow = nInput - 1;

                    if ((nRow >= 0) && (nRow < dataGridViewIOConfig.RowCount))
                    {
                        DataGridViewComboBoxCell comboBoxCell =
                                (DataGridViewComboBoxCell)dataGridViewIOConfig.Rows[nRow].Cells["ColumnEdidEmulation"];

                        UpdateEdidEmulationCombo(comboBoxCell, nEdidId);
                    }
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message + " ocured in " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Selects the first item whose EdidId matches. If there is no match, the value is left
        /// unchanged. Every item must be an EdidEmulation. On an "N/A" cell the cast throws, the
        /// exception is logged, and the value is kept.
        /// </summary>
        public static void UpdateEdidEmulationCombo(DataGridViewComboBoxCell edidEmulationCell, int nEdidId)
        {
            try
            {
                if (edidEmulationCell != null)
                {
                    for (int nIndex = 0; nIndex < edidEmulationCell.Items.Count; nIndex++)
                    {
                        EdidEmulation edidEmulation = (EdidEmulation)edidEmulationCell.Items[nIndex];
                        if (edidEmulation != null && edidEmulation.EdidId == nEdidId)
                        {
                            edidEmulationCell.Value = (EdidEmulation)edidEmulationCell.Items[nIndex];
                            edidEmulationCell.DataGridView.RefreshEdit();
                            break;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message + " ocured in " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Uses the grid's current cell rather than the event's row and column. If the sender is
        /// not a DataGridView, or the grid has no current cell, the exception is caught and null is
        /// returned.
        /// </summary>
        public static DataGridViewCell GetDataGridViewSelectedCell(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell selectedCell = null;
            try
            {
                if (sender != null)
                {
                    DataGridView dataGridView = (DataGridView)sender;
                    if (dataGridView != null)
                    {
                        int nRow = dataGridView.CurrentCell.RowIndex;
                        int nColumn = dataGridView.CurrentCell.ColumnIndex;
                        selectedCell = GetDataGridViewCell(dataGridView, nRow, nColumn);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + " ocured in " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            return selectedCell;
        }

        /// <summary>
        /// Out-of-range row or column indices throw inside the try, so the result is null.
        /// </summary>
        public static DataGridViewCell GetDataGridViewCell(DataGridView dataGridView, int nRow, int nColumn)
        {
            DataGridViewCell cell = null;
            try
            {
                if (dataGridView != null)
                {
                    cell = dataGridView.Rows[nRow].Cells[nColumn];
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + " ocured in " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            return cell;
        }

        /// <summary>
        /// Unlocks and sets the audio level cell for the 1-based input, when that row exists. Other
        /// rows are not locked here; UpdateDataGridViewAudioLevelControls does that.
        /// </summary>
        public static void UpdateDataGridViewAudioLevel(DataGridView dataGridViewIOConfig, int nAudInputSelect, int nAudGain)
        {
            try
            {
                int nRow = nAudInputSelect - 1;
                if ((dataGridViewIOConfig != null) && (dataGridViewIOConfig.Rows.Count > 0) &&
                    (nRow >= 0) && (nRow < dataGridViewIOConfig.Rows.Count))
                {
                    DataGridViewNumericUpDownCell comboBoxCell =
                        (DataGridViewNumericUpDownCell)dataGridViewIOConfig.Rows[nRow].Cells["ColumnAudioLevel"];
                    if (comboBoxCell != null)
                    {
                        comboBoxCell.ReadOnly = false;
                        comboBoxCell.Value = nAudGain;
                        dataGridViewIOConfig.RefreshEdit();
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + " ocured in " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Leaves only the selected input's audio level cell editable. For example, input 3 unlocks
        /// row 2 and locks every other row. An input of 0, or beyond the row count, locks all rows.
        /// </summary>
        public static void UpdateDataGridViewAudioLevelControls(DataGridView dataGridViewIOConfig, int nAudioInput)
        {
            try
            {
                if ((dataGridViewIOConfig != null) && (dataGridViewIOConfig.Rows.Count > 0))
                {
                    for (int nRow = 0; nRow < (int)dataGridViewIOConfig.Rows.Count; nRow++)
                    {
                        DataGridViewNumericUpDownCell comboBoxCell =
                                (DataGridViewNumericUpDownCell)dataGridViewIOConfig.Rows[nRow].Cells["ColumnAudioLevel"];
                        if (comboBoxCell != null)
                        {
                            comboBoxCell.ReadOnly = !(nRow == nAudioInput - 1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + " ocured in " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        
        /// <summary>
        /// Reads the output resolutions for the part number and merges them into the given
        /// dictionary by ResolutionId. Existing ids are overwritten, new ids are added, and ids not
        /// in the file are kept. Returns false when nothing is read or an exception occurs. An
        /// exception partway through the loop still leaves the entries added before it.
        /// </summary>
        public static Boolean LoadOutputXMLFile(string strPartNumber, Dictionary<int, OutputResolutionAndRate> dicOutputResolution)
        {
            bool bFileLoaded = false;
            try
            {
                OutputXmlReader outputModuleReader = new OutputXmlReader(strPartNumber);

                ArrayList arOutputInfo = outputModuleReader.LoadOutputXmlFile(strPartNumber);
                
                // A null or empty result returns false before the dictionary is touched.
                if (arOutputInfo == null || arOutputInfo.Count <= 0)
                {
                    Console.WriteLine("No resolutions found in the Output.xml file.");
                    bFileLoaded = false;
                    return bFileLoaded;
                }
                bFileLoaded = true;

                foreach (OutputResolutionAndRate outputInfo in arOutputInfo)
                {
                    if (dicOutputResolution.ContainsKey(outputInfo.ResolutionId))
                    {
                        dicOutputResolution[outputInfo.ResolutionId] = outputInfo;
                    }
                    else
                    {
                        dicOutputResolution.Add(outputInfo.ResolutionId, outputInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + " ocured in " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                bFileLoaded = false;
            }
            return bFileLoaded;
        }

        /// <summary>
        /// Returns the number shown on the button, or 0 for a button whose Tag is "PIPOff", or -1
        /// otherwise. A button whose text is "0" also gives 0. A Tag that is not a string makes the
        /// cast throw, and the catch returns -1.
        /// </summary>
        public static int GetPIPButtonNumber(object sender)
        {
            int nPIPButtonNumber = -1;
            try
            {
                if (sender != null)
                {
                    RadioButton rbPIP = sender as RadioButton;
                    if (rbPIP != null)
                    {
                        int nInputIndex = -1;
                        string sPIPBtnNumber = rbPIP.Text;

                        if (int.TryParse(rbPIP.Text, out nInputIndex) == true)
                        {
                            nPIPButtonNumber = nInputIndex;
                        }
                        else if(!String.IsNullOrEmpty((string)rbPIP.Tag) && (string)rbPIP.Tag == "PIPOff")
                        {
                            nPIPButtonNumber = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                nPIPButtonNumber = -1;
                Console.WriteLine(ex.Message + " ocured in " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            return nPIPButtonNumber;
        }

        /// <summary>
        /// Returns the integer in the radio button's text, or -1 when the sender is not a radio
        /// button or its text is not an integer.
        /// </summary>
        public static int GetInputButtonNumber(object sender)
        {
            int nSelectedInput = -1;
            try
            {
                if (sender != null)
                {
                    RadioButton inputSelect = sender as RadioButton;
                    if (inputSelect != null)
                    {
                        int nInputIndex = -1;
                        string sSelectInput = inputSelect.Text;

                        if (int.TryParse(inputSelect.Text, out nInputIndex) == true)
                        {
                            nSelectedInput = nInputIndex;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                nSelectedInput = -1;
                Console.WriteLine(ex.Message + " ocured in " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            return nSelectedInput;
        }

        /// <summary>
        /// Parses one file listing line: a path and name, a space, date text containing a colon,
        /// the marker GMT, then a byte count. For example, "folder/pic.bmp", a space, date text
        /// with a time such as 10:00:00, then " GMT 2048" gives the path "folder/", the name
        /// "pic.bmp", the trimmed date text up to GMT, and a size of 2048. Returns null when there
        /// is no colon, no space before it, or no GMT after it.
        /// </summary>
        public static FileFolder GetIPLinkFile(string strDrawParam)
        {
            FileFolder RetVal = null;
            try
            {
                if (!String.IsNullOrEmpty(strDrawParam))
                {
                    int whiteSpacePos;
                    int statusPos;
                    int nColonIdx;
                    int nAmtBytes = 0;

                    nColonIdx = strDrawParam.IndexOf(":");
                    if (nColonIdx < 0)
                    {
                        return RetVal;
                    }

                    // Find the whitespace that separates the filename from
                    // the date				
                    whiteSpacePos = strDrawParam.Substring(0, nColonIdx).IndexOf(' ');
                    if (whiteSpacePos < 0)
                    {
                        return RetVal;
                    }
                    statusPos = strDrawParam.IndexOf("GMT", nColonIdx);
                    if (statusPos < 0)
                    {
                        return RetVal;
                    }

                    RetVal = new FileFolder();

                    // The path keeps its trailing slash. A name with no slash gets a null path.
                    string strAddr = strDrawParam.Substring(0, whiteSpacePos).Trim();
                    int nSlashPos = strAddr.LastIndexOf("/");
                    if (nSlashPos > -1)
                    {
                        // Path and file name are separated by '/'
                        RetVal.filePath = strAddr.Substring(0, nSlashPos + 1);
                        RetVal.fileName = strAddr.Substring(nSlashPos + 1);
                    }
                    else
                    {
                        RetVal.filePath = null;
                        RetVal.fileName = strAddr;
                    }

                    // int.TryParse allows surrounding spaces. If the text after GMT is not a plain
                    // integer, fileSize is left at the FileFolder default.
                    string strBytes = strDrawParam.Substring(statusPos + 3);

                    if (int.TryParse(strBytes, out nAmtBytes))
                    {
                        RetVal.fileSize = nAmtBytes;
                    }

                    string strDate = strDrawParam.Substring(whiteSpacePos, statusPos - whiteSpacePos);
                    strDate = strDate.Trim();
                    RetVal.fileDate = strDate;
                }
            }
            catch (Exception ex)
            {
                RetVal = null;
                Console.WriteLine(ex.Message + " ocured in " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            return RetVal;
        }

        /// <summary>
        /// Sets the range and then the command Tag. The Tag is what IsControlMatched checks before
        /// UpdateNumericUpDnControlValue or UpdateNumericUpDnRangeAndValue will change this
        /// control.
        /// </summary>
        public static void InitNumericUpDnCtrl(NumericUpDnWithUpDnBtnEventHandlers numericUpDnControl,
                                               CmdName CmdNameTag, int nMin, int nMax)
        {
            if (numericUpDnControl != null)
            {
                numericUpDnControl.Minimum = nMin;
                numericUpDnControl.Maximum = nMax;
                numericUpDnControl.Tag = CmdNameTag;
            }
        }

        /// <summary>
        /// Adds 2048 without clamping. For example, -2048 gives 0, -1000 gives 1048 and 0 gives
        /// 2048.
        /// </summary>
        public static int ConvertWcpHVCenterToSIS(int nWcpHVCenter)
        {
            //SIS V/H Center range 0x000~0x7FF 
            //WCP HV Center range-2048~2047.
            int nSISHVCenterValue = nWcpHVCenter + 2048;
            return nSISHVCenterValue;
        }

        /// <summary>
        /// Inverse of ConvertWcpHVCenterToSIS: 0 gives -2048 and 1048 gives -1000, so the two
        /// methods round-trip exactly.
        /// </summary>
        public static int ConvertSISHVCenterToWcp(int nSISHVCenterValue)
        {
            //SIS V/H Center range 0x000~0x7FF 
            //WCP HV Center range-2048~2047.
            int nWcpHVCenter = nSISHVCenterValue - 2048;
            return nWcpHVCenter;
        }

        public static int ConvertWcpTrebleBassToSIS(double nWcpTrebleBass)
        {
            int nResult = 0;

            // Steps of 1.5 around 8, truncated toward zero. For example, 3.0 gives 10, -3.0 gives
            // 6, 2.0 gives 9 and -2.0 gives 7. So values that are not multiples of 1.5 come back
            // from ConvertSISToTrebleBass as a nearby multiple, for example 2.0 returns as 1.5.
            nResult = 8 + (int)(nWcpTrebleBass / 1.5);

            return nResult;
        }

        public static double ConvertSISToTrebleBass(int nSISTrebleBass)
        {
            // Inverse mapping: 10 gives 3.0, 8 gives 0.0 and 0 gives -12.0.
            double dbtrebleBass = (nSISTrebleBass - 8) * 1.5;
            return dbtrebleBass;
        }
    }
}
