/*
 * Builds the catalog's serial and Ethernet driver lookups from XML driver descriptions.
 * ReadSerialXMLFile loads a file into the instance document xmlDocSerialXML under a named mutex.
 * It then registers manufacturers and device types, and for each model element builds baud, port
 * and pass-through settings before creating one SerialModel and SerialDriver per driver element.
 * ReadEthernetXMLFileFromLanterexMainPackage does the same from a stream for model and driver
 * elements, without port settings. Both drop drivers that lack file info unless their location
 * allows them, merge models into drivers already listed, and file each kept model into maps keyed
 * by device type, manufacturer, both, and model id; driver lists and name maps change under
 * listSerialDriverLock, the rest outside it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace Lanterex.Drivers.Catalog
{
    public partial class DriverCatalog
	{
        private MessageHandler n;
        /// <summary>
        /// Name of the named mutex that ReadSerialXMLFile opens, or creates, around loading the
        /// serial XML file.
        /// </summary>
        private string serialxml;
        /// <summary>
        /// These m_ fields hold XML attribute names, not values: the readers pass them to
        /// GetAttribute on model, mfg, dev_type and driver elements, so they must be set before
        /// either reader runs.
        /// </summary>
        private string m_model_name;
        private string m_model_id;
        private string m_mfg_name;
        private string m_mfg_id;
        private string m_dev_type_name;
        private string m_dev_type_id;
        private string m_pwr_up;
        private string m_pwr_down;
        private string m_driver_name;
        private string m_driver_version;
        private string m_driver_minor_version;
        private string m_driver_location;

        /// <summary>
        /// Returns true only when the file loads and holds at least one model element; it returns
        /// false when loading fails, the model list is empty, or an exception reaches the outer
        /// catch, which logs it. Results accumulate in instance and static lists and maps, so
        /// repeated calls add to what earlier calls registered, with name, id and Contains checks
        /// holding back duplicates.
        /// </summary>
        private bool ReadSerialXMLFile(string strXMLFile)
		{
			Mutex serialXmlMutex;
			XmlTextReader xmlTextReaderSerialXML = null;
			try
			{
				// The mutex is looked up by the name in serialxml, so every holder of the same
				// named mutex, including another process, is serialized with this load.
				serialXmlMutex = Mutex.OpenExisting(this.serialxml);
			}
			catch (WaitHandleCannotBeOpenedException exc)
			{
				// When no mutex of that name exists yet, one is created without initial ownership
				// and the exception message is logged at error level; the read then goes on as
				// normal.
				serialXmlMutex = new Mutex(false, this.serialxml);
				this.dataTracerForm.ShowTraceData(" " + exc.Message, "ReadSerialXMLFile", LogLevel.Error);
			}
			if (serialXmlMutex == null)
			{
				return false;
			}
			bool retVal = false;
			bool mutexAcquired = false;
			try
			{
				// WaitOne blocks with no timeout; mutexAcquired records whether the mutex is held so it is
				// released only when acquired.
				mutexAcquired = Utility.WaitForMutex(serialXmlMutex);
				xmlTextReaderSerialXML = new XmlTextReader(strXMLFile);
				if (xmlTextReaderSerialXML == null)
				{
					if (mutexAcquired)
					{
						serialXmlMutex.ReleaseMutex();
					}
					return retVal;
				}
				// With XmlResolver set to null, the reader does not resolve external DTDs or
				// entities that the file references.
				xmlTextReaderSerialXML.XmlResolver = null;
				try
				{
					// Load replaces the whole content of the instance field xmlDocSerialXML, so
					// the parsing below sees only this file.
					this.xmlDocSerialXML.Load(xmlTextReaderSerialXML);
					xmlTextReaderSerialXML.Close();
					// The mutex is released as soon as the document is in memory; all of the
					// parsing below works on xmlDocSerialXML without holding it.
					if (mutexAcquired)
					{
						serialXmlMutex.ReleaseMutex();
					}
				}
				catch (Exception exc)
				{
					// A load failure is logged, the reader closed and the mutex released before
					// returning false, so no list or map is touched.
					this.dataTracerForm.ShowTraceData(exc.Message, "ReadSerialXMLFile", LogLevel.Error);
					xmlTextReaderSerialXML.Close();
					if (mutexAcquired)
					{
						serialXmlMutex.ReleaseMutex();
					}
					return retVal;
				}
				// GetElementsByTagName searches the whole document, so mfg, dev_type and model
				// elements are found at any depth.
				XmlNodeList xmlNodeListModel = this.xmlDocSerialXML.GetElementsByTagName("model");
				XmlNodeList xmlNodeListManufacturer = this.xmlDocSerialXML.GetElementsByTagName("mfg");
				XmlNodeList xmlNodeListDeviceType = this.xmlDocSerialXML.GetElementsByTagName("dev_type");
				if (xmlNodeListManufacturer != null)
				{
					// Each mfg element yields one Manufacturer object; an element without an id
					// attribute gets -1 and is dropped by the check below, reaching neither list.
					foreach (XmlElement manufacturerElement in xmlNodeListManufacturer)
					{
						string manufacturerIdString = manufacturerElement.GetAttribute(this.m_mfg_id);
						int manufacturerId = -1;
						if (manufacturerIdString.Length > 0)
						{
							// A non-numeric id makes Convert.ToInt32 throw; the outer catch logs
							// it and the method returns false, with the manufacturers already
							// added kept.
							manufacturerId = Convert.ToInt32(manufacturerIdString);
						}
						string manufacturerName = manufacturerElement.GetAttribute(this.m_mfg_name);
						Data_Objects.Manufacturer manufacturer = new Data_Objects.Manufacturer();
						manufacturer.ManufacturerID = manufacturerId;
						manufacturer.ManufacturerName = manufacturerName;
						// Zero counts as a valid id here; only negative ids, including the -1
						// default, are dropped.
						if (manufacturerId >= 0)
						{
							bool manufacturerExists = false;
							// Duplicates are found by a case-insensitive name match, not by id:
							// 'Alpha' with id 3 and 'ALPHA' with id 7 count as one, and the one
							// added first keeps its id.
							foreach (Data_Objects.Manufacturer existingSerialManufacturer in this.listSerialManufacturer)
							{
								if (existingSerialManufacturer.ManufacturerName.ToLower() == manufacturerName.ToLower())
								{
									manufacturerExists = true;
									break;
								}
							}
							if (!manufacturerExists)
							{
								this.listSerialManufacturer.Add(manufacturer);
							}
							manufacturerExists = false;
							// The same object is also offered to the static listManufacturer,
							// shared by every DriverCatalog instance; its name check runs
							// separately, so a name can already be in one list and still be added
							// to the other.
							foreach (Data_Objects.Manufacturer existingManufacturer in DriverCatalog.listManufacturer)
							{
								if (existingManufacturer.ManufacturerName.ToLower() == manufacturerName.ToLower())
								{
									manufacturerExists = true;
									break;
								}
							}
							if (!manufacturerExists)
							{
								DriverCatalog.listManufacturer.Add(manufacturer);
							}
						}
					}
				}
				if (xmlNodeListDeviceType != null)
				{
					// Device types follow the manufacturer pattern but find duplicates by id
					// through FindItemIndex instead of by name.
					foreach (XmlElement deviceTypeElement in xmlNodeListDeviceType)
					{
						string devicetypeIdString = deviceTypeElement.GetAttribute(this.m_dev_type_id);
						int devicetypeId = -1;
						if (devicetypeIdString.Length > 0)
						{
							devicetypeId = Convert.ToInt32(devicetypeIdString);
						}
						string devicetypeName = deviceTypeElement.GetAttribute(this.m_dev_type_name);
						Data_Objects.DeviceType deviceType = new Data_Objects.DeviceType();
						deviceType.DeviceTypeID = devicetypeId;
						// The object keeps the raw id while the lookup uses the substitute: with
						// no id attribute, DeviceTypeID stays -1 and devicetypeId becomes
						// DEVICETYPE_OTHER, and an explicit 0 is treated the same way.
						if (devicetypeId <= 0)
						{
							devicetypeId = DriverCatalog.DEVICETYPE_OTHER;
						}
						deviceType.DeviceTypeName = devicetypeName;
						// Whether a substituted entry is added then depends on DEVICETYPE_OTHER
						// being non-negative and not yet present in listSerialDeviceType.
						if ((devicetypeId >= 0) && (this.FindItemIndex(this.listSerialDeviceType, devicetypeId) < 0))
						{
							this.listSerialDeviceType.Add(deviceType);
						}
					}
				}
				if (xmlNodeListModel == null)
				{
					return retVal;
				}
				// Each model element is handled on its own; retVal turns true after the first one,
				// even when every driver of that model is skipped.
				foreach (XmlElement modelElement in xmlNodeListModel)
				{
					// port_config and bitrate elements are searched among all descendants of this
					// model element.
					XmlNodeList nodelistPortConfig = modelElement.GetElementsByTagName("port_config");
					XmlNodeList nodelistBitRate = modelElement.GetElementsByTagName("bitrate");
					string modelName = modelElement.GetAttribute(this.m_model_name);
					string manufacturerName = modelElement.GetAttribute(this.m_mfg_name);
					string devicetypeName = modelElement.GetAttribute(this.m_dev_type_name);
					string modelIdString = modelElement.GetAttribute(this.m_model_id);
					int modelId = -1;
					if (modelIdString.Length > 0)
					{
						modelId = Convert.ToInt32(modelIdString);
					}
					// The parsed id, or -1 when the attribute is absent, is passed with the names
					// to GetValidModelId and replaced by its result; the manufacturer id below
					// goes through GetValidManufacturerId likewise.
					modelId = this.GetValidModelId(manufacturerName, modelName, modelId);
					string manufacturerIdString = modelElement.GetAttribute(this.m_mfg_id);
					int manufacturerId = -1;
					if (manufacturerIdString.Length > 0)
					{
						manufacturerId = Convert.ToInt32(manufacturerIdString);
					}
					manufacturerId = this.GetValidManufacturerId(manufacturerName, manufacturerId);
					string devicetypeIdString = modelElement.GetAttribute(this.m_dev_type_id);
					int devicetypeId = -1;
					// Manufacturer and device type are linked only when the model states a device
					// type id; without it devicetypeId stays -1, and this reader does not remap it
					// to DEVICETYPE_OTHER before building the model.
					if (devicetypeIdString.Length > 0)
					{
						devicetypeId = Convert.ToInt32(devicetypeIdString);
						int index = this.FindItemIndex(this.listSerialManufacturer, manufacturerId);
						// Index 0 is a valid position for both the manufacturer and the device
						// type lookup.
						if (index >= 0)
						{
							// The link uses the id returned by GetValidManufacturerId, so it
							// happens only if that id matches a manufacturer registered from the
							// mfg elements.
							this.listSerialManufacturer[index].AddDevicetypeID(devicetypeId);
						}
						index = this.FindItemIndex(this.listSerialDeviceType, devicetypeId);
						if (index >= 0)
						{
							this.listSerialDeviceType[index].AddManufacturerID(manufacturerId);
						}
					}
					// Power values fall back to -1 when absent or unparsable; unlike the Ethernet
					// reader a leading minus is accepted, so '-5' gives -5.
					string pwrUp = modelElement.GetAttribute(this.m_pwr_up);
					int powerUpValue = -1;
					if (pwrUp.Length > 0)
					{
						try
						{
							powerUpValue = Convert.ToInt32(pwrUp);
						}
						catch (Exception exc)
						{
							powerUpValue = -1;
						}
					}
					int powerDownValue = -1;
					string pwrDown = modelElement.GetAttribute(this.m_pwr_down);
					if (pwrDown.Length > 0)
					{
						try
						{
							powerDownValue = Convert.ToInt32(pwrDown);
						}
						catch
						{
							powerDownValue = -1;
						}
					}
					// One BaudRateCollection is built per model and that same instance is attached
					// to every port_config below, so all port settings of a model share one baud
					// list.
					BaudRateCollection baudRateCollection = new BaudRateCollection();
					foreach (XmlElement bitRateElement in nodelistBitRate)
					{
						string baud = bitRateElement.GetAttribute("bitrate");
						// The attribute becomes an enum member name, e.g. '19200' turns into
						// 'Baud19200'; text with no matching Baud member makes Enum.Parse throw
						// ArgumentException, and Baud9600 is used instead.
						baud = "Baud" + baud;
						BaudRate baudRate = new BaudRate();
						try
						{
							baudRate.BitRate = (Baud) Enum.Parse(typeof(Baud), baud);
						}
						catch (ArgumentException exc)
						{
							baudRate.BitRate = Baud.Baud9600;
						}
						string isDefault = bitRateElement.GetAttribute("default");
						try
						{
							// The integer from Utility.TryParseInt becomes true when nonzero and
							// false when zero; if the conversion throws, the rate is marked as
							// default.
							baudRate.IsDefault = Convert.ToBoolean(Utility.TryParseInt(isDefault));
						}
						catch (Exception exc)
						{
							baudRate.IsDefault = true;
						}
						baudRateCollection.Add(baudRate);
					}
					SerialPortSettingsCollection portSettingsCollection = new SerialPortSettingsCollection();
					// A single PassThruSettings object serves the whole model and each port_config
					// overwrites its fields, so the last port_config decides the timeout and
					// delimiter.
					PassThruSettings passThruSettings = new PassThruSettings();
					foreach (XmlElement portConfigElement in nodelistPortConfig)
					{
						SerialPortSettings portSettings = new SerialPortSettings();
						string protocol = portConfigElement.GetAttribute("protocol");
						string dataBits = portConfigElement.GetAttribute("data_bits");
						string stopBits = portConfigElement.GetAttribute("stop_bits");
						string parity = portConfigElement.GetAttribute("parity");
						string flowCtrl = portConfigElement.GetAttribute("flow_ctrl");
						string isDefault = portConfigElement.GetAttribute("is_default");
						string passThruTimeout = portConfigElement.GetAttribute("passthru_timeout");
						string passThruDelimiterType = portConfigElement.GetAttribute("passthru_delim_type");
						string passThruDelimiterValue = portConfigElement.GetAttribute("passthru_delim_value");
						passThruSettings.Timeout = Utility.TryParseInt(passThruTimeout);
						passThruDelimiterType = passThruDelimiterType.ToLower();
						// Matching is on the lowercased text: 'Char', 'character' or '2' give
						// Character, 'length' or '1' give Length, and anything else, an empty
						// attribute included, gives None.
						switch (passThruDelimiterType)
						{
							case "char":
							case "character":
							case "2":
								passThruSettings.DelimiterType = PassThruDelimiter.Character;
								break;

							case "length":
							case "1":
								passThruSettings.DelimiterType = PassThruDelimiter.Length;
								break;

							case "none":
							case "n/a":
							case "0":
								passThruSettings.DelimiterType = PassThruDelimiter.None;
								break;
							default:
								passThruSettings.DelimiterType = PassThruDelimiter.None;
								break;
						}
						passThruDelimiterValue = passThruDelimiterValue.ToLower();
						// Both slash forms of n/a map to 0; otherwise byte.TryParse supplies the
						// value and leaves 0 on failure, so '13' gives 13 while '300' or '0x0D'
						// give 0.
						if (passThruDelimiterValue == "n/a" || passThruDelimiterValue == "n\\a")
						{
							passThruSettings.DelimiterValue = 0;
						}
						else
						{
							byte delimiterValue;
							byte.TryParse(passThruDelimiterValue, out delimiterValue);
							passThruSettings.DelimiterValue = delimiterValue;
						}
						// Hyphens are removed before the case-insensitive parse, so 'RS-232'
						// becomes 'rs232' and matches RS232; a name that matches no member falls
						// back to RS232.
						protocol = protocol.Replace("-", "");
						protocol = protocol.ToLower();
						try
						{
							portSettings.SerialPortType = (SerialInterfaceType) Enum.Parse(typeof(SerialInterfaceType), protocol, true);
						}
						catch (ArgumentException exc)
						{
							portSettings.SerialPortType = SerialInterfaceType.RS232;
						}
						// The catch blocks around the DataBits and StopBits assignments handle a
						// setter rejecting the value with ArgumentOutOfRangeException, falling
						// back to 8 and 1 respectively.
						int dataBitsValue = Utility.TryParseInt(dataBits);
						try
						{
							portSettings.DataBits = dataBitsValue;
						}
						catch (ArgumentOutOfRangeException exc)
						{
							portSettings.DataBits = 8;
						}
						int stopBitsValue = Utility.TryParseInt(stopBits);
						try
						{
							portSettings.StopBits = stopBitsValue;
						}
						catch (ArgumentOutOfRangeException exc)
						{
							portSettings.StopBits = 1;
						}
						// Parity is parsed by System.IO.Ports.Parity member name ignoring case,
						// e.g. 'even' gives Parity.Even; an empty or unknown value gives
						// Parity.None.
						try
						{
							portSettings.Parity = (Parity) Enum.Parse(typeof(Parity), parity, true);
						}
						catch (Exception exc)
						{
							portSettings.Parity = Parity.None;
						}
						try
						{
							// 'N/A' in any letter case maps straight to None; other values are
							// parsed by member name, and any failure also gives None.
							if (flowCtrl.Equals("N/A", StringComparison.InvariantCultureIgnoreCase))
							{
								portSettings.FlowControl = FlowControlSetting.None;
							}
							else
							{
								portSettings.FlowControl = (FlowControlSetting) Enum.Parse(typeof(FlowControlSetting), flowCtrl, true);
							}
						}
						catch
						{
							portSettings.FlowControl = FlowControlSetting.None;
						}
						// is_default becomes true when Utility.TryParseInt returns a nonzero value
						// and false when it returns zero.
						portSettings.IsDefault = Convert.ToBoolean(Utility.TryParseInt(isDefault));
						portSettings.BaudRates = baudRateCollection;
						portSettingsCollection.Add(portSettings);
					}
					// Each driver element produces its own SerialModel and SerialDriver, so a
					// model listing two drivers is registered twice, once under each driver name.
					XmlNodeList nodelistDriver = modelElement.GetElementsByTagName("driver");
					foreach (XmlElement driverElement in nodelistDriver)
					{
						string driverName = driverElement.GetAttribute(this.m_driver_name);
						// Trimming and lowercasing make the name match the keys of
						// mDriverFileInfoMap and the name maps whatever the letter case in the
						// XML.
						driverName = driverName.Trim();
						driverName = driverName.ToLower();
						int driverVersion = -1;
						int driverMinorVersion = -1;
						// Location defaults to 0 when the attribute is absent; for a driver with
						// no file info this makes it depend on LanterexMain.pkg being present
						// below.
						int driverLocation = 0; //DriverLocation 
						string attributeValue = driverElement.GetAttribute(this.m_driver_version);
						if (attributeValue.Length > 0)
						{
							driverVersion = Convert.ToInt32(attributeValue);
						}
						attributeValue = driverElement.GetAttribute(this.m_driver_minor_version);
						if (attributeValue.Length > 0)
						{
							driverMinorVersion = Convert.ToInt32(attributeValue);
						}
						attributeValue = driverElement.GetAttribute(this.m_driver_location);
						if (attributeValue.Length > 0)
						{
							driverLocation = Convert.ToInt32(attributeValue);
						}
						bool helpAvailable = false;
						long driverFileTimeStamp = -1L;
						long driverFileSize = 0L;
						DriverFileInfo driverFileInfo = null;
						Drvr drvrToCheck = new Drvr();
						// A driver found in mDriverFileInfoMap takes its timestamp and size from
						// there and is then checked by IsDriverBad; without an entry the timestamp
						// stays -1 and the size 0.
						this.mDriverFileInfoMap.TryGetValue(driverName, out driverFileInfo);
						if (driverFileInfo != null)
						{
							driverFileTimeStamp = driverFileInfo.TimeStamp;
							driverFileSize = driverFileInfo.FileSize;
							drvrToCheck.loc = driverLocation;
							drvrToCheck.nm = driverName;
							drvrToCheck.sz = driverFileSize;
							drvrToCheck.ts = driverFileTimeStamp;
							// A driver judged bad is dropped here, before any list or map is
							// touched.
							if (this.IsDriverBad(drvrToCheck))
							{
								continue;
							}
						}
						else
						{
							// The search directory is scanned for LanterexMain.pkg once for each
							// driver that has no file info.
							DirectoryInfo searchDirectoryInfo = new DirectoryInfo(this.mSearchDirectory);
							FileInfo[] mainPackageFiles = searchDirectoryInfo.GetFiles("LanterexMain.pkg");
							// Without a known file the driver is kept only if its location is
							// neither 2 nor (0 with no LanterexMain.pkg in the search directory).
							if (((driverLocation == 2) || ((driverLocation == 0) && (mainPackageFiles.Length == 0))))
							{
								continue;
							}
						}
						// A new descriptor holding only this model is made per driver element; if
						// an equal driver is already listed, the model is merged into that
						// driver's descriptor instead.
						SerialDriverDescriptor driverDescriptor = new SerialDriverDescriptor();
						SerialModel serialModel = new SerialModel(modelId, modelName, manufacturerId, manufacturerName, devicetypeId, devicetypeName, powerUpValue, powerDownValue, driverName, driverVersion);
						Version parsedVersion = null;
						// Each version attribute is applied only when present and accepted by
						// Version.TryParse, e.g. '2.1' or '1.0.3'; a malformed value leaves that
						// descriptor property as it was.
						if (driverElement.HasAttribute(schema_version) && Version.TryParse(driverElement.GetAttribute(schema_version), out parsedVersion))
							driverDescriptor.SchemaVersion = parsedVersion;
						parsedVersion = null;
						if (driverElement.HasAttribute(min_library_version) && Version.TryParse(driverElement.GetAttribute(min_library_version), out parsedVersion))
							driverDescriptor.MinLibraryVersion = parsedVersion;
						parsedVersion = null;
						if (driverElement.HasAttribute(min_compiler_version) && Version.TryParse(driverElement.GetAttribute(min_compiler_version), out parsedVersion))
							driverDescriptor.MinCompilerVersion = parsedVersion;
						parsedVersion = null;
						if (driverElement.HasAttribute(min_gcpro_version) && Version.TryParse(driverElement.GetAttribute(min_gcpro_version), out parsedVersion))
							driverDescriptor.MinGCProVersion = parsedVersion;
						// bool.TryParse accepts only 'true' or 'false' in any letter case; any
						// other text sets IsUserDriver to false.
						if (driverElement.HasAttribute(is_userdriver))
						{
							bool isUserDriver = false;
							bool.TryParse(driverElement.GetAttribute(is_userdriver), out isUserDriver);
							driverDescriptor.IsUserDriver = isUserDriver;
						}
						serialModel.PortSettings = portSettingsCollection;
						serialModel.PassThruSettings = passThruSettings;
						driverDescriptor.Models.Add(serialModel);
						// DriverStatus is read from the new descriptor, and the help flag is
						// always false in this reader.
						SerialDriver serialDriver = new SerialDriver(driverTypes.DRIVERTYPE_SERIAL, driverName, driverVersion, driverMinorVersion, driverLocation, driverDescriptor.DriverStatus, helpAvailable, "", driverDescriptor, "", null, driverFileTimeStamp, driverFileSize);
						bool lockTaken = false;
						try
						{
							// The ref overload sets lockTaken only once the lock is held, so the
							// finally block exits only a lock that was actually entered.
							Monitor.Enter(this.listSerialDriverLock, ref lockTaken);
							// This Contains returns a position in the list, negative when no equal
							// driver is listed, rather than a bool.
							int driverIndex = this.listSerialDriver.Contains(serialDriver);
							if (driverIndex < 0)
							{
								this.listSerialDriver.Add(serialDriver);
								// The log joins the new driver's model names with ', ' and removes
								// the trailing separator; as the descriptor holds just this model,
								// that is a single name.
								string modelList = "";
								foreach (Model driverModel in serialDriver.DriverDescriptor.Models)
								{
									modelList = modelList + driverModel.ModelName + ", ";
								}
								if (modelList.Length == 0)
								{
									this.dataTracerForm.ShowTraceData(" Add Serial Driver: " + serialDriver.DriverFileName + " Number of Models: 0", "ReadSerialXMLFile", LogLevel.Debug);
								}
								else
								{
									modelList = modelList.Remove(modelList.Length - 2);
									this.dataTracerForm.ShowTraceData(" Add Serial Driver: " + serialDriver.DriverFileName + " Driver Models: " + modelList, "ReadSerialXMLFile", LogLevel.Debug);
								}
							}
							else if (!this.listSerialDriver[driverIndex].DriverDescriptor.Models.Contains(serialModel))
							{
								// For a driver already listed, this model is added to its existing
								// descriptor unless an equal model is there.
								this.listSerialDriver[driverIndex].DriverDescriptor.Models.Add(serialModel);
								this.dataTracerForm.ShowTraceData("\tAdd model: " + serialModel.ModelName + ", to Existing Serial Driver: " + this.listSerialDriver[driverIndex].DriverFileName + " Number of Models: " + this.listSerialDriver[driverIndex].DriverDescriptor.Models.Count.ToString(), "ReadSerialXMLFile", LogLevel.Debug);
							}
							else
							{
								this.dataTracerForm.ShowTraceData("\tModel: " + serialModel.ModelName + ", is already exist in Serial Driver: " + this.listSerialDriver[driverIndex].DriverFileName + " Number of Models: " + this.listSerialDriver[driverIndex].DriverDescriptor.Models.Count.ToString(), "ReadSerialXMLFile", LogLevel.Debug);
							}
							// The name map keeps the first driver stored under a lowercased file
							// name; later drivers with that name are not put into it.
							SerialDriver existingSerialDriver = serialDriver;
							if (!this.mDrivernameToSerialDriverMap.TryGetValue(existingSerialDriver.DriverFileName.ToLower(), out existingSerialDriver))
							{
								this.mDrivernameToSerialDriverMap.Add(serialDriver.DriverFileName.ToLower(), serialDriver);
							}
						}
						finally
						{
							if (lockTaken)
							{
								Monitor.Exit(this.listSerialDriverLock);
							}
						}
						// From here on the model is filed outside the lock: the flat model list,
						// then maps by device type id, by manufacturer id, by manufacturer then
						// device type, and the drivers per model id.
						bool modelExists = this.listSerialModel.Contains(serialModel);
						if (!modelExists)
						{
							this.listSerialModel.Add(serialModel);
							this.dataTracerForm.ShowTraceData("\tAdd model: " + serialModel.ModelName + " of serial driver: " + serialModel.DriverFileName + " to ListSerialModel", "ReadSerialXMLFile", LogLevel.Debug);
						}
						Collection<SerialModel> models;
						// Each map entry is created on first use, and the Contains check keeps a
						// model from being listed twice under one key.
						if (!this.mDevTypeToSerialModelsMap.TryGetValue(serialModel.DeviceTypeId, out models))
						{
							models = new Collection<SerialModel>();
							this.mDevTypeToSerialModelsMap.Add(serialModel.DeviceTypeId, models);
						}
						if (!models.Contains(serialModel))
						{
							models.Add(serialModel);
						}
						if (!this.mManfIdToSerialModelsMap.TryGetValue(serialModel.ManufacturerId, out models))
						{
							models = new Collection<SerialModel>();
							this.mManfIdToSerialModelsMap.Add(serialModel.ManufacturerId, models);
						}
						if (!models.Contains(serialModel))
						{
							models.Add(serialModel);
						}
						Dictionary<int, Collection<SerialModel>> modelsByDeviceType;
						if (!this.mManfAndTypeSerialModelMapMap.TryGetValue(serialModel.ManufacturerId, out modelsByDeviceType))
						{
							modelsByDeviceType = new Dictionary<int, Collection<SerialModel>>();
							this.mManfAndTypeSerialModelMapMap.Add(serialModel.ManufacturerId, modelsByDeviceType);
						}
						if (!modelsByDeviceType.TryGetValue(serialModel.DeviceTypeId, out models))
						{
							models = new Collection<SerialModel>();
							modelsByDeviceType.Add(serialModel.DeviceTypeId, models);
						}
						if (!models.Contains(serialModel))
						{
							models.Add(serialModel);
						}
						Collection<SerialDriver> drivers;
						// mModelIdAndSerialDriverMap collects each driver serving a model id that
						// is not already contained, so a model id described by several driver
						// elements maps to several drivers.
						if (!this.mModelIdAndSerialDriverMap.TryGetValue(serialModel.ModelId, out drivers))
						{
							drivers = new Collection<SerialDriver>();
							this.mModelIdAndSerialDriverMap.Add(serialModel.ModelId, drivers);
						}
						if (!drivers.Contains(serialDriver))
						{
							drivers.Add(serialDriver);
						}
					}
					retVal = true;
				}
				return retVal;
			}
			catch (Exception exc)
			{
				// An exception not handled above, such as a non-numeric id or driver version, ends
				// the whole read with false after logging; entries added before it stay in the
				// lists and maps.
				this.dataTracerForm.ShowTraceData(" " + exc.Message, "ReadSerialXMLFile", LogLevel.Error);
				return false;
			}
		}

        /// <summary>
        /// Returns true when at least one model element was reached. No mutex is taken, and this
        /// method has no catch around the parsing after Load, so exceptions from it reach the
        /// caller.
        /// </summary>
        private bool ReadEthernetXMLFileFromLanterexMainPackage(Stream input)
        {
            bool lockTaken;
            bool retVal = false;
            // The reader is closed before each return in this method.
            XmlTextReader xmlTextReaderEthernetXML = new XmlTextReader(input);
            if (xmlTextReaderEthernetXML == null)
            {
                return retVal;
            }
            xmlTextReaderEthernetXML.XmlResolver = null;
            // A local XmlDocument is loaded, so no instance document is replaced; mfg and dev_type
            // elements are not registered here, and only model elements are read.
            XmlDocument ethernetXmlDocument = new XmlDocument();
            try
            {
                ethernetXmlDocument.Load(xmlTextReaderEthernetXML);
            }
            catch (Exception exc)
            {
                xmlTextReaderEthernetXML.Close();
                this.dataTracerForm.ShowTraceData(" " + exc.Message, "ReadEthernetXMLFileFromLanterexMainPackage", LogLevel.Error);
                return retVal;
            }
            XmlNodeList xmlNodeListModel = ethernetXmlDocument.GetElementsByTagName("model");
            if (xmlNodeListModel == null)
            {
                xmlTextReaderEthernetXML.Close();
                return retVal;
            }
            foreach (XmlElement modelElement in xmlNodeListModel)
            {
                string modelName = modelElement.GetAttribute(this.m_model_name);
                string manufacturerName = modelElement.GetAttribute(this.m_mfg_name);
                string devicetypeName = modelElement.GetAttribute(this.m_dev_type_name);
                string modelIdString = modelElement.GetAttribute(this.m_model_id);
                int modelId = -1;
                if (modelIdString.Length > 0)
                {
                    modelId = Convert.ToInt32(modelIdString);
                }
                modelId = this.GetValidModelId(manufacturerName, modelName, modelId);
                string manufacturerIdString = modelElement.GetAttribute(this.m_mfg_id);
                int manufacturerId = -1;
                if (manufacturerIdString.Length > 0)
                {
                    manufacturerId = Convert.ToInt32(manufacturerIdString);
                }
                manufacturerId = this.GetValidManufacturerId(manufacturerName, manufacturerId);
                string devicetypeIdString = modelElement.GetAttribute(this.m_dev_type_id);
                int devicetypeId = -1;
                if (devicetypeIdString.Length > 0)
                {
                    devicetypeId = Convert.ToInt32(devicetypeIdString);
                    // Here a negative device type id is remapped to DEVICETYPE_OTHER, but only
                    // when the attribute is present; an absent attribute still leaves -1.
                    if (devicetypeId < 0)
                    {
                        devicetypeId = DriverCatalog.DEVICETYPE_OTHER;
                    }
                    // The links go into listEthernetManufacturer and listEthernetDeviceType, which
                    // this method only reads; an entry must already be there for a link to be
                    // made.
                    int index = this.FindItemIndex(this.listEthernetManufacturer, manufacturerId);
                    // Both lookups accept index 0, so the first manufacturer and first device type
                    // in the Ethernet lists are cross-linked as well.
                    if (index >= 0)
                    {
                        this.listEthernetManufacturer[index].AddDevicetypeID(devicetypeId);
                    }
                    index = this.FindItemIndex(this.listEthernetDeviceType, devicetypeId);
                    if (index >= 0)
                    {
                        this.listEthernetDeviceType[index].AddManufacturerID(manufacturerId);
                    }
                }
                XmlNodeList nodelistDriver = modelElement.GetElementsByTagName("driver");
                string pwrUp = modelElement.GetAttribute(this.m_pwr_up);
                int powerUpValue = -1;
                // Power values must start with a digit: '12' gives 12, '-5' and 'abc' give -1
                // without trying a conversion, and '12x' passes the check, fails Convert.ToInt32
                // and also gives -1.
                if ((pwrUp.Length > 0) && char.IsDigit(pwrUp[0]))
                {
                    try
                    {
                        powerUpValue = Convert.ToInt32(pwrUp);
                    }
                    catch (Exception exc)
                    {
                        powerUpValue = -1;
                    }
                }
                int powerDownValue = -1;
                string pwrDown = modelElement.GetAttribute(this.m_pwr_down);
                if ((pwrDown.Length > 0) && char.IsDigit(pwrDown[0]))
                {
                    try
                    {
                        powerDownValue = Convert.ToInt32(pwrDown);
                    }
                    catch
                    {
                        powerDownValue = -1;
                    }
                }
                // helpAvailable is not set anywhere in the loop, so every Ethernet driver is
                // created with help unavailable.
                bool helpAvailable = false;
                foreach (XmlElement driverElement in nodelistDriver)
                {
                    string driverName = driverElement.GetAttribute(this.m_driver_name);
                    driverName = driverName.Trim();
                    driverName = driverName.ToLower();
                    int driverVersion = -1;
                    int driverLocation = 0;   // driver_location
                    int driverMinorVersion = -1;
                    string attributeValue = driverElement.GetAttribute(this.m_driver_version);
                    if (attributeValue.Length > 0)
                    {
                        driverVersion = Convert.ToInt32(attributeValue);
                    }
                    attributeValue = driverElement.GetAttribute(this.m_driver_minor_version);
                    if (attributeValue.Length > 0)
                    {
                        driverMinorVersion = Convert.ToInt32(attributeValue);
                    }
                    attributeValue = driverElement.GetAttribute(this.m_driver_location);
                    if (attributeValue.Length > 0)
                    {
                        driverLocation = Convert.ToInt32(attributeValue);
                    }
                    long driverFileTimeStamp = -1L;
                    long driverFileSize = 0L;
                    DriverFileInfo driverFileInfo = null;
                    // Unlike the serial reader, a driver found in mDriverFileInfoMap is not passed
                    // to IsDriverBad; it is always kept.
                    this.mDriverFileInfoMap.TryGetValue(driverName, out driverFileInfo);
                    if (driverFileInfo != null)
                    {
                        driverFileTimeStamp = driverFileInfo.TimeStamp;
                        driverFileSize = driverFileInfo.FileSize;
                    }
                    else
                    {
                        DirectoryInfo searchDirectoryInfo = new DirectoryInfo(this.mSearchDirectory);
                        FileInfo[] mainPackageFiles = searchDirectoryInfo.GetFiles("LanterexMain.pkg");
                        // Same location rule as the serial reader: location 2 is skipped, 0 is
                        // skipped unless LanterexMain.pkg exists in the search directory, and
                        // other values are kept.
                        if ((driverLocation == 2) || ((driverLocation == 0) && (mainPackageFiles.Length == 0)))
                        {
                            continue;
                        }
                    }
                    EthernetDriverDescriptor driverDescriptor = new EthernetDriverDescriptor();
                    EthernetModel ethernetModel = new EthernetModel(modelId, modelName, manufacturerId, manufacturerName, devicetypeId, devicetypeName, powerUpValue, powerDownValue, driverName, driverVersion);
                    Version parsedVersion = null;
                    // parsedVersion is not reset before the library version check, but TryParse
                    // overwrites it regardless.
                    if (driverElement.HasAttribute(schema_version) && Version.TryParse(driverElement.GetAttribute(schema_version), out parsedVersion))
                        driverDescriptor.SchemaVersion = parsedVersion;
                    if (driverElement.HasAttribute(min_library_version) && Version.TryParse(driverElement.GetAttribute(min_library_version), out parsedVersion))
                        driverDescriptor.MinLibraryVersion = parsedVersion;
                    parsedVersion = null;
                    if (driverElement.HasAttribute(min_compiler_version) && Version.TryParse(driverElement.GetAttribute(min_compiler_version), out parsedVersion))
                        driverDescriptor.MinCompilerVersion = parsedVersion;
                    parsedVersion = null;
                    if (driverElement.HasAttribute(min_gcpro_version) && Version.TryParse(driverElement.GetAttribute(min_gcpro_version), out parsedVersion))
                        driverDescriptor.MinGCProVersion = parsedVersion;
                    if (driverElement.HasAttribute(is_userdriver))
                    {
                        bool isUserDriver = false;
                        bool.TryParse(driverElement.GetAttribute(is_userdriver), out isUserDriver);
                        driverDescriptor.IsUserDriver = isUserDriver;
                    }
                    driverDescriptor.Models.Add(ethernetModel);
                    // The Ethernet driver takes the same argument layout as the serial one, with
                    // DRIVERTYPE_ETHERNET as its type.
                    EthernetDriver ethernetDriver = new EthernetDriver(driverTypes.DRIVERTYPE_ETHERNET, driverName, driverVersion, driverMinorVersion, driverLocation, driverDescriptor.DriverStatus, helpAvailable, "", driverDescriptor, "", null, driverFileTimeStamp, driverFileSize);
                    lockTaken = false;
                    try
                    {
                        // Ethernet registration takes listSerialDriverLock as well, so it excludes
                        // concurrent serial driver registration along with other Ethernet
                        // registration.
                        Monitor.Enter(this.listSerialDriverLock, ref lockTaken);
                        string modelList = "";
                        foreach (Model driverModel in ethernetDriver.DriverDescriptor.Models)
                        {
                            modelList = modelList + driverModel.ModelName + ", ";
                        }
                        // For a duplicate Ethernet driver, its new model is merged into the
                        // existing descriptor as in the serial reader.
                        int driverIndex = this.listEthernetDriver.Contains(ethernetDriver);
                        if (driverIndex < 0)
                        {
                            this.listEthernetDriver.Add(ethernetDriver);
                            if (modelList.Length == 0)
                            {
                                this.dataTracerForm.ShowTraceData(" Add Ethernet Driver: " + ethernetDriver.DriverFileName + " Number of Models: 0", "ReadEtherenetXMLFileFromLanterexMainPackage", LogLevel.Debug);
                            }
                            else
                            {
                                modelList = modelList.Remove(modelList.Length - 2);
                                this.dataTracerForm.ShowTraceData(" Add Ethernet Driver: " + ethernetDriver.DriverFileName + " Driver Models: " + modelList, "ReadEthernetXMLFileFromLanterexMainPackage", LogLevel.Debug);
                            }
                        }
                        else if (!this.listEthernetDriver[driverIndex].DriverDescriptor.Models.Contains(ethernetModel))
                        {
                            // The merge here writes no trace line, unlike the serial reader.
                            this.listEthernetDriver[driverIndex].DriverDescriptor.Models.Add(ethernetModel);
                        }
                        else
                        {
                            // In this branch modelList still ends with ', ', since it is trimmed
                            // only when a new driver is added.
                            this.dataTracerForm.ShowTraceData(" Ethernet Driver: " + ethernetDriver.DriverFileName + " Driver Models: " + modelList + ", is already exist in listSerialDriver", "ReadEthernetXMLFileFromLanterexMainPackage", LogLevel.Debug);
                        }
                        // The first driver stored under a lowercased file name stays in
                        // mDrivernameToEthernetDriverMap; later drivers with that name are not put
                        // into it.
                        EthernetDriver existingEthernetDriver = ethernetDriver;
                        if (!this.mDrivernameToEthernetDriverMap.TryGetValue(existingEthernetDriver.DriverFileName.ToLower(), out existingEthernetDriver))
                        {
                            this.mDrivernameToEthernetDriverMap.Add(ethernetDriver.DriverFileName.ToLower(), ethernetDriver);
                        }
                    }
                    finally
                    {
                        if (lockTaken)
                        {
                            Monitor.Exit(this.listSerialDriverLock);
                        }
                    }
                    // Model list and index maps are filled outside the lock, in the same order as
                    // the serial reader, using the Ethernet counterpart of each map.
                    bool modelExists = this.listEthernetModel.Contains(ethernetModel);
                    if (!modelExists)
                    {
                        this.listEthernetModel.Add(ethernetModel);
                        this.dataTracerForm.ShowTraceData("\tAdd model: " + ethernetModel.ModelName + " of Ethernet driver: " + ethernetModel.DriverFileName + " to ListEthernetModel", "ReadEthernetXMLFileFromLanterexMainPackage", LogLevel.Debug);
                    }
                    Collection<EthernetModel> models;
                    if (!this.mDevTypeToEthernetModelsMap.TryGetValue(ethernetModel.DeviceTypeId, out models))
                    {
                        models = new Collection<EthernetModel>();
                        this.mDevTypeToEthernetModelsMap.Add(ethernetModel.DeviceTypeId, models);
                    }
                    if (!models.Contains(ethernetModel))
                    {
                        models.Add(ethernetModel);
                    }
                    if (!this.mManfIdToEthernetModelsMap.TryGetValue(ethernetModel.ManufacturerId, out models))
                    {
                        models = new Collection<EthernetModel>();
                        this.mManfIdToEthernetModelsMap.Add(ethernetModel.ManufacturerId, models);
                    }
                    if (!models.Contains(ethernetModel))
                    {
                        models.Add(ethernetModel);
                    }
                    Dictionary<int, Collection<EthernetModel>> modelsByDeviceType;
                    if (!this.mManfAndTypeEthernetModelMapMap.TryGetValue(ethernetModel.ManufacturerId, out modelsByDeviceType))
                    {
                        modelsByDeviceType = new Dictionary<int, Collection<EthernetModel>>();
                        this.mManfAndTypeEthernetModelMapMap.Add(ethernetModel.ManufacturerId, modelsByDeviceType);
                    }
                    if (!modelsByDeviceType.TryGetValue(ethernetModel.DeviceTypeId, out models))
                    {
                        models = new Collection<EthernetModel>();
                        modelsByDeviceType.Add(ethernetModel.DeviceTypeId, models);
                    }
                    if (!models.Contains(ethernetModel))
                    {
                        models.Add(ethernetModel);
                    }
                    Collection<EthernetDriver> drivers;
                    // Each Ethernet driver object not already contained is collected under the
                    // model id.
                    if (!this.mModelIdAndEthernetDriverMap.TryGetValue(ethernetModel.ModelId, out drivers))
                    {
                        drivers = new Collection<EthernetDriver>();
                        this.mModelIdAndEthernetDriverMap.Add(ethernetModel.ModelId, drivers);
                    }
                    if (!drivers.Contains(ethernetDriver))
                    {
                        drivers.Add(ethernetDriver);
                    }
                }
                // retVal becomes true once any model element is reached, however many of its
                // drivers were skipped.
                retVal = true;
            }
            xmlTextReaderEthernetXML.Close();
            return retVal;
        }
    }
}
