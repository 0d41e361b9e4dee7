/*
 * List of Ethernet drivers whose Contains overloads return the index of the first driver with an
 * equal DriverFileName, or -1, instead of a bool.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;


#pragma warning disable 1591


namespace Lanterex.Drivers.Catalog
{
    public class EthernetDriverList : List<EthernetDriver>{

        public int Contains(EthernetDriver s)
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
