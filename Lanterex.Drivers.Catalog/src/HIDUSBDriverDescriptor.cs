using System;


namespace Lanterex.Drivers.Catalog
{
	/// <summary>
	/// This is the HID USB Driver Descriptor
	/// </summary>

	[Serializable()]
    public class HIDUSBDriverDescriptor : DriverDescriptor
    {
        /// <summary>
        /// Adds nothing to DriverDescriptor; exists as a distinct serializable type.
        /// </summary>
        public HIDUSBDriverDescriptor() { }
        
    }

}
