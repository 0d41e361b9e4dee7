/*
 * HID-USB driver record that passes the shared driver fields to Driver and keeps its EUD and PDF
 * streams itself.
 */
using System;
using System.IO;

namespace Lanterex.Drivers.Catalog
{
    /// <summary>
    /// HID-USB driver: the base driver data plus its EUD data stream and an optional PDF help
    /// stream.
    /// </summary>
    [Serializable]
    public class HIDUSBDriver : Driver
    {
        private MemoryStream driverEudDataFile;
        private MemoryStream driverPdfDataFile;

        public HIDUSBDriver()
            : base()
        {
        }

        /// <summary>
        /// Both streams are stored as the same objects passed in, with no null check, so later
        /// changes to them show here.
        /// </summary>
        public HIDUSBDriver(driverTypes type, string filename, int version, int minorVersion, int location, DriverStatus status,
            bool helpfile, string comment, DriverDescriptor descriptor, MemoryStream eudDataFile, MemoryStream pdfDataFile, long dateTimeStamp, long newFileSize)
            : base(type, filename, version, minorVersion, location, status, helpfile,
                comment, descriptor, dateTimeStamp, newFileSize)
        {
            this.driverEudDataFile = eudDataFile;
            this.driverPdfDataFile = pdfDataFile;
        }

        /// <summary>
        /// Both stream properties are read-only and set only by the full constructor; the
        /// parameterless one leaves them null.
        /// </summary>
        public MemoryStream DriverEudDataFile
        {
            get { return this.driverEudDataFile; }
        }

        public MemoryStream DriverPdfDataFile
        {
            get { return this.driverPdfDataFile; }
        }
    }
}
