using System;
using System.Collections.Generic;
using System.Xml;
using Lanterex.Drivers.Catalog.Data_Objects;
using System.Xml.XPath;
using System.IO.Ports;
using System.Globalization;


namespace Lanterex.Drivers.Catalog
{
	/// <summary>
	/// This class parses and loads driver descriptor files which are loaded
	/// into memory.  These files are XML and have extension .XML.  This
	/// loader only supports version 1 descriptors.
	/// 
	/// Use this class to parse and load a driver descriptor.
	/// The descriptor itself is represented as a <see cref="DriverDescriptor"/> object.
	/// 
	/// The process of loading requires a <see cref="DriverDescriptor"/> object as well
	/// as an valid <see cref="System.Xml.XPath.IXPathNavigable"/> XML document.
	/// 
	/// If the document given doesn't appear to be a valid descriptor document then an
	/// error is recorded. During the parsing process any elements or
	/// attributes that are not recognized are simply ignored.
	/// </summary>
	[Serializable]
	public class FirstGenerationLoader : IDescriptorLoader
	{
		#region Member variables
		private ErrorCollection mLoadErrors;
		private ErrorCollection mSaveErrors;
		private DriverDescriptor descriptorToLoad;
		private string             mFilename;
		#endregion

		#region Constructor 
		/// <summary>
		/// The constructor for the descriptor parser.  A descriptor is loaded
		/// later by calling the Load() function.
		/// </summary>
		public FirstGenerationLoader()
		{
			this.mLoadErrors = new ErrorCollection();
			this.mSaveErrors = new ErrorCollection();
		}
		#endregion

		#region "Load"

