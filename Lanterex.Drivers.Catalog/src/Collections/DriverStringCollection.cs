/*
 * Holds DriverString objects in a serializable list with the standard Collection<T> add, insert
 * and remove behaviour.
 */
using System;
using System.Collections.ObjectModel;

using Lanterex.Drivers.Catalog.Data_Objects;

namespace Lanterex.Drivers.Catalog.Collections
{
    [Serializable]
    public class DriverStringCollection : Collection<DriverString>
    {
    }
}
