/*
 * Watches the driver installation folder and turns file system events into two deduplicated queues
 * of full paths: one for files to add to the catalog and one for files to remove. The Changed,
 * Created, Deleted and Renamed handlers sort each file by how its name ends. Recognized files go
 * to RemoveDriverQueue when deleted or renamed away. They go to AddDriverQueue when created or
 * renamed in, or when changed so that their size or last-write time no longer matches the driver
 * cataloged under that name. Each queue has its own mutex, because watcher callbacks arrive on
 * thread pool threads while the queues are also read elsewhere.
 */
using System;
using System.IO;
using Lanterex.Drivers.Catalog.Properties;
 
namespace Lanterex.Drivers.Catalog
{
    public partial class DriverCatalog
    {
        /// <summary>
        /// Static, so these lock objects are shared by every DriverCatalog instance rather than
        /// held per instance.
        /// </summary>
        private static object listManufacturerLock = new object();
        private static object listManufacturerModelLock = new object();
        private static object listDeviceTypeLock = new object();

        /// <summary>
        /// Groups one driver file's name, open stream, bytes, size and timestamp into a single
        /// object.
        /// </summary>
        private class DriverReadState
        {
            public string mFilename;
            public FileStream mStream;
            public byte[] mFileBytes;
            public long mSize;
            public long TimeStamp;

            public DriverReadState()
            {
            }
        };

        /// <summary>
        /// Creates the watcher on the driver installation folder, sets which changes it reports,
        /// attaches the four handlers and then turns event raising on. The watcher leaves
        /// IncludeSubdirectories at its default of false, so only files directly in that folder
        /// raise events.
        /// </summary>
        private void DriverFolderMonitoring()
        {
            FileSystemWatcher watchfolder = new FileSystemWatcher();
            watchfolder.Path = Utility.GetDriverInstallationFolderPath();
            watchfolder.NotifyFilter = NotifyFilters.LastWrite;
            watchfolder.NotifyFilter = NotifyFilters.DirectoryName;
            
            // The assignment above replaced LastWrite with DirectoryName, so LastWrite is OR'ed
            // back in here. After the next two lines the filter is DirectoryName | LastWrite |
            // Size | FileName.
            watchfolder.NotifyFilter = watchfolder.NotifyFilter | NotifyFilters.LastWrite;
            watchfolder.NotifyFilter = watchfolder.NotifyFilter | NotifyFilters.Size;
            watchfolder.NotifyFilter = watchfolder.NotifyFilter | NotifyFilters.FileName;
            watchfolder.Changed += new FileSystemEventHandler(watchfoler_Changed);
            watchfolder.Created += new FileSystemEventHandler(watchfoler_Created);
            watchfolder.Deleted += new FileSystemEventHandler(watchfoler_Deleted);
            watchfolder.Renamed += new RenamedEventHandler(watchfoler_Renamed);
            // The handlers are attached before events are enabled, so no event can arrive before
            // its handler is in place.
            watchfolder.EnableRaisingEvents = true;
            // The timer drains the queues the watcher fills.
            StartTimerUpdateDriverCatalog();
        }

