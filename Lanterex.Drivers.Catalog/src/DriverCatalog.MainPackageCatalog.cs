/*
 * Reads two XML driver catalogs from a package, one for MLL drivers and one for serial drivers,
 * and loads them into the catalog's shared lists and lookup maps. Each method loads its stream
 * into the shared xmlDocSerialXML and walks every model element. For each model it resolves the
 * ids, builds baud, port and pass-through settings, then turns each driver element into a model
 * plus driver pair. Each pair is registered by driver name, device type, manufacturer,
 * manufacturer and device type together, and model id. Timestamps come from mDriverFileInfoMap, so
 * that map must be filled before these run, or local-directory drivers are dropped and the rest
 * get timestamp -1.
 */
namespace Lanterex.Drivers.Catalog
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.IO;
    using System.IO.Ports;
    using System.Xml;

    /// <summary>
    /// This class encapsulates what's in DriverCatalog
    /// All the drivers and models are stored in this class.
    /// </summary>
    public partial class DriverCatalog
    {
        /// <summary>
        /// This method reads the XML file from Lanterex Main Package.
        /// </summary>
        /// <param name="input">MLL XML File input stream.</param>
        /// <returns>Returns true if the requested read operation was successful; otherwise, false.</returns>
        private bool ReadMLLXMLFileFromLanterexMainPackage(Stream input)
        {
            // Stays false unless at least one model element is processed; a well-formed document
            // with no model elements also returns false.
            bool retVal = false;

            // The reader wraps the caller's stream, and the document below is loaded through it.
            XmlTextReader xmlTextReaderSerialXML = new XmlTextReader(input);

            if (xmlTextReaderSerialXML == null)
            {
                return retVal;
            }

            // With no resolver, external DTDs or entities referenced by the XML are not fetched,
            // so the result depends only on the stream's own content.
            xmlTextReaderSerialXML.XmlResolver = null;

            try
            {
                // Loading replaces whatever xmlDocSerialXML held before, because the same document
                // field is reused by both readers in this file.
                xmlDocSerialXML.Load((XmlReader)xmlTextReaderSerialXML);
            }
            catch (System.Exception exc)
            {
                // A malformed document ends the read here: the reader is closed, the parser's
                // message is traced at Error level, and false is returned before any list or map
                // is changed.
                xmlTextReaderSerialXML.Close();
                dataTracerForm.ShowTraceData(" " + exc.Message, "ReadMLLXMLFileFromLanterexMainPackage", LogLevel.Error);
                return retVal;
            }

            // The search covers the whole document, so model elements at any depth are taken in
            // document order.
            XmlNodeList xmlNodeListModel = xmlDocSerialXML.GetElementsByTagName("model");

            if (xmlNodeListModel == null)
            {
                xmlTextReaderSerialXML.Close();
                return retVal;
            }

            foreach (XmlElement element in xmlNodeListModel)
            {
                // Both lookups return all descendants of this model, not only direct children.
                // Bitrate elements are not tied to any one port_config, and every port setting of
                // this model later receives the same baud collection.
                XmlNodeList nodelistPortConfig = element.GetElementsByTagName("port_config");

                XmlNodeList nodelistBitRate = element.GetElementsByTagName("bitrate");

                // The attribute names come from the m_ fields. GetAttribute returns an empty
                // string for a missing attribute, which is what the Length checks below test for.
                string modelName = element.GetAttribute(this.m_model_name);
                string manufacturerName = element.GetAttribute(this.m_mfg_name);
                string devicetypeName = element.GetAttribute(this.m_dev_type_name);

                string modelIdString = element.GetAttribute(this.m_model_id);
                // The id stays -1 when the attribute is absent. A present value must be an integer
                // string: Convert.ToInt32 throws FormatException on a value like "12a", and
                // nothing in this method catches it.
                int modelId = -1;

                if (modelIdString.Length > 0)
                {
                    modelId = Convert.ToInt32(modelIdString);
                }

                // GetValidModelId receives the names and the parsed id, which may be -1. Its
                // result is the id used for the model and for the model-id map below.
                modelId = this.GetValidModelId(manufacturerName, modelName, modelId);

                string manufacturerIdString = element.GetAttribute(this.m_mfg_id);
                int manufacturerId = -1;

                if (manufacturerIdString.Length > 0)
                {
                    manufacturerId = Convert.ToInt32(manufacturerIdString);
                }

                // The manufacturer id, possibly -1 from a missing attribute, is passed through
                // GetValidManufacturerId. The returned value keys the manufacturer maps and the
                // cross-links.
                manufacturerId = this.GetValidManufacturerId(manufacturerName, manufacturerId);

                string devicetypeIdString = element.GetAttribute(this.m_dev_type_id);
                int devicetypeId = -1;

                // The manufacturer and the device type are linked to each other only when the
                // device type id attribute is present. Without it, devicetypeId stays -1 and the
                // model is indexed under device type -1.
                if (devicetypeIdString.Length > 0)
                {
                    devicetypeId = Convert.ToInt32(devicetypeIdString);

                    // FindItemIndex gives a negative index when the id is not in the list; that
                    // side of the link is then skipped while the other may still be recorded.
                    int index = this.FindItemIndex(this.listMLLManufacturer, manufacturerId);

                    if (index >= 0)
                    {
                        this.listMLLManufacturer[index].AddDevicetypeID(devicetypeId);
                    }

                    index = this.FindItemIndex(this.listMLLDeviceType, devicetypeId);

                    if (index >= 0)
                    {
                        this.listMLLDeviceType[index].AddManufacturerID(manufacturerId);
                    }
                }

                string pwrUp = element.GetAttribute(this.m_pwr_up);

                if (pwrUp.Length > 0 && Char.IsDigit(pwrUp[0]))
                {
                    try
                    {
                        Convert.ToInt32(pwrUp);
                    }
                    catch (Exception exc)
                    {

                    }
                }

                string pwrDown = element.GetAttribute(this.m_pwr_down);

                if (pwrDown.Length > 0 && Char.IsDigit(pwrDown[0]))
                {
                    try
                    {
                        Convert.ToInt32(pwrDown);
                    }
                    catch
                    {
                    }
                }

                // A new collection is created per model element, so baud rates never leak between
                // models.
                BaudRateCollection baudRateCollection = new BaudRateCollection();

                foreach (XmlElement bitRateElement in nodelistBitRate)
                {
                    // The bitrate attribute on a bitrate element is used, and it defaults to 9600
                    // when missing or empty. It is prefixed to form a member name, e.g. "19200"
                    // becomes "Baud19200". Enum.Parse here is case-sensitive.
                    string baud = bitRateElement.GetAttribute("bitrate");

                    if (baud.Length == 0)
                    {
                        baud = "9600";
                    }

                    baud = "Baud" + baud;

                    BaudRate baudRate = new BaudRate();

                    try
                    {
                        baudRate.BitRate = (Baud)Enum.Parse(typeof(Baud), baud);
                    }
                    catch (ArgumentException)
                    {
                        // An unknown member name such as "Baud12345" throws ArgumentException and
                        // falls back to 9600.
                        baudRate.BitRate = Baud.Baud9600;
                    }

                    string isDefault = bitRateElement.GetAttribute("default");

                    try
                    {
                        // Convert.ToBoolean of an integer is true for any nonzero value and false
                        // for 0. If the conversion throws, the rate is marked default instead.
                        baudRate.IsDefault = Convert.ToBoolean(Utility.TryParseInt(isDefault));
                    }
                    catch (Exception)
                    {
                        baudRate.IsDefault = true;
                    }

                    baudRateCollection.Add(baudRate);
                }

                // One port settings collection and one pass-through object serve the whole model.
                // passThruSettings is overwritten by each port_config, so the last one wins:
                // timeouts 1 then 5 leave Timeout at 5.
                var portSettingsCollection = new SerialPortSettingsCollection();

                var passThruSettings = new PassThruSettings();

                foreach (XmlElement portConfigElement in nodelistPortConfig)
                {
                    SerialPortSettings portSettings = new SerialPortSettings();

                    /*
                    <port_config protocol="rs232" is_default="1" hardwarehandshake="" parity="none" data_bits="8" 
                    resetmsgauto="" hmvm1="" pwr_up_msgauto="" pwr_up_delay="2" hmvm2="" resetmsg="" pwr_down_delay="0" 
                     * stop_bits="1" flow_ctrl="N/A" passthru_delim_value="0" passthru_timeout="1" passthru_delim_type="none" />
                    */

                    string protocol = portConfigElement.GetAttribute("protocol");

                    string dataBits = portConfigElement.GetAttribute("data_bits");

                    string stopBits = portConfigElement.GetAttribute("stop_bits");

                    string parity = portConfigElement.GetAttribute("parity");

                    string flowCtrl = portConfigElement.GetAttribute("flow_ctrl");

                    string isDefault = portConfigElement.GetAttribute("is_default");

                    //Get properties for passThru.
                    string passThruTimeout = portConfigElement.GetAttribute("passthru_timeout");
                    string passThruDelimiterType = portConfigElement.GetAttribute("passthru_delim_type");
                    string passThruDelimiterValue = portConfigElement.GetAttribute("passthru_delim_value");

                    passThruSettings.Timeout = Utility.TryParseInt(passThruTimeout);

                    // Lowercasing makes "Char" and "CHAR" match the cases. "char", "character" and
                    // "2" select Character, "length" and "1" select Length, and anything else,
                    // including an empty attribute, selects None.
                    passThruDelimiterType = passThruDelimiterType.ToLower();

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
                        case "n/a":
                        case "0":
                        case "none":
                        default:
                            passThruSettings.DelimiterType = PassThruDelimiter.None;
                            break;
                    }

                    // "n/a" or "n\a" gives 0. Otherwise Byte.TryParse reads a decimal 0–255 and
                    // leaves 0 on failure: "13" gives 13, while "256" and "" give 0.
                    passThruDelimiterValue = passThruDelimiterValue.ToLower();

                    if (passThruDelimiterValue == "n/a" || passThruDelimiterValue == "n\\a")
                    {
                        passThruSettings.DelimiterValue = 0;
                    }
                    else
                    {
                        byte tryDelimiter;
                        Byte.TryParse(passThruDelimiterValue, out tryDelimiter);
                        passThruSettings.DelimiterValue = tryDelimiter;
                    }

                    // Hyphens are removed and the name lowercased before a case-insensitive parse,
                    // so "RS-232" becomes "rs232" and matches RS232. An empty or unknown protocol
                    // falls back to RS232.
                    protocol = protocol.Replace("-", "");

                    protocol = protocol.ToLower();

                    try
                    {
                        portSettings.SerialPortType = (SerialInterfaceType)Enum.Parse(typeof(SerialInterfaceType), protocol, true);
                    }
                    catch (ArgumentException)
                    {
                        portSettings.SerialPortType = SerialInterfaceType.RS232;
                    }

                    // If the DataBits setter rejects the parsed value with
                    // ArgumentOutOfRangeException, the port uses 8. Other exceptions are not
                    // caught here.
                    int dBits = Utility.TryParseInt(dataBits);

                    try
                    {
                        portSettings.DataBits = dBits;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        portSettings.DataBits = 8;
                    }

                    // The same pattern applies to stop bits, with a fallback of 1 when the setter
                    // throws ArgumentOutOfRangeException.
                    int sBits = Utility.TryParseInt(stopBits);

                    try
                    {
                        portSettings.StopBits = sBits;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        portSettings.StopBits = 1;
                    }

                    try
                    {
                        // Names of System.IO.Ports.Parity are matched ignoring case, e.g. "none",
                        // "even" or "odd". An empty or unknown value throws and is caught, giving
                        // Parity.None.
                        portSettings.Parity = (Parity)Enum.Parse(typeof(Parity), parity, true);
                    }
                    catch (Exception)
                    {
                        portSettings.Parity = Parity.None;
                    }

                    try
                    {
                        // "N/A" in any case means no flow control. Any other text is parsed as a
                        // FlowControlSetting name ignoring case, and a failed parse also gives
                        // None.
                        if (flowCtrl.Equals("N/A", StringComparison.InvariantCultureIgnoreCase))
                        {
                            portSettings.FlowControl = FlowControlSetting.None;
                        }
                        else
                        {
                            portSettings.FlowControl = (FlowControlSetting)Enum.Parse(typeof(FlowControlSetting), flowCtrl, true);
                        }
                    }
                    catch
                    {
                        portSettings.FlowControl = FlowControlSetting.None;
                    }

                    // A nonzero is_default marks this port configuration as the default; 0 does
                    // not.
                    portSettings.IsDefault = Convert.ToBoolean(Utility.TryParseInt(isDefault));

                    // Every port setting of this model gets the same collection instance, so a
                    // change to one setting's BaudRates shows in all of them.
                    portSettings.BaudRates = baudRateCollection;

                    portSettingsCollection.Add(portSettings);
                }

                // Each driver element yields its own model and driver object. They share the ids
                // and the port and pass-through objects built above for this model element.
                XmlNodeList nodelistDriver = element.GetElementsByTagName("driver");

                foreach (XmlElement driverElement in nodelistDriver)
                {
                    string driverName = driverElement.GetAttribute(this.m_driver_name);

                    // Trimming and lowercasing give one canonical key, so " Abc " and "abc" reach
                    // the same file-info entry and the same driver-name map entry.
                    driverName = driverName.Trim();
                    driverName = driverName.ToLower();

                    int driverVersion = -1;
                    int driverMinorVersion = -1;
                    // Versions default to -1 and the location defaults to the package when the
                    // attributes are absent. Present values must be integer strings, or
                    // Convert.ToInt32 throws.
                    int driverLocation = (int)DriverFileLocation.DRIVERFILELOCATION_PKG;

                    string tempAttr = driverElement.GetAttribute(this.m_driver_version);
                    if (tempAttr.Length > 0)
                    {
                        driverVersion = Convert.ToInt32(tempAttr);
                    }

                    tempAttr = driverElement.GetAttribute(this.m_driver_minor_version);
                    if (tempAttr.Length > 0)
                    {
                        driverMinorVersion = Convert.ToInt32(tempAttr);
                    }

                    tempAttr = driverElement.GetAttribute(this.m_driver_location);
                    if (tempAttr.Length > 0)
                    {
                        driverLocation = Convert.ToInt32(tempAttr);
                    }

                    bool HelpAvailable = false;
                    long driverFileTimeStamp = -1;
                    DriverFileInfo driverFileInfo = null;

                    // TryGetValue sets driverFileInfo to null when the name is not in the map.
                    this.mDriverFileInfoMap.TryGetValue(driverName, out driverFileInfo);


                    // With file info, the driver gets the file's timestamp. Without it, the
                    // timestamp stays -1, except that a driver located in the local directory is
                    // skipped entirely and adds no model, driver or map entry.
                    if (driverFileInfo != null)
                    {
                        driverFileTimeStamp = driverFileInfo.TimeStamp;
                        long driverFileSize = driverFileInfo.FileSize;
                    }
                    else if (driverLocation == (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR)
                    {
                        continue;
                    }

                    MLLDriverDescriptor driverDescriptor = new MLLDriverDescriptor();
                    // Each driver element creates its own model object, even when several driver
                    // elements sit under one model element.
                    MLLModel model = new MLLModel(modelId, modelName, manufacturerId, manufacturerName, devicetypeId, devicetypeName, driverName, driverVersion);
                    model.PortSettings = portSettingsCollection;
                    model.PassThruSettings = passThruSettings;
                    driverDescriptor.Models.Add(model);

                    MLLDriver driver = new MLLDriver();
                    driver.DateTimeModified = driverFileTimeStamp;
                    driver.DriverFileName = driverName;
                    driver.DriverLocation = driverLocation;
                    driver.DriverMinorVersion = driverMinorVersion;
                    // The status is copied from the freshly built descriptor.
                    driver.DriverStatus = driverDescriptor.DriverStatus;
                    driver.DriverType = driverTypes.DRIVERTYPE_MLL;
                    driver.DriverVersion = driverVersion;
                    driver.HelpAvailable = HelpAvailable;
                    driver.DriverDescriptor = driverDescriptor;
                    driver.DriverPdfDataFile = null;

                    // Only the driver list and the name map are updated under
                    // listSerialDriverLock, the same lock the serial reader uses. The model lists
                    // and index maps after the lock are updated outside it.
                    lock (listSerialDriverLock)
                    {
                        // Names are joined for the trace message, e.g. "A, B, ", and the trailing
                        // ", " is cut off below to give "A, B".
                        string modelList = "";
                        foreach (Model m in driver.DriverDescriptor.Models)
                        {
                            modelList = modelList + m.ModelName + ", ";
                        }
                        // Contains returns an index, and a negative value means no equal driver is
                        // listed yet. Either way a Debug trace records the outcome.
                        if (listMLLDriver.Contains(driver) < 0)
                        {  // add only unique MLL driver
                            listMLLDriver.Add(driver);
                            if (modelList.Length == 0)
                            {
                                dataTracerForm.ShowTraceData(" Add MLL Driver: " + driver.DriverFileName + " Number of Models: 0", "ReadMLLXMLFileFromLanterexMainPackage", LogLevel.Debug);
                            }
                            else
                            {
                                modelList = modelList.Remove(modelList.Length - 2);
                                dataTracerForm.ShowTraceData(" Add MLL Driver: " + driver.DriverFileName + " Driver Models: " + modelList, "ReadMLLXMLFileFromLanterexMainPackage", LogLevel.Debug);
                            }
                        }
                        else
                        {
                            dataTracerForm.ShowTraceData(" MLL Driver: " + driver.DriverFileName + " Driver Models: " + modelList + ", is already exist in listSerialDriver", "ReadMLLXMLFileFromLanterexMainPackage", LogLevel.Debug);
                        }

                        MLLDriver mdriver = driver;
                        // The name map keeps the first driver registered under a lowercased file
                        // name, and later drivers with that name do not replace it. TryGetValue
                        // overwrites mdriver, so its initial value is not used.
                        if (!this.mDrivernameToMLLDriverMap.TryGetValue(mdriver.DriverFileName.ToLower(), out mdriver))
                        {
                            this.mDrivernameToMLLDriverMap.Add(driver.DriverFileName.ToLower(), driver);
                        }
                    }


                    // The duplicate check relies on Contains and the model's equality.
                    bool exist = listMLLModel.Contains(model);

                    if (!exist)
                    {  // add only unique model
                        listMLLModel.Add(model);
                        dataTracerForm.ShowTraceData("\tAdd model: " + model.ModelName + " of MLL driver: " + model.DriverFileName + " to ListMLLModel", "ReadMLLXMLFileFromLanterexMainPackage", LogLevel.Debug);
                    }// End of adding unique MLL model to listMLLModel

                    // Device type index: a bucket is created on the first model with that id, and
                    // a model is added to its bucket only once.
                    Collection<MLLModel> lModel;
                    if (!this.mDevTypeToMLLModelsMap.TryGetValue(model.DeviceTypeId, out lModel))
                    {
                        lModel = new Collection<MLLModel>();
                        this.mDevTypeToMLLModelsMap.Add(model.DeviceTypeId, lModel);
                    }
                    if (!lModel.Contains(model))
                    {
                        lModel.Add(model);
                    }

                    // The manufacturer index fills the same way; lModel is reused, now pointing at
                    // the manufacturer's bucket.
                    if (!this.mManfIdToMLLModelsMap.TryGetValue(model.ManufacturerId, out lModel))
                    {
                        lModel = new Collection<MLLModel>();
                        this.mManfIdToMLLModelsMap.Add(model.ManufacturerId, lModel);
                    }
                    if (!lModel.Contains(model))
                    {
                        lModel.Add(model);
                    }


                    // Two-level index, first by manufacturer id then by device type id. A model
                    // with manufacturer 7 and device type 3 lands in the bucket at [7][3], with
                    // both levels created on demand.
                    Dictionary<int, Collection<MLLModel>> dManfMLLModel;
                    if (!this.mManfAndTypeMLLModelMapMap.TryGetValue(model.ManufacturerId, out dManfMLLModel))
                    {
                        dManfMLLModel = new Dictionary<int, Collection<MLLModel>>();
                        this.mManfAndTypeMLLModelMapMap.Add(model.ManufacturerId, dManfMLLModel);
                    }
                    if (!dManfMLLModel.TryGetValue(model.DeviceTypeId, out lModel))
                    {
                        lModel = new Collection<MLLModel>();
                        dManfMLLModel.Add(model.DeviceTypeId, lModel);
                    }

                    if (!lModel.Contains(model))
                    {
                        lModel.Add(model);
                    }

                    // Maps model id to every distinct driver found for it, so a model listed under
                    // several driver elements gathers all of them.
                    Collection<MLLDriver> ld;
                    if (!this.mModelIdAndMLLDriverMap.TryGetValue(model.ModelId, out ld))
                    {
                        ld = new Collection<MLLDriver>();
                        this.mModelIdAndMLLDriverMap.Add(model.ModelId, ld);
                    }
                    if (!ld.Contains(driver))
                    {
                        ld.Add(driver);
                    }
                }

                // Set after each model element whether or not any driver was registered for it, so
                // one model element whose drivers were all skipped still yields true.
                retVal = true;
            }

            // Closed only on this path and the load-failure path. A FormatException thrown by the
            // integer conversions above leaves the method without reaching here.
            xmlTextReaderSerialXML.Close();

            return retVal;
        }

        private bool ReadSerialXMLFileFromLanterexMainPackage(Stream input)
        {
            // Follows the same steps as the MLL reader, but fills the serial lists and maps, keeps
            // the power-up and power-down values, and reads the version attributes of each driver
            // element.
            bool retVal = false;

            XmlTextReader xmlTextReaderSerialXML = new XmlTextReader(input);

            if (xmlTextReaderSerialXML == null)
            {
                return retVal;
            }

            xmlTextReaderSerialXML.XmlResolver = null;

            try
            {
                // Reuses the same document field as the MLL reader, so the serial read replaces
                // the previously loaded MLL document.
                xmlDocSerialXML.Load((XmlReader)xmlTextReaderSerialXML);
            }
            catch (System.Exception exc)
            {
                xmlTextReaderSerialXML.Close();
                dataTracerForm.ShowTraceData(" " + exc.Message, "ReadSerialXMLFileFromLanterexMainPackage", LogLevel.Error);
                return retVal;
            }

            XmlNodeList xmlNodeListModel = xmlDocSerialXML.GetElementsByTagName("model");

            if (xmlNodeListModel == null)
            {
                xmlTextReaderSerialXML.Close();
                return retVal;
            }

            foreach (XmlElement element in xmlNodeListModel)
            {
                XmlNodeList nodelistPortConfig = element.GetElementsByTagName("port_config");

                XmlNodeList nodelistBitRate = element.GetElementsByTagName("bitrate");

                string modelName = element.GetAttribute(this.m_model_name);
                string manufacturerName = element.GetAttribute(this.m_mfg_name);
                string devicetypeName = element.GetAttribute(this.m_dev_type_name);

                string modelIdString = element.GetAttribute(this.m_model_id);
                int modelId = -1;

                if (modelIdString.Length > 0)
                {
                    modelId = Convert.ToInt32(modelIdString);
                }

                modelId = this.GetValidModelId(manufacturerName, modelName, modelId);

                string manufacturerIdString = element.GetAttribute(this.m_mfg_id);
                int manufacturerId = -1;

                if (manufacturerIdString.Length > 0)
                {
                    manufacturerId = Convert.ToInt32(manufacturerIdString);
                }

                manufacturerId = this.GetValidManufacturerId(manufacturerName, manufacturerId);

                string devicetypeIdString = element.GetAttribute(this.m_dev_type_id);
                int devicetypeId = -1;

                if (devicetypeIdString.Length > 0)
                {
                    devicetypeId = Convert.ToInt32(devicetypeIdString);

                    // Cross-links go into the serial manufacturer and device type lists, and only
                    // when the device type id attribute is present.
                    int index = this.FindItemIndex(this.listSerialManufacturer, manufacturerId);

                    if (index >= 0)
                    {
                        this.listSerialManufacturer[index].AddDevicetypeID(devicetypeId);
                    }

                    index = this.FindItemIndex(this.listSerialDeviceType, devicetypeId);

                    if (index >= 0)
                    {
                        this.listSerialDeviceType[index].AddManufacturerID(manufacturerId);
                    }
                }

                string pwrUp = element.GetAttribute(this.m_pwr_up);

                // The value stays -1 unless the attribute starts with a digit and parses fully:
                // "2" gives 2, "N/A" gives -1, and "5s" passes the digit test but throws in
                // Convert and ends as -1.
                int pwerUpVal = -1;

                if (pwrUp.Length > 0 && Char.IsDigit(pwrUp[0]))
                {
                    try
                    {
                        pwerUpVal = Convert.ToInt32(pwrUp);
                    }
                    catch (Exception exc)
                    {
                        pwerUpVal = -1;
                    }
                }

                string pwrDown = element.GetAttribute(this.m_pwr_down);

                // Power-down follows the same rule. Both values are passed to the SerialModel
                // constructor below.
                int pwerDownVal = -1;

                if (pwrDown.Length > 0 && Char.IsDigit(pwrDown[0]))
                {
                    try
                    {
                        pwerDownVal = Convert.ToInt32(pwrDown);
                    }
                    catch
                    {
                        pwerDownVal = -1;
                    }
                }


                BaudRateCollection baudRateCollection = new BaudRateCollection();

                string isDefault;

                // A new BaudRate is built per bitrate element, so each element contributes one
                // entry even when it carries neither recognised attribute.
                foreach (XmlElement bitRateElement in nodelistBitRate)
                {
                    var baudRate = new BaudRate();
                    // Only the "baud" and "default" attributes are read; other attribute names are
                    // ignored. A missing attribute leaves that BaudRate property at its initial
                    // value.
                    foreach (XmlAttribute item in bitRateElement.Attributes)
                    {
                        switch (item.Name)
                        {
                            case "baud":
                                try
                                {
                                    if (!string.IsNullOrEmpty(item.Value))
                                    {                                        
                                        // Unlike the MLL reader, no "Baud" prefix is added, so the
                                        // value must be a Baud member name in exact case or a
                                        // numeric string. Enum.Parse accepts a numeric string and
                                        // returns that underlying value even if no member has it.
                                        // Any failure gives 9600.
                                        baudRate.BitRate = (Baud)Enum.Parse(typeof(Baud), item.Value);
                                    }
                                    else
                                    {
                                        baudRate.BitRate = Baud.Baud9600;
                                    }
                                }
                                catch (Exception exc)
                                {
                                    baudRate.BitRate = Baud.Baud9600;
                                }
                                break;
                            case "default":
                                try
                                {
                                    if (!string.IsNullOrEmpty(item.Value))
                                    {
                                        // A nonzero integer means default and 0 means not default.
                                        // An empty value or a failed conversion marks the rate as
                                        // default.
                                        baudRate.IsDefault = Convert.ToBoolean(Utility.TryParseInt(item.Value));
                                    }
                                    else 
                                    {
                                        baudRate.IsDefault = true;
                                    }
                                }
                                catch (Exception exc)
                                {
                                    baudRate.IsDefault = true;
                                }
                                break;
                            default:
                                break;
                        }                                                
                    }
                    baudRateCollection.Add(baudRate);                    
                }

                var portSettingsCollection = new SerialPortSettingsCollection();
                // As in the MLL reader, all port_config elements of the model share one collection
                // and one pass-through object, so their last pass-through values win.
                var passThruSettings = new PassThruSettings();
                foreach (XmlElement portConfigElement in nodelistPortConfig)
                {
                    SerialPortSettings portSettings = new SerialPortSettings();

                    /*
                    <port_config protocol="rs232" is_default="1" hardwarehandshake="" parity="none" data_bits="8" 
                    resetmsgauto="" hmvm1="" pwr_up_msgauto="" pwr_up_delay="2" hmvm2="" resetmsg="" pwr_down_delay="0" 
                     * stop_bits="1" flow_ctrl="N/A" passthru_delim_value="0" passthru_timeout="1" passthru_delim_type="none" />
                    */

                    string protocol = portConfigElement.GetAttribute("protocol");

                    string dataBits = portConfigElement.GetAttribute("data_bits");

                    string stopBits = portConfigElement.GetAttribute("stop_bits");

                    string parity = portConfigElement.GetAttribute("parity");

                    string flowCtrl = portConfigElement.GetAttribute("flow_ctrl");

                    //Get properties for passThru.
                    string passThruTimeout = portConfigElement.GetAttribute("passthru_timeout");
                    string passThruDelimiterType = portConfigElement.GetAttribute("passthru_delim_type");
                    string passThruDelimiterValue = portConfigElement.GetAttribute("passthru_delim_value");

                    passThruSettings.Timeout = Utility.TryParseInt(passThruTimeout);

                    // Case-insensitive mapping: "char", "character" or "2" select Character,
                    // "length" or "1" select Length, and everything else selects None.
                    passThruDelimiterType = passThruDelimiterType.ToLower();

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
                        case "n/a":
                        case "0":
                        case "none":
                        default:
                            passThruSettings.DelimiterType = PassThruDelimiter.None;
                            break;
                    }

                    // "n/a" or "n\a" gives 0. Otherwise a decimal byte is parsed, and an
                    // out-of-range or non-numeric value leaves 0.
                    passThruDelimiterValue = passThruDelimiterValue.ToLower();

                    if (passThruDelimiterValue == "n/a" || passThruDelimiterValue == "n\\a")
                    {
                        passThruSettings.DelimiterValue = 0;
                    }
                    else
                    {
                        byte result;
                        Byte.TryParse(passThruDelimiterValue, out result);
                        passThruSettings.DelimiterValue = result;
                    }

                    // Removing hyphens and lowercasing let "RS-232" match RS232. An unmatched
                    // protocol falls back to RS232.
                    protocol = protocol.Replace("-", "");

                    protocol = protocol.ToLower();

                    try
                    {
                        portSettings.SerialPortType = (SerialInterfaceType)Enum.Parse(typeof(SerialInterfaceType), protocol, true);
                    }
                    catch (ArgumentException)
                    {
                        portSettings.SerialPortType = SerialInterfaceType.RS232;
                    }

                    // Rejected data bits fall back to 8 and rejected stop bits to 1, but only when
                    // the setter throws ArgumentOutOfRangeException.
                    int dBits = Utility.TryParseInt(dataBits);

                    try
                    {
                        portSettings.DataBits = dBits;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        portSettings.DataBits = 8;
                    }

                    int sBits = Utility.TryParseInt(stopBits);

                    try
                    {
                        portSettings.StopBits = sBits;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        portSettings.StopBits = 1;
                    }

                    try
                    {
                        // Parity names are matched ignoring case, and any failure gives
                        // Parity.None.
                        portSettings.Parity = (Parity)Enum.Parse(typeof(Parity), parity, true);
                    }
                    catch (Exception)
                    {
                        portSettings.Parity = Parity.None;
                    }

                    try
                    {
                        // "N/A" in any case, or a name that fails to parse, gives
                        // FlowControlSetting.None.
                        if (flowCtrl.Equals("N/A", StringComparison.InvariantCultureIgnoreCase))
                        {
                            portSettings.FlowControl = FlowControlSetting.None;
                        }
                        else
                        {
                            portSettings.FlowControl = (FlowControlSetting)Enum.Parse(typeof(FlowControlSetting), flowCtrl, true);
                        }
                    }
                    catch
                    {
                        portSettings.FlowControl = FlowControlSetting.None;
                    }
                    // isDefault is declared outside the loops but is read fresh for each
                    // port_config. A nonzero value marks that configuration as the default.
                    isDefault = portConfigElement.GetAttribute("is_default");
                    portSettings.IsDefault = Convert.ToBoolean(Utility.TryParseInt(isDefault));
                    
                    if (baudRateCollection != null )
                    {
                        // Every port setting of the model receives the same baud collection
                        // instance.
                        portSettings.BaudRates = baudRateCollection;
                    }
                    portSettingsCollection.Add(portSettings);
                }

                XmlNodeList nodelistDriver = element.GetElementsByTagName("driver");

                foreach (XmlElement driverElement in nodelistDriver)
                {
                    string driverName = driverElement.GetAttribute(this.m_driver_name);

                    // The name is lowercased and trimmed so it matches the keys used in
                    // mDriverFileInfoMap and in the serial driver-name map.
                    driverName = driverName.Trim();
                    driverName = driverName.ToLower();

                    int driverVersion = -1;
                    int driverMinorVersion = -1;
                    int driverLocation = (int)DriverFileLocation.DRIVERFILELOCATION_PKG;

                    string tempAttr = driverElement.GetAttribute(this.m_driver_version);
                    if (tempAttr.Length > 0)
                    {
                        driverVersion = Convert.ToInt32(tempAttr);
                    }

                    tempAttr = driverElement.GetAttribute(this.m_driver_minor_version);
                    if (tempAttr.Length > 0)
                    {
                        driverMinorVersion = Convert.ToInt32(tempAttr);
                    }

                    tempAttr = driverElement.GetAttribute(this.m_driver_location);
                    if (tempAttr.Length > 0)
                    {
                        driverLocation = Convert.ToInt32(tempAttr);
                    }

                    bool HelpAvailable = false;
                    long driverFileTimeStamp = -1;
                    // The size defaults to 0 and the timestamp to -1 when the driver has no file
                    // info; both are passed to the driver constructor.
                    long driverFileSize = 0;
                    DriverFileInfo driverFileInfo = null;

                    this.mDriverFileInfoMap.TryGetValue(driverName, out driverFileInfo);


                    // As in the MLL reader, a driver located in the local directory without file
                    // info is skipped. Package drivers without file info are still registered.
                    if (driverFileInfo != null)
                    {
                        driverFileTimeStamp = driverFileInfo.TimeStamp;
                        driverFileSize = driverFileInfo.FileSize;
                    }
                    else if (driverLocation == (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR)
                    {
                        continue;
                    }

                    SerialDriverDescriptor driverDescriptor = new SerialDriverDescriptor();

                    // The power values parsed above, possibly -1, are stored on this serial model
                    // together with the ids and the driver name and version.
                    SerialModel model = new SerialModel(modelId, modelName, manufacturerId, manufacturerName, devicetypeId, devicetypeName, pwerUpVal, pwerDownVal, driverName, driverVersion);

                    Version tempVer = null;
                    // The version attribute names come from fields. Version.TryParse needs at
                    // least major.minor, so "1.2" parses but "1" does not, and a failed parse
                    // leaves that descriptor property unset.
                    if (driverElement.HasAttribute(schema_version))
                    {
                        if (Version.TryParse(driverElement.GetAttribute(schema_version), out tempVer))
                        {
                            driverDescriptor.SchemaVersion = tempVer;
                        }
                    }
                    if (driverElement.HasAttribute(min_library_version))
                    {
                        if (Version.TryParse(driverElement.GetAttribute(min_library_version), out tempVer))
                        {
                            driverDescriptor.MinLibraryVersion = tempVer;
                        }
                    }
                    // tempVer is reset between checks. Only a successful TryParse writes to the
                    // descriptor, and it overwrites tempVer in any case.
                    tempVer = null;
                    if (driverElement.HasAttribute(min_compiler_version))
                    {
                        if (Version.TryParse(driverElement.GetAttribute(min_compiler_version), out tempVer))
                        {
                            driverDescriptor.MinCompilerVersion = tempVer;
                        }
                    }
                    tempVer = null;
                    if (driverElement.HasAttribute(min_gcpro_version))
                    {
                        if (Version.TryParse(driverElement.GetAttribute(min_gcpro_version), out tempVer))
                        {
                            driverDescriptor.MinGCProVersion = tempVer;
                        }
                    }
                    // Boolean.TryParse accepts "true" or "false" in any case; "1" or "yes" fail
                    // and give false. A missing attribute leaves the descriptor's own value.
                    if (driverElement.HasAttribute(is_userdriver))
                    {
                        bool tempBoolVal = false;
                        Boolean.TryParse(driverElement.GetAttribute(is_userdriver), out tempBoolVal);
                        driverDescriptor.IsUserDriver = tempBoolVal;
                    }

                    model.PortSettings = portSettingsCollection;
                    model.PassThruSettings = passThruSettings;

                    driverDescriptor.Models.Add(model);

                    // The driver is built with the type, name, versions, location, status, help
                    // flag, descriptor, timestamp and size. Empty strings and a null stream fill
                    // the remaining slots.
                    SerialDriver driver = new SerialDriver(driverTypes.DRIVERTYPE_SERIAL, driverName, driverVersion, driverMinorVersion, driverLocation, driverDescriptor.DriverStatus, HelpAvailable,
                        "", driverDescriptor, "", (MemoryStream)null, driverFileTimeStamp, driverFileSize);


                    
                    // The serial driver list and name map are updated under the shared lock, and
                    // the model list and index maps after it are updated outside the lock.
                    lock (listSerialDriverLock)
                    {
                        // Model names are joined for the trace, e.g. "A, B, ", and the trailing
                        // separator is removed before logging.
                        string modelList = "";
                        foreach (Model m in driver.DriverDescriptor.Models)
                        {
                            modelList = modelList + m.ModelName + ", ";
                        }
                        // A negative index from Contains means no equal driver is listed, and only
                        // then is this one added.
                        if (listSerialDriver.Contains(driver) < 0)
                        {  // add only unique serial driver
                            listSerialDriver.Add(driver);
                            if (modelList.Length == 0)
                            {
                                dataTracerForm.ShowTraceData(" Add Serial Driver: " + driver.DriverFileName + " Number of Models: 0", "ReadSerialXMLFileFromLanterexMainPackage", LogLevel.Debug);
                            }
                            else
                            {
                                modelList = modelList.Remove(modelList.Length - 2);
                                dataTracerForm.ShowTraceData(" Add Serial Driver: " + driver.DriverFileName + " Driver Models: " + modelList, "ReadSerialXMLFileFromLanterexMainPackage", LogLevel.Debug);
                            }
                        }
                        else
                        {
                            dataTracerForm.ShowTraceData(" Serial Driver: " + driver.DriverFileName + " Driver Models: " + modelList + ", is already exist in listSerialDriver", "ReadSerialXMLFileFromLanterexMainPackage", LogLevel.Debug);
                        }

                        SerialDriver dr = driver;
                        // The first driver under a lowercased file name stays in the map, and
                        // later drivers with the same name do not replace it.
                        if (!this.mDrivernameToSerialDriverMap.TryGetValue(dr.DriverFileName.ToLower(), out dr))
                        {
                            this.mDrivernameToSerialDriverMap.Add(driver.DriverFileName.ToLower(), driver);
                        }
                    }

                    // The duplicate check uses Contains on the serial model list, so equal models
                    // are listed only once.
                    bool exist = listSerialModel.Contains(model);

                    if (!exist)
                    {  // add only unique model
                        listSerialModel.Add(model);
                        dataTracerForm.ShowTraceData("\tAdd model: " + model.ModelName + " of serial driver: " + model.DriverFileName + " to ListSerialModel", "ReadSerialXMLFileFromLanterexMainPackage", LogLevel.Debug);
                    }// End of adding unique serial model to listSerialModel

                    // Device type index: a bucket is created on first use and each model is added
                    // once. Models without a device type attribute land under -1.
                    Collection<SerialModel> lModel;
                    if (!this.mDevTypeToSerialModelsMap.TryGetValue(model.DeviceTypeId, out lModel))
                    {
                        lModel = new Collection<SerialModel>();
                        this.mDevTypeToSerialModelsMap.Add(model.DeviceTypeId, lModel);
                    }
                    if (!lModel.Contains(model))
                    {
                        lModel.Add(model);
                    }

                    // The manufacturer index is filled the same way, reusing lModel for the
                    // manufacturer's bucket.
                    if (!this.mManfIdToSerialModelsMap.TryGetValue(model.ManufacturerId, out lModel))
                    {
                        lModel = new Collection<SerialModel>();
                        this.mManfIdToSerialModelsMap.Add(model.ManufacturerId, lModel);
                    }
                    if (!lModel.Contains(model))
                    {
                        lModel.Add(model);
                    }


                    // Two-level index, first by manufacturer id then by device type id. Both
                    // levels are created on demand, e.g. manufacturer 7 with device type 3 goes to
                    // the bucket at [7][3].
                    Dictionary<int, Collection<SerialModel>> dManfModel;
                    if (!this.mManfAndTypeSerialModelMapMap.TryGetValue(model.ManufacturerId, out dManfModel))
                    {
                        dManfModel = new Dictionary<int, Collection<SerialModel>>();
                        this.mManfAndTypeSerialModelMapMap.Add(model.ManufacturerId, dManfModel);
                    }
                    if (!dManfModel.TryGetValue(model.DeviceTypeId, out lModel))
                    {
                        lModel = new Collection<SerialModel>();
                        dManfModel.Add(model.DeviceTypeId, lModel);
                    }

                    if (!lModel.Contains(model))
                    {
                        lModel.Add(model);
                    }

                    // Maps model id to each distinct serial driver seen for it across all driver
                    // elements.
                    Collection<SerialDriver> ld;
                    if (!this.mModelIdAndSerialDriverMap.TryGetValue(model.ModelId, out ld))
                    {
                        ld = new Collection<SerialDriver>();
                        this.mModelIdAndSerialDriverMap.Add(model.ModelId, ld);
                    }
                    if (!ld.Contains(driver))
                    {
                        ld.Add(driver);
                    }
                }


                // True after any model element, even one whose drivers were all skipped.
                retVal = true;
            }

            // Reached only after every model element is processed. The load-failure path closes
            // the reader separately.
            xmlTextReaderSerialXML.Close();

            return retVal;
        }
    }
}