		/// <summary>
		/// Loads the contents of the xpath navigable document which comprises
		/// a driver descriptor to the memory structure passed to the function.
		/// If errors occur while parsing the function returns the number of
		/// errors found while parsing.
		/// </summary>
		/// <param name="xDoc">The XML document to parse into memory.</param>
		/// <param name="descriptor">The descriptor to load the document data into.</param>
		public int Load(System.Xml.XPath.IXPathNavigable xDoc, DriverDescriptor descriptor)
		{
			// Test for null parameters
			if (xDoc == null)
			{
				throw new ArgumentException("The XML document to parse must not be null.", "xDoc");
			}

			if (descriptor == null)
			{
				throw new ArgumentException("The descriptor must not be null.", "descriptor");
			}

			string attributeName;
			Dictionary<string, string> iDict = new Dictionary<string, string>();
				
			// create a navigator that we can use to interrogate the document
			XPathNavigator navigator = xDoc.CreateNavigator();

			// Now move to the first element in the document
			navigator.MoveToFirstChild();

			// This should be the driver element if it is indeed a descriptor document.
			if (navigator.Name == "driver")
			{
				// It's a good descriptor so let's go on and try to parse it.
				this.descriptorToLoad = descriptor;
						
				// Get the attributes for this node.
				navigator.MoveToFirstAttribute();
				do
				{
					attributeName = navigator.Name.ToLowerInvariant();
					// Add throws on a repeated name, so an attribute written twice with different
					// letter case (for example Schema_Version and schema_version) raises
					// ArgumentException instead of overwriting.
					iDict.Add(attributeName, attributeName);
					Version v = null;
					switch (attributeName)
					{
						case "schema_version":
							// An unparsable version falls back to the minimum constant rather than
							// recording a load error, so a bad value is silent.
							if (Version.TryParse(navigator.Value, out v))
							{
								descriptor.SchemaVersion = v;
							}
							else
							{
								descriptor.SchemaVersion = DriverDescriptor.MIN_SCHEMA_VERSION;
							}
							break;
						case "min_library_version":
							if (Version.TryParse(navigator.Value, out v))
							{
								descriptor.MinLibraryVersion = v;
							}
							else
							{
								descriptor.MinLibraryVersion = DriverDescriptor.MIN_LIB_VERSION;
							}
							break;
						case "min_compiler_version":
							if (Version.TryParse(navigator.Value, out v))
							{
								descriptor.MinCompilerVersion = v;
							}
							else
							{
								descriptor.MinCompilerVersion = DriverDescriptor.MIN_COMPILER_VERSION;
							}
							break;
						case "min_gcpro_version":
							if (Version.TryParse(navigator.Value, out v))
							{
								descriptor.MinGCProVersion = v;
							}
							else
							{
								descriptor.MinGCProVersion = DriverDescriptor.MIN_GCPRO_VERSION;
							}
							break;

						case "is_userdriver":
							bool b = false;
							// A value that is not "true" or "false" (for example "1") leaves b
							// false, so the driver is treated as a non-user driver.
							Boolean.TryParse(navigator.Value, out b);
							descriptor.IsUserDriver = b;
							break;

						case "interface":
							// Convert.ToInt32 throws FormatException on a non-numeric interface
							// value, and nothing here catches it, so Load fails rather than
							// recording an error.
							descriptor.Interface = Convert.ToInt32(navigator.Value, CultureInfo.InvariantCulture);
							break;

						case "driver_name":
							descriptor.DriverFileName = navigator.Value;
							// The filename is kept so later error messages and every parsed model
							// can carry it; models and errors produced before this attribute is
							// read get whatever value was set earlier.
							this.mFilename = navigator.Value;
							break;

						case "driver_version":
							descriptor.DriverVersion = Convert.ToInt32(navigator.Value, CultureInfo.InvariantCulture);
							break;

						case "driver_minor_version":
							// An empty value is handled first so it maps to Unknown without going
							// through the numeric mapping below.
							if (navigator.Value.Length == 0)
							{
								descriptor.DriverStatus = DriverStatus.Unknown;
								break;
							}
							// The numbers 0 to 6 map to statuses in a fixed order; any other
							// result, including whatever TryParseInt gives for non-numeric text,
							// becomes Unknown.
							switch (Utility.TryParseInt(navigator.Value))
							{
								case 0:
									descriptor.DriverStatus = DriverStatus.WorkInProgress;
									break;
								case 1:
									descriptor.DriverStatus = DriverStatus.Beta;
									break;
								case 2:
									descriptor.DriverStatus = DriverStatus.Released;
									break;
								case 3:
									descriptor.DriverStatus = DriverStatus.Custom;
									break;
								case 4:
									descriptor.DriverStatus = DriverStatus.NotWorking;
									break;
								case 5:
									descriptor.DriverStatus = DriverStatus.ArchiveBeta;
									break;
								case 6:
									descriptor.DriverStatus = DriverStatus.ArchiveReleased;
									break;
								default:
									descriptor.DriverStatus = DriverStatus.Unknown;
									break;
							}
							break;
						default:
							break;
					}
				}
				while (navigator.MoveToNextAttribute() == true);

				// move back up to driver element (a driver element without attributes was never left)
				if (navigator.NodeType == XPathNodeType.Attribute)
					navigator.MoveToParent();

				// Now set all the defaults for any missing attributes.
				if (!iDict.ContainsKey("schema_version"))
					descriptor.SchemaVersion = DriverDescriptor.MIN_SCHEMA_VERSION;
				if (!iDict.ContainsKey("min_library_version"))
					descriptor.MinLibraryVersion = DriverDescriptor.MIN_LIB_VERSION;
				if (!iDict.ContainsKey("min_compiler_version"))
					descriptor.MinCompilerVersion = DriverDescriptor.MIN_COMPILER_VERSION;
				if (!iDict.ContainsKey("min_gcpro_version"))
					descriptor.MinGCProVersion = DriverDescriptor.MIN_GCPRO_VERSION;
				if (!iDict.ContainsKey("is_userdriver"))
					descriptor.IsUserDriver = false;
				if (!iDict.ContainsKey("interface"))
					descriptor.Interface = 0;
			}
			else
			{
				// The document is not for a descriptor.
				this.mLoadErrors.Add(String.Format("The root of the supplied XML document is not a <driver> element.  This is probably not a driver descriptor. {0}", this.mFilename));
				// The filename is still unset at this point, so the message ends with whatever
				// earlier load left in mFilename.
				return this.mLoadErrors.Count;
			}

			// Now move to the first child of the driver element.
			navigator.MoveToFirstChild();

			// Here loop thru for each child of the driver element (models, commands, etc)
			do
			{
				switch (navigator.Name.ToLowerInvariant())
				{
					case "supported_models":
						this.ParseModels(navigator);
						// Now we have to grab the passthru settings for the driver and put them in the
						// driver descriptor.
						if (this.descriptorToLoad.Models.Count > 0)
						{
							// Get the first model in the list.  Note at compile time it gathers the 
							// highest passthru for all the models and puts it in the file.
							ModelCollection mc = this.descriptorToLoad.Models;
							// Only a serial first model supplies pass-through settings; an
							// ethernet or HID first model leaves the descriptor's settings
							// untouched.
							if (mc[0].GetType() == typeof(SerialModel))
							{
								SerialModel passModel = (SerialModel)mc[0];
								// This only needs a copy from the model settings.
								// No need to assign.
								this.descriptorToLoad.PassThroughSettings.CopyFrom(passModel.PassThruSettings);
							}
						}
						break;

					case "commands":
						this.ParseCommands(navigator);
						break;

					case "driver_params":
						descriptor.ParameterInfo = ParseParameters(navigator.OuterXml);
						break;

					case "strings":
						this.ParseStrings(navigator);
						break;

					default:
						break;
				}
			} while (navigator.MoveToNext() == true);

			// These checks record errors but do not stop loading, so the descriptor keeps
			// everything that was parsed.
			if (this.descriptorToLoad.Commands.Count == 0)
				this.mLoadErrors.Add("The descriptor has no commands defined.");
			if (this.descriptorToLoad.Models.Count == 0)
				this.mLoadErrors.Add("The descriptor has no models defined.");
			if (this.descriptorToLoad.DriverStrings.Count == 0)
				this.mLoadErrors.Add("The descriptor has no strings defined.");
			return this.mLoadErrors.Count;
		}

