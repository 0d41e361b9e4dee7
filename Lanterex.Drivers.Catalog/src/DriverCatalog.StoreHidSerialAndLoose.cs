/*
 * Turns driver package files into in-memory driver objects and registers them in the shared driver
 * lists and name maps. For HID serial drivers, AddHIDSerialDriverToStore is an async-read callback
 * that opens the package, builds the driver, records it in the loose-driver XML and the file-info
 * map, and cross-indexes its manufacturers and device types. Each callback decrements a shared
 * countdown; the callback that brings it to zero wakes the waiting thread, saves the loose-driver
 * XML under a named mutex and may rebuild the model catalog. The three GetLoose methods read one
 * file synchronously, then add its driver or swap it into the old driver's list position. All list
 * and map updates happen under listSerialDriverLock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;

using Lanterex.Drivers.Catalog.Data_Objects;
using Lanterex.IO.Compression.Package;

namespace Lanterex.Drivers.Catalog
{
    public partial class DriverCatalog
    {
        #region HID Serial Methods
        /// <summary>
        /// Its only input is asyncResult, whose AsyncState must be the DriverReadState passed when
        /// the read began; the state carries the file name, byte buffer, size, time stamp and open
        /// stream.
        /// </summary>
        private void AddHIDSerialDriverToStore(IAsyncResult asyncResult)
        {
            DriverReadState rState = (DriverReadState)asyncResult.AsyncState;
            FileStream s = rState.mStream;
            // Completes the pending read; the byte count is discarded and the package is later
            // opened from rState.mFileBytes.
            _ = s.EndRead(asyncResult);

            bool bGoodOpen = true,
                GoodReadCatalogFile = true;
            // bGoodOpen tracks whether the package could be opened and GoodReadCatalogFile whether
            // its contents could be extracted; later stages run only while both are still true.
            LzssDriverPackage package = new LzssDriverPackage();
            MemoryStream memStream = null;
            string filename = rState.mFilename;
            string driverPath = s.Name;
                        
            // The check ignores case, so "DRV.PKS" and "drv.pks" both qualify; a file with any
            // other extension skips all parsing and goes straight to the countdown at the end.
            bool bCompressedFile = filename.EndsWith(".pks", StringComparison.InvariantCultureIgnoreCase);
            if (bCompressedFile)
            {
                try
                {
                    // The package is read from the bytes already in memory rather than from the
                    // file stream, so the stream is not needed for parsing.
                    memStream = new MemoryStream(rState.mFileBytes);
                    package.Open(memStream);
                }
                catch(Exception ex)
                {
                    // Exception Failed 
                    bGoodOpen = false;
                    // An unreadable package is traced and recorded as a bad driver with its
                    // lowercased name, the local-directory location and the size and time stamp
                    // from the read state, so it stays known to the catalog without becoming a
                    // driver.
                    dataTracerForm.ShowTraceData(" " + ex.Message, "AddHIDSerialDriverToStore", LogLevel.Error);
                    Drvr bad = new Drvr();
                    bad.nm = filename.ToLower();
                    bad.loc = (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR;
                    bad.sz = rState.mSize;
                    bad.ts = rState.TimeStamp;
                    AddBadDriver(bad);
                }
            }
            // Only an opened .pks package gets this far; a failed open falls through to the
            // countdown with nothing added.
            if (bGoodOpen && bCompressedFile)
            {
                string driverFilename = rState.mFilename;
                bool foundPDF = false;

                byte[] xmlFile = null;
                byte[] scFile = null;
                byte[] pdfFile = null;

                try
                {
                    // Members are matched by extension, case-insensitively; if a package held two
                    // members with the same extension, the later one overwrites the earlier.
                    for (int i = 0; i < package.ArchiveFiles.Count; i++)
                    {
                        string fileType = package.ArchiveFiles[i].Extension;
                        fileType = fileType.ToLower();
                        
                        if (fileType == ".xml")
                        {
                            // potential driver
                            xmlFile = package.ArchiveFiles.Extract(package.ArchiveFiles[i].Filename);
                        }
                        else if (fileType == ".sc")
                        {
                            scFile = package.ArchiveFiles.Extract(package.ArchiveFiles[i].Filename);
                        }
                        else if (fileType == ".pdf")
                        {
                            pdfFile = package.ArchiveFiles.Extract(package.ArchiveFiles[i].Filename);
                        }
                    }// end of for loop

                    //Check if pdf doc is also in the package, and here we read the pdf to memory stream, and pass it to Driver object
                    if (pdfFile != null)
                    {
                        foundPDF = true;
                    }
                }
                catch (Exception ex)
                {
                    // A failure while extracting marks the package as a bad driver in the same way
                    // as a failed open, and the package is closed here because the success path
                    // that closes it is skipped.
                    GoodReadCatalogFile = false;
                    package.Close();
                    dataTracerForm.ShowTraceData(" " + ex.Message + " (" + driverFilename + ")", "AddHIDSerialDriverToStore", LogLevel.Error);
                    Drvr bad = new Drvr();
                    bad.nm = filename.ToLower();
                    bad.loc = (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR;
                    bad.sz = rState.mSize;
                    bad.ts = rState.TimeStamp;
                    AddBadDriver(bad);
                }

                // A package lacking either the .xml descriptor or the .sc member cannot form a
                // driver, so it is closed and skipped; unlike the failures above, no bad-driver
                // entry is recorded for this case.
                if (xmlFile == null || scFile == null)
                {
                    GoodReadCatalogFile = false;
                    package.Close();
                }
                // Releases the file stream and drops the read buffer whether or not the package
                // turned out to be usable, so the memory is not held until the catalog finishes.
                rState.mStream.Close();
                rState.mFileBytes = null;
                rState.mStream = null;
                memStream = null;
                // pks file is good to read
                if (GoodReadCatalogFile)
                {
                    package.Close();
                    // driverPath is the full path of the stream that was read, so the FileInfo
                    // reflects the file's current size and last write time on disk.
                    MemoryStream xmlStream = new MemoryStream(xmlFile);
                    FileInfo fi = new FileInfo(driverPath);
                    if (bCompressedFile)
                    {
                        // need to change code to handle uncompressed driver
                        DriverDescriptor driverDescriptor = new DriverDescriptor();
                        // When the descriptor fails to load, the package is recorded as a bad
                        // driver and the code below still runs with the descriptor as constructed.
                        try
                        {
                            driverDescriptor.Load(xmlStream);
                        }
                        catch(Exception)
                        {
                            Drvr bad = new Drvr();
                            bad.nm = filename.ToLower();
                            bad.loc = (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR;
                            bad.sz = rState.mSize;
                            bad.ts = rState.TimeStamp;
                            AddBadDriver(bad);
                        }
                        // The .sc member is passed to the driver as a string, while the XML bytes
                        // are released just after because the loaded descriptor now holds their
                        // content.
                        string SC = Utility.ConvertByteArrayToString(scFile);
                        xmlFile = null;
                        xmlStream = null;
                        // xmlStream is reused to carry the PDF bytes into the driver; it stays
                        // null when the package has no PDF, and foundPDF then remains false.
                        if (pdfFile != null)
                        {
                            xmlStream = new MemoryStream(pdfFile);
                            foundPDF = true;
                        }

                        long timeStamp = -1;
                        // The time stamp comes from the file's last write time on disk, not from
                        // rState.TimeStamp, so the value saved to the loose list matches what a
                        // later FileInfo on the same file would give.
                        timeStamp = Utility.ConvertDateTimeToCTime(fi.LastWriteTime);
                        bReadHIDSerialXMLFile = false;
                        HIDSerialDriver driver = new HIDSerialDriver(driverTypes.DRIVERTYPE_HID_SERIAL,
                            filename,
                            driverDescriptor.DriverVersion,
                            0,
                            (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR,
                            driverDescriptor.DriverStatus,
                            foundPDF,
                            "",
                            driverDescriptor,
                            SC,
                            xmlStream,
                            timeStamp,
                            fi.Length);

                        // This lock also guards the USB and Ethernet lists in the methods below,
                        // so all driver kinds share one lock; the loose-list entry, the file-info
                        // map and the serial list and map change together under it.
                        lock (listSerialDriverLock)
                        {
                            // we must add Driver name and attributes to LooseDriverList.XML
                            AddDriverElementToLooseDriverListXMLFile(filename, timeStamp.ToString(), fi.Length.ToString());

                            // Add the driverFileInfo to store, so we don't have to reload this driver again
                            DriverFileInfo driverFileInfo = null;
                            // The file-info map is keyed by the on-disk file name with its case
                            // kept, while the driver map below uses the lowercased name.
                            DriverFileInfo newdriverFileInfo = new DriverFileInfo();
                            newdriverFileInfo.ModelName = fi.Name;
                            newdriverFileInfo.TimeStamp = timeStamp;
                            newdriverFileInfo.ModelID = -1;
                            newdriverFileInfo.FileSize = fi.Length;
                            
                            // An existing entry for this file name is kept as it is; the new
                            // record is added only when the name is absent.
                            if (!mDriverFileInfoMap.TryGetValue(fi.Name, out driverFileInfo))
                            {
                                mDriverFileInfoMap.Add(fi.Name, newdriverFileInfo);
                            }

                            HIDSerialDriver hidSerialDriver = null;
                            hidSerialDriver = driver;

                            if (driver != null)
                            {
                                // Contains is used here as an index lookup, with a negative result
                                // meaning not found; only a driver not yet listed is added and
                                // logged.
                                if (listHIDSerialDriver.Contains(driver) < 0)
                                {
                                    listHIDSerialDriver.Add(driver);
                                    // Model names are joined as "A, B, " and the trailing
                                    // separator is cut below, giving "A, B"; an empty result means
                                    // the descriptor lists no models.
                                    string modelNameStr = "";
                                    foreach (Model item in driver.DriverDescriptor.Models)
                                    {
                                        modelNameStr = modelNameStr + item.ModelName + ", ";
                                    }
                                    if (modelNameStr.Length == 0)
                                    {
                                        dataTracerForm.ShowTraceData(" Add HID Serial Driver: " + driver.DriverFileName + " Number of Models: 0", "AddHIDSerialDriverToStore", LogLevel.Debug);
                                    }
                                    else
                                    {
                                        modelNameStr = modelNameStr.Remove(modelNameStr.Length - 2);
                                        dataTracerForm.ShowTraceData(" Add HID Serial Driver: " + driver.DriverFileName + " Driver Models: " + modelNameStr, "AddHIDSerialToStore", LogLevel.Debug);
                                    }
                                }
                                // When an entry exists under this lowercased name, the out
                                // parameter now refers to the stored driver and that entry is
                                // removed, so the Add below puts the new driver under the key in
                                // its place.
                                if (mDrivernameToHIDSerialDriverMap.TryGetValue(hidSerialDriver.DriverFileName.ToLower(), out hidSerialDriver))
                                {
                                    mDrivernameToHIDSerialDriverMap.Remove(hidSerialDriver.DriverFileName.ToLower());
                                }
                                mDrivernameToHIDSerialDriverMap.Add(driver.DriverFileName.ToLower(), driver);
                            }
                            // Errors while updating the manufacturer and device-type lists are
                            // traced and swallowed; models handled before the error stay
                            // registered and the driver itself remains added.
                            try
                            {
                                // Add the device type and mfrs to the catalog
                                foreach (HIDSerialModel model in driverDescriptor.Models)
                                {
                                    // Both objects are created for each model but are only filled
                                    // and stored when no matching entry exists yet.
                                    Manufacturer mfr = new Manufacturer();
                                    DeviceType dt = new DeviceType();
                                    // if not specified, assume "Other"
                                    int model_DeviceTypeID = model.DeviceTypeId;
                                    // A missing or non-positive id, such as 0 or -1, is mapped to
                                    // DEVICETYPE_OTHER, while an id of 5 stays 5.
                                    if(model_DeviceTypeID <= 0)
                                    {
                                        model_DeviceTypeID = DEVICETYPE_OTHER;
                                    }
                                    string model_DeviceTypeName = model.DeviceTypeName;
                                    int model_ManufacturerID = model.ManufacturerId;
                                    string model_ManufacturerName = model.ManufacturerName;
                                    // Change Manufacturer
                                    model_ManufacturerID = GetValidManufacturerId(model_ManufacturerName, model_ManufacturerID);

                                    // Each manufacturer keeps the device type ids it supports and
                                    // each device type keeps the manufacturer ids that make it, so
                                    // both lists are updated with the same pair and stay mirror
                                    // images of each other.
                                    int indexOfItem = FindItemIndex(listHIDSerialManufacturer, model_ManufacturerID);

                                    if (indexOfItem >= 0)
                                    {
                                        listHIDSerialManufacturer[indexOfItem].AddDevicetypeID(model_DeviceTypeID);
                                    }
                                    else
                                    {
                                        mfr.ManufacturerID = model_ManufacturerID;
                                        mfr.ManufacturerName = model_ManufacturerName;
                                        mfr.AddDevicetypeID(model_DeviceTypeID);
                                        listHIDSerialManufacturer.Add(mfr);
                                    }
                                    // End of adding manufacturer to catalog

                                    indexOfItem = FindItemIndex(listHIDSerialDeviceType, model_DeviceTypeID);

                                    // A device type already present only gains the manufacturer
                                    // id; a new one takes its name from the first model that
                                    // references it.
                                    if (indexOfItem >= 0)
                                    {
                                        listHIDSerialDeviceType[indexOfItem].AddManufacturerID(model_ManufacturerID);
                                    }
                                    else
                                    {
                                        dt.DeviceTypeID = model_DeviceTypeID;
                                        dt.DeviceTypeName = model_DeviceTypeName;
                                        dt.AddManufacturerID(model_ManufacturerID);
                                        listHIDSerialDeviceType.Add(dt);
                                    }

                                }
                            }
                            catch (Exception cex)
                            {
                                dataTracerForm.ShowTraceData(cex.Message, "AddHIDSerialDriverToStore", LogLevel.Error);
                            }
                        }
                    }
                }
            }
            // Every callback, successful or not, passes through this countdown under
            // totalLeftMutex, so exactly one callback performs the final save even when several
            // finish together.
            lock (totalLeftMutex)
            {
                // The count never goes below zero; the catalog is flagged busy while packages are
                // still outstanding.
                if (numberOfDriversLeft > 0)
                {
                    numberOfDriversLeft--;
                    Debug.WriteLine("- Minus numberOfDriversLeft AddHIDSerialDriverToStore: " + numberOfDriversLeft.ToString());

                    bDriverCatalogBusy = true;
                }
                // This block runs whenever the count is zero at this point, including when it was
                // already zero on entry.
                if (numberOfDriversLeft == 0)
                {
                    // let the main thread continue on to the next phase
                    Monitor.Enter(waitObject);
                    // Monitor.Pulse must be called while holding waitObject, hence the Enter and
                    // Exit around it; a pulse sent when no thread is waiting is not kept, and the
                    // waiting thread is released before the XML below is saved.
                    Monitor.Pulse(waitObject);
                    Monitor.Exit(waitObject);

                    // here we save LooseDriverList.xml
                    string filepath = mSearchDirectory + "\\" + loosedriverlist;
                    // Locks the changing of the XML file
                    Mutex SafeXMLDriverChangeMutex = null;
                    bool isMutexLocked = false;
                    try
                    {
                        // A named mutex is visible across processes on the machine, so any holder
                        // of the same name, in this process or another, is excluded while the file
                        // is written.
                        SafeXMLDriverChangeMutex = Mutex.OpenExisting(loosedriverlist);
                    }
                    catch (WaitHandleCannotBeOpenedException)
                    {
                        // No mutex of that name exists yet, so one is created without taking
                        // ownership; the wait below acquires it.
                        SafeXMLDriverChangeMutex = new Mutex(false, loosedriverlist);
                    }
                    // The wait has no timeout and blocks until the mutex is free. A mutex abandoned
                    // by another thread is taken all the same.
                    isMutexLocked = Utility.WaitForMutex(SafeXMLDriverChangeMutex);
                    try
                    {
                        // The mutex is released after a successful save and in the catch after a
                        // failed one, so it is never left held; a save error is swallowed without
                        // a trace.
                        xmlDocLooseDriverList.Save(filepath);
                        if (isMutexLocked)
                        {
                            SafeXMLDriverChangeMutex.ReleaseMutex();
                        }
                    }
                    catch
                    {
                        if (isMutexLocked)
                        {
                            SafeXMLDriverChangeMutex.ReleaseMutex();
                        }
                    }
                    // Unlocked
                    bDriverCatalogBusy = false;
                    // The model catalog is rebuilt and a REFRESH status event raised only when
                    // driversWereAdded was set, and the flag is reset so a later countdown does
                    // not repeat the rebuild.
                    if (driversWereAdded)
                    {
                        BuildModelCatalog();
                        driversWereAdded = false;
                        StatusEventArgs statusEventArgs = new StatusEventArgs(DriverCatalogStatus.REFRESH, "Refresh driver catalog");
                        OnNotified(statusEventArgs);
                    }
                }
            }
        }
        // real-time looking at driver directory and get what needs to be inserted or removed
        private bool GetLooseHIDSerialDriver(string fileName)
        {
            // Reads and registers a single HID serial package synchronously; it returns true once
            // a driver object is built and stored, and false when the file is not a .pks, cannot
            // be opened or read, or its old driver is missing from the list.
            FileInfo fi = new FileInfo(fileName);
            bool bDriverIsAdded = false,
                bGoodOpen = true,
                GoodReadCatalogFile = true;
            LzssDriverPackage package = new LzssDriverPackage();
            MemoryStream memStream = null;
            string filename = fi.Name;
            
            // As in the async path, only .pks files are parsed, with the extension compared
            // case-insensitively; any other name returns false.
            bool bCompressedFile = filename.EndsWith(".pks", StringComparison.InvariantCultureIgnoreCase);
            if (bCompressedFile)
            {
                FileStream inf = null;
                try
                {
                    // The buffer is one byte longer than the file, so the stream handed to the
                    // package is the file's bytes followed by a single zero byte.
                    byte[] buffer = new byte[fi.Length + 1];
                    inf = fi.OpenRead();
                    _ = inf.Read(buffer, 0, (int)fi.Length);
                    memStream = new MemoryStream(buffer);
                    package.Open(memStream);
                    // The file is closed only after the package has been opened from the copy in
                    // memory, and the catch closes it when an earlier step threw.
                    inf.Close();
                }
                catch (System.Exception)
                {
                    // Unlike the async path, a failed open here records no bad driver; the method
                    // simply returns false.
                    bGoodOpen = false;
                    if (inf != null)
                    {
                        inf.Close();
                    }
                }
            }
            if (bGoodOpen)
            {
                if (bCompressedFile)
                {
                    bool foundPDF = false;

                    byte[] xmlFile = null,
                        scFile = null,
                        pdfFile = null;

                    try
                    {
                        // Members are picked by extension as in the async method, and a later
                        // member with the same extension replaces an earlier one.
                        for (int i = 0; i < package.ArchiveFiles.Count; i++)
                        {
                            string fileType = package.ArchiveFiles[i].Extension;
                            fileType = fileType.ToLower();

                            if (fileType == ".xml")
                            {
                                // potential driver
                                xmlFile = package.ArchiveFiles.Extract(package.ArchiveFiles[i].Filename);
                            }
                            else if(fileType == ".sc")
                            {
                                scFile = package.ArchiveFiles.Extract(package.ArchiveFiles[i].Filename);
                            }
                            else if (fileType == ".pdf")
                            {
                                pdfFile = package.ArchiveFiles.Extract(package.ArchiveFiles[i].Filename);
                            }
                        }// end of for loop

                        //Check if pdf doc is also in the package, and here we read the pdf to memory stream, and pass it to Driver object
                        if (pdfFile != null)
                        {
                            foundPDF = true;
                        }
                    }
                    catch (System.Exception)
                    {
                        // An extraction error skips registration and leads to a false return, with
                        // the package closed here because the success path is skipped.
                        GoodReadCatalogFile = false;
                        package.Close();
                    }
                    memStream = null;
                    // pks file is read into memory
                    if (GoodReadCatalogFile)
                    {
                        package.Close();
                        // No check for a missing .xml or .sc member comes before this; the
                        // descriptor is loaded and the driver built directly from whatever was
                        // extracted.
                        MemoryStream xmlStream = new MemoryStream(xmlFile);
                        if (bCompressedFile)
                        {
                            // Serial packages are parsed here with the same descriptor type used
                            // in the async path.
                            DriverDescriptor driverDescriptor = new DriverDescriptor();
                            // The descriptor type is the same DriverDescriptor the async path
                            // uses, and a load error here is not caught inside this method.
                            driverDescriptor.Load(xmlStream);

                            string SC = Utility.ConvertByteArrayToString(scFile);
                            xmlFile = null;
                            xmlStream = null;
                            // As in the async path, the stream variable is reused to carry the PDF
                            // bytes into the driver and stays null when there is no PDF.
                            if (pdfFile != null)
                            {
                                xmlStream = new MemoryStream(pdfFile);
                                foundPDF = true;
                            }
                            long timeStamp = -1;
                            timeStamp = Utility.ConvertDateTimeToCTime(fi.LastWriteTime);
                            HIDSerialDriver driver = new HIDSerialDriver(driverTypes.DRIVERTYPE_HID_SERIAL,
                                filename,
                                driverDescriptor.DriverVersion,
                                0,
                                (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR,
                                driverDescriptor.DriverStatus,
                                foundPDF,
                                "",
                                driverDescriptor,
                                SC,
                                xmlStream,
                                timeStamp,
                                fi.Length);
                            // The result is set before the lock, so it stays true once the driver
                            // is built unless the early return below is taken.
                            bDriverIsAdded = true;

                            lock (listSerialDriverLock)
                            {
                                HIDSerialDriver oldHIDSerialDriver = null;
                                // The map is keyed by the lowercased file name, so "Drv.PKS" and
                                // "drv.pks" refer to the same existing driver.
                                mDrivernameToHIDSerialDriverMap.TryGetValue(filename.ToLower(), out oldHIDSerialDriver);
                                if (oldHIDSerialDriver != null)
                                {
                                    // Contains is used here as an index lookup; a map entry whose
                                    // driver is not in the list stops the update and returns false
                                    // with neither the list nor the map changed, and the lock is
                                    // released on return.
                                    int indexOfOldDriver = listHIDSerialDriver.Contains(oldHIDSerialDriver);
                                    if (indexOfOldDriver < 0)
                                    {
                                        return false;
                                    }
                                    // The new driver is inserted at the old driver's index before
                                    // the old one is removed, so it takes over the old position;
                                    // with [A, old, C] and old at 1, insert gives [A, new, old, C]
                                    // and the removal leaves [A, new, C].
                                    listHIDSerialDriver.Insert(indexOfOldDriver, driver);
                                    string modelNameStr = "";
                                    foreach (Model item in driver.DriverDescriptor.Models)
                                    {
                                        modelNameStr = modelNameStr + item.ModelName + ", ";
                                    }
                                    if (modelNameStr.Length == 0)
                                    {
                                        dataTracerForm.ShowTraceData(" Insert HID Serial Driver: " + driver.DriverFileName + " Number of Models: 0", "GetLooseHIDSerialDriver", LogLevel.Debug);
                                    }
                                    else
                                    {
                                        modelNameStr = modelNameStr.Remove(modelNameStr.Length - 2);
                                        dataTracerForm.ShowTraceData(" Insert HID Serial Driver: " + driver.DriverFileName + " Driver Models: " + modelNameStr, "GetLooseHIDSerialDriver", LogLevel.Debug);
                                    }

                                    listHIDSerialDriver.Remove(oldHIDSerialDriver);
                                    modelNameStr = "";
                                    foreach (Model item in oldHIDSerialDriver.DriverDescriptor.Models)
                                    {
                                        modelNameStr = modelNameStr + item.ModelName + ", ";
                                    }
                                    if (modelNameStr.Length == 0)
                                    {
                                        dataTracerForm.ShowTraceData(" Remove HID Serial Driver: " + oldHIDSerialDriver.DriverFileName + " Number of Models: 0", "GetLooseHIDSerialDriver", LogLevel.Debug);
                                    }
                                    else
                                    {
                                        modelNameStr = modelNameStr.Remove(modelNameStr.Length - 2);
                                        dataTracerForm.ShowTraceData(" Remove HID Serial Driver: " + oldHIDSerialDriver.DriverFileName + " Driver Models: " + modelNameStr, "GetLooseHIDSerialDriver", LogLevel.Debug);
                                    }

                                    // The map entry under the new driver's lowercased file name is
                                    // removed and re-added so that it points to the new driver.
                                    oldHIDSerialDriver = driver;
                                    mDrivernameToHIDSerialDriverMap.Remove(oldHIDSerialDriver.DriverFileName.ToLower());
                                    mDrivernameToHIDSerialDriverMap.Add(driver.DriverFileName.ToLower(), driver);
                                }
                                else
                                {
                                    // A name with no map entry is appended to the end of the list
                                    // and added to the map.
                                    listHIDSerialDriver.Add(driver);
                                    mDrivernameToHIDSerialDriverMap.Add(driver.DriverFileName.ToLower(), driver);
                                }
                            }
                        }
                    }
                }
            }
            // A file that was opened but whose parsing stopped early still returns false because
            // the flag is set only after the driver object exists.
            return bDriverIsAdded;
        }
        #endregion

        #region HID USB Methods
        // real-time looking at USB driver directory and get what needs to be inserted or removed
        private bool GetLooseHIDUSBDriver(string fileName)
        {
            // Follows the same steps as GetLooseHIDSerialDriver for HID USB packages: a .pku file,
            // a HIDUSBDriverDescriptor, and an .eud member in place of the .sc member.
            FileInfo fi = new FileInfo(fileName);
            bool bDriverIsAdded = false,
                bGoodOpen = true,
                GoodReadCatalogFile = true;
            LzssDriverPackage package = new LzssDriverPackage();
            MemoryStream memStream = null;
            string filename = fi.Name;

            // Only .pku files are parsed, with the extension compared case-insensitively; any
            // other name returns false.
            bool bCompressedFile = filename.EndsWith(".pku", StringComparison.InvariantCultureIgnoreCase);
            if (bCompressedFile)
            {
                FileStream inf = null;
                try
                {
                    // The buffer again has one spare trailing byte beyond the file length.
                    byte[] buffer = new byte[fi.Length + 1];
                    inf = fi.OpenRead();
                    _ = inf.Read(buffer, 0, (int)fi.Length);
                    memStream = new MemoryStream(buffer);
                    package.Open(memStream);
                    inf.Close();
                }
                catch (System.Exception)
                {
                    bGoodOpen = false;
                    if (inf != null)
                    {
                        inf.Close();
                    }
                }
            }
            if (bGoodOpen)
            {
                if (bCompressedFile)
                {
                    bool foundPDF = false;

                    byte[] xmlFile = null,
                        euFile = null,
                        pdfFile = null;

                    try
                    {
                        for (int i = 0; i < package.ArchiveFiles.Count; i++)
                        {
                            string fileType = package.ArchiveFiles[i].Extension;
                            fileType = fileType.ToLower();

                            if (fileType == ".xml")
                            {
                                // potential driver
                                xmlFile = package.ArchiveFiles.Extract(package.ArchiveFiles[i].Filename);
                            }
                            else if (fileType == ".eud")
                            {
                                // The .eud member takes the place the .sc member has for serial
                                // packages, and a later member with this extension replaces an
                                // earlier one.
                                euFile = package.ArchiveFiles.Extract(package.ArchiveFiles[i].Filename);
                            }
                            else if (fileType == ".pdf")
                            {
                                pdfFile = package.ArchiveFiles.Extract(package.ArchiveFiles[i].Filename);
                            }
                        }// end of for loop

                        //Check if pdf doc is also in the package, and here we read the pdf to memory stream, and pass it to Driver object
                        if (pdfFile != null)
                        {
                            foundPDF = true;
                        }
                    }
                    catch (System.Exception)
                    {
                        GoodReadCatalogFile = false;
                        package.Close();
                    }
                    memStream = null;
                    // pku file is read into memory
                    if (GoodReadCatalogFile)
                    {
                        package.Close();
                        MemoryStream xmlStream = new MemoryStream(xmlFile);
                        if (bCompressedFile)
                        {
                            // USB packages use their own descriptor type; a load error is not
                            // caught inside this method.
                            HIDUSBDriverDescriptor driverDescriptor = new HIDUSBDriverDescriptor();
                            driverDescriptor.Load(xmlStream);

                            // The .eud bytes are passed to the driver as a stream rather than
                            // converted to a string as the serial code does with its .sc member.
                            MemoryStream eudStream =  new MemoryStream(euFile);
                            xmlFile = null;
                            xmlStream = null;
                            // As in the serial methods, the stream variable is reused to carry any
                            // PDF bytes into the driver.
                            if (pdfFile != null)
                            {
                                xmlStream = new MemoryStream(pdfFile);
                                foundPDF = true;
                            }
                            long timeStamp = -1;
                            timeStamp = Utility.ConvertDateTimeToCTime(fi.LastWriteTime);
                            HIDUSBDriver driver = new HIDUSBDriver(driverTypes.DRIVERTYPE_HID_USB,
                                filename,
                                driverDescriptor.DriverVersion,
                                0,
                                (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR,
                                driverDescriptor.DriverStatus,
                                foundPDF,
                                "",
                                driverDescriptor,
                                eudStream,
                                xmlStream,
                                timeStamp,
                                fi.Length);
                            bDriverIsAdded = true;

                            // The USB list and map are updated under the same lock the serial
                            // methods use.
                            lock (listSerialDriverLock)
                            {
                                HIDUSBDriver oldHIDUSBDriver = null;
                                // The map is keyed by the lowercased file name.
                                mDrivernameToHIDUSBDriverMap.TryGetValue(filename.ToLower(), out oldHIDUSBDriver);
                                if (oldHIDUSBDriver != null)
                                {
                                    int indexOfOldDriver = listHIDUSBDriver.Contains(oldHIDUSBDriver);
                                    if (indexOfOldDriver < 0)
                                    {
                                        return false;
                                    }
                                    // The new driver is inserted at the old driver's index and the
                                    // old one removed after, so the list keeps its order; an old
                                    // driver missing from the list returns false before anything
                                    // changes.
                                    listHIDUSBDriver.Insert(indexOfOldDriver, driver);
                                    string modelNameStr = "";
                                    foreach (Model item in driver.DriverDescriptor.Models)
                                    {
                                        modelNameStr = modelNameStr + item.ModelName + ", ";
                                    }
                                    if (modelNameStr.Length == 0)
                                    {
                                        dataTracerForm.ShowTraceData(" Insert USB Driver: " + driver.DriverFileName + " Number of Models: 0", "GetLooseHIDUSBDriver", LogLevel.Debug);
                                    }
                                    else
                                    {
                                        modelNameStr = modelNameStr.Remove(modelNameStr.Length - 2);
                                        dataTracerForm.ShowTraceData(" Insert HID USB Driver: " + driver.DriverFileName + " Driver Models: " + modelNameStr, "GetLooseHIDUSBDriver", LogLevel.Debug);
                                    }

                                    listHIDUSBDriver.Remove(oldHIDUSBDriver);
                                    modelNameStr = "";
                                    foreach (Model item in oldHIDUSBDriver.DriverDescriptor.Models)
                                    {
                                        modelNameStr = modelNameStr + item.ModelName + ", ";
                                    }
                                    if (modelNameStr.Length == 0)
                                    {
                                        dataTracerForm.ShowTraceData(" Remove HID USB Driver: " + oldHIDUSBDriver.DriverFileName + " Number of Models: 0", "GetLooseHIDUSBDriver", LogLevel.Debug);
                                    }
                                    else
                                    {
                                        modelNameStr = modelNameStr.Remove(modelNameStr.Length - 2);
                                        dataTracerForm.ShowTraceData(" Remove HID USB Driver: " + oldHIDUSBDriver.DriverFileName + " Driver Models: " + modelNameStr, "GetLooseHIDUSBDriver", LogLevel.Debug);
                                    }

                                    oldHIDUSBDriver = driver;
                                    mDrivernameToHIDUSBDriverMap.Remove(oldHIDUSBDriver.DriverFileName.ToLower());
                                    mDrivernameToHIDUSBDriverMap.Add(driver.DriverFileName.ToLower(), driver);
                                }
                                else
                                {
                                    // A name not yet in the map is appended and added to the map.
                                    listHIDUSBDriver.Add(driver);
                                    mDrivernameToHIDUSBDriverMap.Add(driver.DriverFileName.ToLower(), driver);
                                }
                            }
                        }
                    }
                }
            }
            // True only after a driver object has been built and stored.
            return bDriverIsAdded;
        }
        #endregion

        #region Ethernet Methods
        // real-time looking at Ethernet driver directory and get what needs to be inserted or removed
        private bool GetLooseEthernetDriver(string fileName)
        {
            // Handles Ethernet packages with the same steps, except that members are looked up by
            // names built from the package file name instead of by scanning extensions.
            FileInfo fi = new FileInfo(fileName);
            bool bDriverIsAdded = false,
                bGoodOpen = true,
                GoodReadCatalogFile = true;
            LzssDriverPackage package = new LzssDriverPackage();
            MemoryStream memStream = null;
            string filename = fi.Name;

            // Both .pkn and .pknp files are accepted and handled the same way, with the extension
            // compared case-insensitively.
            bool bKnownExtension = filename.EndsWith(".pkn", StringComparison.InvariantCultureIgnoreCase);
            bool bKnownBakcupExtension = filename.EndsWith(".pknp", StringComparison.InvariantCultureIgnoreCase);
            if (bKnownExtension || bKnownBakcupExtension)
            {
                FileStream inf = null;
                try
                {
                    byte[] buffer = new byte[fi.Length + 1];
                    inf = fi.OpenRead();
                    _ = inf.Read(buffer, 0, (int)fi.Length);
                    memStream = new MemoryStream(buffer);
                    package.Open(memStream);
                    inf.Close();
                }
                catch (System.Exception)
                {
                    bGoodOpen = false;
                    if (inf != null)
                    {
                        inf.Close();
                    }
                }
            }
            if (bGoodOpen)
            {
                if (bKnownExtension || bKnownBakcupExtension)
                {
                    // Both accepted extensions contain a dot, so pos is never negative here; the
                    // base name ends at the first dot, not the last.
                    int pos = filename.IndexOf('.');
                    bool bIsfoundPDF = false;
                    // For "abc.pknp" the members sought are "abc.xml", "abc.sc" and "abc.pdf"; for
                    // "abc.v2.pkn" they are "abc.xml", "abc.sc" and "abc.pdf" as well.
                    string xmlFilename = filename.Substring(0, pos) + ".xml";
                    string scFilename = filename.Substring(0, pos) + ".sc";
                    string pdfFilename = filename.Substring(0, pos) + ".pdf";


                    byte[] xmlFile = null,
                        scFile = null,
                        pdfFile = null;

                    try
                    {
                        // The three members are extracted by name, and the PDF is extracted in the
                        // same block, so an exception from any of the three skips the driver and
                        // gives a false return.
                        xmlFile = package.ArchiveFiles.Extract(xmlFilename);
                        scFile = package.ArchiveFiles.Extract(scFilename);
                        pdfFile = package.ArchiveFiles.Extract(pdfFilename);
                    }
                    catch (System.Exception)
                    {
                        GoodReadCatalogFile = false;
                        package.Close();
                    }
                    memStream = null;
                    // pkn file is read into memory
                    if (GoodReadCatalogFile)
                    {
                        package.Close();
                        // The package is closed before the descriptor is parsed, since all three
                        // members are already held as byte arrays.
                        MemoryStream xmlStream = new MemoryStream(xmlFile);
                        if (bKnownExtension || bKnownBakcupExtension)
                        {
                            // Ethernet packages use their own descriptor type; a load error is not
                            // caught inside this method.
                            EthernetDriverDescriptor driverDescriptor = new EthernetDriverDescriptor();
                            driverDescriptor.Load(xmlStream);

                            string SC = Utility.ConvertByteArrayToString(scFile);
                            xmlFile = null;
                            xmlStream = null;
                            // The stream variable is reused to carry the PDF bytes into the
                            // driver, and bIsfoundPDF is set only when PDF bytes were returned.
                            if (pdfFile != null)
                            {
                                xmlStream = new MemoryStream(pdfFile);
                                bIsfoundPDF = true;
                            }
                            long timeStamp = -1;
                            timeStamp = Utility.ConvertDateTimeToCTime(fi.LastWriteTime);
                            EthernetDriver driver = new EthernetDriver(driverTypes.DRIVERTYPE_ETHERNET,
                                filename,
                                driverDescriptor.DriverVersion,
                                0,
                                (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR,
                                driverDescriptor.DriverStatus,
                                bIsfoundPDF,
                                "",
                                driverDescriptor,
                                SC,
                                xmlStream,
                                timeStamp,
                                fi.Length);
                            bDriverIsAdded = true;

                            // The Ethernet list and map are updated under the same lock the serial
                            // and USB methods use.
                            lock (listSerialDriverLock)
                            {
                                EthernetDriver oldEthernetDriver = null;
                                mDrivernameToEthernetDriverMap.TryGetValue(filename.ToLower(), out oldEthernetDriver);
                                if (oldEthernetDriver != null)
                                {
                                    // Contains is used here as an index lookup; a map entry whose
                                    // driver is not in the list makes the method return false with
                                    // nothing changed.
                                    int indexOfOldDriver = listEthernetDriver.Contains(oldEthernetDriver);
                                    if (indexOfOldDriver < 0)
                                    {
                                        return false;
                                    }
                                    listEthernetDriver.Insert(indexOfOldDriver, driver);
                                    string modelNameStr = "";
                                    foreach (Model item in driver.DriverDescriptor.Models)
                                    {
                                        modelNameStr = modelNameStr + item.ModelName + ", ";
                                    }
                                    if (modelNameStr.Length == 0)
                                    {
                                        dataTracerForm.ShowTraceData(" Insert Ethernet Driver: " + driver.DriverFileName + " Number of Models: 0", "GetLooseEthernetDriver", LogLevel.Debug);
                                    }
                                    else
                                    {
                                        modelNameStr = modelNameStr.Remove(modelNameStr.Length - 2);
                                        dataTracerForm.ShowTraceData(" Insert Ethernet Driver: " + driver.DriverFileName + " Driver Models: " + modelNameStr, "GetLooseEthernetDriver", LogLevel.Debug);
                                    }

                                    modelNameStr = "";
                                    // The old driver is removed after the new one was inserted at
                                    // its index, so the new driver keeps the old position in the
                                    // list.
                                    listEthernetDriver.Remove(oldEthernetDriver);
                                    foreach (Model item in oldEthernetDriver.DriverDescriptor.Models)
                                    {
                                        modelNameStr = modelNameStr + item.ModelName + ", ";
                                    }
                                    if (modelNameStr.Length == 0)
                                    {
                                        dataTracerForm.ShowTraceData(" Remove Ethernet Driver: " + oldEthernetDriver.DriverFileName + " Number of Models: 0", "GetLooseEthernetDriver", LogLevel.Debug);
                                    }
                                    else
                                    {
                                        modelNameStr = modelNameStr.Remove(modelNameStr.Length - 2);
                                        dataTracerForm.ShowTraceData(" Remove Ethernet Driver: " + oldEthernetDriver.DriverFileName + " Driver Models: " + modelNameStr, "GetLooseEthernetDriver", LogLevel.Debug);
                                    }

                                    // The map entry under the new driver's lowercased file name is
                                    // removed and re-added so that it points to the new driver.
                                    oldEthernetDriver = driver;
                                    mDrivernameToEthernetDriverMap.Remove(oldEthernetDriver.DriverFileName.ToLower());
                                    mDrivernameToEthernetDriverMap.Add(driver.DriverFileName.ToLower(), driver);
                                }
                                else
                                {
                                    // A name not yet in the map is appended to the list and added
                                    // to the map.
                                    listEthernetDriver.Add(driver);
                                    mDrivernameToEthernetDriverMap.Add(driver.DriverFileName.ToLower(), driver);
                                }
                            }
                        }
                    }
                }
            }
            // True once the driver was built and stored; false when the file was skipped,
            // unreadable or could not be extracted, or when the early return was taken.
            return bDriverIsAdded;
        }
        #endregion
    }
}
