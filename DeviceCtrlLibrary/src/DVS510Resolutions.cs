/*
 * Builds an in-memory lookup table of the DVS 510 output resolutions and rates, keyed by an
 * integer resolution code. An instance holds a part number and hardware and firmware versions,
 * which the constructor sets and the properties read or replace. BuildOutputResTable reads none of
 * them, so every call yields the same 81 entries whatever the instance holds. Each call creates a
 * fresh dictionary, fills it in a fixed order and returns it. Callers can therefore change a
 * returned table without affecting later calls. No call order is required beyond constructing the
 * object.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DeviceCtrlLibrary
{
    /// <summary>
    /// This class contains methods and members that provide access to the output resolution data
    /// of the DVS 510.  The table is built from a fixed list of output resolutions and rates.
    /// </summary>
    public class DVS510Resolutions
    {
        // private members
        double hwVersion;
        /// <summary>
        /// Like hwVersion above, this field is written only by the constructor and its property
        /// setter and read only by its property getter.
        /// </summary>
        double fwVersion;
        /// <summary>
        /// The constructor does not check its argument, so this can hold null or an empty string.
        /// </summary>
        string partNumber;

        /// <summary>
        /// Returns the hardware version.
        /// </summary>
        public double HWVersion
        {
            // Returns whatever the constructor or the most recent set stored; nothing here derives
            // or converts it.
            get
            {
                return hwVersion;
            }
            // Accepts any double, including zero, negative values or NaN, with no range check.
            set
            {
                hwVersion = value;
            }
        }

        /// <summary>
        /// Returns the firmware version of the DVS 510.
        /// </summary>
        public double FWVersion
        {
            // Changing FWVersion after construction does not alter what BuildOutputResTable
            // returns, since that method never reads it.
            get
            {
                return fwVersion;
            }
            // Stored as given, with no comparison against HWVersion or any other value.
            set
            {
                fwVersion = value;
            }
        }

        /// <summary>
        /// Returns the DVS 510's part number.
        /// </summary>
        public string PartNumber
        {
            // No member of this class compares or parses the part number, so any string, including
            // null, is kept as is.
            get
            {
                return partNumber;
            }
            // Replacing the part number has no effect on the resolution table, which is built from
            // literals only.
            set
            {
                partNumber = value;
            }
        }

        /// <summary>
        /// Constructor for the DVS 510 Resolution Table Generator
        /// </summary>
        /// <param name="strPartNumber"></param>
        /// <param name="hwVer"></param>
        /// <param name="fwVer"></param>
        public DVS510Resolutions(string strPartNumber, double hwVer, double fwVer)
        {
            // The three assignments are independent of one another, so their order does not
            // matter.
            partNumber = strPartNumber;
            hwVersion = hwVer;
            fwVersion = fwVer;
        }

        /// <summary>
        /// This method builds the table of output resolutions and rates supported by the device.
        /// </summary>
        /// <returns>A dictionary of OutputResolutionAndRate objects keyed by resolution code</returns>
        public Dictionary<int, OutputResolutionAndRate> BuildOutputResTable()
        {
            // A new dictionary is made on every call, so each caller owns its result and two
            // returned tables never share entries.
            Dictionary<int, OutputResolutionAndRate> outputResolutions = new Dictionary<int, OutputResolutionAndRate>();

            // Clear on the just-created dictionary leaves it empty, which is the state the Add
            // calls below expect.
            outputResolutions.Clear();


            // If any step inside throws, the catch only prints the message and the method still
            // returns the dictionary with the entries added before the failure. Callers then get a
            // partial table instead of an exception. Dictionary.Add throws on a repeated key, so
            // every code below must appear only once.
            try
            {
                // Each entry repeats one pattern. The first argument is the same code used as the
                // dictionary key, followed by a label and two integers matching the numbers in the
                // label. Then come two numeric values that are identical in every entry, and the
                // rate text copied from the label. For example, key 20 yields the entry labelled
                // 1024 x 768 @ 60Hz with 1024 and 768.
                OutputResolutionAndRate resRate = new OutputResolutionAndRate(10, "640 x 480 @ 50Hz", 640, 480, 64.0, 1.15, "50Hz");
                outputResolutions.Add(10, resRate);

                resRate = new OutputResolutionAndRate(11, "640 x 480 @ 60Hz", 640, 480, 64.0, 1.15, "60Hz");
                outputResolutions.Add(11, resRate);

                resRate = new OutputResolutionAndRate(12, "640 x 480 @ 75Hz", 640, 480, 64.0, 1.15, "75Hz");
                outputResolutions.Add(12, resRate);

                // Codes 10 through 54 come in groups of three per resolution, ordered 50Hz, 60Hz,
                // 75Hz. Code 10 + 3k is therefore the 50Hz entry of the k-th resolution; k = 3
                // gives 19, which is 1024 x 768 @ 50Hz.
                resRate = new OutputResolutionAndRate(13, "800 x 600 @ 50Hz", 800, 600, 64.0, 1.15, "50Hz");
                outputResolutions.Add(13, resRate);

                resRate = new OutputResolutionAndRate(14, "800 x 600 @ 60Hz", 800, 600, 64.0, 1.15, "60Hz");
                outputResolutions.Add(14, resRate);

                resRate = new OutputResolutionAndRate(15, "800 x 600 @ 75Hz", 800, 600, 64.0, 1.15, "75Hz");
                outputResolutions.Add(15, resRate);

                resRate = new OutputResolutionAndRate(16, "852 x 480 @ 50Hz", 852, 480, 64.0, 1.15, "50Hz");
                outputResolutions.Add(16, resRate);

                resRate = new OutputResolutionAndRate(17, "852 x 480 @ 60Hz", 852, 480, 64.0, 1.15, "60Hz");
                outputResolutions.Add(17, resRate);

                resRate = new OutputResolutionAndRate(18, "852 x 480 @ 75Hz", 852, 480, 64.0, 1.15, "75Hz");
                outputResolutions.Add(18, resRate);

                resRate = new OutputResolutionAndRate(19, "1024 x 768 @ 50Hz", 1024, 768, 64.0, 1.15, "50Hz");
                outputResolutions.Add(19, resRate);

                resRate = new OutputResolutionAndRate(20, "1024 x 768 @ 60Hz", 1024, 768, 64.0, 1.15, "60Hz");
                outputResolutions.Add(20, resRate);

                resRate = new OutputResolutionAndRate(21, "1024 x 768 @ 75Hz", 1024, 768, 64.0, 1.15, "75Hz");
                outputResolutions.Add(21, resRate);

                // The 1024 x 852 group uses codes 22 to 24, and its label and integers agree, like
                // every other entry in the table.
                resRate = new OutputResolutionAndRate(22, "1024 x 852 @ 50Hz", 1024, 852, 64.0, 1.15, "50Hz");
                outputResolutions.Add(22, resRate);

                resRate = new OutputResolutionAndRate(23, "1024 x 852 @ 60Hz", 1024, 852, 64.0, 1.15, "60Hz");
                outputResolutions.Add(23, resRate);

                resRate = new OutputResolutionAndRate(24, "1024 x 852 @ 75Hz", 1024, 852, 64.0, 1.15, "75Hz");
                outputResolutions.Add(24, resRate);

                resRate = new OutputResolutionAndRate(25, "1024 x 1024 @ 50Hz", 1024, 1024, 64.0, 1.15, "50Hz");
                outputResolutions.Add(25, resRate);

                resRate = new OutputResolutionAndRate(26, "1024 x 1024 @ 60Hz", 1024, 1024, 64.0, 1.15, "60Hz");
                outputResolutions.Add(26, resRate);

                resRate = new OutputResolutionAndRate(27, "1024 x 1024 @ 75Hz", 1024, 1024, 64.0, 1.15, "75Hz");
                outputResolutions.Add(27, resRate);

                resRate = new OutputResolutionAndRate(28, "1280 x 768 @ 50Hz", 1280, 768, 64.0, 1.15, "50Hz");
                outputResolutions.Add(28, resRate);

                resRate = new OutputResolutionAndRate(29, "1280 x 768 @ 60Hz", 1280, 768, 64.0, 1.15, "60Hz");
                outputResolutions.Add(29, resRate);

                resRate = new OutputResolutionAndRate(30, "1280 x 768 @ 75Hz", 1280, 768, 64.0, 1.15, "75Hz");
                outputResolutions.Add(30, resRate);

                resRate = new OutputResolutionAndRate(31, "1280 x 800 @ 50Hz", 1280, 800, 64.0, 1.15, "50Hz");
                outputResolutions.Add(31, resRate);

                resRate = new OutputResolutionAndRate(32, "1280 x 800 @ 60Hz", 1280, 800, 64.0, 1.15, "60Hz");
                outputResolutions.Add(32, resRate);

                resRate = new OutputResolutionAndRate(33, "1280 x 800 @ 75Hz", 1280, 800, 64.0, 1.15, "75Hz");
                outputResolutions.Add(33, resRate);

                resRate = new OutputResolutionAndRate(34, "1280 x 1024 @ 50Hz", 1280, 1024, 64.0, 1.15, "50Hz");
                outputResolutions.Add(34, resRate);

                resRate = new OutputResolutionAndRate(35, "1280 x 1024 @ 60Hz", 1280, 1024, 64.0, 1.15, "60Hz");
                outputResolutions.Add(35, resRate);

                resRate = new OutputResolutionAndRate(36, "1280 x 1024 @ 75Hz", 1280, 1024, 64.0, 1.15, "75Hz");
                outputResolutions.Add(36, resRate);

                // 1360 x 765 (codes 37 to 39) and 1360 x 768 (codes 40 to 42) are separate entries
                // with separate codes, so a lookup by code must use the exact one.
                resRate = new OutputResolutionAndRate(37, "1360 x 765 @ 50Hz", 1360, 765, 64.0, 1.15, "50Hz");
                outputResolutions.Add(37, resRate);

                resRate = new OutputResolutionAndRate(38, "1360 x 765 @ 60Hz", 1360, 765, 64.0, 1.15, "60Hz");
                outputResolutions.Add(38, resRate);

                resRate = new OutputResolutionAndRate(39, "1360 x 765 @ 75Hz", 1360, 765, 64.0, 1.15, "75Hz");
                outputResolutions.Add(39, resRate);

                resRate = new OutputResolutionAndRate(40, "1360 x 768 @ 50Hz", 1360, 768, 64.0, 1.15, "50Hz");
                outputResolutions.Add(40, resRate);

                resRate = new OutputResolutionAndRate(41, "1360 x 768 @ 60Hz", 1360, 768, 64.0, 1.15, "60Hz");
                outputResolutions.Add(41, resRate);

                resRate = new OutputResolutionAndRate(42, "1360 x 768 @ 75Hz", 1360, 768, 64.0, 1.15, "75Hz");
                outputResolutions.Add(42, resRate);

                resRate = new OutputResolutionAndRate(43, "1365 x 768 @ 50Hz", 1365, 768, 64.0, 1.15, "50Hz");
                outputResolutions.Add(43, resRate);

                resRate = new OutputResolutionAndRate(44, "1365 x 768 @ 60Hz", 1365, 768, 64.0, 1.15, "60Hz");
                outputResolutions.Add(44, resRate);

                resRate = new OutputResolutionAndRate(45, "1365 x 768 @ 75Hz", 1365, 768, 64.0, 1.15, "75Hz");
                outputResolutions.Add(45, resRate);

                resRate = new OutputResolutionAndRate(46, "1366 x 768 @ 50Hz", 1366, 768, 64.0, 1.15, "50Hz");
                outputResolutions.Add(46, resRate);

                resRate = new OutputResolutionAndRate(47, "1366 x 768 @ 60Hz", 1366, 768, 64.0, 1.15, "60Hz");
                outputResolutions.Add(47, resRate);

                resRate = new OutputResolutionAndRate(48, "1366 x 768 @ 75Hz", 1366, 768, 64.0, 1.15, "75Hz");
                outputResolutions.Add(48, resRate);

                // The 1365 width appears twice, with height 768 at codes 43 to 45 and height 1024
                // at codes 49 to 51, interleaved with 1366 x 768 at 46 to 48.
                resRate = new OutputResolutionAndRate(49, "1365 x 1024 @ 50Hz", 1365, 1024, 64.0, 1.15, "50Hz");
                outputResolutions.Add(49, resRate);

                resRate = new OutputResolutionAndRate(50, "1365 x 1024 @ 60Hz", 1365, 1024, 64.0, 1.15, "60Hz");
                outputResolutions.Add(50, resRate);

                resRate = new OutputResolutionAndRate(51, "1365 x 1024 @ 75Hz", 1365, 1024, 64.0, 1.15, "75Hz");
                outputResolutions.Add(51, resRate);

                resRate = new OutputResolutionAndRate(52, "1440 x 900 @ 50Hz", 1440, 900, 64.0, 1.15, "50Hz");
                outputResolutions.Add(52, resRate);

                resRate = new OutputResolutionAndRate(53, "1440 x 900 @ 60Hz", 1440, 900, 64.0, 1.15, "60Hz");
                outputResolutions.Add(53, resRate);

                resRate = new OutputResolutionAndRate(54, "1440 x 900 @ 75Hz", 1440, 900, 64.0, 1.15, "75Hz");
                outputResolutions.Add(54, resRate);

                // From code 55 the three-per-resolution pattern stops. 1400 x 1050, 1680 x 1050,
                // 1600 x 1200 and 1920 x 1200 each have only 50Hz and 60Hz, so codes pair up:
                // 55-56, 57-58, 59-60, 61-62.
                resRate = new OutputResolutionAndRate(55, "1400 x 1050 @ 50Hz", 1400, 1050, 64.0, 1.15, "50Hz");
                outputResolutions.Add(55, resRate);

                resRate = new OutputResolutionAndRate(56, "1400 x 1050 @ 60Hz", 1400, 1050, 64.0, 1.15, "60Hz");
                outputResolutions.Add(56, resRate);

                resRate = new OutputResolutionAndRate(57, "1680 x 1050 @ 50Hz", 1680, 1050, 64.0, 1.15, "50Hz");
                outputResolutions.Add(57, resRate);

                resRate = new OutputResolutionAndRate(58, "1680 x 1050 @ 60Hz", 1680, 1050, 64.0, 1.15, "60Hz");
                outputResolutions.Add(58, resRate);

                resRate = new OutputResolutionAndRate(59, "1600 x 1200 @ 50Hz", 1600, 1200, 64.0, 1.15, "50Hz");
                outputResolutions.Add(59, resRate);

                resRate = new OutputResolutionAndRate(60, "1600 x 1200 @ 60Hz", 1600, 1200, 64.0, 1.15, "60Hz");
                outputResolutions.Add(60, resRate);

                resRate = new OutputResolutionAndRate(61, "1920 x 1200 @ 50Hz", 1920, 1200, 64.0, 1.15, "50Hz");
                outputResolutions.Add(61, resRate);

                resRate = new OutputResolutionAndRate(62, "1920 x 1200 @ 60Hz", 1920, 1200, 64.0, 1.15, "60Hz");
                outputResolutions.Add(62, resRate);

                // Codes 63 to 90 put format names such as 480p or 1080i in the label instead of
                // width x height, and add fractional rates such as 59.94Hz. The rate is carried as
                // text exactly as written, not as a number. Both 480p entries pass 720 and 483.
                resRate = new OutputResolutionAndRate(63, "480p @ 59.94Hz", 720, 483, 64.0, 1.15, "59.94Hz");
                outputResolutions.Add(63, resRate);

                resRate = new OutputResolutionAndRate(64, "480p @ 60Hz", 720, 483, 64.0, 1.15, "60Hz");
                outputResolutions.Add(64, resRate);

                resRate = new OutputResolutionAndRate(65, "576p @ 50Hz", 720, 576, 64.0, 1.15, "50Hz");
                outputResolutions.Add(65, resRate);

                // The six 720p entries, codes 66 to 71, all pass 1280 and 720 and differ only in
                // the rate text, running 25Hz to 60Hz.
                resRate = new OutputResolutionAndRate(66, "720p @ 25Hz", 1280, 720, 64.0, 1.15, "25Hz");
                outputResolutions.Add(66, resRate);

                resRate = new OutputResolutionAndRate(67, "720p @ 29.97Hz", 1280, 720, 64.0, 1.15, "29.97Hz");
                outputResolutions.Add(67, resRate);

                resRate = new OutputResolutionAndRate(68, "720p @ 30Hz", 1280, 720, 64.0, 1.15, "30Hz");
                outputResolutions.Add(68, resRate);

                resRate = new OutputResolutionAndRate(69, "720p @ 50Hz", 1280, 720, 64.0, 1.15, "50Hz");
                outputResolutions.Add(69, resRate);

                resRate = new OutputResolutionAndRate(70, "720p @ 59.94Hz", 1280, 720, 64.0, 1.15, "59.94Hz");
                outputResolutions.Add(70, resRate);

                resRate = new OutputResolutionAndRate(71, "720p @ 60Hz", 1280, 720, 64.0, 1.15, "60Hz");
                outputResolutions.Add(71, resRate);

                // For the three 1080i entries the second integer is 540, half of the 1080 in the
                // label. The 1080p entries further down pass 1080.
                resRate = new OutputResolutionAndRate(72, "1080i @ 50Hz", 1920, 540, 64.0, 1.15, "50Hz");
                outputResolutions.Add(72, resRate);

                resRate = new OutputResolutionAndRate(73, "1080i @ 59.94Hz", 1920, 540, 64.0, 1.15, "59.94Hz");
                outputResolutions.Add(73, resRate);

                resRate = new OutputResolutionAndRate(74, "1080i @ 60Hz", 1920, 540, 64.0, 1.15, "60Hz");
                outputResolutions.Add(74, resRate);

                // The 1080p entries take codes 75 to 82 with eight rates in ascending order, from
                // 23.98Hz to 60Hz.
                resRate = new OutputResolutionAndRate(75, "1080p @ 23.98Hz", 1920, 1080, 64.0, 1.15, "23.98Hz");
                outputResolutions.Add(75, resRate);

                resRate = new OutputResolutionAndRate(76, "1080p @ 24Hz", 1920, 1080, 64.0, 1.15, "24Hz");
                outputResolutions.Add(76, resRate);

                resRate = new OutputResolutionAndRate(77, "1080p @ 25Hz", 1920, 1080, 64.0, 1.15, "25Hz");
                outputResolutions.Add(77, resRate);

                resRate = new OutputResolutionAndRate(78, "1080p @ 29.97Hz", 1920, 1080, 64.0, 1.15, "29.97Hz");
                outputResolutions.Add(78, resRate);

                resRate = new OutputResolutionAndRate(79, "1080p @ 30Hz", 1920, 1080, 64.0, 1.15, "30Hz");
                outputResolutions.Add(79, resRate);

                resRate = new OutputResolutionAndRate(80, "1080p @ 50Hz", 1920, 1080, 64.0, 1.15, "50Hz");
                outputResolutions.Add(80, resRate);

                resRate = new OutputResolutionAndRate(81, "1080p @ 59.94Hz", 1920, 1080, 64.0, 1.15, "59.94Hz");
                outputResolutions.Add(81, resRate);

                resRate = new OutputResolutionAndRate(82, "1080p @ 60Hz", 1920, 1080, 64.0, 1.15, "60Hz");
                outputResolutions.Add(82, resRate);

                // The 2048 x 1080 entries repeat the eight 1080p rates in the same order. Code n +
                // 8 is therefore the 2048-wide counterpart of 1080p code n; for example, 75
                // (23.98Hz) maps to 83.
                resRate = new OutputResolutionAndRate(83, "2048 x 1080 @ 23.98Hz", 2048, 1080, 64.0, 1.15, "23.98Hz");
                outputResolutions.Add(83, resRate);

                resRate = new OutputResolutionAndRate(84, "2048 x 1080 @ 24Hz", 2048, 1080, 64.0, 1.15, "24Hz");
                outputResolutions.Add(84, resRate);

                resRate = new OutputResolutionAndRate(85, "2048 x 1080 @ 25Hz", 2048, 1080, 64.0, 1.15, "25Hz");
                outputResolutions.Add(85, resRate);

                resRate = new OutputResolutionAndRate(86, "2048 x 1080 @ 29.97Hz", 2048, 1080, 64.0, 1.15, "29.97Hz");
                outputResolutions.Add(86, resRate);

                resRate = new OutputResolutionAndRate(87, "2048 x 1080 @ 30Hz", 2048, 1080, 64.0, 1.15, "30Hz");
                outputResolutions.Add(87, resRate);

                resRate = new OutputResolutionAndRate(88, "2048 x 1080 @ 50Hz", 2048, 1080, 64.0, 1.15, "50Hz");
                outputResolutions.Add(88, resRate);

                resRate = new OutputResolutionAndRate(89, "2048 x 1080 @ 59.94Hz", 2048, 1080, 64.0, 1.15, "59.94Hz");
                outputResolutions.Add(89, resRate);

                resRate = new OutputResolutionAndRate(90, "2048 x 1080 @ 60Hz", 2048, 1080, 64.0, 1.15, "60Hz");
                // Code 90 is the last and largest key, so the complete table has 81 entries, one
                // for each code from 10 to 90 with none skipped.
                outputResolutions.Add(90, resRate);
            }
            catch (Exception e)
            {
                // Only the message goes to the console. The exception is not rethrown and its
                // stack trace is not kept, so the caller cannot tell that the table is short.
                Console.WriteLine(e.Message);
            }

            // Reached on both the normal and the exception path, so this method never returns
            // null. A dictionary with fewer than 81 entries is the only sign of a failure apart
            // from the console output.
            return outputResolutions;
        }
    }
}
