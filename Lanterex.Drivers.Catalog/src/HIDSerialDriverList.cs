/*
 * A list of HIDSerialDriver whose Contains overloads return the index of the first entry with an
 * exactly matching DriverFileName, or -1.
 */
using System.Collections.Generic;

namespace Lanterex.Drivers.Catalog
{
	public class HIDSerialDriverList : List<HIDSerialDriver>
	{
		public int Contains(HIDSerialDriver s)
		{
			return Contains(s.DriverFileName);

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
