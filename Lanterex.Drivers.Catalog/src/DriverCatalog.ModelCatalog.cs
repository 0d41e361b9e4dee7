/*
 * Builds the driver catalog's model indexes from two sources. ReadMLLXMLFile takes a cross-process
 * named mutex and loads an MLL catalog XML file into xmlDocSerialXML. It then registers
 * manufacturers and device types, and turns each usable model and driver pair into MLLDriver and
 * MLLModel records with lookup entries. BuildModelCatalog walks the serial, MLL, Ethernet, HID
 * USB, HID serial and IR driver lists and fills the matching model lists and four maps per family,
 * then writes out each family's XML file whose flag is still false. The bad-driver methods keep a
 * list of Drvr records that ReadMLLXMLFile checks so that matching drivers are never catalogued.
 * All state lives in fields shared across the partial class, so mDriverFileInfoMap and
 * badDriverList must already hold their data when ReadMLLXMLFile runs for its skip rules to apply.
 */
using System;
using System.IO;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Threading;
using System.Security.Cryptography;
using System.Xml;

namespace Lanterex.Drivers.Catalog
{
    #region public interfaces

    public partial class DriverCatalog
    {
        #region MLLXML

        /// <summary>
        /// Reads one MLL catalog file and merges it into the MLL lists and maps, which it only ever
        /// adds to. Returns true only when the file loads and at least one model element is
        /// processed. It returns false on a load failure, when there are no model elements, or on
        /// any later exception. Nothing added before a failure is rolled back.
        /// </summary>
        private bool ReadMLLXMLFile(string strXMLFile)
        {
            Mutex waitForFileMutex;
            try
            {
                // A named mutex is shared by every process that opens the same name, so readers
                // and writers of this file in other processes wait on the same lock.
                waitForFileMutex = Mutex.OpenExisting(mllxml);
            }
            catch(WaitHandleCannotBeOpenedException ex)
            {
                // OpenExisting throws this exception when no mutex of that name exists yet. That
                // case is logged at error level and a new unowned mutex with the same name is
                // created, so later callers open this one. Other exceptions from OpenExisting are
                // outside any try here and reach the caller.
                waitForFileMutex = new Mutex(false,mllxml);
                dataTracerForm.ShowTraceData(" " + ex.Message, "ReadMLLXMLFile", LogLevel.Error);
            }
            if (waitForFileMutex == null)
                return false;

            // Stays false until a model element has been processed; every early return hands back
            // this value unchanged.
            bool fSuccess = false;
            XmlTextReader xmlReader = null;
            // Records whether the wait really gave this thread ownership, so ReleaseMutex is
            // called only by the owner. Releasing a mutex the thread does not own throws
            // ApplicationException.
            bool bMutexAcquired = false;
            try
            {
                // The wait blocks until the owner releases the mutex. If an owner exited without
                // releasing it, this thread owns it all the same, so the read goes on and the
                // mutex is released as usual.
                bMutexAcquired = Utility.WaitForMutex(waitForFileMutex);
              
                xmlReader = new XmlTextReader(strXMLFile);

                if (xmlReader == null)
                {
                    if (bMutexAcquired )
                        waitForFileMutex.ReleaseMutex();
                    return fSuccess;
                }
                // With no resolver, the reader does not fetch external DTDs or entities that the
                // file refers to, so loading touches only this one file.
                xmlReader.XmlResolver = null;

                try
                {                    
                    // Loads into the shared xmlDocSerialXML field; all the parsing below walks
                    // this in-memory copy, not the file.
                    xmlDocSerialXML.Load(xmlReader);
                    xmlReader.Close();

                    // The mutex is released as soon as the document is in memory. The long parsing
                    // pass below then runs without holding it, so other users of the file are not
                    // kept waiting.
                    if (bMutexAcquired)
                        waitForFileMutex.ReleaseMutex();
                }
                catch (System.Exception ex)
                {
                    // A load failure, such as a missing file or malformed XML, is logged, and the
                    // reader is closed and the mutex released before returning false. The catalog
                    // lists are not touched in that case.
                    dataTracerForm.ShowTraceData(" " + ex.Message, "ReadMLLXMLFile", LogLevel.Error);
                    xmlReader.Close();
                    if (bMutexAcquired)
                        waitForFileMutex.ReleaseMutex();
                    return fSuccess;
                }
                // GetElementsByTagName searches the whole document at any depth, so these elements
                // are found wherever they are nested. Manufacturers and device types are
                // registered first so that the model loop below can link to them through
                // FindItemIndex.
                XmlNodeList models = xmlDocSerialXML.GetElementsByTagName("model");
                XmlNodeList mfgs = xmlDocSerialXML.GetElementsByTagName("mfg");
                XmlNodeList dev_types = xmlDocSerialXML.GetElementsByTagName("dev_type");

                if (mfgs != null)
                {
                    foreach (XmlElement mfg in mfgs)
                    {
                        //Process mfg here
                        string strManufacturerID = mfg.GetAttribute(m_mfg_id);
                        // -1 marks a missing id, and such manufacturers are not listed by the
                        // check below. A non-numeric id makes Convert.ToInt32 throw, which ends
                        // the whole read through the outer catch with false.
                        int nManufacturerID = -1;

                        if (strManufacturerID.Length > 0)
                            nManufacturerID = Convert.ToInt32(strManufacturerID);

                        string strManufacturerName = mfg.GetAttribute(m_mfg_name);

                        Lanterex.Drivers.Catalog.Data_Objects.Manufacturer manufacturer = new Lanterex.Drivers.Catalog.Data_Objects.Manufacturer();
                        manufacturer.ManufacturerID = nManufacturerID;
                        manufacturer.ManufacturerName = strManufacturerName;
                        
                        // Duplicates are found by name with case ignored, not by id. With "Acme"
                        // id 5 already listed, a later "ACME" id 7 is dropped. The same
                        // Manufacturer object is added to both lists, so a change made through one
                        // list shows in the other.
                        if (nManufacturerID >= 0)
                        {
                            bool bFound = false;
                            foreach (Lanterex.Drivers.Catalog.Data_Objects.Manufacturer item in listMLLManufacturer)
                            {
                                if (item.ManufacturerName.ToLower() == strManufacturerName.ToLower())
                                {
                                    bFound = true;
                                    break;
                                }
                            }
                            if (!bFound)
                                listMLLManufacturer.Add(manufacturer);


                            // The second list is checked on its own. A name already in
                            // listManufacturer from another source is skipped there but can still
                            // be added to listMLLManufacturer.
                            bFound = false;
                            foreach (Lanterex.Drivers.Catalog.Data_Objects.Manufacturer item in listManufacturer)
                            {
                                if (item.ManufacturerName.ToLower() == strManufacturerName.ToLower())
                                {
                                    bFound = true;
                                    break;
                                }
                            }
                            if (!bFound)
                                listManufacturer.Add(manufacturer);
                        }
                    }
                }

                if (dev_types != null)
                {
                    // Each dev_type element adds at most one device type. Ids are parsed as for
                    // manufacturers, so a non-numeric id also ends the read.
                    foreach (XmlElement dev_type in dev_types)
                    {
                        //Process dev_type here
                        string strDeviceTypeID = dev_type.GetAttribute(m_dev_type_id);
                        int nDeviceTypeID = -1;

                        if (strDeviceTypeID.Length > 0)
                            nDeviceTypeID = System.Convert.ToInt32(strDeviceTypeID);

                        string strDeviceTypeName = dev_type.GetAttribute(m_dev_type_name);

                        Lanterex.Drivers.Catalog.Data_Objects.DeviceType devtype = new Lanterex.Drivers.Catalog.Data_Objects.DeviceType();
                        // DeviceTypeID is set before the remap below, so the stored object keeps
                        // the parsed id: -1 when the attribute is absent, or 0. The duplicate
                        // check and the >= 0 test use DEVICETYPE_OTHER for any id of 0 or less.
                        // Unlike manufacturers, duplicates here are found by id through
                        // FindItemIndex.
                        devtype.DeviceTypeID = nDeviceTypeID;
                        if (nDeviceTypeID <= 0)
                            nDeviceTypeID = DEVICETYPE_OTHER;
                        devtype.DeviceTypeName = strDeviceTypeName;
                        if (nDeviceTypeID >= 0 && FindItemIndex(listMLLDeviceType, nDeviceTypeID) < 0)
                            listMLLDeviceType.Add(devtype);
                    }
                }

                if (models == null)
                {
                    return fSuccess;
                }

                // Each model element can produce one catalog entry per driver child. A model whose
                // drivers are all skipped still counts toward a true result.
                foreach (XmlElement model in models)
                {
                    string strModelName = model.GetAttribute(m_model_name);
                    string strManfName = model.GetAttribute(m_mfg_name);
                    string strDeviceTypeName = model.GetAttribute(m_dev_type_name);
                    string strModelID = model.GetAttribute(m_model_id);
                    int nModelID = -1;
                    if (strModelID.Length > 0)
                        nModelID = System.Convert.ToInt32(strModelID);
                    // The parsed id, or -1 when the attribute is absent, goes with the two names
                    // to GetValidModelId. Its result is the id under which every index below files
                    // this model.
                    nModelID = GetValidModelId(strManfName, strModelName, nModelID);
                    string strManufacturerID = model.GetAttribute(m_mfg_id);
                    int nManufacturerID = -1;
                    if (strManufacturerID.Length > 0)
                        nManufacturerID = System.Convert.ToInt32(strManufacturerID);
                    // As with the model id, GetValidManufacturerId's result is the manufacturer id
                    // used for linking and for the manufacturer maps.
                    nManufacturerID = GetValidManufacturerId(strManfName, nManufacturerID);

                    string strDeviceTypeID = model.GetAttribute(m_dev_type_id);
                    // When the model has no device type id, nDeviceTypeID stays -1, no
                    // manufacturer and device type link is made, and the maps below file the model
                    // under device type -1.
                    int nDeviceTypeID = -1;
                    if (strDeviceTypeID.Length > 0)
                    {
                        // Links both ways: the manufacturer entry records this device type, and
                        // the device type entry records this manufacturer. Either side is skipped
                        // without notice when FindItemIndex returns a negative index, for example
                        // when no matching mfg or dev_type element was registered.
                        nDeviceTypeID = System.Convert.ToInt32(strDeviceTypeID);
                        //link Model's ManufacturerID to DeviceTypeID
                        int nManIndex = FindItemIndex(listMLLManufacturer, nManufacturerID);
                        if (nManIndex >= 0)
                        {
                            listMLLManufacturer[nManIndex].AddDevicetypeID(nDeviceTypeID);
                        }
                        //link Model's DeviceTytpeID to ManufacturerID;
                        int nDevTypeIndex = FindItemIndex(listMLLDeviceType, nDeviceTypeID);
                        if (nDevTypeIndex >= 0)
                        {
                            listMLLDeviceType[nDevTypeIndex].AddManufacturerID(nManufacturerID);
                        }
                    }
                    //Power up and power down commands for the model
                    string pwrUp = model.GetAttribute(m_pwr_up);
                    if (pwrUp.Length > 0)
                    {
                        try
                        {
                            System.Convert.ToInt32(pwrUp);
                        }
                        catch (System.Exception)
                        {
                        }
                    }

                    string pwrDown = model.GetAttribute(m_pwr_down);
                    if (pwrDown.Length > 0)
                    {
                        try
                        {
                            System.Convert.ToInt32(pwrDown);
                        }
                        catch
                        {
                        }
                    }
                    //loop through all the drivers, load all the information
                    XmlNodeList drivers = model.GetElementsByTagName("driver");
                    // Called on the model element, this finds only driver elements nested under
                    // this model.
                    foreach (XmlElement driver in drivers)
                    {
                        // Trimmed and lower-cased once, so the same form of the name is the key
                        // for mDriverFileInfoMap and becomes the stored DriverFileName.
                        string driverName = driver.GetAttribute(m_driver_name).Trim().ToLower();
                        int nDriverVersion = -1;
                        int nDriverMinVersion = -1;
                        // Location defaults to 0 when the attribute is absent. That matters for
                        // the skip rule in the else branch below.
                        int nDriverLocation = 0;
                        string strDummy = driver.GetAttribute(m_driver_version);
                        if (strDummy.Length > 0)
                            nDriverVersion = System.Convert.ToInt32(strDummy);
                        strDummy = driver.GetAttribute(m_driver_minor_version);
                        if (strDummy.Length > 0)
                            nDriverMinVersion = System.Convert.ToInt32(strDummy);
                        strDummy = driver.GetAttribute(m_driver_location);
                        if (strDummy.Length > 0)
                            nDriverLocation = System.Convert.ToInt32(strDummy);

                        bool bHelp = false;
                        long fileTimeStamp = -1;
                        long lFileSize = 0;

                        DriverFileInfo fileDetails = null;
                        // drvr is filled only when file details exist. It is the record compared
                        // against the bad-driver list.
                        Drvr drvr = new Drvr();
                        // TryGetValue leaves fileDetails null when the driver has no file
                        // information, which selects the else branch.
                        mDriverFileInfoMap.TryGetValue(driverName, out fileDetails);
                        
                        if (fileDetails != null)
                        {
                            fileTimeStamp = fileDetails.TimeStamp;
                            lFileSize = fileDetails.FileSize;
                            drvr.loc = nDriverLocation;
                            drvr.nm = driverName;
                            drvr.sz = lFileSize;
                            drvr.ts = fileTimeStamp;
                            // A driver is skipped only when location, name, size and timestamp all
                            // match a bad-list entry. The same file with a new timestamp or size
                            // is catalogued again.
                            if (IsDriverBad(drvr))
                            {
                                continue;
                            }
                        }
                        else
                        {
                            // The directory is listed again for every driver without file
                            // information. GetFiles throws when mSearchDirectory does not exist,
                            // and that ends the read through the outer catch.
                            DirectoryInfo srchDir = new DirectoryInfo(mSearchDirectory);
                            FileInfo[] mainpkgFile = srchDir.GetFiles("LanterexMain.pkg");
                            // A driver with no file information is skipped when its location is 2.
                            // It is also skipped when its location is 0 and no LanterexMain.pkg
                            // exists in mSearchDirectory. Any other location is catalogued with
                            // timestamp -1 and size 0.
                            if ( (nDriverLocation == 2)
                                || (nDriverLocation == 0 && mainpkgFile.Length == 0) )
                            {
                                //driver doesn't exist in Search directory
                                continue;
                            }
                        }

                        // A fresh descriptor holding just this model. sd.DriverStatus below copies
                        // whatever status a new descriptor starts with.
                        MLLDriverDescriptor ds = new MLLDriverDescriptor();
                        MLLModel mm = new MLLModel(nModelID, strModelName, nManufacturerID, strManfName, nDeviceTypeID, strDeviceTypeName, driverName, nDriverVersion);
                        ds.Models.Add(mm);
                        // The driver record takes the timestamp found above, or -1 when there was
                        // no file information, and its type is always MLL.
                        MLLDriver sd = new MLLDriver();
                        sd.DateTimeModified = fileTimeStamp;
                        sd.DriverFileName = driverName;
                        sd.DriverLocation = nDriverLocation;
                        sd.DriverMinorVersion = nDriverMinVersion;
                        sd.DriverStatus = ds.DriverStatus;
                        sd.DriverType = driverTypes.DRIVERTYPE_MLL;
                        sd.DriverVersion = nDriverVersion;
                        sd.HelpAvailable = bHelp;
                        sd.DriverDescriptor = ds;
                        sd.DriverPdfDataFile = null;

                        // Monitor.Enter with a ref flag sets bDriversAssesed only when the lock is
                        // actually taken, so the finally block never exits a lock it does not
                        // hold. listSerialDriverLock guards listMLLDriver and the driver-name map.
                        // The model list and maps after this block are updated outside the lock.
                        bool bDriversAssesed = false;
                        try
                        {
                            Monitor.Enter(listSerialDriverLock, ref bDriversAssesed);

                            // This Contains returns a position, negative when absent, unlike the
                            // bool Contains on listMLLModel further down.
                            int nIndex = listMLLDriver.Contains(sd);
                            if (nIndex < 0)
                            {
                                listMLLDriver.Add(sd);
                                string strNames = "";
                                // Joins the model names only for the debug trace, while still
                                // holding the lock.
                                foreach (Model m in sd.DriverDescriptor.Models)
                                {
                                    strNames += m.ModelName + ", ";
                                }
                                if (strNames.Length == 0)
                                {
                                    dataTracerForm.ShowTraceData(" Add MLL Driver: " + sd.DriverFileName + " Number of Models: 0", "ReadMLLXMLFile", LogLevel.Debug);
                                }
                                else
                                {
                                    // Drops the trailing ", " from the joined names: "A, B, "
                                    // becomes "A, B".
                                    strNames = strNames.Remove(strNames.Length - 2);
                                    dataTracerForm.ShowTraceData(" Add MLL Driver: " + sd.DriverFileName + " Driver Models: " + strNames, "ReadMLLXMLFile", LogLevel.Debug);
                                }
                            }
                            //if the driver is already in the mapping, add the model in
                            //to the existing driver.
                            else
                            {
                                // When an equal driver is already listed, the model goes into that
                                // driver's descriptor instead, and sd itself is not stored in the
                                // list. One listed driver thus gathers every model element that
                                // names the same driver file.
                                if (!listMLLDriver[nIndex].DriverDescriptor.Models.Contains(mm))
                                {
                                    listMLLDriver[nIndex].DriverDescriptor.Models.Add(mm);
                                    dataTracerForm.ShowTraceData("\tAdd model: " + mm.ModelName + ", to Existing MLL Driver: " + listMLLDriver[nIndex].DriverFileName + " Number of Models: " + listMLLDriver[nIndex].DriverDescriptor.Models.Count.ToString(), "ReadMLLXMLFile", LogLevel.Debug);
                                }
                                else
                                {
                                    dataTracerForm.ShowTraceData("\tModel: " + mm.ModelName + ", is already exist in MLL Driver: " + listMLLDriver[nIndex].DriverFileName + " Number of Models: " + listMLLDriver[nIndex].DriverDescriptor.Models.Count.ToString(), "ReadMLLXMLFile", LogLevel.Debug);
                                }
                            }
                            
                            // The driver-name map keeps the first driver stored under each
                            // lower-cased file name. TryGetValue overwrites tmpSd, so its starting
                            // value has no effect.
                            MLLDriver tmpSd = sd;
                            if (!mDrivernameToMLLDriverMap.TryGetValue(tmpSd.DriverFileName.ToLower(), out tmpSd))
                                mDrivernameToMLLDriverMap.Add(sd.DriverFileName.ToLower(), sd);
                        }
                        finally
                        {
                            if(bDriversAssesed)
                                Monitor.Exit(listSerialDriverLock);
                        }

                        // Adds each model once, as far as listMLLModel's Contains treats two
                        // MLLModel objects as equal.
                        bool bDummy = listMLLModel.Contains(mm);
                        if (!bDummy)
                        {
                            listMLLModel.Add(mm);
                            dataTracerForm.ShowTraceData("\tAdd model: " + mm.ModelName + " of MLL driver: " + mm.DriverFileName + " to ListMLLModel", "ReadMLLXMLFile", LogLevel.Debug);
                        }

                        //link model to device type id
                        Collection<MLLModel> models_for_devtype = null;
                        // Device type index: the bucket is created on first use, then the model is
                        // added once.
                        if (!mDevTypeToMLLModelsMap.TryGetValue(mm.DeviceTypeId, out models_for_devtype))
                        {
                            models_for_devtype = new Collection<MLLModel>();
                            mDevTypeToMLLModelsMap.Add(mm.DeviceTypeId, models_for_devtype);
                        }
                        if (!models_for_devtype.Contains(mm))
                        {
                            models_for_devtype.Add(mm);
                        }

                        //link model to manufacturer
                        models_for_devtype = null;
                        // Manufacturer index, reusing the same local variable for the
                        // manufacturer's bucket.
                        if (!mManfIdToMLLModelsMap.TryGetValue(mm.ManufacturerId, out models_for_devtype))
                        {
                            models_for_devtype = new Collection<MLLModel>();
                            mManfIdToMLLModelsMap.Add(mm.ManufacturerId, models_for_devtype);
                        }
                        if (!models_for_devtype.Contains(mm))
                        {
                            models_for_devtype.Add(mm);
                        }

                        //link model to both manufaturer and device type
                        Dictionary<int, Collection<MLLModel>> mll_devtype_models = null;
                        // Two-level index, keyed by manufacturer id and then by device type id.
                        // For example, mManfAndTypeMLLModelMapMap[5][2] holds the models of
                        // manufacturer 5 with device type 2. Both levels are created on demand.
                        if (!mManfAndTypeMLLModelMapMap.TryGetValue(mm.ManufacturerId, out mll_devtype_models))
                        {
                            mll_devtype_models = new Dictionary<int, Collection<MLLModel>>();
                            mManfAndTypeMLLModelMapMap.Add(mm.ManufacturerId, mll_devtype_models);
                        }
                        if (!mll_devtype_models.TryGetValue(mm.DeviceTypeId, out models_for_devtype))
                        {
                            models_for_devtype = new Collection<MLLModel>();
                            mll_devtype_models.Add(mm.DeviceTypeId, models_for_devtype);
                        }
                        if (!models_for_devtype.Contains(mm))
                        {
                            models_for_devtype.Add(mm);
                        }

                        //link model id to the driver
                        Collection<MLLDriver> mlldrivers = null;
                        // Model id to drivers: one model id can map to several drivers when
                        // several driver children or model elements share it. Each driver is added
                        // once per id.
                        if (!mModelIdAndMLLDriverMap.TryGetValue(mm.ModelId, out mlldrivers))
                        {
                            mlldrivers = new Collection<MLLDriver>();
                            mModelIdAndMLLDriverMap.Add(mm.ModelId, mlldrivers);
                        }
                        if (!mlldrivers.Contains(sd))
                            mlldrivers.Add(sd);
                        
                    }
                    // Set after each model element, so one processed model is enough for a true
                    // result even when every one of its drivers was skipped.
                    fSuccess = true;
                }
                return fSuccess;
            }
            catch (System.Exception ex)
            {
                // Any exception after the load, such as a non-numeric attribute or a missing
                // search directory, is logged and returns false. Entries already added to the
                // lists and maps stay in place.
                dataTracerForm.ShowTraceData(" " + ex.Message, "ReadMLLXMLFile", LogLevel.Error);
                return false;
            }
        }
        #endregion
        #region OtherFunctions

