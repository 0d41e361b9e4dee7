/*
 * Loads an IR driver from a binary image, either a file on disk or a memory buffer, into a header,
 * a list of function records and a model descriptor. Both Load overloads open a stream wrapper,
 * run the matching Unmarshall, close the stream, and call LoadModel only when Unmarshall returned
 * a nonzero result. Unmarshall reads a driver type, a function count, a table of relative offsets,
 * a header offset and a file checksum. When the checksum matches, it reads each function, then the
 * header, and copies the header's name strings onto the functions in table order. LoadModel then
 * fills the model's device type, version, file name, manufacturer and model name from numbered
 * header tags, so it depends on a successful Unmarshall having built irHeader and irModel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Lanterex.Drivers.Catalog
{
    /// <summary>
    /// Defines the <see cref="IRDriver" />
    /// </summary>
    [Serializable]
    public class IRDriver : Driver
    {
        #region Class Variables

        /// <summary>
        /// Defines the irHeader
        /// </summary>
        private IRHeader irHeader;

        /// <summary>
        /// Defines the irFunctions
        /// </summary>
        private List<IRFunctions> irFunctions;

        /// <summary>
        /// Defines the accumulator
        /// </summary>
        private ushort accumulator;

        /// <summary>
        /// Defines the checksum
        /// </summary>
        private ushort checksum;

        /// <summary>
        /// Defines the functionCount
        /// </summary>
        private int functionCount;

        /// <summary>
        /// Defines the isEncrypted
        /// </summary>
        private bool isEncrypted;

        /// <summary>
        /// Defines the isUserDriver
        /// </summary>
        private bool isUserDriver;

        /// <summary>
        /// Defines the mDriverType
        /// </summary>
        private int mDriverType;

        /// <summary>
        /// Defines the irModel
        /// </summary>
        private IRModel irModel;

        #endregion Class Variables

        #region Properties

        /// <summary>
        /// Gets or sets the IrFunctions
        /// </summary>
        public List<IRFunctions> IrFunctions
        {
            get { return irFunctions; }
            set { irFunctions = value; }
        }

        /// <summary>
        /// Gets or sets the IrModel
        /// </summary>
        public IRModel IrModel
        {
            get { return irModel; }
            set { irModel = value; }
        }

        /// <summary>
        /// Gets or sets the IrHeader
        /// </summary>
        public IRHeader IrHeader
        {
            get { return irHeader; }
            set { irHeader = value; }
        }

        /// <summary>
        /// Gets or sets the FunctionCount
        /// </summary>
        public int FunctionCount
        {
            // This is the raw count read from the file and can be negative. The function list's
            // Count can differ from it when a load stops early.
            get { return functionCount; }
            set { functionCount = value; }
        }

        /// <summary>
        /// Gets or sets the Checksum
        /// </summary>
        public ushort Checksum
        {
            // Holds the byte that Unmarshall compares with 18. It is kept even when it does not
            // match.
            get { return checksum; }
            set { checksum = value; }
        }

        /// <summary>
        /// Gets or sets the Acumulator
        /// </summary>
        public ushort Acumulator
        {
            get { return accumulator; }
            set { accumulator = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsEncrypted
        /// </summary>
        public bool IsEncrypted
        {
            get { return isEncrypted; }
            set { isEncrypted = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsUserDriver
        /// </summary>
        public bool IsUserDriver
        {
            get { return isUserDriver; }
            set { isUserDriver = value; }
        }

        #endregion Properties

        /// <summary>
        /// Defines the CHECKSUM_FILE
        /// </summary>
        private byte CHECKSUM_FILE = 18;

        /// <summary>
        /// Defines the eChecksum
        /// </summary>
        public enum eChecksum : int
        {
            /// <summary>
            /// Unmarshall compares the checksum with the CHECKSUM_FILE byte field rather than with
            /// this enum, and both hold 18. CHECKSUM_HEADER and CHECKSUM_OTHERSTRINGS share 86, so
            /// the two cannot be told apart once stored as a number.
            /// </summary>
            CHECKSUM_FUNCTION = 85,
            CHECKSUM_SUBFUNCTION = 52,
            CHECKSUM_HEADER = 86,
            CHECKSUM_OTHERSTRINGS = 86,
            CHECKSUM_FILE = 18,
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IRDriver"/> class.
        /// </summary>
        public IRDriver()
        {
            // Only the file name is set here. The header, function list and model stay null until
            // an Unmarshall call creates them, so LoadModel and those properties are not usable
            // before a load.
            driverFileName = "";
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IRDriver"/> class.
        /// </summary>
        /// <param name="type">The type<see cref="driverTypes"/></param>
        /// <param name="driverName">The driverName<see cref="string"/></param>
        /// <param name="Version">The Version<see cref="int"/></param>
        /// <param name="Location">The Location<see cref="int"/></param>
        /// <param name="timestamp">The timestamp<see cref="long"/></param>
        /// <param name="size">The size<see cref="long"/></param>
        public IRDriver(driverTypes type, string driverName, int Version, int Location, long timestamp, long size)
        {
            // Records the metadata passed in without reading any file. The header, functions and
            // model stay null until Load is called.
            DriverType = type;
            DriverFileName = driverName;
            driverVersion = Version;
            DriverLocation = Location;
            fileSize = size;
            DateTimeModified = timestamp;
        }

        #region Public Methods

        /// <summary>
        /// The Unmarshall
        /// </summary>
        /// <param name="stream">The stream<see cref="IPLIrLoadStream"/></param>
        /// <returns>The <see cref="int"/></returns>
        public int Unmarshall(IPLIrLoadStream stream)
        {
            // Returns 1 only when the checksum matches and every function span is well formed, and
            // 0 otherwise. For a negative count it installs an empty header, list and model, so
            // the properties return objects rather than null.
            int ret = 0;

            // The reads follow the file layout in order: type, count, offset table, header offset,
            // checksum. Reordering them would misread every later field.
            this.mDriverType = stream.ReadUnencrypted();

            this.functionCount = stream.Read();

            if (this.functionCount < 0)
            {
                this.irHeader = new IRHeader();
                this.irFunctions = new List<IRFunctions>();
                this.irModel = new IRModel();
                return ret;
            }

            // The table holds functionCount two-byte entries. The ushort array has one extra slot
            // that receives the header offset, so the last function's end is read from slot
            // functionCount like any other.
            byte[] functionCountOffsets = new byte[functionCount * 2];
            ushort[] IRFunctionOffsets = new ushort[functionCount + 1];

            // start_pos is the position of the first table entry. Each offset is relative to its
            // own entry, so entry fId points to start_pos + fId*2 + offset.
            int start_pos = (int)stream.QueryPosition();

            this.irHeader = new IRHeader();
            this.irFunctions = new List<IRFunctions>();

            this.irModel = new IRModel();

            stream.Read(functionCountOffsets, functionCount * 2);

            Utility.ConvertByteArrayToUShortArray(functionCountOffsets, IRFunctionOffsets);

            int header_offset = stream.ReadBEShort();

            // The header offset is read big-endian but stored in the raw table byte order, because
            // the loop reverses every entry before use. The last function's span therefore ends
            // where the header begins.
            IRFunctionOffsets[functionCount] = Utility.IPLIrReverseByteOrder((char)header_offset);

            this.checksum = (ushort)stream.Read();

            // chech for validity of the file
            if (this.checksum == CHECKSUM_FILE)
            {
                int functionIndex = 0;
                for (int fId = 0; fId < this.functionCount; fId++)
                {
                    // Because offsets are relative to their own slot, two slots reaching the same
                    // absolute byte differ by 2. For example, entry 10 in slot 0 and entry 8 in
                    // slot 1 both reach start_pos+10, which marks function 0 as empty.
                    int value_high = Utility.IPLIrReverseByteOrder((char)IRFunctionOffsets[fId]);
                    int value_low = Utility.IPLIrReverseByteOrder((char)IRFunctionOffsets[fId + 1]);

                    // function data must not end before it starts
                    if (value_low < value_high - 2)
                    {
                        return 0;
                    }

                    // if low != high - 2 than we decrypt this function
                    if (value_low != value_high - 2)
                    {
                        int func_offset = Utility.IPLIrReverseByteOrder((char)IRFunctionOffsets[fId]);
                        // With start_pos 4, fId 1 and offset 30, this seeks to 4 + 2 + 30 = 36.
                        stream.SetPosition(start_pos + fId * 2 + func_offset);

                        // length is the difference of the two raw entries, for example 50 - 30 =
                        // 20. Seed is called after positioning and before the IRFunctions
                        // constructor reads from the stream.
                        int length = Utility.IPLIrReverseByteOrder((char)IRFunctionOffsets[fId + 1]) - func_offset;

                        stream.Seed(length);

                        IRFunctions function = new IRFunctions(stream);
                        if (function != null)
                        {
                            // Ids are 1-based table positions, so an empty slot leaves a gap. With
                            // slot 1 empty, the stored ids are 1 and 3.
                            function.FunctionId = fId + 1;
                            this.irFunctions.Add(function);
                        }

                        functionIndex++;
                    }
                    else
                    {
                        // An empty slot still adds a placeholder so that list index i keeps
                        // matching table slot i and header name i. The placeholder is not assigned
                        // a FunctionId here.
                        IRFunctions function = new IRFunctions();
                        if (function != null)
                        {
                            function.FunctionName = "Empty";
                            this.irFunctions.Add(function);
                        }
                    }
                }

                // The header offset is relative to the slot just after the function table, the
                // same rule as the function entries. With start_pos 4, 3 functions and offset 40,
                // the header starts at 4 + 6 + 40 = 50.
                int header_start = start_pos + functionCount * 2 + header_offset;
                stream.SetPosition(header_start);
                // Only the low byte of the header offset goes to Seed and to the header; for
                // example, 0x0132 gives 0x32.
                stream.Seed((header_offset & 0xFF));

                this.irHeader.Unmarshal(stream, functionCount, (header_offset & 0xFF));

                int index = 0;

                for (int i = 0; i < this.irFunctions.Count; i++)
                {
                    // Names are taken by list position, so placeholders consume a name too. An
                    // empty name leaves the function's existing name, which for a placeholder is
                    // "Empty".
                    string name = this.irHeader[index++];

                    if (name.Length > 0)
                    {
                        this.irFunctions[i].SetfunctionName(name);
                    }
                }

                // This runs only after every name has been copied, since the indexer above reads
                // them from the header.
                this.irHeader.RemoveAllFunctions();

                ret = 1; //file ipl file valid
            }

            return ret;
        }

        /// <summary>
        /// The LoadModel
        /// </summary>
        public void LoadModel()
        {
            // Tag 131 holds the device type name. Trailing NULs and whitespace are trimmed before
            // the lookup, and a negative id falls back to DEVICETYPE_OTHER. If the tag is missing,
            // the new model's defaults stay.
            string txt = this.irHeader.GetMiscTagString(131);

            if (txt != null)
            {
                txt = txt.TrimEnd('\0').Trim();

                this.irModel.DeviceTypeName = txt;

                this.irModel.DeviceTypeId = DriverCatalog.LookDeviceTypeID(txt);
                if (this.irModel.DeviceTypeId < 0)
                {
                    this.irModel.DeviceTypeId = DriverCatalog.DEVICETYPE_OTHER;
                }
            }

            // Only the part before the first dot counts, so "4.17" gives version 4. A null tag, an
            // empty part or a non-numeric part throws inside the try and yields 0.
            txt = this.irHeader.GetMiscTagString(132);

            string[] words;

            try
            {
                words = txt.Split('.');

                driverVersion = Convert.ToInt32(words[0]);
            }
            catch (Exception)
            {
                driverVersion = 0;
            }

            // The parsed version is kept both in driverVersion and in the model.
            this.irModel.Version = driverVersion;

            txt = this.irHeader.GetMiscTagString(137);

            if (txt == null)
                txt = "";
            else
                txt = txt.TrimEnd('\0').Trim();

            // Tag 137 overwrites the name set by either Load overload. A missing tag gives an
            // empty name rather than keeping the earlier one.
            this.driverFileName = txt;
            this.irModel.DriverFileName = txt;

            txt = this.irHeader.GetMiscTagString(129);

            if (txt != null)
            {
                txt = txt.TrimEnd('\0').Trim();

                this.irModel.ManufacturerName = txt;
                // No fallback is applied here, unlike the device type, so whatever
                // LookManufacturerID returns is stored.
                this.irModel.ManufacturerId = DriverCatalog.LookManufacturerID(txt);
            }

            txt = this.irHeader.GetMiscTagString(130);

            if (txt != null)
            {
                txt = txt.TrimEnd('\0').Trim();
            }

            // ModelName is assigned even when tag 130 is missing, so it can become null.
            this.irModel.ModelName = txt;
        }

        /// <summary>
        /// The Load
        /// </summary>
        /// <param name="memorystream">The memorystream<see cref="MemoryStream"/></param>
        /// <param name="filename">The filename<see cref="string"/></param>
        /// <returns>The <see cref="bool"/></returns>
        public bool Load(MemoryStream memorystream, string filename)
        {
            // This lower-cased name is provisional, because a successful load ends in LoadModel,
            // which replaces it with tag 137 or an empty string.
            this.driverFileName = filename.ToLower();
            this.driverType = driverTypes.DRIVERTYPE_IR;

            IPLIrLoadStream stream = new IPLIrLoadStream(memorystream);
            int ret = 0;

            // If Open returns 0, Unmarshall is skipped and ret stays 0, so the method returns
            // false without creating the header, functions or model.
            if (stream.Open() != 0)
            {
                ret = Unmarshall(stream);

                stream.Close();
            }

            if (ret == 0)
            {
                return false;
            }

            // Runs only after a successful parse, since it reads irHeader and writes irModel.
            this.LoadModel();

            return true;
        }

        /// <summary>
        /// The Load
        /// </summary>
        /// <param name="filename">The filename<see cref="string"/></param>
        /// <returns>The <see cref="bool"/></returns>
        public bool Load(string filename)
        {
            int ret = 0;
            bool success = false;

            IPLIrLoadFile stream = new IPLIrLoadFile("", true);

            FileInfo irFile = new FileInfo(filename);
            // A missing file returns false before any field changes.
            if (irFile.Exists != true)
            {
                return success;
            }

            long dtm = -1;
            //Read timestamp protected
            dtm = Utility.ConvertDateTimeToCTime(irFile.LastWriteTime);

            // The last-write time, converted by ConvertDateTimeToCTime, is stored together with
            // the length and full path before parsing, so these stay set even if parsing fails.
            this.DateTimeModified = dtm;
            this.FileSize = irFile.Length;
            this.DriverFileName = filename;

            stream.Filename = filename;
            // Copies the DriverType property into the driverType field, whereas the MemoryStream
            // overload sets DRIVERTYPE_IR directly.
            this.driverType = this.DriverType;

            if (stream.Open() != 0)
            {
                ret = Unmarshall(stream);

                stream.Close();
            }

            // As in the other overload, LoadModel runs only on a nonzero Unmarshall result. Unlike
            // that overload, the path is not lower-cased first.
            if (ret != 0)
            {
                success = true;
                this.LoadModel();
            }

            return success;
        }

        /// <summary>
        /// The Unmarshall
        /// </summary>
        /// <param name="stream">The stream<see cref="IPLIrLoadFile"/></param>
        /// <returns>The <see cref="int"/></returns>
        public int Unmarshall(IPLIrLoadFile stream)
        {
            // Repeats the IPLIrLoadStream parse step for step against a file-backed stream, so a
            // change to the file layout has to be made in both overloads.
            int ret = 0;

            //Read driver type protected
            this.mDriverType = stream.ReadUnencrypted();

            // Read function count
            this.functionCount = stream.Read();

            if (this.functionCount < 0)
            {
                this.irHeader = new IRHeader();
                this.irFunctions = new List<IRFunctions>();
                this.irModel = new IRModel();
                return ret;
            }

            byte[] functionCountOffsets = new byte[functionCount * 2];
            ushort[] IRFunctionOffsets = new ushort[functionCount + 1];

            int start_pos = (int)stream.QueryPosition();

            this.irHeader = new IRHeader();
            this.irFunctions = new List<IRFunctions>();

            this.irModel = new IRModel();

            stream.Read(functionCountOffsets, functionCount * 2);

            Utility.ConvertByteArrayToUShortArray(functionCountOffsets, IRFunctionOffsets);

            int header_offset = stream.ReadBEShort();

            // The header offset goes into the extra slot in raw order, so it bounds the last
            // function once reversed in the loop.
            IRFunctionOffsets[functionCount] = Utility.IPLIrReverseByteOrder((char)header_offset);

            this.checksum = (ushort)stream.Read(); //Read the checksum

            // chech for validity of the file
            if (this.checksum == CHECKSUM_FILE)
            {
                int functionIndex = 0;
                // Decrypt functions
                for (int fId = 0; fId < this.functionCount; fId++)
                {
                    int value_high = Utility.IPLIrReverseByteOrder((char)IRFunctionOffsets[fId]);
                    int value_low = Utility.IPLIrReverseByteOrder((char)IRFunctionOffsets[fId + 1]);

                    // function data must not end before it starts
                    if (value_low < value_high - 2)
                    {
                        // Returning here leaves irFunctions holding only the functions read so far
                        // and irHeader unfilled. Load then reports failure and skips LoadModel.
                        return 0;
                    }

                    // if low != high - 2 than we decrypt this function
                    if (value_low != value_high - 2)
                    {
                        int func_offset = Utility.IPLIrReverseByteOrder((char)IRFunctionOffsets[fId]);
                        // The same relative rule applies here: the entry's own slot position plus
                        // its stored offset.
                        stream.SetPosition(start_pos + fId * 2 + func_offset);

                        int length = Utility.IPLIrReverseByteOrder((char)IRFunctionOffsets[fId + 1]) - func_offset;

                        stream.Seed(length);

                        IRFunctions function = new IRFunctions(stream);
                        if (function != null)
                        {
                            function.FunctionId = fId + 1;
                            this.irFunctions.Add(function);
                        }

                        functionIndex++;
                    }
                    else
                    {
                        IRFunctions function = new IRFunctions();
                        if (function != null)
                        {
                            function.FunctionName = "Empty";
                            this.irFunctions.Add(function);
                        }
                    }
                }

                // The header sits past the whole table, relative to the header-offset slot,
                // exactly as in the other overload.
                int header_start = start_pos + functionCount * 2 + header_offset;
                stream.SetPosition(header_start);
                stream.Seed((header_offset & 0xFF));

                this.irHeader.Unmarshal(stream, functionCount, (header_offset & 0xFF));

                int index = 0;

                for (int i = 0; i < this.irFunctions.Count; i++)
                {
                    string name = this.irHeader[index++];

                    if (name.Length > 0)
                    {
                        this.irFunctions[i].SetfunctionName(name);
                    }
                }

                // The names are dropped from the header only after the copy loop has read all of
                // them.
                this.irHeader.RemoveAllFunctions();

                ret = 1; //file ipl file valid
            }

            return ret;
        }
        #endregion Public Methods
    }
}
