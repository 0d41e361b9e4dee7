using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.IO;
using Lanterex.Drivers.Catalog.Collections;
using Lanterex.Drivers.Catalog.Data_Objects;

namespace Lanterex.Drivers.Catalog
{
    [global::System.SerializableAttribute()]
    [XmlInclude(typeof(EthernetDriverDescriptor)) ]
    [XmlInclude(typeof(SerialDriverDescriptor)) ]
    public class DriverDescriptor
    {
        #region Constructors

        /// <summary>
        /// Used by XmlSerializer and BinaryFormatter paths. It also sets the collections so
        /// Commands, Models and DriverStrings are never null after construction.
        /// </summary>
        public DriverDescriptor() //for serialization
        {
            mDriverFileName = string.Empty;
            mDriverStatus = DriverStatus.WorkInProgress;
            mPassThruSettings = new PassThruSettings();
            mCommands = new CommandCollection();
            mModels = new ModelCollection();
            mDriverStrings = new DriverStringCollection();
        }

        public DriverDescriptor(IDescriptorLoader parser)
            : this()
        {
            mParser = parser;
        }

        public DriverDescriptor(string fileName, int version, DriverStatus status)
            : this()
        {
            // Enum.IsDefined rejects values cast from ints outside DriverStatus, e.g.
            // (DriverStatus)99, which a plain enum parameter would otherwise accept.
            if (!Enum.IsDefined(typeof(DriverStatus), status))
                throw new ArgumentOutOfRangeException("status", "This status not currently supported.");
            mDriverFileName = fileName;
            mDriverVersion = version;
            mDriverStatus = status;
        }

        /// <summary>
        /// Empties only commands and models; driver strings, parameter info and the version fields
        /// are left as they are.
        /// </summary>
        public void Clear()
        {
            this.mCommands.Clear();
            this.mModels.Clear();
        }

