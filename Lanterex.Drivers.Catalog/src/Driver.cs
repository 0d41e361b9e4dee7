/*
 * Holds the catalog's record of one driver: its driver type, file name, version and minor version,
 * the location code where it was found, its status, and whether help exists. It also keeps a
 * comment, the parsed descriptor, a time stamp and file size as longs, and optional XML metadata.
 * The two enums give the codes that DriverLocation and the minor version carry.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace Lanterex.Drivers.Catalog
{
    /// <summary>
    /// Where a driver of the catalog was found: inside LanterexMain.pkg or as a loose file in the
    /// driver folder.
    /// </summary>
    public enum DriverFileLocation
    {
        /// <summary>
        /// 0 and 2 are the values stored in the int DriverLocation. DriverCatalog drops a cached
        /// driver at location 2 when the driver has no loose-list entry.
        /// </summary>
        DRIVERFILELOCATION_PKG = 0,
        DRIVERFILELOCATION_LOCAL_DIR = 2,
    }

    /// <summary>
    /// Source of a driver, passed as its minor version.
    /// </summary>
    public enum DriverSource
    {
        DRIVERSOURCE_INTERRA = 0,
    }

    /// <summary>
    /// Base of every driver of the catalog: file name, type, version, location, status, help flag,
    /// descriptor, time stamp and size.
    /// </summary>
    [Serializable]
    public class Driver
    {
        #region Protected Members
        protected driverTypes driverType;
        protected string driverFileName;
        protected int driverVersion;
        protected int driverMinorVersion;
        /// <summary>
        /// Holds a DriverFileLocation code as an int, so values other than the two enum members are
        /// not rejected.
        /// </summary>
        protected int driverLocation;
        protected DriverStatus driverStatus;
        protected bool helpAvailable;
        /// <summary>
        /// Set only through the full constructors; no property exposes it.
        /// </summary>
        protected string comment;
        protected DriverDescriptor driverDescriptor;
        /// <summary>
        /// A time stamp as a long. DriverCatalog fills it with Utility.ConvertDateTimeToCTime of a
        /// file or package entry time.
        /// </summary>
        protected long dateTimeModified;
        protected long fileSize;
        /// <summary>
        /// NonSerialized keeps the XML metadata out of binary serialization, so a deserialized
        /// driver has none.
        /// </summary>
        [NonSerialized]
        protected XmlElement xmlMetaData;
        #endregion

        #region Public Members
        /// <summary>
        /// Only the file name and the comment are set. Type, status and the numbers keep their zero
        /// defaults, and the descriptor stays null.
        /// </summary>
        public Driver()
        {
            driverFileName = "";
            comment = "";
        }

        /// <summary>
        /// Copies version and status from the descriptor. A null descriptor leaves both at their
        /// defaults and stores null.
        /// </summary>
        public Driver(DriverDescriptor descriptor)
            : this()
        {
            driverDescriptor = descriptor;
            if (descriptor != null)
            {
                driverVersion = descriptor.DriverVersion;
                driverStatus = descriptor.DriverStatus;
            }
        }

        /// <summary>
        /// Does not chain to the parameterless constructor, so the filename and comment arguments
        /// are stored as given, null included.
        /// </summary>
        public Driver(driverTypes type, string filename, int version, int minorVersion, int location, DriverStatus status,
            bool helpfile, string comment, DriverDescriptor descriptor, long dateTimeStamp, long newFileSize)
        {
            this.driverType = type;
            this.driverFileName = filename;
            this.driverVersion = version;
            this.driverMinorVersion = minorVersion;
            this.driverLocation = location;
            this.driverStatus = status;
            this.helpAvailable = helpfile;
            this.comment = comment;
            this.driverDescriptor = descriptor;
            this.dateTimeModified = dateTimeStamp;
            this.fileSize = newFileSize;
        }

        /// <summary>
        /// Same as the constructor above, plus the XML metadata.
        /// </summary>
        public Driver(driverTypes type, string filename, int version, int minorVersion, int location, DriverStatus status,
            bool helpfile, string comment, DriverDescriptor descriptor, long dateTimeStamp, long newFileSize, XmlElement xmlMetaData)
            : this(type, filename, version, minorVersion, location, status, helpfile, comment, descriptor, dateTimeStamp, newFileSize)
        {
            this.xmlMetaData = xmlMetaData;
        }

        public driverTypes DriverType
        {
            get { return this.driverType; }
            set { this.driverType = value; }
        }

        public string DriverFileName
        {
            get { return this.driverFileName; }
            set { this.driverFileName = value; }
        }

        public int DriverVersion
        {
            get { return this.driverVersion; }
            set { this.driverVersion = value; }
        }

        public int DriverMinorVersion
        {
            get { return this.driverMinorVersion; }
            set { this.driverMinorVersion = value; }
        }

        /// <summary>
        /// A <see cref="DriverFileLocation"/> value.
        /// </summary>
        public int DriverLocation
        {
            get { return this.driverLocation; }
            set { this.driverLocation = value; }
        }

        public DriverStatus DriverStatus
        {
            get { return this.driverStatus; }
            set { this.driverStatus = value; }
        }

        public bool HelpAvailable
        {
            get { return this.helpAvailable; }
            set { this.helpAvailable = value; }
        }

        /// <summary>
        /// XmlIgnore leaves the descriptor out of XmlSerializer output, so a driver read back from
        /// XML has no descriptor.
        /// </summary>
        [XmlIgnore]
        public DriverDescriptor DriverDescriptor
        {
            get { return this.driverDescriptor; }
            set { this.driverDescriptor = value; }
        }

        public long DateTimeModified
        {
            get { return this.dateTimeModified; }
            set { this.dateTimeModified = value; }
        }

        public long FileSize
        {
            get { return this.fileSize; }
            set { this.fileSize = value; }
        }
        #endregion
    }
}
