/*
 * Loads driver packages with .pke or .pkep extensions into the catalog's in-memory driver lists
 * and name maps. AddMLLDriverToStore is an asynchronous read callback. It unpacks the package from
 * bytes already read, decodes the embedded driver object and its descriptor, and records failures
 * through AddBadDriver. It then counts the file off numberOfDriversLeft under totalLeftMutex, and
 * the call that brings the count to zero wakes the waiter, saves the loose driver list under a
 * named mutex and refreshes the catalog. GetLooseSerialDriver and GetLooseMLLDriver read one loose
 * file synchronously and put the new driver in place of any entry with the same lower-cased file
 * name. The driver lists and name maps are changed only while listSerialDriverLock is held.
 */
namespace Lanterex.Drivers.Catalog
  {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Threading;
    using System.Security.Cryptography;
    using System.Windows.Forms;
    using System.Xml;

    using Lanterex.Drivers.Catalog.Data_Objects;
    using Lanterex.IO.Compression;
    using Lanterex.IO.Compression.Archiver;
    using Lanterex.IO.Compression.Package;

    public partial class DriverCatalog
    {
        /// <summary>
        /// Completes an asynchronous read; the DriverReadState passed as AsyncState carries the
        /// file name, bytes, size, timestamp and open stream. A package counts as extracted only if
        /// it opens, yields its .xml, .sc and .str entries, and the .str content deserializes to an
        /// MLLDriver; a failure records a bad-driver entry instead. Whatever the outcome, the file
        /// is then counted off numberOfDriversLeft, and the last file to finish triggers the save
        /// and refresh work.
        /// </summary>
        private void AddMLLDriverToStore(IAsyncResult asyncResult)
        {
            DriverReadState driverReadState = (DriverReadState)asyncResult.AsyncState;

            // EndRead finishes the asynchronous operation; its byte count is not checked, and the
            // bytes used below come from mFileBytes in the read state.
            driverReadState.mStream.EndRead(asyncResult);

            // Starts true and is cleared by each failure path; it decides which of the later
            // blocks run.
            bool bMLLObjectExtracted = true;

            // One package object serves both the open step and the later entry extraction; it is
            // closed on an extraction failure or once the entry bytes are held.
            LzssDriverPackage driverPackage = new LzssDriverPackage();
            MemoryStream pkeMemoryStream = null;

            string driverFileName = driverReadState.mFilename;
            string driverPackagePath = driverReadState.mStream.Name;


            // Only names ending in .pke or .pkep, in any letter case, are unpacked; any other file
            // skips straight to the counter update at the end of the method.
            bool bPke = driverFileName.EndsWith(".pke", StringComparison.InvariantCultureIgnoreCase);
            bool bPkep = driverFileName.EndsWith(".pkep", StringComparison.InvariantCultureIgnoreCase);

            if ((bMLLObjectExtracted == true) && (bPke || bPkep))
            {
              try
              {
                  // The package is opened from the bytes already held in the read state, not from
                  // the file stream.
                  pkeMemoryStream = new MemoryStream(driverReadState.mFileBytes);
                  driverPackage.Open(pkeMemoryStream);
              }
              catch (Exception e3)
              {
                  // A package that cannot be opened is recorded as a bad driver with its
                  // lower-cased name, local-directory location, size and timestamp; the cleared
                  // flag skips extraction, and control falls through to the counter update.
                  bMLLObjectExtracted = false;

                  // Failures are reported both to the trace form and to the debug output, with the
                  // method name as the category.
                  dataTracerForm.ShowTraceData(" " + e3.Message, "AddMLLDriverToStore", LogLevel.Error);
                  Debug.WriteLine(" " + e3.Message, "AddMLLDriverToStore");

                  Drvr xe = new Drvr();
                  xe.nm = driverFileName.ToLower();
                  xe.loc = (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR;
                  xe.sz = driverReadState.mSize;
                  xe.ts = driverReadState.TimeStamp;

                  AddBadDriver(xe);
              }
            }

            if ((bMLLObjectExtracted == true) && (bPke || bPkep))
            {
                string      fileName       = driverReadState.mFilename;
                // Entry names come from the text before the first dot, so for "abc.v2.pke"
                // dotPosition is 3 and the entries looked up are abc.xml, abc.sc, abc.pdf and
                // abc.str. The extension check above guarantees a dot, so dotPosition is not -1
                // here.
                int         dotPosition    = fileName.IndexOf('.') ;
                bool        bHelpFile      = false;

                string      driverFileName2   = fileName.Substring(0, dotPosition) + ".xml";
                string      driverFileName3   = fileName.Substring(0, dotPosition) + ".sc";
                string      driverFileName4   = fileName.Substring(0, dotPosition) + ".pdf";
                string      driverFileName5   = fileName.Substring(0, dotPosition) + ".str";

                byte[]      driverFile2Bytes    = null;
                byte[]      driverFile3Bytes    = null;
                byte[]      driverFile4Bytes    = null;
                byte[]      driverFile5Bytes    = null;

                MLLDriver   gc2MLLDriver        = null;

                try
                {
                    // The .xml entry later feeds the descriptor, the .sc entry is turned into
                    // text, the .pdf entry becomes the driver's PDF data and help flag, and the
                    // .str entry holds the packed driver object.
                    driverFile2Bytes = driverPackage.ArchiveFiles.Extract(driverFileName2);
                    driverFile3Bytes = driverPackage.ArchiveFiles.Extract(driverFileName3);
                    driverFile4Bytes = driverPackage.ArchiveFiles.Extract(driverFileName4);
                    driverFile5Bytes = driverPackage.ArchiveFiles.Extract(driverFileName5);
                    

                    if (driverFile5Bytes != null)
                    {
                        // Decoding of the .str entry is serialized on obj, so only one callback at
                        // a time runs the archive and deserializer steps.
                        lock (obj)
                        {
                            // The inner archive password is the package name before its first dot,
                            // the same stem used for the entry names.
                            string szMLLDriverPassword = fileName.Substring(0, dotPosition);
                            ZipArchive gc2mllArchiver = new ZipArchive();

                            gc2mllArchiver.Password = szMLLDriverPassword;

                            try
                            {
                                MemoryStream driverStream = new MemoryStream(driverFile5Bytes);
                                gc2mllArchiver.OpenArchive(driverStream, false);
                                MemoryStream xmlMemoryStream = new MemoryStream();
                                // The member extracted from the inner archive has the same name as
                                // the .str entry; the stream is rewound so the deserializer reads
                                // from its start.
                                gc2mllArchiver.ExtractToStream(driverFileName5, xmlMemoryStream);
                                xmlMemoryStream.Seek(0, SeekOrigin.Begin);

                                XmlDocument xmlDoc = new XmlDocument();

                                try
                                {
                                    Serializer xmlDeserializer = new Serializer();

                                    // The cast requires the deserialized root to be an MLLDriver;
                                    // any other type throws InvalidCastException, which the catch
                                    // below handles like any other decoding failure.
                                    gc2MLLDriver = (MLLDriver)xmlDeserializer.Deserialize(xmlMemoryStream);
                                }
                                catch (Exception e3)
                                {
                                    dataTracerForm.ShowTraceData(" " + e3.Message + " (" + driverFileName + ")", "AddMLLDriverToStore", LogLevel.Error);
                                    Debug.WriteLine(e3.Message + " (" + driverFileName + ")", "AddMLLDriverToStore");
                                    bMLLObjectExtracted = false;

                                    Drvr xe = new Drvr();
                                    xe.nm = driverFileName.ToLower();
                                    xe.loc = (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR;
                                    xe.sz = driverReadState.mSize;
                                    xe.ts = driverReadState.TimeStamp;

                                    AddBadDriver(xe);
                                }
                            }
                            catch (ArchiverException e2)
                            {
                                // Archive errors are logged with the file name, clear the flag and
                                // record the file as a bad driver.
                                dataTracerForm.ShowTraceData(" " + e2.Message + " (" + driverFileName + ")", "AddMLLDriverToStore", LogLevel.Error);
                                Debug.WriteLine(e2.Message + " (" + driverFileName + ")", "AddMLLDriverToStore");
                                bMLLObjectExtracted = false;

                                Drvr xe = new Drvr();
                                xe.nm = driverFileName.ToLower();
                                xe.loc = (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR;
                                xe.sz = driverReadState.mSize;
                                xe.ts = driverReadState.TimeStamp;

                                AddBadDriver(xe);
                            }
                            catch (Exception e2)
                            {
                                dataTracerForm.ShowTraceData(" " + e2.Message + " (" + driverFileName + ")", "AddMLLDriverToStore", LogLevel.Error);
                                Debug.WriteLine(e2.Message + " (" + driverFileName + ")", "AddMLLDriverToStore");
                                bMLLObjectExtracted = false;

                                Drvr xe = new Drvr();
                                xe.nm = driverFileName.ToLower();
                                xe.loc = (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR;
                                xe.sz = driverReadState.mSize;
                                xe.ts = driverReadState.TimeStamp;

                                AddBadDriver(xe);
                            }
                        }
                    }

                    // A .pdf entry only marks help as available; its absence is not a failure.
                    if (driverFile4Bytes != null)
                    {
                        bHelpFile = true;
                    }
                }
                catch (Exception e)
                {
                    // Any exception from the entry extraction closes the package, logs the error
                    // and records the file as bad.
                    bMLLObjectExtracted = false;
                    driverPackage.Close();

                    dataTracerForm.ShowTraceData(" " + e.Message + " (" + driverFileName + ")", "AddMLLDriverToStore", LogLevel.Error);
                    Debug.WriteLine(e.Message + " (" + driverFileName + ")", "AddMLLDriverToStore");

                    Drvr xe = new Drvr();
                    xe.nm = driverFileName.ToLower();
                    xe.loc = (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR;
                    xe.sz = driverReadState.mSize;
                    xe.ts = driverReadState.TimeStamp;

                    AddBadDriver(xe);
                }

                // Checked even after a caught exception: missing .xml, .sc or .str content, or an
                // undecoded MLLDriver, marks the file bad and closes the package. A package
                // without a .pdf entry still passes this check.
                if (   (driverFile2Bytes == null)
                    || (driverFile3Bytes == null)
                    || (gc2MLLDriver == null)
                    || (driverFile5Bytes == null))
                {
                    bMLLObjectExtracted = false;
                    driverPackage.Close();

                    Drvr xe = new Drvr();
                    xe.nm = driverFileName.ToLower();
                    xe.loc = (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR;
                    xe.sz = driverReadState.mSize;
                    xe.ts = driverReadState.TimeStamp;

                    AddBadDriver(xe);
                }
              // Disposes object's resources.
                driverReadState.mStream.Close();
                // The read state's byte array and stream reference are dropped once extraction is
                // over, so the raw file contents are no longer referenced by the read state while
                // the descriptor is processed.
                driverReadState.mFileBytes = null;
                driverReadState.mStream = null;
                pkeMemoryStream = null;
              

                // On success the driver is stored and control falls through to the shared counter
                // update after this block; on failure the else branch does its own counter update
                // and returns, so the file is counted off once either way.
                if (bMLLObjectExtracted == true)
                {
                    driverPackage.Close();
                    // driverFile2Bytes holds the .xml entry, which is loaded into the descriptor
                    // below.
                    MemoryStream driverInfoMemoryStream = new MemoryStream(driverFile2Bytes);

                    // The FileInfo is built from the stream's full path, so the stored name,
                    // length and modification time come from the file on disk.
                    FileInfo driverFileInfo = new FileInfo(driverPackagePath);

                    if ((bPke == true) || (bPkep == true))
                    {
                        // The descriptor is loaded as a SerialDriverDescriptor; a load failure
                        // records a bad driver and clears the flag, so the driver object is then
                        // neither finished nor stored.
                        SerialDriverDescriptor descriptor = new SerialDriverDescriptor();
                        //Process xml file
                        try
                        {
                            descriptor.Load(driverInfoMemoryStream);
                        }

                        catch (Exception e)
                        {
                            bMLLObjectExtracted = false;
                            Drvr xe = new Drvr();
                            Debug.WriteLine(e.Message + " (" + driverFileName + ")", "AddMLLDriverToStore");
                            xe.nm = driverFileName.ToLower();
                            xe.loc = (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR;
                            xe.sz = driverReadState.mSize;
                            xe.ts = driverReadState.TimeStamp;

                            AddBadDriver(xe);
                        }

                        string dependencyFile = Utility.ConvertByteArrayToString(driverFile3Bytes);

                        driverFile2Bytes = null;
                        driverInfoMemoryStream = null;

                        // When a .pdf entry exists, the same local variable is reused to carry it
                        // as the driver's PDF data stream; otherwise it stays null.
                        if (driverFile4Bytes != null)
                        {
                            driverInfoMemoryStream = new MemoryStream(driverFile4Bytes);
                            bHelpFile = true;
                        }

                        //Compiled date and time
                        long fileTime = -1;

                        //driverFileInfo.LastWriteTimeUtc is NOT CTime
                        fileTime = Utility.ConvertDateTimeToCTime(driverFileInfo.LastWriteTime);

                        // Both shared read flags are cleared before the driver is stored.
                        bReadSerialXMLFile = false;
                        bReadGC2MLLXMLFile = false;

                        if (bMLLObjectExtracted == true)
                        {
                            // Fields not taken from the .str content are filled in here: MLL type,
                            // modification time in C time, the original-case file name, the
                            // descriptor's version and status, local-directory location, minor
                            // version 0 and the help flag.
                            gc2MLLDriver.DriverType = driverTypes.DRIVERTYPE_MLL;
                            gc2MLLDriver.DateTimeModified = fileTime;
                            gc2MLLDriver.DriverFileName = fileName;
                            gc2MLLDriver.DriverVersion = descriptor.DriverVersion;
                            gc2MLLDriver.DriverStatus = descriptor.DriverStatus;
                            // The same location value is written on bad-driver records for loose
                            // files.
                            gc2MLLDriver.DriverLocation = (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR;					//Just loose driver
                            gc2MLLDriver.DriverMinorVersion = 0;
                            gc2MLLDriver.HelpAvailable = bHelpFile;
                            gc2MLLDriver.DriverDescriptor = descriptor;
                            gc2MLLDriver.DriverPdfDataFile = driverInfoMemoryStream;
                        }

                        if (bMLLObjectExtracted == true)
                        {
                        // Monitor.Enter with a ref flag sets isLocked only once the lock is taken,
                        // so the finally block releases it only if it was acquired.
                        bool isLocked = false ;

                        try
                        {
                            Monitor.Enter(listSerialDriverLock, ref isLocked);

                            // The file name, modification time and file length are appended to the
                            // loose driver list document, which is written to disk when the last
                            // pending read finishes.
                            AddDriverElementToLooseDriverListXMLFile(driverFileName, fileTime.ToString(), driverFileInfo.Length.ToString());

                            DriverFileInfo driverFileInfo2 = null;
                            DriverFileInfo driverFileInfo1 = new DriverFileInfo();
                            driverFileInfo1.ModelName = driverFileInfo.Name;
                            driverFileInfo1.TimeStamp = fileTime;
                            driverFileInfo1.ModelID = -1;
                            driverFileInfo1.FileSize = driverFileInfo.Length;

                            // An existing entry for the same file name is kept; only a new name
                            // adds the freshly built info, with ModelID set to -1.
                            if (mDriverFileInfoMap.TryGetValue(driverFileInfo.Name, out driverFileInfo2) == false)
                            {
                                mDriverFileInfoMap.Add(driverFileInfo.Name, driverFileInfo1);
                            }

                            MLLDriver mllDriverToBeDeleted = null;

                            // Starts as the new driver so its file name supplies the map key
                            // below; TryGetValue then overwrites it with the stored driver for
                            // that key, or with null.
                            mllDriverToBeDeleted = gc2MLLDriver;

                            if (gc2MLLDriver != null)
                            {
                                // Contains returns an index here; a negative value means the
                                // driver is not yet in listMLLDriver, and only then is it appended
                                // and its models logged.
                                if (listMLLDriver.Contains(gc2MLLDriver) < 0)		// driver does not exist in list
                                {
                                    listMLLDriver.Add(gc2MLLDriver);

                                    string modelString = "";

                                    // Builds a comma list of model names: for models A and B the
                                    // loop yields "A, B, " and the Remove below trims the last two
                                    // characters to "A, B". With no models, the count 0 is logged
                                    // instead.
                                    foreach (Model m in gc2MLLDriver.DriverDescriptor.Models)
                                        modelString += m.ModelName + ", ";

                                   if (modelString.Length == 0)
                                       dataTracerForm.ShowTraceData(" Add MLL Driver: " + gc2MLLDriver.DriverFileName + " Number of Models: 0", "AddMLLDriverToStore", LogLevel.Debug);
                                   else
                                   {
                                       modelString = modelString.Remove(modelString.Length - 2);
                                       dataTracerForm.ShowTraceData(" Add MLL Driver: " + gc2MLLDriver.DriverFileName + " " + "Driver Models: " + modelString, "AddMLLDriverToStore", LogLevel.Debug);
                                   }
                                 }

                                    // The name map is updated whether or not the list add
                                    // happened: any entry under the lower-cased file name is
                                    // removed and the new driver is added, so the key ends up
                                    // pointing at this driver.
                                    if (mDrivernameToMLLDriverMap.TryGetValue(mllDriverToBeDeleted.DriverFileName.ToLower(), out mllDriverToBeDeleted) == true)
                                    {
                                        mDrivernameToMLLDriverMap.Remove(mllDriverToBeDeleted.DriverFileName.ToLower());
                                    }

                                    mDrivernameToMLLDriverMap.Add(gc2MLLDriver.DriverFileName.ToLower(), gc2MLLDriver);
                            }

                            try
                            {
                                int manufacturerID, deviceTypeID, index;
                                string manufacturerName, deviceTypeName;
                                Manufacturer manufacturer;
                                DeviceType deviceType;

                                // Each model of the descriptor adds its manufacturer and device
                                // type to two cross-index lists, creating an entry the first time
                                // an ID is seen and otherwise adding the partner ID to the
                                // existing entry.
                                foreach (SerialModel serialModel in descriptor.Models)
                                {
                                    manufacturer = new Manufacturer();
                                    deviceType   = new DeviceType();
                                    deviceTypeID = serialModel.DeviceTypeId;

                                    // Device type IDs of zero or below are folded into
                                    // DEVICETYPE_OTHER; an ID of -1, for example, is stored as
                                    // DEVICETYPE_OTHER. Only the ID changes: the model's own
                                    // device type name is still used if a new DeviceType entry is
                                    // created.
                                    if (   (deviceTypeID <= 0)
                                        || (deviceTypeID == DEVICETYPE_OTHER))
                                        deviceTypeID = DEVICETYPE_OTHER;

                                    deviceTypeName = serialModel.DeviceTypeName;
                                    manufacturerID = serialModel.ManufacturerId;
                                    manufacturerName = serialModel.ManufacturerName;

                                    // FindItemIndex gives a non-negative position when the
                                    // manufacturer ID is already listed; the fresh Manufacturer
                                    // object is filled and added only when it is not.
                                    index = FindItemIndex(listMLLManufacturer, manufacturerID);
                                    if (index >= 0)			// already in the list
                                    {
                                        listMLLManufacturer[index].AddDevicetypeID(deviceTypeID);
                                    }
                                    else
                                    {
                                        manufacturer.ManufacturerID = manufacturerID;
                                        manufacturer.ManufacturerName = manufacturerName;
                                        manufacturer.AddDevicetypeID(deviceTypeID);
                                        listMLLManufacturer.Add(manufacturer);
                                    }

                                    // The same lookup is repeated for device types, each entry
                                    // collecting the manufacturer IDs seen with it.
                                    index = FindItemIndex(listMLLDeviceType, deviceTypeID);
                                    if (index >= 0)			// already in the list
                                    {
                                        listMLLDeviceType[index].AddManufacturerID(manufacturerID);
                                    }
                                    else
                                    {
                                        deviceType.DeviceTypeID = deviceTypeID;
                                        deviceType.DeviceTypeName = deviceTypeName;
                                        deviceType.AddManufacturerID(manufacturerID);
                                        listMLLDeviceType.Add(deviceType);
                                    }
                                }
                            }

                            catch (Exception e)
                            {
                                // A failure while indexing models is only logged; the driver
                                // already placed in the list and map stays there.
                                dataTracerForm.ShowTraceData(e.Message, "AddMLLDirverToStore", LogLevel.Error);
                                Debug.WriteLine(e.Message, "AddMLLDirverToStore");
                            }
                        }
                        finally
                        {
                            if (isLocked == true)
                            {
                                Monitor.Exit(listSerialDriverLock);
                            }
                        }
                        }
                      //End of code to be locked
                    }
                }

                else
                {
                    bool isLocked = false;

                    try
                    {
                        Monitor.Enter(totalLeftMutex, ref isLocked);

                        // On this failure path the file is counted off under totalLeftMutex; the
                        // guard keeps the counter from dropping below zero.
                        if (this.numberOfDriversLeft > 0)		// Just in case numberOfDrivesLeft hasn't been decremented to zero
                        {
                            this.numberOfDriversLeft--;

                            System.Diagnostics.Debug.WriteLine("- Minus numberOfDriversLeft AddMLLDriverToStore: " + numberOfDriversLeft.ToString() + " File: " + driverFileName);
                        }

                        // The read that brings the count to zero wakes the thread waiting on
                        // waitObject, then saves the loose driver list and refreshes the catalog
                        // while still holding totalLeftMutex.
                        if (this.numberOfDriversLeft == 0)			// all async calls are completed
                        {
                            // Pulse requires holding the waitObject monitor, which is why Enter
                            // and Exit surround it.
                            Monitor.Enter(waitObject);
                            Monitor.Pulse(waitObject);				// signal the DriverCatalog object that all driver files have been read
                            Monitor.Exit(waitObject);

                            // save the search directory and loose driver file name in the xml file
                            string listFilePath = mSearchDirectory + "\\" + loosedriverlist;

                            // A named system mutex guards the loose driver list file across
                            // processes; it is opened if it already exists and otherwise created
                            // without initial ownership.
                            Mutex xmlFileMutex = null;

                            bool isLocked2 = false;
                            try
                            {
                                xmlFileMutex = Mutex.OpenExisting(loosedriverlist);
                            }

                            catch (WaitHandleCannotBeOpenedException)
                            {
                                xmlFileMutex = new Mutex(false, loosedriverlist);
                            }

                            // The result gates ReleaseMutex, which then runs whether the save
                            // succeeds or throws.
                            isLocked2 = Utility.WaitForMutex(xmlFileMutex);


                            try
                            {
                                // The whole loose driver list document is written to
                                // mSearchDirectory joined with loosedriverlist, the same name that
                                // identifies the mutex.
                                this.xmlDocLooseDriverList.Save(listFilePath);

                                if (isLocked2)
                                {
                                    xmlFileMutex.ReleaseMutex();
                                }
                            }

                            catch (Exception e)
                            {
                                dataTracerForm.ShowTraceData(" " + e.Message, "AddDriverToStore", LogLevel.Error);

                                if (isLocked2)
                                {
                                    xmlFileMutex.ReleaseMutex();
                                }
                            }

                            // The busy flag is cleared once the list has been saved.
                            bDriverCatalogBusy = false;

                            // The model catalog is rebuilt and a REFRESH status event raised only
                            // when driversWereAdded is set; the flag is then reset, so a later
                            // batch rebuilds only if it sets the flag again.
                            if (driversWereAdded)
                            {
                                BuildModelCatalog();
                                driversWereAdded = false;

                                StatusEventArgs sEvent = new StatusEventArgs(DriverCatalogStatus.REFRESH, "Refresh driver catalog");

                                this.OnNotified(sEvent);
                            }
                        }
                    }
                    finally
                    {
                        if (isLocked == true)
                        {
                            Monitor.Exit(totalLeftMutex);
                        }
                    }

                    // Returns so that the shared counter update below does not count the same file
                    // a second time.
                    return;
                }
            }

            // Shared counter update for non-package files, packages that failed to open, and
            // drivers that were stored successfully.
            bool isLocked3 = false;

            try
            {
            Monitor.Enter(totalLeftMutex, ref isLocked3);

            // Unlike the failure branch above, this path sets bDriverCatalogBusy while reads are
            // still outstanding; the flag is cleared once the count reaches zero.
            if (this.numberOfDriversLeft > 0)		// Just in case numberOfDrivesLeft hasn't be decremented to zero
            {
                this.numberOfDriversLeft--;

                System.Diagnostics.Debug.WriteLine("- Minus numberOfDriversLeft AddMLLDriverToStore: " + numberOfDriversLeft.ToString() + " File: " + driverFileName);
                bDriverCatalogBusy = true;
            }

            // Same completion work as the failure branch: wake the waiter, save the loose driver
            // list under the named mutex, clear the busy flag, and rebuild and notify if drivers
            // were added.
            if (this.numberOfDriversLeft == 0)			// all async calls are completed
            {
                Monitor.Enter(waitObject);
                Monitor.Pulse(waitObject);				// signal the DriverCatalog object that all driver files have been read
                Monitor.Exit(waitObject);

                // save the search directory and loose driver file name in the xml file
                string listFilePath = mSearchDirectory + "\\" + loosedriverlist;

                Mutex xmlFileMutex = null;

                bool isLocked4 = false;
                try
                {
                    xmlFileMutex = Mutex.OpenExisting(loosedriverlist);
                }

                catch (WaitHandleCannotBeOpenedException)
                {
                    xmlFileMutex = new Mutex(false, loosedriverlist);
                }

                isLocked4 = Utility.WaitForMutex(xmlFileMutex);

                try
                {
                    this.xmlDocLooseDriverList.Save(listFilePath);

                    if (isLocked4)
                    {
                        xmlFileMutex.ReleaseMutex();
                    }
                }

                catch
                {
                    // Save errors are swallowed here without logging; the mutex is still released
                    // if it was acquired.
                    if (isLocked4)
                    {
                        xmlFileMutex.ReleaseMutex();
                    }
                }

                bDriverCatalogBusy = false;

                if (driversWereAdded)
                {
                    BuildModelCatalog();
                    driversWereAdded = false;

                    StatusEventArgs sEvent = new StatusEventArgs(DriverCatalogStatus.REFRESH, "Refresh driver catalog");

                    this.OnNotified(sEvent);
                }
            }
            }
            finally
            {
                if (isLocked3 == true)
                {
                    Monitor.Exit(totalLeftMutex);
                }
            }
        }

        /// <summary>
        /// Loads one loose .pke or .pkep file synchronously and stores it as a SerialDriver.
        /// Returns true only when the driver object is built and then either appended or put in
        /// place of an existing driver with the same lower-cased name. It returns false for other
        /// extensions, unreadable packages, failed extraction, or a name-map entry whose driver is
        /// missing from listSerialDriver. Exceptions from descriptor loading are not caught here.
        /// </summary>
        private bool GetLooseSerialDriver(string fileName)
        {
          FileInfo driverFileInfo = new FileInfo(fileName);

            bool bSerialObjectExtracted = false;
            bool bDriverFileRead        = true;
            bool bPackageOpened         = true;

            LzssDriverPackage driverPackage  = new LzssDriverPackage();
            MemoryStream      pkeMemoryStream = null;

            string driverFileName  = driverFileInfo.Name;
            string driverDirectory = driverFileInfo.DirectoryName;

            bool bPke  = driverFileName.EndsWith(".pke",  StringComparison.InvariantCultureIgnoreCase);
            bool bPkep = driverFileName.EndsWith(".pkep", StringComparison.InvariantCultureIgnoreCase);

            if (bPke || bPkep)
            {
              FileStream fileStream = null;

              try
              {
                  // The buffer is one byte longer than the file, so the MemoryStream handed to the
                  // package ends with an extra zero byte after the file contents.
                  byte[] pkeFileBytes = new byte[driverFileInfo.Length + 1];
                  fileStream = driverFileInfo.OpenRead();
                  fileStream.Read(pkeFileBytes, 0, (int)driverFileInfo.Length);

                  pkeMemoryStream = new MemoryStream(pkeFileBytes);
                  driverPackage.Open(pkeMemoryStream);

                  fileStream.Close();
              }

              catch (Exception e)
              {
                  // An open failure is not logged; the cleared flag skips extraction and the
                  // method returns false.
                  bPackageOpened = false;

                  if (fileStream != null)
                      fileStream.Close();
              }
            }

            if (bPackageOpened && (bPke || bPkep))
            {
                // For "net.pke" the entries looked up are net.xml, net.sc and net.pdf, taken from
                // the text before the first dot as in AddMLLDriverToStore.
                int dotPosition   = driverFileName.IndexOf('.');
                bool bHelpFile    = false;

                string driverFile2Name = driverFileName.Substring(0, dotPosition) + ".xml";
                string driverFile3Name = driverFileName.Substring(0, dotPosition) + ".sc";
                string driverFile4Name = driverFileName.Substring(0, dotPosition) + ".pdf";

                byte[] driverFile2Bytes = null;
                byte[] driverFile3Bytes = null;
                byte[] driverFile4Bytes = null;

                try
                {
                    driverFile2Bytes = driverPackage.ArchiveFiles.Extract(driverFile2Name);
                    driverFile3Bytes = driverPackage.ArchiveFiles.Extract(driverFile3Name);
                    driverFile4Bytes = driverPackage.ArchiveFiles.Extract(driverFile4Name);

                    if (driverFile4Bytes != null)
                    {
                        bHelpFile = true;
                    }
                }

                catch (Exception e)
                {
                    // Any extraction error closes the package and leaves bSerialObjectExtracted
                    // false, so the method returns false.
                    bDriverFileRead = false;
                    driverPackage.Close();
                }

                pkeMemoryStream = null;

                if (bDriverFileRead)
                {
                    // The package is no longer needed once the entry bytes are held in the arrays.
                    driverPackage.Close();    // close the package read from the loose driver file

                    MemoryStream driverInfoMemoryStream = new MemoryStream(driverFile2Bytes);

                    if ((bPke == true) || (bPkep == true))
                    {
                        //Serial
                        SerialDriverDescriptor descriptor = new SerialDriverDescriptor();

                        //Process xml file
                        descriptor.Load(driverInfoMemoryStream);

                        // Unlike the MLL paths, this .sc text is passed into the SerialDriver
                        // constructor.
                        string dependencyFile = Utility.ConvertByteArrayToString(driverFile3Bytes);

                        driverFile2Bytes = null;
                        driverInfoMemoryStream = null;

                        if (driverFile4Bytes != null)
                        {
                            driverInfoMemoryStream = new MemoryStream(driverFile4Bytes);
                            bHelpFile = true;
                        }

                        //Compiled date and time
                        long fileTime = -1;

                        //driverFileInfo.LastWriteTimeUtc is NOT CTime
                        fileTime = Utility.ConvertDateTimeToCTime(driverFileInfo.LastWriteTime);

                        #region "Create SerialDriver Object"
                        //Create driver object
                        SerialDriver serialDriver = new SerialDriver(driverTypes.DRIVERTYPE_SERIAL, driverFileName, descriptor.DriverVersion, 0, 2,
                              descriptor.DriverStatus, bHelpFile, "", descriptor, dependencyFile, driverInfoMemoryStream, fileTime, driverFileInfo.Length);

                        // Set before the lock is taken; after this point, false is returned only
                        // for a name-map entry whose driver is not found in listSerialDriver.
                        bSerialObjectExtracted = true;
                        bool isLocked = false ;

                        try
                        {
                            // Holding listSerialDriverLock keeps the list and map changes below
                            // within one locked section.
                            Monitor.Enter(listSerialDriverLock, ref isLocked);
                            SerialDriver serialDriverToBeDeleted = null;

                            // Keys are lower-cased file names, so a file name that differs only in
                            // letter case finds the same entry.
                            mDrivernameToSerialDriverMap.TryGetValue(driverFileName.ToLower(), out serialDriverToBeDeleted);

                            if (serialDriverToBeDeleted != null)
                            {
                                int index = listSerialDriver.Contains(serialDriverToBeDeleted);

                                // A map entry without a matching list entry ends the method with
                                // false; the finally block still releases the lock.
                                if (index < 0)
                                    return false;

                                // Inserting at the old driver's index pushes the old one to
                                // index+1, and removing it afterwards leaves the new driver in the
                                // old position. With the old driver at index 4, the new one ends
                                // at 4 and the list length is unchanged.
                                listSerialDriver.Insert(index, serialDriver);

                                string modelString = "";

                                foreach (Model m in serialDriver.DriverDescriptor.Models)
                                    modelString += m.ModelName + ", ";

                                if (modelString.Length == 0)
                                    dataTracerForm.ShowTraceData(" Insert Serial Driver: " + serialDriver.DriverFileName + " Number of Models: 0", "GetLooseSerialDriver", LogLevel.Debug);
                                else
                                {
                                    modelString = modelString.Remove(modelString.Length - 2);
                                    dataTracerForm.ShowTraceData(" Insert Serial Driver: " + serialDriver.DriverFileName + " " + "Driver Models: " + modelString, "GetLooseSerialDriver", LogLevel.Debug);
                                }

                                listSerialDriver.Remove(serialDriverToBeDeleted);

                                modelString = "";

                                foreach (Model m in serialDriverToBeDeleted.DriverDescriptor.Models)
                                    modelString += m.ModelName + ", ";

                                if (modelString.Length == 0)
                                    dataTracerForm.ShowTraceData(" Remove Serial Driver: " + serialDriverToBeDeleted.DriverFileName + " Number of Models: 0", "GetLooseSerialDriver", LogLevel.Debug);
                                else
                                {
                                    modelString = modelString.Remove(modelString.Length - 2);
                                    dataTracerForm.ShowTraceData(" Remove Serial Driver: " + serialDriverToBeDeleted.DriverFileName + " " + "Driver Models: " + modelString, "GetLooseSerialDriver", LogLevel.Debug);
                                }

                                // Both drivers carry the same lower-cased name, so removing by the
                                // new driver's name drops the old entry, and the Add then stores
                                // the new driver under that key.
                                serialDriverToBeDeleted = serialDriver;
                                mDrivernameToSerialDriverMap.Remove(serialDriverToBeDeleted.DriverFileName.ToLower());
                                mDrivernameToSerialDriverMap.Add(serialDriver.DriverFileName.ToLower(), serialDriver);
                            }

                            else
                            {
                                // A first load of this name is appended to the end of the list and
                                // registered in the map.
                                listSerialDriver.Add(serialDriver);
                                mDrivernameToSerialDriverMap.Add(serialDriver.DriverFileName.ToLower(), serialDriver);
                            }
                        }
                        finally
                        {
                            if (isLocked == true)
                            {
                              Monitor.Exit(listSerialDriverLock);
                            }
                        }
                      //End of code to be locked

                        #endregion
                    }
                }
            }

            return bSerialObjectExtracted;
        }

        /// <summary>
        /// Loads one loose .pke or .pkep file synchronously as an MLLDriver, following the steps of
        /// GetLooseSerialDriver plus decoding the driver object from the password-protected .str
        /// entry. Decoding failures are logged and leave the driver null, which makes the method
        /// return false. A decoded driver replaces any same-named entry in listMLLDriver at its old
        /// position or is appended.
        /// </summary>
        private bool GetLooseMLLDriver(string fileName)
        {
          FileInfo driverFileInfo = new FileInfo(fileName);

            bool bMLLObjectExtracted = false;
            bool bDriverFileRead = true;
            bool bPackageOpened  = true;

            LzssDriverPackage driverPackage  = new LzssDriverPackage();
            MemoryStream      pkeMemoryStream = null;

            string driverFileName  = driverFileInfo.Name;
            string driverDirectory = driverFileInfo.DirectoryName;

            bool bPke  = driverFileName.EndsWith(".pke",  StringComparison.InvariantCultureIgnoreCase);
            bool bPkep = driverFileName.EndsWith(".pkep", StringComparison.InvariantCultureIgnoreCase);

            if (bPke || bPkep)
            {
              FileStream fileStream = null;

              try
              {
                  // The buffer holds one byte more than the file, as in GetLooseSerialDriver.
                  byte[] pkeFileBytes = new byte[driverFileInfo.Length + 1];
                  fileStream = driverFileInfo.OpenRead();
                  fileStream.Read(pkeFileBytes, 0, (int)driverFileInfo.Length);

                  pkeMemoryStream = new MemoryStream(pkeFileBytes);
                  driverPackage.Open(pkeMemoryStream);

                  fileStream.Close();
              }

              catch (Exception e)
              {
                  bPackageOpened = false;

                  if (fileStream != null)
                      fileStream.Close();
              }
            }

            if (bPackageOpened && (bPke || bPkep))
            {
                int dotPosition = driverFileName.IndexOf('.');
                bool bHelpFile = false;

                string driverFile2Name = driverFileName.Substring(0, dotPosition) + ".xml";
                string driverFile3Name = driverFileName.Substring(0, dotPosition) + ".sc";
                string driverFile4Name = driverFileName.Substring(0, dotPosition) + ".pdf";
                string driverFile5Name = driverFileName.Substring(0, dotPosition) + ".str";

                byte[] driverFile2Bytes = null;
                byte[] driverFile3Bytes = null;
                byte[] driverFile4Bytes = null;
                byte[] driverFile5Bytes = null;

                MLLDriver gc2MLLDriver = null;

                try
                {
                    driverFile2Bytes = driverPackage.ArchiveFiles.Extract(driverFile2Name);
                    driverFile3Bytes = driverPackage.ArchiveFiles.Extract(driverFile3Name);
                    driverFile4Bytes = driverPackage.ArchiveFiles.Extract(driverFile4Name);
                    driverFile5Bytes = driverPackage.ArchiveFiles.Extract(driverFile5Name);

                    // Unlike AddMLLDriverToStore, this decoding is not done under the obj lock,
                    // and its failures are only logged without recording a bad driver.
                    if (driverFile5Bytes != null)
                    {
                        // Password and member name follow the same rule as in AddMLLDriverToStore:
                        // the stem before the first dot, with the member named like the .str
                        // entry.
                        string szMLLDriverPassword = driverFileName.Substring(0, dotPosition);
                        ZipArchive gc2mllArchiver = new ZipArchive();

                        gc2mllArchiver.Password = szMLLDriverPassword;

                        try
                        {
                            MemoryStream driverStream = new MemoryStream(driverFile5Bytes);
                            gc2mllArchiver.OpenArchive(driverStream, false);
                            MemoryStream xmlMemoryStream = new MemoryStream();
                            gc2mllArchiver.ExtractToStream(driverFile5Name, xmlMemoryStream);
                            xmlMemoryStream.Seek(0, SeekOrigin.Begin);

                            XmlDocument xmlDoc = new XmlDocument();

                            try
                            {
                                Serializer xmlDeserializer = new Serializer();

                                gc2MLLDriver = (MLLDriver)xmlDeserializer.Deserialize(xmlMemoryStream);
                            }

                            catch (Exception e3)
                            {
                                dataTracerForm.ShowTraceData(" " + e3.Message, "GetLooseMLLDriver", LogLevel.Error);
                            }

                        }

                        catch (ArchiverException e2)
                        {
                            dataTracerForm.ShowTraceData(" " + e2.Message, "GetLooseMLLDriver", LogLevel.Error);
                        }

                        catch (Exception e2)
                        {
                            dataTracerForm.ShowTraceData(" " + e2.Message, "GetLooseMLLDriver", LogLevel.Error);
                        }

                    }

                    if (driverFile4Bytes != null)
                    {
                        bHelpFile = true;
                    }
                }

                catch (Exception e)
                {
                    bDriverFileRead = false;
                    driverPackage.Close();
                }

                pkeMemoryStream = null;

                if (bDriverFileRead)
                {
                    driverPackage.Close();    // close the package read from the loose driver file
                    MemoryStream driverInfoMemoryStream = new MemoryStream(driverFile2Bytes);

                    if ((bPke == true) || (bPkep == true))
                    {
                        // Here the descriptor is an MLLDriverDescriptor, and a Load exception
                        // propagates to the caller.
                        MLLDriverDescriptor descriptor = new MLLDriverDescriptor();

                        //Process xml file
                        descriptor.Load(driverInfoMemoryStream);

                        string dependencyFile = Utility.ConvertByteArrayToString(driverFile3Bytes);

                        driverFile2Bytes = null;
                        driverInfoMemoryStream = null;

                        if (driverFile4Bytes != null)
                        {
                            driverInfoMemoryStream = new MemoryStream(driverFile4Bytes);
                            bHelpFile = true;
                        }

                        //Compiled date and time
                        long fileTime = -1;

                        //driverFileInfo.LastWriteTimeUtc is NOT CTime
                        fileTime = Utility.ConvertDateTimeToCTime(driverFileInfo.LastWriteTime);

                        // Driver fields are filled only when decoding succeeded; the descriptor's
                        // version and status and the file's modification time are written over the
                        // values held in the .str content.
                        if (gc2MLLDriver != null)
                        {
                            gc2MLLDriver.DriverType = driverTypes.DRIVERTYPE_MLL;
                            gc2MLLDriver.DateTimeModified = fileTime;
                            gc2MLLDriver.DriverFileName = driverFileName;
                            gc2MLLDriver.DriverVersion = descriptor.DriverVersion;
                            gc2MLLDriver.DriverStatus = descriptor.DriverStatus;
                            gc2MLLDriver.DriverLocation = (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR;					//Just loose driver
                            gc2MLLDriver.DriverMinorVersion = 0;
                            gc2MLLDriver.DriverDescriptor = descriptor;
                            gc2MLLDriver.DriverPdfDataFile = driverInfoMemoryStream;
                            gc2MLLDriver.HelpAvailable = bHelpFile;
                        }

                        // A missing .str entry or any decoding failure ends here with false,
                        // before the lock is taken.
                        if (gc2MLLDriver == null)
                            return false;

                        bMLLObjectExtracted = true;
                        bool isLocked = false ;

                        try
                        {
                            // MLL drivers are stored under the same listSerialDriverLock used for
                            // serial drivers.
                            Monitor.Enter(listSerialDriverLock, ref isLocked);
                            MLLDriver mllDriverToBeDeleted = null;

                            mDrivernameToMLLDriverMap.TryGetValue(driverFileName.ToLower(), out mllDriverToBeDeleted);

                            if (mllDriverToBeDeleted != null)
                            {
                                int index = listMLLDriver.Contains(mllDriverToBeDeleted);

                                if (index < 0)
                                    return false;

                                // Same insert-then-remove swap as in GetLooseSerialDriver, so the
                                // new driver takes the old driver's index.
                                listMLLDriver.Insert(index, gc2MLLDriver);

                                string modelString = "";

                                foreach (Model m in gc2MLLDriver.DriverDescriptor.Models)
                                    modelString += m.ModelName + ", ";

                                if (modelString.Length == 0)
                                    dataTracerForm.ShowTraceData(" Insert MLL Driver: " + gc2MLLDriver.DriverFileName + " Number of Models: 0", "GetLooseMLLDriver", LogLevel.Debug);
                                else
                                {
                                    modelString = modelString.Remove(modelString.Length - 2);
                                    dataTracerForm.ShowTraceData(" Insert MLL Driver: " + gc2MLLDriver.DriverFileName + " " + "Driver Models: " + modelString, "GetLooseMLLDriver", LogLevel.Debug);
                                }

                                modelString = "";
                                listMLLDriver.Remove(mllDriverToBeDeleted);

                                foreach (Model m in mllDriverToBeDeleted.DriverDescriptor.Models)
                                    modelString += m.ModelName + ", ";

                                if (modelString.Length == 0)
                                    dataTracerForm.ShowTraceData(" Remove MLL Driver: " + mllDriverToBeDeleted.DriverFileName + " Number of Models: 0", "GetLooseMLLDriver", LogLevel.Debug);
                                else
                                {
                                    modelString = modelString.Remove(modelString.Length - 2);
                                    dataTracerForm.ShowTraceData(" Remove MLL Driver: " + mllDriverToBeDeleted.DriverFileName + " " + "Driver Models: " + modelString, "GetLooseMLLDriver", LogLevel.Debug);
                                }

                                // As in the serial path, both drivers share the lower-cased key,
                                // so this removes the old entry before the new driver is added.
                                mllDriverToBeDeleted = gc2MLLDriver;
                                mDrivernameToMLLDriverMap.Remove(mllDriverToBeDeleted.DriverFileName.ToLower());
                                mDrivernameToMLLDriverMap.Add(gc2MLLDriver.DriverFileName.ToLower(), gc2MLLDriver);
                            }

                            else
                            {
                                // A new name is appended to the list, its models are logged, and
                                // it is then registered in the map.
                                listMLLDriver.Add(gc2MLLDriver);

                                string modelString = "";
                                foreach (Model m in gc2MLLDriver .DriverDescriptor.Models)
                                    modelString += m.ModelName + ", ";

                                if (modelString.Length == 0)
                                    dataTracerForm.ShowTraceData(" Insert MLL Driver: " + gc2MLLDriver.DriverFileName + " Number of Models: 0", "GetLooseMLLDriver", LogLevel.Debug);
                                else
                                {
                                    modelString = modelString.Remove(modelString.Length - 2);
                                    dataTracerForm.ShowTraceData(" Insert MLL Driver: " + gc2MLLDriver.DriverFileName + " " + "Driver Models: " + modelString, "GetLooseMLLDriver", LogLevel.Debug);
                                }

                                mDrivernameToMLLDriverMap.Add(gc2MLLDriver.DriverFileName.ToLower(), gc2MLLDriver);

                            }
                        }
                        finally
                        {
                            if (isLocked == true)
                            {
                              Monitor.Exit(listSerialDriverLock);
                            }
                        }
                      //End of code to be locked
                    }
                }
            }

            return bMLLObjectExtracted;
        }
    }
}
