/*
 * Holds MLLModel entries and matches them by driver file name plus model name.
 */
namespace Lanterex.Drivers.Catalog
{
	using System.Collections.Generic;
	
	
	public class MLLModelList : List<MLLModel>
	{
		public bool Contains(MLLModel s)
		{
			if (this.Count == 0) {
				return false;
			}
			MLLModel m;
			
			// Linear scan that returns true at the first entry where both names match.
			for (int i = 0; i<this.Count; i++) {
				m = this[i];
				if (s.DriverFileName == m.DriverFileName && s.ModelName == m.ModelName ) {
					return true;
				}
			}
			return false;
		}
		
		
	}
}