		/// <summary>
		/// Gets the collection of the errors currently associated with this object.
		/// </summary>
		public ErrorCollection LoadErrors
		{
			get { return this.mLoadErrors; }
		}

		/// <summary>
		/// Creates a ParameterInfo object from the value of elements that are parameter
		/// objects.
		/// </summary>
		/// <param name="xml">The xml for the parameter list i.e. driver_params element or command_params element</param>
		/// <returns>A ParameterInfo object or null</returns>
		private Data_Objects.ParameterInfo ParseParameters(string xml)
		{
			// Initialize the return value.
			Data_Objects.ParameterInfo retVal = null;

			// Make sure the string passed has some value.
			if (!String.IsNullOrEmpty(xml))
			{
				// We have some xml so create a new xml dom and load from expanded xml.
				XmlDocument doc = null;
				try
				{
					doc = new XmlDocument();
					doc.LoadXml(xml);
				}
				catch (System.Exception)
				{
					
				}
				// Now check.
				if (doc != null || doc.DocumentElement != null)
				{
					retVal = Data_Objects.ParameterInfo.Create(doc.DocumentElement);
				}

			}

			// Return the new object or null.
			return retVal;
		}

		/// <summary>
		/// Reads one bitrate element; a missing or unknown baud value falls back to 9600 rather
		/// than recording an error.
		/// </summary>
		private BaudRate ParseBaudRate(XPathNavigator path)
		{
			BaudRate retVal;
			string attributeName;

			// Instantiate return value.
			retVal = new BaudRate();
			// Clone navigator so we don't mess up the state of the navigator passed in.
			XPathNavigator navigator = path.Clone();
			// Move to first attribute and go thru for each.
			navigator.MoveToFirstAttribute();
			do
			{
				attributeName = navigator.Name.ToLowerInvariant();
				switch (attributeName)
				{
					case "baud":
						if (navigator.Value.Length == 0)
						{
							retVal.BitRate = Baud.Baud9600;
							break;	// Get out we have a null baud rate.
						}
						// Enum member names are built by prefixing the number, so "19200" is
						// looked up as Baud19200.
						string temp = "Baud" + navigator.Value;
						try
						{
							retVal.BitRate = (Baud)Enum.Parse(typeof(Baud), temp);
						}
						catch (ArgumentException)
						{
							retVal.BitRate = Baud.Baud9600;
						}
						break;

					case "default":
						// Any nonzero integer means true, zero means false.
						retVal.IsDefault = Convert.ToBoolean(Utility.TryParseInt(navigator.Value));
						break;

					default:
						break;
				}
			}
			while (navigator.MoveToNextAttribute());

			return retVal;
		}
		#region Parse a baudrates for a single port_config element.
		/// <summary>
		/// Parses the baud rates for a particular port config.
		/// </summary>
		private void ParseBaudRates(XPathNavigator path, SerialPortSettings portSettings)
		{
			// Walks the given element and its following siblings, keeping only bitrate elements.
			XPathNavigator working = path.Clone();
			do
			{
				if (String.Compare(working.Name, "bitrate", true, CultureInfo.InvariantCulture) == 0)
				{
					portSettings.BaudRates.Add(ParseBaudRate(working));
				}
			}
			while (working.MoveToNext());	
		}

		#endregion

		/// <summary>
		/// Returns null only for a null navigator; otherwise a string with whatever attributes were
		/// present.
		/// </summary>
		private DriverString ParseString(XPathNavigator path)
		{
			if (path == null)
				return null;

			DriverString retVal;
			string attributeName;

			retVal = new DriverString();
			XPathNavigator navigator = path.Clone();

			// Move to first attribute and go thru for each.
			navigator.MoveToFirstAttribute();
			do
			{
				attributeName = navigator.Name.ToLowerInvariant();

				switch (attributeName)
				{
					case "string_id":
						// Int32.Parse throws on an empty or non-numeric id, and nothing here
						// catches it.
						retVal.ID = Int32.Parse(navigator.Value);
						break;

					case "string_name":
						retVal.Name = navigator.Value;
						break;

					case "string_gui_name":
						retVal.GuiName = navigator.Value;
						break;

					case "set_label":
						retVal.SetLabel = navigator.Value;
						break;

					case "query_label":
						retVal.QueryLabel = navigator.Value;
						break;

					case "length":
						int i = 0;
						// A non-numeric length leaves i at 0.
						Int32.TryParse(navigator.Value, out i);
						retVal.Length = i;
						break;

					case "validity_label":
						retVal.ValidityLabel = navigator.Value;
						break;

					case "data_type":
						retVal.DataType = navigator.Value;
						break;

					default:
						break;
				}
			}
			while (navigator.MoveToNextAttribute() == true);

			return retVal;
		}

