/*
 * List of serial drivers where Contains compares DriverFileName with string equality and returns
 * the first matching index, or -1 when none matches.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;


namespace Lanterex.Drivers.Catalog
{
    /// <summary>
    /// A collection containing SerialDriver objects.
    /// </summary>
    public class SerialDriverList : List<SerialDriver>
    {
        public int Contains(SerialDriver s)
        {
            return Contains(s.DriverFileName);
        }

        public int Contains(string s)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (s == this[i].DriverFileName)
                    return i;
            }
            return -1;
        }
    }
}
