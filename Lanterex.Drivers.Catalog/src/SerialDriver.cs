/*
 * Extends Driver with a driver script string and a DriverPdfDataFile memory stream. Every full
 * constructor forwards the shared catalog fields to Driver and keeps these two extra values.
 */
using System;
using System.Xml;
using System.IO;

namespace Lanterex.Drivers.Catalog
{
    [Serializable]
    public class SerialDriver : Driver
    {
        #region Private Members
        private string driverScript;
        /// <summary>
        /// Holds the reference passed in; this class does not copy, reset or dispose it.
        /// </summary>
        private MemoryStream driverPdfDataFile;

        #endregion

        #region Public Members
        public SerialDriver()
            : base()
        {
        }

        /// <summary>
        /// Leaves the data stream null.
        /// </summary>
        public SerialDriver(DriverDescriptor descriptor, string script)
            : base(descriptor)
        {
            this.driverScript = script;
        }

        public SerialDriver(driverTypes type, string filename, int version, int minorVersion, int location, DriverStatus status,
            bool helpfile, string comment, DriverDescriptor descriptor, string script, MemoryStream pdfDataFile, long dateTimeStamp, long newFileSize)
            : base(type, filename, version, minorVersion, location, status, helpfile,
                comment, descriptor, dateTimeStamp, newFileSize)
        {
            this.driverScript = script;
            this.driverPdfDataFile = pdfDataFile;
        }

        /// <summary>
        /// xmlMetaData is passed last to Driver's constructor, even though it sits before script in
        /// this parameter list.
        /// </summary>
        public SerialDriver(driverTypes type, string filename, int version, int minorVersion, int location, DriverStatus status,
            bool helpfile, string comment, DriverDescriptor descriptor, XmlElement xmlMetaData, string script, MemoryStream pdfDataFile, long dateTimeStamp, long newFileSize)
            : base(type, filename, version, minorVersion, location, status, helpfile,
                comment, descriptor, dateTimeStamp, newFileSize, xmlMetaData)
        {
            this.driverScript = script;
            this.driverPdfDataFile = pdfDataFile;
        }

        public string DriverScript
        {
            get { return this.driverScript; }
            set { this.driverScript = value; }
        }
        #endregion

        /// <summary>
        /// Read-only; the stream can only be supplied through a constructor.
        /// </summary>
        public MemoryStream DriverPdfDataFile
        {
            get { return this.driverPdfDataFile; }
        }
    }
}
