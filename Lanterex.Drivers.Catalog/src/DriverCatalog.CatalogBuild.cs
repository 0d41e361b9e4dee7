/*
 * Builds, rebuilds and queries an in-memory catalog of device drivers of six kinds: serial, MLL,
 * IR, Ethernet, HID USB and HID serial. Each kind is held as a driver list, a model list and
 * several lookup maps. BuildDriverCatalog runs once: it reads per-kind XML cache files from the
 * search directory, gathers loose and packaged drivers, writes back any cache file that could not
 * be read, and then starts the folder monitor thread. TotalRebuildCatalog empties the collections,
 * deletes four of the cache files and scans again. Catalog state is guarded by lockThis, and each
 * cache file is also guarded by a named system mutex whose name is the file's name.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using Microsoft.Win32;


namespace Lanterex.Drivers.Catalog
{
    public partial class DriverCatalog
    {
        /// <summary>
        /// Performs the first full catalog load. While loading, six read flags record which XML
        /// cache files were read. For each flag that is false, that file is written from the
        /// freshly built collections and the flag is set to true. The whole load runs inside
        /// lockThis, so lookups such as GetIrDriver on other threads wait until it ends. The
        /// elapsed time is traced at Debug level after the lock is released.
        /// </summary>
        public void BuildDriverCatalog()
        {
            // Taken before the guard, so the traced duration includes any time spent waiting for
            // lockThis.
            DateTime dtBefore = DateTime.Now;

            // The flag is checked and set under the lock before the build starts, so of two
            // concurrent callers only one builds. The other may return before that build has finished.
            lock (lockThis)
            {
                // A caller that returns here gets neither the BUILD nor the BUILD_DONE event.
                if(m_bAlreadyBuildDriverCatalog)
                    return;

                m_bAlreadyBuildDriverCatalog = true;
            }

            // The lock is taken again right after the guard. A TotalRebuildCatalog call on another
            // thread can take lockThis between the two blocks, and this build then waits for it to
            // finish.
            lock (lockThis)
            {
                StatusEventArgs status = new StatusEventArgs(DriverCatalogStatus.BUILD, "Build Driver Catalog");
                // BUILD is raised while lockThis is held and before any file is read.
                OnNotified(status);
                
                // Every path here is the search directory, a literal backslash and a file name. A
                // directory value that already ends in a backslash gives a doubled separator.
                string filePath = mSearchDirectory + "\\" + badDriverListName;
                Serializer serializer = new Serializer();
                // The bad driver list is read from the search directory, but it is saved at the
                // end to the driver installation folder, which can be a different place.
                badDriverList = serializer.DeserializeBadDriverListObject(filePath);

                filePath = mSearchDirectory + "\\" + loosedriverlist;
                // Any result of this read is not kept, unlike the six cache reads below, whose
                // results are stored in flags.
                ReadLooseDriverListXMLFile(filePath);

                filePath = mSearchDirectory + "\\" + serialxml;
                // A false flag means this cache file is regenerated from the scanned drivers
                // further down.
                bReadSerialXMLFile = ReadSerialXMLFile(filePath);

                filePath = mSearchDirectory + "\\" + irxml;
                bReadIrXMLFile = ReadIrXMLFile(filePath);

                filePath = mSearchDirectory + "\\" + ethernetxml;
                bReadEthernetXMLFile = ReadEthernetXMLFile(filePath);

                filePath = mSearchDirectory + "\\" + mllxml;
                // This MLL flag is set here, but it is not one of the five flags that decide
                // whether BuildModelCatalog runs below.
                bReadGC2MLLXMLFile = ReadMLLXMLFile(filePath);

                filePath = mSearchDirectory + "\\" + hidusbxml;
                bReadHIDUSBXMLFile = ReadHIDUSBXMLFile(filePath);

                filePath = mSearchDirectory + "\\" + hidserialxml;
                bReadHIDSerialXMLFile = ReadHIDSerialXMLFile(filePath);

                // The serial driver working folder is scanned only in Lanterex mode, and it is
                // scanned before loose and packaged drivers.
                if (bLanterexMode)
                {
                    ReadSerialDriverWorkingFolder();
                }

                // Loose drivers are read before packaged drivers. Both scans run after all cache
                // reads and before the bad driver list is saved.
                ReadLooseDriver();
                ReadDriversFromPackage();

                filePath = Utility.GetDriverInstallationFolderPath() + "\\" + badDriverListName;
                // The bad driver list is saved after both scans, so any changes the scans made to
                // it are written.
                serializer.Serialize(badDriverList, filePath);
                
                // Models are rebuilt when any of the IR, Ethernet, serial, HID USB or HID serial
                // caches failed to read. Example: only the Ethernet file is missing, so
                // bReadEthernetXMLFile is false, BuildModelCatalog runs, and WriteEthernetXMLFile
                // is the only writer called below.
                if (!bReadIrXMLFile || !bReadEthernetXMLFile || !bReadSerialXMLFile || !bReadHIDUSBXMLFile || !bReadHIDSerialXMLFile)
                    BuildModelCatalog();

                // Each regenerated file is marked as read whether or not the writer succeeded. The
                // Write methods only trace failures and return nothing.
                if (!bReadSerialXMLFile)
                {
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

                // The folder monitor starts after all cache writes and still inside lockThis. This
                // is its only start in this file, and the guard flag lets the path run once.
                DriverFolderMonitorThread.Start();
            }

            DateTime dtAfter = DateTime.Now;
            // TotalSeconds is fractional, so a build that takes two and a half seconds is traced
            // as 2.5.
            TimeSpan ts = dtAfter.Subtract(dtBefore);



            // DateTime.Now is local wall-clock time, so a clock adjustment during the build
            // changes the traced value.
            dataTracerForm.ShowTraceData(" BuildDriverCatalog (Seconds) = " + ts.TotalSeconds, "BuildDriverCatalog", LogLevel.Debug);
           


            // BUILD_DONE is raised outside the lock, so a rebuild's REBUILD event from another
            // thread can arrive before it.
            StatusEventArgs statusArgs = new StatusEventArgs(DriverCatalogStatus.BUILD_DONE, "Build Driver Catalog is Done");
            OnNotified(statusArgs);

        }

        /// <summary>
        /// A null culture is ignored. Otherwise the culture is stored in application settings and
        /// saved at once. This method does not apply it to any running thread.
        /// </summary>
        public void SetCultureLanguage(CultureInfo cultureInfo)
        {
            if (cultureInfo != null)
            {
                Properties.Settings.Default.CurrentCultureInfo = cultureInfo;
                Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Empties the driver list, the model list and the five lookup maps of each of the six
        /// kinds. The manufacturer and device type lists passed to the writers are not touched. The
        /// Count checks only skip Clear on collections that are already empty, so the result is the
        /// same without them. This method takes no lock itself; TotalRebuildCatalog calls it while
        /// holding lockThis.
        /// </summary>
        private void ClearAll()
        {
            if (listSerialDriver.Count > 0)
                listSerialDriver.Clear();

            if (listSerialModel.Count > 0)
                listSerialModel.Clear();

            if (mDevTypeToSerialModelsMap.Count > 0)
                mDevTypeToSerialModelsMap.Clear();

            if(mManfIdToSerialModelsMap.Count > 0)
                mManfIdToSerialModelsMap.Clear();

            if (mManfAndTypeSerialModelMapMap.Count > 0)
                mManfAndTypeSerialModelMapMap.Clear();

            if (mModelIdAndSerialDriverMap.Count > 0)
                mModelIdAndSerialDriverMap.Clear();

            if (mDrivernameToSerialDriverMap.Count > 0)
                mDrivernameToSerialDriverMap.Clear();


            // MLL collections, cleared in the same seven steps as the serial ones.
            if (listMLLDriver.Count > 0)
                listMLLDriver.Clear();

            if (listMLLModel.Count > 0)
                listMLLModel.Clear();

            if (mDevTypeToMLLModelsMap.Count > 0)
                mDevTypeToMLLModelsMap.Clear();

            if (mManfIdToMLLModelsMap.Count > 0)
                mManfIdToMLLModelsMap.Clear();

            if (mManfAndTypeMLLModelMapMap.Count > 0)
                mManfAndTypeMLLModelMapMap.Clear();

            if (mModelIdAndMLLDriverMap.Count > 0)
                mModelIdAndMLLDriverMap.Clear();

            if (mDrivernameToMLLDriverMap.Count > 0)
                mDrivernameToMLLDriverMap.Clear();



            // IR collections.
            if (listIRDriver.Count > 0)
                listIRDriver.Clear();

            if (listIRModel.Count > 0)
                listIRModel.Clear();

            if (mDevTypeToIRModelsMap.Count > 0)
                mDevTypeToIRModelsMap.Clear();

            if (mManfIdToIRModelsMap.Count > 0)
                mManfIdToIRModelsMap.Clear();

            if (mManfAndTypeIRModelMapMap.Count > 0)
                mManfAndTypeIRModelMapMap.Clear();

            if (mModelIdAndIrDriverMap.Count > 0)
                mModelIdAndIrDriverMap.Clear();

            if (mDrivernameToIrDriverMap.Count > 0)
                mDrivernameToIrDriverMap.Clear();



            // Ethernet collections.
            if (listEthernetDriver.Count > 0)
                listEthernetDriver.Clear();

            if (listEthernetModel.Count > 0)
                listEthernetModel.Clear();

            if (mDevTypeToEthernetModelsMap.Count > 0)
                mDevTypeToEthernetModelsMap.Clear();

            if (mManfIdToEthernetModelsMap.Count > 0)
                mManfIdToEthernetModelsMap.Clear();

            if (mManfAndTypeEthernetModelMapMap.Count > 0)
                mManfAndTypeEthernetModelMapMap.Clear();

            if (mModelIdAndEthernetDriverMap.Count > 0)
                mModelIdAndEthernetDriverMap.Clear();

            if (mDrivernameToEthernetDriverMap.Count > 0)
                mDrivernameToEthernetDriverMap.Clear();



            // HID USB collections.
            if (listHIDUSBDriver.Count > 0)
                listHIDUSBDriver.Clear();

            if (listHIDUSBModel.Count > 0)
                listHIDUSBModel.Clear();

            if (mDevTypeToHIDUSBModelsMap.Count > 0)
                mDevTypeToHIDUSBModelsMap.Clear();

            if (mManfIdToHIDUSBModelsMap.Count > 0)
                mManfIdToHIDUSBModelsMap.Clear();

            if (mManfAndTypeHIDUSBModelMapMap.Count > 0)
                mManfAndTypeHIDUSBModelMapMap.Clear();

            if (mModelIdAndHIDUSBDriverMap.Count > 0)
                mModelIdAndHIDUSBDriverMap.Clear();

            if (mDrivernameToHIDUSBDriverMap.Count > 0)
                mDrivernameToHIDUSBDriverMap.Clear();



            // HID serial collections.
            if (listHIDSerialDriver.Count > 0)
                listHIDSerialDriver.Clear();

            if (listHIDSerialModel.Count > 0)
                listHIDSerialModel.Clear();

            if (mDevTypeToHIDSerialModelsMap.Count > 0)
                mDevTypeToHIDSerialModelsMap.Clear();

            if (mManfIdToHIDSerialModelsMap.Count > 0)
                mManfIdToHIDSerialModelsMap.Clear();

            if (mManfAndTypeHIDSerialModelMapMap.Count > 0)
                mManfAndTypeHIDSerialModelMapMap.Clear();

            if (mModelIdAndHIDSerialDriverMap.Count > 0)
                mModelIdAndHIDSerialDriverMap.Clear();

            if (mDrivernameToHIDSerialDriverMap.Count > 0)
                mDrivernameToHIDSerialDriverMap.Clear();
        }

        /// <summary>
        /// Returns the whole markup of xmlDocLooseDriverList as one string. It reads the document
        /// without taking lockThis.
        /// </summary>
        public string GetInnerXmlDocGC2LooseDriverList()
        {
            return xmlDocLooseDriverList.InnerXml;
        }

        /// <summary>
        /// Discards the catalog and scans it again under lockThis. It clears all collections,
        /// deletes the serial, MLL, IR and Ethernet cache files, rereads loose and packaged
        /// drivers, and rebuilds the models. The HID USB and HID serial cache files stay on disk.
        /// None of the deleted files are rewritten in this method, so their four read flags stay
        /// false afterwards.
        /// </summary>
        public void TotalRebuildCatalog()
        {
            lock (lockThis)
            {
                StatusEventArgs status = new StatusEventArgs(DriverCatalogStatus.REBUILD, "Rebuild driver catalog");
                // REBUILD is raised before the busy flag is set and before anything is cleared.
                OnNotified(status);

                // Set before ClearAll, so a caller polling isDriverCatalogBusy sees the catalog as
                // busy while its collections are empty.
                bDriverCatalogBusy = true;

                // Clearing first means the scans below start from empty collections instead of
                // adding to the old ones.
                ClearAll();

                string filePath = mSearchDirectory + "\\" + loosedriverlist;
                // The loose driver list is read again before anything is deleted or scanned.
                ReadLooseDriverListXMLFile(filePath);


                filePath = mSearchDirectory + "\\" + serialxml;
                // The serial flag is cleared before its file is deleted, so later code treats the
                // serial cache as unread.
                bReadSerialXMLFile = false;

                // The mutex name is the file name, the same name WriteSerialXMLFile uses. The
                // delete therefore waits for any holder writing that file, in this process or
                // another.
                Mutex serialMutex = null;
                bool serialApplicationLock = false;

                try
                {
                    // OpenExisting succeeds only when a mutex of that name already exists.
                    // Otherwise it throws, and the catch creates the mutex.
                    serialMutex = Mutex.OpenExisting(serialxml);
                }
                catch (WaitHandleCannotBeOpenedException wex)
                {
                    // The mutex is created with initiallyOwned false, so it still has to be
                    // acquired by the wait below. Not finding it is traced at Error level and then
                    // handled like the existing case.
                    serialMutex = new Mutex(false, serialxml);
                    dataTracerForm.ShowTraceData(" " + wex.Message, "TotalRebuildCatalog", LogLevel.Error);
                }

                if (serialMutex == null)
                    return;

                try
                {
                    // The wait blocks until the other holder releases. A mutex whose owner ended
                    // without releasing it is owned here all the same, and the file is deleted.
                    serialApplicationLock = Utility.WaitForMutex(serialMutex);

                    // A file that does not exist is skipped. A delete that throws is traced by the
                    // catch below, and the rebuild goes on.
                    if (System.IO.File.Exists(filePath))
                        System.IO.File.Delete(filePath);
                }
                catch (Exception ex)
                {
                    dataTracerForm.ShowTraceData(" " + ex.Message, "TotalRebuildCatalog", LogLevel.Error);
                }
                finally
                {
                    // Released only when the wait acquired the mutex, because releasing a mutex
                    // the thread does not own throws ApplicationException.
                    if (serialApplicationLock)
                        serialMutex.ReleaseMutex();
                }

                // The MLL, IR and Ethernet caches follow the same sequence: open or create the
                // mutex, wait, delete, release. Each uses its own mutex named after its file.
                filePath = mSearchDirectory + "\\" + mllxml;
                bReadGC2MLLXMLFile = false;

                Mutex mllMutex = null;
                bool mllApplicationLock = false;

                try
                {
                    mllMutex = Mutex.OpenExisting(mllxml);
                }
                catch (WaitHandleCannotBeOpenedException wex)
                {
                    // Created unowned, as with the serial mutex.
                    mllMutex = new Mutex(false, mllxml);
                    dataTracerForm.ShowTraceData(" " + wex.Message, "TotalRebuildCatalog", LogLevel.Error);
                }

                if (mllMutex == null)
                    return;

                try
                {
                    mllApplicationLock = Utility.WaitForMutex(mllMutex);

                    if (System.IO.File.Exists(filePath))
                        System.IO.File.Delete(filePath);
                }
                catch (Exception ex)
                {
                    dataTracerForm.ShowTraceData(" " + ex.Message, "TotalRebuildCatalog", LogLevel.Error);
                }
                finally
                {
                    if (mllApplicationLock)
                        mllMutex.ReleaseMutex();
                }

                filePath = mSearchDirectory + "\\" + irxml;
                bReadIrXMLFile = false;

                Mutex irMutex = null;
                bool irApplicationLock = false;

                try
                {
                    irMutex = Mutex.OpenExisting(irxml);
                }
                catch (WaitHandleCannotBeOpenedException wex)
                {
                    // Created unowned, as above.
                    irMutex = new Mutex(false, irxml);
                    dataTracerForm.ShowTraceData(" " + wex.Message, "TotalRebuildCatalog", LogLevel.Error);
                }

                if (irMutex == null)
                    return;

                try
                {
                    irApplicationLock = Utility.WaitForMutex(irMutex);

                    if (System.IO.File.Exists(filePath))
                        System.IO.File.Delete(filePath);
                }
                catch (Exception ex)
                {
                    dataTracerForm.ShowTraceData(" " + ex.Message, "TotalRebuildCatalog", LogLevel.Error);
                }
                finally
                {
                    if (irApplicationLock)
                        irMutex.ReleaseMutex();
                }


                filePath = mSearchDirectory + "\\" + ethernetxml;
                bReadEthernetXMLFile = false;

                Mutex ethernetMutex = null;
                bool ethernetApplicationLock = false;

                try
                {
                    ethernetMutex = Mutex.OpenExisting(ethernetxml);
                }
                catch (WaitHandleCannotBeOpenedException wex)
                {
                    // Created unowned, as above.
                    ethernetMutex = new Mutex(false, ethernetxml);
                    dataTracerForm.ShowTraceData(" " + wex.Message, "TotalRebuildCatalog", LogLevel.Error);
                }

                if (ethernetMutex == null)
                    return;

                try
                {
                    ethernetApplicationLock = Utility.WaitForMutex(ethernetMutex);

                    if (System.IO.File.Exists(filePath))
                        System.IO.File.Delete(filePath);
                }
                catch (Exception ex)
                {
                    dataTracerForm.ShowTraceData(" " + ex.Message, "TotalRebuildCatalog", LogLevel.Error);
                }
                finally
                {
                    if (ethernetApplicationLock)
                        ethernetMutex.ReleaseMutex();
                }


                // After the deletes, the catalog is filled in the same order as a first build:
                // serial working folder in Lanterex mode, then loose drivers, then packages.
                if (bLanterexMode)
                {
                    ReadSerialDriverWorkingFolder();
                }

                ReadLooseDriver();

                // The package timestamp setting is saved from mPkgTimeStamp as that field stands
                // before ReadDriversFromPackage runs.
                Properties.Settings.Default.last_pkg_ts = mPkgTimeStamp;
                Properties.Settings.Default.Save();

                ReadDriversFromPackage();


                // Unlike BuildDriverCatalog, this method rebuilds the model catalog every time,
                // without checking any flag.
                BuildModelCatalog();

                // Not reached if an exception escapes the scans. In that case the flag stays true
                // and REBUILD_DONE is not raised.
                bDriverCatalogBusy = false;

                StatusEventArgs statusArgs = new StatusEventArgs(DriverCatalogStatus.REBUILD_DONE, "Rebuild Driver Catalog is Done");
                OnNotified(statusArgs);
            }
        }

        /// <summary>
        /// Reads the flag without lockThis. Only TotalRebuildCatalog sets it; BuildDriverCatalog
        /// never does.
        /// </summary>
        public bool isDriverCatalogBusy()
        {
            return bDriverCatalogBusy;
        }

        /// <summary>
        /// Every path built in this file, except where the bad driver list is saved, starts with
        /// this directory. Changing it reloads nothing until the next build or rebuild.
        /// </summary>
        public string SearchDirectory
        {

            get { return mSearchDirectory; }
            set { mSearchDirectory = value; }
        }

        /// <summary>
        /// Counts serial, IR, Ethernet and MLL drivers only; HID USB and HID serial drivers are
        /// left out. Example: 10 serial, 4 IR, 0 Ethernet and 2 MLL drivers give 16. The lists are
        /// read without a lock.
        /// </summary>
        public Int32 DriverCount
        {
            get
            {
                return listSerialDriver.Count + listIRDriver.Count + listEthernetDriver.Count + listMLLDriver.Count;
            }
        }

        /// <summary>
        /// Counts the same four kinds as DriverCount, over the model lists instead of the driver
        /// lists.
        /// </summary>
        public Int32 AllModelCount
        {
            get 
            {
                return listSerialModel.Count + listIRModel.Count + listEthernetModel.Count + listMLLModel.Count;
            }

        }

        /// <summary>
        /// This accessor and the ones below return the catalog's own list objects. Callers
        /// therefore see later changes, and any change a caller makes alters the catalog.
        /// </summary>
        List<SerialDriver> GetSerialDriverList()
        {
            return listSerialDriver;
        }

        List<MLLDriver> GetMLLDriverList()
        {
            return listMLLDriver;
        }

        List<SerialModel> GetSerialModelList()
        {
            return listSerialModel;
        }

        List<MLLModel> GetMLLModelList()
        {
            return listMLLModel;
        }

        List<IRDriver> GetIrDriverList()
        {
            return listIRDriver;
        }

        List<EthernetDriver> GetEthernetDriverList()
        {
            return listEthernetDriver;
        }


        /// <summary>
        /// Returns a new list holding the catalog's driver objects for the requested kinds, in the
        /// order each kind first appears in the array. Repeated kinds are added once, thanks to the
        /// per-kind flags. Example: {IR, SERIAL, IR} yields all IR drivers followed by all serial
        /// drivers. An empty array gives an empty list, and values other than the four handled
        /// kinds add nothing. No lock is taken.
        /// </summary>
        public List<Driver> GetDrivers(driverTypes[] driverType)
        {
            bool ethernetOk = false;
            bool irOk = false;
            bool serialOk = false;
            bool mllOk = false;

            List<Driver> driverList = new List<Driver>();

            foreach (driverTypes dt in driverType)
            {
                // DRIVERTYPE_ALL anywhere in the array replaces the whole request with Ethernet,
                // IR and serial, which does not include MLL. Example: {MLL, ALL} returns Ethernet,
                // IR and serial drivers only. The recursion ends because the replacement array has
                // no ALL.
                if (dt == driverTypes.DRIVERTYPE_ALL)
                {
                    driverTypes[] all = { driverTypes.DRIVERTYPE_ETHERNET, driverTypes.DRIVERTYPE_IR, driverTypes.DRIVERTYPE_SERIAL };
                    return GetDrivers(all);
                }
            }

            // This second pass runs only when ALL is absent.
            foreach (driverTypes dt in driverType)
            {
                if (dt == driverTypes.DRIVERTYPE_SERIAL)
                {
                    if (!serialOk)
                    {
                        List<SerialDriver> serialDriverList = GetSerialDriverList();

                        foreach (SerialDriver driver in serialDriverList)
                        {
                            driverList.Add(driver);
                        }
                        serialOk = true;
                    }
                }
                else if (dt == driverTypes.DRIVERTYPE_MLL)
                {
                    if (!mllOk)
                    {
                        List<MLLDriver> mllDriverList = GetMLLDriverList();

                        foreach (MLLDriver driver in mllDriverList)
                        {
                            driverList.Add(driver);
                        }
                        mllOk = true;
                    }
                }
                else if (dt == driverTypes.DRIVERTYPE_ETHERNET)
                {
                    if (!ethernetOk)
                    {
                        List<EthernetDriver> ethernetDriverList = GetEthernetDriverList();

                        foreach (EthernetDriver driver in ethernetDriverList)
                        {
                            driverList.Add(driver);
                        }
                        ethernetOk = true;
                    }
                }
                else if (dt == driverTypes.DRIVERTYPE_IR)
                {
                    if (!irOk)
                    {
                        List<IRDriver> irDriverList = GetIrDriverList();

                        foreach (IRDriver driver in irDriverList)
                        {
                            driverList.Add(driver);
                        }
                        irOk = true;
                    }
                }
            }

            return driverList;

        }

       /// <summary>
       /// Looks up an IR driver by name. If its functions are not loaded yet, it loads them before
       /// returning. A driver from the search directory is replaced by a freshly loaded object at
       /// the same list position and under the same map key. A packaged driver is filled through
       /// GetIrDriverInfoFromPackage. Returns true when IrDriver ends up non-null. An empty name
       /// gives false with IrDriver null, and a null name throws on Length.
       /// </summary>
       private bool GetIrDriver(string DriverName, ref IRDriver IrDriver)
        {
            lock (lockThis)
            {
                StatusEventArgs status = new StatusEventArgs(DriverCatalogStatus.FETCH_IR_DRIVER, "Fetch IR Driver");
                OnNotified(status);
                IrDriver = null;
                if (DriverName.Length > 0)
                {
                    // The name is lowercased to match the map keys, which this method stores
                    // lowercased.
                    DriverName = DriverName.ToLower();
                    mDrivernameToIrDriverMap.TryGetValue(DriverName, out IrDriver);
                }

                if (IrDriver != null)
                {
                    // Only entries whose IrFunctions is null are loaded. An entry that already has
                    // functions is returned as found.
                    if (IrDriver.IrFunctions == null)
                    {
                        if (IrDriver.DriverLocation == (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR)
                        {
                            IRDriver newIrDriver = new IRDriver();
                            string filePath = mSearchDirectory + "\\" + IrDriver.DriverFileName;
                            // On a failed load, false is returned while IrDriver still refers to
                            // the unloaded catalog entry, and the list and map are left unchanged.
                            if (!newIrDriver.Load(filePath))
                                return false;
                            newIrDriver.DriverFileName = IrDriver.DriverFileName;
                            newIrDriver.IrModel.DriverFileName = IrDriver.DriverFileName;
                            // The model id and manufacturer id are recomputed from the names in
                            // the loaded file rather than copied from the old entry.
                            newIrDriver.IrModel.ModelId = GetValidModelId(newIrDriver.IrModel.ManufacturerName, newIrDriver.IrModel.ModelName, -1);
                            newIrDriver.DriverType = driverTypes.DRIVERTYPE_IR;
                            string mfName = newIrDriver.IrModel.ManufacturerName;
                            // The id found by name is passed, with the same name, through
                            // GetValidManufacturerId, and that result is the one stored.
                            int mfid = LookManufacturerID(mfName);
                            mfid = GetValidManufacturerId(mfName, mfid);
                            newIrDriver.IrModel.ManufacturerId = mfid;
                            newIrDriver.DriverLocation = (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR;
                            // The list and map swap runs under listSerialDriverLock, which is held
                            // here in addition to lockThis.
                            lock(listSerialDriverLock)
                            {
                                // The old entry must be in listIRDriver; otherwise IndexOf returns
                                // -1 and Insert throws. Inserting at the old index shifts the old
                                // entry one place right, so after the Remove below the new driver
                                // sits where the old one was. Example: old entry at 3, new one
                                // inserted at 3, old moves to 4 and is removed.
                                int position = listIRDriver.IndexOf(IrDriver);  // position is Zero-based
                                listIRDriver.Insert(position, newIrDriver);

                                // A null ModelName concatenates to an empty string, which takes
                                // the "Number of Models: 0" trace.
                                string strModelNames = "";
                                strModelNames += newIrDriver.IrModel.ModelName;

                                if (strModelNames.Length == 0)
                                    dataTracerForm.ShowTraceData(" Insert IR driver from loose driver: " + newIrDriver.DriverFileName + " Number of Models: 0", "GetIrDriver", LogLevel.Debug);
                                else
                                    dataTracerForm.ShowTraceData(" Insert Ir driver from loose driver: " + newIrDriver.DriverFileName + " Driver Models: " + strModelNames, "GetIrDriver", LogLevel.Debug);




                                // Remove drops the first element that Equals considers equal to
                                // the old entry.
                                listIRDriver.Remove(IrDriver);

                                strModelNames = "";
                                strModelNames += IrDriver.IrModel.ModelName;

                                if (strModelNames.Length == 0)
                                    dataTracerForm.ShowTraceData(" Remove Ir Driver: " + IrDriver.DriverFileName + " Number of Models: 0", "GetIrDriver", LogLevel.Debug);
                                else
                                    dataTracerForm.ShowTraceData(" Remove Ir Driver: " + IrDriver.DriverFileName + " Driver Models: " + strModelNames, "GetIrDriver", LogLevel.Debug);
 


                                // The key is removed before the Add because Dictionary.Add throws
                                // on an existing key. Both keys come from the same DriverFileName,
                                // which was copied from the old entry, so the new driver takes
                                // over the old key.
                                IrDriver = newIrDriver;
                                mDrivernameToIrDriverMap.Remove(IrDriver.DriverFileName.ToLower());
                                mDrivernameToIrDriverMap.Add(newIrDriver.DriverFileName.ToLower(), newIrDriver);
                            }
 
                        }
                        else if (IrDriver.DriverLocation == (int)DriverFileLocation.DRIVERFILELOCATION_PKG)
                        {
                            string pkgFileName = IrDriver.DriverFileName;
                            // The entry is passed by ref and the helper's return value is ignored.
                            // Success then depends only on IrDriver being non-null below.
                            GetIrDriverInfoFromPackage(pkgFileName, ref IrDriver);
                        }

                    }
                }

                // True whenever an entry was found and was not rejected by a failed file load.
                if (IrDriver != null)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Looks up an Ethernet driver by its lowercased name. When the entry's DriverPdfDataFile
        /// is still null, it loads the driver from the search directory or from the package. ok
        /// becomes true once the entry is found and is then replaced by the load result. An entry
        /// with any other location is returned unloaded, with true. An empty name gives false and a
        /// null driver.
        /// </summary>
        private bool GetEthernetDriver(string DriverName, ref EthernetDriver ethernetDriver)
        {
            lock (lockThis)
            {
                StatusEventArgs status = new StatusEventArgs(DriverCatalogStatus.FETCH_ETHERNET_DRIVER, "Fetch Ethernet Driver");
                OnNotified(status);
                bool ok = false;
                ethernetDriver = null;

                if (DriverName.Length > 0)
                {
                    DriverName = DriverName.ToLower();
                    mDrivernameToEthernetDriverMap.TryGetValue(DriverName, out ethernetDriver);
                }

                if (ethernetDriver != null )
                {
                    ok = true;
                    // Only entries without PDF data are loaded; others are returned as found.
                    if ( ethernetDriver.DriverPdfDataFile == null )
                    {
                        if ( ethernetDriver.DriverLocation == (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR)
                        {
                            string filePath = mSearchDirectory + "\\" + ethernetDriver.DriverFileName;
                            // GetLooseEthernetDriver receives only the path. On success, the entry
                            // is fetched again from the map, so the caller gets whatever the map
                            // holds after the load rather than the entry found first.
                            ok = GetLooseEthernetDriver(filePath );

                            if ( ok )
                                mDrivernameToEthernetDriverMap.TryGetValue ( DriverName, out  ethernetDriver);

                        }
                        else
                        if ( ethernetDriver.DriverLocation == (int)DriverFileLocation.DRIVERFILELOCATION_PKG)
                        {
                            // Here the entry is passed by ref, and the helper's result becomes the
                            // return value.
                            ok = GetEthernetDriverFromPackage ( ethernetDriver.DriverFileName, ref ethernetDriver );
                        }
                    }
                }
  
                return ok;
            }
        }

        /// <summary>
        /// Returns the live model list, not a copy.
        /// </summary>
        List<EthernetModel> GetEthernetModelList()
        {
            return listEthernetModel;
        }


        /// <summary>
        /// Saves the serial drivers, the model-id-to-driver map, the manufacturers and the device
        /// types to the serial cache file through FirstGenerationWriter. The file's named mutex is
        /// acquired before lockThis. Callers such as BuildDriverCatalog already hold lockThis and
        /// re-enter it, since Monitor locks are reentrant on the same thread. Nothing is returned,
        /// so callers cannot tell whether the file was written.
        /// </summary>
        void WriteSerialXMLFile()
        {
            string  filePath = mSearchDirectory + "\\" + serialxml;

            Mutex myMutex = null;
           
            try
            {
                myMutex = Mutex.OpenExisting(serialxml);
            }
            catch (WaitHandleCannotBeOpenedException wex)
            {
                // Created unowned when no holder has it open yet, so the wait below must still
                // acquire it. This case is traced at Error level.
                myMutex = new Mutex(false, serialxml);
                dataTracerForm.ShowTraceData(" " + wex.Message, "WriteSerialXMLFile", LogLevel.Error);
            }

            if (myMutex == null)
                return;

               
            FirstGenerationWriter firstGenerationWriter = new FirstGenerationWriter();

            bool applicationLock = false;
            try
            {
                // The result decides whether the finally block releases the mutex.
                applicationLock = Utility.WaitForMutex(myMutex);

                lock (lockThis)
                {
                    // A false result from the writer is only traced at Debug level. Exceptions go
                    // to the catch and are traced at Error level.
                    if (firstGenerationWriter.Write( listSerialDriver, mModelIdAndSerialDriverMap, listSerialManufacturer, listSerialDeviceType, filePath) == false)
                        dataTracerForm.ShowTraceData(" Fail to write to " + filePath + " file", "WriteSerialXMLFile", LogLevel.Debug);
                    else
                        dataTracerForm.ShowTraceData(" Write all data including manufactures, device types and serial models to " + filePath + " file", "WriteSerialXMLFile", LogLevel.Debug);
                }
            }
            catch (Exception ex)
            {
               dataTracerForm.ShowTraceData(" " + ex.Message, "WriteSerialXMLFile", LogLevel.Error);
            }
            finally
            {
                if (applicationLock)
                    myMutex.ReleaseMutex();
            }

        }

        /// <summary>
        /// Writes the Ethernet cache with the same steps as the serial writer: open or create the
        /// mutex named after the file, wait, write under lockThis, and release only if the mutex
        /// was acquired.
        /// </summary>
        void WriteEthernetXMLFile()
        {
            string filePath = mSearchDirectory + "\\" + ethernetxml;
 
            FirstGenerationWriter firstGenerationWriter = new FirstGenerationWriter();

            Mutex myMutex = null;

            try
            {
                myMutex = Mutex.OpenExisting(ethernetxml);
            }
            catch (WaitHandleCannotBeOpenedException wex)
            {
                myMutex = new Mutex(false, ethernetxml);
                dataTracerForm.ShowTraceData(" " + wex.Message, "WriteEthernetXMLFile", LogLevel.Error);
            }

            if (myMutex == null)
                return;

            bool applicationLock = false;
            try
            {
                applicationLock = Utility.WaitForMutex(myMutex);

                lock(lockThis)
                {
                    // The Ethernet driver list, model map, manufacturers and device types are
                    // passed in the same argument order as for serial.
                    if (firstGenerationWriter.Write(listEthernetDriver, mModelIdAndEthernetDriverMap, listEthernetManufacturer, listEthernetDeviceType, filePath) == false)
                        dataTracerForm.ShowTraceData(" Fail to write to " + filePath + " file", "WriteEthernetXMLFile", LogLevel.Debug);
                    else
                        dataTracerForm.ShowTraceData(" Write all data including manufactures, device types and Ethernet models to " + filePath + " file", "WriteEthernetXMLFile", LogLevel.Debug);
                
                }
            }
            catch (Exception ex)
            {
                dataTracerForm.ShowTraceData(" " + ex.Message, "WriteEthernetXMLFile", LogLevel.Error);
            }
            finally
            {
                if (applicationLock)
                    myMutex.ReleaseMutex();
            }
        }


        /// <summary>
        /// Writes the IR cache with the same mutex, lock and trace pattern, using the IR driver
        /// list, model map, manufacturers and device types.
        /// </summary>
        void WriteIrXMLFile()
        {
            string filePath = mSearchDirectory + "\\" + irxml;

            FirstGenerationWriter firstGenerationWriter = new FirstGenerationWriter();

            Mutex myMutex = null;

            try
            {
                myMutex = Mutex.OpenExisting(irxml);
            }
            catch (WaitHandleCannotBeOpenedException wex)
            {
                myMutex = new Mutex(false, irxml);
                dataTracerForm.ShowTraceData(" " + wex.Message, "WriteIrXMLFile", LogLevel.Error);
            }

            if (myMutex == null)
                return;

            bool applicationLock = false;
            try
            {
                applicationLock = Utility.WaitForMutex(myMutex);

                lock(lockThis)
                {
                if (firstGenerationWriter.Write(listIRDriver, mModelIdAndIrDriverMap, listIRManufacturer, listIRDeviceType, filePath) == false)
                    dataTracerForm.ShowTraceData(" Fail to write to " + filePath + " file", "WriteIrXMLFile", LogLevel.Debug);
                else
                    dataTracerForm.ShowTraceData(" Write all data including manufactures, device types and IR models to " + filePath + " file", "WriteIrXMLFile", LogLevel.Debug);
                }
            }
            catch (Exception ex)
            {
                dataTracerForm.ShowTraceData(" " + ex.Message, "WriteIrXMLFile", LogLevel.Error);
            }
            finally
            {
                if (applicationLock)
                    myMutex.ReleaseMutex();
            }


        }

        /// <summary>
        /// Writes the MLL cache in the same way. The MLL mutex shares its name with the one
        /// TotalRebuildCatalog takes before deleting this file.
        /// </summary>
        void WriteMLLXMLFile()
        {
            string filePath = mSearchDirectory + "\\" + mllxml;

            Mutex myMutex = null;
            try
            {
                myMutex = Mutex.OpenExisting(mllxml);
            }
            catch (WaitHandleCannotBeOpenedException wex)
            {
                myMutex = new Mutex(false, mllxml);
                dataTracerForm.ShowTraceData(" " + wex.Message, "WriteMLLXMLFile", LogLevel.Error);
            }

            if (myMutex == null)
                return;

            FirstGenerationWriter firstGenerationWriter = new FirstGenerationWriter();

            bool applicationLock = false;
            try
            {
                applicationLock = Utility.WaitForMutex(myMutex);

                lock(lockThis)
                {
                    if (firstGenerationWriter.Write(listMLLDriver, mModelIdAndMLLDriverMap, listMLLManufacturer, listMLLDeviceType, filePath) == false)
                        dataTracerForm.ShowTraceData(" Fail to write to " + filePath + " file", "WriteMLLXMLFile", LogLevel.Debug);
                    else
                        dataTracerForm.ShowTraceData(" Write all data including manufactures, device types and MLL models to " + filePath + " file", "WriteMLLXMLFile", LogLevel.Debug);
                }
            }
            catch (Exception ex)
            {
                dataTracerForm.ShowTraceData(" " + ex.Message, "WriteMLLXMLFile", LogLevel.Error);
            }
            finally
            {
                if (applicationLock)
                    myMutex.ReleaseMutex();
            }
            
        }

        /// <summary>
        /// Writes the HID serial cache in the same way. TotalRebuildCatalog does not delete this
        /// file, but it shares the mutex name with any other user of the file name.
        /// </summary>
        void WriteHIDSerialXMLFile()
        {
            string filePath = mSearchDirectory + "\\" + hidserialxml;

            Mutex myMutex = null;
            try
            {
                myMutex = Mutex.OpenExisting(hidserialxml);
            }
            catch (WaitHandleCannotBeOpenedException wex)
            {
                myMutex = new Mutex(false, hidserialxml);
                dataTracerForm.ShowTraceData(" " + wex.Message, "WriteHIDSerialXMLFile", LogLevel.Error);
            }

            if (myMutex == null)
                return;

            FirstGenerationWriter firstGenerationWriter = new FirstGenerationWriter();

            bool applicationLock = false;
            try
            {
                applicationLock = Utility.WaitForMutex(myMutex);

                lock(lockThis)
                {
                    // The HID serial collections are not cleared by anything except ClearAll, so
                    // this writes whatever the last scan left in them.
                    if (firstGenerationWriter.Write(listHIDSerialDriver, mModelIdAndHIDSerialDriverMap, listHIDSerialManufacturer, listHIDSerialDeviceType, filePath) == false)
                        dataTracerForm.ShowTraceData(" Fail to write to " + filePath + " file", "WriteHIDSerialXMLFile", LogLevel.Debug);
                    else
                        dataTracerForm.ShowTraceData(" Write all data including manufactures, device types and HID Serial models to " + filePath + " file", "WriteHIDSerialXMLFile", LogLevel.Debug);
                }
            }
            catch (Exception ex)
            {
                dataTracerForm.ShowTraceData(" " + ex.Message, "WriteHIDSerialXMLFile", LogLevel.Error);
            }
            finally
            {
                if (applicationLock)
                    myMutex.ReleaseMutex();
            }


        }

        /// <summary>
        /// Writes the HID USB cache in the same way. Like the HID serial writer, it is called only
        /// from BuildDriverCatalog in this file.
        /// </summary>
        void WriteHIDUSBXMLFile()
        {
            string filePath = mSearchDirectory + "\\" + hidusbxml;

            Mutex myMutex = null;
            try
            {
                myMutex = Mutex.OpenExisting(hidusbxml);
            }
            catch (WaitHandleCannotBeOpenedException wex)
            {
                myMutex = new Mutex(false, hidusbxml);
                dataTracerForm.ShowTraceData(" " + wex.Message, "WriteHIDUSBXMLFile", LogLevel.Error);
            }

            if (myMutex == null)
                return;

            FirstGenerationWriter firstGenerationWriter = new FirstGenerationWriter();

            bool applicationLock = false;
            try
            {
                applicationLock = Utility.WaitForMutex(myMutex);

                lock(lockThis)
                {

                    if (firstGenerationWriter.Write(listHIDUSBDriver, mModelIdAndHIDUSBDriverMap, listHIDUSBManufacturer, listHIDUSBDeviceType, filePath) == false)
                        dataTracerForm.ShowTraceData(" Fail to write to " + filePath + " file", "WriteHIDUSBXMLFile", LogLevel.Debug);
                    else
                        dataTracerForm.ShowTraceData(" Write all data including manufactures, device types and USB models to " + filePath + " file", "WriteHIDUSBXMLFile", LogLevel.Debug);
                }
            }
            catch (Exception ex)
            {
                dataTracerForm.ShowTraceData(" " + ex.Message, "WriteHIDUSBXMLFile", LogLevel.Error);
            }
            finally
            {
                // As in the other writers, the mutex is released only when the wait acquired it.
                // Releasing an unowned mutex would throw inside finally and replace any exception
                // already traced.
                if (applicationLock)
                    myMutex.ReleaseMutex();
            }
        }

     }
}
