/*
 * List of IR drivers whose Contains overloads search by DriverFileName and return the index of the
 * first match, or -1 when no driver matches.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;


namespace Lanterex.Drivers.Catalog
{
    /// <summary>
    /// A collection containing IRDriver objects.
    /// </summary>
    public class IRDriverList : List<IRDriver>
    {

        public int Contains(IRDriver s)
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
