/*
 * Adds serial-specific data to Model: port settings, pass-through settings, warm-up and cool-down
 * times, and a maximum lamp-hours value. Each constructor writes the inherited fields. The
 * detailed constructors chain to the parameterless one, so every constructor leaves a non-null
 * pass-through settings object and port settings collection and sets the driver type name to
 * "Serial".
 */
using System;

namespace Lanterex.Drivers.Catalog
{
	[Serializable]
	public class SerialModel : Model
	{
		private SerialPortSettingsCollection	portSettings;
		private PassThruSettings				passThruSettings;
		
		private int			warmUpTime;
		private int			coolDownTime;
		/// <summary>
		/// No constructor sets this, so it stays 0 until it is assigned.
		/// </summary>
		private int			maxLampHours;

		public SerialModel() : base()
		{
			modelName			= "";
			manufactureName		= "";
			driverTypeName		= "Serial";
			portSettings		= new SerialPortSettingsCollection();
			passThruSettings	= new PassThruSettings();
		}
		/// <summary>
		/// Warm-up, cool-down and lamp hours stay 0, and the settings objects come from the chained
		/// this() call.
		/// </summary>
		public SerialModel(string model_Name, string manufacture_Name, int deviceType_Id) : this()
		{
			modelName			= model_Name;
			manufactureName		= manufacture_Name;
			driverTypeName		= "Serial";
			deviceTypeId		= deviceType_Id;
		}
		public SerialModel(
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
			// Replaces the collection that this() just created with another empty one, so the
			// resulting state is the same.
			portSettings		= new SerialPortSettingsCollection();
			driverFileName		= driver_FileName;
			version				= _Version;
			driverTypeName		= "Serial";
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
		public SerialPortSettingsCollection PortSettings
		{
			get
			{
				return portSettings;
			}
			set
			{
				portSettings = value;
			}
		}
		public PassThruSettings PassThruSettings
		{
			get
			{
				return passThruSettings;
			}
			set
			{
				passThruSettings = value;
			}
		}
	}
}
