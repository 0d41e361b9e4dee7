/*
 * The same lookup for HIDUSBDriver: Contains returns the index of the first exact DriverFileName
 * match, or -1.
 */
using System.Collections.Generic;

namespace Lanterex.Drivers.Catalog
{
	public class HIDUSBDriverList : List<HIDUSBDriver>
	{
		public int Contains(HIDUSBDriver s)
		{
			return Contains( s.DriverFileName);

		}
		public int Contains(string s)
		{
			for(int i = 0; i < this.Count; i++)
			{
				if(s == this[i].DriverFileName)
				{
					return i;
				}
			}
			return -1;
		}
	}
}