        /// <summary>
        /// Treats a rename as a removal of the old path followed by a possible addition of the new
        /// one. The two halves are decided independently: renaming "x.pke" to "x.pke.bak" only
        /// queues a removal, and renaming "a.tmp" to "b.pkn" only queues an addition.
        /// </summary>
        private void watchfoler_Renamed(object sender, RenamedEventArgs e)
        {
            FileSystemEventArgs args = e;
            string oldname = e.OldName;
            bool isSerialOld = oldname.EndsWith(".pke", StringComparison.InvariantCultureIgnoreCase);
            bool isSigSerialOld = oldname.EndsWith(".pkep", StringComparison.InvariantCultureIgnoreCase);
            bool isEthernetOld = oldname.EndsWith(".pkn", StringComparison.InvariantCultureIgnoreCase);
            bool isSigEthernetOld = oldname.EndsWith(".pknp", StringComparison.InvariantCultureIgnoreCase);
            bool isIROld = oldname.EndsWith(".eir", StringComparison.InvariantCultureIgnoreCase);
            // Only a file whose name ends in "lanterexmain.pkg" counts here. Other ".pkg" files
            // renamed into the folder are not added.
            bool isLanterexMainOld = oldname.EndsWith("lanterexmain.pkg", StringComparison.InvariantCultureIgnoreCase);
            bool isHIDUsbOld = oldname.EndsWith(".pku", StringComparison.InvariantCultureIgnoreCase);
            bool isHIDSerialOld = oldname.EndsWith(".pks", StringComparison.InvariantCultureIgnoreCase);

            string name = args.Name;
            bool isSerial = name.EndsWith(".pke", StringComparison.InvariantCultureIgnoreCase);
            bool isSigSerial = name.EndsWith(".pkep", StringComparison.InvariantCultureIgnoreCase);
            bool isEthernet = name.EndsWith(".pkn", StringComparison.InvariantCultureIgnoreCase);
            bool isSigEthernet = name.EndsWith(".pknp", StringComparison.InvariantCultureIgnoreCase);
            bool isIR = name.EndsWith(".eir", StringComparison.InvariantCultureIgnoreCase);
            bool isLanterexMain = name.EndsWith("lanterexmain.pkg", StringComparison.InvariantCultureIgnoreCase);
            bool isHIDUsb = name.EndsWith(".pku", StringComparison.InvariantCultureIgnoreCase);
            bool isHIDSerial = name.EndsWith(".pks", StringComparison.InvariantCultureIgnoreCase);

            bool doAdd = false;
            // The removal is keyed on OldFullPath, so the entry cataloged under the old path is
            // the one dropped even when the new name is also recognized.
            if(isSerialOld || isSigSerialOld || isIROld || isEthernetOld || isSigEthernetOld || isLanterexMainOld || isHIDUsbOld || isHIDSerialOld)
            {
                RemoveDriverEventFunction(e.OldFullPath);
            }

            // The driver maps are keyed by the relative name (args.Name), not the full path. An
            // unknown name is always added. A known name is added only when its length or
            // last-write time differs, e.g. a cataloged 1024-byte "x.pke" whose file is now 2048
            // bytes.
            if(isSerial || isSigSerial)
            {
                SerialDriver drv = null;
                if(mDrivernameToSerialDriverMap.TryGetValue(name, out drv))
                {
                    long currentTimeStamp = drv.DateTimeModified;
                    long currentSize = drv.FileSize;
                    FileInfo fileInfo = new FileInfo(args.FullPath);
                    long newTimestamp = Utility.ConvertDateTimeToCTime(fileInfo.LastWriteTime);
                    if(fileInfo.Length != currentSize || newTimestamp != currentTimeStamp)
                        doAdd = true;
                }
                else
                    doAdd = true;
            }
            else if(isLanterexMain)
            {
                // The main package is queued without any size or timestamp comparison.
                doAdd = true;
            }
            else if(isEthernet || isSigEthernet)
            {
                EthernetDriver drv = null;
                if(mDrivernameToEthernetDriverMap.TryGetValue(name, out drv))
                {
                    long currentTimeStamp = drv.DateTimeModified;
                    long currentSize = drv.FileSize;
                    FileInfo fileInfo = new FileInfo(args.FullPath);
                    long newTimestamp = Utility.ConvertDateTimeToCTime(fileInfo.LastWriteTime);
                    if(fileInfo.Length != currentSize || newTimestamp != currentTimeStamp)
                        doAdd = true;
                }
                else
                    doAdd = true;
            }
            else if(isHIDUsb)
            {
                HIDUSBDriver drv = null;
                if(mDrivernameToHIDUSBDriverMap.TryGetValue(name, out drv))
                {
                    long currentTimeStamp = drv.DateTimeModified;
                    long currentSize = drv.FileSize;
                    FileInfo fileInfo = new FileInfo(args.FullPath);
                    long newTimestamp = Utility.ConvertDateTimeToCTime(fileInfo.LastWriteTime);
                    if(fileInfo.Length != currentSize || newTimestamp != currentTimeStamp)
                        doAdd = true;
                }
                else
                    doAdd = true;
            }
            else if(isHIDSerial)
            {
                HIDSerialDriver drv = null;
                if(mDrivernameToHIDSerialDriverMap.TryGetValue(name, out drv))
                {
                    long currentTimeStamp = drv.DateTimeModified;
                    long currentSize = drv.FileSize;
                    FileInfo fileInfo = new FileInfo(args.FullPath);
                    long newTimestamp = Utility.ConvertDateTimeToCTime(fileInfo.LastWriteTime);
                    if(fileInfo.Length != currentSize || newTimestamp != currentTimeStamp)
                        doAdd = true;
                }
                else
                    doAdd = true;
            }
            else if(isIR)
            {
                IRDriver drv = null;
                if(mDrivernameToIrDriverMap.TryGetValue(name, out drv))
                {
                    long currentTimeStamp = drv.DateTimeModified;
                    long currentSize = drv.FileSize;
                    FileInfo fileInfo = new FileInfo(args.FullPath);
                    long newTimestamp = Utility.ConvertDateTimeToCTime(fileInfo.LastWriteTime);
                    if(fileInfo.Length != currentSize || newTimestamp != currentTimeStamp)
                        doAdd = true;
                }
                else
                    doAdd = true;
            }

            // Uses the string overload, which skips the extension filter because the endings were
            // already checked above.
            if(doAdd)
                AddDriverEventFunction(args.FullPath);
        }