        /// <summary>
        /// Indexes the models of every driver list already loaded. For serial, MLL, Ethernet, HID
        /// USB and HID serial drivers, each model is copied with the owning driver's file name and
        /// version, so a model listed under two drivers yields two copies. IR drivers contribute
        /// their model object itself. Each model goes once into its family list and into four maps:
        /// by device type, by manufacturer, by manufacturer then device type, and model id to
        /// drivers. The Contains checks make repeated calls add nothing new, as far as the model
        /// types' equality matches the copies.
        /// </summary>
        private void BuildModelCatalog()
        {
            //Build models catalog based om serial drivers
            for (int i = 0; i < listSerialDriver.Count; i++)
            {
                // The cast expects every model of a serial driver to be a SerialModel. Any other
                // type throws InvalidCastException out of this method, unlike the HID loops, which
                // skip such entries.
                ModelCollection models = listSerialDriver[i].DriverDescriptor.Models;
                for (int j = 0; j < models.Count; j++)
                {
                    SerialModel m = (SerialModel)models[j];
                    SerialModel sm = new SerialModel(m.ModelId, models[j].ModelName,
                        m.ManufacturerId, m.ManufacturerName, m.DeviceTypeId, m.DeviceTypeName, m.WarmupTime, m.CooldownTime,
                        listSerialDriver[i].DriverFileName, listSerialDriver[i].DriverVersion);
                    // Port and pass-through settings are carried over separately because the
                    // constructor does not take them.
                    sm.PortSettings = m.PortSettings;
                    sm.PassThruSettings = m.PassThruSettings;

                    // Each model goes into listSerialModel once, even when the same model appears
                    // under several drivers whose copies compare equal.
                    bool fFound = listSerialModel.Contains(sm);

                    if (!fFound)
                    {
                        listSerialModel.Add(sm);
                    }

                    //link model to device type id
                    Collection<SerialModel> models_for_devtype;
                    // The device type bucket is created on first use, then filled once per model.
                    if (!mDevTypeToSerialModelsMap.TryGetValue(sm.DeviceTypeId, out models_for_devtype))
                    {
                        //if the key is not in the mapping, add the key
                        models_for_devtype = new Collection<SerialModel>();
                        mDevTypeToSerialModelsMap.Add(sm.DeviceTypeId, models_for_devtype);
                    }
                    if (!models_for_devtype.Contains(sm))
                    {
                        models_for_devtype.Add(sm);
                    }

                    //link model to manufacturer
                    Collection<SerialModel> models_for_mfgid;
                    // The manufacturer bucket follows the same create-then-add pattern.
                    if (!mManfIdToSerialModelsMap.TryGetValue(sm.ManufacturerId, out models_for_mfgid))
                    {
                        models_for_mfgid = new Collection<SerialModel>();
                        mManfIdToSerialModelsMap.Add(sm.ManufacturerId, models_for_mfgid);
                    }
                    if (!models_for_mfgid.Contains(sm))
                    {
                        models_for_mfgid.Add(sm);
                    }

                    //link model to the combination of both manufacturer and device type
                    Collection<SerialDriver> models_for_combination;
                    // models_for_combination holds drivers, not models: it is a model id's bucket
                    // of serial drivers. The nested map reuses models_for_mfgid for the inner
                    // bucket.
                    Dictionary<int, Collection<SerialModel>> serial_devtype_models;
                    if (!mManfAndTypeSerialModelMapMap.TryGetValue(sm.ManufacturerId, out serial_devtype_models))
                    {
                        serial_devtype_models = new Dictionary<int, Collection<SerialModel>>();
                        mManfAndTypeSerialModelMapMap.Add(sm.ManufacturerId, serial_devtype_models);
                    }
                    if (!serial_devtype_models.TryGetValue(sm.DeviceTypeId, out models_for_mfgid))
                    {
                        models_for_mfgid = new Collection<SerialModel>();
                        serial_devtype_models.Add(sm.DeviceTypeId, models_for_mfgid);
                    }
                    if (!models_for_mfgid.Contains(sm))
                        models_for_mfgid.Add(sm);

                    //link model id to the driver being used
                    if (!mModelIdAndSerialDriverMap.TryGetValue(sm.ModelId, out models_for_combination))
                    {
                        models_for_combination = new Collection<SerialDriver>();
                        mModelIdAndSerialDriverMap.Add(sm.ModelId, models_for_combination);
                    }
                    // Adds the owning driver once per model id, so a model served by several
                    // drivers lists each of them.
                    if (!models_for_combination.Contains(listSerialDriver[i]))
                        models_for_combination.Add(listSerialDriver[i]);

                }
            }

            //Build models catalog based om MLL drivers
            for (int i = 0; i < listMLLDriver.Count; i++)
            {
                // Also indexes MLL drivers loaded by ReadMLLXMLFile. Models already filed there
                // are not added again, as far as the Contains checks treat the new copies as
                // equal.
                ModelCollection models = listMLLDriver[i].DriverDescriptor.Models;
                for (int j = 0; j < models.Count; j++)
                {
                    SerialModel m = (SerialModel)models[j];
                    // The copy carries the owning driver's file name and version, with no warm-up,
                    // cool-down or port settings.
                    MLLModel sm = new MLLModel(m.ModelId, models[j].ModelName,
                        m.ManufacturerId, m.ManufacturerName, m.DeviceTypeId, m.DeviceTypeName,
                        listMLLDriver[i].DriverFileName, listMLLDriver[i].DriverVersion);

                    bool fFound = listMLLModel.Contains(sm);
                    if (!fFound)
                    {
                        listMLLModel.Add(sm);
                    }

                    //link model to device type id
                    Collection<MLLModel> models_for_devtype;
                    if (!mDevTypeToMLLModelsMap.TryGetValue(sm.DeviceTypeId, out models_for_devtype))
                    {
                        //if the key is not in the mapping, add the key
                        models_for_devtype = new Collection<MLLModel>();
                        mDevTypeToMLLModelsMap.Add(sm.DeviceTypeId, models_for_devtype);
                    }
                    if (!models_for_devtype.Contains(sm))
                    {
                        models_for_devtype.Add(sm);
                    }

                    //link model to manufacturer
                    Collection<MLLModel> models_for_mfgid;
                    if (!mManfIdToMLLModelsMap.TryGetValue(sm.ManufacturerId, out models_for_mfgid))
                    {
                        models_for_mfgid = new Collection<MLLModel>();
                        mManfIdToMLLModelsMap.Add(sm.ManufacturerId, models_for_mfgid);
                    }
                    if (!models_for_mfgid.Contains(sm))
                    {
                        models_for_mfgid.Add(sm);
                    }

                    //link model to the combination of both manufacturer and device type
                    Collection<MLLDriver> models_for_combination;
                    Dictionary<int, Collection<MLLModel>> mll_devtype_models;
                    if (!mManfAndTypeMLLModelMapMap.TryGetValue(sm.ManufacturerId, out mll_devtype_models))
                    {
                        mll_devtype_models = new Dictionary<int, Collection<MLLModel>>();
                        mManfAndTypeMLLModelMapMap.Add(sm.ManufacturerId, mll_devtype_models);
                    }
                    if (!mll_devtype_models.TryGetValue(sm.DeviceTypeId, out models_for_mfgid))
                    {
                        models_for_mfgid = new Collection<MLLModel>();
                        mll_devtype_models.Add(sm.DeviceTypeId, models_for_mfgid);
                    }
                    if (!models_for_mfgid.Contains(sm))
                        models_for_mfgid.Add(sm);

                    //link model id to the driver being used
                    if (!mModelIdAndMLLDriverMap.TryGetValue(sm.ModelId, out models_for_combination))
                    {
                        models_for_combination = new Collection<MLLDriver>();
                        mModelIdAndMLLDriverMap.Add(sm.ModelId, models_for_combination);
                    }
                    if (!models_for_combination.Contains(listMLLDriver[i]))
                        models_for_combination.Add(listMLLDriver[i]);

                }
            }

            //Build models catalog based om ethernet drivers
            for (int i = 0; i < listEthernetDriver.Count; i++)
            {
                ModelCollection models = listEthernetDriver[i].DriverDescriptor.Models;
                for (int j = 0; j < models.Count; j++)
                {
                    // Ethernet copies keep warm-up and cool-down times but take no settings
                    // objects, unlike serial models.
                    EthernetModel m = (EthernetModel)models[j];
                    EthernetModel em = new EthernetModel(m.ModelId, models[j].ModelName,
                        m.ManufacturerId, m.ManufacturerName, m.DeviceTypeId, m.DeviceTypeName, m.WarmupTime, m.CooldownTime,
                        listEthernetDriver[i].DriverFileName, listEthernetDriver[i].DriverVersion);

                    // As in the other families, the family list receives each model once.
                    bool fFound = listEthernetModel.Contains(em);
                    if (!fFound)
                    {
                        listEthernetModel.Add(em);
                    }

                    //link model to device type id
                    Collection<EthernetModel> models_for_devtype;
                    if (!mDevTypeToEthernetModelsMap.TryGetValue(em.DeviceTypeId, out models_for_devtype))
                    {
                        //if the key is not in the mapping, add the key
                        models_for_devtype = new Collection<EthernetModel>();
                        mDevTypeToEthernetModelsMap.Add(em.DeviceTypeId, models_for_devtype);
                    }
                    if (!models_for_devtype.Contains(em))
                    {
                        models_for_devtype.Add(em);
                    }

                    //link model to manufacturer
                    Collection<EthernetModel> models_for_mfgid;
                    if (!mManfIdToEthernetModelsMap.TryGetValue(em.ManufacturerId, out models_for_mfgid))
                    {
                        models_for_mfgid = new Collection<EthernetModel>();
                        mManfIdToEthernetModelsMap.Add(em.ManufacturerId, models_for_mfgid);
                    }
                    if (!models_for_mfgid.Contains(em))
                    {
                        models_for_mfgid.Add(em);
                    }

                    //link model to the combination of both manufacturer and device type (nested dictionary)
                    Collection<EthernetDriver> models_for_combination;
                    Dictionary<int, Collection<EthernetModel>> ethernet_devtype_models;
                    // Ethernet's nested map is keyed by manufacturer and then by device type, like
                    // the other families.
                    if (!mManfAndTypeEthernetModelMapMap.TryGetValue(em.ManufacturerId, out ethernet_devtype_models))
                    {
                        ethernet_devtype_models = new Dictionary<int, Collection<EthernetModel>>();
                        mManfAndTypeEthernetModelMapMap.Add(em.ManufacturerId, ethernet_devtype_models);
                    }
                    if (!ethernet_devtype_models.TryGetValue(em.DeviceTypeId, out models_for_mfgid))
                    {
                        models_for_mfgid = new Collection<EthernetModel>();
                        ethernet_devtype_models.Add(em.DeviceTypeId, models_for_mfgid);
                    }
                    if (!models_for_mfgid.Contains(em))
                        models_for_mfgid.Add(em);

                    //link model id to the driver used by it
                    if (!mModelIdAndEthernetDriverMap.TryGetValue(em.ModelId, out models_for_combination))
                    {
                        models_for_combination = new Collection<EthernetDriver>();
                        mModelIdAndEthernetDriverMap.Add(em.ModelId, models_for_combination);
                    }
                    // The model id bucket holds each Ethernet driver that serves this model once.
                    if (!models_for_combination.Contains(listEthernetDriver[i]))
                        models_for_combination.Add(listEthernetDriver[i]);


                }
            }

            //Build constituent dictionaries wrt HID drivers
            for (int i = 0; i < listHIDUSBDriver.Count; i++)
            {
                ModelCollection models = listHIDUSBDriver[i].DriverDescriptor.Models;
                for (int j = 0; j < models.Count; j++)
                {
                    HIDUSBModel m;
                    try
                    {
                        // A model that is not a HIDUSBModel is skipped instead of failing the
                        // whole build.
                        m = (HIDUSBModel)models[j];
                    }
                    catch
                    {
                        continue;
                    }

                    HIDUSBModel hm = new HIDUSBModel(m.ModelId, models[j].ModelName,
                        m.ManufacturerId, m.ManufacturerName, m.DeviceTypeId, m.DeviceTypeName,
                        listHIDUSBDriver[i].DriverFileName, listHIDUSBDriver[i].DriverVersion);

                    // Each HID USB copy enters listHIDUSBModel once and is then filed under all
                    // four maps.
                    bool fFound = listHIDUSBModel.Contains(hm);

                    if (!fFound)
                    {
                        listHIDUSBModel.Add(hm);
                    }

                    //link model to device type id
                    Collection<HIDUSBModel> models_for_devtype;
                    if (!mDevTypeToHIDUSBModelsMap.TryGetValue(hm.DeviceTypeId, out models_for_devtype))
                    {
                        //if the key is not in the mapping, add the key
                        models_for_devtype = new Collection<HIDUSBModel>();
                        mDevTypeToHIDUSBModelsMap.Add(hm.DeviceTypeId, models_for_devtype);
                    }
                    if (!models_for_devtype.Contains(hm))
                    {
                        models_for_devtype.Add(hm);
                    }

                    //link model to manufacturer
                    Collection<HIDUSBModel> models_for_mfgid;
                    if (!mManfIdToHIDUSBModelsMap.TryGetValue(hm.ManufacturerId, out models_for_mfgid))
                    {
                        models_for_mfgid = new Collection<HIDUSBModel>();
                        mManfIdToHIDUSBModelsMap.Add(hm.ManufacturerId, models_for_mfgid);
                    }
                    if (!models_for_mfgid.Contains(hm))
                    {
                        models_for_mfgid.Add(hm);
                    }

                    //link model to the combination of both manufacturer and device type (nested dictionary)
                    Collection<HIDUSBDriver> models_for_combination;
                    Dictionary<int, Collection<HIDUSBModel>> hidusb_devtype_models;
                    if (!mManfAndTypeHIDUSBModelMapMap.TryGetValue(hm.ManufacturerId, out hidusb_devtype_models))
                    {
                        hidusb_devtype_models = new Dictionary<int, Collection<HIDUSBModel>>();
                        mManfAndTypeHIDUSBModelMapMap.Add(hm.ManufacturerId, hidusb_devtype_models);
                    }
                    if (!hidusb_devtype_models.TryGetValue(hm.DeviceTypeId, out models_for_mfgid))
                    {
                        models_for_mfgid = new Collection<HIDUSBModel>();
                        hidusb_devtype_models.Add(hm.DeviceTypeId, models_for_mfgid);
                    }
                    if (!models_for_mfgid.Contains(hm))
                        models_for_mfgid.Add(hm);

                    //link model id to the driver used by it
                    if (!mModelIdAndHIDUSBDriverMap.TryGetValue(hm.ModelId, out models_for_combination))
                    {
                        models_for_combination = new Collection<HIDUSBDriver>();
                        mModelIdAndHIDUSBDriverMap.Add(hm.ModelId, models_for_combination);
                    }
                    // The owning HID USB driver is recorded once under this model id.
                    if (!models_for_combination.Contains(listHIDUSBDriver[i]))
                        models_for_combination.Add(listHIDUSBDriver[i]);
                }
            }

            //Build models catalog based on HID serial drivers
            for (int i = 0; i < listHIDSerialDriver.Count; i++)
            {
                ModelCollection models = listHIDSerialDriver[i].DriverDescriptor.Models;
                for (int j = 0; j < models.Count; j++)
                {
                    HIDSerialModel m;
                    try
                    {
                        // A model that is not a HIDSerialModel is skipped, as in the HID USB loop.
                        m = (HIDSerialModel)models[j];
                    }
                    catch
                    {
                        continue;
                    }

                    // The copy carries the owning HID serial driver's file name and version.
                    HIDSerialModel hsm = new HIDSerialModel(m.ModelId, models[j].ModelName,
                        m.ManufacturerId, m.ManufacturerName, m.DeviceTypeId, m.DeviceTypeName, 
                        listHIDSerialDriver[i].DriverFileName, listHIDSerialDriver[i].DriverVersion);

                    bool fFound = listHIDSerialModel.Contains(hsm);

                    if (!fFound)
                    {
                        listHIDSerialModel.Add((HIDUSBModel)hsm);
                    }

                    //link model to device type id
                    Collection<HIDSerialModel> models_for_devtype;
                    if (!mDevTypeToHIDSerialModelsMap.TryGetValue(hsm.DeviceTypeId, out models_for_devtype))
                    {
                        //if the key is not in the mapping, add the key
                        models_for_devtype = new Collection<HIDSerialModel>();
                        mDevTypeToHIDSerialModelsMap.Add(hsm.DeviceTypeId, models_for_devtype);
                    }
                    if (!models_for_devtype.Contains(hsm))
                    {
                        models_for_devtype.Add(hsm);
                    }

                    //link model to manufacturer
                    Collection<HIDSerialModel> models_for_mfgid;
                    if (!mManfIdToHIDSerialModelsMap.TryGetValue(hsm.ManufacturerId, out models_for_mfgid))
                    {
                        models_for_mfgid = new Collection<HIDSerialModel>();
                        mManfIdToHIDSerialModelsMap.Add(hsm.ManufacturerId, models_for_mfgid);
                    }
                    if (!models_for_mfgid.Contains(hsm))
                    {
                        models_for_mfgid.Add(hsm);
                    }

                    //link model to the combination of both manufacturer and device type (nested dictionary)
                    Collection<HIDSerialDriver> models_for_combination;
                    Dictionary<int, Collection<HIDSerialModel>> hidserial_devtype_models;
                    if (!mManfAndTypeHIDSerialModelMapMap.TryGetValue(hsm.ManufacturerId, out hidserial_devtype_models))
                    {
                        hidserial_devtype_models = new Dictionary<int, Collection<HIDSerialModel>>();
                        mManfAndTypeHIDSerialModelMapMap.Add(hsm.ManufacturerId, hidserial_devtype_models);
                    }
                    if (!hidserial_devtype_models.TryGetValue(hsm.DeviceTypeId, out models_for_mfgid))
                    {
                        models_for_mfgid = new Collection<HIDSerialModel>();
                        hidserial_devtype_models.Add(hsm.DeviceTypeId, models_for_mfgid);
                    }
                    if (!models_for_mfgid.Contains(hsm))
                        models_for_mfgid.Add(hsm);

                    //link model id to the driver used by it
                    if (!mModelIdAndHIDSerialDriverMap.TryGetValue(hsm.ModelId, out models_for_combination))
                    {
                        models_for_combination = new Collection<HIDSerialDriver>();
                        mModelIdAndHIDSerialDriverMap.Add(hsm.ModelId, models_for_combination);
                    }
                    // The owning HID serial driver is recorded once under this model id.
                    if (!models_for_combination.Contains(listHIDSerialDriver[i]))
                        models_for_combination.Add(listHIDSerialDriver[i]);
                }
            }

            //Build models catalog based on all the IR drivers

            for (int i = 0; i < listIRDriver.Count; i++)
            {
                // Each IR driver supplies one model through IrModel. That object is indexed as is,
                // not copied, so the lists and maps share it with the driver.
                IRModel m = listIRDriver[i].IrModel;

                bool fFound = listIRModel.Contains(m);

                if (!fFound)
                {
                    listIRModel.Add(m);
                }

                //link model to device type id
                Collection<IRModel> models_for_devtype;
                if (!mDevTypeToIRModelsMap.TryGetValue(m.DeviceTypeId, out models_for_devtype))
                {
                    //if the key is not in the mapping, add the key
                    models_for_devtype = new Collection<IRModel>();
                    mDevTypeToIRModelsMap.Add(m.DeviceTypeId, models_for_devtype);
                }
                if (!models_for_devtype.Contains(m))
                {
                    models_for_devtype.Add(m);
                }

                //link model to manufacturer
                Collection<IRModel> models_for_mfgid;
                if (!mManfIdToIRModelsMap.TryGetValue(m.ManufacturerId, out models_for_mfgid))
                {
                    models_for_mfgid = new Collection<IRModel>();
                    mManfIdToIRModelsMap.Add(m.ManufacturerId, models_for_mfgid);
                }
                if (!models_for_mfgid.Contains(m))
                {
                    models_for_mfgid.Add(m);
                }

                //link model to the combination of both manufacturer and device type (nested dictionary)
                Collection<IRDriver> models_for_combination;
                Dictionary<int, Collection<IRModel>> ir_devtype_models;
                if (!mManfAndTypeIRModelMapMap.TryGetValue(m.ManufacturerId, out ir_devtype_models))
                {
                    ir_devtype_models = new Dictionary<int, Collection<IRModel>>();
                    mManfAndTypeIRModelMapMap.Add(m.ManufacturerId, ir_devtype_models);
                }
                if (!ir_devtype_models.TryGetValue(m.DeviceTypeId, out models_for_mfgid))
                {
                    models_for_mfgid = new Collection<IRModel>();
                    ir_devtype_models.Add(m.DeviceTypeId, models_for_mfgid);
                }
                if (!models_for_mfgid.Contains(m))
                    models_for_mfgid.Add(m);

                //link model id to the driver used by it
                if (!mModelIdAndIrDriverMap.TryGetValue(m.ModelId, out models_for_combination))
                {
                    models_for_combination = new Collection<IRDriver>();
                    mModelIdAndIrDriverMap.Add(m.ModelId, models_for_combination);
                }
                // The IR driver is added once to its model id's bucket.
                if (!models_for_combination.Contains(listIRDriver[i]))
                    models_for_combination.Add(listIRDriver[i]);
            }

            //Set the flag to indicate that we have read the xml files
            if (!bReadSerialXMLFile)
            {
                // Runs only after all six families are indexed, so each file is written from the
                // complete catalog. A family whose flag is still false gets its XML file written
                // and the flag set, so later calls do not write it again.
                WriteSerialXMLFile();
                bReadSerialXMLFile = true;
            }
            if (!bReadEthernetXMLFile)
            {
                WriteEthernetXMLFile();
                bReadEthernetXMLFile = true;
            }
            if (!bReadIrXMLFile)
            {
                WriteIrXMLFile();
                bReadIrXMLFile = true;
            }
           
            if (!bReadGC2MLLXMLFile)
            {
                // The MLL file's write is guarded by bReadGC2MLLXMLFile.
                WriteMLLXMLFile();
                bReadGC2MLLXMLFile = true;
            }
            if (!bReadHIDUSBXMLFile)
            {
                WriteHIDUSBXMLFile();
                bReadHIDUSBXMLFile = true;
            }
            if (!bReadHIDSerialXMLFile)
            {
                WriteHIDSerialXMLFile();
                bReadHIDSerialXMLFile = true;
            }
        }

