using System;
using System.Collections.ObjectModel;

namespace Lanterex.Drivers.Catalog
{
    /// <summary>
    /// The bit rates a serial port setting supports.
    /// </summary>
    [Serializable()]
    public class BaudRateCollection : Collection<BaudRate>
    {
    }
}
