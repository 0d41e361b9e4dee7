/*
 * Removes drivers from the catalog's per-type lists and lookup maps. It also copies a driver's
 * file, either from the search directory or out of the LanterexMain.pkg package, to a destination
 * folder or to an in-memory stream. The removal methods and most Get*Driver lookups hold lockThis
 * and raise a status notification through OnNotified before touching shared state. Removing a
 * driver clears that type's whole model list and model maps but deletes only the one name key from
 * the name-to-driver map. The public copy entry points pick a driver type from the file extension,
 * resolve the driver through a Get*Driver lookup, then branch on DriverLocation: local-directory
 * drivers go through File.Copy, and package drivers go through the package helpers, which reopen
 * the package into the shared package field on every call.
 */
#region

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using Lanterex.IO.Compression.Package;

#endregion

namespace Lanterex.Drivers.Catalog
{

    public partial class DriverCatalog
    {
        #region Methods

        /// <summary>
        /// Removes all drivers that come from the pkg
        /// </summary>
        /// <returns></returns>
        private bool RemoveAllPKGDriver()
        {
            // The whole sweep runs under lockThis, so other locked catalog operations never
            // observe the lists half emptied; the status event is also raised from inside the
            // lock.
            lock (lockThis)
            {
                // Raised before any work and whether or not any package driver exists, so
                // listeners see the attempt even when nothing ends up removed.
                StatusEventArgs args = new StatusEventArgs(DriverCatalogStatus.REMOVE_ALL_PKG_DRIVER, "Remove All PKG Driver");
                this.OnNotified(args);

                // Becomes true on the first removal in any of the four swept lists (serial, MLL,
                // IR, Ethernet); the HID USB and HID Serial lists are not touched by this method.
                bool Changed = false;
                // Count is reread on every pass because RemoveAt shrinks the list while the loop
                // runs.
                for (int i = 0; i < this.listSerialDriver.Count; i++)
                {
                    int driverLocation = this.listSerialDriver[i].DriverLocation;
                    if (driverLocation == (int)DriverFileLocation.DRIVERFILELOCATION_PKG)
                    {
                        string drivername1 = this.listSerialDriver[i].DriverFileName;
                        this.listSerialDriver.RemoveAt(i);
                        this.dataTracerForm.ShowTraceData(" Remove serial driver from LanterexMain package: " + drivername1, "RemoveAllPKGDriver", LogLevel.Debug);
                        // Stepping i back after RemoveAt makes the next pass look at the element
                        // that slid into slot i. With [pkg A, pkg B, local C], removing A at i=0
                        // shifts B to 0, and i-- followed by i++ revisits 0, so B is removed too
                        // and C is then kept.
                        i--;
                        // The model list and the three model maps are cleared whole, not just the
                        // removed driver's entries, so they hold nothing for this type until
                        // rebuilt; the Count checks only skip clearing collections that are
                        // already empty.
                        if (this.listSerialModel.Count > 0)
                            this.listSerialModel.Clear();

                        if (this.mDevTypeToSerialModelsMap.Count > 0)
                            this.mDevTypeToSerialModelsMap.Clear();

                        if (this.mManfIdToSerialModelsMap.Count > 0)
                            this.mManfIdToSerialModelsMap.Clear();

                        if (this.mManfAndTypeSerialModelMapMap.Count > 0)
                            this.mManfAndTypeSerialModelMapMap.Clear();

                        // Only the removed driver's key leaves the name map, taken from
                        // DriverFileName as stored in the list; other serial drivers stay
                        // resolvable by name.
                        if (this.mDrivernameToSerialDriverMap.Count > 0)
                            this.mDrivernameToSerialDriverMap.Remove(drivername1);

                        Changed = true;
                    }
                }

                // MLL drivers from the package get the same step-back removal and cache clearing;
                // Changed is only ever raised to true here, so a removal found in an earlier loop
                // is kept.
                for (int i = 0; i < this.listMLLDriver.Count; i++)
                {
                    int driverLocation = this.listMLLDriver[i].DriverLocation;
                    if (driverLocation == (int)DriverFileLocation.DRIVERFILELOCATION_PKG)
                    {
                        string drivername2 = this.listMLLDriver[i].DriverFileName;
                        this.listMLLDriver.RemoveAt(i);
                        this.dataTracerForm.ShowTraceData(" Remove MLL driver from LanterexMain package: " + drivername2, "RemoveAllPKGDriver", LogLevel.Debug);
                        i--;
                        if (this.listMLLModel.Count > 0)
                            this.listMLLModel.Clear();

                        if (this.mDevTypeToMLLModelsMap.Count > 0)
                            this.mDevTypeToMLLModelsMap.Clear();

                        if (this.mManfIdToMLLModelsMap.Count > 0)
                            this.mManfIdToMLLModelsMap.Clear();

                        if (this.mManfAndTypeMLLModelMapMap.Count > 0)
                            this.mManfAndTypeMLLModelMapMap.Clear();

                        if (this.mDrivernameToMLLDriverMap.Count > 0)
                            this.mDrivernameToMLLDriverMap.Remove(drivername2);
                        if (!Changed)
                            Changed = true;
                    }
                }

                // IR drivers from the package, removed with the same step-back and whole-cache
                // clearing as above.
                for (int i = 0; i < this.listIRDriver.Count; i++)
                {
                    int driverLocation = this.listIRDriver[i].DriverLocation;
                    if (driverLocation == (int)DriverFileLocation.DRIVERFILELOCATION_PKG)
                    {
                        string drivername3 = this.listIRDriver[i].DriverFileName;
                        this.listIRDriver.RemoveAt(i);
                        this.dataTracerForm.ShowTraceData(" Remove IR driver from LanterexMain package: " + drivername3, "RemoveAllPKGDriver", LogLevel.Debug);
                        i--;
                        if (this.listIRModel.Count > 0)
                            this.listIRModel.Clear();

                        if (this.mDevTypeToIRModelsMap.Count > 0)
                            this.mDevTypeToIRModelsMap.Clear();

                        if (this.mManfIdToIRModelsMap.Count > 0)
                            this.mManfIdToIRModelsMap.Clear();

                        if (this.mManfAndTypeIRModelMapMap.Count > 0)
                            this.mManfAndTypeIRModelMapMap.Clear();

                        if (this.mDrivernameToIrDriverMap.Count > 0)
                            this.mDrivernameToIrDriverMap.Remove(drivername3);
                        if (!Changed)
                            Changed = true;
                    }
                }

                // Ethernet drivers from the package, handled in the same way.
                for (int i = 0; i < this.listEthernetDriver.Count; i++)
                {
                    int driverLocation = this.listEthernetDriver[i].DriverLocation;
                    if (driverLocation == (int)DriverFileLocation.DRIVERFILELOCATION_PKG)
                    {
                        string drivername4 = this.listEthernetDriver[i].DriverFileName;
                        this.listEthernetDriver.RemoveAt(i);
                        this.dataTracerForm.ShowTraceData(" Remove Ethernet driver from LanterexMain package: " + drivername4, "RemoveAllPKGDriver", LogLevel.Debug);
                        i--;
                        if (this.listEthernetModel.Count > 0)
                            this.listEthernetModel.Clear();

                        if (this.mDevTypeToEthernetModelsMap.Count > 0)
                            this.mDevTypeToEthernetModelsMap.Clear();

                        if (this.mManfIdToEthernetModelsMap.Count > 0)
                            this.mManfIdToEthernetModelsMap.Clear();

                        if (this.mManfAndTypeEthernetModelMapMap.Count > 0)
                            this.mManfAndTypeEthernetModelMapMap.Clear();

                        if (this.mDrivernameToEthernetDriverMap.Count > 0)
                            this.mDrivernameToEthernetDriverMap.Remove(drivername4);
                        if (!Changed)
                            Changed = true;
                    }
                }
                // The package timestamp is reset both in memory and in the persisted settings only
                // when something was removed; Save writes the settings so the zero is stored, not
                // just held in memory.
                if (Changed)
                {
                    this.mPkgTimeStamp = 0;
                    Lanterex.Drivers.Catalog.Properties.Settings.Default.last_pkg_ts = 0;
                    Lanterex.Drivers.Catalog.Properties.Settings.Default.Save();
                }
                // True if at least one driver of the four swept types was removed, false if none
                // were stored with the package location.
                return Changed;
            }
        }