		private Command ParseCommand(XPathNavigator path)
		{
			Command retVal;
			string attributeName;

			// Create the item.
			retVal = new Command();

			// Move to the first attribute on this node.
			XPathNavigator navigator = path.Clone();
			// Attributes are read before children; the navigator must return to the command
			// element before the states search.
			navigator.MoveToFirstAttribute();
			do
			{
				attributeName = navigator.Name.ToLowerInvariant();
				switch (attributeName)
				{
					case "cmd_name":
						retVal.LanterexName = navigator.Value;
						break;

					case "cmd_gui_name":
						retVal.FriendlyName = navigator.Value;
						break;

					case "cmd_id":
						retVal.Id = Utility.TryParseInt(navigator.Value);
						break;

					case "cmd_priority":
						retVal.Priority = Utility.TryParseInt(navigator.Value);
						break;

					case "cmd_enable":
						retVal.IsEnabled = Convert.ToBoolean(Utility.TryParseInt(navigator.Value));
						break;

					case "set_label":
						retVal.CommandVariable = navigator.Value;
						break;

					case "query_label":
						retVal.StatusVariable = navigator.Value;
						break;
					default:
						break;
				}
			}
			while (navigator.MoveToNextAttribute() == true);

			// Move back up to the command node.
			navigator.MoveToParent();

			// Now try to find the command parameters.
			XPathNavigator nav2 = navigator.SelectSingleNode("command_params");
			if (nav2 != null)
			{
				// We've found one so lets parse them.
				retVal.ParameterInfo = this.ParseParameters(nav2.OuterXml);
			}

			// Move down to the command's states node.
			if (navigator.MoveToFirstChild() && (String.Compare(navigator.Name, "states", true) == 0))
			{
				// Now call the function to parse the states for this command.
				this.ParseStates(navigator, retVal);
			}

			return retVal;
		}

		private void ParseCommands(XPathNavigator path)
		{
			if (path == null)
				return;

			// Clone the navigator so we don't change the state of the original.
			XPathNavigator navigator = path.Clone();

			// Move down to the first child (should be command element).
			if (navigator.MoveToFirstChild())
			{
				do
				{
					if (String.Compare(navigator.Name, "command", true, CultureInfo.InvariantCulture) == 0)
						descriptorToLoad.Commands.Add(ParseCommand(navigator));
				}
				while (navigator.MoveToNext() == true);
			}
		}

		/// <summary>
		/// Only string elements count; other children of strings are ignored.
		/// </summary>
		private void ParseStrings(XPathNavigator path)
		{
			if (path == null)
				return;

			// Clone the navigator so we don't mess up the current element of the original.
			XPathNavigator navigator = path.Clone();

			// Move to the first child (should be a string element).
			if (navigator.MoveToFirstChild())
			{
				do
				{
					if (String.Compare(navigator.Name, "string", true, CultureInfo.InvariantCulture) == 0)
					{
						descriptorToLoad.DriverStrings.Add(ParseString(navigator));
					}
				}
				while (navigator.MoveToNext() == true);
			}
		}

