using System;

namespace Lanterex.Drivers.Catalog
{
	/// <summary>
	/// Model of an IR driver; its fields are filled from the IR file's header tags.
	/// </summary>
	[Serializable]
	public class IRModel : Model
	{
		public IRModel() : base()
		{
			modelName			= "";
			manufactureName		= "";
			driverTypeName		= "IR";
		}
	}
}
