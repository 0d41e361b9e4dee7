using System;
using System.Collections.ObjectModel;

namespace Lanterex.Drivers.Catalog
{
	/// <summary>
	/// This class encapsulates a collection of Command objects.
	/// Derives from the class
	/// <see cref="System.Collections.ObjectModel.Collection{T}"/>
	/// </summary>
	[Serializable]
	public class CommandCollection : Collection<Command>
	{

		#region "Constructors"

		/// <summary>
		/// Creates an empty command collection.
		/// </summary>
		public CommandCollection()
			: base()
		{ }

		#endregion
	}
}