		private Model ParseModel(XPathNavigator path)
		{
			if (path == null)
				return null;

			SerialModel serialModel = null;
			EthernetModel ethernetModel = null;
			HIDUSBModel hidModel = null;
			HIDSerialModel hidSerialModel = null;
			bool isEthernetModel = false;
			bool isHIDModel = false;
			bool isHIDSerialModel = false;

			// The model type is picked by searching the raw inner XML text for a protocol
			// attribute, so the match depends on exact quoting and spacing; Ethernet and UDP take
			// priority over HID, and anything unmatched is serial.
			if (path.InnerXml.IndexOf("protocol=\"Ethernet\"", StringComparison.OrdinalIgnoreCase) != -1 ||
				path.InnerXml.IndexOf("protocol=\"UDP\"", StringComparison.OrdinalIgnoreCase) != -1)
			{
				isEthernetModel = true;
			}
			if (isEthernetModel)
			{
				ethernetModel = new EthernetModel();
			}
			// Is it a hid driver?
			else if (path.InnerXml.IndexOf("protocol=\"hid_usb\"", StringComparison.OrdinalIgnoreCase) != -1)
			{
				hidModel = new HIDUSBModel();
				isHIDModel = true;
			}
			else if (path.InnerXml.IndexOf("protocol=\"hid_serial\"", StringComparison.OrdinalIgnoreCase) != -1)
			{
				hidSerialModel = new HIDSerialModel();
				isHIDSerialModel = true;
			}
			else
			{	// Default is serial model.
				serialModel = new SerialModel();
			}

			// Get the attributes for the model
			string attributeName;
			XPathNavigator navigator = path.Clone();
			navigator.MoveToFirstAttribute();
			do
			{
				attributeName = navigator.Name.ToLowerInvariant();

				switch (attributeName)
				{
					case "model_id":
						if (isEthernetModel)
						{
							ethernetModel.ModelId = Utility.TryParseInt(navigator.Value);
						}
						else if (isHIDModel)
						{
							hidModel.ModelId = Utility.TryParseInt(navigator.Value);
						}
						else if (isHIDSerialModel)
						{
							hidSerialModel.ModelId = Utility.TryParseInt(navigator.Value);
						}
						else
						{
							serialModel.ModelId = Utility.TryParseInt(navigator.Value);
						}
						break;

					case "model_name":
						if (isEthernetModel)
						{
							ethernetModel.ModelName = navigator.Value;
						}
						else if (isHIDModel)
						{
							hidModel.ModelName = navigator.Value;
						}
						else if (isHIDSerialModel)
						{
							hidSerialModel.ModelName = navigator.Value;
						}
						else
						{
							serialModel.ModelName = navigator.Value;
						}
						break;

					case "mfg_id":
						if (isEthernetModel)
						{
							ethernetModel.ManufacturerId = Utility.TryParseInt(navigator.Value);
						}
						else if (isHIDModel)
						{
							hidModel.ManufacturerId = Utility.TryParseInt(navigator.Value);
						}
						else if (isHIDSerialModel)
						{
							hidSerialModel.ManufacturerId = Utility.TryParseInt(navigator.Value);
						}
						else
						{
							serialModel.ManufacturerId = Utility.TryParseInt(navigator.Value);
						}
						break;

					case "mfg_name":
						if (isEthernetModel)
						{
							ethernetModel.ManufacturerName = navigator.Value;
						}
						else if (isHIDModel)
						{
							hidModel.ManufacturerName = navigator.Value;
						}
						else if (isHIDSerialModel)
						{
							hidSerialModel.ManufacturerName = navigator.Value;
						}
						else
						{
							serialModel.ManufacturerName = navigator.Value;
						}
						break;

					// A negative device type is replaced by 31, which the code labels N/A.
					case "dev_type_id":
						// get value.
						int i = Utility.TryParseInt(navigator.Value);
						// convert negative to "N/A".
						if (i < 0)
							i = DriverCatalog.DEVICETYPE_OTHER;		// N/A

						if (isEthernetModel)
						{
							ethernetModel.DeviceTypeId = i;
						}
						else if (isHIDModel)
						{
							hidModel.DeviceTypeId = i;
						}
						else if (isHIDSerialModel)
						{
							hidSerialModel.DeviceTypeId = i;
						}
						else
						{
							serialModel.DeviceTypeId = i;
						}
						break;
						
					case "dev_type_name":
						if (isEthernetModel)
						{
							ethernetModel.DeviceTypeName = navigator.Value;
						}
						else if (isHIDModel)
						{
							hidModel.DeviceTypeName = navigator.Value;
						}
						else if (isHIDSerialModel)
						{
							hidSerialModel.DeviceTypeName = navigator.Value;
						}
						else
						{
							serialModel.DeviceTypeName = navigator.Value;
						}
						break;
						
					// HID models have no warm-up, cool-down or lamp-hour values, so those
					// attributes are ignored for them.
					case "pwr_up":
						if (isEthernetModel)
						{
							ethernetModel.WarmupTime = Utility.TryParseInt(navigator.Value);
							break;
						}
						if (isHIDModel)
						{
							// Do nothing pwr up, pwr down, lamp life not needed for HID Model.
							break;
						}
						if (isHIDSerialModel)
						{
							break;
						}
						//else it's a serial model.
						serialModel.WarmupTime = Utility.TryParseInt(navigator.Value);
						break;

					case "pwr_down":
						// Do nothing if we are HID model (we don't have power cmds).
						if (isHIDModel)
						{
							// Do nothing.
							break;
						}
						if (isHIDSerialModel)
						{
							// see above for hid usb.
							break;
						}
						if (isEthernetModel)
						{
							ethernetModel.CooldownTime = Utility.TryParseInt(navigator.Value);
							break;
						}
						// else it's a serial model.
						serialModel.CooldownTime = Utility.TryParseInt(navigator.Value);
						break;

					case "max_lmp_hrs":
						if (isEthernetModel)
						{
							ethernetModel.MaximumLampHours = Utility.TryParseInt(navigator.Value);
							break;
						}
						if (isHIDModel)
						{
							// hid stuff is done.
							break;
						}
						if (isHIDSerialModel)
						{
							break;
						}
						serialModel.MaximumLampHours = Utility.TryParseInt(navigator.Value);
						break;

					default:
						break;
				}
			}
			while (navigator.MoveToNextAttribute() == true);

			// Back up to the model and search for children.
			navigator.MoveToParent();

			// Move down in the doc.
			if (navigator.MoveToFirstChild())
			{
				if (isEthernetModel)
				{
					this.ParseEthernetPortConfigurations(navigator, ethernetModel);
				}
				else if (isHIDModel)
				{
					this.ParseUSBPortConfigurations(navigator, hidModel);
				}
				else if (isHIDSerialModel)
				{
					this.ParseUSBPortConfigurations(navigator, hidSerialModel);
				}
				else
				{	// Default to serial.
					this.ParseSerialPortConfigurations(navigator,  serialModel);
				}
			}

			navigator.MoveToParent();

			// move down to port_config elements
			if (navigator.MoveToFirstChild())
			{
				// Assume this is port config
				if (navigator.MoveToFirstChild())
				{
					// Now we've got port config 
					if (!isEthernetModel && !isHIDModel && !isHIDSerialModel)
					{
						this.ParsePassThruFromModel(navigator, serialModel);
					}
				}
			}

			if (isEthernetModel)
				return ethernetModel;

			if (isHIDModel)
				return hidModel;

			if (isHIDSerialModel)
				return hidSerialModel;

			return serialModel;
		}

