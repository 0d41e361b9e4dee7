/*
 * Builds the lookup tables and status checks behind a Windows Forms control for the IN1508 device:
 * output resolutions, EDID emulation resolutions, refresh rates and test patterns. The three
 * public dictionary properties build their tables lazily on first read, and rebuild them whenever
 * the cached table is null or empty. Each resolution entry gets its list of allowed refresh rates
 * from a lookup by resolution id. Several entries and rates depend on mFirmwareVersionAsDouble at
 * the moment the table is built. Status properties read the query state in mIN1508Data to tell
 * whether device or common settings are being queried or the query has finished.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;




#endregion

namespace DeviceCtrlLibrary
{
    /// <summary>
    /// class IN1508Control
    /// </summary>
    public partial class IN1508Control : DeviceControl
    {
        #region Constant
        private const int DATA_GRID_VIEW_DEFAULT_HEIGHT = 199;
        #endregion

        #region Private Variable


        /// <summary>
        /// Control IN1508 data
        /// </summary>
        private IN1508CtrlData mIN1508Data;

        /// <summary>
        /// Build IN1508 controls object
        /// </summary>
        private IN1508Controls ctrls;

        /// <summary>
        /// Selected IOC input
        /// </summary>
        private int iocInpSelected;                 // Select IOC input

        private Point globalResSize;                // Store resolution selected
        private int globalResScale;                 // Store auto adjust scale resolution

        private string folderPath;

        private bool bAllSettings;                  // Load all prefences setting
        private bool bBoxSettings;                  // Load box preferences setting
        private bool bIPSettings;                   // Load IP preferences setting
        private ButtonChoice replaceChoice;			// Indicate function of the yes no cancel box when loading saved settings
        /// <summary>
        /// Takes effect only through IsMultipleEDIDEmulation, which also requires firmware 2.31 or
        /// later, so with older firmware the flag is ignored there.
        /// </summary>
        private bool mMultipleEDIDEmulation;

        /// <summary>
        /// Declared static, so one value is shared by every IN1508Control instance rather than held
        /// per control; whatever one control stores here is seen by all others.
        /// </summary>
        private static ExtendedSubItemEventArgs lsvSubItemEventArgs;            // extended listview event args for subitem values being changed	

        private int mMaxInput;
        private int mMaxOutput;
        private bool buildDirectory;

        #endregion

        #region Get/Set

        /// <summary>
        /// Recreated by InitTestPatternImageList on each call; its order is the order of items in
        /// comboTestPatterns.
        /// </summary>
        private List<TestPattern> mTestPatternList;

        /// <summary>
        /// dictionary holding dropdown values for output resolution
        /// </summary>
        private Dictionary<int, OutputResolution> dicOutputRes;

        /// <summary>
        /// get output resolution dictionary
        /// </summary>
        public Dictionary<int, OutputResolution> DicOutputResolution
        {
            // Built on demand so the firmware checks inside the builder see
            // mFirmwareVersionAsDouble as it is at first read, not at construction.
            get
            {
                // Rebuilds on null and also on an empty table, so a build that threw before adding
                // anything is retried on the next read, while a partly built table from a failed
                // build stays cached.
                if (dicOutputRes == null || dicOutputRes.Count == 0)
                {
                    // Firmware-dependent rate lists are fixed here; a later change to
                    // mFirmwareVersionAsDouble does not alter the cached table until the field is
                    // cleared or reassigned.
                    dicOutputRes = BuildOutputResTable();
                }

                return dicOutputRes;
            }
        }

		/// <summary>
		/// dictionary holding dropdown values for EDID emulation resolution
		/// </summary>
		private Dictionary<int, OutputResolution> m_edidResoultionsDictionary;

		/// <summary>
		/// get EDID emulation resolution dictionary
		/// </summary>
		public Dictionary<int, OutputResolution> EdidResolutionDictionary
		{
			// Same lazy pattern as DicOutputResolution, so the auto entry present for firmware 2.3
			// or later depends on the version known at first read.
			get
			{
				// An empty table counts as not built, so an EDID build that failed on its first
				// add is retried on every read.
				if (m_edidResoultionsDictionary == null || m_edidResoultionsDictionary.Count == 0)
				{
					m_edidResoultionsDictionary = BuildEdidResTable();
				}

				return m_edidResoultionsDictionary;
			}
		}

        /// <summary>
        /// dictionary holding dropdown values for EDID emulation refresh rate
        /// </summary>
        private Dictionary<int, OutputRefreshRate> m_edidRefreshRatesDictionary;


        /// <summary>
        /// get EDID emulation refresh rate dictionary
        /// </summary>
        public Dictionary<int, OutputRefreshRate> EdidRefreshRatesDictionary
        {
            // Same lazy pattern; whether "Match output rate" is offered is decided at first read
            // from mFirmwareVersionAsDouble.
            get
            {
                // Null or empty triggers a rebuild, so a table left empty by an exception is
                // rebuilt on the next read.
                if (m_edidRefreshRatesDictionary == null || m_edidRefreshRatesDictionary.Count == 0)
                {
                    m_edidRefreshRatesDictionary = BuildEdidRefreshRateTable();
                }

                return m_edidRefreshRatesDictionary;
            }
        }

        /// <summary>
        /// Populate EDID refresh rate to data
        /// the data will be load to cob refresh rate combo
        /// </summary>
        private Dictionary<int, OutputRefreshRate> BuildEdidRefreshRateTable()
        {
            // A new dictionary on every call; the caching property decides whether to keep it.
            var rates = new Dictionary<int, OutputRefreshRate>();

            rates.Clear();

            try
            {
                // Match output is offered only from firmware 2.3 and is added before the fixed
                // rates. Example: at 2.29 the table has four entries (50, 60, 75, 59.94 Hz); at
                // 2.3 it has five.
                if (mFirmwareVersionAsDouble >= 2.3)
                {
                    var cur = new OutputRefreshRate((int)IN1508RefreshRate.MatchOutput, "Match output rate", 64d, 2.3);
                    rates.Add((int)IN1508RefreshRate.MatchOutput, cur);
                }
                // Each rate is keyed by the same IN1508RefreshRate value passed as its id, so
                // looking up the id stored in a rate finds that rate.
                var rate = new OutputRefreshRate((int)IN1508RefreshRate._50Hz, "50 Hz", 64d, 1.15);
                rates.Add((int)IN1508RefreshRate._50Hz, rate);
                rate = new OutputRefreshRate((int)IN1508RefreshRate._60Hz, "60 Hz", 64d, 1.15);
                rates.Add((int)IN1508RefreshRate._60Hz, rate);
                rate = new OutputRefreshRate((int)IN1508RefreshRate._75Hz, "75 Hz", 64d, 1.15);
                rates.Add((int)IN1508RefreshRate._75Hz, rate);
                // 59.94 Hz is added here whatever the firmware, unlike the per-resolution lists,
                // where it depends on firmware 2.29.
                rate = new OutputRefreshRate((int)IN1508RefreshRate._59_94Hz, "59.94 Hz", 64d, 1.15);
                rates.Add((int)IN1508RefreshRate._59_94Hz, rate);
            }
            catch (Exception xcp)
            {
                // Any exception, such as Dictionary.Add throwing on a duplicate key, stops the
                // remaining adds; the rates added before it are still returned.
                Console.WriteLine(xcp.Message);
            }

            return rates;
        }

        /// <summary>
        /// for 2.31 and greater check if multiple edids are on
        /// </summary>
        /// <returns></returns>
        private bool IsMultipleEDIDEmulation()
        {
            // Both conditions must hold. Example: firmware 2.3 with the flag set gives false;
            // firmware 2.31 with the flag set gives true; 2.31 with the flag clear gives false.
            return mFirmwareVersionAsDouble >= 2.31 && mMultipleEDIDEmulation;
        }
        #endregion

        #region Get

        /// <summary>
        /// get if device setting have been called
        /// </summary>
        public bool DeviceSettingsCalled
        {
            get
            {
                // Safe on null: with no control data yet this is false rather than an exception,
                // and it is true only while the status is exactly QueryDeviceSettings.
                return (mIN1508Data != null &&
                         mIN1508Data.QueryDeviceStatus == QueryStatus.QueryDeviceSettings);
            }
        }

        /// <summary>
        /// get if common settings have been calle
        /// </summary>
        public bool CommonSettingsCalled
        {
            get
            {
                // Same shape as DeviceSettingsCalled, true only while the status is exactly
                // QueryCommonSettings.
                return (mIN1508Data != null &&
                         mIN1508Data.QueryDeviceStatus == QueryStatus.QueryCommonSettings);
            }
        }

        /// <summary>
        /// Indicate if query is required to populate values found in device
        /// </summary>
        public bool IsQueryRequired
        {
            // mIN1508Data must already be assigned before this is read, since it is dereferenced
            // directly here; true only once start-up has finished and the query status is
            // QueryDone.
            get { return (!startUp && mIN1508Data.QueryDeviceStatus == QueryStatus.QueryDone); }
        }

        /// <summary>
        /// Indicate if query is in progress
        /// </summary>
        /// <returns></returns>
        private bool IsQueryInProgress()
        {
            // Any status other than QueryDone counts as in progress, including QueryDeviceSettings
            // and QueryCommonSettings; with no data object it reports false.
            return mIN1508Data != null && mIN1508Data.QueryDeviceStatus != QueryStatus.QueryDone;
        }

        #endregion

        /// <summary>
        /// init test pattern image list
        /// </summary>
        private void InitTestPatternImageList()
        {
            // A new list replaces the previous one and the combo is cleared below, so calling this
            // again does not duplicate entries.
            mTestPatternList = new List<TestPattern>();
            if (mTestPatternList != null)
            {
                // Off carries a null image, so code that shows the selected pattern's picture must
                // handle null for this entry.
                mTestPatternList.Add(new TestPattern(null, "Off", (int)IN1508TestPat.Off));
                // Each entry pairs a resource bitmap, display text and its IN1508TestPat value;
                // list order sets the combo index, so Off is index 0 and Crop index 3.
                mTestPatternList.Add(new TestPattern(Properties.Resources.testpat_altpix,
                                    "Alt Pixels", (int)IN1508TestPat.Alt_Pixels));
                mTestPatternList.Add(new TestPattern(Properties.Resources.testpat_white,
                                    "White Field", (int)IN1508TestPat.White_Field));
                mTestPatternList.Add(new TestPattern(Properties.Resources.testpat_178crop,
                                    "Crop", (int)IN1508TestPat.Crop));

                comboTestPatterns.Items.Clear();
                // The combo holds the TestPattern objects themselves, so its selected item is a
                // TestPattern rather than a string.
                comboTestPatterns.Items.AddRange(mTestPatternList.ToArray());
            }
        }

        /// <summary>
        /// Set Output resolution to table
        /// </summary>
        private Dictionary<int, OutputResolution> BuildOutputResTable()
        {
            // Each entry is keyed by the same IN1508Resolution value passed as its id, so the
            // dictionary key and ResolutionId agree for every entry added here.
            Dictionary<int, OutputResolution> resDic = new Dictionary<int, OutputResolution>();

            resDic.Clear();

            try
            {

                // This one rate value is the default passed to every entry except 576p, which gets
                // its own 50 Hz default below.
                var cur = new OutputRefreshRate((int)IN1508RefreshRate._60Hz, "60 Hz", 64d, 1.02);

                // The two numbers after the label repeat the size in the label, 640 and 480 here,
                // followed by 64d and a version number that the later inline comments mark as
                // minimum firmware.
                OutputResolution res = new OutputResolution((int)IN1508Resolution._640x480, "640 x 480", 640, 480, 64d, 2d, cur);
                // Allowed rates come from GetRefreshRatesForResolution by resolution id; for 640 x
                // 480 that list is 50, 60 and 75 Hz.
                ArrayList refreshRate = GetRefreshRatesForResolution(res.ResolutionId);
                res.RefreshRateList = refreshRate;
                resDic.Add((int)IN1508Resolution._640x480, res);

                // Every entry repeats the same four steps: construct, fetch its rate list, attach
                // it, add under its id; a new resolution needs a matching case in
                // GetRefreshRatesForResolution or it gets an empty list.
                res = new OutputResolution((int)IN1508Resolution._800x600, "800 x 600", 800, 600, 64d, 2d, cur);
                refreshRate = GetRefreshRatesForResolution(res.ResolutionId);
                res.RefreshRateList = refreshRate;
                resDic.Add((int)IN1508Resolution._800x600, res);


                res = new OutputResolution((int)IN1508Resolution._1024x768, "1024 x 768", 1024, 768, 64d, 2d, cur);
                refreshRate = GetRefreshRatesForResolution(res.ResolutionId);
                res.RefreshRateList = refreshRate;
                resDic.Add((int)IN1508Resolution._1024x768, res);


                res = new OutputResolution((int)IN1508Resolution._1280x1024, "1280 x 1024", 1280, 1024, 64d, 2d, cur);
                refreshRate = GetRefreshRatesForResolution(res.ResolutionId);
                res.RefreshRateList = refreshRate;
                resDic.Add((int)IN1508Resolution._1280x1024, res);


                res = new OutputResolution((int)IN1508Resolution._1024x852, "1024 x 852", 1024, 852, 64d, 2d, cur);
                refreshRate = GetRefreshRatesForResolution(res.ResolutionId);
                res.RefreshRateList = refreshRate;
                resDic.Add((int)IN1508Resolution._1024x852, res);


                res = new OutputResolution((int)IN1508Resolution._1024x1024, "1024 x 1024", 1024, 1024, 64d, 2d, cur);
                refreshRate = GetRefreshRatesForResolution(res.ResolutionId);
                res.RefreshRateList = refreshRate;
                resDic.Add((int)IN1508Resolution._1024x1024, res);


                res = new OutputResolution((int)IN1508Resolution._1366x768, "1366 x 768", 1366, 768, 64d, 2d, cur);
                refreshRate = GetRefreshRatesForResolution(res.ResolutionId);
                res.RefreshRateList = refreshRate;
                resDic.Add((int)IN1508Resolution._1366x768, res);


                res = new OutputResolution((int)IN1508Resolution._1365x1024, "1365 x 1024", 1365, 1024, 64d, 2d, cur);
                refreshRate = GetRefreshRatesForResolution(res.ResolutionId);
                res.RefreshRateList = refreshRate;
                resDic.Add((int)IN1508Resolution._1365x1024, res);


                // From 1400 x 1050 the lists drop 75 Hz, leaving 50 and 60 Hz.
                res = new OutputResolution((int)IN1508Resolution._1400x1050, "1400 x 1050", 1400, 1050, 64d, 2d, cur);
                refreshRate = GetRefreshRatesForResolution(res.ResolutionId);
                res.RefreshRateList = refreshRate;
                resDic.Add((int)IN1508Resolution._1400x1050, res);

                res = new OutputResolution((int)IN1508Resolution._1600x1200, "1600 x 1200", 1600, 1200, 64d, 2d, cur);
                refreshRate = GetRefreshRatesForResolution(res.ResolutionId);
                res.RefreshRateList = refreshRate;
                resDic.Add((int)IN1508Resolution._1600x1200, res);


                // The label names a video format, so the size passed is given directly as 720 by
                // 483 rather than read from the text.
                res = new OutputResolution((int)IN1508Resolution._480p, "480p", 720, 483, 64d, 2d, cur);
                refreshRate = GetRefreshRatesForResolution(res.ResolutionId);
                res.RefreshRateList = refreshRate;
                resDic.Add((int)IN1508Resolution._480p, res);


                // 576p gets a 50 Hz default instead of the shared 60 Hz one, matching its rate
                // list, which holds only 50 Hz.
                res = new OutputResolution((int)IN1508Resolution._576p, "576p", 720, 576, 64d, 2d,
                                new OutputRefreshRate((int)IN1508RefreshRate._50Hz, "50 Hz", 64d, 2d));
                refreshRate = GetRefreshRatesForResolution(res.ResolutionId);
                res.RefreshRateList = refreshRate;
                resDic.Add((int)IN1508Resolution._576p, res);


                // For 720p and 1080i the rate list grows by 59.94 Hz from firmware 2.29, so these
                // entries differ between firmware versions.
                res = new OutputResolution((int)IN1508Resolution._720p, "720p", 1280, 720, 64d, 2d, cur);
                refreshRate = GetRefreshRatesForResolution(res.ResolutionId);
                res.RefreshRateList = refreshRate;
                resDic.Add((int)IN1508Resolution._720p, res);


                res = new OutputResolution((int)IN1508Resolution._1080i, "1080i", 1920, 540, 64d, 2d, cur);
                refreshRate = GetRefreshRatesForResolution(res.ResolutionId);
                res.RefreshRateList = refreshRate;
                resDic.Add((int)IN1508Resolution._1080i, res);


                // 1080p has the longest rate list in this table, up to four rates including 24 Hz.
                res = new OutputResolution((int)IN1508Resolution._1080p, "1080p", 1920, 1080, 64d, 2d, cur);
                refreshRate = GetRefreshRatesForResolution(res.ResolutionId);
                res.RefreshRateList = refreshRate;
                resDic.Add((int)IN1508Resolution._1080p, res);


                res = new OutputResolution((int)IN1508Resolution._1280x768, "1280 x 768", 1280, 768, 64d, 2d, cur);
                refreshRate = GetRefreshRatesForResolution(res.ResolutionId);
                res.RefreshRateList = refreshRate;
                resDic.Add((int)IN1508Resolution._1280x768, res);


                // These entries are added whatever mFirmwareVersionAsDouble is; the version passed
                // in (2.24 here) is stored with the entry and is not compared in this method.
                res = new OutputResolution((int)IN1508Resolution._1440x900, "1440 x 900", 1440, 900, 64d, 2.24,
                    cur);					// minimum FW 2.24
                refreshRate = GetRefreshRatesForResolution(res.ResolutionId);
                res.RefreshRateList = refreshRate;
                resDic.Add((int)IN1508Resolution._1440x900, res);


                res = new OutputResolution((int)IN1508Resolution._1680x1050, "1680 x 1050", 1680, 1050, 64d, 2.24,
                    cur);					// minimum FW 2.24
                refreshRate = GetRefreshRatesForResolution(res.ResolutionId);
                res.RefreshRateList = refreshRate;
                resDic.Add((int)IN1508Resolution._1680x1050, res);

                // 1280 x 800 and 852 x 480 carry 2.24 like the two entries above but take the 50
                // and 60 Hz list, while 1440 x 900 takes 60 and 75 Hz and 1680 x 1050 only 60 Hz.
                res = new OutputResolution((int)IN1508Resolution._1280x800, "1280 x 800", 1280, 800, 64d, 2.24,
                    cur);					// minimum FW 2.24
                refreshRate = GetRefreshRatesForResolution(res.ResolutionId);
                res.RefreshRateList = refreshRate;
                resDic.Add((int)IN1508Resolution._1280x800, res);


                res = new OutputResolution((int)IN1508Resolution._852x480, "852 x 480", 852, 480, 64d, 2.24,
                    cur);					// minimum FW 2.24

                refreshRate = GetRefreshRatesForResolution(res.ResolutionId);
                res.RefreshRateList = refreshRate;
                resDic.Add((int)IN1508Resolution._852x480, res);


                // 1080p Sharp shares 1920 x 1080 with 1080p but has its own id and a single 60 Hz
                // rate, against up to four rates for 1080p.
                res = new OutputResolution((int)IN1508Resolution._1080pSharp, "1080p Sharp", 1920, 1080, 64d, 2.3,
                    cur);					// minimum FW 2.3

                refreshRate = GetRefreshRatesForResolution(res.ResolutionId);
                res.RefreshRateList = refreshRate;
                resDic.Add((int)IN1508Resolution._1080pSharp, res);


                res = new OutputResolution((int)IN1508Resolution._1920x1200, "1920 x 1200", 1920, 1200, 64d,
                                            2.3,            // minimum FW 2.3
                                            cur);

                refreshRate = GetRefreshRatesForResolution(res.ResolutionId);
                res.RefreshRateList = refreshRate;
                resDic.Add((int)IN1508Resolution._1920x1200, res);


                // 1080p CVT is the third 1920 x 1080 entry, keyed separately, with a single 60 Hz
                // rate.
                res = new OutputResolution((int)IN1508Resolution._1080pCVT, "1080p CVT", 1920, 1080, 64d,
                                        2.31,           // minimum FW 2.31
                                        cur);
                refreshRate = GetRefreshRatesForResolution(res.ResolutionId);
                res.RefreshRateList = refreshRate;
                resDic.Add((int)IN1508Resolution._1080pCVT, res);
            }
            catch (Exception xcp)
            {
                // An exception ends the build early and returns the entries added so far; the
                // property then caches that partial table when it is not empty.
                Console.WriteLine(xcp.Message);
            }

            return resDic;
        }

        /// <summary>
        /// Get Refresh rate for each Resolution
        /// </summary>
        /// <param name="nResolution">int</param>
        /// <returns>ArrayList()</returns>
        private ArrayList GetRefreshRatesForResolution(int nResolution)
        {
            // Stays empty for any id not matched below, so callers get an empty list rather than
            // null.
            ArrayList refreshRate = new ArrayList();
            try
            {
                // Cases are grouped by the set of rates each resolution allows, and each rate is a
                // new object, so lists never share rate instances.
                switch (nResolution)
                {
                    // These resolutions allow 50, 60 and 75 Hz.
                    case (int)IN1508Resolution._640x480:
                    case (int)IN1508Resolution._800x600:
                    case (int)IN1508Resolution._1024x768:
                    case (int)IN1508Resolution._1280x1024:
                    case (int)IN1508Resolution._1024x852:
                    case (int)IN1508Resolution._1024x1024:
                    case (int)IN1508Resolution._1366x768:
                    case (int)IN1508Resolution._1365x1024:


                        refreshRate.Add(new OutputRefreshRate((int)IN1508RefreshRate._50Hz, "50 Hz", 64d, 1.15));
                        refreshRate.Add(new OutputRefreshRate((int)IN1508RefreshRate._60Hz, "60 Hz", 64d, 1.15));
                        refreshRate.Add(new OutputRefreshRate((int)IN1508RefreshRate._75Hz, "75 Hz", 64d, 1.15));

                        break;

                    // Same as the group above without 75 Hz.
                    case (int)IN1508Resolution._1400x1050:
                    case (int)IN1508Resolution._1600x1200:
                    case (int)IN1508Resolution._1280x800:
                    case (int)IN1508Resolution._852x480:

                        refreshRate.Add(new OutputRefreshRate((int)IN1508RefreshRate._50Hz, "50 Hz", 64d, 1.15));
                        refreshRate.Add(new OutputRefreshRate((int)IN1508RefreshRate._60Hz, "60 Hz", 64d, 1.15));

                        break;

                    // 720p and 1080i add 59.94 Hz only from firmware 2.29: at 2.28 they list 50
                    // and 60 Hz, at 2.29 they list 50, 60 and 59.94 Hz.
                    case (int)IN1508Resolution._720p:
                    case (int)IN1508Resolution._1080i:

                        refreshRate.Add(new OutputRefreshRate((int)IN1508RefreshRate._50Hz, "50 Hz", 64d, 1.15));
                        refreshRate.Add(new OutputRefreshRate((int)IN1508RefreshRate._60Hz, "60 Hz", 64d, 1.15));

                        if (mFirmwareVersionAsDouble >= 2.29)
                        {
                            refreshRate.Add(new OutputRefreshRate((int)IN1508RefreshRate._59_94Hz, "59.94 Hz", 64d,
                                1.15));
                        }
                        break;

                    // 1440 x 900 has no 50 Hz, only 60 and 75 Hz.
                    case (int)IN1508Resolution._1440x900:

                        refreshRate.Add(new OutputRefreshRate((int)IN1508RefreshRate._60Hz, "60 Hz", 64d, 1.15));
                        refreshRate.Add(new OutputRefreshRate((int)IN1508RefreshRate._75Hz, "75 Hz", 64d, 1.15));

                        break;

                    // For 480p the 59.94 Hz entry, when present, comes before 60 Hz, so its order
                    // differs from 720p, where 59.94 Hz comes last.
                    case (int)IN1508Resolution._480p:

                        if (mFirmwareVersionAsDouble >= 2.29)
                        {
                            refreshRate.Add(new OutputRefreshRate((int)IN1508RefreshRate._59_94Hz, "59.94 Hz", 64d,
                                1.15));
                        }

                        refreshRate.Add(new OutputRefreshRate((int)IN1508RefreshRate._60Hz, "60 Hz", 64d, 1.15));

                        break;

                    // Example: with firmware 2.3, 1080p yields 24, 50, 59.94 and 60 Hz in that
                    // order; with 2.2 the 59.94 entry is absent, leaving three.
                    case (int)IN1508Resolution._1080p:

                        refreshRate.Add(new OutputRefreshRate((int)IN1508RefreshRate._24Hz, "24 Hz", 64d, 1.15));
                        refreshRate.Add(new OutputRefreshRate((int)IN1508RefreshRate._50Hz, "50 Hz", 64d, 1.15));

                        if (mFirmwareVersionAsDouble >= 2.29)
                        {
                            refreshRate.Add(new OutputRefreshRate((int)IN1508RefreshRate._59_94Hz, "59.94 Hz", 64d,
                                1.15));
                        }

                        refreshRate.Add(new OutputRefreshRate((int)IN1508RefreshRate._60Hz, "60 Hz", 64d, 1.15));

                        break;

                    // These resolutions allow only 60 Hz.
                    case (int)IN1508Resolution._1280x768:
                    case (int)IN1508Resolution._1680x1050:
                    case (int)IN1508Resolution._1080pSharp:
                    case (int)IN1508Resolution._1920x1200:
                        refreshRate.Add(new OutputRefreshRate((int)IN1508RefreshRate._60Hz, "60 Hz", 64d, 1.15));

                        break;

                    // Only 50 Hz, matching the 50 Hz default given to 576p in both resolution
                    // tables.
                    case (int)IN1508Resolution._576p:

                        refreshRate.Add(new OutputRefreshRate((int)IN1508RefreshRate._50Hz, "50 Hz", 64d, 1.15));

                        break;

                    // The single rate here carries 2.31 as its last argument where the other cases
                    // carry 1.15.
                    case (int)IN1508Resolution._1080pCVT:              // firmware 2.31
                        refreshRate.Add(new OutputRefreshRate((int)IN1508RefreshRate._60Hz, "60 Hz", 64d, 2.31));

                        break;
                    // Any other id, including _Auto_0x0, falls through to here and gets an empty
                    // list.
                    default:

                        break;

                }
            }
            catch (Exception xcp)
            {
                // Unlike the table builders, which write to the console, this reports through
                // LogException with the method name; rates added before the exception are still
                // returned.
                LogException(xcp.Message, MethodBase.GetCurrentMethod().Name);
            }

            return refreshRate;
        }

		/// <summary>
		/// Build the EDID emulation resolution to table.
		/// </summary>
		private Dictionary<int, OutputResolution> BuildEdidResTable()
		{
            // Follows the output table but adds a leading "Match output resolution" entry for
            // newer firmware and takes its rates from GetRefreshRatesForEdidResolution.
            var resDic = new Dictionary<int, OutputResolution>();

			resDic.Clear();

			try
			{
                // Default 60 Hz rate passed to every entry here except 576p, including the auto
                // entry.
                var defRate = new OutputRefreshRate((int)IN1508RefreshRate._60Hz, "60 Hz", 64d, 1.02);

                // Only firmware 2.3 or later gets the auto entry; at 2.29 the table starts with
                // 640 x 480 and has one entry fewer.
                if (mFirmwareVersionAsDouble >= 2.3)
                {
                    OutputResolution res = new OutputResolution((int)IN1508Resolution._Auto_0x0,
                        "Match output resolution",
                        0, 0, 64d,
                        2.3,      // minimum FW 2.3
                        defRate);
                    // EDID entries take their rates from GetRefreshRatesForEdidResolution rather
                    // than the GetRefreshRatesForResolution used by the output table, so the two
                    // tables' rate lists are built separately.
                    ArrayList refreshRate = GetRefreshRatesForEdidResolution(res.ResolutionId);
                    res.RefreshRateList = refreshRate;
                    resDic.Add((int)IN1508Resolution._Auto_0x0, res);
                }

                // From here the entries match the output table's ids, sizes and version numbers
                // one for one.
                OutputResolution resn = new OutputResolution((int)IN1508Resolution._640x480, "640 x 480", 
                                                            640, 480, 64d,
                                                            2d, defRate);

                ArrayList refRate = GetRefreshRatesForEdidResolution(resn.ResolutionId);
                resn.RefreshRateList = refRate;
                resDic.Add((int)IN1508Resolution._640x480, resn);

                resn = new OutputResolution((int)IN1508Resolution._800x600, "800 x 600", 800,
                    600, 64d, 2d, defRate);
                refRate = GetRefreshRatesForEdidResolution(resn.ResolutionId);
                resn.RefreshRateList = refRate;
                resDic.Add((int)IN1508Resolution._800x600, resn);

                resn = new OutputResolution((int)IN1508Resolution._1024x768, "1024 x 768",
                    1024, 768, 64d, 2d, defRate);
                refRate = GetRefreshRatesForEdidResolution(resn.ResolutionId);
                resn.RefreshRateList = refRate;
                resDic.Add((int)IN1508Resolution._1024x768, resn);

                resn = new OutputResolution((int)IN1508Resolution._1280x1024, "1280 x 1024",
                    1280, 1024, 64d, 2d, defRate);
                refRate = GetRefreshRatesForEdidResolution(resn.ResolutionId);
                resn.RefreshRateList = refRate;
                resDic.Add((int)IN1508Resolution._1280x1024, resn);

                resn = new OutputResolution((int)IN1508Resolution._1024x852, "1024 x 852", 1024, 852,
                    64d, 2d, defRate);
                refRate = GetRefreshRatesForEdidResolution(resn.ResolutionId);
                resn.RefreshRateList = refRate;
                resDic.Add((int)IN1508Resolution._1024x852, resn);


                resn = new OutputResolution((int)IN1508Resolution._1024x1024, "1024 x 1024", 1024, 1024, 64d, 2d, defRate);
                refRate = GetRefreshRatesForEdidResolution(resn.ResolutionId);
                resn.RefreshRateList = refRate;
                resDic.Add((int)IN1508Resolution._1024x1024, resn);


                resn = new OutputResolution((int)IN1508Resolution._1366x768, "1366 x 768", 1366, 768, 64d, 2d, defRate);
                refRate = GetRefreshRatesForEdidResolution(resn.ResolutionId);
                resn.RefreshRateList = refRate;
                resDic.Add((int)IN1508Resolution._1366x768, resn);


                resn = new OutputResolution((int)IN1508Resolution._1365x1024, "1365 x 1024", 1365, 1024, 64d, 2d, defRate);
                refRate = GetRefreshRatesForEdidResolution(resn.ResolutionId);
                resn.RefreshRateList = refRate;
                resDic.Add((int)IN1508Resolution._1365x1024, resn);


                resn = new OutputResolution((int)IN1508Resolution._1400x1050, "1400 x 1050", 1400, 1050, 64d, 2d, defRate);
                refRate = GetRefreshRatesForEdidResolution(resn.ResolutionId);
                resn.RefreshRateList = refRate;
                resDic.Add((int)IN1508Resolution._1400x1050, resn);

                resn = new OutputResolution((int)IN1508Resolution._1600x1200, "1600 x 1200", 1600, 1200, 64d, 2d, defRate);
                refRate = GetRefreshRatesForEdidResolution(resn.ResolutionId);
                resn.RefreshRateList = refRate;
                resDic.Add((int)IN1508Resolution._1600x1200, resn);


                // 480p again uses 720 by 483, as in the output table.
                resn = new OutputResolution((int)IN1508Resolution._480p, "480p", 720, 483, 64d, 2d, defRate);
                refRate = GetRefreshRatesForEdidResolution(resn.ResolutionId);
                resn.RefreshRateList = refRate;
                resDic.Add((int)IN1508Resolution._480p, resn);


                // As in the output table, 576p gets a 50 Hz default of its own rather than
                // defRate.
                resn = new OutputResolution((int)IN1508Resolution._576p, "576p", 720, 576, 64d, 2d,
                    new OutputRefreshRate((int)IN1508RefreshRate._50Hz, "50 Hz", 64d, 2d));
                refRate = GetRefreshRatesForEdidResolution(resn.ResolutionId);
                resn.RefreshRateList = refRate;
                resDic.Add((int)IN1508Resolution._576p, resn);


                resn = new OutputResolution((int)IN1508Resolution._720p, "720p", 1280, 720, 64d, 2d, defRate);
                refRate = GetRefreshRatesForEdidResolution(resn.ResolutionId);
                resn.RefreshRateList = refRate;
                resDic.Add((int)IN1508Resolution._720p, resn);


                resn = new OutputResolution((int)IN1508Resolution._1080i, "1080i", 1920, 540, 64d, 2d, defRate);
                refRate = GetRefreshRatesForEdidResolution(resn.ResolutionId);
                resn.RefreshRateList = refRate;
                resDic.Add((int)IN1508Resolution._1080i, resn);


                resn = new OutputResolution((int)IN1508Resolution._1080p, "1080p", 1920, 1080, 64d, 2d, defRate);
                refRate = GetRefreshRatesForEdidResolution(resn.ResolutionId);
                resn.RefreshRateList = refRate;
                resDic.Add((int)IN1508Resolution._1080p, resn);


                resn = new OutputResolution((int)IN1508Resolution._1280x768, "1280 x 768", 1280, 768, 64d, 2d, defRate);
                refRate = GetRefreshRatesForEdidResolution(resn.ResolutionId);
                resn.RefreshRateList = refRate;
                resDic.Add((int)IN1508Resolution._1280x768, resn);


                // Added regardless of firmware; the 2.24 passed here is stored with the entry and
                // is not checked against mFirmwareVersionAsDouble in this method.
                resn = new OutputResolution((int)IN1508Resolution._1440x900, "1440 x 900", 1440, 900, 64d, 2.24, defRate);    // minimum FW 2.24
                refRate = GetRefreshRatesForEdidResolution(resn.ResolutionId);
                resn.RefreshRateList = refRate;
                resDic.Add((int)IN1508Resolution._1440x900, resn);


                resn = new OutputResolution((int)IN1508Resolution._1680x1050, "1680 x 1050", 1680, 1050, 64d, 2.24, defRate);    // minimum FW 2.24
                refRate = GetRefreshRatesForEdidResolution(resn.ResolutionId);
                resn.RefreshRateList = refRate;
                resDic.Add((int)IN1508Resolution._1680x1050, resn);

                resn = new OutputResolution((int)IN1508Resolution._1280x800, "1280 x 800", 1280, 800, 64d, 2.24, defRate);    // minimum FW 2.24
                refRate = GetRefreshRatesForEdidResolution(resn.ResolutionId);
                resn.RefreshRateList = refRate;
                resDic.Add((int)IN1508Resolution._1280x800, resn);


                resn = new OutputResolution((int)IN1508Resolution._852x480, "852 x 480", 852, 480, 64d, 2.24, defRate);    // minimum FW 2.24
                refRate = GetRefreshRatesForEdidResolution(resn.ResolutionId);
                resn.RefreshRateList = refRate;
                resDic.Add((int)IN1508Resolution._852x480, resn);


                // Like 1440 x 900 above, the 2.3 here is stored, not checked; only the auto entry
                // is actually gated on firmware in this method.
                resn = new OutputResolution((int)IN1508Resolution._1080pSharp, "1080p Sharp", 1920, 1080, 64d, 2.3, defRate);    // minimum FW 2.3
                refRate = GetRefreshRatesForEdidResolution(resn.ResolutionId);
                resn.RefreshRateList = refRate;
                resDic.Add((int)IN1508Resolution._1080pSharp, resn);


                resn = new OutputResolution((int)IN1508Resolution._1920x1200, "1920 x 1200", 1920, 1200, 64d, 2.3, defRate);    // minimum FW 2.3
                refRate = GetRefreshRatesForEdidResolution(resn.ResolutionId);
                resn.RefreshRateList = refRate;
                resDic.Add((int)IN1508Resolution._1920x1200, resn);


                // Last entry; a duplicate id anywhere above would make Dictionary.Add throw and
                // skip the remaining entries, this one included.
                resn = new OutputResolution((int)IN1508Resolution._1080pCVT, "1080p CVT", 1920, 1080, 64d,
                                        2.31,           // minimum FW 2.31
                                        defRate);
                refRate = GetRefreshRatesForEdidResolution(resn.ResolutionId);
                resn.RefreshRateList = refRate;
                resDic.Add((int)IN1508Resolution._1080pCVT, resn);
            }
            catch (Exception xcp)
            {
                // On an exception the entries added so far are returned; if only the auto entry
                // had been added, that single entry is what the property caches.
                Console.WriteLine(xcp.Message);
            }

            return resDic;
        }

        #region Windows Form Designer variables

        /// <summary>
        /// Fields created and laid out by the Windows Forms designer; components is the designer's
        /// container for non-visual components.
        /// </summary>
        private IContainer components;
        private TabControl tabControlMain;
        private TabPage tabControl;
        private GroupBox grpSelectAV;
        private Button btnSelectBoth;
        private Button btnSelectAudio;
        private Button btnSelectVideo;
        private GroupBox groupBoxInfoOutput;
        private Label lblStandard;
        private Label label4;
        private Label lblOutputFormat;
        private Label label1;
        private Panel screenOutput;
        private Button btnOutput;
        private GroupBox grpIOControl;
        private GroupBox grpInputs;
        private RadioButton btnInput4;
        private RadioButton btnInput3;
        private RadioButton btnInput2;
        private RadioButton btnInput1;
        private CheckBox checkFreeze;
        private GroupBox grpAVMute;
        private CheckBox checkMuteAudio;
        private CheckBox checkMuteVideo;
        private TabPage tabIOConfig;
        private TabPage tabAdvancedSetup;
        private GroupBox groupBoxVolume;
        private GroupBox groupBox7;
        private RadioButton radioIocInput3;
        private RadioButton radioIocInput2;
        private RadioButton radioIocInput1;
        private RadioButton radioIocInput4;
        private GroupBox groupBox8;
        private ComboBox comboVidFormat;
        private GroupBox grpOutputConfig;
        private Label label33;
        private Label label32;
        private Label label31;
        private Label label30;
        private ComboBox comboSyncPolarity;
        private ComboBox comboSyncFormat;
        private ComboBox comboRefreshRate;
        private ComboBox comboResolution;
        private GroupBox grpPipAudioFollow;
        private RadioButton radioAudioFollowPIP;
        private RadioButton radioAudioFollowMain;
        private GroupBox grpRGBDelay;
        private GroupBox grpTestPattern;
        private Label lblRGBDelay;
        private TrackBar trackRGBDelay;
        private GroupBox grpAdvancedOptions;
        private CheckBox checkBlueMode;
        private Label label36;
        private Label label35;
        private CheckBox checkFadeMode;
        private GroupBox grpPIPCtrls;
        private RadioButton radioPIPOff;
        private Button btnPIPSwap;
        private Label lblOutputView;
        private GroupBox grpAudioLevel;
        private TrackBar trackBarAudioGain;
        private Label label27;
        private Label label26;
        private Label lblAudioLevel;
        private Label label25;
        private Label lblVolumePlus;
        private TrackBar trackVolume;
        private Label lblVolMinus;
        private Label lblVolume;
        /// <summary>
        /// Filled by InitTestPatternImageList with TestPattern objects, cleared first on each call.
        /// </summary>
        private ComboBox comboTestPatterns;
        private Button btnPipWindow;
        private PictureBox pictureBoxTestPatterns;
        private Button btnToggleAudioSource;
        private Label label29;
        private ContextMenuStrip contextMenuStripInput;
        private ToolStripMenuItem sizeToFullScreenToolStripMenuItem;
        private ToolStripMenuItem positionAtCenterScreenToolStripMenuItem;
        private ContextMenuStrip contextMenuStripPIP;
        private ToolStripMenuItem sizeToFullScreenToolStripMenuItem1;
        private ToolStripMenuItem positionAtCenterScreenToolStripMenuItem1;
        private Label lblCtrlInp7Format;
        private Label lblCtrlInp3Format;
        private Label lblCtrlInp2Format;
        private Label lblCtrlInp1Format;
        private Label label52;
        private ToolTip toolTip;
        private Label label9;
        private RadioButton btnInput8;
        private RadioButton btnInput7;
        private RadioButton btnInput6;
        private RadioButton btnInput5;
        private Label lblCtrlInp4Format;
        private Label lblCtrlInp8Format;
        private Label lblCtrlInp6Format;
        private Label lblCtrlInp5Format;
        private Label label34;
        private RadioButton radioPIPOn;
        private CheckBox checkAudioDelay;
        private GroupBox groupBoxPicture;
        private ExtendedListView lsvImageZoomPan;
        private ColumnHeader columnHdrZoomPan;
        private ColumnHeader columnHdrZoomPanValue;
        private ColumnHeader columnHdrZoomPanMinMax;
        private ExtendedListView lsvInpSettings;
        private ColumnHeader columnHdrInpSettings;
        private ColumnHeader columnHdrInpSettingsValue;
        private ColumnHeader columnHdrInpSettingsMinMax;
        private ExtendedListView lsvImageControls;
        private ColumnHeader columnHdrImage;
        private ColumnHeader columnHdrImgValue;
        private ColumnHeader columnHdrImgMinMax;
        private NumericUpDnWithUpDnBtnEventHandlers numericUpDnImageCtrls;
        private VScrollBar vScrollBarPan;
        private NumericUpDnWithUpDnBtnEventHandlers numericUpDnSize;
        private NumericUpDnWithUpDnBtnEventHandlers numericUpDnInputSampling;
        private HScrollBar hScrollBarPan;
        private ComboBox comboAspectRatio;
        private GroupBox groupBox1;
        private NumericUpDnWithUpDnBtnEventHandlers numericUpDnAudioLevel;
        private ComboBox comboPIPSize;
        private DataGridView dataGridViewInputConfig;
        private Label lblAudioLevelNote;
        private Label lblCurrentAudioInput;
        private DataGridViewTextBoxColumn ColumnInput;
        private DataGridViewNumericUpDownColumn ColumnAudioLevel;
        private GroupBox groupBox2;
        private CheckBox checkIRReceiverEnable;
        private CheckBox checkDVIAutoDetect;
        private Button btnAutoImage;
        private GroupBox groupEDIDEmulation;
        private Label label2;
        private Label label3;
        private ComboBox comboEDIDRefreshRate;
        /// <summary>
        /// Named for EDID emulation, alongside comboEDIDRefreshRate; the EDID tables above are
        /// exposed as dictionaries keyed by id.
        /// </summary>
        private ComboBox comboEDIDResolution;
        private RadioButton radioButtonExecutiveMode1;
        private RadioButton radioButtonExecutiveMode2;
        private CheckBox checkBoxExecuteMode;

        #endregion
    }
}
