/*
 * Ethernet model record. The parameterless constructor fills the defaults, including the
 * "Ethernet" driver type name and an empty IP settings collection. The full constructor chains to
 * it, then overwrites the shared fields and the timings.
 */
using System;

namespace Lanterex.Drivers.Catalog
{
	/// <summary>
	/// Ethernet driver model that adds warm-up, cool-down, lamp-hour limits and IP port settings
	/// to the shared model fields.
	/// </summary>
	[Serializable]
	public class EthernetModel : Model
	{
		private IPSettingsCollection	ipSettings;

		private int			warmUpTime;
		private int			coolDownTime;
		private int			maxLampHours;

		public EthernetModel() : base()
		{
			modelName			= "";
			manufactureName		= "";
			driverTypeName		= "Ethernet";
			ipSettings			= new IPSettingsCollection();
		}

		/// <summary>
		/// Runs this() first, so driverTypeName and ipSettings keep their defaults. Maximum lamp
		/// hours is not a parameter and stays 0 until MaximumLampHours is set.
		/// </summary>
		public EthernetModel(
				int model_Id,
				string model_Name,
				int manufacturer_Id,
				string manufacture_Name,
				int deviceType,
				string deviceType_Name,
				int warmup_Time,
				int cooldown_Time,
				string driver_FileName,
				int _Version
				)
			: this()
		{
			modelId				= model_Id;
			modelName			= model_Name;
			manufacturerId		= manufacturer_Id;
			manufactureName		= manufacture_Name;
			deviceTypeId		= deviceType;
			deviceTypeName		= deviceType_Name;
			warmUpTime			= warmup_Time;
			coolDownTime		= cooldown_Time;
			driverFileName		= driver_FileName;
			version				= _Version;
		}
		public int WarmupTime
		{
			get
			{
				return warmUpTime;
			}
			set
			{
				warmUpTime = value;
			}
		}

		public int CooldownTime
		{
			get
			{
				return coolDownTime;
			}
			set
			{
				coolDownTime = value;
			}
		}
		public int MaximumLampHours
		{
			get
			{
				return maxLampHours;
			}
			set
			{
				maxLampHours = value;
			}
		}
		/// <summary>
		/// The setter replaces the whole collection and has no null check.
		/// </summary>
		public IPSettingsCollection IPSettings
		{
			get
			{
				return ipSettings;
			}
			set
			{
				ipSettings = value;
			}
		}
	}
}