        /// <summary>
        /// True only when a listed entry matches on all four fields. Size, location and timestamp
        /// must be equal, and the name is compared ignoring case under the invariant culture. An
        /// entry for "proj.dll" with location 0, size 1200 and timestamp 500 matches "PROJ.DLL"
        /// with the same numbers, but not with timestamp 501. A missing list or item collection
        /// means no driver is bad.
        /// </summary>
        public bool IsDriverBad(Drvr drvr)
        {
            bool bRetValue = false;

            if (badDriverList == null || badDriverList.Items == null)
            {
                return bRetValue;
            }

            foreach (Drvr drvrInList in badDriverList.Items)
            {
                if (drvr.sz == drvrInList.sz && String.Compare(drvr.nm, drvrInList.nm, true, System.Globalization.CultureInfo.InvariantCulture ) == 0
                    && drvr.loc == drvrInList.loc && drvr.ts == drvrInList.ts)
                {
                    bRetValue = true;
                    break;
                }
            }
            return bRetValue;
        }

        /// <summary>
        /// Returns the index of the newly appended entry, or -1 when a four-field match is already
        /// listed, so duplicates are never added. The list object is created on the first add.
        /// </summary>
        public int AddBadDriver(Drvr drvr)
        {
            if (!IsDriverBad(drvr))
            {
                if (badDriverList == null)
                {
                    badDriverList = new ls_drvrs();
                }

                badDriverList.Items.Add(drvr);
                return badDriverList.Items.Count - 1;
            }
            return -1;
        }

        /// <summary>
        /// Remove is attempted only when a four-field match exists, and false comes back otherwise.
        /// Which entry Remove takes out is decided by the list's own equality for Drvr, not by the
        /// four-field match, so the result is also false when Remove finds no equal item.
        /// </summary>
        public bool RemoveBadDriver(Drvr drvr)
        {
            return (IsDriverBad(drvr) && badDriverList.Items.Remove(drvr));
        }

        #endregion
    }

    #endregion
}