        /// <summary>
        /// Removes the Ethernet driver whose file name matches drivername ignoring case, and drops
        /// the type's cached models. Returns false at once for an empty list without raising a
        /// status event; once the list has entries, a null drivername throws at ToLower.
        /// </summary>
        private bool RemoveEthernetDriver(string drivername)
        {
            // This emptiness check is made before lockThis is taken.
            if (this.listEthernetDriver.Count < 1)
                return false;
            else
            {
                lock (lockThis)
                {
                    StatusEventArgs args = new StatusEventArgs(DriverCatalogStatus.REMOVE_ETHERNET_DRIVER, "Remove Ethernet Driver");
                    this.OnNotified(args);

                    bool Changed = false;

                    // Both sides are lowercased with the current culture before comparing, so
                    // 'ABC.PKN' matches a stored 'abc.pkn'.
                    drivername = drivername.ToLower();
                    for (int i = 0; i < this.listEthernetDriver.Count; i++)
                    {
                        string drivername2 = this.listEthernetDriver[i].DriverFileName;
                        drivername2 = drivername2.ToLower();
                        if (drivername2 == drivername)
                        {
                            this.listEthernetDriver.RemoveAt(i);
                            this.dataTracerForm.ShowTraceData(" Remove ethernet driver: " + drivername, "RemoveEthernetDriver", LogLevel.Debug);
                            i--;
                            // The model list, the three model maps and the model-id-to-driver map
                            // are all cleared whole; the name map loses only the lowercased key.
                            if (this.listEthernetModel.Count > 0)
                                this.listEthernetModel.Clear();

                            if (this.mDevTypeToEthernetModelsMap.Count > 0)
                                this.mDevTypeToEthernetModelsMap.Clear();

                            if (this.mManfIdToEthernetModelsMap.Count > 0)
                                this.mManfIdToEthernetModelsMap.Clear();

                            if (this.mManfAndTypeEthernetModelMapMap.Count > 0)
                                this.mManfAndTypeEthernetModelMapMap.Clear();

                            if (this.mModelIdAndEthernetDriverMap.Count > 0)
                                this.mModelIdAndEthernetDriverMap.Clear();

                            if (this.mDrivernameToEthernetDriverMap.Count > 0)
                                this.mDrivernameToEthernetDriverMap.Remove(drivername);

                            Changed = true;
                            // Only the first match is removed: break ends the loop, so the i--
                            // above has no effect on later passes.
                            break;
                        }
                    }
                    // True only when a matching driver was found and removed; the status event was
                    // raised in either case.
                    return Changed;
                }
            }
        }

