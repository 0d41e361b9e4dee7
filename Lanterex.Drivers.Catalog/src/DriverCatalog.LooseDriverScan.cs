/*
 * Loads processor driver files for the catalog, either as loose files in the search directory or
 * from the main package. ReadLooseDriver sorts files by extension and skips any that IsDriverBad
 * rejects or whose cached size and timestamp still match a stored driver. For each remaining file
 * it starts one asynchronous whole-file read, counting it in numberOfDriversLeft under
 * totalLeftMutex, and then blocks on waitObject until that count is back at zero; nothing in this
 * method lowers the count, so other code must do that. GetSerialDriverFromPackage and
 * GetMLLDriverFromPackage search LanterexMain.pkg for one named .pke or .pkep entry and open it as
 * a nested package. Each builds a driver from that entry's descriptor, strings and help resources,
 * swaps it into the shared list and name map under listSerialDriverLock, and returns the new
 * driver through the ref argument.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading;
using System.Diagnostics;

namespace Lanterex.Drivers.Catalog
{
    /// <summary>
    /// Processor Drivers Catalog manager/container.
    /// </summary>
    public partial class DriverCatalog
    {

        /// <summary>
        /// Scans mSearchDirectory once and returns only after the count of reads it started has
        /// come back to zero, so the calling thread stays blocked for that time. A directory with
        /// no matching files, or with only unchanged or rejected ones, leaves the count at zero,
        /// and the method returns without waiting.
        /// </summary>
        private void ReadLooseDriver()
        {
            DirectoryInfo directory = new DirectoryInfo(mSearchDirectory);
            // The *.* pattern lists every file in the top directory only, without subdirectories;
            // the choice of which files to read is made by the extension tests below.
            FileInfo[] driverFiles = directory.GetFiles("*.*");
            // Reset before any read is queued; the count is raised once per queued file and
            // compared with zero after the loop.
            numberOfDriversLeft = 0;

            // Each driver family has its own completion callback. The .pke/.pkep branch passes
            // mAddEBDelegate, .pkn/.pknp the Ethernet one, .pku the HID USB one, .pks the HID
            // serial one and .eir the IR one.
            AsyncCallback mAddEBDelegate = new AsyncCallback(AddDriverToStore);
            AsyncCallback mAddEIRDelegate = new AsyncCallback(AddEIRDriverToStore);
            AsyncCallback mAddENDelegate = new AsyncCallback(AddEthernetDriverToStore);
            AsyncCallback mAddMLLDelegate = new AsyncCallback(AddMLLDriverToStore);
            AsyncCallback mAddUSBDelegate = new AsyncCallback(AddHIDUSBDriverToStore);
            AsyncCallback mAddHIDSerDelegate = new AsyncCallback(AddHIDSerialDriverToStore);

            // One Drvr instance is refilled for each candidate file rather than created per file,
            // so IsDriverBad is handed the location, name, size and timestamp just written for the
            // current file.
            Drvr drvr = new Drvr();

            for (Int32 idx = 0; idx < driverFiles.Length; ++idx)
            {
                String extension = driverFiles[idx].Extension;
                String filename = driverFiles[idx].Name;
                // Lower-casing makes both the extension tests and the map lookups
                // case-insensitive: READER.PKE and reader.pke are treated as the same driver.
                filename = filename.ToLower();
                extension = extension.ToLower();
                DriverFileInfo info = null;
                // LastWriteTime is converted with the same helper that fills
                // DriverReadState.TimeStamp below, and this value is compared against
                // info.TimeStamp to decide whether the cached entry is stale.
                Int64 timeStamp = Utility.ConvertDateTimeToCTime(driverFiles[idx].LastWriteTime);
                Int64 fileSize = driverFiles[idx].Length;

                // info stays null when the file has no cache entry, which forces a read in
                // whichever branch below matches the extension.
                mDriverFileInfoMap.TryGetValue(filename, out info);

                // Only the flag for the matching branch is set. Each one records whether a driver
                // of that family is already stored under this lower-case name.
                bool isEir = false, isEn = false, isSerial = false, isMll = false, isUSB = false, isHIDSer = false;

                // Files with .pke and .pkep extensions are treated alike and both finish in
                // AddDriverToStore.
                if (extension == ".pke" || extension == ".pkep")
                {
                    // Every loose-file branch gives loc the value 2 before IsDriverBad is asked.
                    // The package loaders below give their drivers a DriverLocation of 0 instead.
                    drvr.loc = 2;
                    drvr.nm = filename;
                    drvr.sz = fileSize;
                    drvr.ts = timeStamp;
                    // A file that IsDriverBad rejects is skipped without being counted or opened.
                    if (!IsDriverBad(drvr))
                    {
                        isSerial = mDrivernameToSerialDriverMap.ContainsKey(filename);
                        isMll = mDrivernameToMLLDriverMap.ContainsKey(filename);
                        // A read is queued when there is no cache entry, when the size or
                        // timestamp differs from it, or when the name is missing from either the
                        // serial map or the MLL map. This means a .pke already stored as a serial
                        // driver but absent from the MLL map is read again, even when its size and
                        // timestamp match.
                        if (info == null || timeStamp != info.TimeStamp || fileSize != info.FileSize || !isSerial || !isMll)
                        {
                            bool lockWasTaken1 = false;
                            try
                            {
                                // The count is raised before BeginRead, so any completion that
                                // lowers it cannot run first. Passing lockWasTaken by ref lets the
                                // finally block release the lock only if Enter really took it.
                                Monitor.Enter(totalLeftMutex, ref lockWasTaken1);
                                numberOfDriversLeft++;
                                Debug.WriteLine("+ Add numberOfDriversLeft PKE ReadLooseDriver: " + numberOfDriversLeft.ToString() + " File: " + filename);
                            }
                            finally
                            {

                                if (lockWasTaken1) Monitor.Exit(totalLeftMutex);
                            }

                            DriverReadState state = new DriverReadState();
                            // The buffer is sized to the whole file, and the single BeginRead
                            // below asks for all of it from offset 0, with the length cast to int
                            // for the call.
                            state.mFileBytes = new Byte[driverFiles[idx].Length];
                            // mFilename keeps the name as found on disk, whereas the maps were
                            // checked with the lower-cased copy.
                            state.mFilename = driverFiles[idx].Name;
                            // Only this branch fills in mSize and TimeStamp on the state; the
                            // other families set just the buffer, the name and the stream.
                            state.mSize = driverFiles[idx].Length;
                            state.TimeStamp = Utility.ConvertDateTimeToCTime(driverFiles[idx].LastWriteTime);
                            // The file is opened read-only with FileShare.Read, so other readers
                            // can open it meanwhile but writers cannot. The stream is not closed
                            // in this method; it travels to the callback inside the state object.
                            FileStream fileStream = new FileStream
                                (driverFiles[idx].FullName, FileMode.Open, FileAccess.Read, FileShare.Read);
                            state.mStream = fileStream;
                            // BeginRead returns at once and the loop moves on to the next file;
                            // AddDriverToStore later receives this state through the IAsyncResult.
                            fileStream.BeginRead(state.mFileBytes, 0, (int)driverFiles[idx].Length, mAddEBDelegate, state);
                        }
                    }
                }
                else if (extension == ".pkn" || extension == ".pknp")
                {
                    drvr.loc = 2;
                    drvr.nm = filename;
                    drvr.sz = fileSize;
                    drvr.ts = timeStamp;
                    if (!IsDriverBad(drvr))
                    {
                        isEn = mDrivernameToEthernetDriverMap.ContainsKey(filename);
                        // Unlike the .pke test, only one map is consulted here, so an unchanged
                        // file already in the Ethernet map is skipped.
                        if (info == null || timeStamp != info.TimeStamp || fileSize != info.FileSize || !isEn)
                        {
                            bool lockWasTaken2 = false;
                            try
                            {
                                Monitor.Enter(totalLeftMutex, ref lockWasTaken2);
                                numberOfDriversLeft++;
                                Debug.WriteLine("+ Add numberOfDriversLeft PKN ReadLooseDriver: " + numberOfDriversLeft.ToString() + " File: " + filename);
                            }
                            finally
                            {

                                if (lockWasTaken2) Monitor.Exit(totalLeftMutex);
                            }
                            // Same read setup as the .pke branch, except that mSize and TimeStamp
                            // are left unset on the state.
                            DriverReadState state = new DriverReadState();
                            state.mFileBytes = new Byte[driverFiles[idx].Length];
                            state.mFilename = driverFiles[idx].Name;
                            FileStream fileStream = new FileStream
                                (driverFiles[idx].FullName, FileMode.Open, FileAccess.Read, FileShare.Read);
                            state.mStream = fileStream;
                            fileStream.BeginRead(state.mFileBytes, 0, (int)driverFiles[idx].Length, mAddENDelegate, state);
                        }
                    }
                }
                else if (extension == ".pku")
                {
                    drvr.loc = 2;
                    drvr.nm = filename;
                    drvr.sz = fileSize;
                    drvr.ts = timeStamp;
                    if (!IsDriverBad(drvr))
                    {
                        isUSB = mDrivernameToHIDUSBDriverMap.ContainsKey(filename);
                        if (info == null || timeStamp != info.TimeStamp || fileSize != info.FileSize || !isUSB)
                        {
                            bool lockWasTaken3 = false;
                            try
                            {
                                Monitor.Enter(totalLeftMutex, ref lockWasTaken3);
                                numberOfDriversLeft++;
                                Debug.WriteLine("+ Add numberOfDriversLeft PKU ReadLooseDriver: " + numberOfDriversLeft.ToString() + " File: " + filename);
                            }
                            finally
                            {

                                if (lockWasTaken3) Monitor.Exit(totalLeftMutex);
                            }
                            DriverReadState state = new DriverReadState();
                            state.mFileBytes = new Byte[driverFiles[idx].Length];
                            state.mFilename = driverFiles[idx].Name;
                            FileStream fileStream = new FileStream
                                (driverFiles[idx].FullName, FileMode.Open, FileAccess.Read, FileShare.Read);
                            state.mStream = fileStream;
                            fileStream.BeginRead(state.mFileBytes, 0, (int)driverFiles[idx].Length, mAddUSBDelegate, state);
                        }
                    }
                }
                else if (extension == ".pks")
                {
                    drvr.loc = 2;
                    drvr.nm = filename;
                    drvr.sz = fileSize;
                    drvr.ts = timeStamp;
                    if (!IsDriverBad(drvr))
                    {
                        isHIDSer = mDrivernameToHIDSerialDriverMap.ContainsKey(filename);
                        if (info == null || timeStamp != info.TimeStamp || fileSize != info.FileSize || !isHIDSer)
                        {
                            bool lockWasTaken4 = false;
                            try
                            {
                                Monitor.Enter(totalLeftMutex, ref lockWasTaken4);
                                numberOfDriversLeft++;
                                Debug.WriteLine("+ Add numberOfDriversLeft PKS ReadLooseDriver: " + numberOfDriversLeft.ToString() + " File: " + filename);
                            }
                            finally
                            {

                                if (lockWasTaken4) Monitor.Exit(totalLeftMutex);
                            }
                            DriverReadState state = new DriverReadState();  
                            state.mFileBytes = new Byte[driverFiles[idx].Length];
                            state.mFilename = driverFiles[idx].Name;
                            FileStream fileStream = new FileStream
                                (driverFiles[idx].FullName, FileMode.Open, FileAccess.Read, FileShare.Read);
                            state.mStream = fileStream;
                            fileStream.BeginRead(state.mFileBytes, 0, (int)driverFiles[idx].Length, mAddHIDSerDelegate, state);
                        }
                    }
                }
                else if (extension == ".eir")
                {
                    drvr.loc = 2;
                    drvr.nm = filename;
                    drvr.sz = fileSize;
                    drvr.ts = timeStamp;
                    if (!IsDriverBad(drvr))
                    {
                        isEir = mDrivernameToIrDriverMap.ContainsKey(filename);
                        if (info == null || timeStamp != info.TimeStamp || fileSize != info.FileSize || !isEir)
                        {

                            bool lockWasTaken5 = false;
                            try
                            {
                                Monitor.Enter(totalLeftMutex, ref lockWasTaken5);
                                numberOfDriversLeft++;
                                Debug.WriteLine("+ Add numberOfDriversLeft EIR ReadLooseDriver: " + numberOfDriversLeft.ToString() + " File: " + filename);
                            }
                            finally
                            {

                                if (lockWasTaken5) Monitor.Exit(totalLeftMutex);
                            }
                            DriverReadState state = new DriverReadState();
                            state.mFileBytes = new Byte[driverFiles[idx].Length];
                            state.mFilename = driverFiles[idx].Name;
                            FileStream fileStream = new FileStream
                                (driverFiles[idx].FullName, FileMode.Open, FileAccess.Read, FileShare.Read);
                            state.mStream = fileStream;
                            fileStream.BeginRead(state.mFileBytes, 0, (int)driverFiles[idx].Length, mAddEIRDelegate, state);
                        }
                    }
                }
            }

            // isEqualZero ends up true exactly when at least one read is still outstanding, that
            // is, when the method has to wait.
            bool isEqualZero = false;
            bool lockWasTaken = false;
            try
            {
                // The count is read under totalLeftMutex, the same lock that guards the
                // increments, so this check sees every increment made in the loop.
                Monitor.Enter(totalLeftMutex, ref lockWasTaken);
                if (numberOfDriversLeft > 0)
                {
                    isEqualZero = true;
                }
            }
            finally
            {

                if (lockWasTaken) Monitor.Exit(totalLeftMutex);
            }

            if (isEqualZero)
            {
                // This blocks the calling thread until the outstanding reads are done; the count is
                // checked again at each pulse or every 100 ms, so a pulse sent before the wait
                // began is not missed.
                Monitor.Enter(waitObject);
                // Monitor.Wait gives up waitObject while it sleeps and takes it back before the
                // count is tested again. If the count never returns to zero, this loop keeps the
                // caller here indefinitely.
                while (numberOfDriversLeft > 0)
                    Monitor.Wait(waitObject, 100);
                Monitor.Exit(waitObject);
            }

        }//private void ReadLooseDriver()

        /// <summary>
        /// Attempts to load the serial driver from the package on disk
        /// </summary>
        /// <param name="DriverFileName">File name of the driver</param>
        /// <param name="serialDriver">Driver to replace; receives the loaded driver</param>
        /// <returns>true if the driver was loaded from the package</returns>
        private bool GetSerialDriverFromPackage(string DriverFileName, ref SerialDriver serialDriver)
        {
            // isOK is the method's result. It becomes true only after a matching entry's xml,
            // strings and help resources have all been extracted; isOk further down is the flag
            // for a single entry.
            bool isOK = false;

            DirectoryInfo directory = new DirectoryInfo(mSearchDirectory);
            // GetFiles with this exact name returns one entry when the main package is present and
            // none otherwise; without it the method returns false at once.
            FileInfo[] mainFiles = directory.GetFiles("LanterexMain.pkg");
            if (mainFiles.Length == 1)
            {
                // The path is built by joining mSearchDirectory and the package name with a
                // backslash, rather than taken from mainFiles.
                string mainPackagePath = mSearchDirectory + "\\LanterexMain.pkg";
                package = new IO.Compression.Package.LzssDriverPackage();
                // The package field is replaced with a new instance on every call.
                bool isPackageOk = false;
                try
                {
                    // Any exception from Open is dropped, leaving isPackageOk false, so an
                    // unreadable main package gives the same false result as a missing one and
                    // nothing is logged.
                    isPackageOk = package.Open(mainPackagePath);
                }
                catch (Exception)
                {
                }

                if (isPackageOk)
                {
                    // get list of files in main package
                    IO.Compression.Package.LzssDriverPackage.Files files = package.ArchiveFiles;

                    // fileCount is fixed before the scan. Setting fileIndex to it after a
                    // successful load is what ends the loop early.
                    int fileCount = files.Count;

                    int fileIndex = 0;
                    while (fileIndex < fileCount)
                    {
                        IO.Compression.Package.LzssPackage.PackageFile driverFile = files[fileIndex];

                        string driverName = driverFile.Filename;
                        // Entry names are lower-cased and stripped of trailing NUL characters, so
                        // a name padded with '\0' still compares equal to the requested name.
                        driverName = driverName.ToLower().TrimEnd('\0');

                        // The requested name is normalized the same way, which makes the
                        // comparison case-insensitive: a request for Reader.PKE matches an entry
                        // named reader.pke.
                        string snipperHistoryName = DriverFileName.ToLower().TrimEnd('\0');

                        bool isPke = driverName.EndsWith(".pke", StringComparison.InvariantCultureIgnoreCase);
                        // Both tests are needed because .pkep does not end with .pke. Entries with
                        // any other extension are passed over even if their name matches.
                        bool isPkep = driverName.EndsWith(".pkep", StringComparison.InvariantCultureIgnoreCase);

                        if (isPke || isPkep)
                        {
                            // A match whose resources fail to extract leaves the loop running, so
                            // a later entry with the same name can still be tried; the first one
                            // that loads ends the scan.
                            if (driverName == snipperHistoryName)
                            {
                                bool isOk = true;

                                // The entry is decompressed whole into memory and then opened
                                // below as a nested package of its own.
                                byte[] driverData = files.Extract(fileIndex); // get the driver file
                                MemoryStream driverStream = new MemoryStream(driverData);
                                string pkeFilename = driverFile.Filename;
                                string pkeExtension = driverFile.Extension;
                                // The timestamp and uncompressed size come from the entry header
                                // in the main package and are stored on the new driver.
                                long driverTimestamp = Utility.ConvertDateTimeToCTime(driverFile.Timestamp);
                                long driverFilesize = driverFile.UncompressedSize;

                                // get the xml descriptor file, strings file, and help file
                                string xmlName = driverFile.Name + ".xml";
                                // Resources are looked up by the entry's Name with .xml, .sc and
                                // .pdf appended. If Name is reader, for example, the lookups are
                                // reader.xml, reader.sc and reader.pdf.
                                string stringsName = driverFile.Name + ".sc";
                                string helpName = driverFile.Name + ".pdf";
                                byte[] xmlData = null;
                                byte[] stringsData = null;
                                byte[] helpData = null;

                                IO.Compression.Package.LzssDriverPackage driverArchive =
                                    new IO.Compression.Package.LzssDriverPackage();
                                try
                                {
                                    // If Open throws, the outer catch closes both the memory
                                    // stream and the nested archive, and the entry is skipped.
                                    driverArchive.Open(driverStream);
                                    try
                                    {
                                        // All three resources are fetched in one try block. If one
                                        // throws, the later ones are not fetched, the entry is
                                        // abandoned, and the exception is dropped without being
                                        // logged.
                                        xmlData = driverArchive.ArchiveFiles.Extract(xmlName);
                                        stringsData = driverArchive.ArchiveFiles.Extract(stringsName);
                                        helpData = driverArchive.ArchiveFiles.Extract(helpName);
                                    }
                                    catch (Exception xe)
                                    {
                                        // usually these don't exist
                                        isOk = false;
                                    }

                                    if (isOk)
                                    {
                                        isOK = true;
                                        // A packaged serial driver is always marked as having
                                        // help, and the .pdf bytes become the help stream passed
                                        // to the constructor.
                                        bool helpAvailable = true;
                                        MemoryStream xmlStream = new MemoryStream(xmlData);
                                        // The .sc resource is turned into the names string that
                                        // the driver receives.
                                        string namesString = Utility.ConvertByteArrayToString(stringsData);
                                        SerialDriverDescriptor driverDescriptor = new SerialDriverDescriptor();
                                        // The .xml resource is parsed into a
                                        // SerialDriverDescriptor, which supplies the version, the
                                        // status and the Models list used below.
                                        driverDescriptor.Load(xmlStream);
                                        xmlData = null;
                                        xmlStream = null;
                                        stringsData = null;

                                        // release xml, string resources

                                        // create help stream from extracted data
                                        xmlStream = new MemoryStream(helpData);
                                        // The new driver takes its name from the normalized entry
                                        // name, its version and status from the descriptor, the
                                        // help stream built just above, and the timestamp and
                                        // uncompressed size from the entry.
                                        SerialDriver driver = new SerialDriver(
                                            driverTypes.DRIVERTYPE_SERIAL, driverName, driverDescriptor.DriverVersion, 0, 0,
                                            driverDescriptor.DriverStatus, helpAvailable, "", driverDescriptor, namesString,
                                            xmlStream, driverTimestamp, driverFilesize);

                                        bool isLockFree = false;
                                        try
                                        {
                                            // listSerialDriverLock guards listSerialDriver and
                                            // mDrivernameToSerialDriverMap here. Passing
                                            // isLockFree by ref lets the finally block release the
                                            // lock only if it was actually taken.
                                            Monitor.Enter(listSerialDriverLock, ref isLockFree);
                                            // The lookup uses the existing driver's file name, so
                                            // serialDriver is dereferenced here. A null argument
                                            // throws into the outer catch, and the entry is
                                            // skipped.
                                            int idxSerForSort = FindItemIndex(listSerialDriver, serialDriver.DriverFileName);
                                            if (idxSerForSort < 0) //This driver doesn't exist. Add it to List directly
                                            {
                                                // Contains returns an index here, with a negative
                                                // value meaning absent, so the driver is added to
                                                // the list only once; the map insertion below runs
                                                // either way.
                                                if (listSerialDriver.Contains(driver) < 0)
                                                {
                                                    listSerialDriver.Add(driver);
                                                    // For the trace, model names are joined with ", "
                                                    // and the trailing separator is then cut off: models
                                                    // A and B give "A, B, " and then "A, B".
                                                    string models = "";
                                                    foreach (Model model in (driver as SerialDriver).DriverDescriptor.Models)
                                                    {
                                                        models += model.ModelName + ", ";
                                                    }
                                                    if (models.Length == 0)
                                                    {
                                                        this.dataTracerForm.ShowTraceData(" Add Serial Driver: " + driver.DriverFileName + " Number of Models: 0", "GetSerialDriverFromPackage", LogLevel.Debug);
                                                    }
                                                    else
                                                    {
                                                        models = models.Remove(models.Length - 2);
                                                        this.dataTracerForm.ShowTraceData(" Add Serial Driver: " + driver.DriverFileName + " Driver Models: " + models, "GetSerialDriverFromPackage", LogLevel.Debug);
                                                    }
                                                }

                                                // Keys are lower-cased file names, matching the
                                                // lower-cased names that ReadLooseDriver uses for
                                                // its lookups.
                                                mDrivernameToSerialDriverMap.Add(driver.DriverFileName.ToLower(), driver);

                                                // The caller's reference now points at the newly
                                                // loaded driver. With fileIndex set to fileCount,
                                                // the ++fileIndex at the bottom of the loop pushes
                                                // it past the end: a count of 5 becomes 6 and the
                                                // while exits.
                                                serialDriver = driver;

                                                // force end the for loop
                                                fileIndex = fileCount;
                                            }
                                            else //There is another driver with the same "Name(HashKey)". Insert new driver by sorting SysVersion
                                            {
                                                // Inserting at the old driver's index puts the new
                                                // one just ahead of it. Once the old one is removed
                                                // below, the new driver occupies the position the
                                                // old one had.
                                                listSerialDriver.Insert(idxSerForSort, driver);

                                                string models = "";
                                                foreach (Model model in (driver as SerialDriver).DriverDescriptor.Models)
                                                {
                                                    models += model.ModelName + ", ";
                                                }
                                                if (models.Length == 0)
                                                {
                                                    this.dataTracerForm.ShowTraceData(" Insert Serial Driver: " + driver.DriverFileName + " Number of Models: 0", "GetSerialDriverFromPackage", LogLevel.Debug);
                                                }
                                                else
                                                {
                                                    models = models.Remove(models.Length - 2);
                                                    this.dataTracerForm.ShowTraceData(" Insert Serial Driver: " + driver.DriverFileName + " Driver Models: " + models, "GetSerialDriverFromPackage", LogLevel.Debug);
                                                }
                                                // The old driver is removed only after the insert,
                                                // and its models are logged too, so the trace shows
                                                // both the insertion and the removal.
                                                listSerialDriver.Remove(serialDriver);
                                                models = "";
                                                foreach (Model model in serialDriver.DriverDescriptor.Models)
                                                {
                                                    models += model.ModelName + ", ";
                                                }
                                                if (models.Length == 0)
                                                {
                                                    this.dataTracerForm.ShowTraceData(" Remove Serial Driver: " + serialDriver.DriverFileName + " Number of Models: 0", "GetSerialDriverFromPackage", LogLevel.Debug);
                                                }
                                                else
                                                {
                                                    models = models.Remove(models.Length - 2);
                                                    this.dataTracerForm.ShowTraceData(" Remove Serial Driver: " + serialDriver.DriverFileName + " Driver Models: " + models, "GetSerialDriverFromPackage", LogLevel.Debug);
                                                }

                                                // Removing and then adding replaces whatever the
                                                // lower-case key held with the new driver.
                                                mDrivernameToSerialDriverMap.Remove(driver.DriverFileName.ToLower());
                                                mDrivernameToSerialDriverMap.Add(driver.DriverFileName.ToLower(), driver);
                                                serialDriver = driver;

                                                // force end the for loop
                                                fileIndex = fileCount;

                                            }
                                        }
                                        finally
                                        {
                                            // The lock is released only when Enter succeeded, and
                                            // the finally block releases it even if the logging or
                                            // the list updates throw.
                                            if (isLockFree)
                                            {
                                                Monitor.Exit(listSerialDriverLock);
                                            }
                                        }

                                        xmlStream = null;
                                    } // Load and verify xml

                                    // close down minipackage
                                    driverStream.Close();
                                    // The nested archive and its memory stream are closed whether
                                    // or not a driver was built. The help stream given to the
                                    // driver is a separate MemoryStream and stays with the driver.
                                    driverArchive.Close();
                                }
                                catch (Exception miniOpen)
                                {
                                    // close down minipackage
                                    driverStream.Close();
                                    driverArchive.Close();
                                    // A failure while opening or reading the nested package, or
                                    // while building the driver, abandons only this entry; nothing
                                    // is logged, and the scan continues with the next file.
                                    isOk = false;
                                }
                            } // check that this is a pke

                        } // Load pke

                        ++fileIndex;
                    } // End while through all files in main package

                    package.Close();
                }

            } // End basic check for main package

            // The result is false when the main package is missing or will not open, or when no
            // .pke or .pkep entry of that name yielded all three resources.
            return isOK;
        }

        /// <summary>
        /// Attempts to load the MLL driver from the package on disk
        /// </summary>
        /// <param name="DriverFileName">File name of the driver</param>
        /// <param name="mllDriver">Driver to replace; receives the loaded driver</param>
        /// <returns>true if the driver was loaded from the package</returns>
        private bool GetMLLDriverFromPackage(string DriverFileName, ref MLLDriver mllDriver)
        {
            // This is the result flag, as in the serial loader, but here it also needs a
            // deserialized enrichment driver besides the three resources.
            bool isOK = false;

            DirectoryInfo directory = new DirectoryInfo(mSearchDirectory);
            // The main-package lookup is the same as in GetSerialDriverFromPackage.
            FileInfo[] mainFiles = directory.GetFiles("LanterexMain.pkg");
            if (mainFiles.Length == 1)
            {
                string mainPackagePath = mSearchDirectory + "\\LanterexMain.pkg";
                package = new IO.Compression.Package.LzssDriverPackage();
                bool isPackageOk = false;
                try
                {
                    isPackageOk = package.Open(mainPackagePath);
                }
                catch (Exception openEx)
                {
                    // Unlike the serial loader, an exception from Open is written to the trace at
                    // Error level before the method returns false.
                    dataTracerForm.ShowTraceData(" " + openEx.Message, "GetMLLDriverFromPackage", LogLevel.Error);
                }

                if (isPackageOk)
                {
                    // get list of files in main package
                    IO.Compression.Package.LzssDriverPackage.Files files = package.ArchiveFiles;

                    int fileCount = files.Count;

                    int fileIndex = 0;
                    while (fileIndex < fileCount)
                    {
                        IO.Compression.Package.LzssPackage.PackageFile driverFile = files[fileIndex];

                        string driverName = driverFile.Filename;
                        driverName = driverName.ToLower().TrimEnd('\0');

                        // Normalized the same way as the entry name, so the match below ignores
                        // case and trailing NUL characters.
                        string snipperHistoryName = DriverFileName.ToLower().TrimEnd('\0');

                        bool isPke = driverName.EndsWith(".pke", StringComparison.InvariantCultureIgnoreCase);
                        bool isPkep = driverName.EndsWith(".pkep", StringComparison.InvariantCultureIgnoreCase);

                        // Only .pke and .pkep entries are considered; both tests are needed
                        // because .pkep does not end with .pke.
                        if (isPke || isPkep)
                        {
                            if (driverName == snipperHistoryName)
                            {
                                bool isOk = true;

                                // The matching entry is decompressed into memory and opened as a
                                // nested package, just as the serial loader does.
                                byte[] driverData = files.Extract(fileIndex); // get the driver file
                                MemoryStream driverStream = new MemoryStream(driverData);
                                string pkeFilename = driverFile.Filename;
                                string pkeExtension = driverFile.Extension;
                                long driverTimestamp = Utility.ConvertDateTimeToCTime(driverFile.Timestamp);
                                long driverFilesize = driverFile.UncompressedSize;

                                // get the xml descriptor file, strings file, and help file
                                int extensionBeginning = pkeFilename.IndexOf(char.Parse("."));

                                string xmlName = driverFile.Name + ".xml";
                                string stringsName = driverFile.Name + ".sc";
                                string helpName = driverFile.Name + ".pdf";
                                // A fourth resource, Name plus .str, is fetched. It is read as a
                                // password-protected zip archive whose entry of that same name
                                // holds the serialized MLL driver.
                                string driverXml = driverFile.Name + ".str";
                                byte[] xmlData = null;
                                byte[] stringsData = null;
                                byte[] helpData = null;
                                byte[] enrichmentData = null;

                                // driverEnrich stays null unless the .str resource is found,
                                // unzipped and deserialized; a null value here means no driver is
                                // stored.
                                MLLDriver driverEnrich = null;

                                IO.Compression.Package.LzssDriverPackage driverArchive =
                                    new IO.Compression.Package.LzssDriverPackage();
                                try
                                {
                                    driverArchive.Open(driverStream);
                                    try
                                    {
                                        xmlData = driverArchive.ArchiveFiles.Extract(xmlName);
                                        stringsData = driverArchive.ArchiveFiles.Extract(stringsName);
                                        helpData = driverArchive.ArchiveFiles.Extract(helpName);
                                        // If Extract returns null for the .str resource, the
                                        // enrichment step is skipped and driverEnrich remains
                                        // null.
                                        enrichmentData = driverArchive.ArchiveFiles.Extract(driverXml);
                                        if (enrichmentData != null)
                                        {
                                            // The zip password is the entry's file name up to its
                                            // first dot, taken without lower-casing: Reader.v2.pke
                                            // gives Reader.
                                            string password = pkeFilename.Substring(0, extensionBeginning);
                                            Lanterex.IO.Compression.ZipArchive enrichZip = new Lanterex.IO.Compression.ZipArchive();
                                            enrichZip.Password = password;

                                            try
                                            {
                                                MemoryStream enrichStreamO = new MemoryStream(enrichmentData);
                                                enrichZip.OpenArchive(enrichStreamO, false);

                                                MemoryStream enrichStreamD = new MemoryStream();
                                                enrichZip.ExtractToStream(driverXml, enrichStreamD);
                                                // The stream is rewound after extraction so that
                                                // Deserialize reads it from the first byte.
                                                enrichStreamD.Seek(0, SeekOrigin.Begin);

                                                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();

                                                try
                                                {
                                                    Serializer driverSerializer = new Serializer();
                                                    // Deserialize yields the MLL driver object. A
                                                    // failure is logged and leaves driverEnrich null.
                                                    driverEnrich = driverSerializer.Deserialize(enrichStreamD);
                                                }
                                                catch (Exception serializationEx)
                                                {
                                                    dataTracerForm.ShowTraceData(" " + serializationEx.Message, "GetMLLDriverFromPackage", LogLevel.Error);
                                                }
                                            }
                                            catch (Lanterex.IO.Compression.Archiver.ArchiverException archiveEx)
                                            {
                                                // Archiver exceptions and any other exception from
                                                // opening or extracting the zip are only logged.
                                                // Neither sets isOk to false, so both end in the
                                                // null-driverEnrich case below.
                                                dataTracerForm.ShowTraceData(" " + archiveEx.Message, "GetMLLDriverFromPackage", LogLevel.Error);
                                            }
                                            catch (Exception enrichEx)
                                            {
                                                dataTracerForm.ShowTraceData(" " + enrichEx.Message, "GetMLLDriverFromPackage", LogLevel.Error);
                                            }
                                        }
                                    }
                                    catch (Exception xe)
                                    {
                                        // usually these don't exist
                                        isOk = false;
                                        // Here a resource that fails to extract is logged at Error
                                        // level, unlike in the serial loader, and the entry is
                                        // abandoned.
                                        dataTracerForm.ShowTraceData(" " + xe.Message, "GetMLLDriverFromPackage", LogLevel.Error);
                                    }




                                    // Without the enrichment data there is no MLL driver to
                                    // store, and the method returns false as GetLooseMLLDriver does.
                                    if (isOk && driverEnrich != null)
                                    {
                                        isOK = true;
                                        bool helpAvailable = true;
                                        // The descriptor and names are built from the .xml and .sc
                                        // resources exactly as in the serial loader.
                                        MemoryStream xmlStream = new MemoryStream(xmlData);
                                        string namesString = Utility.ConvertByteArrayToString(stringsData);
                                        SerialDriverDescriptor driverDescriptor = new SerialDriverDescriptor();
                                        driverDescriptor.Load(xmlStream);
                                        xmlData = null;
                                        xmlStream = null;
                                        stringsData = null;

                                        // release xml, string resources

                                        // create help stream from extracted data
                                        xmlStream = new MemoryStream(helpData);

                                        // Package-side values override what deserialization
                                        // produced: the type, timestamp, file name, version,
                                        // status, location, minor version, descriptor, help
                                        // stream, help flag and size are all set here.
                                        if (driverEnrich != null)
                                        {
                                            driverEnrich.DriverType = driverTypes.DRIVERTYPE_MLL;
                                            driverEnrich.DateTimeModified = driverTimestamp;
                                            // driverName is the lower-cased, trimmed entry name,
                                            // so the map key used below matches the names
                                            // ReadLooseDriver looks up.
                                            driverEnrich.DriverFileName = driverName;
                                            driverEnrich.DriverVersion = driverDescriptor.DriverVersion;
                                            driverEnrich.DriverStatus = driverDescriptor.DriverStatus;
                                            driverEnrich.DriverLocation = 0;
                                            driverEnrich.DriverMinorVersion = 0;
                                            driverEnrich.DriverDescriptor = driverDescriptor;
                                            driverEnrich.DriverPdfDataFile = xmlStream;
                                            driverEnrich.HelpAvailable = helpAvailable;
                                            driverEnrich.FileSize = driverFilesize;
                                        }

                                        bool isLockFree = false;
                                        try
                                        {
                                            // MLL list and map updates take listSerialDriverLock,
                                            // the same lock the serial loader holds for its own
                                            // updates, so the two never update at the same time.
                                            Monitor.Enter(listSerialDriverLock, ref isLockFree);
                                            // mllDriver is dereferenced to find the old entry, so
                                            // a null argument throws into the outer catch below,
                                            // where it is logged and the entry is skipped.
                                            int idxMllForSort = FindItemIndex(listMLLDriver, mllDriver.DriverFileName);
                                            if (idxMllForSort < 0) //This driver doesn't exist. Add it to List directly
                                            {
                                                // As in the serial loader, a negative result from
                                                // Contains means the driver is not yet in the list.
                                                if (listMLLDriver.Contains(driverEnrich) < 0)
                                                {
                                                    listMLLDriver.Add(driverEnrich);
                                                    string models = "";
                                                    foreach (Model model in (mllDriver).DriverDescriptor.Models)
                                                    {
                                                        models += model.ModelName + ", ";
                                                    }
                                                    if (models.Length == 0)
                                                    {
                                                        this.dataTracerForm.ShowTraceData(" Add MLL Driver: " + mllDriver.DriverFileName + " Number of Models: 0", "GetMLLDriverFromPackage", LogLevel.Debug);
                                                    }
                                                    else
                                                    {
                                                        models = models.Remove(models.Length - 2);
                                                        this.dataTracerForm.ShowTraceData(" Add MLL Driver: " + mllDriver.DriverFileName + " Driver Models: " + models, "GetMLLDriverFromPackage", LogLevel.Debug);
                                                    }
                                                }

                                                // The map is keyed by the lower-cased file name, as
                                                // the serial map is.
                                                mDrivernameToMLLDriverMap.Add(driverEnrich.DriverFileName.ToLower(), driverEnrich);
                                                mllDriver = driverEnrich;
                                                // force end the for loop
                                                fileIndex = fileCount;
                                            }
                                            else //There is another driver with the same "Name(HashKey)". Insert new driver by sorting SysVersion
                                            {
                                                // This follows the same replace-in-place sequence as
                                                // the serial loader: insert ahead of the old driver,
                                                // remove the old one, then swap the map entry.
                                                listMLLDriver.Insert(idxMllForSort, driverEnrich);

                                                string models = "";
                                                foreach (Model model in (driverEnrich).DriverDescriptor.Models)
                                                {
                                                    models += model.ModelName + ", ";
                                                }
                                                if (models.Length == 0)
                                                {
                                                    this.dataTracerForm.ShowTraceData(" Insert MLL Driver: " + driverEnrich.DriverFileName + " Number of Models: 0", "GetMLLDriverFromPackage", LogLevel.Debug);
                                                }
                                                else
                                                {
                                                    models = models.Remove(models.Length - 2);
                                                    this.dataTracerForm.ShowTraceData(" Insert MLL Driver: " + driverEnrich.DriverFileName + " Driver Models: " + models, "GetMLLDriverFromPackage", LogLevel.Debug);
                                                }
                                                listMLLDriver.Remove(mllDriver);
                                                models = "";
                                                foreach (Model model in (mllDriver).DriverDescriptor.Models)
                                                {
                                                    models += model.ModelName + ", ";
                                                }
                                                if (models.Length == 0)
                                                {
                                                    this.dataTracerForm.ShowTraceData(" Remove MLL Driver: " + mllDriver.DriverFileName + " Number of Models: 0", "GetMLLDriverFromPackage", LogLevel.Debug);
                                                }
                                                else
                                                {
                                                    models = models.Remove(models.Length - 2);
                                                    this.dataTracerForm.ShowTraceData(" Remove MLL Driver: " + mllDriver.DriverFileName + " Driver Models: " + models, "GetMLLDriverFromPackage", LogLevel.Debug);
                                                }

                                                // Removing and then adding replaces the map entry
                                                // under the same lower-case key.
                                                mDrivernameToMLLDriverMap.Remove(driverEnrich.DriverFileName.ToLower());
                                                mDrivernameToMLLDriverMap.Add(driverEnrich.DriverFileName.ToLower(), driverEnrich);
                                                mllDriver = driverEnrich;
                                                // force end the for loop
                                                fileIndex = fileCount;
                                            }
                                        }
                                        finally
                                        {
                                            // The finally block releases the lock only if it was
                                            // taken, even when the list work throws.
                                            if (isLockFree)
                                            {
                                                Monitor.Exit(listSerialDriverLock);
                                            }
                                        }

                                        xmlStream = null;
                                    } // Load and verify xml

                                    // close down minipackage
                                    driverStream.Close();
                                    // Both the nested archive and the memory stream holding it are
                                    // closed once this entry has been handled.
                                    driverArchive.Close();
                                }
                                catch (Exception miniOpen)
                                {
                                    // close down minipackage
                                    driverStream.Close();
                                    driverArchive.Close();
                                    isOk = false;
                                    // The exception message is logged at Error level, and only
                                    // this entry is skipped; the scan continues.
                                    dataTracerForm.ShowTraceData(" " + miniOpen.Message, "GetMLLDriverFromPackage", LogLevel.Error);
                                }
                            } // check that this is a pke

                        } // Load pke

                        ++fileIndex;
                    } // End while through all files in main package

                    package.Close();
                }

            } // End basic check for main package

            // The result is false when the main package is missing or fails to open, or when no
            // matching entry produced both the resources and a deserialized enrichment driver.
            return isOK;
        }


    }//public class DriverCatalog
}//namespace Lanterex.Drivers.Catalog
