using System.Collections.Generic;

namespace Lanterex.Drivers.Catalog
{
	/// <summary>
	/// The catalog's list of serial models.
	/// </summary>
	public class SerialModelList : List<SerialModel>
	{
	}

	/// <summary>
	/// The catalog's list of Ethernet models.
	/// </summary>
	public class EthernetModelList : List<EthernetModel>
	{
	}

	/// <summary>
	/// The catalog's list of IR models.
	/// </summary>
	public class IRModelList : List<IRModel>
	{
	}
}