        /// <summary>
        /// Queues a removal for any file with a recognized ending, without checking the driver
        /// maps, so a file that was never cataloged is queued as well. Among ".pkg" files, only one
        /// whose path ends in "lanterexmain.pkg" qualifies.
        /// </summary>
        private void watchfoler_Deleted(object sender, FileSystemEventArgs e)
        {
            string name = e.FullPath;
            bool isSerial = name.EndsWith(".pke", StringComparison.InvariantCultureIgnoreCase);
            bool isSigSerial = name.EndsWith(".pkep", StringComparison.InvariantCultureIgnoreCase);
            bool isEthernet = name.EndsWith(".pkn", StringComparison.InvariantCultureIgnoreCase);
            bool isSigEthernet = name.EndsWith(".pknp", StringComparison.InvariantCultureIgnoreCase);
            bool isIR = name.EndsWith(".eir", StringComparison.InvariantCultureIgnoreCase);
            bool isHIDUsb = name.EndsWith(".pku", StringComparison.InvariantCultureIgnoreCase);
            bool isHIDSerial = name.EndsWith(".pks", StringComparison.InvariantCultureIgnoreCase);
            bool isLanterexMain = name.EndsWith("lanterexmain.pkg", StringComparison.InvariantCultureIgnoreCase);
            
            if(isSerial || isSigSerial || isSigEthernet || isEthernet || isIR || isLanterexMain || isHIDUsb || isHIDSerial)
            RemoveDriverEventFunction(e);            
        }

        /// <summary>
        /// No checks happen here; the FileSystemEventArgs overload of AddDriverEventFunction
        /// applies its extension filter, and a new file is not compared against the maps.
        /// </summary>
        private void watchfoler_Created(object sender, FileSystemEventArgs e)
        {   
            FileSystemEventArgs args = e;
            AddDriverEventFunction(args);
        }

