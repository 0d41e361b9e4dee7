/*
 * List of MLL drivers whose Contains overloads return the index of the first driver with an equal
 * DriverFileName, or -1; passing a null driver to the first overload throws.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

#pragma warning disable 1591

namespace Lanterex.Drivers.Catalog
{
    /// <summary>
    /// A collection containing MLLDriver objects.
    /// </summary>
    public class MLLDriverList : List<MLLDriver>{

        public int Contains(MLLDriver s)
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
