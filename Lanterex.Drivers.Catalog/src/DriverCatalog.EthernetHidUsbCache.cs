/*
 * Loads catalog XML files that describe Ethernet and HID USB drivers into the shared in-memory
 * catalog of the DriverCatalog class. Each reader holds a named mutex only long enough to load its
 * file into an XmlDocument, then releases it and walks the document in a fixed order:
 * manufacturers, then device types, then models with their nested driver elements. Manufacturers
 * go into a per-transport list and into the shared listManufacturer, and each model links its
 * manufacturer and device type entries to each other by id. Each accepted driver is merged into
 * its transport's driver list and name map under listSerialDriverLock. Each model is then indexed
 * three ways: by device type, by manufacturer, and by manufacturer plus device type.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System.Xml;
using System.Threading;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using Lanterex.Drivers.Catalog.Data_Objects;

namespace Lanterex.Drivers.Catalog
{
    public partial class DriverCatalog
    {
        #region Private Functions

        // for ethernet drivers
        // read ethernet xml file and show the description to the view.
        // there are 7 types of description: Model Name, Manufacturer Name, 
        // Driver Type, Power Up, Power Down, Model ID, Model Extended Info. 
        private bool ReadEthernetXMLFile(string strXMLFile)
        {
            // Returns true once at least one model element has been processed. A missing file, a
            // load error, a non-numeric id or a document with no model elements gives false. Every
            // list and map is checked for an existing entry before adding, so a later file can add
            // models to a driver that an earlier file created.
            bool blnRetVal = false;
            XmlTextReader reader = null;

            // The mutex takes its name from ethernetxml, so any thread or process that opens the
            // same name waits on the same lock as this reader before touching the file.
            Mutex mutex = null;
            bool hasLocked = false;

            try
            {
                // OpenExisting attaches to a mutex already created under this name. When none
                // exists it throws, and the handler creates one without taking ownership, so this
                // caller still has to wait for it below like any other.
                mutex = Mutex.OpenExisting(ethernetxml);
            }
            catch (WaitHandleCannotBeOpenedException ex)
            {
                mutex = new Mutex(false, ethernetxml);
                dataTracerForm.ShowTraceData(" " + ex.Message, "ReadEthernetXMLFile", LogLevel.Error);
            }

            if (mutex == null)
            {
                return blnRetVal;
            }

            try
            {
                // The returned flag records whether ownership was gained. Every ReleaseMutex call
                // below is guarded by it, because releasing a mutex the current thread does not
                // own throws.
                hasLocked = Utility.WaitForMutex(mutex);
                reader = new XmlTextReader(strXMLFile);
                if (reader == null)
                {
                    if (hasLocked)
                    {
                        mutex.ReleaseMutex();
                    }
                    return blnRetVal;
                }
                // A null resolver keeps the reader from fetching external entities or DTDs named
                // in the file, so loading depends only on the file's own content.
                reader.XmlResolver = null;

                XmlDocument doc = new XmlDocument();
                try
                {
                    // The mutex covers only reading the file. It is released as soon as the
                    // document is in memory, so the long parsing loops below do not block other
                    // readers of the same file.
                    doc.Load(reader);
                    reader.Close();
                    if (hasLocked)
                    {
                        mutex.ReleaseMutex();
                    }
                }
                catch (System.Exception ex)
                {
                    // A malformed or unreadable file is traced as an error, and the reader is
                    // closed and the mutex released before returning false; nothing has been added
                    // to the catalog at this point.
                    dataTracerForm.ShowTraceData(" " + ex.Message, "ReadEthernetXMLFile", LogLevel.Error);
                    reader.Close();
                    if (hasLocked)
                    {
                        mutex.ReleaseMutex();
                    }
                    return blnRetVal;
                }
                // Get the list of models
                XmlNodeList listModels = doc.GetElementsByTagName("model");
                // Get the list of manufaturers
                XmlNodeList listManufacturers = doc.GetElementsByTagName("mfg");
                // Get the list of device types
                XmlNodeList listDeviceTypes = doc.GetElementsByTagName("dev_type");
                
                // Create a list of Manufacturers
                if (listManufacturers != null)
                {
                    // Each mfg element gives one Manufacturer. An empty id attribute leaves the id
                    // at -1, and only ids of zero or more are kept, so an element with id "" is
                    // dropped entirely. A non-numeric id makes Convert.ToInt32 throw, which ends
                    // the whole read through the outer handler.
                    foreach (XmlElement manufacturer in listManufacturers)
                    {
                        // Get list of attributes
                        string manStr = manufacturer.GetAttribute(m_mfg_id);
                        int manInt = -1;
                        if (manStr.Length > 0)
                        {
                            manInt = System.Convert.ToInt32(manStr);
                        }
                        string manName = manufacturer.GetAttribute(m_mfg_name);
                        Manufacturer man = new Manufacturer();
                        man.ManufacturerID = manInt;
                        man.ManufacturerName = manName;
                        if (manInt >= 0)
                        {
                            bool contains = false;
                            // Duplicates are judged by name ignoring case, not by id. "Abc" with
                            // id 3 and "ABC" with id 8 count as one manufacturer, and the one read
                            // first stays.
                            foreach (Manufacturer temp in listEthernetManufacturer)
                            {
                                if (temp.ManufacturerName.ToLower() == manName.ToLower())
                                {
                                    contains = true;
                                    break;
                                }
                            }
                            // Check to see that duplicate manufs are not added.
                            if (!contains)
                            {
                                // The same Manufacturer object is added to both the Ethernet list
                                // and the shared list. When this instance is the one stored in
                                // both, device type ids added to it later through the Ethernet
                                // list are also visible through the shared list.
                                listEthernetManufacturer.Add(man);
                            }

                            contains = false;
                            // listManufacturer is filled by both readers. The same
                            // case-insensitive name check keeps a vendor that appears in several
                            // catalog files from being listed more than once.
                            foreach (Manufacturer temp in listManufacturer)
                            {
                                if (temp.ManufacturerName.ToLower() == manName.ToLower())
                                {
                                    contains = true;
                                    break;
                                }
                            }
                            // Add manufacture to the global list if it doesn't exist.
                            if (!contains)
                            {
                                listManufacturer.Add(man);
                            }
                        }
                    }
                }

                // Create a list of Device Types
                if (listDeviceTypes != null)
                {
                    // Each dev_type element gives one DeviceType, and duplicates are judged by id
                    // rather than by name.
                    foreach (XmlElement devType in listDeviceTypes)
                    {
                        // Get list of attributes
                        string devTypestr = devType.GetAttribute(m_dev_type_id);
                        int devTypeint = -1;
                        if (devTypestr.Length > 0)
                        {
                            devTypeint = System.Convert.ToInt32(devTypestr);
                        }
                        string devTypeName = devType.GetAttribute(m_dev_type_name);
                        DeviceType dt = new DeviceType();
                        // A missing id (-1) or an id of zero is replaced by DEVICETYPE_OTHER, so
                        // unclassified entries share that single id. Only the first name read for
                        // any id is kept.
                        if (devTypeint <= 0)
                        {
                            devTypeint = DEVICETYPE_OTHER;
                        }
                        dt.DeviceTypeID = devTypeint;
                        dt.DeviceTypeName = devTypeName;

                        // The list gains an entry only when FindItemIndex reports no match with a
                        // negative index, so it holds at most one DeviceType per id.
                        if (devTypeint >= 0 && FindItemIndex(listEthernetDeviceType, devTypeint) < 0)
                        {
                            listEthernetDeviceType.Add(dt);
                        }
                    }
                }
                if (listModels == null)
                {
                    return blnRetVal;
                }

                // All the model information is store in the XML element model 
                foreach (XmlElement el in listModels)
                {
                    // Get a list of attributes
                    // Info for the Model
                    string modName = el.GetAttribute(m_model_name);
                    // Get the associated Manufacturer
                    string mfName = el.GetAttribute(m_mfg_name);
                    // Get the associated Device type
                    string dtName = el.GetAttribute(m_dev_type_name);
                    // A missing model id stays -1 before the adjustment below. GetValidModelId
                    // receives both names and the raw id, and its result is the id stored in every
                    // model built from this element.
                    string modStr = el.GetAttribute(m_model_id);
                    int modInt = -1;
                    if (modStr.Length > 0)
                    {
                        modInt = System.Convert.ToInt32(modStr);
                    }

                    //NOTE: previous versions of drivers have two PressCUTest version numbers so the following line 
                    //is required to correct so the model ids are unique.
                    modInt = GetValidModelId(mfName, modName, modInt);

                    // The manufacturer id is read from the model element itself rather than looked
                    // up among the mfg entries. It is then passed with the name through
                    // GetValidManufacturerId, and that adjusted id is what the links and index
                    // maps use.
                    string mfStr = el.GetAttribute(m_mfg_id);
                    int mfInt = -1;
                    if (mfStr.Length > 0)
                    {
                        mfInt = System.Convert.ToInt32(mfStr);
                    }
                    mfInt = GetValidManufacturerId(mfName, mfInt);
                    // The device type id is read, and the links made, only when the attribute is
                    // present. Without it dtInt stays -1, nothing is linked, and the model is
                    // indexed under device type -1.
                    string dtStr = el.GetAttribute(m_dev_type_id);
                    int dtInt = -1;
                    if (dtStr.Length > 0)
                    {
                        dtInt = System.Convert.ToInt32(dtStr);
                        // The links run both ways: the manufacturer entry gains this device type
                        // id and the device type entry gains this manufacturer id, so each can
                        // later list the other. A side whose id was not among the entries read
                        // above gets no link. The raw dtInt is used here, so a model with device
                        // type 0 is looked up under 0, even though dev_type entries with id 0 were
                        // stored under DEVICETYPE_OTHER.
                        int mf_index = FindItemIndex(listEthernetManufacturer, mfInt);
                        if (mf_index >= 0)
                        {
                            listEthernetManufacturer[mf_index].AddDevicetypeID(dtInt);
                        }
                        int dt_index = FindItemIndex(listEthernetDeviceType, dtInt);
                        if (dt_index >= 0)
                        {
                            listEthernetDeviceType[dt_index].AddManufacturerID(mfInt);
                        }
                    }
                    // Extra info associated with Manufacturer
                    string pwrUp = el.GetAttribute(m_pwr_up);
                    // Power up and power down values default to -1 when absent and are passed to
                    // the EthernetModel unchanged.
                    int pwrUpInt = -1;
                    if (pwrUp.Length > 0)
                    {
                        pwrUpInt = System.Convert.ToInt32(pwrUp);
                    }
                    int pwrDnInt = -1;
                    string pwrDn = el.GetAttribute(m_pwr_down);
                    if (pwrDn.Length > 0)
                    {
                        pwrDnInt = System.Convert.ToInt32(pwrDn);
                    }
                    // Get a list of the drivers for this model
                    XmlNodeList listDrivers = el.GetElementsByTagName("driver");

                    // Only driver elements nested under this model are visited. Each one produces
                    // its own EthernetModel, so a model listed with two drivers yields two model
                    // objects, one per driver name.
                    foreach (XmlElement drv in listDrivers)
                    {
                        string strDriverName = drv.GetAttribute(m_driver_name);
                        // Trimming and lowercasing turns the name into the key used for
                        // mDriverFileInfoMap, so " Abc.Drv " and "abc.drv" find the same cached
                        // entry.
                        strDriverName = strDriverName.Trim();
                        strDriverName = strDriverName.ToLower();
                        int intDriverVersion = -1;
                        int intDriverMinorVersion = -1;
                        // A missing major or minor version stays at -1, while a missing location
                        // stays at 0.
                        int intDriverLocation = 0;
                        string drvStr = drv.GetAttribute(m_driver_version);
                        if (drvStr.Length > 0)
                        {
                            intDriverVersion = System.Convert.ToInt32(drvStr);
                        }
                        drvStr = drv.GetAttribute(m_driver_minor_version);
                        if (drvStr.Length > 0)
                        {
                            intDriverMinorVersion = System.Convert.ToInt32(drvStr);
                        }
                        drvStr = drv.GetAttribute(m_driver_location);
                        if (drvStr.Length > 0)
                        {
                            intDriverLocation = System.Convert.ToInt32(drvStr);
                        }
                        // Add the driver if it does not already exist in the list

                        bool driverFilesLoaded = false;
                        long driverTimestamp = -1;
                        long driverFileSize = 0;

                        DriverFileInfo driverInfo = null;
                        // When this driver's file is already in the file-info cache, its timestamp
                        // and size are used. Otherwise they stay at -1 and 0.
                        mDriverFileInfoMap.TryGetValue(strDriverName, out driverInfo);
                        if (driverInfo != null)
                        {
                            //If the driver's info is in the dictionary we can use it.
                            driverTimestamp = driverInfo.TimeStamp;
                            driverFileSize = driverInfo.FileSize;
                        }
                        else
                        {
                            var dir = new DirectoryInfo(mSearchDirectory);
                            // The skip test runs only on a cache miss. A driver is left out of
                            // every Ethernet list when its location is the local directory, or
                            // when its location is the package and no package file is found in
                            // mSearchDirectory. Any other location keeps the driver with timestamp
                            // -1 and size 0.
                            FileInfo[] driverInfoFiles = dir.GetFiles("LanterexMain.pkg");

                            //Can't find a quick way to get the driver location without opening the driver's header file.
                            if ((intDriverLocation == (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR) ||
                                ((intDriverLocation == (int)DriverFileLocation.DRIVERFILELOCATION_PKG) && (driverInfoFiles.Length == 0)))
                                                            {
                                //If the driver doesn't have a DriverDescriptor (i.e. is not a user driver) and is local to the library - skip.
                                continue;
                                }
                        }

                        // A fresh descriptor holding only this one model is built for every driver
                        // element. If the driver already exists below, this descriptor goes unused
                        // and only the model is merged into the existing driver's descriptor.
                        EthernetDriverDescriptor driverDescriptor = new EthernetDriverDescriptor();
                        EthernetModel model = new EthernetModel(modInt, modName, mfInt, mfName, dtInt, dtName, pwrUpInt, pwrDnInt, strDriverName, intDriverVersion);
                        driverDescriptor.Models.Add(model);

                        System.Version extractedVersion = null;
                        if (drv.HasAttribute(schema_version) && Version.TryParse(drv.GetAttribute(schema_version), out extractedVersion))
                            driverDescriptor.SchemaVersion = extractedVersion;
                        if (drv.HasAttribute(min_library_version) && Version.TryParse(drv.GetAttribute(min_library_version), out extractedVersion))
                            driverDescriptor.MinLibraryVersion = extractedVersion;
                        extractedVersion = null;
                        if (drv.HasAttribute(min_compiler_version) && Version.TryParse(drv.GetAttribute(min_compiler_version), out extractedVersion))
                            driverDescriptor.MinCompilerVersion = extractedVersion;
                        extractedVersion = null;
                        if (drv.HasAttribute(min_gcpro_version) && Version.TryParse(drv.GetAttribute(min_gcpro_version), out extractedVersion))
                            driverDescriptor.MinGCProVersion = extractedVersion;
                        // bool.TryParse accepts "true" or "false" in any letter case. Any other
                        // text, including "1", sets IsUserDriver to false.
                        if (drv.HasAttribute(is_userdriver))
                        {
                            bool tempIsUserDriver = false;
                            bool.TryParse(drv.GetAttribute(is_userdriver), out tempIsUserDriver);
                            driverDescriptor.IsUserDriver = tempIsUserDriver;
                        }
                      
                        // The driver takes the descriptor's current status, starts with
                        // driverFilesLoaded false and empty strings, and carries the cached or
                        // default timestamp and size.
                        EthernetDriver drvr = new EthernetDriver( driverTypes.DRIVERTYPE_ETHERNET,
                                                                        strDriverName,
                                                                        intDriverVersion,
                                                                        intDriverMinorVersion,
                                                                        intDriverLocation,
                                                                        driverDescriptor.DriverStatus,
                                                                        driverFilesLoaded,
                                                                        "",
                                                                        driverDescriptor,
                                                                        "", null, driverTimestamp, driverFileSize);

                        // The existence check, the insert and the name-map registration happen
                        // inside one lock. This keeps them from interleaving with any other code
                        // that holds the same lock while it modifies these collections.
                        lock (listSerialDriverLock)
                        { 
                        // Contains here returns a position, which is negative when no matching
                        // driver is in the list; what counts as a match is defined by the list
                        // itself.
                        int itm_index = listEthernetDriver.Contains(drvr);
                        if (itm_index < 0)
                        {
                            listEthernetDriver.Add(drvr);
                            string strModels = "";
                            // For a newly created descriptor this list holds the model added
                            // above; an empty list gives the "Number of Models: 0" trace line.
                            foreach (Model m in drvr.DriverDescriptor.Models)
                            {
                                strModels += m.ModelName + ", ";
                            }
                            if (strModels.Length == 0)
                                dataTracerForm.ShowTraceData(" Add Ethernet Driver: " + drvr.DriverFileName + " Number of Models: 0", "ReadEthernetXMLFile", LogLevel.Debug);
                            else
                            {
                                // The loop leaves a trailing ", ", so two characters are removed:
                                // models "A" and "B" build "A, B, ", which is traced as "A, B".
                                strModels = strModels.Remove(strModels.Length-2);
                                dataTracerForm.ShowTraceData(" Add Ethernet Driver: " + drvr.DriverFileName + " Driver Models: " + strModels, "ReadEthernetXMLFile", LogLevel.Debug);
                            }
                        }
                        else
                        // Add Model to existing driver if this driver info file has new model
                        // of exist driver
                        {
                            // When the driver already exists, this model is added to its
                            // descriptor unless an equal one is already there. A driver named
                            // under several model elements therefore ends up carrying all of their
                            // models.
                            if (listEthernetDriver[itm_index].DriverDescriptor.Models.Contains(model) == false)
                            {
                                listEthernetDriver[itm_index].DriverDescriptor.Models.Add(model);
                                dataTracerForm.ShowTraceData("\tAdd model: " + model.ModelName + ", to Existing Ethernet Driver: " + listEthernetDriver[itm_index].DriverFileName + 
                                    " Number of Models: " + listEthernetDriver[itm_index].DriverDescriptor.Models.Count, "ReadEthernetXMLFile", LogLevel.Debug);
                            }
                            else
                            {
                                dataTracerForm.ShowTraceData("\tModel: " + model.ModelName + ", is already exist in Ethernet Driver: " + listEthernetDriver[itm_index].DriverFileName +
                                    " Number of Models: " + listEthernetDriver[itm_index].DriverDescriptor.Models.Count, "ReadEthernetXMLFile", LogLevel.Debug);
                            }

                        }

                        EthernetDriver tmpDrvr = drvr;
                        // tmpDrvr only receives the lookup result. The map gains the driver only
                        // when the lowercased name finds nothing, so an existing entry is kept and
                        // the first driver stored under a name stays the one returned.
                        if (false == mDrivernameToEthernetDriverMap.TryGetValue(tmpDrvr.DriverFileName.ToLower(), out tmpDrvr))
                        {
                            mDrivernameToEthernetDriverMap.Add(drvr.DriverFileName, drvr);
                        }
                        }

                        // Add Model if it does not already exist
                        if (listEthernetModel.Contains(model) == false)
                        {
                            // The flat model list spans all Ethernet drivers and gains this model
                            // only when its Contains check finds no equal entry.
                            listEthernetModel.Add(model);
                            dataTracerForm.ShowTraceData("\tAdd model: " + model.ModelName + " of ethernet driver: " + model.DriverFileName + " to ListEthernetModel", "ReadEthernetXMLFile", LogLevel.Debug);
                        }


                        Collection<EthernetModel> models;
                        // The three index maps are filled lazily: a collection is created the
                        // first time a key is seen, and the same models variable is reused for
                        // each map in turn. A model with manufacturer 7 and device type 3 ends up
                        // under 3 in the device type map, under 7 in the manufacturer map, and
                        // under 7 then 3 in the nested map.
                        if (false == mDevTypeToEthernetModelsMap.TryGetValue(model.DeviceTypeId, out models))
                        {
                            models = new Collection<EthernetModel>();
                            mDevTypeToEthernetModelsMap.Add(model.DeviceTypeId, models);
                        }

                        if (false == models.Contains(model))
                        {
                            models.Add(model);
                        }


                        // This map follows the same pattern keyed by manufacturer id, so all
                        // models of one manufacturer can be found regardless of device type.
                        if (false == mManfIdToEthernetModelsMap.TryGetValue(model.ManufacturerId, out models))
                        {
                            models = new Collection<EthernetModel>();
                            mManfIdToEthernetModelsMap.Add(model.ManufacturerId, models);
                        }

                        if (false == models.Contains(model))
                        {
                            models.Add(model);
                        }

                        Dictionary<int, Collection<EthernetModel>> manfIdToModelMap;
                        // The outer key is the manufacturer and the inner key the device type.
                        // This gives a direct lookup of the models for one manufacturer and type
                        // pair without filtering either single-key map.
                        if (false == mManfAndTypeEthernetModelMapMap.TryGetValue(model.ManufacturerId, out manfIdToModelMap))
                        {
                            manfIdToModelMap = new Dictionary<int, Collection<EthernetModel>>();
                            mManfAndTypeEthernetModelMapMap.Add(model.ManufacturerId, manfIdToModelMap);
                        }

                        if (false == manfIdToModelMap.TryGetValue(model.DeviceTypeId, out models))
                        {
                            models = new Collection<EthernetModel>();
                            manfIdToModelMap.Add(model.DeviceTypeId, models);
                        }

                        // The Contains check keeps a model from entering the pair collection twice
                        // when the same file, or another file, repeats it.
                        if (false == models.Contains(model))
                        {
                            models.Add(model);
                        }


                    }
                    // The result becomes true after the first model element completes, even if
                    // every one of its drivers was skipped, and stays true for the rest of the
                    // loop.
                    blnRetVal = true;
                }



                return blnRetVal;
            }

            catch (System.Exception ex)
            {
                // Any exception after loading, such as a non-numeric id attribute or a failed
                // directory scan, ends the read here with false. Manufacturers, device types,
                // drivers and models added before the failure remain in the catalog.
                dataTracerForm.ShowTraceData(" " + ex.Message, "ReadEthernetXMLFile", LogLevel.Error);
                return false;
            }
        }

        // for HID USB drivers
        // read HID USB xml file and show the description to the view.
        private bool ReadHIDUSBXMLFile(string strXMLFile)
        {
            // Follows the same steps as the Ethernet reader, using the hidusbxml mutex and the HID
            // USB lists and maps. Model elements supply no power values, and the schema, library,
            // compiler and user-driver attributes are not read. Returns true once at least one
            // model element has been processed, and false on a missing or malformed file or any
            // caught exception.
            bool blnRetVal = false;
            XmlTextReader reader = null;

            Mutex mutex = null;
            bool hasLocked = false;

            try
            {
                // When no mutex exists under this name, one is created without initial ownership,
                // and the failed open is traced as an error before reading continues.
                mutex = Mutex.OpenExisting(hidusbxml);
            }
            catch (WaitHandleCannotBeOpenedException ex)
            {
                mutex = new Mutex(false, hidusbxml);
                dataTracerForm.ShowTraceData(" " + ex.Message, "ReadHIDUSBXMLFile", LogLevel.Error);
            }

            if (mutex == null)
            {
                return blnRetVal;
            }

            try
            {
                // Ownership is tracked in hasLocked so that each release below happens only when
                // the wait gained the mutex.
                hasLocked = Utility.WaitForMutex(mutex);
                reader = new XmlTextReader(strXMLFile);
                if (reader == null)
                {
                    if (hasLocked)
                    {
                        mutex.ReleaseMutex();
                    }
                    return blnRetVal;
                }
                reader.XmlResolver = null;

                XmlDocument doc = new XmlDocument();
                try
                {
                    // The reader is closed and the mutex released right after loading, so the
                    // parsing below runs without holding the mutex.
                    doc.Load(reader);
                    reader.Close();
                    if (hasLocked)
                    {
                        mutex.ReleaseMutex();
                    }
                }
                catch (System.Exception ex)
                {
                    // When loading fails, nothing has been added to the HID USB lists yet; the
                    // reader is closed and the mutex released before returning false.
                    dataTracerForm.ShowTraceData(" " + ex.Message, "ReadHIDUSBXMLFile", LogLevel.Error);
                    reader.Close();
                    if (hasLocked)
                    {
                        mutex.ReleaseMutex();
                    }
                    return blnRetVal;
                }
                // Get the list of models
                XmlNodeList listModels = doc.GetElementsByTagName("model");
                // Get the list of manufaturers
                XmlNodeList listManufacturers = doc.GetElementsByTagName("mfg");
                // Get the list of device types
                XmlNodeList listDeviceTypes = doc.GetElementsByTagName("dev_type");

                // Create a list of Manufacturers
                if (listManufacturers != null)
                {
                    // Manufacturers with a missing or negative id are dropped. The rest are added
                    // by case-insensitive name to listHIDUSBManufacturer and to the shared
                    // listManufacturer, which the Ethernet reader also fills, so a vendor present
                    // in both catalogs appears there once.
                    foreach (XmlElement manufacturer in listManufacturers)
                    {
                        // Get list of attributes
                        string manStr = manufacturer.GetAttribute(m_mfg_id);
                        int manInt = -1;
                        if (manStr.Length > 0)
                        {
                            manInt = System.Convert.ToInt32(manStr);
                        }
                        string manName = manufacturer.GetAttribute(m_mfg_name);
                        Manufacturer man = new Manufacturer();
                        man.ManufacturerID = manInt;
                        man.ManufacturerName = manName;
                        if (manInt >= 0)
                        {
                            bool contains = false;
                            foreach (Manufacturer temp in listHIDUSBManufacturer)
                            {
                                if (temp.ManufacturerName.ToLower() == manName.ToLower())
                                {
                                    contains = true;
                                    break;
                                }
                            }
                            // Check to see that duplicate manufs are not added.
                            if (!contains)
                            {
                                listHIDUSBManufacturer.Add(man);
                            }

                            contains = false;
                            foreach (Manufacturer temp in listManufacturer)
                            {
                                if (temp.ManufacturerName.ToLower() == manName.ToLower())
                                {
                                    contains = true;
                                    break;
                                }
                            }
                            // Add manufacture to the global list if it doesn't exist.
                            if (!contains)
                            {
                                listManufacturer.Add(man);
                            }
                        }
                    }
                }

                // Create a list of Device Types
                if (listDeviceTypes != null)
                {
                    foreach (XmlElement devType in listDeviceTypes)
                    {
                        // Get list of attributes
                        string devTypestr = devType.GetAttribute(m_dev_type_id);
                        int devTypeint = -1;
                        if (devTypestr.Length > 0)
                        {
                            devTypeint = System.Convert.ToInt32(devTypestr);
                        }
                        string devTypeName = devType.GetAttribute(m_dev_type_name);
                        DeviceType dt = new DeviceType();
                        // As in the Ethernet reader, an id of zero or a missing id becomes
                        // DEVICETYPE_OTHER, and only the first DeviceType for each id is kept.
                        if (devTypeint <= 0)
                        {
                            devTypeint = DEVICETYPE_OTHER;
                        }
                        dt.DeviceTypeID = devTypeint;
                        dt.DeviceTypeName = devTypeName;

                        if (devTypeint >= 0 && FindItemIndex(listHIDUSBDeviceType, devTypeint) < 0)
                        {
                            listHIDUSBDeviceType.Add(dt);
                        }
                    }
                }
                if (listModels == null)
                {
                    return blnRetVal;
                }

                // All the model information is store in the XML element model 
                foreach (XmlElement el in listModels)
                {
                    // Get a list of attributes
                    // Info for the Model
                    string modName = el.GetAttribute(m_model_name);
                    // Get the associated Manufacturer
                    string mfName = el.GetAttribute(m_mfg_name);
                    // Get the associated Device type
                    string dtName = el.GetAttribute(m_dev_type_name);
                    // The raw model id, or -1 if the attribute is absent, is adjusted by
                    // GetValidModelId before any model is built from it.
                    string modStr = el.GetAttribute(m_model_id);
                    int modInt = -1;
                    if (modStr.Length > 0)
                    {
                        modInt = System.Convert.ToInt32(modStr);
                    }
                    
                    //NOTE: previous versions of drivers have two PressCUTest version numbers so the following line 
                    //is required to correct so the model ids are unique.
                    modInt = GetValidModelId(mfName, modName, modInt);

                    string mfStr = el.GetAttribute(m_mfg_id);
                    int mfInt = -1;
                    if (mfStr.Length > 0)
                    {
                        mfInt = System.Convert.ToInt32(mfStr);
                    }
                    // The adjusted manufacturer id is the key for the links below and for both
                    // manufacturer-based index maps.
                    mfInt = GetValidManufacturerId(mfName, mfInt);
                    string dtStr = el.GetAttribute(m_dev_type_id);
                    int dtInt = -1;
                    // Without a device type attribute, dtInt stays -1, no links are made, and the
                    // model is indexed under -1.
                    if (dtStr.Length > 0)
                    {
                        dtInt = System.Convert.ToInt32(dtStr);
                        int mf_index = FindItemIndex(listHIDUSBManufacturer, mfInt);
                        if (mf_index >= 0)
                        {
                            listHIDUSBManufacturer[mf_index].AddDevicetypeID(dtInt);
                        }
                        int dt_index = FindItemIndex(listHIDUSBDeviceType, dtInt);
                        if (dt_index >= 0)
                        {
                            listHIDUSBDeviceType[dt_index].AddManufacturerID(mfInt);
                        }
                    }
                    // Get a list of the drivers for this model
                    XmlNodeList listDrivers = el.GetElementsByTagName("driver");

                    // Each nested driver element produces its own HIDUSBModel, bound to that
                    // driver's name and major version.
                    foreach (XmlElement drv in listDrivers)
                    {
                        string strDriverName = drv.GetAttribute(m_driver_name);
                        strDriverName = strDriverName.Trim();
                        // The trimmed, lowercased name is the key for the file-info cache and for
                        // the name map below.
                        strDriverName = strDriverName.ToLower();
                        int intDriverVersion = -1;
                        int intDriverMinorVersion = -1;
                        // A missing major or minor version defaults to -1, and a missing location
                        // defaults to 0.
                        int intDriverLocation = 0;
                        string drvStr = drv.GetAttribute(m_driver_version);
                        if (drvStr.Length > 0)
                        {
                            intDriverVersion = System.Convert.ToInt32(drvStr);
                        }
                        drvStr = drv.GetAttribute(m_driver_minor_version);
                        if (drvStr.Length > 0)
                        {
                            intDriverMinorVersion = System.Convert.ToInt32(drvStr);
                        }
                        drvStr = drv.GetAttribute(m_driver_location);
                        if (drvStr.Length > 0)
                        {
                            intDriverLocation = System.Convert.ToInt32(drvStr);
                        }
                        // Add the driver if it does not already exist in the list

                        bool driverFilesLoaded = false;
                        long driverTimestamp = -1;
                        long driverFileSize = 0;

                        DriverFileInfo driverInfo = null;
                        // The cached timestamp and size are used when present. Otherwise the
                        // driver keeps -1 and 0, or is dropped by the location test below.
                        mDriverFileInfoMap.TryGetValue(strDriverName, out driverInfo);
                        if (driverInfo != null)
                        {
                            //If the driver's info is in the dictionary we can use it.
                            driverTimestamp = driverInfo.TimeStamp;
                            driverFileSize = driverInfo.FileSize;
                        }
                        else
                        {
                            var dir = new DirectoryInfo(mSearchDirectory);
                            // The test applies only on a cache miss. A driver at the
                            // local-directory location, or at the package location when no package
                            // file is found in mSearchDirectory, is left out of every HID USB
                            // list.
                            FileInfo[] driverInfoFiles = dir.GetFiles("LanterexMain.pkg");

                            //Can't find a quick way to get the driver location without opening the driver's header file.
                            if ((intDriverLocation == (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR) ||
                                ((intDriverLocation == (int)DriverFileLocation.DRIVERFILELOCATION_PKG) && (driverInfoFiles.Length == 0)))
                            {
                                //If the driver doesn't have a DriverDescriptor (i.e. is not a user driver) and is local to the library - skip.
                                continue;
                            }
                        }

                        // Unlike the Ethernet reader, the driver is constructed with the
                        // descriptor first, and the model is added to that descriptor only
                        // afterwards.
                        HIDUSBDriverDescriptor driverDescriptor = new HIDUSBDriverDescriptor();
                        HIDUSBDriver drvr = new HIDUSBDriver(   driverTypes.DRIVERTYPE_HID_USB, 
                                                                strDriverName,
                                                                intDriverVersion,
                                                                intDriverMinorVersion,
                                                                intDriverLocation,
                                                                driverDescriptor.DriverStatus,
                                                                driverFilesLoaded,
                                                                "",
                                                                driverDescriptor,
                                                                null, null, driverTimestamp, driverFileSize);

                        // HID USB models take no power values, only the ids, the names, the driver
                        // name and its major version.
                        HIDUSBModel model = new HIDUSBModel(    modInt,
                                                                modName,
                                                                mfInt,
                                                                mfName,
                                                                dtInt,
                                                                dtName,
                                                                strDriverName,
                                                                intDriverVersion);
                        driverDescriptor.Models.Add(model);

                        // The HID USB driver list and name map are updated under
                        // listSerialDriverLock, the same lock object the Ethernet reader uses, so
                        // the two readers never change their driver collections at the same
                        // moment.
                        lock (listSerialDriverLock)
                        { 
                        // A negative index means the driver is new and is added whole. Otherwise
                        // the model is merged into the existing driver's descriptor if no equal
                        // model is already there.
                        int itm_index = listHIDUSBDriver.Contains(drvr);
                        if (itm_index < 0)
                        {
                            listHIDUSBDriver.Add(drvr);
                            string strModels = "";
                            foreach (Model m in drvr.DriverDescriptor.Models)
                            {
                                strModels += m.ModelName + ", ";
                            }
                            if (strModels.Length == 0)
                                dataTracerForm.ShowTraceData(" Add USB Driver: " + drvr.DriverFileName + " Number of Models: 0", "ReadUSBXMLFile", LogLevel.Debug);
                            else
                            {
                                // Dropping the last two characters removes the trailing ", ", so
                                // "X, Y, " becomes "X, Y".
                                strModels = strModels.Remove(strModels.Length - 2);
                                dataTracerForm.ShowTraceData(" Add USB Driver: " + drvr.DriverFileName + " Driver Models: " + strModels, "ReadUSBXMLFile", LogLevel.Debug);
                            }
                        }
                        else
                            // Add Model to existing driver if this driver info file has new model
                            // of exist driver
                        {
                            if (listHIDUSBDriver[itm_index].DriverDescriptor.Models.Contains(model) == false)
                            {
                                listHIDUSBDriver[itm_index].DriverDescriptor.Models.Add(model);
                                dataTracerForm.ShowTraceData("\tAdd model: " + model.ModelName + ", to Existing USB Driver: " + listHIDUSBDriver[itm_index].DriverFileName +
                                    " Number of Models: " + listHIDUSBDriver[itm_index].DriverDescriptor.Models.Count, "ReadUSBXMLFile", LogLevel.Debug);
                            }
                            else
                            {
                                dataTracerForm.ShowTraceData("\tModel: " + model.ModelName + ", is already exist in USB Driver: " + listHIDUSBDriver[itm_index].DriverFileName +
                                    " Number of Models: " + listHIDUSBDriver[itm_index].DriverDescriptor.Models.Count, "ReadUSBXMLFile", LogLevel.Debug);
                            }

                        }

                        HIDUSBDriver tmpDrvr = drvr;
                        // Here both the lookup and the insert use the lowercased name, so names
                        // differing only in letter case share one key, and the first driver stored
                        // under a name is kept.
                        if (false == mDrivernameToHIDUSBDriverMap.TryGetValue(tmpDrvr.DriverFileName.ToLower(), out tmpDrvr))
                        {
                            mDrivernameToHIDUSBDriverMap.Add(drvr.DriverFileName.ToLower(), drvr);
                        }
                        }

                        // Add Model if it does not already exist
                        if (listHIDUSBModel.Contains(model) == false)
                        {
                            // listHIDUSBModel gains the model only when its Contains check finds
                            // no equal entry.
                            listHIDUSBModel.Add(model);
                            dataTracerForm.ShowTraceData("\tAdd model: " + model.ModelName + " of USB driver: " + model.DriverFileName + " to listHIDUSBModel", "ReadUSBXMLFile", LogLevel.Debug);
                        }

                        Collection<HIDUSBModel> models;
                        // The device type, manufacturer, and manufacturer-then-device-type maps
                        // are filled as for Ethernet models, with each collection created by the
                        // first model that uses its key.
                        if (false == mDevTypeToHIDUSBModelsMap.TryGetValue(model.DeviceTypeId, out models))
                        {
                            models = new Collection<HIDUSBModel>();
                            mDevTypeToHIDUSBModelsMap.Add(model.DeviceTypeId, models);
                        }

                        if (false == models.Contains(model))
                        {
                            models.Add(model);
                        }


                        if (false == mManfIdToHIDUSBModelsMap.TryGetValue(model.ManufacturerId, out models))
                        {
                            models = new Collection<HIDUSBModel>();
                            mManfIdToHIDUSBModelsMap.Add(model.ManufacturerId, models);
                        }

                        if (false == models.Contains(model))
                        {
                            models.Add(model);
                        }

                        // The nested map gives callers the models for one manufacturer and device
                        // type pair directly; a model with manufacturer 4 and device type 9 lands
                        // under key 4, then key 9.
                        Dictionary<int, Collection<HIDUSBModel>> manfIdToModelMap;
                        if (false == mManfAndTypeHIDUSBModelMapMap.TryGetValue(model.ManufacturerId, out manfIdToModelMap))
                        {
                            manfIdToModelMap = new Dictionary<int, Collection<HIDUSBModel>>();
                            mManfAndTypeHIDUSBModelMapMap.Add(model.ManufacturerId, manfIdToModelMap);
                        }

                        if (false == manfIdToModelMap.TryGetValue(model.DeviceTypeId, out models))
                        {
                            models = new Collection<HIDUSBModel>();
                            manfIdToModelMap.Add(model.DeviceTypeId, models);
                        }

                        if (false == models.Contains(model))
                        {
                            models.Add(model);
                        }

                    }
                    // This is set after each model element, so a document with at least one model
                    // element returns true even if all of its drivers were skipped.
                    blnRetVal = true;
                }
                return blnRetVal;
            }

            catch (System.Exception ex)
            {
                // Errors after loading, such as a non-numeric attribute, are traced under the name
                // ReadUSBXMLFile and return false. Entries added before the error stay in the
                // catalog.
                dataTracerForm.ShowTraceData(" " + ex.Message, "ReadUSBXMLFile", LogLevel.Error);
                return false;
            }
        }
        #endregion

    }
}