		/// <summary>
		/// Every model element adds a model stamped with the current filename; non-model siblings
		/// are skipped.
		/// </summary>
		private void ParseModels(XPathNavigator path)
		{
			XPathNavigator navigator = path.Clone();
			Model model;

			if (navigator.MoveToFirstChild())
			{
				do
				{
					if (String.Compare(navigator.Name, "model", true, CultureInfo.InvariantCulture) == 0)
					{
						model = this.ParseModel(navigator);
						// ParseModel returns null only for a null navigator, which cannot happen
						// here, so DriverFileName can always be set.
						model.DriverFileName = this.mFilename;
						descriptorToLoad.Models.Add(model);
					}
				}
				while (navigator.MoveToNext() == true);
			}
		}

		/// <summary>
		/// Writes into the model's own settings object rather than a new one.
		/// </summary>
		private void ParsePassThruFromModel(XPathNavigator path, SerialModel model)
		{
			PassThruSettings settings = model.PassThruSettings;
			string attributeName;
			XPathNavigator navigator = path.Clone();
			navigator.MoveToFirstAttribute();
			do
			{
				attributeName = navigator.Name.ToLowerInvariant();

				switch (attributeName)
				{
					case "passthru_timeout":
						settings.Timeout = Utility.TryParseInt(navigator.Value);
						break;
						
					case "passthru_delim_type":
						string s = navigator.Value.ToLowerInvariant();
						switch (s)
						{
							case "char":
							case "character":
							case "2":
								settings.DelimiterType = PassThruDelimiter.Character;
								break;
								
							case "length":
							case "1":
								settings.DelimiterType = PassThruDelimiter.Length;
								break;
								
							case "none":
							case "n/a":
							case "0":
								settings.DelimiterType = PassThruDelimiter.None;
								break;
								
							default:
								// An unknown delimiter type records a load error and leaves the
								// previous delimiter type in place.
								this.mLoadErrors.Add(String.Format(CultureInfo.InvariantCulture, "The port redirect delimiter type in one of the <port_config> elements of the {0} model is not valid. {1}", model.ModelName, this.mFilename));
								break;
						}								
						break;
						
					case "passthru_delim_value":
						string d = navigator.Value.ToLowerInvariant();
						// Both slash forms of "n/a" mean no delimiter and store 0.
						if ( d == "n/a" || d == @"n\a" )
						{
							settings.DelimiterValue = 0;
						}
						else
						{
							byte b;
							// A value outside 0 to 255 or not numeric leaves b at 0, which is the
							// same as no delimiter.
							byte.TryParse(d, out b);
							settings.DelimiterValue = b;
						}
						break;
	
					default:
						break;
				}
			}
			while (navigator.MoveToNextAttribute() == true);
		}

