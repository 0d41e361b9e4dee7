/*
 * HID-serial driver record that hands the shared driver fields to Driver and stores the script
 * text and the PDF stream itself.
 */
using System;
using System.IO;

namespace Lanterex.Drivers.Catalog
{
    /// <summary>
    /// HID-serial driver: the base driver data plus its script text and an optional PDF help
    /// stream.
    /// </summary>
    [Serializable]
    public class HIDSerialDriver : Driver
    {
        private string driverScript;
        private MemoryStream driverPdfDataFile;

        public HIDSerialDriver()
            : base()
        {
        }

        /// <summary>
        /// script and pdfDataFile are stored as passed, with no null check, and the stream is kept
        /// by reference rather than copied.
        /// </summary>
        public HIDSerialDriver(driverTypes type, string filename, int version, int minorVersion, int location, DriverStatus status,
            bool helpfile, string comment, DriverDescriptor descriptor, string script, MemoryStream pdfDataFile, long dateTimeStamp, long newFileSize)
            : base(type, filename, version, minorVersion, location, status, helpfile,
                comment, descriptor, dateTimeStamp, newFileSize)
        {
            this.driverScript = script;
            this.driverPdfDataFile = pdfDataFile;
        }

        public string DriverScript
        {
            get { return this.driverScript; }
            set { this.driverScript = value; }
        }

        /// <summary>
        /// Read-only, because only the full constructor sets it. After the parameterless one it
        /// stays null, while DriverScript can still be set.
        /// </summary>
        public MemoryStream DriverPdfDataFile
        {
            get { return this.driverPdfDataFile; }
        }
    }
}
