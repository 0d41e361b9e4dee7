/*
 * Builds and serves an in-memory catalog of device drivers, split by driver type into lists of
 * drivers, models, manufacturers and device types. Alongside these lists it keeps maps from device
 * type, manufacturer id, driver name and model id to models and drivers. The constructor only
 * allocates these structures and sets the file names. The readers here then fill them from the IR
 * cache, the loose driver list, the main package and the Working folder, while a one-second timer
 * drains queues of added and removed driver paths into the catalog. Manufacturer and model ids are
 * shared across all driver types through GetValidModelId and GetValidManufacturerId under
 * listManufacturerModelLock, and the public queries filter snapshots of the lists or load one
 * driver in full.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Timers;
using System.Xml;

using Lanterex.IO.Compression.Package;
using Lanterex.Drivers.Catalog.Data_Objects;

namespace Lanterex.Drivers.Catalog
{
    /// <summary>
    /// Constructor, file names, id look-ups, the loose driver list, the IR cache reader, the main
    /// package readers and the queries DriverCatalogClient hands on.
    /// </summary>
    public partial class DriverCatalog
    {
        #region file names and locks
        private object lockThis = new object();
        private static object obj = new object();
        /// <summary>
        /// Cache file names relative to the driver folder. The IR and loose-list names also name
        /// the system-wide mutexes their readers take, and the serial, MLL and Ethernet names are
        /// also the stream names looked up inside the main package.
        /// </summary>
        private string ethernetxml;
        private string irxml;
        private string mllxml;
        private string hidusbxml;
        private string hidserialxml;
        private string loosedriverlist;
        private string badDriverListName;
        /// <summary>
        /// Package XML beside LanterexMain.pkg, holding the package time stamp.
        /// </summary>
        private string pkgxml;
        #endregion

        /// <summary>
        /// Creates the lists, maps, queues and their mutexes, the update timer and the folder
        /// monitor thread, and sets the file names; starts nothing.
        /// </summary>
        public DriverCatalog()
        {
            // The per-type lists and maps all start empty, so queries made before any reader runs
            // return empty results.
            badDriverList = new ls_drvrs();
            listSerialDriver = new SerialDriverList();
            listMLLDriver = new MLLDriverList();
            listSerialModel = new SerialModelList();
            listMLLModel = new MLLModelList();
            listIRDriver = new IRDriverList();
            listIRModel = new IRModelList();
            listEthernetDriver = new EthernetDriverList();
            listEthernetModel = new EthernetModelList();
            listSerialManufacturer = new List<Manufacturer>();
            listMLLManufacturer = new List<Manufacturer>();
            listIRManufacturer = new List<Manufacturer>();
            listEthernetManufacturer = new List<Manufacturer>();
            listSerialDeviceType = new List<DeviceType>();
            listMLLDeviceType = new List<DeviceType>();
            listIRDeviceType = new List<DeviceType>();
            listEthernetDeviceType = new List<DeviceType>();

            mDriverFileInfoMap = new Dictionary<string, DriverFileInfo>();
            mDevTypeToEthernetModelsMap = new Dictionary<int, Collection<EthernetModel>>();
            mManfIdToEthernetModelsMap = new Dictionary<int, Collection<EthernetModel>>();
            mDrivernameToEthernetDriverMap = new Dictionary<string, EthernetDriver>();
            mManfAndTypeEthernetModelMapMap = new Dictionary<int, Dictionary<int, Collection<EthernetModel>>>();
            mModelIdAndEthernetDriverMap = new Dictionary<int, Collection<EthernetDriver>>();
            mDevTypeToSerialModelsMap = new Dictionary<int, Collection<SerialModel>>();
            mManfIdToSerialModelsMap = new Dictionary<int, Collection<SerialModel>>();
            mDrivernameToSerialDriverMap = new Dictionary<string, SerialDriver>();
            mManfAndTypeSerialModelMapMap = new Dictionary<int, Dictionary<int, Collection<SerialModel>>>();
            mModelIdAndSerialDriverMap = new Dictionary<int, Collection<SerialDriver>>();
            mDevTypeToMLLModelsMap = new Dictionary<int, Collection<MLLModel>>();
            mManfIdToMLLModelsMap = new Dictionary<int, Collection<MLLModel>>();
            mDrivernameToMLLDriverMap = new Dictionary<string, MLLDriver>();
            mManfAndTypeMLLModelMapMap = new Dictionary<int, Dictionary<int, Collection<MLLModel>>>();
            mModelIdAndMLLDriverMap = new Dictionary<int, Collection<MLLDriver>>();

            listHIDUSBDriver = new HIDUSBDriverList();
            listHIDUSBModel = new HIDUSBModelList();
            listHIDUSBManufacturer = new List<Manufacturer>();
            listHIDUSBDeviceType = new List<DeviceType>();
            mDevTypeToHIDUSBModelsMap = new Dictionary<int, Collection<HIDUSBModel>>();
            mManfIdToHIDUSBModelsMap = new Dictionary<int, Collection<HIDUSBModel>>();
            mDrivernameToHIDUSBDriverMap = new Dictionary<string, HIDUSBDriver>();
            mManfAndTypeHIDUSBModelMapMap = new Dictionary<int, Dictionary<int, Collection<HIDUSBModel>>>();
            mModelIdAndHIDUSBDriverMap = new Dictionary<int, Collection<HIDUSBDriver>>();

            listHIDSerialModel = new HIDSerialModelList();
            listHIDSerialDriver = new HIDSerialDriverList();
            listHIDSerialManufacturer = new List<Manufacturer>();
            listHIDSerialDeviceType = new List<DeviceType>();
            mDevTypeToHIDSerialModelsMap = new Dictionary<int, Collection<HIDSerialModel>>();
            mManfIdToHIDSerialModelsMap = new Dictionary<int, Collection<HIDSerialModel>>();
            mDrivernameToHIDSerialDriverMap = new Dictionary<string, HIDSerialDriver>();
            mManfAndTypeHIDSerialModelMapMap = new Dictionary<int, Dictionary<int, Collection<HIDSerialModel>>>();
            mModelIdAndHIDSerialDriverMap = new Dictionary<int, Collection<HIDSerialDriver>>();

            mDevTypeToIRModelsMap = new Dictionary<int, Collection<IRModel>>();
            mManfIdToIRModelsMap = new Dictionary<int, Collection<IRModel>>();
            mDrivernameToIrDriverMap = new Dictionary<string, IRDriver>();
            mManfAndTypeIRModelMapMap = new Dictionary<int, Dictionary<int, Collection<IRModel>>>();
            mModelIdAndIrDriverMap = new Dictionary<int, Collection<IRDriver>>();

            // delayTimer_Elapsed drains these queues, each under its own mutex.
            // mutexLooseDriverList guards edits of the in-memory loose driver list document.
            AddDriverQueue = new Queue<string>();
            RemoveDriverQueue = new Queue<string>();
            AddDriverQueueMutex = new Mutex();
            RemoveDriverQueueMutex = new Mutex();
            mutexLooseDriverList = new Mutex();

            xmlDocLooseDriverList = new XmlDocument();
            xmlDocPkgXML = new XmlDocument();
            xmlDocSerialXML = new XmlDocument();

            // Fires every 1000 ms once StartTimerUpdateDriverCatalog starts it.
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so two ticks can
            // overlap, and the handler guards against that.
            delayTimer = new System.Timers.Timer(1000);
            delayTimer.Elapsed += new ElapsedEventHandler(delayTimer_Elapsed);

            // The thread is only created here; nothing in the constructor starts it.
            DriverFolderMonitorThread = new Thread(DriverFolderMonitoring);

            // Every driver path below is built as this folder plus a backslash and a file name.
            // BuildUncompressedDrivers can replace the folder.
            mSearchDirectory = Utility.GetDriverInstallationFolderPath();

            serialxml = "driver_catalog_serial.xml";
            ethernetxml = "driver_catalog_ethernet.xml";
            irxml = "driver_catalog_ir.xml";
            mllxml = "driver_catalog_mll.xml";
            hidusbxml = "driver_catalog_hidusb.xml";
            hidserialxml = "driver_catalog_hidserial.xml";
            loosedriverlist = "driver_catalog_loosedriverlist.xml";
            badDriverListName = "driver_catalog_baddriverlist.xml";
            pkgxml = "lanterexmain_pkg.xml";

            // Attribute names that the cache readers pass to GetAttribute, such as model_id on a
            // model element.
            m_model_name = "model_name";
            m_model_id = "model_id";
            m_mfg_name = "mfg_name";
            m_mfg_id = "mfg_id";
            m_dev_type_name = "dev_type_name";
            m_dev_type_id = "dev_type_id";
            m_pwr_up = "pwr_up";
            m_pwr_down = "pwr_down";
            m_driver_name = "driver_name";
            m_driver_version = "driver_version";
            m_driver_minor_version = "driver_minor_version";
            m_driver_location = "driver_location";
        }

        #region update timer
        /// <summary>
        /// Drains the remove queue and then the add queue the folder watcher fills, and hands
        /// them to the catalog. A tick that comes while the previous one still works is skipped.
        /// </summary>
        private void delayTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // TryEnter returns false at once instead of waiting, so an overlapping tick simply
            // leaves. The queued items stay put for the next tick.
            if (!Monitor.TryEnter(delayTimer))
                return;

            try
            {
                List<string> removeList = new List<string>();
                // Only the dequeueing runs under the queue mutex. The catalog work below runs
                // without it, so new paths can be queued meanwhile.
                RemoveDriverQueueMutex.WaitOne();
                while (RemoveDriverQueue.Count > 0)
                    removeList.Add(RemoveDriverQueue.Dequeue());
                RemoveDriverQueueMutex.ReleaseMutex();

                List<string> addList = new List<string>();
                AddDriverQueueMutex.WaitOne();
                while (AddDriverQueue.Count > 0)
                {
                    string path = AddDriverQueue.Dequeue();
                    // A path that was queued and then deleted before this tick is dropped here and
                    // not queued again.
                    if (File.Exists(path))
                        addList.Add(path);
                }
                AddDriverQueueMutex.ReleaseMutex();

                // Removals run before additions. A path in both queues, such as a file deleted and
                // rewritten within one second, therefore ends up in the catalog if it still
                // exists.
                if (removeList.Count > 0)
                    RemoveDriverFromCatalog(removeList);

                if (addList.Count > 0)
                {
                    // The last read of the batch rebuilds the models and sends REFRESH.
                    driversWereAdded = true;
                    AddDriverToCatalog(addList);
                }
            }
            catch (Exception ex)
            {
                // The error is only logged; the batch is not retried because its items were
                // already taken off the queues.
                dataTracerForm.ShowTraceData(" " + ex.Message, "delayTimer_Elapsed", LogLevel.Error);
            }
            finally
            {
                // Runs only after a successful TryEnter, so each Exit pairs with one entry.
                Monitor.Exit(delayTimer);
            }
        }

        public void StartTimerUpdateDriverCatalog()
        {
            delayTimer.Start();
        }

        public void StopTimerUpdateDriverCatalog()
        {
            delayTimer.Stop();
        }
        #endregion

        #region look-ups
        /// <summary>
        /// Linear search that returns the index of the first entry with the id, or -1. It is also
        /// used on query results to keep ids unique.
        /// </summary>
        int FindItemIndex(List<DeviceType> list, int id)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].DeviceTypeID == id)
                    return i;
            }
            return -1;
        }

        int FindItemIndex(List<Manufacturer> list, int id)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].ManufacturerID == id)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// File names match ignoring case, so FOO.PKE and foo.pke count as the same driver.
        /// </summary>
        int FindItemIndex(SerialDriverList list, string driverFileName)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (string.Compare(list[i].DriverFileName, driverFileName, StringComparison.OrdinalIgnoreCase) == 0)
                    return i;
            }
            return -1;
        }

        int FindItemIndex(MLLDriverList list, string driverFileName)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (string.Compare(list[i].DriverFileName, driverFileName, StringComparison.OrdinalIgnoreCase) == 0)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// One id per manufacturer and model name pair, shared by all catalogs: the id of a pair
        /// already seen, else the given id when no other pair holds it, else the next free id. A
        /// model without a name keeps the id given (-1 marks a corrupt driver).
        /// </summary>
        int GetValidModelId(string mfg, string model, int id)
        {
            // Nothing is recorded for an unnamed model, so it neither takes nor reserves an id.
            if (string.IsNullOrEmpty(model))
                return id;

            // Example against a list holding (A, M1, 5) and (B, M2, 7): (a, m1, 9) returns 5, (C,
            // M3, 5) finds 5 taken and gets 8, and (C, M3, 6) keeps 6. The loop also tracks the
            // highest id and whether the given id is in use.
            lock (listManufacturerModelLock)
            {
                int maxId = 0;
                bool idTaken = false;
                foreach (ManufacturerModel item in listManufacturerModels)
                {
                    if (string.Compare(item.ManufacturerName, mfg, StringComparison.OrdinalIgnoreCase) == 0
                        && string.Compare(item.ModelName, model, StringComparison.OrdinalIgnoreCase) == 0)
                        return item.ManufacturerModelID;
                    if (item.ManufacturerModelID == id)
                        idTaken = true;
                    if (item.ManufacturerModelID > maxId)
                        maxId = item.ManufacturerModelID;
                }

                // A negative id, or one another pair holds, becomes the highest id plus one. With
                // an empty list maxId stays 0, so the first such pair gets 1.
                if (id < 0 || idTaken)
                    id = maxId + 1;

                // The pair is remembered, so later calls with the same names return this id
                // whatever id they pass.
                ManufacturerModel entry = new ManufacturerModel();
                entry.ManufacturerName = mfg;
                entry.ModelName = model;
                entry.ManufacturerModelID = id;
                listManufacturerModels.Add(entry);
                return id;
            }
        }

        /// <summary>
        /// The id the catalog knows for the manufacturer name, else the given id; a new
        /// manufacturer without an id gets the next free one and is listed.
        /// </summary>
        int GetValidManufacturerId(string mfg, int id)
        {
            // Example with manufacturers 1 and 3 listed: an unknown name with id -1 gets 4 and is
            // listed. An unknown name with id 10 gets 10 but is not listed, and an empty name with
            // -1 stays -1.
            lock (listManufacturerModelLock)
            {
                int maxId = 0;
                foreach (Manufacturer item in listManufacturer)
                {
                    if (string.Compare(item.ManufacturerName, mfg, StringComparison.OrdinalIgnoreCase) == 0)
                        return item.ManufacturerID;
                    if (item.ManufacturerID > maxId)
                        maxId = item.ManufacturerID;
                }

                if (id < 0 && !string.IsNullOrEmpty(mfg))
                {
                    Manufacturer manufacturer = new Manufacturer();
                    manufacturer.ManufacturerName = mfg;
                    manufacturer.ManufacturerID = maxId + 1;
                    listManufacturer.Add(manufacturer);
                    id = manufacturer.ManufacturerID;
                }
                return id;
            }
        }

        /// <summary>
        /// Id of the manufacturer with this name (case ignored), or -1.
        /// </summary>
        public static int LookManufacturerID(string manufacturerName)
        {
            // Only the query is trimmed; stored names are compared as they are.
            if (manufacturerName == null)
                return -1;
            lock (listManufacturerModelLock)
            {
                foreach (Manufacturer item in listManufacturer)
                {
                    if (string.Compare(item.ManufacturerName, manufacturerName.Trim(), StringComparison.OrdinalIgnoreCase) == 0)
                        return item.ManufacturerID;
                }
            }
            return -1;
        }

        /// <summary>
        /// Id of the device type with this name (case ignored), or -1.
        /// </summary>
        public static int LookDeviceTypeID(string deviceTypeName)
        {
            if (deviceTypeName == null)
                return -1;
            lock (listDeviceTypeLock)
            {
                foreach (DeviceType item in listDeviceType)
                {
                    if (string.Compare(item.DeviceTypeName, deviceTypeName.Trim(), StringComparison.OrdinalIgnoreCase) == 0)
                        return item.DeviceTypeID;
                }
            }
            return -1;
        }

        /// <summary>
        /// Name of the manufacturer with this id, or an empty string.
        /// </summary>
        public string LookManufacturerName(int id)
        {
            // Returns the first manufacturer with this id, matched under the same lock the id
            // assignment uses.
            lock (listManufacturerModelLock)
            {
                foreach (Manufacturer item in listManufacturer)
                {
                    if (item.ManufacturerID == id)
                        return item.ManufacturerName;
                }
            }
            return "";
        }
        #endregion

        #region loose driver list
        /// <summary>
        /// Loads the loose driver list (drvr@nm,ts,sz) and records the time stamp and size of each
        /// listed driver whose file is still in the folder. False when the list can't be read.
        /// </summary>
        bool ReadLooseDriverListXMLFile(string strXMLFile)
        {
            // The mutex is named after the list file, so every process opening it by that name
            // shares it. When none exists yet, OpenExisting throws and the mutex is created here
            // without taking ownership.
            bool bRet = false;
            Mutex mutex = null;
            try
            {
                mutex = Mutex.OpenExisting(loosedriverlist);
            }
            catch (WaitHandleCannotBeOpenedException)
            {
                mutex = new Mutex(false, loosedriverlist);
            }

            // The release in finally happens only when WaitForMutex reported that the lock was
            // taken.
            bool hasLocked = Utility.WaitForMutex(mutex);
            try
            {
                xmlDocLooseDriverList.Load(strXMLFile);
                foreach (XmlElement element in xmlDocLooseDriverList.GetElementsByTagName("drvr"))
                {
                    // Names are lowercased because the map holds lowercase keys, as ReadIrXMLFile
                    // expects when it looks drivers up. A listed driver whose file is gone from
                    // the driver folder is left out.
                    string name = element.GetAttribute("nm").ToLower();
                    if (!File.Exists(mSearchDirectory + "\\" + name))
                        continue;

                    DriverFileInfo info = new DriverFileInfo();
                    info.ModelName = name;
                    // The model id stays unknown (-1); only name, time stamp and size are recorded
                    // here.
                    info.ModelID = -1;
                    // A missing ts or sz gives an empty string, which Convert.ToInt64 rejects with
                    // a FormatException. That ends the loop, keeps the entries already read and
                    // returns false.
                    info.TimeStamp = Convert.ToInt64(element.GetAttribute("ts"));
                    info.FileSize = Convert.ToInt64(element.GetAttribute("sz"));
                    // The indexer overwrites, so a name listed twice keeps its last entry.
                    mDriverFileInfoMap[name] = info;
                }
                bRet = true;
            }
            catch (Exception ex)
            {
                dataTracerForm.ShowTraceData(" " + ex.Message, "ReadLooseDriverListXMLFile", LogLevel.Error);
                // no list yet: an empty one, as the import and subscription dialogs load its InnerXml
                if (xmlDocLooseDriverList.DocumentElement == null)
                    xmlDocLooseDriverList.AppendChild(xmlDocLooseDriverList.CreateElement("ls_drvrs"));
            }
            finally
            {
                if (hasLocked)
                    mutex.ReleaseMutex();
            }
            return bRet;
        }

        /// <summary>
        /// Adds the driver to the loose driver list, or updates its time stamp and size; false
        /// when it is listed unchanged. The caller saves the list.
        /// </summary>
        bool AddDriverElementToLooseDriverListXMLFile(string name, string ts, string size)
        {
            // In-memory edits take mutexLooseDriverList, an unnamed mutex of this instance, not
            // the named mutex held around the file load.
            mutexLooseDriverList.WaitOne();
            try
            {
                // Creates the ls_drvrs root when no list was loaded, so the first driver can be
                // appended.
                if (xmlDocLooseDriverList.DocumentElement == null)
                    xmlDocLooseDriverList.AppendChild(xmlDocLooseDriverList.CreateElement("ls_drvrs"));

                foreach (XmlElement element in xmlDocLooseDriverList.DocumentElement.GetElementsByTagName("drvr"))
                {
                    if (string.Compare(element.GetAttribute("nm"), name, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        // Values are compared as exact strings, so "0100" against "100" counts as
                        // a change and is written.
                        if (element.GetAttribute("ts") == ts && element.GetAttribute("sz") == size)
                            return false;
                        element.SetAttribute("ts", ts);
                        element.SetAttribute("sz", size);
                        return true;
                    }
                }

                XmlElement drvr = xmlDocLooseDriverList.CreateElement("drvr");
                drvr.SetAttribute("nm", name);
                drvr.SetAttribute("ts", ts);
                drvr.SetAttribute("sz", size);
                xmlDocLooseDriverList.DocumentElement.AppendChild(drvr);
                return true;
            }
            finally
            {
                mutexLooseDriverList.ReleaseMutex();
            }
        }

        /// <summary>
        /// Takes the driver off the loose driver list; false when it was not listed. The caller
        /// saves the list.
        /// </summary>
        bool RemoveDriverElementFromLooseDriverListXMLFile(string name)
        {
            mutexLooseDriverList.WaitOne();
            try
            {
                if (xmlDocLooseDriverList.DocumentElement == null)
                    return false;

                foreach (XmlElement element in xmlDocLooseDriverList.DocumentElement.GetElementsByTagName("drvr"))
                {
                    if (string.Compare(element.GetAttribute("nm"), name, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        // Returning straight after the removal avoids walking the live node list
                        // once it has changed. Only the first matching entry goes, so a duplicate
                        // name would stay.
                        element.ParentNode.RemoveChild(element);
                        return true;
                    }
                }
                return false;
            }
            finally
            {
                mutexLooseDriverList.ReleaseMutex();
            }
        }
        #endregion

        #region IR cache
        /// <summary>
        /// Reads the IR cache that WriteIrXMLFile writes: manufacturers, device types, and for each
        /// model its drivers, which are kept as stubs (no IR functions) until fetched. Returns true
        /// once a model element was processed.
        /// </summary>
        private bool ReadIrXMLFile(string strXMLFile)
        {
            bool blnRetVal = false;
            Mutex mutex = null;
            bool hasLocked = false;

            try
            {
                // The same named-mutex scheme as the loose list. Here a missing mutex is also
                // logged as an error before it is created.
                mutex = Mutex.OpenExisting(irxml);
            }
            catch (WaitHandleCannotBeOpenedException ex)
            {
                mutex = new Mutex(false, irxml);
                dataTracerForm.ShowTraceData(" " + ex.Message, "ReadIrXMLFile", LogLevel.Error);
            }

            try
            {
                XmlDocument doc = new XmlDocument();
                hasLocked = Utility.WaitForMutex(mutex);
                try
                {
                    // A null XmlResolver stops the load from fetching external entities or DTDs.
                    XmlTextReader reader = new XmlTextReader(strXMLFile);
                    reader.XmlResolver = null;
                    doc.Load(reader);
                    reader.Close();
                }
                finally
                {
                    // The mutex covers only reading the file; the parsing below works on the
                    // in-memory document.
                    if (hasLocked)
                        mutex.ReleaseMutex();
                }

                foreach (XmlElement manufacturer in doc.GetElementsByTagName("mfg"))
                {
                    // A manufacturer joins the IR list only when its id is new there.
                    // GetValidManufacturerId also lists it in the shared manufacturer list when
                    // its id is negative, and its result is not used.
                    int manInt = Utility.TryParseInt(manufacturer.GetAttribute(m_mfg_id));
                    string manName = manufacturer.GetAttribute(m_mfg_name);
                    if (FindItemIndex(listIRManufacturer, manInt) < 0)
                    {
                        Manufacturer man = new Manufacturer();
                        man.ManufacturerID = manInt;
                        man.ManufacturerName = manName;
                        listIRManufacturer.Add(man);
                    }
                    GetValidManufacturerId(manName, manInt);
                }

                foreach (XmlElement devType in doc.GetElementsByTagName("dev_type"))
                {
                    int devTypeInt = Utility.TryParseInt(devType.GetAttribute(m_dev_type_id));
                    // Ids of 0 or below go to DEVICETYPE_OTHER, the same rule models use below, so
                    // models and device types keep matching ids.
                    if (devTypeInt <= 0)
                        devTypeInt = DEVICETYPE_OTHER;
                    if (FindItemIndex(listIRDeviceType, devTypeInt) < 0)
                    {
                        DeviceType dt = new DeviceType();
                        dt.DeviceTypeID = devTypeInt;
                        dt.DeviceTypeName = devType.GetAttribute(m_dev_type_name);
                        listIRDeviceType.Add(dt);
                    }
                }

                // Checked once per read. It decides whether drivers recorded as coming from the
                // package can still be kept.
                bool packageThere = File.Exists(mSearchDirectory + "\\LanterexMain.pkg");
                foreach (XmlElement el in doc.GetElementsByTagName("model"))
                {
                    string modName = el.GetAttribute(m_model_name);
                    string mfName = el.GetAttribute(m_mfg_name);
                    // The id comes from the shared pair table, so one manufacturer and model name
                    // keep one id across all catalogs even when the cache holds another.
                    int modInt = GetValidModelId(mfName, modName, Utility.TryParseInt(el.GetAttribute(m_model_id)));
                    int mfInt = GetValidManufacturerId(mfName, Utility.TryParseInt(el.GetAttribute(m_mfg_id)));
                    int dtInt = Utility.TryParseInt(el.GetAttribute(m_dev_type_id));
                    if (dtInt <= 0)
                        dtInt = DEVICETYPE_OTHER;

                    foreach (XmlElement drv in el.GetElementsByTagName("driver"))
                    {
                        // Trimmed and lowercased to match the keys of mDriverFileInfoMap and the
                        // driver name map.
                        string strDriverName = drv.GetAttribute(m_driver_name).Trim().ToLower();
                        int intDriverVersion = Utility.TryParseInt(drv.GetAttribute(m_driver_version));
                        int intDriverLocation = Utility.TryParseInt(drv.GetAttribute(m_driver_location));

                        // Defaults for a driver with no loose-list entry: time stamp -1 and size
                        // 0.
                        long driverTimestamp = -1;
                        long driverFileSize = 0;
                        DriverFileInfo driverInfo = null;
                        mDriverFileInfoMap.TryGetValue(strDriverName, out driverInfo);
                        // A driver with loose-list info keeps its time stamp and size. Without it,
                        // a driver at location 2 is dropped, a driver at location 0 is dropped
                        // when the main package is missing, and any other driver is kept with -1
                        // and 0.
                        if (driverInfo != null)
                        {
                            driverTimestamp = driverInfo.TimeStamp;
                            driverFileSize = driverInfo.FileSize;
                        }
                        else if ((intDriverLocation == (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR) ||
                            ((intDriverLocation == (int)DriverFileLocation.DRIVERFILELOCATION_PKG) && !packageThere))
                        {
                            // The loose file or the package it came from is gone.
                            continue;
                        }

                        // The driver is a stub built only from cache values, with its model
                        // attached. GetIrDriverInfoFromPackage later puts the loaded driver in its
                        // place.
                        IRDriver drvr = new IRDriver(driverTypes.DRIVERTYPE_IR, strDriverName, intDriverVersion, intDriverLocation, driverTimestamp, driverFileSize);
                        IRModel model = new IRModel();
                        model.ModelId = modInt;
                        model.ModelName = modName;
                        model.ManufacturerId = mfInt;
                        model.ManufacturerName = mfName;
                        model.DeviceTypeId = dtInt;
                        model.DeviceTypeName = el.GetAttribute(m_dev_type_name);
                        model.DriverFileName = strDriverName;
                        model.Version = intDriverVersion;
                        drvr.IrModel = model;

                        // The IR list uses listSerialDriverLock, like the other driver lists here.
                        // A driver already listed is skipped along with all the model and map
                        // updates below.
                        lock (listSerialDriverLock)
                        {
                            if (listIRDriver.Contains(drvr) >= 0)
                                continue;
                            listIRDriver.Add(drvr);
                            mDrivernameToIrDriverMap[strDriverName] = drvr;
                            dataTracerForm.ShowTraceData(" Add IR Driver: " + drvr.DriverFileName + " Driver Models: " + modName, "ReadIrXMLFile", LogLevel.Debug);
                        }

                        // Each of the index updates below creates its bucket on first use and
                        // skips an entry the bucket already holds.
                        if (!listIRModel.Contains(model))
                            listIRModel.Add(model);

                        // Device type id to models.
                        Collection<IRModel> models;
                        if (!mDevTypeToIRModelsMap.TryGetValue(model.DeviceTypeId, out models))
                        {
                            models = new Collection<IRModel>();
                            mDevTypeToIRModelsMap.Add(model.DeviceTypeId, models);
                        }
                        if (!models.Contains(model))
                            models.Add(model);

                        // Manufacturer id to models, reusing the same local variable.
                        if (!mManfIdToIRModelsMap.TryGetValue(model.ManufacturerId, out models))
                        {
                            models = new Collection<IRModel>();
                            mManfIdToIRModelsMap.Add(model.ManufacturerId, models);
                        }
                        if (!models.Contains(model))
                            models.Add(model);

                        // Manufacturer id, then device type id, to models; both levels are created
                        // on demand.
                        Dictionary<int, Collection<IRModel>> typeMap;
                        if (!mManfAndTypeIRModelMapMap.TryGetValue(model.ManufacturerId, out typeMap))
                        {
                            typeMap = new Dictionary<int, Collection<IRModel>>();
                            mManfAndTypeIRModelMapMap.Add(model.ManufacturerId, typeMap);
                        }
                        if (!typeMap.TryGetValue(model.DeviceTypeId, out models))
                        {
                            models = new Collection<IRModel>();
                            typeMap.Add(model.DeviceTypeId, models);
                        }
                        if (!models.Contains(model))
                            models.Add(model);

                        // Model id to drivers. One model id can collect several drivers, for
                        // example several driver files for the same model.
                        Collection<IRDriver> drivers;
                        if (!mModelIdAndIrDriverMap.TryGetValue(model.ModelId, out drivers))
                        {
                            drivers = new Collection<IRDriver>();
                            mModelIdAndIrDriverMap.Add(model.ModelId, drivers);
                        }
                        if (!drivers.Contains(drvr))
                            drivers.Add(drvr);
                    }
                    // Set for each model element even when all its drivers were skipped, so true
                    // only means the cache held a model.
                    blnRetVal = true;
                }
                return blnRetVal;
            }
            catch (Exception ex)
            {
                // Entries added before the failure stay in the lists and maps even though false is
                // returned.
                dataTracerForm.ShowTraceData(" " + ex.Message, "ReadIrXMLFile", LogLevel.Error);
                return false;
            }
        }
        #endregion

        #region main package
        /// <summary>
        /// Reads the package time stamp beside LanterexMain.pkg and, for each of the serial, MLL
        /// and Ethernet catalogs whose cache was not read, the catalog stream that the main package
        /// holds under the cache's file name.
        /// </summary>
        void ReadDriversFromPackage()
        {
            // Without the main package nothing is read, not even the package XML.
            string packagePath = mSearchDirectory + "\\LanterexMain.pkg";
            if (!File.Exists(packagePath))
                return;

            string pkgXmlPath = mSearchDirectory + "\\" + pkgxml;
            if (File.Exists(pkgXmlPath))
                ReadPkgXMLFile(pkgXmlPath);

            LzssDriverPackage mainPackage = new LzssDriverPackage();
            try
            {
                // A package that fails to open leaves all three catalogs unread; Close in finally
                // runs either way.
                if (!mainPackage.Open(packagePath))
                    return;

                byte[] data;
                // Each catalog is taken from the package only while its flag shows its cache was
                // not read. A null result skips that catalog.
                if (!bReadSerialXMLFile)
                {
                    data = mainPackage.ArchiveFiles.Extract(serialxml);
                    if (data != null)
                        ReadSerialXMLFileFromLanterexMainPackage(new MemoryStream(data));
                }
                if (!bReadGC2MLLXMLFile)
                {
                    data = mainPackage.ArchiveFiles.Extract(mllxml);
                    if (data != null)
                        ReadMLLXMLFileFromLanterexMainPackage(new MemoryStream(data));
                }
                if (!bReadEthernetXMLFile)
                {
                    data = mainPackage.ArchiveFiles.Extract(ethernetxml);
                    if (data != null)
                        ReadEthernetXMLFileFromLanterexMainPackage(new MemoryStream(data));
                }
            }
            catch (Exception ex)
            {
                dataTracerForm.ShowTraceData(" " + ex.Message, "ReadDriversFromPackage", LogLevel.Error);
            }
            finally
            {
                mainPackage.Close();
            }
        }

        /// <summary>
        /// Finds the entry of LanterexMain.pkg with this name and returns its bytes, or null.
        /// </summary>
        private byte[] ExtractFromMainPackage(string driverFileName, out LzssPackage.PackageFile entry)
        {
            // entry stays null on every path that returns null.
            entry = null;
            string mainPackagePath = mSearchDirectory + "\\LanterexMain.pkg";
            if (!File.Exists(mainPackagePath))
                return null;

            LzssDriverPackage mainPackage = new LzssDriverPackage();
            try
            {
                if (!mainPackage.Open(mainPackagePath))
                    return null;

                LzssDriverPackage.Files files = mainPackage.ArchiveFiles;
                for (int i = 0; i < files.Count; i++)
                {
                    // Trailing NUL characters are trimmed from both names and case is ignored, so
                    // a NUL-padded entry name still matches. The first match wins.
                    string name = files[i].Filename.ToLower().TrimEnd('\0');
                    if (name == driverFileName.ToLower().TrimEnd('\0'))
                    {
                        entry = files[i];
                        // The extraction goes by index so that entry is the matched record, which
                        // callers read for its time stamp and size.
                        return files.Extract(i);
                    }
                }
            }
            finally
            {
                // The package is opened and closed on every call, so each driver fetched reads the
                // package file again.
                mainPackage.Close();
            }
            return null;
        }

        /// <summary>
        /// Loads the IR driver from LanterexMain.pkg and puts it in place of the stub.
        /// </summary>
        private bool GetIrDriverInfoFromPackage(string DriverFileName, ref IRDriver irDriver)
        {
            try
            {
                LzssPackage.PackageFile entry;
                byte[] data = ExtractFromMainPackage(DriverFileName, out entry);
                if (data == null)
                    return false;

                IRDriver driver = new IRDriver();
                // A load that yields no IR functions counts as failed and leaves the stub in
                // place.
                driver.Load(new MemoryStream(data), DriverFileName);
                if (driver.IrFunctions == null)
                    return false;

                string driverName = DriverFileName.ToLower().TrimEnd('\0');
                driver.DriverFileName = driverName;
                driver.IrModel.DriverFileName = driverName;
                // Both ids come from the shared tables. -1 gives the pair's known id or the next
                // free one, and a manufacturer unknown by name gets a new listed id.
                driver.IrModel.ModelId = GetValidModelId(driver.IrModel.ManufacturerName, driver.IrModel.ModelName, -1);
                driver.IrModel.ManufacturerId = GetValidManufacturerId(driver.IrModel.ManufacturerName, LookManufacturerID(driver.IrModel.ManufacturerName));
                driver.DriverLocation = (int)DriverFileLocation.DRIVERFILELOCATION_PKG;
                // Time stamp and size come from the package entry, not from the driver's own
                // content.
                driver.DateTimeModified = Utility.ConvertDateTimeToCTime(entry.Timestamp);
                driver.FileSize = entry.UncompressedSize;

                lock (listSerialDriverLock)
                {
                    // The full driver is inserted at the stub's position before the stub is
                    // removed, keeping list order. With no stub, or a stub no longer listed, the
                    // driver is appended.
                    int position = (irDriver != null) ? listIRDriver.IndexOf(irDriver) : -1;
                    if (position >= 0)
                    {
                        listIRDriver.Insert(position, driver);
                        listIRDriver.Remove(irDriver);
                    }
                    else
                        listIRDriver.Add(driver);
                    mDrivernameToIrDriverMap[driverName] = driver;
                }
                // Through ref, the caller now holds the full driver instead of the stub.
                irDriver = driver;
                return true;
            }
            catch (Exception ex)
            {
                dataTracerForm.ShowTraceData(" " + ex.Message, "GetIrDriverInfoFromPackage", LogLevel.Error);
                return false;
            }
        }

        /// <summary>
        /// Loads the Ethernet driver (descriptor, script, help) from LanterexMain.pkg and puts it
        /// in place of the stub.
        /// </summary>
        private bool GetEthernetDriverFromPackage(string DriverFileName, ref EthernetDriver ethernetDriver)
        {
            try
            {
                LzssPackage.PackageFile entry;
                byte[] data = ExtractFromMainPackage(DriverFileName, out entry);
                if (data == null)
                    return false;

                // The main-package entry of an Ethernet driver is itself an archive holding files
                // named after the entry with .xml, .sc and .pdf.
                LzssDriverPackage driverArchive = new LzssDriverPackage();
                byte[] xmlData, scriptData, helpData;
                try
                {
                    if (!driverArchive.Open(new MemoryStream(data)))
                        return false;
                    xmlData = driverArchive.ArchiveFiles.Extract(entry.Name + ".xml");
                    scriptData = driverArchive.ArchiveFiles.Extract(entry.Name + ".sc");
                    helpData = driverArchive.ArchiveFiles.Extract(entry.Name + ".pdf");
                }
                finally
                {
                    driverArchive.Close();
                }
                // Descriptor and script are required. Help is optional: without it HelpAvailable
                // is false and the help stream is empty.
                if (xmlData == null || scriptData == null)
                    return false;

                EthernetDriverDescriptor driverDescriptor = new EthernetDriverDescriptor();
                driverDescriptor.Load(new MemoryStream(xmlData));
                string driverName = DriverFileName.ToLower().TrimEnd('\0');
                // Minor version 0 and location 0 (package) are fixed for drivers from the main
                // package; version and status come from the descriptor.
                EthernetDriver driver = new EthernetDriver(driverTypes.DRIVERTYPE_ETHERNET, driverName,
                    driverDescriptor.DriverVersion, 0, (int)DriverFileLocation.DRIVERFILELOCATION_PKG,
                    driverDescriptor.DriverStatus, helpData != null, "", driverDescriptor,
                    Utility.ConvertByteArrayToString(scriptData),
                    new MemoryStream(helpData != null ? helpData : new byte[0]),
                    Utility.ConvertDateTimeToCTime(entry.Timestamp), entry.UncompressedSize);

                lock (listSerialDriverLock)
                {
                    int position = (ethernetDriver != null) ? listEthernetDriver.IndexOf(ethernetDriver) : -1;
                    if (position >= 0)
                    {
                        listEthernetDriver.Insert(position, driver);
                        listEthernetDriver.Remove(ethernetDriver);
                    }
                    else
                        listEthernetDriver.Add(driver);
                    mDrivernameToEthernetDriverMap[driverName] = driver;
                }
                ethernetDriver = driver;
                return true;
            }
            catch (Exception ex)
            {
                dataTracerForm.ShowTraceData(" " + ex.Message, "GetEthernetDriverFromPackage", LogLevel.Error);
                return false;
            }
        }

        /// <summary>
        /// Lanterex mode: serial drivers being written sit unpacked in the folder "Working" under
        /// the driver folder, each as &lt;name&gt;.xml and &lt;name&gt;.sc; they join the catalog as
        /// loose drivers named &lt;name&gt;.pke.
        /// </summary>
        void ReadSerialDriverWorkingFolder()
        {
            // Without a Working folder the catalog is left unchanged.
            DirectoryInfo workingFolder = new DirectoryInfo(mSearchDirectory + "\\Working");
            if (!workingFolder.Exists)
                return;

            foreach (FileInfo xmlFile in workingFolder.GetFiles("*.xml"))
            {
                string baseName = Path.GetFileNameWithoutExtension(xmlFile.Name);
                string scriptPath = Path.Combine(workingFolder.FullName, baseName + ".sc");
                // An .xml file without a matching .sc file is skipped.
                if (!File.Exists(scriptPath))
                    continue;

                try
                {
                    SerialDriverDescriptor descriptor = new SerialDriverDescriptor();
                    descriptor.Load(xmlFile.FullName);
                    // Example: Working\Amp.xml with Amp.sc becomes amp.pke at location 2, with no
                    // help and with the .xml file's write time and length.
                    string driverName = (baseName + ".pke").ToLower();
                    SerialDriver driver = new SerialDriver(driverTypes.DRIVERTYPE_SERIAL, driverName,
                        descriptor.DriverVersion, 0, (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR,
                        descriptor.DriverStatus, false, "", descriptor, File.ReadAllText(scriptPath), new MemoryStream(),
                        Utility.ConvertDateTimeToCTime(xmlFile.LastWriteTime), xmlFile.Length);

                    lock (listSerialDriverLock)
                    {
                        // An already listed driver is not added again, but the name map is pointed
                        // at this new object either way.
                        if (listSerialDriver.Contains(driver) < 0)
                            listSerialDriver.Add(driver);
                        mDrivernameToSerialDriverMap[driverName] = driver;
                    }
                    // Clears the flag that marks the serial cache as read; ReadDriversFromPackage
                    // reads the package's serial catalog only while it is false.
                    bReadSerialXMLFile = false;
                }
                catch (Exception ex)
                {
                    // A failing pair is logged and the loop moves on to the next .xml file.
                    dataTracerForm.ShowTraceData(" " + ex.Message, "ReadSerialDriverWorkingFolder", LogLevel.Error);
                }
            }
        }
        #endregion

        #region client queries
        /// <summary>
        /// Marks .str members that are not archives as plain descriptors and builds the catalog
        /// of the given folder (rebuilds it when it was already built).
        /// </summary>
        public void BuildUncompressedDrivers(string uncompressedDriverFolder)
        {
            bBuildUncompressedDrivers = true;
            // A null or empty folder keeps the current search directory.
            if (!string.IsNullOrEmpty(uncompressedDriverFolder))
                mSearchDirectory = uncompressedDriverFolder;

            // A catalog built before is rebuilt in full; otherwise it is built for the first time.
            if (m_bAlreadyBuildDriverCatalog)
                TotalRebuildCatalog();
            else
                BuildDriverCatalog();
        }

        /// <summary>
        /// The models of one driver type (all types for DRIVERTYPE_ALL).
        /// </summary>
        private List<Model> ModelsOfType(driverTypes type)
        {
            // Each list is copied with ToArray under listSerialDriverLock, so callers can walk the
            // result while readers change the lists. A type not listed below gives an empty list.
            List<Model> models = new List<Model>();
            lock (listSerialDriverLock)
            {
                if (type == driverTypes.DRIVERTYPE_SERIAL || type == driverTypes.DRIVERTYPE_ALL)
                    models.AddRange(listSerialModel.ToArray());
                if (type == driverTypes.DRIVERTYPE_MLL || type == driverTypes.DRIVERTYPE_ALL)
                    models.AddRange(listMLLModel.ToArray());
                if (type == driverTypes.DRIVERTYPE_IR || type == driverTypes.DRIVERTYPE_ALL)
                    models.AddRange(listIRModel.ToArray());
                if (type == driverTypes.DRIVERTYPE_ETHERNET || type == driverTypes.DRIVERTYPE_ALL)
                    models.AddRange(listEthernetModel.ToArray());
                if (type == driverTypes.DRIVERTYPE_HID_USB || type == driverTypes.DRIVERTYPE_ALL)
                    models.AddRange(listHIDUSBModel.ToArray());
                if (type == driverTypes.DRIVERTYPE_HID_SERIAL || type == driverTypes.DRIVERTYPE_ALL)
                    models.AddRange(listHIDSerialModel.ToArray());
            }
            return models;
        }

        /// <summary>
        /// The model of the driver type with this driver file and model name (case ignored), or
        /// null.
        /// </summary>
        public Model GetModel(int DriverType, string DriverName, string ModelName)
        {
            // The int is cast to driverTypes, and the first model matching both names is returned.
            foreach (Model model in ModelsOfType((driverTypes)DriverType))
            {
                if (string.Compare(model.DriverFileName, DriverName, StringComparison.OrdinalIgnoreCase) == 0
                    && string.Compare(model.ModelName, ModelName, StringComparison.OrdinalIgnoreCase) == 0)
                    return model;
            }
            return null;
        }

        public Collection<Model> GetModels(driverTypes DriverType, int ManufacturerID, int DeviceTypeID, bool LatestVersion)
        {
            // Each argument becomes a one-element array. A single id therefore always filters,
            // since only an empty or null list matches all.
            return GetModels(new driverTypes[] { DriverType }, new int[] { ManufacturerID }, new int[] { DeviceTypeID }, LatestVersion);
        }

        /// <summary>
        /// Models of any of the driver types, made by any of the manufacturers and of any of the
        /// device types (an empty or null id list matches all); with LatestVersion only the
        /// highest version of each manufacturer and model name.
        /// </summary>
        public Collection<Model> GetModels(driverTypes[] DriverTypes, int[] ManufacturerIDs, int[] DeviceTypeIDs, bool LatestVersion)
        {
            // Listeners get FETCH_MODELS before any filtering starts.
            StatusEventArgs status = new StatusEventArgs(DriverCatalogStatus.FETCH_MODELS, "Fetch Models");
            OnNotified(status);

            List<Model> found = new List<Model>();
            foreach (driverTypes type in DriverTypes)
            {
                foreach (Model model in ModelsOfType(type))
                {
                    if (ManufacturerIDs != null && ManufacturerIDs.Length > 0 && Array.IndexOf(ManufacturerIDs, model.ManufacturerId) < 0)
                        continue;
                    if (DeviceTypeIDs != null && DeviceTypeIDs.Length > 0 && Array.IndexOf(DeviceTypeIDs, model.DeviceTypeId) < 0)
                        continue;
                    // Keeps a model once even when the types overlap, for example DRIVERTYPE_ALL
                    // together with DRIVERTYPE_SERIAL.
                    if (!found.Contains(model))
                        found.Add(model);
                }
            }

            Collection<Model> result = new Collection<Model>();
            foreach (Model model in found)
            {
                // Example: models X by A at versions 2 and 3 keep only version 3, while two at the
                // same highest version both stay, as only a strictly higher version drops a model.
                // Every model is checked against every other.
                if (LatestVersion)
                {
                    bool newerThere = false;
                    foreach (Model other in found)
                    {
                        if (other.Version > model.Version
                            && string.Compare(other.ModelName, model.ModelName, StringComparison.OrdinalIgnoreCase) == 0
                            && string.Compare(other.ManufacturerName, model.ManufacturerName, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            newerThere = true;
                            break;
                        }
                    }
                    if (newerThere)
                        continue;
                }
                result.Add(model);
            }
            return result;
        }

        /// <summary>
        /// The driver of this type and file name, loaded in full, or null.
        /// </summary>
        public Driver GetDriver(driverTypes DriverType, string DriverName)
        {
            // Each case asks the loader for its type and returns null when that fails. Any other
            // value, DRIVERTYPE_ALL included, gives null.
            switch (DriverType)
            {
                case driverTypes.DRIVERTYPE_SERIAL:
                    SerialDriver serialDriver = null;
                    return GetSerialDriver(DriverName, ref serialDriver) ? serialDriver : null;
                case driverTypes.DRIVERTYPE_MLL:
                    MLLDriver mllDriver = null;
                    return GetMLLDriver(DriverName, ref mllDriver) ? mllDriver : null;
                case driverTypes.DRIVERTYPE_IR:
                    IRDriver irDriver = null;
                    return GetIrDriver(DriverName, ref irDriver) ? irDriver : null;
                case driverTypes.DRIVERTYPE_ETHERNET:
                    EthernetDriver ethernetDriver = null;
                    return GetEthernetDriver(DriverName, ref ethernetDriver) ? ethernetDriver : null;
                case driverTypes.DRIVERTYPE_HID_USB:
                    HIDUSBDriver usbDriver = null;
                    return GetHIDUSBDriver(DriverName, ref usbDriver) ? usbDriver : null;
                case driverTypes.DRIVERTYPE_HID_SERIAL:
                    HIDSerialDriver hidSerialDriver = null;
                    return GetHIDSerialDriver(DriverName, ref hidSerialDriver) ? hidSerialDriver : null;
            }
            return null;
        }

        public AssemblyName GetDriverCatalogVersion()
        {
            // The assembly name carries the catalog assembly's version number.
            return Assembly.GetExecutingAssembly().GetName();
        }

        /// <summary>
        /// Device types of the driver types that any of the manufacturers make (all when the id
        /// list is empty or null), each once.
        /// </summary>
        public List<DeviceType> GetDeviceTypes(driverTypes[] driverType, int[] ManufacturerID)
        {
            List<DeviceType> result = new List<DeviceType>();
            foreach (driverTypes type in driverType)
            {
                // These lists are read directly, without listSerialDriverLock.
                List<List<DeviceType>> lists = new List<List<DeviceType>>();
                if (type == driverTypes.DRIVERTYPE_SERIAL || type == driverTypes.DRIVERTYPE_ALL) lists.Add(listSerialDeviceType);
                if (type == driverTypes.DRIVERTYPE_MLL || type == driverTypes.DRIVERTYPE_ALL) lists.Add(listMLLDeviceType);
                if (type == driverTypes.DRIVERTYPE_IR || type == driverTypes.DRIVERTYPE_ALL) lists.Add(listIRDeviceType);
                if (type == driverTypes.DRIVERTYPE_ETHERNET || type == driverTypes.DRIVERTYPE_ALL) lists.Add(listEthernetDeviceType);
                if (type == driverTypes.DRIVERTYPE_HID_USB || type == driverTypes.DRIVERTYPE_ALL) lists.Add(listHIDUSBDeviceType);
                if (type == driverTypes.DRIVERTYPE_HID_SERIAL || type == driverTypes.DRIVERTYPE_ALL) lists.Add(listHIDSerialDeviceType);

                foreach (List<DeviceType> list in lists)
                {
                    foreach (DeviceType deviceType in list)
                    {
                        // With a manufacturer filter, a device type with no manufacturer list
                        // never matches.
                        bool madeBy = (ManufacturerID == null || ManufacturerID.Length == 0);
                        if (!madeBy && deviceType.ManufacturerIds != null)
                        {
                            foreach (int id in ManufacturerID)
                                madeBy |= deviceType.ManufacturerIds.Contains(id);
                        }
                        // Results are made unique by id. The first entry met for an id is kept, so
                        // with several types its manufacturer list comes from the earlier type.
                        if (madeBy && FindItemIndex(result, deviceType.DeviceTypeID) < 0)
                            result.Add(deviceType);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Manufacturers of the driver types that make any of the device types (all when the id
        /// list is empty or null), each once.
        /// </summary>
        public List<Manufacturer> GetManufacturers(driverTypes[] drivertypes, int[] deviceTypeID)
        {
            List<Manufacturer> result = new List<Manufacturer>();
            foreach (driverTypes type in drivertypes)
            {
                List<List<Manufacturer>> lists = new List<List<Manufacturer>>();
                if (type == driverTypes.DRIVERTYPE_SERIAL || type == driverTypes.DRIVERTYPE_ALL) lists.Add(listSerialManufacturer);
                if (type == driverTypes.DRIVERTYPE_MLL || type == driverTypes.DRIVERTYPE_ALL) lists.Add(listMLLManufacturer);
                if (type == driverTypes.DRIVERTYPE_IR || type == driverTypes.DRIVERTYPE_ALL) lists.Add(listIRManufacturer);
                if (type == driverTypes.DRIVERTYPE_ETHERNET || type == driverTypes.DRIVERTYPE_ALL) lists.Add(listEthernetManufacturer);
                if (type == driverTypes.DRIVERTYPE_HID_USB || type == driverTypes.DRIVERTYPE_ALL) lists.Add(listHIDUSBManufacturer);
                if (type == driverTypes.DRIVERTYPE_HID_SERIAL || type == driverTypes.DRIVERTYPE_ALL) lists.Add(listHIDSerialManufacturer);

                foreach (List<Manufacturer> list in lists)
                {
                    foreach (Manufacturer manufacturer in list)
                    {
                        // With a device type filter, a manufacturer with no device type list never
                        // matches.
                        bool makes = (deviceTypeID == null || deviceTypeID.Length == 0);
                        if (!makes && manufacturer.DeviceTypeIds != null)
                        {
                            foreach (int id in deviceTypeID)
                                makes |= manufacturer.DeviceTypeIds.Contains(id);
                        }
                        // Made unique by manufacturer id; the first entry met is kept.
                        if (makes && FindItemIndex(result, manufacturer.ManufacturerID) < 0)
                            result.Add(manufacturer);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Writes the help PDF of the driver to the temporary folder as &lt;driver name&gt;.pdf and
        /// opens it with the system's viewer. False when the driver has no help or it can't be
        /// opened.
        /// </summary>
        public bool ViewPDFHelpFile(string filename)
        {
            // Lowercased so that the extension checks ignore case.
            string name = filename.ToLower();
            Driver driver = null;
            MemoryStream pdf = null;
            // .pke and .pkep are serial, .pkn and .pknp Ethernet, .pku HID USB and .pks HID
            // serial. Any other extension finds no help and returns false.
            if (name.EndsWith(".pke") || name.EndsWith(".pkep"))
            {
                driver = GetDriver(driverTypes.DRIVERTYPE_SERIAL, name);
                if (driver != null)
                    pdf = ((SerialDriver)driver).DriverPdfDataFile;
            }
            else if (name.EndsWith(".pkn") || name.EndsWith(".pknp"))
            {
                driver = GetDriver(driverTypes.DRIVERTYPE_ETHERNET, name);
                if (driver != null)
                    pdf = ((EthernetDriver)driver).DriverPdfDataFile;
            }
            else if (name.EndsWith(".pku"))
            {
                driver = GetDriver(driverTypes.DRIVERTYPE_HID_USB, name);
                if (driver != null)
                    pdf = ((HIDUSBDriver)driver).DriverPdfDataFile;
            }
            else if (name.EndsWith(".pks"))
            {
                driver = GetDriver(driverTypes.DRIVERTYPE_HID_SERIAL, name);
                if (driver != null)
                    pdf = ((HIDSerialDriver)driver).DriverPdfDataFile;
            }

            if (pdf == null || pdf.Length == 0)
                return false;

            try
            {
                // Named after the driver's base name (amp.pke gives amp.pdf) and overwritten on
                // each call.
                string pdfPath = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(name) + ".pdf");
                File.WriteAllBytes(pdfPath, pdf.ToArray());
                // Starting a file path opens it with the program the system associates with .pdf.
                Process.Start(pdfPath);
                return true;
            }
            catch (Exception ex)
            {
                // A failure to write or open the file is logged and returns false.
                dataTracerForm.ShowTraceData(" " + ex.Message, "ViewPDFHelpFile", LogLevel.Error);
                return false;
            }
        }
        #endregion
    }
}