        /// <summary>
        /// Removes the selected Serial driver
        /// </summary>
        /// <param name="drivername"></param>
        /// <returns></returns>
        private bool RemoveSerialDriver(string drivername)
        {
            // Same flow as the Ethernet removal: an empty list returns false before locking,
            // otherwise the first case-insensitive name match is removed.
            if (this.listSerialDriver.Count < 1)
                return false;
            else
            {
                lock (lockThis)
                {
                    StatusEventArgs args = new StatusEventArgs(DriverCatalogStatus.REMOVE_SERIAL_DRIVER, "Remove Serial Driver");
                    this.OnNotified(args);

                    bool Changed = false;

                    // Lowercasing drivername here also makes the later name-map Remove use the
                    // lowercased key.
                    drivername = drivername.ToLower();
                    for (int i = 0; i < this.listSerialDriver.Count; i++)
                    {
                        string drivername2 = this.listSerialDriver[i].DriverFileName;
                        drivername2 = drivername2.ToLower();
                        if (drivername2 == drivername)
                        {
                            this.listSerialDriver.RemoveAt(i);
                            this.dataTracerForm.ShowTraceData(" Remove serial driver: " + drivername, "RemoveSerialDriver", LogLevel.Debug);
                            i--;
                            if (this.listSerialModel.Count > 0)
                                this.listSerialModel.Clear();

                            if (this.mDevTypeToSerialModelsMap.Count > 0)
                                this.mDevTypeToSerialModelsMap.Clear();

                            if (this.mManfIdToSerialModelsMap.Count > 0)
                                this.mManfIdToSerialModelsMap.Clear();

                            if (this.mManfAndTypeSerialModelMapMap.Count > 0)
                                this.mManfAndTypeSerialModelMapMap.Clear();

                            // Clearing the model-id map as well drops every model-to-driver
                            // association for serial drivers, not only those of the removed
                            // driver.
                            if (this.mModelIdAndSerialDriverMap.Count > 0)
                                this.mModelIdAndSerialDriverMap.Clear();

                            if (this.mDrivernameToSerialDriverMap.Count > 0)
                                this.mDrivernameToSerialDriverMap.Remove(drivername);

                            Changed = true;
                            break;
                        }
                    }
                    // True when a serial driver with this name was removed.
                    return Changed;
                }
            }
        }

        /// <summary>
        /// Removes the specified USB driver
        /// </summary>
        /// <param name="drivername"></param>
        /// <returns></returns>
        private bool RemoveHIDUSBDriver(string drivername)
        {
            // HID USB removal, with the same early return on an empty list, single-match removal
            // and whole-cache clearing as the other per-type removals.
            if (this.listHIDUSBDriver.Count < 1)
                return false;
            else
            {
                lock (lockThis)
                {
                    StatusEventArgs args = new StatusEventArgs(DriverCatalogStatus.REMOVE_HID_USB_DRIVER, "Remove HID USB Driver");
                    this.OnNotified(args);

                    bool Changed = false;
                    drivername = drivername.ToLower();
                    for (int i = 0; i < this.listHIDUSBDriver.Count; i++)
                    {
                        string drivername2 = this.listHIDUSBDriver[i].DriverFileName;
                        drivername2 = drivername2.ToLower();
                        // A match needs the whole lowercased name to be equal, not just a suffix
                        // as in the package lookups.
                        if (drivername2 == drivername)
                        {
                            this.listHIDUSBDriver.RemoveAt(i);
                            this.dataTracerForm.ShowTraceData(" Remove USB driver: " + drivername, "RemoveHIDUSBDriver", LogLevel.Debug);
                            i--;
                            if (this.listHIDUSBModel.Count > 0)
                                this.listHIDUSBModel.Clear();

                            if (this.mDevTypeToHIDUSBModelsMap.Count > 0)
                                this.mDevTypeToHIDUSBModelsMap.Clear();

                            if (this.mManfIdToHIDUSBModelsMap.Count > 0)
                                this.mManfIdToHIDUSBModelsMap.Clear();

                            if (this.mManfAndTypeHIDUSBModelMapMap.Count > 0)
                                this.mManfAndTypeHIDUSBModelMapMap.Clear();

                            if (this.mModelIdAndHIDUSBDriverMap.Count > 0)
                                this.mModelIdAndHIDUSBDriverMap.Clear();

                            if (this.mDrivernameToHIDUSBDriverMap.Count > 0)
                                this.mDrivernameToHIDUSBDriverMap.Remove(drivername);

                            Changed = true;
                            break;
                        }
                    }
                    // True when a HID USB driver with this name was removed.
                    return Changed;
                }
            }
        }

        /// <summary>
        /// Removes the specified HID Serial driver
        /// </summary>
        /// <param name="drivername"></param>
        /// <returns></returns>
        private bool RemoveHIDSerialDriver(string drivername)
        {
            // HID Serial removal follows the same pattern; an empty list returns false without
            // locking or notifying.
            if (this.listHIDSerialDriver.Count < 1)
                return false;
            else
            {
                lock (lockThis)
                {
                    StatusEventArgs args = new StatusEventArgs(DriverCatalogStatus.REMOVE_HID_SERIAL_DRIVER, "Remove Serial Driver");
                    this.OnNotified(args);

                    bool Changed = false;
                    drivername = drivername.ToLower();
                    for (int i = 0; i < this.listHIDSerialDriver.Count; i++)
                    {
                        string drivername2 = this.listHIDSerialDriver[i].DriverFileName;
                        drivername2 = drivername2.ToLower();
                        // Equality on the full lowercased names; the first hit is removed and the
                        // loop stops.
                        if (drivername2 == drivername)
                        {
                            this.listHIDSerialDriver.RemoveAt(i);
                            this.dataTracerForm.ShowTraceData(" Remove HID Serial driver: " + drivername, "RemoveHIDSerialDriver", LogLevel.Debug);
                            i--;
                            if (this.listHIDSerialModel.Count > 0)
                                this.listHIDSerialModel.Clear();

                            if (this.mDevTypeToHIDSerialModelsMap.Count > 0)
                                this.mDevTypeToHIDSerialModelsMap.Clear();

                            if (this.mManfIdToHIDSerialModelsMap.Count > 0)
                                this.mManfIdToHIDSerialModelsMap.Clear();

                            if (this.mManfAndTypeHIDSerialModelMapMap.Count > 0)
                                this.mManfAndTypeHIDSerialModelMapMap.Clear();

                            if (this.mModelIdAndHIDSerialDriverMap.Count > 0)
                                this.mModelIdAndHIDSerialDriverMap.Clear();

                            if (this.mDrivernameToHIDSerialDriverMap.Count > 0)
                                this.mDrivernameToHIDSerialDriverMap.Remove(drivername);

                            Changed = true;
                            break;
                        }
                    }
                    // True when a HID Serial driver with this name was removed.
                    return Changed;
                }
            }
        }

