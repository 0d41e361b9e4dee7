/*
 * Extends Driver with a script string and an in-memory PDF data stream. Each constructor passes
 * its other arguments to the matching base constructor unchanged and then stores only these two
 * values. The parameterless constructor and the descriptor-and-script constructor leave the stream
 * null.
 */
using System;
using System.IO;
using System.Xml;

namespace Lanterex.Drivers.Catalog
{
	[Serializable]
	public class EthernetDriver : Driver
	{
		/// <summary>
		/// This field is exposed read-only, and only the two long constructors assign it, so it
		/// cannot be filled in after construction.
		/// </summary>
		private MemoryStream driverPdfDataFile;
		private string driverScript;

		public MemoryStream DriverPdfDataFile
		{
			get{ return(driverPdfDataFile); }
		}

		public string DriverScript 
		{
			get{ return(driverScript); }
			set { driverScript = value;}
		}

        /// <summary>
        /// Both fields stay null here; the script can still be assigned later through DriverScript.
        /// </summary>
        public EthernetDriver()
        {
        }

		public EthernetDriver(DriverDescriptor descriptor, string script)
			:base(descriptor)
		{
			driverScript = script;
		}

		public EthernetDriver(driverTypes type, 
							  	String filename, 
							  	int version, 
                                int minorVersion,
							  	int location, 
							  	DriverStatus status,
							  	bool helpfile, 
							  	String comment, 
							  	DriverDescriptor descriptor,
							string script,
							MemoryStream pdfDataFile,
                                long dateTimeStamp,
                                long newFileSize)

			:base(type, filename, version, minorVersion, location, status, helpfile, comment, descriptor, dateTimeStamp, newFileSize)
		{
			driverScript = script;
			driverPdfDataFile = pdfDataFile;
		}
		/// <summary>
		/// This matches the previous constructor except that xmlMetaData goes to the base as its
		/// final argument, after the timestamp and size.
		/// </summary>
		public EthernetDriver(driverTypes type, 
			String filename, 
			int version, 
            int minorVersion,
			int location, 
			DriverStatus status,
			bool helpfile, 
			String comment, 
			DriverDescriptor descriptor,
			XmlElement xmlMetaData,
			string script,
			MemoryStream pdfDataFile,
            long dateTimeStamp,
            long newFileSize)

			:base(type, filename, version, minorVersion, location, status, helpfile, comment, descriptor,
            dateTimeStamp,  newFileSize, xmlMetaData)
		{
			driverScript = script;
			driverPdfDataFile = pdfDataFile;
		}
	}
}
