/*
 * Extends Driver with a driver script string, an in-memory PDF data stream and a command list.
 * XmlRoot names the root element command_strings, and the command list serializes as a commands
 * element with one command child per MLLCommand. The three data constructors pass the descriptor
 * and catalog fields to the matching Driver constructors and keep the script and PDF stream
 * locally. The empty constructor sets nothing, and XmlSerializer needs such a parameterless
 * constructor to create instances.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace Lanterex.Drivers.Catalog
{
    [Serializable, XmlRoot("command_strings")]
    public class MLLDriver : Driver
    {
        String driverScript;
        MemoryStream driverPdfDataFile;

        /// <summary>
        /// Sets only the descriptor and script; the PDF stream and commands stay null.
        /// </summary>
        public MLLDriver(DriverDescriptor descriptor, String script)
            : base(descriptor)
        {
            this.driverScript = script;

        }

        public MLLDriver(driverTypes type,
                        String filename,
                        int version, 
                        int minorVersion,
                        int location, 
                        DriverStatus status, 
                        Boolean helpfile, 
                        String comment,
                        DriverDescriptor descriptor,
                        string script,
                        MemoryStream pdfDataFile,
                        long dateTimeStamp,
                        long newFileSize)
            : base(type, filename, version, minorVersion, location, status, helpfile, comment, descriptor, dateTimeStamp, newFileSize)
        {
            this.driverScript = script;
            this.driverPdfDataFile = pdfDataFile;
        }

        /// <summary>
        /// Differs from the previous constructor only in passing xmlMetaData on to the Driver base
        /// constructor.
        /// </summary>
        public MLLDriver(driverTypes type,
                        string filename,
                        int version,
                        int minorVersion,
                        int location,
                        DriverStatus status,
                        bool helpfile,
                        string comment,
                        DriverDescriptor descriptor,
                        System.Xml.XmlElement xmlMetaData,
                        string script,
                        MemoryStream pdfDataFile,
                        long dateTimeStamp,
                        long newFileSize)
            : base(type, filename, version, minorVersion, location, status, helpfile, comment, descriptor, dateTimeStamp, newFileSize, xmlMetaData)
        {
            this.driverScript = script;
            this.driverPdfDataFile = pdfDataFile;
        }
        public MLLDriver()
        {
        }
        /// <summary>
        /// An auto-property with no initializer, so it is null until it is assigned or filled by
        /// deserialization.
        /// </summary>
        [XmlArray("commands"), XmlArrayItem("command", Type = typeof(MLLCommand))]
        public MLLCommandCollection commands { get; set; }

        public String DriverScript
        {
            get { return driverScript; }
            set { driverScript = value; }
        }

        /// <summary>
        /// Stores the reference it is given, so the driver and the caller share one stream and its
        /// position.
        /// </summary>
        public MemoryStream DriverPdfDataFile
        {
            get { return driverPdfDataFile; }
            set { driverPdfDataFile = value; }
        }
    }
}