        /// <summary>
        /// Removes the specified MLL driver
        /// </summary>
        /// <param name="drivername"></param>
        /// <returns></returns>
        private bool RemoveMLLDriver(string drivername)
        {
            // MLL removal: the same early return, first-match removal and clearing of the MLL
            // model caches and model-id map.
            if (this.listMLLDriver.Count < 1)
                return false;
            else
            {
                lock (lockThis)
                {
                    StatusEventArgs args = new StatusEventArgs(DriverCatalogStatus.REMOVE_MLL_DRIVER, "Remove MLL Driver");
                    this.OnNotified(args);

                    bool Changed = false;

                    drivername = drivername.ToLower();
                    for (int i = 0; i < this.listMLLDriver.Count; i++)
                    {
                        string drivername2 = this.listMLLDriver[i].DriverFileName;
                        drivername2 = drivername2.ToLower();
                        if (drivername2 == drivername)
                        {
                            // The list entry is removed before the caches are cleared, all under
                            // lockThis.
                            this.listMLLDriver.RemoveAt(i);
                            this.dataTracerForm.ShowTraceData(" Remove MLL driver: " + drivername, "RemoveMLLDriver", LogLevel.Debug);
                            i--;
                            if (this.listMLLModel.Count > 0)
                                this.listMLLModel.Clear();

                            if (this.mDevTypeToMLLModelsMap.Count > 0)
                                this.mDevTypeToMLLModelsMap.Clear();

                            if (this.mManfIdToMLLModelsMap.Count > 0)
                                this.mManfIdToMLLModelsMap.Clear();

                            if (this.mManfAndTypeMLLModelMapMap.Count > 0)
                                this.mManfAndTypeMLLModelMapMap.Clear();

                            if (this.mModelIdAndMLLDriverMap.Count > 0)
                                this.mModelIdAndMLLDriverMap.Clear();

                            if (this.mDrivernameToMLLDriverMap.Count > 0)
                                this.mDrivernameToMLLDriverMap.Remove(drivername);

                            Changed = true;
                            break;
                        }
                    }
                    // True when an MLL driver with this name was removed.
                    return Changed;
                }
            }
        }

        /// <summary>
        /// _CopyDriverToFile
        /// </summary>
        /// <param name="filePathName"> filePathName</param>
        /// <param name="newFilePathName">newFilePathName</param>
        /// <returns></returns>
        private bool _CopyDriverToFile(string filePathName, string newFilePathName)
        {
            bool flag = true;
            try
            {
                // The two-argument File.Copy never overwrites, so an existing destination file
                // makes it throw and the method return false; a missing source, a missing
                // destination folder or denied access end the same way.
                File.Copy(filePathName, newFilePathName);
            }
            catch (Exception)
            {
                // The exception is discarded without logging; callers only see false.
                flag = false;
            }
            return flag;
        }


        /// <summary>
        /// Extracts the package entry whose name ends with driverName into newFileName and gives
        /// the file the entry's timestamp. Returns false when the package is absent, fails to open,
        /// or holds no matching entry.
        /// </summary>
        private bool CopyDriverFromPackageToFile(string driverName, string newFileName)
        {
            bool flag = false;
            DirectoryInfo info = new DirectoryInfo(this.mSearchDirectory);
            // The package is used only when this search finds exactly one file named
            // LanterexMain.pkg in mSearchDirectory.
            FileInfo[] files = info.GetFiles("LanterexMain.pkg");
            if (files.Length == 1)
            {
                string packageName = this.mSearchDirectory + @"\LanterexMain.pkg";
                // A fresh package object replaces the shared package field on each call, so after
                // this call the field refers to the package opened here.
                this.package = new LzssDriverPackage();
                bool packageOpened = false;
                try
                {
                    // A failure to open is logged and leaves packageOpened false, so no entries are read.
                    packageOpened = this.package.Open(packageName);
                }
                catch (Exception exception)
                {
                    this.dataTracerForm.ShowTraceData(" " + exception.Message, "CopyDriverFromPackageToFile", LogLevel.Error);
                }
                if (packageOpened)
                {
                    LzssDriverPackage.Files archiveFiles = this.package.ArchiveFiles;
                    int count = archiveFiles.Count;
                    // Every entry is checked, not just the first hit; several matching entries
                    // each rewrite newFileName in turn, so the last one in archive order is what
                    // remains.
                    for (int i = 0; i < count; i++)
                    {
                        LzssPackage.PackageFile file = archiveFiles[i];
                        string filename = file.Filename;
                        // Suffix match ignoring case: an entry stored as 'drivers\abc.pke' matches
                        // driverName 'abc.pke', and so would an entry named 'xabc.pke'.
                        bool isMatch = filename.EndsWith(driverName, StringComparison.InvariantCultureIgnoreCase);
                        if (isMatch)
                        {
                            byte[] data = archiveFiles.Extract(i);
                            // File.Create creates or truncates newFileName, and its folder must
                            // already exist; exceptions from Extract, File.Create and the time
                            // setters are not caught in this method and reach the caller.
                            FileStream output = File.Create(newFileName);
                            BinaryWriter writer = new BinaryWriter(output);
                            try
                            {
                                writer.Write(data, 0, data.Length);
                                // flag reflects only the write of the most recent matching entry.
                                flag = true;
                            }
                            catch (Exception)
                            {
                                flag = false;
                            }
                            // Writer and stream are closed before the file times are set, so the
                            // later close cannot overwrite the times.
                            writer.Close();
                            output.Close();
                            // Creation, last-write and last-access times are all set to the
                            // entry's stored timestamp, so the copy carries the package's time
                            // rather than the extraction time.
                            DateTime timestamp = file.Timestamp;
                            File.SetLastAccessTime(newFileName, timestamp);
                            File.SetCreationTime(newFileName, timestamp);
                            File.SetLastWriteTime(newFileName, timestamp);
                        }
                    }
                    // Closed once after all entries have been checked.
                    this.package.Close();
                }
            }
            return flag;
        }