        /// <summary>
        /// Queues a changed driver file only when it differs from what is cataloged, because the
        /// watcher can raise several Changed events for one write. Changes with the same size and
        /// timestamp then collapse to nothing.
        /// </summary>
        private void watchfoler_Changed(object sender, FileSystemEventArgs e)
        {
            FileSystemEventArgs args = e;
            string driverName = args.Name;
            string driverFullName = args.FullPath;
            bool isSerial = driverName.EndsWith(".pke", StringComparison.InvariantCultureIgnoreCase);
            bool isSigSerial = driverName.EndsWith(".pkep", StringComparison.InvariantCultureIgnoreCase);
            bool isEthernet = driverName.EndsWith(".pkn", StringComparison.InvariantCultureIgnoreCase);
            bool isSigEthernet = driverName.EndsWith(".pknp", StringComparison.InvariantCultureIgnoreCase);
            bool isIR = driverName.EndsWith(".eir", StringComparison.InvariantCultureIgnoreCase);
            bool isHIDUsb = driverName.EndsWith(".pku", StringComparison.InvariantCultureIgnoreCase);
            bool isHIDSerial = driverName.EndsWith(".pks", StringComparison.InvariantCultureIgnoreCase);
            bool isPkg = driverName.EndsWith(".pkg", StringComparison.InvariantCultureIgnoreCase);
            bool doAdd = false;
            // Only the Changed change type is acted on; any other type leaves doAdd false and
            // queues nothing.
            if (e.ChangeType == WatcherChangeTypes.Changed)
            {
                // The ".pke" test does not match ".pkep", so the signed variant needs its own
                // test; the same holds for ".pkn" and ".pknp".
                if(isSerial || isSigSerial)
                {
                    SerialDriver drv = null;
                    if(mDrivernameToSerialDriverMap.TryGetValue(driverName, out drv))
                    {
                        long currentTimeStamp = drv.DateTimeModified;
                        long currentSize = drv.FileSize;
                        FileInfo fileInfo = new FileInfo(driverFullName);
                        long newTimestamp = Utility.ConvertDateTimeToCTime(fileInfo.LastWriteTime);
                        if (fileInfo.Length != currentSize || newTimestamp != currentTimeStamp)
                            doAdd = true;                        
                    }
                    else
                        doAdd = true;
                }
                else if(isEthernet || isSigEthernet)
                {
                    EthernetDriver drv = null;
                    if(mDrivernameToEthernetDriverMap.TryGetValue(driverName, out drv))
                    {
                        long currentTimeStamp = drv.DateTimeModified;
                        long currentSize = drv.FileSize;
                        FileInfo fileInfo = new FileInfo(driverFullName);
                        long newTimestamp = Utility.ConvertDateTimeToCTime(fileInfo.LastWriteTime);
                        if (fileInfo.Length != currentSize || newTimestamp != currentTimeStamp)
                            doAdd = true;    
                    }
                    else
                        doAdd = true;
                }
                else if(isHIDUsb)
                {
                    HIDUSBDriver drv = null;
                    if(mDrivernameToHIDUSBDriverMap.TryGetValue(driverName, out drv))
                    {
                        long currentTimeStamp = drv.DateTimeModified;
                        long currentSize = drv.FileSize;
                        FileInfo fileInfo = new FileInfo(driverFullName);
                        long newTimestamp = Utility.ConvertDateTimeToCTime(fileInfo.LastWriteTime);
                        if (fileInfo.Length != currentSize || newTimestamp != currentTimeStamp)
                            doAdd = true;                        
                    }
                    else
                        doAdd = true;
                }
                else if(isHIDSerial)
                {
                    HIDSerialDriver drv = null;
                    if(mDrivernameToHIDSerialDriverMap.TryGetValue(driverName, out drv))
                    {
                        long currentTimeStamp = drv.DateTimeModified;
                        long currentSize = drv.FileSize;
                        FileInfo fileInfo = new FileInfo(driverFullName);
                        long newTimestamp = Utility.ConvertDateTimeToCTime(fileInfo.LastWriteTime);
                        if (fileInfo.Length != currentSize || newTimestamp != currentTimeStamp)
                            doAdd = true;
                    }
                    else
                        doAdd = true;
                }
                else if(isIR)
                {
                    IRDriver drv = null;
                    if(mDrivernameToIrDriverMap.TryGetValue(driverName, out drv))
                    {
                        long currentTimeStamp = drv.DateTimeModified;
                        long currentSize = drv.FileSize;
                        FileInfo fileInfo = new FileInfo(driverFullName);
                        long newTimestamp = Utility.ConvertDateTimeToCTime(fileInfo.LastWriteTime);
                        if (fileInfo.Length != currentSize || newTimestamp != currentTimeStamp)
                            doAdd = true;
                    }
                    else
                        doAdd = true;
                }
                else if (isPkg)
                {
                    FileInfo fileInfo = new FileInfo(driverFullName);
                    long newTimestamp = Utility.ConvertDateTimeToCTime(fileInfo.LastWriteTime);
                    if (mPkgTimeStamp != newTimestamp)
                    {
                        // The new timestamp is stored in memory and in the application settings,
                        // and Save writes it out so the value is kept across runs.
                        mPkgTimeStamp = newTimestamp;
                        Settings.Default.last_pkg_ts = mPkgTimeStamp;
                        Settings.Default.Save();
                        doAdd = true;
                    }
                }

                // Goes through the FileSystemEventArgs overload, so the path is filtered by
                // extension once more before it is queued.
                if(doAdd)
                    AddDriverEventFunction(args);
            }

        }

