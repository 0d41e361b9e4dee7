/*
 * Declares the shared vocabulary of the driver catalog. It holds enums for driver origin and
 * status, connection and serial settings, control kinds, header field codes and catalog progress
 * states. It also holds the three contracts for writing, validating and loading a
 * DriverDescriptor, and the delegate that carries status messages. No logic lives here. Each
 * interface pairs its operation with an ErrorCollection property that callers read for details
 * after the call.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.XPath;
using System.Diagnostics;

namespace Lanterex.Drivers.Catalog
{
    #region Enums
    public enum DriverOrigin
    {
        Unknown = 0,
        Lanterex,
        ThirdParty
    }

    /// <summary>
    /// Members run from 0 to 6 in declaration order. Unknown is pinned at 99999, so adding statuses
    /// before it does not shift its value.
    /// </summary>
    public enum DriverStatus
    {
        WorkInProgress = 0,
        Beta,
        Released,
        Custom,
        ArchiveBeta,
        ArchiveReleased,
        NotWorking,
        Unknown = 99999
    }

    public enum PassThruDelimiter
    {
        None,
        Length,
        Character
    }

    public enum EthernetProtocol
    {
        /// <summary>
        /// Simple Ethernet type = 0
        /// </summary>
        Ethernet = 0,

        /// <summary>
        /// Telnet type = 1
        /// </summary>
        Telnet,

        /// <summary>
        /// Http type = 2
        /// </summary>
        Http,

        /// <summary>
        /// UDP type = 3
        /// </summary>
        UDP
    };

    public enum EnumModulate
    {
        Yes,
        No
    };

    public enum SerialInterfaceType
    {
        RS232, RS422, RS485
    };

    /// <summary>
    /// Each member's value equals its rate, so (int)Baud.Baud9600 yields 9600 with no lookup table.
    /// </summary>
    public enum Baud
    {
        Baud300 = 300, Baud600 = 600, Baud1200 = 1200,
        Baud1800 = 1800, Baud2400 = 2400, Baud3600 = 3600,
        Baud4800 = 4800, Baud7200 = 7200, Baud9600 = 9600,
        Baud14400 = 14400, Baud19200 = 19200, Baud28800 = 28800,
        Baud38400 = 38400, Baud56000 = 56000, Baud57600 = 57600,
        Baud115200 = 115200, Baud128000 = 128000
    };

    public enum FlowControlSetting
    {
        None = 0,
        Software,
        Hardware
    };

    /// <summary>
    /// Values jump from TextControl (4) to SliderControl (9). The members after it count on from
    /// there, so TextSelectControl is 10 and SpecialControl is 13, and no member has a value from 5
    /// to 8.
    /// </summary>
    public enum ControlType
    {
        SetControl = 0x01,
        InfoControl,
        RangeControl,
        TextControl,
        SliderControl = 0x09,
        TextSelectControl,
        RadioButtonControl,
        PressReleaseControl,
        SpecialControl,
        UnknownControl = 99999
    }

    /// <summary>
    /// Each value is a distinct bit, so they combine with bitwise OR: modulated plus inverted is 1
    /// | 4 = 5, and a single one is tested with AND.
    /// </summary>
    enum ControlInfo
    {
        CONTROLINFO_ISMODULATED = 1,
        CONTROLINFO_ISX10 = 2,
        CONTROLINFO_ISINVERTED = 4
    }

    enum Repeat
    {
        MIN_REPEAT_COUNT = 0,
        MAX_REPEAT_COUNT = 15,
        /// <summary>
        /// 255 is the largest value one unsigned byte holds.
        /// </summary>
        MAX_MARSHAL_SIZE = 255
    }

    enum Checksum
    {
        CHECKSUM_FUNCTION = 0x55,
        CHECKSUM_SUBFUNCTION = 0x34,
        CHECKSUM_HEADER = 0x56,
        /// <summary>
        /// Shares 0x56 with CHECKSUM_HEADER, so the two compare equal, and converting 0x56 back to
        /// a name may give either one.
        /// </summary>
        CHECKSUM_OTHERSTRINGS = 0x56,
        CHECKSUM_FILE = 0x12
    }

    public enum driverTypes
    {
        DRIVERTYPE_ALL = 0,
        DRIVERTYPE_SERIAL = 1,
        DRIVERTYPE_IR = 2,
        DRIVERTYPE_ETHERNET = 3,
        DRIVERTYPE_MLL = 4,
        DRIVERTYPE_HID_USB = 5,
        DRIVERTYPE_HID_SERIAL = 6
    }
    public enum LogLevel
    {
        Debug,
        Info,
        Error
    }
    public enum eHeaderFieldID
    {
        //Mandatory
        HEADERFIELD_MANUFACTURER = 0x81,
        HEADERFIELD_MODEL = 0x82,
        HEADERFIELD_CLASS = 0x83,
        HEADERFIELD_REMOTE = 0x84, //Holds Model if Remote or Driver Version if not
        /// <summary>
        /// Has the same code as HEADERFIELD_REMOTE, so code that reads 0x84 sees one field under
        /// either name.
        /// </summary>
        HEADERFIELD_DRIVERVERSION = 0x84,
        HEADERFIELD_CREATIONDATE = 0x85,
        HEADERFIELD_COMMENTS = 0x86,
        HEADERFIELD_FILEVERSION = 0x87,
        HEADERFIELD_LEARNERVERSION = 0x88, //Not a field
        HEADERFIELD_FILENAME = 0x89,  //Holds the filename if imported from a file

        HEADERFIELD_FIRST_BINARY = 0xf0,
        HEADERFIELD_SPECIAL = 0xff,

        HEADERFIELD_MAX = 0,
    };
    /// <summary>
    /// Values follow declaration order from 0, so inserting a member renumbers every later one and
    /// changes the meaning of numbers already serialized.
    /// </summary>
    [Serializable]
    public enum DriverCatalogStatus
    {
        BUILD,
        REFRESH,
        REBUILD,
        FETCH_MODELS,
        FETCH_DRIVERS,
        FETCH_SERIAL_DRIVER,
        FETCH_MLL_DRIVER,
        FETCH_HID_USB_DRIVER,
        FETCH_HID_SERIAL_DRIVER,
        FETCH_IR_DRIVER,
        FETCH_ETHERNET_DRIVER,
        FETCH_IR_MODEL,
        FETCH_ETHERNET_MODEL,
        FETCH_SERIAL_MODEL,
        FETCH_MLL_MODEL,
        FETCH_HID_USB_MODEL,
        FETCH_HID_SERIAL_MODEL,
        REMOVE_IR_DRIVER,
        REMOVE_SERIAL_DRIVER,
        REMOVE_ETHERNET_DRIVER,
        REMOVE_MLL_DRIVER,
        REMOVE_ALL_PKG_DRIVER,
        BUILD_DONE,
        REBUILD_DONE,
        REMOVE_HID_USB_DRIVER,
        REMOVE_HID_SERIAL_DRIVER
    }

    #endregion

    #region Interfaces
    public interface IDescriptorWriter
    {
        
        /// <summary>
        /// Returns the result in memory. The overload below writes to a file and reports success as
        /// a bool, with details in WriteErrors.
        /// </summary>
        XmlDocument Write(DriverDescriptor descriptor);
        bool Write(DriverDescriptor descriptor, string fileName);
        ErrorCollection WriteErrors { get; }
    }
    public interface IDescriptorValidator
    {
        int Validate(DriverDescriptor descriptor);
        ErrorCollection ValidationErrors { get; }
    }
    public interface IDescriptorLoader
    {
        /// <summary>
        /// Accepts any IXPathNavigable, such as an XmlDocument or an XPathDocument. Since it
        /// returns only an int, its results go into the descriptor passed in.
        /// </summary>
        int Load(IXPathNavigable xDoc, DriverDescriptor descriptor);
        ErrorCollection LoadErrors { get; }
    }
    #endregion <Interfaces>

    #region Delegates

    /// <summary>
   /// This is the delegate we can pass to the driver after the driver is loaded to capture logging/event messages.
   /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(true)]
    public delegate void MessageHandler(StatusEventArgs e);

    #endregion
}