        /// <summary>
        /// Same package lookup and suffix match as the file variant, but returns the extracted
        /// bytes wrapped in a MemoryStream, or null when the package is absent, fails to open, or
        /// has no matching entry.
        /// </summary>
        private Stream CopyDriverFromPackageToStream(string driverName)
        {
            Stream driverStream = null;
            DirectoryInfo info = new DirectoryInfo(this.mSearchDirectory);
            FileInfo[] files = info.GetFiles("LanterexMain.pkg");
            if (files.Length == 1)
            {
                string packageName = this.mSearchDirectory + @"\LanterexMain.pkg";
                this.package = new LzssDriverPackage();
                bool packageOpened = false;
                try
                {
                    // Open failures are logged below and leave packageOpened false, so null is
                    // returned.
                    packageOpened = this.package.Open(packageName);
                }
                catch (Exception exception)
                {
                    this.dataTracerForm.ShowTraceData(" " + exception.Message, "CopyDriverFromPackageToStream", LogLevel.Error);
                }
                if (packageOpened)
                {
                    LzssDriverPackage.Files archiveFiles = this.package.ArchiveFiles;
                    int count = archiveFiles.Count;
                    for (int i = 0; i < count; i++)
                    {
                        LzssPackage.PackageFile file = archiveFiles[i];
                        string filename = file.Filename;
                        bool isMatch = filename.EndsWith(driverName, StringComparison.InvariantCultureIgnoreCase);
                        if (isMatch)
                        {
                            // If several entries match, each replaces driverStream and the last
                            // one is returned.
                            byte[] buffer = archiveFiles.Extract(i);

                            try
                            {
                                // A MemoryStream over the array starts at position 0, cannot grow,
                                // and does not depend on the package, so it stays usable after
                                // Close below; disposing it falls to the caller.
                                driverStream = new MemoryStream(buffer);
                            }
                            catch (Exception ex)
                            {
                                // A failure here, such as a null buffer, is logged and leaves
                                // driverStream as it was before this entry.
                                this.dataTracerForm.ShowTraceData(ex.Message, "CopyDriverFromPackageToStream", LogLevel.Error);
                            }
                        }
                    }
                    this.package.Close();
                }
            }
            return driverStream;
        }