		private SerialPortSettings ParseSerialPortConfiguration(XPathNavigator path)
		{
			SerialPortSettings retVal;
			string attributeName;

			// instantite the return value.
			retVal = new SerialPortSettings();

			// Move to first attribute and loop thru.
			XPathNavigator navigator = path.Clone();

			navigator.MoveToFirstAttribute();
			do
			{
				attributeName = navigator.Name.ToLowerInvariant();
				switch (attributeName)
				{
					case "protocol":
						// needed for compatibility.
						// If value has - can't cast.
						string intfName = navigator.Value.Replace("-", "");
						try
						{
							retVal.SerialPortType = (SerialInterfaceType)Enum.Parse(typeof(SerialInterfaceType), intfName, true);
						}
						catch (ArgumentException)
						{
							retVal.SerialPortType = SerialInterfaceType.RS232;
						}
						break;
						
					case "data_bits":
						// Tmp var x.
						int x = Utility.TryParseInt(navigator.Value);
						// The catch relies on the DataBits setter throwing
						// ArgumentOutOfRangeException for a bad value, in which case 8 is used.
						try
						{
							retVal.DataBits = x;
						}
						catch (ArgumentOutOfRangeException)
						{
							retVal.DataBits = 8;
						}
						break;
						
					case "stop_bits":
						// Tmp var int y;
						int y = Utility.TryParseInt(navigator.Value);
						// Likewise a rejected stop-bit count falls back to 1.
						try
						{
							retVal.StopBits = y;
						}
						catch (ArgumentOutOfRangeException)
						{
							retVal.StopBits = 1;
						}
						break;

					case "parity":
						Parity p;
						try
						{
							p = (Parity)Enum.Parse(typeof(Parity), navigator.Value, true);
							retVal.Parity = p;
						}
						catch (System.Exception)
						{
							retVal.Parity = Parity.None;
						}
						break;

					case "flow_ctrl":
						FlowControlSetting fc;
						try
						{
							// "N/A" is not an enum name, so it is mapped to None before parsing;
							// any other unknown value also becomes None.
							if (navigator.Value.Equals("N/A", StringComparison.InvariantCultureIgnoreCase))
							{
								retVal.FlowControl = FlowControlSetting.None;
								break;
							}
							fc = (FlowControlSetting)Enum.Parse(typeof(FlowControlSetting), navigator.Value, true);
							retVal.FlowControl = fc;
						}
						catch
						{
							retVal.FlowControl = FlowControlSetting.None;
						}
						break;

					case "is_default":
						retVal.IsDefault = Convert.ToBoolean(Utility.TryParseInt(navigator.Value));
						break;

					default:
						break;
				}
			}
			while (navigator.MoveToNextAttribute());

			// Move to this node's parent then down to it's first child;
			navigator.MoveToParent();
			// Bit rates are read from the port_config's children, starting with the first one.
			if (navigator.MoveToFirstChild())
			{
				// This node should be bit rate element so parse it's children.
				this.ParseBaudRates(navigator, retVal);
			}
			return retVal;
		}

		private IPSettings ParseEthernetPortConfiguration(XPathNavigator path)
		{
			IPSettings retVal;
			string attributeName;

			// instantite the return value.
			retVal = new IPSettings();

			// Move to first attribute and loop thru.
			XPathNavigator navigator = path.Clone();

			navigator.MoveToFirstAttribute();
			do
			{
				attributeName = navigator.Name.ToLowerInvariant();
				switch (attributeName)
				{
					case "protocol":
						// needed for compatibility.
						string protocolName = navigator.Value;

						try
						{
							retVal.Protocol = (EthernetProtocol)Enum.Parse(typeof(EthernetProtocol),
														 protocolName, true);
						}
						catch (ArgumentException)
						{
							retVal.Protocol = EthernetProtocol.Ethernet;
						}
						break;

					case "is_default":
						retVal.IsDefault = Convert.ToBoolean(Utility.TryParseInt(navigator.Value));
						break;

					// If the setter rejects the port number, 23 is used instead.
					case "default_port":
						int port = Utility.TryParseInt(navigator.Value);
						try
						{
							retVal.DefaultPort = port;
						}
						catch (ArgumentOutOfRangeException)
						{
							retVal.DefaultPort = 23;
						}
						break;

					case "default_durt":
						try
						{
							retVal.DefaultDurt = Utility.TryParseInt(navigator.Value);
						}
						catch (System.Exception)
						{
							retVal.DefaultDurt = 1;
						}
						break;

					case "user_name":
						try
						{
							retVal.Username = navigator.Value;
						}
						catch (System.Exception)
						{
							retVal.Username = "admin";
						}
						break;

					case "password":
						try
						{
							retVal.Password = navigator.Value;
						}
						catch (System.Exception)
						{
							retVal.Password = "password";
						}
						break;

					case "port_change_avail":
						try
						{
							retVal.Port_change_avail = Utility.TryParseInt(navigator.Value);
						}
						catch (System.Exception)
						{
							retVal.Port_change_avail = 1;
						}
						break;

					case "multi_connect_avail":
						try
						{
							retVal.Multi_connect_avail = Utility.TryParseInt(navigator.Value);
						}
						catch (System.Exception)
						{
							retVal.Multi_connect_avail = 1;
						}
						break;

					case "logon_credentials_supported":
						try
						{
							retVal.Logon_credentials_supported = Utility.TryParseInt(navigator.Value);
						}
						catch (System.Exception)
						{
							retVal.Logon_credentials_supported = 1;
						}
						break;

					case "udp_device_port":
						try
						{
							retVal.UDP_device_port = navigator.Value;
						}
						catch (System.Exception)
						{
							retVal.UDP_device_port = "";
						}
						break;

					case "udp_controller_port":
						try
						{
							retVal.UDP_controller_port = navigator.Value;
						}
						catch (System.Exception)
						{
							retVal.UDP_controller_port = "";
						}
						break;

					case "udp_output_convention":
						try
						{
							retVal.UDP_output_convention = navigator.Value;
						}
						catch (System.Exception)
						{
							retVal.UDP_output_convention = "";
						}
						break;

					default:
						break;
				}
			}
			while (navigator.MoveToNextAttribute());

			// return value.
			return retVal;
		}

