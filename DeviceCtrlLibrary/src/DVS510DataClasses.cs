/*
 * Holds the data types behind the DVS 304 and DVS 510 controls: output records that add a
 * resolution point and scale to DeviceOutput, an EDID emulation record, a builder for the fixed
 * emulation table, and two grid column types. DVS510EdidEmulations is constructed with a part
 * number and hardware and firmware versions. Its BuildEdidEmulationTable returns a fresh
 * dictionary that maps each EDID ID to an EdidEmulation whose EdidId equals its key.
 * EdidEmulation.ToString supplies the display text: the label when one is set, otherwise width,
 * height and refresh rate. The two column classes only install their own cell templates, so rows
 * added to a grid get cells of those types.
 */
using System.Drawing;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DeviceCtrlLibrary
{
    /// <summary>
    /// These classes store information specific to a DVS 304 input and output.
    /// </summary>
    
    public class DVS304Input : DeviceInput
    {
        /// <summary>
        /// Adds nothing to DeviceInput; the parameterless constructor only runs the base
        /// constructor.
        /// </summary>
        public DVS304Input()
        {
        }
    }
       
    /// <summary>
    /// Carries the same resolution fields as DVS510Output but has no sync polarity check, so code
    /// that needs IsSyncPolaritySupported must work with DVS510Output.
    /// </summary>
    public class DVS304Output : DeviceOutput
    {
        //Defines the resolution size and scale
        public Point resSize = new Point(0, 0);
        /// <summary>
        /// Starts at 0 like resSize, so until something assigns them an output reports a (0, 0)
        /// size and scale 0.
        /// </summary>
        public int resScale = 0;

        public DVS304Output()
        {
        }
    }

    /// <summary>
    /// This class stores information specific to a DVS 510 output. Contains information about output resolution
    /// and scale size.
    /// </summary>

    public class DVS510Output : DeviceOutput
    {
        //Defines the resolution size and scale
        public Point resSize = new Point(0, 0);
        /// <summary>
        /// These are public fields with no range check, so any int, including a negative one, can
        /// be stored here and in resSize.
        /// </summary>
        public int resScale = 0;

        //Sync polarity is supported only when the sync format is 0.
        public bool IsSyncPolaritySupported()
        {
            // SyncFormat comes from DeviceOutput and only the value 0 enables polarity; for
            // example, SyncFormat 0 gives true while 1 or 2 give false.
            if (SyncFormat == 0)
                return true;

            return false;
            
        }

        public DVS510Output()
        {
        }


    }


    /// <summary>
    /// Holds information about a particular EDID that can be emulated by the device.
    /// </summary>
    public class EdidEmulation
    {
        /// <summary>
        /// Starts as string.Empty rather than null, so an object built with the parameterless
        /// constructor makes ToString fall back to the resolution text.
        /// </summary>
        private String edidLabel = string.Empty;
        private int edidId;
        private int width;
        private int height;
        /// <summary>
        /// Kept as text with its unit, such as "59.94Hz" or "N/A", so ToString prints it as is and
        /// fractional rates need no number formatting.
        /// </summary>
        private String refreshRate;

        /// <summary>
        /// Leaves width and height at 0 and refreshRate null; ToString then yields "0 x 0 @ "
        /// because string.Format writes a null argument as an empty string.
        /// </summary>
        public EdidEmulation()
        {
        }

        /// <summary>
        /// Stores the values as given without checking them; a non-empty label later takes
        /// precedence over the computed text in ToString.
        /// </summary>
        public EdidEmulation(int id, String label, int width, int height, String refRate)
        {
            this.edidId = id;
            this.edidLabel = label;
            this.width = width;
            this.height = height;
            this.refreshRate = refRate;
        }

        /// <summary>
        ///	Override of ToString. Returns EDID as a String. If a custom EDID name has been assigned
        /// to this object, the custom name is returned, otherwise a format is returned in the form of
        /// 1024 x 768 @ 60Hz.
        /// </summary>
        public override String ToString()
        {
            // String.Equals compares by value, so any zero-length label selects the computed form,
            // while a label of only spaces is returned as is. For example, width 1024, height 768
            // and refreshRate "60Hz" give "1024 x 768 @ 60Hz".
            if (edidLabel.Equals(string.Empty))
            {
                return string.Format("{0} x {1} @ {2}", width, height, refreshRate);
            }
            else
            {
                return edidLabel;
            }
        }

        /// <summary>
        /// Gets or sets the value of the refresh rate property
        /// </summary>
        public String RefreshRate
        {
            get { return refreshRate; }
            set { refreshRate = value; }
        }

        /// <summary>
        /// Gets or sets the value of the EDID ID property
        /// </summary>
        public int EdidId
        {
            get { return edidId; }
            set { edidId = value; }
        }

        /// <summary>
        /// Gets or sets the value of the EDID label property
        /// </summary>
        public String EdidLabel
        {
            // Setting this to string.Empty switches ToString to the width x height form; setting
            // any other text makes ToString return that text.
            get { return edidLabel; }
            set { edidLabel = value; }
        }

        /// <summary>
        /// Gets or sets the value of the width property
        /// </summary>
        public int Width
        {
            get { return width; }
            set { width = value; }
        }

        /// <summary>
        /// Gets or sets the value of the height property
        /// </summary>
        public int Height
        {
            // Height is stored as given, so it can differ from the label: the 1080i entries in the
            // table hold 540 and the 480p entries hold 483.
            get { return height; }
            set { height = value; }
        }
    }

    /// <summary>
    /// Holds the part number and the hardware and firmware versions passed at construction, and
    /// builds the EDID emulation table on request.
    /// </summary>
    public class DVS510EdidEmulations
    {
        /// <summary>
        /// Versions are doubles, so a version written as 1.10 reads back as 1.1.
        /// </summary>
        private double hwVersion;
        private double fwVersion;
        private String partNumber;

        public double HWVersion
        {
            get { return hwVersion; }
            set { hwVersion = value; }
        }

        public double FWVersion
        {
            get { return fwVersion; }
            set { fwVersion = value; }
        }

        public String PartNumber
        {
            get { return partNumber; }
            set { partNumber = value; }
        }

        /// <summary>
        /// Values are stored without validation, and nothing prevents strPartNumber from being
        /// null.
        /// </summary>
        public DVS510EdidEmulations(String strPartNumber, double hwVer, double fwVer)
        {
            partNumber = strPartNumber;
            hwVersion = hwVer;
            fwVersion = fwVer;
        }

        /// <summary>
        /// Builds the hard-coded table of EDID emulations, keyed by EDID ID.
        /// </summary>
        public Dictionary<int, EdidEmulation> BuildEdidEmulationTable()
        {
            // A new dictionary and new EdidEmulation objects are created on each call, so every
            // caller gets its own table, and changes to one table leave later calls unaffected.
            Dictionary<int, EdidEmulation> edidEmulationTable = new Dictionary<int, EdidEmulation>();
            edidEmulationTable.Clear();

            // Dictionary.Add throws ArgumentException on a repeated key. The catch below then logs
            // the message and the method returns the entries added so far, without rethrowing.
            try
            {
                // ID 0 is the only entry with zero width and height and an "N/A" rate; ToString
                // shows its label rather than a resolution.
                EdidEmulation edid = new EdidEmulation(0, "Match Output Resolution", 0, 0, "N/A");
                edidEmulationTable.Add(0, edid);

                // IDs 10 to 54 step through resolutions in groups of three at 50, 60 and 75Hz in
                // that order, so within a group the ID rises with the rate; for example, 19, 20
                // and 21 are 1024 x 768 at 50, 60 and 75Hz.
                edid = new EdidEmulation(10, "640 x 480 @ 50Hz", 640, 480, "50Hz");
                edidEmulationTable.Add(10, edid);

                edid = new EdidEmulation(11, "640 x 480 @ 60Hz", 640, 480, "60Hz");
                edidEmulationTable.Add(11, edid);

                edid = new EdidEmulation(12, "640 x 480 @ 75Hz", 640, 480, "75Hz");
                edidEmulationTable.Add(12, edid);

                edid = new EdidEmulation(13, "800 x 600 @ 50Hz", 800, 600, "50Hz");
                edidEmulationTable.Add(13, edid);

                edid = new EdidEmulation(14, "800 x 600 @ 60Hz", 800, 600, "60Hz");
                edidEmulationTable.Add(14, edid);

                edid = new EdidEmulation(15, "800 x 600 @ 75Hz", 800, 600, "75Hz");
                edidEmulationTable.Add(15, edid);

                edid = new EdidEmulation(16, "852 x 480 @ 50Hz", 852, 480, "50Hz");
                edidEmulationTable.Add(16, edid);

                edid = new EdidEmulation(17, "852 x 480 @ 60Hz", 852, 480, "60Hz");
                edidEmulationTable.Add(17, edid);

                edid = new EdidEmulation(18, "852 x 480 @ 75Hz", 852, 480, "75Hz");
                edidEmulationTable.Add(18, edid);

                edid = new EdidEmulation(19, "1024 x 768 @ 50Hz", 1024, 768, "50Hz");
                edidEmulationTable.Add(19, edid);

                edid = new EdidEmulation(20, "1024 x 768 @ 60Hz", 1024, 768, "60Hz");
                edidEmulationTable.Add(20, edid);

                edid = new EdidEmulation(21, "1024 x 768 @ 75Hz", 1024, 768, "75Hz");
                edidEmulationTable.Add(21, edid);

                edid = new EdidEmulation(22, "1024 x 852 @ 50", 1024, 852, "50Hz");
                edidEmulationTable.Add(22, edid);

                edid = new EdidEmulation(23, "1024 x 852 @ 60", 1024, 852, "60Hz");
                edidEmulationTable.Add(23, edid);

                edid = new EdidEmulation(24, "1024 x 852 @ 75", 1024, 852, "75Hz");
                edidEmulationTable.Add(24, edid);

                edid = new EdidEmulation(25, "1024 x 1024 @ 50Hz", 1024, 1024, "50Hz");
                edidEmulationTable.Add(25, edid);

                edid = new EdidEmulation(26, "1024 x 1024 @ 60Hz", 1024, 1024, "60Hz");
                edidEmulationTable.Add(26, edid);

                edid = new EdidEmulation(27, "1024 x 1024 @ 75Hz", 1024, 1024, "75Hz");
                edidEmulationTable.Add(27, edid);

                edid = new EdidEmulation(28, "1280 x 768 @ 50Hz", 1280, 768, "50Hz");
                edidEmulationTable.Add(28, edid);

                edid = new EdidEmulation(29, "1280 x 768 @ 60Hz", 1280, 768, "60Hz");
                edidEmulationTable.Add(29, edid);

                edid = new EdidEmulation(30, "1280 x 768 @ 75Hz", 1280, 768, "75Hz");
                edidEmulationTable.Add(30, edid);

                edid = new EdidEmulation(31, "1280 x 800 @ 50Hz", 1280, 800, "50Hz");
                edidEmulationTable.Add(31, edid);

                edid = new EdidEmulation(32, "1280 x 800 @ 60Hz", 1280, 800, "60Hz");
                edidEmulationTable.Add(32, edid);

                edid = new EdidEmulation(33, "1280 x 800 @ 75Hz", 1280, 800, "75Hz");
                edidEmulationTable.Add(33, edid);

                edid = new EdidEmulation(34, "1280 x 1024 @ 50Hz", 1280, 1024, "50Hz");
                edidEmulationTable.Add(34, edid);

                edid = new EdidEmulation(35, "1280 x 1024 @ 60Hz", 1280, 1024, "60Hz");
                edidEmulationTable.Add(35, edid);

                edid = new EdidEmulation(36, "1280 x 1024 @ 75Hz", 1280, 1024, "75Hz");
                edidEmulationTable.Add(36, edid);

                edid = new EdidEmulation(37, "1360 x 765 @ 50Hz", 1360, 765, "50Hz");
                edidEmulationTable.Add(37, edid);

                edid = new EdidEmulation(38, "1360 x 765 @ 60Hz", 1360, 765, "60Hz");
                edidEmulationTable.Add(38, edid);

                edid = new EdidEmulation(39, "1360 x 765 @ 75Hz", 1360, 765, "75Hz");
                edidEmulationTable.Add(39, edid);

                edid = new EdidEmulation(40, "1360 x 768 @ 50Hz", 1360, 768, "50Hz");
                edidEmulationTable.Add(40, edid);

                edid = new EdidEmulation(41, "1360 x 768 @ 60Hz", 1360, 768, "60Hz");
                edidEmulationTable.Add(41, edid);

                edid = new EdidEmulation(42, "1360 x 768 @ 75Hz", 1360, 768, "75Hz");
                edidEmulationTable.Add(42, edid);

                edid = new EdidEmulation(43, "1365 x 768 @ 50Hz", 1365, 768, "50Hz");
                edidEmulationTable.Add(43, edid);

                edid = new EdidEmulation(44, "1365 x 768 @ 60Hz", 1365, 768, "60Hz");
                edidEmulationTable.Add(44, edid);

                edid = new EdidEmulation(45, "1365 x 768 @ 75Hz", 1365, 768, "75Hz");
                edidEmulationTable.Add(45, edid);

                edid = new EdidEmulation(46, "1366 x 768 @ 50Hz", 1366, 768, "50Hz");
                edidEmulationTable.Add(46, edid);

                edid = new EdidEmulation(47, "1366 x 768 @ 60Hz", 1366, 768, "60Hz");
                edidEmulationTable.Add(47, edid);

                edid = new EdidEmulation(48, "1366 x 768 @ 75Hz", 1366, 768, "75Hz");
                edidEmulationTable.Add(48, edid);

                edid = new EdidEmulation(49, "1365 x 1024 @ 50Hz", 1365, 1024, "50Hz");
                edidEmulationTable.Add(49, edid);

                edid = new EdidEmulation(50, "1365 x 1024 @ 60Hz", 1365, 1024, "60Hz");
                edidEmulationTable.Add(50, edid);

                edid = new EdidEmulation(51, "1365 x 1024 @ 75Hz", 1365, 1024, "75Hz");
                edidEmulationTable.Add(51, edid);

                edid = new EdidEmulation(52, "1440 x 900 @ 50Hz", 1440, 900, "50Hz");
                edidEmulationTable.Add(52, edid);

                edid = new EdidEmulation(53, "1440 x 900 @ 60Hz", 1440, 900, "60Hz");
                edidEmulationTable.Add(53, edid);

                edid = new EdidEmulation(54, "1440 x 900 @ 75Hz", 1440, 900, "75Hz");
                edidEmulationTable.Add(54, edid);

                // From ID 55 to 62 the larger resolutions have only 50Hz and 60Hz entries, two IDs
                // each.
                edid = new EdidEmulation(55, "1400 x 1050 @ 50Hz", 1400, 1050, "50Hz");
                edidEmulationTable.Add(55, edid);

                edid = new EdidEmulation(56, "1400 x 1050 @ 60Hz", 1400, 1050, "60Hz");
                edidEmulationTable.Add(56, edid);

                edid = new EdidEmulation(57, "1680 x 1050 @ 50Hz", 1680, 1050, "50Hz");
                edidEmulationTable.Add(57, edid);

                edid = new EdidEmulation(58, "1680 x 1050 @ 60Hz", 1680, 1050, "60Hz");
                edidEmulationTable.Add(58, edid);

                edid = new EdidEmulation(59, "1600 x 1200 @ 50Hz", 1600, 1200, "50Hz");
                edidEmulationTable.Add(59, edid);

                edid = new EdidEmulation(60, "1600 x 1200 @ 60Hz", 1600, 1200, "60Hz");
                edidEmulationTable.Add(60, edid);

                edid = new EdidEmulation(61, "1920 x 1200 @ 50Hz", 1920, 1200, "50Hz");
                edidEmulationTable.Add(61, edid);

                edid = new EdidEmulation(62, "1920 x 1200 @ 60Hz", 1920, 1200, "60Hz");
                edidEmulationTable.Add(62, edid);

                // IDs 63 to 90 are video formats whose labels name the format, such as "720p @
                // 59.94Hz", with fractional rates kept as text; width and height hold the sizes
                // passed here.
                edid = new EdidEmulation(63, "480p @ 59.94Hz", 720, 483, "59.94Hz");
                edidEmulationTable.Add(63, edid);

                edid = new EdidEmulation(64, "480p @ 60Hz", 720, 483, "60Hz");
                edidEmulationTable.Add(64, edid);

                edid = new EdidEmulation(65, "576p @ 50Hz", 720, 576, "50Hz");
                edidEmulationTable.Add(65, edid);

                edid = new EdidEmulation(66, "720p @ 25Hz", 1280, 720, "25Hz");
                edidEmulationTable.Add(66, edid);

                edid = new EdidEmulation(67, "720p @ 29.97Hz", 1280, 720, "29.97Hz");
                edidEmulationTable.Add(67, edid);

                edid = new EdidEmulation(68, "720p @ 30Hz", 1280, 720, "30Hz");
                edidEmulationTable.Add(68, edid);

                edid = new EdidEmulation(69, "720p @ 50Hz", 1280, 720, "50Hz");
                edidEmulationTable.Add(69, edid);

                edid = new EdidEmulation(70, "720p @ 59.94Hz", 1280, 720, "59.94Hz");
                edidEmulationTable.Add(70, edid);

                edid = new EdidEmulation(71, "720p @ 60Hz", 1280, 720, "60Hz");
                edidEmulationTable.Add(71, edid);

                // The 1080i entries store a height of 540, half the 1080 in their label.
                edid = new EdidEmulation(72, "1080i @ 50Hz", 1920, 540, "50Hz");
                edidEmulationTable.Add(72, edid);

                edid = new EdidEmulation(73, "1080i @ 59.94Hz", 1920, 540, "59.94Hz");
                edidEmulationTable.Add(73, edid);

                edid = new EdidEmulation(74, "1080i @ 60Hz", 1920, 540, "60Hz");
                edidEmulationTable.Add(74, edid);

                edid = new EdidEmulation(75, "1080p @ 23.98Hz", 1920, 1080, "23.98Hz");
                edidEmulationTable.Add(75, edid);

                edid = new EdidEmulation(76, "1080p @ 24Hz", 1920, 1080, "24Hz");
                edidEmulationTable.Add(76, edid);

                edid = new EdidEmulation(77, "1080p @ 25Hz", 1920, 1080, "25Hz");
                edidEmulationTable.Add(77, edid);

                edid = new EdidEmulation(78, "1080p @ 29.97Hz", 1920, 1080, "29.97Hz");
                edidEmulationTable.Add(78, edid);

                edid = new EdidEmulation(79, "1080p @ 30Hz", 1920, 1080, "30Hz");
                edidEmulationTable.Add(79, edid);

                edid = new EdidEmulation(80, "1080p @ 50Hz", 1920, 1080, "50Hz");
                edidEmulationTable.Add(80, edid);

                edid = new EdidEmulation(81, "1080p @ 59.94Hz", 1920, 1080, "59.94Hz");
                edidEmulationTable.Add(81, edid);

                edid = new EdidEmulation(82, "1080p @ 60Hz", 1920, 1080, "60Hz");
                edidEmulationTable.Add(82, edid);

                // IDs 83 to 90 repeat the eight 1080p rates, from 23.98Hz to 60Hz, at a width of
                // 2048 instead of 1920.
                edid = new EdidEmulation(83, "2048 x 1080 @ 23.98Hz", 2048, 1080, "23.98Hz");
                edidEmulationTable.Add(83, edid);

                edid = new EdidEmulation(84, "2048 x 1080 @ 24Hz", 2048, 1080, "24Hz");
                edidEmulationTable.Add(84, edid);

                edid = new EdidEmulation(85, "2048 x 1080 @ 25Hz", 2048, 1080, "25Hz");
                edidEmulationTable.Add(85, edid);

                edid = new EdidEmulation(86, "2048 x 1080 @ 29.97Hz", 2048, 1080, "29.97Hz");
                edidEmulationTable.Add(86, edid);

                edid = new EdidEmulation(87, "2048 x 1080 @ 30Hz", 2048, 1080, "30Hz");
                edidEmulationTable.Add(87, edid);

                edid = new EdidEmulation(88, "2048 x 1080 @ 50Hz", 2048, 1080, "50Hz");
                edidEmulationTable.Add(88, edid);

                edid = new EdidEmulation(89, "2048 x 1080 @ 59.94Hz", 2048, 1080, "59.94Hz");
                edidEmulationTable.Add(89, edid);

                edid = new EdidEmulation(90, "2048 x 1080 @ 60Hz", 2048, 1080, "60Hz");
                edidEmulationTable.Add(90, edid);
            }
            catch (Exception err)
            {
                // Writes only the exception message; no flag or exception reaches the caller,
                // which receives the partial table.
                Console.WriteLine(err.Message);
            }

            // On success the table holds 82 entries: key 0 plus keys 10 through 90, with none for
            // 1 to 9. A lookup by indexer for a missing ID throws KeyNotFoundException, while
            // TryGetValue returns false.
            return edidEmulationTable;
        }
    }
    
    /// <summary>
    /// A grid column whose cells are DataGridViewDisableNumericUpDnCell objects. A DataGridView
    /// clones the column's CellTemplate for each new row, so every cell in this column is of that
    /// type.
    /// </summary>
    public class DataGridViewDisableNumericUpDnColumn : DataGridViewNumericUpDownColumn
    {
        public DataGridViewDisableNumericUpDnColumn()
        {
            // Set in the constructor so the template is in place before the column joins a grid
            // and rows create cells from it; replacing CellTemplate later affects only cells
            // created afterwards.
            this.CellTemplate = new DataGridViewDisableNumericUpDnCell();
        }
    }

        /// <summary>
        /// A check-box column that uses DataGridViewDisableCheckBoxCell as its template, cloned
        /// into each new row.
        /// </summary>
        public class DataGridViewDisableCheckBoxColumn : DataGridViewCheckBoxColumn
        {
            public DataGridViewDisableCheckBoxColumn()
            {
                // DataGridViewCheckBoxColumn throws InvalidCastException if the template is not a
                // DataGridViewCheckBoxCell, so DataGridViewDisableCheckBoxCell must keep deriving
                // from it.
                this.CellTemplate = new DataGridViewDisableCheckBoxCell();
            }
        }

    }