        /// <summary>
        /// The extension test uses Contains on the lowercased full path, so a match anywhere in the
        /// path counts, not only at the end. For example "d:\drv\a.pkn.old" passes. The ".pknp" and
        /// ".pkep" tests are already covered by ".pkn" and ".pke".
        /// </summary>
        private void AddDriverEventFunction(FileSystemEventArgs s)
        {
            string ext = s.FullPath;
            ext = ext.ToLower();
            if(ext.Contains(".pkg") || ext.Contains(".pkn") 
                || ext.Contains(".pknp") || ext.Contains(".eir")
                || ext.Contains(".pke") || ext.Contains(".pkep")
                || ext.Contains(".pku") || ext.Contains(".pks"))
            {
                // The mutex keeps the Contains check and the Enqueue from interleaving with other
                // threads. A path already waiting in the queue is not added again, so bursts of
                // events for one file leave a single entry.
                AddDriverQueueMutex.WaitOne();
                if(!AddDriverQueue.Contains(s.FullPath))
                    AddDriverQueue.Enqueue(s.FullPath);
                AddDriverQueueMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Queues the path with no extension filter; the caller must already have classified the
        /// file.
        /// </summary>
        private void AddDriverEventFunction(string s)
        {
            AddDriverQueueMutex.WaitOne();
            if(!AddDriverQueue.Contains(s))
                AddDriverQueue.Enqueue(s);
            AddDriverQueueMutex.ReleaseMutex();
        }

        /// <summary>
        /// Queues e.FullPath for removal, skipping it if that exact path is already waiting. The
        /// match is an ordinal string comparison, so paths that differ only in case are queued
        /// separately.
        /// </summary>
        private void RemoveDriverEventFunction(FileSystemEventArgs s)
        {
            RemoveDriverQueueMutex.WaitOne();
            if(!RemoveDriverQueue.Contains(s.FullPath))
                RemoveDriverQueue.Enqueue(s.FullPath);
            RemoveDriverQueueMutex.ReleaseMutex();
        }

        /// <summary>
        /// String overload used for the old path of a rename; otherwise the same deduplicated
        /// enqueue under RemoveDriverQueueMutex.
        /// </summary>
        private void RemoveDriverEventFunction(string s)
        {
            RemoveDriverQueueMutex.WaitOne();
            if(!RemoveDriverQueue.Contains(s))
                RemoveDriverQueue.Enqueue(s);
            RemoveDriverQueueMutex.ReleaseMutex();
        }


        

        /// <summary>
        /// Event handler for the RefreshDriverCatalog event.
        /// </summary>
        public delegate void RefreshDriverCatalogEventHandler(object sender, EventArgs e);
    }
}