		private void ParseSerialPortConfigurations(XPathNavigator path, SerialModel model)
		{
			XPathNavigator navigator = path.Clone();
			if (navigator.MoveToFirstChild())
			{
				do
				{
					if (String.Compare(navigator.Name, "port_config", true, CultureInfo.InvariantCulture) == 0)
					{
						model.PortSettings.Add(ParseSerialPortConfiguration(navigator));
					}
				}
				while (navigator.MoveToNext() == true);
			}
		}

		private void ParseUSBPortConfigurations(XPathNavigator path, HIDUSBModel model)
		{
			XPathNavigator navigator = path.Clone();
			if (navigator.MoveToFirstChild())
			{
				do
				{
					if (String.Compare(navigator.Name, "port_config", true, CultureInfo.InvariantCulture) == 0)
					{
						// Add HID port config.
						model.PortSettings.Add(ParseSerialPortConfiguration(navigator));
					}
				}
				while (navigator.MoveToNext() == true);
			}
		}

		#region Parse ethernet port configurations.
		/// <summary>
		/// Parses all of the port configurations for an ethernet model.
		/// </summary>
		/// <param name="path">navigator for xml document.</param>
		/// <param name="model">Ethernet model to populate.</param>
		private void ParseEthernetPortConfigurations(XPathNavigator path, EthernetModel model)
		{
			XPathNavigator navigator = path.Clone();
			if (navigator.MoveToFirstChild())
			{
				do
				{
					if (String.Compare(navigator.Name, "port_config", true, CultureInfo.InvariantCulture) == 0)
					{
						// Add ethernet port config.
						model.IPSettings.Add(ParseEthernetPortConfiguration(navigator));
					}
				}
				while (navigator.MoveToNext() == true);
			}
		}
		#endregion
		
		private State ParseState(XPathNavigator path)
		{
			State retVal;
			string attributeName;
			Range range;

			// Create the item
			retVal = new State();
			// The range is the state's own object, so setting its fields fills the state's range
			// directly.
			range = retVal.Range;
			// Move to the first attribute on this node (state).
			XPathNavigator navigator = path.Clone();
			navigator.MoveToFirstAttribute();

			do
			{
				attributeName = navigator.Name.ToLowerInvariant();

				switch (attributeName)
				{
					case "state_id":
						retVal.Id = Utility.TryParseInt(navigator.Value);
						break;

					case "state_name":
						retVal.LanterexName = navigator.Value;
						break;

					case "state_gui_name":
						retVal.FriendlyName = navigator.Value;
						break;

					case "control_type_id":
						retVal.ControlTypeId = Utility.TryParseInt(navigator.Value);
						break;

					case "state_result":
						retVal.DownResult = Utility.TryParseInt(navigator.Value);
						break;

					case "up_state_result":
						retVal.UpResult = Utility.TryParseInt(navigator.Value);
						break;

					case "state_priority":
						retVal.Priority = Utility.TryParseInt(navigator.Value);
						break;

					case "state_enable":
						retVal.IsEnabled = Convert.ToBoolean(Utility.TryParseInt(navigator.Value));
						break;

					case "range_min":
						// Minimum, maximum and step are floats, so fractional steps such as 0.5
						// are kept.
						range.Minimum = Utility.TryParseFloat(navigator.Value);
						break;

					case "range_max":
						range.Maximum = Utility.TryParseFloat(navigator.Value);
						break;

					case "range_step":
						range.Interval = Utility.TryParseFloat(navigator.Value);
						break;

					case "range_label":
						range.UnitLabel = navigator.Value;
						break;

				}
			}
			while (navigator.MoveToNextAttribute() == true);

			return retVal;
		}

		private void ParseStates(XPathNavigator path, Command command)
		{
			XPathNavigator navigator = path.Clone();

			// move down to the first child of this node.
			if (navigator.MoveToFirstChild())
			{
				do
				{
					// Check for the state element.
					if (String.Compare(navigator.Name, "state", true, CultureInfo.InvariantCulture) == 0)
					{
						// Parse the state and add to the parent's list.
						command.States.Add(ParseState(navigator));
					}
				}
				while (navigator.MoveToNext() == true);
			}

			// The command's control type comes from its first state only; an id not defined in
			// ControlType becomes UnknownControl, and a command with no states keeps its existing
			// control type.
			if (command.States.Count > 0)
			{
				int ctrlType = command.States[0].ControlTypeId;
				if (Enum.IsDefined(typeof(ControlType), ctrlType))
				{
					command.ControlType = (ControlType)ctrlType;
				}
				else
					command.ControlType = ControlType.UnknownControl;
			}
		}
		#endregion
	}
}
