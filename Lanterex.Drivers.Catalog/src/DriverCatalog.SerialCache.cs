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
    /// <summary>
    /// Holds the catalog of serial and Ethernet drivers read from XML, plus lookup maps keyed by
    /// driver name, model id, manufacturer id and device type. Serial and Ethernet loads both take
    /// listSerialDriverLock while touching their driver lists and name maps.
    /// </summary>
    public partial class DriverCatalog
	{
        private MessageHandler n;
        private string serialxml;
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
        /// Loads the serial driver XML under a named system mutex so other processes reading the
        /// same file are serialized. Returns true only if at least one model element was processed;
        /// any uncaught failure is traced and yields false.
        /// </summary>
        private bool ReadSerialXMLFile(string strXMLFile)
		{
			Mutex mutex1;
			XmlTextReader reader1 = null;
			try
			{
				// Reuses the mutex if another process already created it; otherwise creates it
				// below without taking ownership.
				mutex1 = Mutex.OpenExisting(this.serialxml);
			}
			catch (WaitHandleCannotBeOpenedException exception1)
			{
				mutex1 = new Mutex(false, this.serialxml);
				this.dataTracerForm.ShowTraceData(" " + exception1.Message, "ReadSerialXMLFile", LogLevel.Error);
			}
			if (mutex1 == null)
			{
				return false;
			}
			bool flag1 = false;
			bool flag2 = false;
			try
			{
				// WaitOne blocks with no timeout; flag2 records whether the mutex is held so it is
				// released only when acquired.
				flag2 = Utility.WaitForMutex(mutex1);
				reader1 = new XmlTextReader(strXMLFile);
				if (reader1 == null)
				{
					if (flag2)
					{
						mutex1.ReleaseMutex();
					}
					return flag1;
				}
				// A null resolver stops the reader from fetching external DTDs or entities while
				// loading.
				reader1.XmlResolver = null;
				try
				{
					this.xmlDocSerialXML.Load(reader1);
					reader1.Close();
					// The mutex guards only the file read; parsing the loaded document continues
					// after release.
					if (flag2)
					{
						mutex1.ReleaseMutex();
					}
				}
				catch (Exception exception2)
				{
					this.dataTracerForm.ShowTraceData(exception2.Message, "ReadSerialXMLFile", LogLevel.Error);
					reader1.Close();
					if (flag2)
					{
						mutex1.ReleaseMutex();
					}
					return flag1;
				}
				XmlNodeList list1 = this.xmlDocSerialXML.GetElementsByTagName("model");
				XmlNodeList list2 = this.xmlDocSerialXML.GetElementsByTagName("mfg");
				XmlNodeList list3 = this.xmlDocSerialXML.GetElementsByTagName("dev_type");
				// First pass: register manufacturers. Names are compared case-insensitively, so
				// "Sony" and "SONY" produce one entry; the first id seen for a name wins.
				if (list2 != null)
				{
					foreach (XmlElement element1 in list2)
					{
						string text2 = element1.GetAttribute(this.m_mfg_id);
						int num1 = -1;
						if (text2.Length > 0)
						{
							// Convert.ToInt32 throws on non-numeric text, which drops to the outer
							// catch and aborts the whole load.
							num1 = Convert.ToInt32(text2);
						}
						string text3 = element1.GetAttribute(this.m_mfg_name);
						Data_Objects.Manufacturer manufacturer1 = new Data_Objects.Manufacturer();
						manufacturer1.ManufacturerID = num1;
						manufacturer1.ManufacturerName = text3;
						// Manufacturers with a missing id (-1) or any negative id are skipped in
						// both lists.
						if (num1 >= 0)
						{
							bool flag3 = false;
							foreach (Data_Objects.Manufacturer manufacturer3 in this.listSerialManufacturer)
							{
								if (manufacturer3.ManufacturerName.ToLower() == text3.ToLower())
								{
									flag3 = true;
									break;
								}
							}
							if (!flag3)
							{
								// The same Manufacturer object is added to both the serial list
								// and the shared static list.
								this.listSerialManufacturer.Add(manufacturer1);
							}
							flag3 = false;
							foreach (Data_Objects.Manufacturer manufacturer4 in DriverCatalog.listManufacturer)
							{
								if (manufacturer4.ManufacturerName.ToLower() == text3.ToLower())
								{
									flag3 = true;
									break;
								}
							}
							if (!flag3)
							{
								DriverCatalog.listManufacturer.Add(manufacturer1);
							}
						}
					}
				}
				// Second pass: register device types, deduplicated by id.
				if (list3 != null)
				{
					foreach (XmlElement element2 in list3)
					{
						string text4 = element2.GetAttribute(this.m_dev_type_id);
						int num2 = -1;
						if (text4.Length > 0)
						{
							num2 = Convert.ToInt32(text4);
						}
						string text5 = element2.GetAttribute(this.m_dev_type_name);
						Data_Objects.DeviceType deviceType1 = new Data_Objects.DeviceType();
						// The object keeps the raw id, but the duplicate check below uses the
						// substituted id. Example: id 0 is stored as 0 yet checked as 31, so a
						// missing or zero id is added only if no type 31 exists yet.
						deviceType1.DeviceTypeID = num2;
						if (num2 <= 0)
						{
							num2 = DriverCatalog.DEVICETYPE_OTHER;
						}
						deviceType1.DeviceTypeName = text5;
						if ((num2 >= 0) && (this.FindItemIndex(this.listSerialDeviceType, num2) < 0))
						{
							this.listSerialDeviceType.Add(deviceType1);
						}
					}
				}
				if (list1 == null)
				{
					return flag1;
				}
				// Third pass: each model element yields one model per listed driver, with shared
				// baud rates, port settings and pass-through settings.
				foreach (XmlElement element3 in list1)
				{
					XmlNodeList list4 = element3.GetElementsByTagName("port_config");
					XmlNodeList list5 = element3.GetElementsByTagName("bitrate");
					string text6 = element3.GetAttribute(this.m_model_name);
					string text7 = element3.GetAttribute(this.m_mfg_name);
					string text8 = element3.GetAttribute(this.m_dev_type_name);
					string text9 = element3.GetAttribute(this.m_model_id);
					int num3 = -1;
					if (text9.Length > 0)
					{
						num3 = Convert.ToInt32(text9);
					}
					// The raw model id is replaced by whatever GetValidModelId returns for this
					// manufacturer and model name.
					num3 = this.GetValidModelId(text7, text6, num3);
					string text10 = element3.GetAttribute(this.m_mfg_id);
					int num4 = -1;
					if (text10.Length > 0)
					{
						num4 = Convert.ToInt32(text10);
					}
					num4 = this.GetValidManufacturerId(text7, num4);
					string text11 = element3.GetAttribute(this.m_dev_type_id);
					int num5 = -1;
					if (text11.Length > 0)
					{
						num5 = Convert.ToInt32(text11);
						int num6 = this.FindItemIndex(this.listSerialManufacturer, num4);
						// Index 0 is a valid position for both the manufacturer and the device
						// type lookup.
						if (num6 >= 0)
						{
							this.listSerialManufacturer[num6].AddDevicetypeID(num5);
						}
						num6 = this.FindItemIndex(this.listSerialDeviceType, num5);
						if (num6 >= 0)
						{
							this.listSerialDeviceType[num6].AddManufacturerID(num4);
						}
					}
					// Power-up and power-down values fall back to -1 when absent or not numeric,
					// without aborting the load.
					string text12 = element3.GetAttribute(this.m_pwr_up);
					int num7 = -1;
					if (text12.Length > 0)
					{
						try
						{
							num7 = Convert.ToInt32(text12);
						}
						catch (Exception exception3)
						{
							num7 = -1;
						}
					}
					int num8 = -1;
					string text13 = element3.GetAttribute(this.m_pwr_down);
					if (text13.Length > 0)
					{
						try
						{
							num8 = Convert.ToInt32(text13);
						}
						catch
						{
							num8 = -1;
						}
					}
					BaudRateCollection datas1 = new BaudRateCollection();
					// Baud rate text is prefixed to match enum member names, e.g. "9600" becomes
					// "Baud9600"; unknown rates become 9600.
					foreach (XmlElement element4 in list5)
					{
						string text15 = element4.GetAttribute("bitrate");
						text15 = "Baud" + text15;
						BaudRate rate1 = new BaudRate();
						try
						{
							rate1.BitRate = (Baud) Enum.Parse(typeof(Baud), text15);
						}
						catch (ArgumentException exception4)
						{
							rate1.BitRate = Baud.Baud9600;
						}
						string text16 = element4.GetAttribute("default");
						try
						{
							// TryParseInt result converted to bool: any non-zero value means
							// default. A parse failure marks the rate as default.
							rate1.IsDefault = Convert.ToBoolean(Utility.TryParseInt(text16));
						}
						catch (Exception exception5)
						{
							rate1.IsDefault = true;
						}
						datas1.Add(rate1);
					}
					SerialPortSettingsCollection datas2 = new SerialPortSettingsCollection();
					// A single pass-through object is shared by all port_config elements of a
					// model, so the last port_config's values win.
					PassThruSettings settings1 = new PassThruSettings();
					foreach (XmlElement element5 in list4)
					{
						SerialPortSettings settings2 = new SerialPortSettings();
						string text17 = element5.GetAttribute("protocol");
						string text18 = element5.GetAttribute("data_bits");
						string text19 = element5.GetAttribute("stop_bits");
						string text20 = element5.GetAttribute("parity");
						string text21 = element5.GetAttribute("flow_ctrl");
						string text22 = element5.GetAttribute("is_default");
						string text23 = element5.GetAttribute("passthru_timeout");
						string text24 = element5.GetAttribute("passthru_delim_type");
						string text25 = element5.GetAttribute("passthru_delim_value");
						settings1.Timeout = Utility.TryParseInt(text23);
						// Delimiter type accepts words or numeric codes; anything unrecognised,
						// including an empty attribute, means None.
						text24 = text24.ToLower();
						switch (text24)
						{
							case "char":
							case "character":
							case "2":
								settings1.DelimiterType = PassThruDelimiter.Character;
								break;

							case "length":
							case "1":
								settings1.DelimiterType = PassThruDelimiter.Length;
								break;

							case "none":
							case "n/a":
							case "0":
								settings1.DelimiterType = PassThruDelimiter.None;
								break;
							default:
								settings1.DelimiterType = PassThruDelimiter.None;
								break;
						}
						text25 = text25.ToLower();
						// "n/a" in either slash direction means no delimiter byte; other text that
						// is not a byte 0-255 also ends up 0 through TryParse.
						if (text25 == "n/a" || text25 == "n\\a")
						{
							settings1.DelimiterValue = 0;
						}
						else
						{
							byte num9;
							byte.TryParse(text25, out num9);
							settings1.DelimiterValue = num9;
						}
						// Dashes are removed and case is ignored, so "RS-232" parses as the RS232
						// member; unknown protocols default to RS232.
						text17 = text17.Replace("-", "");
						text17 = text17.ToLower();
						try
						{
							settings2.SerialPortType = (SerialInterfaceType) Enum.Parse(typeof(SerialInterfaceType), text17, true);
						}
						catch (ArgumentException exception6)
						{
							settings2.SerialPortType = SerialInterfaceType.RS232;
						}
						int num10 = Utility.TryParseInt(text18);
						// The catch implies the DataBits setter range-checks; out-of-range values
						// fall back to 8.
						try
						{
							settings2.DataBits = num10;
						}
						catch (ArgumentOutOfRangeException exception7)
						{
							settings2.DataBits = 8;
						}
						int num11 = Utility.TryParseInt(text19);
						try
						{
							// Same pattern for stop bits, falling back to 1.
							settings2.StopBits = num11;
						}
						catch (ArgumentOutOfRangeException exception8)
						{
							settings2.StopBits = 1;
						}
						try
						{
							settings2.Parity = (Parity) Enum.Parse(typeof(Parity), text20, true);
						}
						catch (Exception exception9)
						{
							settings2.Parity = Parity.None;
						}
						try
						{
							// "N/A" is mapped explicitly because it is not a FlowControlSetting
							// name; other unparsable text also yields None.
							if (text21.Equals("N/A", StringComparison.InvariantCultureIgnoreCase))
							{
								settings2.FlowControl = FlowControlSetting.None;
							}
							else
							{
								settings2.FlowControl = (FlowControlSetting) Enum.Parse(typeof(FlowControlSetting), text21, true);
							}
						}
						catch
						{
							settings2.FlowControl = FlowControlSetting.None;
						}
						settings2.IsDefault = Convert.ToBoolean(Utility.TryParseInt(text22));
						// Every port setting of this model shares the same baud rate collection
						// instance.
						settings2.BaudRates = datas1;
						datas2.Add(settings2);
					}
					XmlNodeList list6 = element3.GetElementsByTagName("driver");
					foreach (XmlElement element7 in list6)
					{
						string text26 = element7.GetAttribute(this.m_driver_name);
						// Driver names are trimmed and lower-cased so lookups in the file-info and
						// name maps are case-insensitive.
						text26 = text26.Trim();
						text26 = text26.ToLower();
						int num12 = -1;
						int num13 = -1;
						// Location codes are used below: 2 means skip when the file is not known,
						// 0 means skip when the main package file is also absent.
						int num14 = 0; //DriverLocation 
						string text27 = element7.GetAttribute(this.m_driver_version);
						if (text27.Length > 0)
						{
							num12 = Convert.ToInt32(text27);
						}
						text27 = element7.GetAttribute(this.m_driver_minor_version);
						if (text27.Length > 0)
						{
							num13 = Convert.ToInt32(text27);
						}
						text27 = element7.GetAttribute(this.m_driver_location);
						if (text27.Length > 0)
						{
							num14 = Convert.ToInt32(text27);
						}
						bool flag4 = false;
						long num15 = -1L;
						long num16 = 0L;
						DriverFileInfo info1 = null;
						Drvr drvr1 = new Drvr();
						// A known driver file supplies its timestamp and size; a driver matching
						// the bad list by those values is dropped.
						this.mDriverFileInfoMap.TryGetValue(text26, out info1);
						if (info1 != null)
						{
							num15 = info1.TimeStamp;
							num16 = info1.FileSize;
							drvr1.loc = num14;
							drvr1.nm = text26;
							drvr1.sz = num16;
							drvr1.ts = num15;
							if (this.IsDriverBad(drvr1))
							{
								continue;
							}
						}
						else
						{
							DirectoryInfo info2 = new DirectoryInfo(this.mSearchDirectory);
							FileInfo[] infoArray1 = info2.GetFiles("LanterexMain.pkg");
							// Without a known file the driver is kept only if its location is
							// neither 2 nor (0 with no LanterexMain.pkg in the search directory).
							if (((num14 == 2) || ((num14 == 0) && (infoArray1.Length == 0))))
							{
								continue;
							}
						}
						SerialDriverDescriptor descriptor1 = new SerialDriverDescriptor();
						SerialModel model1 = new SerialModel(num3, text6, num4, text7, num5, text8, num7, num8, text26, num12);
						Version version1 = null;
						// Each version attribute is optional; an unparsable value leaves that
						// descriptor field unset rather than failing.
						if (element7.HasAttribute(schema_version) && Version.TryParse(element7.GetAttribute(schema_version), out version1))
							descriptor1.SchemaVersion = version1;
						version1 = null;
						if (element7.HasAttribute(min_library_version) && Version.TryParse(element7.GetAttribute(min_library_version), out version1))
							descriptor1.MinLibraryVersion = version1;
						version1 = null;
						if (element7.HasAttribute(min_compiler_version) && Version.TryParse(element7.GetAttribute(min_compiler_version), out version1))
							descriptor1.MinCompilerVersion = version1;
						version1 = null;
						if (element7.HasAttribute(min_gcpro_version) && Version.TryParse(element7.GetAttribute(min_gcpro_version), out version1))
							descriptor1.MinGCProVersion = version1;
						if (element7.HasAttribute(is_userdriver))
						{
							bool isUserDriver = false;
							bool.TryParse(element7.GetAttribute(is_userdriver), out isUserDriver);
							descriptor1.IsUserDriver = isUserDriver;
						}
						model1.PortSettings = datas2;
						model1.PassThruSettings = settings1;
						descriptor1.Models.Add(model1);
						SerialDriver serialDriver = new SerialDriver(driverTypes.DRIVERTYPE_SERIAL, text26, num12, num13, num14, descriptor1.DriverStatus, flag4, "", descriptor1, "", null, num15, num16);
						bool lockTaken = false;
						try
						{
							Monitor.Enter(this.listSerialDriverLock, ref lockTaken);
							// Contains returns an index here, -1 when absent. If the driver
							// already exists, the new model is merged into its descriptor and this
							// new SerialDriver object is not stored in the list.
							int num17 = this.listSerialDriver.Contains(serialDriver);
							if (num17 < 0)
							{
								this.listSerialDriver.Add(serialDriver);
								string text28 = "";
								foreach (Model model2 in serialDriver.DriverDescriptor.Models)
								{
									text28 = text28 + model2.ModelName + ", ";
								}
								if (text28.Length == 0)
								{
									this.dataTracerForm.ShowTraceData(" Add Serial Driver: " + serialDriver.DriverFileName + " Number of Models: 0", "ReadSerialXMLFile", LogLevel.Debug);
								}
								else
								{
									// Removes the trailing ", " separator from the model name
									// list.
									text28 = text28.Remove(text28.Length - 2);
									this.dataTracerForm.ShowTraceData(" Add Serial Driver: " + serialDriver.DriverFileName + " Driver Models: " + text28, "ReadSerialXMLFile", LogLevel.Debug);
								}
							}
							else if (!this.listSerialDriver[num17].DriverDescriptor.Models.Contains(model1))
							{
								this.listSerialDriver[num17].DriverDescriptor.Models.Add(model1);
								this.dataTracerForm.ShowTraceData("\tAdd model: " + model1.ModelName + ", to Existing Serial Driver: " + this.listSerialDriver[num17].DriverFileName + " Number of Models: " + this.listSerialDriver[num17].DriverDescriptor.Models.Count.ToString(), "ReadSerialXMLFile", LogLevel.Debug);
							}
							else
							{
								this.dataTracerForm.ShowTraceData("\tModel: " + model1.ModelName + ", is already exist in Serial Driver: " + this.listSerialDriver[num17].DriverFileName + " Number of Models: " + this.listSerialDriver[num17].DriverDescriptor.Models.Count.ToString(), "ReadSerialXMLFile", LogLevel.Debug);
							}
							SerialDriver serialDriver2 = serialDriver;
							// The name map keeps the first driver registered under each
							// lower-cased name.
							if (!this.mDrivernameToSerialDriverMap.TryGetValue(serialDriver2.DriverFileName.ToLower(), out serialDriver2))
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
						// The following indexes are updated outside the driver lock; each uses
						// Contains so repeated models are not added twice.
						bool flag5 = this.listSerialModel.Contains(model1);
						if (!flag5)
						{
							this.listSerialModel.Add(model1);
							this.dataTracerForm.ShowTraceData("\tAdd model: " + model1.ModelName + " of serial driver: " + model1.DriverFileName + " to ListSerialModel", "ReadSerialXMLFile", LogLevel.Debug);
						}
						Collection<SerialModel> models;
						if (!this.mDevTypeToSerialModelsMap.TryGetValue(model1.DeviceTypeId, out models))
						{
							models = new Collection<SerialModel>();
							this.mDevTypeToSerialModelsMap.Add(model1.DeviceTypeId, models);
						}
						if (!models.Contains(model1))
						{
							models.Add(model1);
						}
						if (!this.mManfIdToSerialModelsMap.TryGetValue(model1.ManufacturerId, out models))
						{
							models = new Collection<SerialModel>();
							this.mManfIdToSerialModelsMap.Add(model1.ManufacturerId, models);
						}
						if (!models.Contains(model1))
						{
							models.Add(model1);
						}
						// Two-level index: manufacturer id, then device type id, to the models of
						// that pair.
						Dictionary<int, Collection<SerialModel>> dictionary1;
						if (!this.mManfAndTypeSerialModelMapMap.TryGetValue(model1.ManufacturerId, out dictionary1))
						{
							dictionary1 = new Dictionary<int, Collection<SerialModel>>();
							this.mManfAndTypeSerialModelMapMap.Add(model1.ManufacturerId, dictionary1);
						}
						if (!dictionary1.TryGetValue(model1.DeviceTypeId, out models))
						{
							models = new Collection<SerialModel>();
							dictionary1.Add(model1.DeviceTypeId, models);
						}
						if (!models.Contains(model1))
						{
							models.Add(model1);
						}
						Collection<SerialDriver> drivers;
						if (!this.mModelIdAndSerialDriverMap.TryGetValue(model1.ModelId, out drivers))
						{
							drivers = new Collection<SerialDriver>();
							this.mModelIdAndSerialDriverMap.Add(model1.ModelId, drivers);
						}
						// The model-to-driver map stores this iteration's driver object, which may
						// differ from the instance kept in listSerialDriver when the name was
						// already present.
						if (!drivers.Contains(serialDriver))
						{
							drivers.Add(serialDriver);
						}
					}
					// Set per model element, so the result is true even if every driver of the
					// model was skipped.
					flag1 = true;
				}
				return flag1;
			}
			catch (Exception exception10)
			{
				this.dataTracerForm.ShowTraceData(" " + exception10.Message, "ReadSerialXMLFile", LogLevel.Error);
				return false;
			}
		}

        /// <summary>
        /// Builds the Ethernet catalog from a stream taken from the main package. No mutex is used
        /// here, but the shared driver lock still guards the driver list and name map. Returns true
        /// if at least one model element was processed.
        /// </summary>
        private bool ReadEthernetXMLFileFromLanterexMainPackage(Stream input)
        {
            bool lockTaken;
            bool flag1 = false;
            // Resolver cleared below so no external entities are fetched.
            XmlTextReader reader1 = new XmlTextReader(input);
            if (reader1 == null)
            {
                return flag1;
            }
            reader1.XmlResolver = null;
            XmlDocument document1 = new XmlDocument();
            try
            {
                document1.Load(reader1);
            }
            catch (Exception exception1)
            {
                reader1.Close();
                this.dataTracerForm.ShowTraceData(" " + exception1.Message, "ReadEthernetXMLFileFromLanterexMainPackage", LogLevel.Error);
                return flag1;
            }
            XmlNodeList list1 = document1.GetElementsByTagName("model");
            if (list1 == null)
            {
                reader1.Close();
                return flag1;
            }
            foreach (XmlElement element1 in list1)
            {
                string text1 = element1.GetAttribute(this.m_model_name);
                string text2 = element1.GetAttribute(this.m_mfg_name);
                string text3 = element1.GetAttribute(this.m_dev_type_name);
                string text4 = element1.GetAttribute(this.m_model_id);
                int num1 = -1;
                if (text4.Length > 0)
                {
                    num1 = Convert.ToInt32(text4);
                }
                num1 = this.GetValidModelId(text2, text1, num1);
                string text5 = element1.GetAttribute(this.m_mfg_id);
                int num2 = -1;
                if (text5.Length > 0)
                {
                    num2 = Convert.ToInt32(text5);
                }
                num2 = this.GetValidManufacturerId(text2, num2);
                string text6 = element1.GetAttribute(this.m_dev_type_id);
                int num3 = -1;
                if (text6.Length > 0)
                {
                    num3 = Convert.ToInt32(text6);
                    // Unlike the serial reader, 0 is kept here; only negative ids become
                    // DEVICETYPE_OTHER.
                    if (num3 < 0)
                    {
                        num3 = DriverCatalog.DEVICETYPE_OTHER;
                    }
                    int num4 = this.FindItemIndex(this.listEthernetManufacturer, num2);
                    // Both lookups accept index 0, so the first manufacturer and first device type
                    // in the Ethernet lists are cross-linked as well.
                    if (num4 >= 0)
                    {
                        this.listEthernetManufacturer[num4].AddDevicetypeID(num3);
                    }
                    num4 = this.FindItemIndex(this.listEthernetDeviceType, num3);
                    if (num4 >= 0)
                    {
                        this.listEthernetDeviceType[num4].AddManufacturerID(num2);
                    }
                }
                XmlNodeList list3 = element1.GetElementsByTagName("driver");
                string text7 = element1.GetAttribute(this.m_pwr_up);
                int num5 = -1;
                // Values starting with a non-digit, including a minus sign, are treated as absent
                // and stay -1.
                if ((text7.Length > 0) && char.IsDigit(text7[0]))
                {
                    try
                    {
                        num5 = Convert.ToInt32(text7);
                    }
                    catch (Exception exception2)
                    {
                        num5 = -1;
                    }
                }
                int num6 = -1;
                string text8 = element1.GetAttribute(this.m_pwr_down);
                if ((text8.Length > 0) && char.IsDigit(text8[0]))
                {
                    try
                    {
                        num6 = Convert.ToInt32(text8);
                    }
                    catch
                    {
                        num6 = -1;
                    }
                }
                bool flag2 = false;
                foreach (XmlElement element2 in list3)
                {
                    string text9 = element2.GetAttribute(this.m_driver_name);
                    text9 = text9.Trim();
                    text9 = text9.ToLower();
                    int num7 = -1;
                    int num8 = 0;   // driver_location
                    int num9 = -1;
                    string text10 = element2.GetAttribute(this.m_driver_version);
                    if (text10.Length > 0)
                    {
                        num7 = Convert.ToInt32(text10);
                    }
                    text10 = element2.GetAttribute(this.m_driver_minor_version);
                    if (text10.Length > 0)
                    {
                        num9 = Convert.ToInt32(text10);
                    }
                    text10 = element2.GetAttribute(this.m_driver_location);
                    if (text10.Length > 0)
                    {
                        num8 = Convert.ToInt32(text10);
                    }
                    long num10 = -1L;
                    long num11 = 0L;
                    DriverFileInfo info1 = null;
                    // Unlike the serial reader, known Ethernet driver files are not checked
                    // against the bad-driver list.
                    this.mDriverFileInfoMap.TryGetValue(text9, out info1);
                    if (info1 != null)
                    {
                        num10 = info1.TimeStamp;
                        num11 = info1.FileSize;
                    }
                    else
                    {
                        DirectoryInfo info2 = new DirectoryInfo(this.mSearchDirectory);
                        FileInfo[] infoArray1 = info2.GetFiles("LanterexMain.pkg");
                        if ((num8 == 2) || ((num8 == 0) && (infoArray1.Length == 0)))
                        {
                            continue;
                        }
                    }
                    EthernetDriverDescriptor descriptor1 = new EthernetDriverDescriptor();
                    EthernetModel model1 = new EthernetModel(num1, text1, num2, text2, num3, text3, num5, num6, text9, num7);
                    Version version1 = null;
                    // version1 is not reset before the library version check, but TryParse
                    // overwrites it regardless.
                    if (element2.HasAttribute(schema_version) && Version.TryParse(element2.GetAttribute(schema_version), out version1))
                        descriptor1.SchemaVersion = version1;
                    if (element2.HasAttribute(min_library_version) && Version.TryParse(element2.GetAttribute(min_library_version), out version1))
                        descriptor1.MinLibraryVersion = version1;
                    version1 = null;
                    if (element2.HasAttribute(min_compiler_version) && Version.TryParse(element2.GetAttribute(min_compiler_version), out version1))
                        descriptor1.MinCompilerVersion = version1;
                    version1 = null;
                    if (element2.HasAttribute(min_gcpro_version) && Version.TryParse(element2.GetAttribute(min_gcpro_version), out version1))
                        descriptor1.MinGCProVersion = version1;
                    if (element2.HasAttribute(is_userdriver))
                    {
                        bool isUserDriver = false;
                        bool.TryParse(element2.GetAttribute(is_userdriver), out isUserDriver);
                        descriptor1.IsUserDriver = isUserDriver;
                    }
                    descriptor1.Models.Add(model1);
                    EthernetDriver driver1 = new EthernetDriver(driverTypes.DRIVERTYPE_ETHERNET, text9, num7, num9, num8, descriptor1.DriverStatus, flag2, "", descriptor1, "", null, num10, num11);
                    lockTaken = false;
                    try
                    {
                        // Takes the serial lock so Ethernet updates never interleave with serial
                        // list changes.
                        Monitor.Enter(this.listSerialDriverLock, ref lockTaken);
                        string text11 = "";
                        foreach (Model model2 in driver1.DriverDescriptor.Models)
                        {
                            text11 = text11 + model2.ModelName + ", ";
                        }
                        // For a duplicate Ethernet driver, its new model is merged into the
                        // existing descriptor as in the serial reader.
                        int num12 = this.listEthernetDriver.Contains(driver1);
                        if (num12 < 0)
                        {
                            this.listEthernetDriver.Add(driver1);
                            if (text11.Length == 0)
                            {
                                this.dataTracerForm.ShowTraceData(" Add Ethernet Driver: " + driver1.DriverFileName + " Number of Models: 0", "ReadEtherenetXMLFileFromLanterexMainPackage", LogLevel.Debug);
                            }
                            else
                            {
                                text11 = text11.Remove(text11.Length - 2);
                                this.dataTracerForm.ShowTraceData(" Add Ethernet Driver: " + driver1.DriverFileName + " Driver Models: " + text11, "ReadEthernetXMLFileFromLanterexMainPackage", LogLevel.Debug);
                            }
                        }
                        else if (!this.listEthernetDriver[num12].DriverDescriptor.Models.Contains(model1))
                        {
                            this.listEthernetDriver[num12].DriverDescriptor.Models.Add(model1);
                        }
                        else
                        {
                            this.dataTracerForm.ShowTraceData(" Ethernet Driver: " + driver1.DriverFileName + " Driver Models: " + text11 + ", is already exist in listSerialDriver", "ReadEthernetXMLFileFromLanterexMainPackage", LogLevel.Debug);
                        }
                        EthernetDriver driver2 = driver1;
                        if (!this.mDrivernameToEthernetDriverMap.TryGetValue(driver2.DriverFileName.ToLower(), out driver2))
                        {
                            this.mDrivernameToEthernetDriverMap.Add(driver1.DriverFileName.ToLower(), driver1);
                        }
                    }
                    finally
                    {
                        if (lockTaken)
                        {
                            Monitor.Exit(this.listSerialDriverLock);
                        }
                    }
                    bool flag3 = this.listEthernetModel.Contains(model1);
                    if (!flag3)
                    {
                        this.listEthernetModel.Add(model1);
                        this.dataTracerForm.ShowTraceData("\tAdd model: " + model1.ModelName + " of Ethernet driver: " + model1.DriverFileName + " to ListEthernetModel", "ReadEthernetXMLFileFromLanterexMainPackage", LogLevel.Debug);
                    }
                    Collection<EthernetModel> models;
                    if (!this.mDevTypeToEthernetModelsMap.TryGetValue(model1.DeviceTypeId, out models))
                    {
                        models = new Collection<EthernetModel>();
                        this.mDevTypeToEthernetModelsMap.Add(model1.DeviceTypeId, models);
                    }
                    if (!models.Contains(model1))
                    {
                        models.Add(model1);
                    }
                    if (!this.mManfIdToEthernetModelsMap.TryGetValue(model1.ManufacturerId, out models))
                    {
                        models = new Collection<EthernetModel>();
                        this.mManfIdToEthernetModelsMap.Add(model1.ManufacturerId, models);
                    }
                    if (!models.Contains(model1))
                    {
                        models.Add(model1);
                    }
                    Dictionary<int, Collection<EthernetModel>> dictionary1;
                    if (!this.mManfAndTypeEthernetModelMapMap.TryGetValue(model1.ManufacturerId, out dictionary1))
                    {
                        dictionary1 = new Dictionary<int, Collection<EthernetModel>>();
                        this.mManfAndTypeEthernetModelMapMap.Add(model1.ManufacturerId, dictionary1);
                    }
                    if (!dictionary1.TryGetValue(model1.DeviceTypeId, out models))
                    {
                        models = new Collection<EthernetModel>();
                        dictionary1.Add(model1.DeviceTypeId, models);
                    }
                    if (!models.Contains(model1))
                    {
                        models.Add(model1);
                    }
                    Collection<EthernetDriver> drivers;
                    if (!this.mModelIdAndEthernetDriverMap.TryGetValue(model1.ModelId, out drivers))
                    {
                        drivers = new Collection<EthernetDriver>();
                        this.mModelIdAndEthernetDriverMap.Add(model1.ModelId, drivers);
                    }
                    if (!drivers.Contains(driver1))
                    {
                        drivers.Add(driver1);
                    }
                }
                // True once any model element has been processed, even if all its drivers were
                // skipped.
                flag1 = true;
            }
            reader1.Close();
            return flag1;
        }
    }
}