        /// <summary>
        /// Copies a catalogued driver into destinationPath under the driver's own DriverFileName,
        /// choosing the source by type and location; returns true only when a copy was written.
        /// </summary>
        public bool CopyDriverToFile(string driverName, string destinationPath)
        {
            driverTypes driverType = driverTypes.DRIVERTYPE_ALL;
            bool copied = false;
            // '.pke' and '.pkep' are distinct suffixes, so 'a.pkep' sets only bCompPortDriver;
            // both still map to the serial type, as '.pkn' and '.pknp' both map to Ethernet.
            bool bSerialDriver = driverName.EndsWith(".pke", StringComparison.InvariantCultureIgnoreCase);
            bool bCompPortDriver = driverName.EndsWith(".pkep", StringComparison.InvariantCultureIgnoreCase);
            bool bIRDriver = driverName.EndsWith(".eir", StringComparison.InvariantCultureIgnoreCase);
            bool bEthernetDriver = driverName.EndsWith(".pkn", StringComparison.InvariantCultureIgnoreCase);
            bool bEthernetDriverProgPort = driverName.EndsWith(".pknp", StringComparison.InvariantCultureIgnoreCase);
            bool bUsbDriver = driverName.EndsWith(".pku", StringComparison.InvariantCultureIgnoreCase);
            bool bHidSerialDriver = driverName.EndsWith(".pks", StringComparison.InvariantCultureIgnoreCase);

            // A name with any other extension leaves the type at DRIVERTYPE_ALL, so nothing is
            // copied and the method returns false.
            if (bSerialDriver || bCompPortDriver)
            {
                driverType = driverTypes.DRIVERTYPE_SERIAL;
            }
            else if (bIRDriver)
            {
                driverType = driverTypes.DRIVERTYPE_IR;
            }
            else if (bEthernetDriver || bEthernetDriverProgPort)
            {
                driverType = driverTypes.DRIVERTYPE_ETHERNET;
            }
            else if (bUsbDriver)
            {
                driverType = driverTypes.DRIVERTYPE_HID_USB;
            }
            else if (bHidSerialDriver)
            {
                driverType = driverTypes.DRIVERTYPE_HID_SERIAL;
            }

            if (driverType == driverTypes.DRIVERTYPE_SERIAL)
            {
                SerialDriver serialDriver = null;
                // The lookup also loads the driver's details if they were not loaded yet; an
                // unknown name returns false before any file work.
                if (!this.GetSerialDriver(driverName, ref serialDriver))
                    return false;

                if (serialDriver.DriverLocation == (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR)
                {
                    // Local-directory drivers are copied from mSearchDirectory using the
                    // catalogued file name, which may differ in case from driverName.
                    string sourcePathName = this.mSearchDirectory + "\\" + serialDriver.DriverFileName;

                    // Trailing backslashes are trimmed so exactly one separator is added:
                    // 'C:\out\' and 'C:\out' both give 'C:\out\abc.pke'.
                    destinationPath = destinationPath.TrimEnd('\\');
                    // 5.0.2 directory must exist
                    Directory.CreateDirectory(destinationPath);
                    string destPathName = destinationPath + "\\" + serialDriver.DriverFileName;

                    // No overwrite: an existing file at destPathName makes this return false.
                    copied = this._CopyDriverToFile(sourcePathName, destPathName);

                }
                else if (serialDriver.DriverLocation == (int)DriverFileLocation.DRIVERFILELOCATION_PKG)
                {

                    // driver is in LanterexMain.pkg
                    destinationPath = destinationPath.TrimEnd('\\');
                    // 5.0.2 directory must exist
                    Directory.CreateDirectory(destinationPath);
                    string destPathName = destinationPath + "\\" + serialDriver.DriverFileName;

                    // Package extraction, unlike File.Copy, truncates and replaces an existing
                    // destination file.
                    copied = this.CopyDriverFromPackageToFile(serialDriver.DriverFileName, destPathName);
                }
            }
            else if (driverType == driverTypes.DRIVERTYPE_IR)
            {
                // IR follows the serial pattern, but destinationPath is not created: with a
                // missing folder a local copy returns false, while package extraction throws from
                // File.Create.
                IRDriver irDriver = null;
                if (!this.GetIrDriver(driverName, ref irDriver))
                    return false;

                if (irDriver.DriverLocation == (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR)
                {
                    string sourcePathName = this.mSearchDirectory + "\\" + irDriver.DriverFileName;

                    destinationPath = destinationPath.TrimEnd('\\');
                    string destPathName = destinationPath + "\\" + irDriver.DriverFileName;

                    copied = this._CopyDriverToFile(sourcePathName, destPathName);

                }
                else if (irDriver.DriverLocation == (int)DriverFileLocation.DRIVERFILELOCATION_PKG)
                {
                    // driver is in LanterexMain.pkg
                    destinationPath = destinationPath.TrimEnd('\\');
                    string destPathName = destinationPath + "\\" + irDriver.DriverFileName;

                    copied = this.CopyDriverFromPackageToFile(irDriver.DriverFileName, destPathName);
                }
            }
            else if (driverType == driverTypes.DRIVERTYPE_ETHERNET)
            {
                // Ethernet uses the same two locations as IR, also without creating
                // destinationPath.
                EthernetDriver ethernetDriver = null;
                if (!this.GetEthernetDriver(driverName, ref ethernetDriver))
                    return false;

                if (ethernetDriver.DriverLocation == (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR)
                {
                    string sourcePathName = this.mSearchDirectory + "\\" + ethernetDriver.DriverFileName;

                    destinationPath = destinationPath.TrimEnd('\\');
                    string destPathName = destinationPath + "\\" + ethernetDriver.DriverFileName;

                    copied = this._CopyDriverToFile(sourcePathName, destPathName);

                }
                else if (ethernetDriver.DriverLocation == (int)DriverFileLocation.DRIVERFILELOCATION_PKG)
                {

                    // driver is in LanterexMain.pkg
                    destinationPath = destinationPath.TrimEnd('\\');
                    string destPathName = destinationPath + "\\" + ethernetDriver.DriverFileName;

                    copied = this.CopyDriverFromPackageToFile(ethernetDriver.DriverFileName, destPathName);
                }
            }
            else if (driverType == driverTypes.DRIVERTYPE_HID_USB)
            {
                // HID USB drivers are copied only from the local directory; any other location
                // leaves copied false.
                HIDUSBDriver usbDriver = null;
                if (!this.GetHIDUSBDriver(driverName, ref usbDriver))
                    return false;

                if (usbDriver.DriverLocation == (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR)
                {
                    string sourcePathName = this.mSearchDirectory + "\\" + usbDriver.DriverFileName;

                    destinationPath = destinationPath.TrimEnd('\\');
                    string destPathName = destinationPath + "\\" + usbDriver.DriverFileName;

                    copied = this._CopyDriverToFile(sourcePathName, destPathName);

                }
            }
            else if (driverType == driverTypes.DRIVERTYPE_HID_SERIAL)
            {
                // HID Serial likewise copies only local-directory drivers.
                HIDSerialDriver usbDriver = null;
                if (!this.GetHIDSerialDriver(driverName, ref usbDriver))
                    return false;

                if (usbDriver.DriverLocation == (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR)
                {
                    string sourcePathName = this.mSearchDirectory + "\\" + usbDriver.DriverFileName;

                    destinationPath = destinationPath.TrimEnd('\\');
                    string destPathName = destinationPath + "\\" + usbDriver.DriverFileName;

                    copied = this._CopyDriverToFile(sourcePathName, destPathName);

                }
            }

            // False for unrecognised extensions, unknown names and locations with no branch above.
            return copied;
        }

        /// <summary>
        /// Returns a stream over a serial, IR or Ethernet driver held in the package; null for any
        /// other extension, an unknown name, or a driver in the local directory.
        /// </summary>
        public Stream CopyDriverToStream(string driverName)
        {
            driverTypes driverType = driverTypes.DRIVERTYPE_ALL;
            Stream driver = null;
            bool bSerialDriver = driverName.EndsWith(".pke", StringComparison.InvariantCultureIgnoreCase);
            bool bCompPortDriver = driverName.EndsWith(".pkep", StringComparison.InvariantCultureIgnoreCase);
            bool bIRDriver = driverName.EndsWith(".eir", StringComparison.InvariantCultureIgnoreCase);
            bool bEthernetDriver = driverName.EndsWith(".pkn", StringComparison.InvariantCultureIgnoreCase);
            bool bEthernetDriverProgPort = driverName.EndsWith(".pknp", StringComparison.InvariantCultureIgnoreCase);

            if (bSerialDriver || bCompPortDriver)
            {
                driverType = driverTypes.DRIVERTYPE_SERIAL;
            }
            else if (bIRDriver)
            {
                driverType = driverTypes.DRIVERTYPE_IR;
            }
            else if (bEthernetDriver || bEthernetDriverProgPort)
            {
                driverType = driverTypes.DRIVERTYPE_ETHERNET;
            }

            // Only package drivers produce a stream; a local-directory driver falls through and
            // null is returned.
            if (driverType == driverTypes.DRIVERTYPE_SERIAL)
            {
                SerialDriver serialDriver = null;
                if (!this.GetSerialDriver(driverName, ref serialDriver))
                    return null;

                if (serialDriver.DriverLocation == (int)DriverFileLocation.DRIVERFILELOCATION_PKG)
                {
                    driver = this.CopyDriverFromPackageToStream(serialDriver.DriverFileName);
                }
            }
            else if (driverType == driverTypes.DRIVERTYPE_IR)
            {
                IRDriver irDriver = null;
                if (!this.GetIrDriver(driverName, ref irDriver))
                    return null;

                if (irDriver.DriverLocation == (int)DriverFileLocation.DRIVERFILELOCATION_PKG)
                {
                    driver = this.CopyDriverFromPackageToStream(irDriver.DriverFileName);
                }
            }
            else if (driverType == driverTypes.DRIVERTYPE_ETHERNET)
            {
                EthernetDriver ethernetDriver = null;
                if (!this.GetEthernetDriver(driverName, ref ethernetDriver))
                    return null;

                if (ethernetDriver.DriverLocation == (int)DriverFileLocation.DRIVERFILELOCATION_PKG)
                {
                    driver = this.CopyDriverFromPackageToStream(ethernetDriver.DriverFileName);
                }
            }
            // Null unless a package entry was found and wrapped.
            return driver;
        }

               
        /// <summary>
        /// Looks up a serial driver by lowercased name and ensures its details are loaded. The ref
        /// argument is reset to null first, so it is null whenever the name is unknown.
        /// </summary>
        private bool GetSerialDriver(string drivername, ref SerialDriver serialDriver)
        {
            lock (lockThis)
            {
                StatusEventArgs args = new StatusEventArgs(DriverCatalogStatus.FETCH_SERIAL_DRIVER, "Fetch Serial Driver");
                this.OnNotified(args);

                bool flag = false;
                serialDriver = null;
                // An empty name skips the lookup, leaving serialDriver null and the result false;
                // a null name throws at Length.
                if (drivername.Length > 0)
                {
                    drivername = drivername.ToLower();
                    this.mDrivernameToSerialDriverMap.TryGetValue(drivername, out serialDriver);
                }
                if (serialDriver != null)
                {
                    flag = true;
                    // A null DriverPdfDataFile marks a driver whose details have not been read
                    // yet; loaded entries are returned as they are.
                    if (serialDriver.DriverPdfDataFile == null)
                    {
                        if (serialDriver.DriverLocation == (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR)
                        {
                            string pathName = this.mSearchDirectory + "\\" + serialDriver.DriverFileName;
                            // Loading reads the loose file from mSearchDirectory; on success the
                            // entry is fetched again from the map, so the caller gets whatever
                            // object the map holds after the load.
                            flag = this.GetLooseSerialDriver(pathName);
                            if (flag)
                            {
                                this.mDrivernameToSerialDriverMap.TryGetValue(drivername, out serialDriver);
                            }
                        }
                        else if (serialDriver.DriverLocation == (int)DriverFileLocation.DRIVERFILELOCATION_PKG)
                        {

                            // Package drivers are completed by the package reader, which receives
                            // serialDriver by ref and may replace it.
                            flag = this.GetSerialDriverFromPackage(serialDriver.DriverFileName, ref serialDriver);
                        }
                    }
                }
                // True when the name was found and either no load was needed or the load
                // succeeded.
                return flag;
            }
        }


        /// <summary>
        /// Returns the DriverLocation code for a serial, IR or Ethernet driver name, or -1 for any
        /// other extension or a name not in the map. Unlike the Get*Driver methods it takes no
        /// lock, raises no status event and loads nothing.
        /// </summary>
        public int GetDriverLocation(string drivername)
        {
            int retVal = -1;
            bool bSerialDriver = drivername.EndsWith(".pke", StringComparison.InvariantCultureIgnoreCase);
            bool bCompPortDriver = drivername.EndsWith(".pkep", StringComparison.InvariantCultureIgnoreCase);
            bool bIRDriver = drivername.EndsWith(".eir", StringComparison.InvariantCultureIgnoreCase);
            bool bEthernetDriver = drivername.EndsWith(".pkn", StringComparison.InvariantCultureIgnoreCase);
            bool bEthernetDriverProgPort = drivername.EndsWith(".pknp", StringComparison.InvariantCultureIgnoreCase);

            if (bSerialDriver || bCompPortDriver)
            {
                SerialDriver serialDriver = null;
                if (drivername.Length > 0)
                {
                    drivername = drivername.ToLower();
                    // The name map is keyed by lowercased names, matching the lowering done just
                    // above.
                    this.mDrivernameToSerialDriverMap.TryGetValue(drivername, out serialDriver);
                    if (serialDriver != null)
                        return serialDriver.DriverLocation;
                }
            }
            else if (bIRDriver)
            {
                IRDriver irDriver = null;
                if (drivername.Length > 0)
                {
                    drivername = drivername.ToLower();
                    this.mDrivernameToIrDriverMap.TryGetValue(drivername, out irDriver);
                    if (irDriver != null)
                        return irDriver.DriverLocation;
                }
            }
            else if (bEthernetDriver || bEthernetDriverProgPort)
            {
                EthernetDriver ethernetDriver = null;
                if (drivername.Length > 0)
                {
                    drivername = drivername.ToLower();
                    this.mDrivernameToEthernetDriverMap.TryGetValue(drivername, out ethernetDriver);
                    if (ethernetDriver != null)
                        return ethernetDriver.DriverLocation;
                }
            }
            return retVal;

        }

        /// <summary>
        /// MLL counterpart of GetSerialDriver; here a null commands field marks a driver whose
        /// details still need loading.
        /// </summary>
        private bool GetMLLDriver(string drivername, ref MLLDriver mllDriver)
        {

            lock (lockThis)
            {
                StatusEventArgs args = new StatusEventArgs(DriverCatalogStatus.FETCH_MLL_DRIVER, "Fetch MLL Driver");
                this.OnNotified(args);

                bool flag = false;
                mllDriver = null;
                if (drivername.Length > 0)
                {
                    drivername = drivername.ToLower();
                    this.mDrivernameToMLLDriverMap.TryGetValue(drivername, out mllDriver);
                }
                if (mllDriver != null)
                {
                    flag = true;
                    if (mllDriver.commands == null)
                    {
                        if((int)mllDriver.DriverLocation == (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR)
                        {
                            string pathName = this.mSearchDirectory + "\\" + mllDriver.DriverFileName;
                            // On success the entry is reread from the map, as in the serial
                            // lookup.
                            flag = this.GetLooseMLLDriver(pathName);
                            if (flag)
                            {
                                this.mDrivernameToMLLDriverMap.TryGetValue(drivername, out mllDriver);
                            }
                        }
                        else if ((int)mllDriver.DriverLocation == (int)DriverFileLocation.DRIVERFILELOCATION_PKG)
                        {


                            // Package MLL drivers are completed by the package reader through the
                            // ref argument.
                            flag = this.GetMLLDriverFromPackage(mllDriver.DriverFileName, ref mllDriver);
                        }
                    }
                }
                return flag;
            }
        }

        /// <summary>
        /// Loads details only for local-directory HID Serial drivers whose HelpAvailable is false;
        /// drivers found at any other location are returned as they are, with true.
        /// </summary>
        private bool GetHIDSerialDriver(string drivername, ref HIDSerialDriver usbDriver)
        {
            lock (lockThis)
            {
                StatusEventArgs args = new StatusEventArgs(DriverCatalogStatus.FETCH_MLL_DRIVER, "Fetch USB Driver");
                this.OnNotified(args);

                bool flag = false;
                usbDriver = null;
                if (drivername.Length > 0)
                {
                    drivername = drivername.ToLower();
                    this.mDrivernameToHIDSerialDriverMap.TryGetValue(drivername, out usbDriver);
                }
                if (usbDriver != null)
                {
                    flag = true;
                    if (!usbDriver.HelpAvailable && usbDriver.DriverLocation == (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR)
                    {
                        string pathName = this.mSearchDirectory + "\\" + usbDriver.DriverFileName;
                        // The loose file is read from mSearchDirectory, then the map entry is
                        // fetched again on success.
                        flag = this.GetLooseHIDSerialDriver(pathName);
                        if (flag)
                        {
                            this.mDrivernameToHIDSerialDriverMap.TryGetValue(drivername, out usbDriver);
                        }
                    }
                }
                return flag;
            }
        }


        /// <summary>
        /// HID USB counterpart of GetHIDSerialDriver; here the name is lowercased before the empty
        /// check, so a null name throws at the first ToLower.
        /// </summary>
        private bool GetHIDUSBDriver(string drivername, ref HIDUSBDriver usbDriver)
        {
            lock (lockThis)
            {
                StatusEventArgs args = new StatusEventArgs(DriverCatalogStatus.FETCH_MLL_DRIVER, "Fetch HID USB Driver");
                this.OnNotified(args);

                bool flag = false;
                usbDriver = null;
                drivername = drivername.ToLower();
                if (drivername.Length > 0)
                {
                    drivername = drivername.ToLower();
                    this.mDrivernameToHIDUSBDriverMap.TryGetValue(drivername, out usbDriver);
                }
                if (usbDriver != null)
                {
                    flag = true;
                    if (!usbDriver.HelpAvailable && usbDriver.DriverLocation == (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR)
                    {
                        string pathName = this.mSearchDirectory + "\\" + usbDriver.DriverFileName;
                        // Loading happens only for local-directory drivers without HelpAvailable;
                        // the refreshed map entry is returned on success.
                        flag = this.GetLooseHIDUSBDriver(pathName);
                        if (flag)
                        {
                            this.mDrivernameToHIDUSBDriverMap.TryGetValue(drivername, out usbDriver);
                        }
                    }
                }
                // True when the name was found and either no load was needed or the load
                // succeeded.
                return flag;
            }
        }

        #endregion
    }
}