        /// <summary>
        /// Performs a Deep Clone on the DriverDescriptor object
        /// </summary>
        /// <returns>Returns a cloned copy of this object</returns>
        /// <remarks>The new clone will have its own set of parameters, commands, models, etc. and will not have references to the original instance.</remarks>
        public DriverDescriptor DeepClone()
        {
            using (MemoryStream stream = new System.IO.MemoryStream())
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                formatter.Serialize(stream, this);
                stream.Position = 0;
                return formatter.Deserialize(stream) as Lanterex.Drivers.Catalog.DriverDescriptor;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Attempts to load this DriverDescriptor instance from the specified document
        /// </summary>
        /// <param name="xDoc">An IXPathNavigable value representing the source of a valid driver in first generation or greater XML format</param>
        /// <returns>If the source contains any invalid or malformed information, a collection of ErrorCollection instances is returned; otherwise an empty collection is returned.</returns>
        /// <remarks>If the source is invalid, this DriverDescriptor may be partially populated.</remarks>
        public ErrorCollection Load(IXPathNavigable xDoc)
        {
            // A loader passed to the constructor takes precedence; otherwise the first generation
            // format is assumed. Once set here it stays and is reused by later Load calls.
            if (mParser == null)
                mParser = new FirstGenerationLoader();
            // This check only fires if the fallback above yields null, which the shown code never
            // does.
            if (mParser == null)
                throw new FormatException("The driver format type of the specified XML document could not be determined.");

            // The loader fills this instance in place, so a failed load can leave it partly
            // populated.
            mParser.Load(xDoc, this);

            // Errors come from the loader itself, not the return of Load, so one instance's errors
            // are read off the same loader object.
            return mParser.LoadErrors;
        }

        /// <summary>
        /// Attempts to load this DriverDescriptor instance from the specified filename/path
        /// </summary>
        /// <param name="fileName">A fully qualified filename/path to a driver descriptor file</param>
        /// <returns>If the source contains any invalid or malformed information, a collection of ErrorCollection instances is returned; otherwise an empty collection is returned.</returns>
        /// <remarks>If the source is invalid, this DriverDescriptor may be partially populated.</remarks>
        public ErrorCollection Load(string fileName)
        {
            if (fileName == null)
                throw new ArgumentNullException("fileName", "fileName must not be null.");

            FileInfo descriptorFile;
            try
            {
                descriptorFile = new FileInfo(fileName);
            }
            catch
            {
                throw;
            }

            XPathDocument xDoc;
            // A missing file raises FileNotFoundException rather than returning an error
            // collection; malformed XML surfaces as an XmlException from the reader.
            if (descriptorFile.Exists)
            {
                using (XmlReader reader = XmlReader.Create(descriptorFile.FullName, CreateReaderSettings()))
                    xDoc = new XPathDocument(reader);
                try
                {
                    return this.Load(xDoc);
                }
                catch
                {
                    throw;
                }
            }
            else
                throw new FileNotFoundException("The specified file could not be found.", fileName);
        }

        public Version GetMinGCProVersion()
        {
            bool hasFeatures = HasGCProVersion_1_0_0_0_Features();
            if (hasFeatures) return new Version(1, 0, 0, 0);

            // DriverStrings is set by the constructor and has no setter, so the null check only
            // matters for instances not built through the constructors.
            if (this.DriverStrings != null)
                hasFeatures = this.DriverStrings.Count > 0;
            if (hasFeatures) return new Version(1, 0, 0, 0);

            return MIN_GCPRO_VERSION;
        }

        private bool HasGCProVersion_1_0_0_0_Features()
        {
            bool result = false;

            // Descriptor-level parameter info alone is enough; commands are scanned only when it
            // is null, and the scan stops at the first command carrying parameter info.
            if (this.ParameterInfo == null)
            {
                if (this.Commands != null)
                {
                    foreach (Command item in this.Commands)
                    {
                        if (item.ParameterInfo != null)
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }
            else
                result = true;

            return result;
        }

        /// <summary>
        /// Attempts to load this DriverDescriptor instance from the specified source stream
        /// </summary>
        /// <param name="stream">A stream containing a valid driver in first generation or greater XML format</param>
        /// <returns>If the source contains any invalid or malformed information, a collection of ErrorCollection instances is returned; otherwise an empty collection is returned.</returns>
        /// <remarks>If the source is invalid, this DriverDescriptor may be partially populated.</remarks>
        public ErrorCollection Load(Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException("stream", "stream must not be null.");

            // Starts null, but any read failure throws before the later Load call, so that call
            // only ever gets a parsed document.
            XPathDocument xDoc = null;
            try
            {
                using (XmlReader reader = XmlReader.Create(stream, CreateReaderSettings()))
                    xDoc = new XPathDocument(reader);
            }
            catch(XmlException)
            {
                throw;
            }
            return this.Load(xDoc);
        }

        /// <summary>
        /// Creates reader settings that do not resolve external resources.
        /// </summary>
        private static XmlReaderSettings CreateReaderSettings()
        {
            // Inline DTDs are parsed, but with a null resolver no external DTD or entity is
            // fetched from a file or the network.
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Parse;
            settings.XmlResolver = null;
            return settings;
        }

        /// <summary>
        /// Saves the current DriverDescriptor instance to the specified filename/path on disk in driver descriptor XML format
        /// </summary>
        /// <param name="fileName">THe complete path/filename to the file to save to.</param>
        /// <returns>Returns True if successful; otherwise returns False</returns>
        public Boolean Save(string fileName)
        {
            // The writer is created lazily once and kept for later saves.
            if (this.mWriter == null)
                this.mWriter = new FirstGenerationWriter();

            return this.mWriter.Write(this, fileName);
        }

        /// <summary>
        /// Saves the current DriverDescriptor to an XMLDocument instance in driver descriptor XML format
        /// </summary>
        /// <returns>Returns an XmlDocument instance representing this instance.</returns>
        public XmlDocument Save()
        {
            if (this.mWriter == null)
                this.mWriter = new FirstGenerationWriter();
            return this.mWriter.Write(this);
        }
        #endregion

        #region Private Fields

        CommandCollection mCommands;
        ModelCollection mModels;
        DriverStringCollection mDriverStrings;
        string mDriverFileName;
        int mDriverVersion;
        /// <summary>
        /// Version number of control.dll required to use this driver.
        /// </summary>
        internal static Version MIN_GCPRO_VERSION = new Version(0, 0, 0, 0);

        /// <summary>
        /// Version number of library required to use this driver.
        /// </summary>
        internal static Version MIN_LIB_VERSION = new Version(0, 0, 0, 0);

        /// <summary>
        /// Version number of source code required to use this driver.
        /// </summary>
        internal static Version MIN_SCHEMA_VERSION = new Version(2, 0, 0, 0);

        /// <summary>
        /// Version number of programming code required to use this driver.
        /// </summary>
        internal static Version MIN_COMPILER_VERSION = new Version(1, 0, 0, 0);
        /// <summary>
        /// Version number of the descriptor schema that contains the information required to 
        /// use this driver.
        /// </summary>
        private Version _SchemaVersion = MIN_SCHEMA_VERSION;
        /// <summary>
        /// Version number of Lanterex.Drivers.Catalog.dll schema that contains the information required
        /// to use this driver.
        /// </summary>
        private Version _MinLibraryVersion = MIN_LIB_VERSION;
        /// <summary>
        /// Version number of control system compiler required to use this driver.
        /// </summary>
        private Version _MinCompilerVersion = MIN_COMPILER_VERSION;
        /// <summary>
        /// The stored value is separate from GetMinGCProVersion; computing the minimum does not
        /// update it.
        /// </summary>
        private Version _MinGCProVersion = MIN_GCPRO_VERSION;
        DriverStatus mDriverStatus;
        PassThruSettings mPassThruSettings;
        private IDescriptorLoader mParser;
        private IDescriptorWriter mWriter;
        private Boolean _IsUserDriver;
        private Int32 _Interface;
        private ParameterInfo _ParameterInfo;
        #endregion

        #region Public Properties
        public CommandCollection Commands
        {
            get { return mCommands; }
        }
        public ModelCollection Models
        {
            get { return mModels; }
        }
        public string DriverFileName
        {
            get { return mDriverFileName; }
            set { mDriverFileName = value; }
        }
        public Boolean IsUserDriver
        {
            get { return _IsUserDriver; }
            set { _IsUserDriver = value; }
        }
        /// <summary>
        /// Indicates the version of the driver schema that the driver is compatible with.
        /// </summary>
        public Version SchemaVersion
        {
            get { return _SchemaVersion; }
            set { _SchemaVersion = value; }
        }
        /// <summary>
        /// Indicates which Lanterex Programming Interface the driver is formatted.
        /// </summary>
        public Int32 Interface
        {
            get { return _Interface; }
            set { _Interface = value; }
        }
        /// <summary>
        /// The version number of Library.dll that is compliant to use this driver.
        /// </summary>
        public Version MinLibraryVersion
        {
            get { return _MinLibraryVersion; }
            set { _MinLibraryVersion = value; }
        }
        /// <summary>
        /// The version number of the control system compiler that is compliant to use this driver.
        /// </summary>
        public Version MinCompilerVersion
        {
            get { return _MinCompilerVersion; }
            set { _MinCompilerVersion = value; }
        }
        public Version MinGCProVersion
        {
            get { return _MinGCProVersion; }
            set { _MinGCProVersion = value; }
        }
        /// <summary>
        /// The driver's programming script version
        /// </summary>
        public int DriverVersion
        {
            get { return mDriverVersion; }
            set { mDriverVersion = value; }
        }

        /// <summary>
        /// Taken from the first model only; with no models the type is 0.
        /// </summary>
        public Int32 DriverType
        {
            get
            {
                Int32 result = 0;
                if (this.mModels.Count > 0)
                    result = this.mModels[0].DeviceTypeId;
                return result;
            }
        }
        /// <summary>
        /// The status of the driver, indicating whether it's in production, testing, or under construction.
        /// </summary>
        public DriverStatus DriverStatus
        {
            get { return mDriverStatus; }
            set 
            {
                // This overload of the exception takes the parameter name, so the text here ends
                // up as the parameter name, not the message.
                if (!Enum.IsDefined(typeof(DriverStatus), value))
                    throw new ArgumentOutOfRangeException("This status not currently supported.");
                mDriverStatus = value;
            }
        }
        /// <summary>
        /// Returns a copy of the XML parser, if one is available.  Otherwise null.
        /// </summary>
        public IDescriptorLoader Parser
        {
            get { return this.mParser; }
        }
        public PassThruSettings PassThroughSettings
        {
            get { return mPassThruSettings; }
            set { mPassThruSettings = value; }
        }
        public DriverStringCollection DriverStrings
        {
            get { return this.mDriverStrings; }
        }

        public ParameterInfo ParameterInfo
        {
            get { return this._ParameterInfo; }
            set { this._ParameterInfo = value; }
        }
        #endregion
    }

    /// <summary>
    /// The XmlInclude attributes on DriverDescriptor let XmlSerializer write and read these
    /// subclasses wherever the base type is declared.
    /// </summary>
    [Serializable()]
    public class SerialDriverDescriptor : DriverDescriptor
    {
        public SerialDriverDescriptor()
        {
        }
    }
    
    [Serializable()]
    public class EthernetDriverDescriptor : DriverDescriptor
    {
        public EthernetDriverDescriptor()
        {
        }
    }

    /// <summary>
    /// A list of serial port settings instances.
    /// </summary>
    [global::System.SerializableAttribute()]
    public class SerialPortSettingsCollection : System.Collections.ObjectModel.Collection<SerialPortSettings>
    {
        public SerialPortSettingsCollection()
        {
        }
    }

    /// <summary>
    /// A list of IP settings.
    /// </summary>
    [global::System.SerializableAttribute()]
    public class IPSettingsCollection : System.Collections.ObjectModel.Collection<IPSettings>
    {
        public IPSettingsCollection()
        { }
    }

    /// <summary>
    /// A list of HIDUSB models that compares models by driver file name and model name
    /// </summary>
    public class HIDUSBModelList : System.Collections.Generic.List<HIDUSBModel>
    {
        /// <summary>
        /// Determines whether a model with the same driver file name and model name is in the list
        /// </summary>
        /// <param name="s">The model object to look for</param>
        /// <returns>True if found, false otherwise</returns>
        public bool Contains(HIDUSBModel s)
        {
            if (this.Count == 0)
                return false;

            for (int i = 0; i < this.Count; i++)
            {
                if (s.DriverFileName == base[i].DriverFileName && s.ModelName == base[i].ModelName )
                    return true;
            }
            return false;
        }
    }
    /// <summary>
    /// A list of HIDSerial models that compares models by driver file name and model name
    /// </summary>
    public class HIDSerialModelList : HIDUSBModelList
    {

    }
}
