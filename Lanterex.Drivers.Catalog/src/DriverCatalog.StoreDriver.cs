/*
 * Completes an asynchronous read of one driver file and turns its bytes into catalog entries.
 * Package extensions are opened as a package, and named entries are pulled out: manifest, cache,
 * help and an optional MLL descriptor inside a password-protected ZIP entry. A serial or ethernet
 * driver, plus an MLL driver for serial packages, is then registered in the lists, name maps and
 * manufacturer/device-type lists under listSerialDriverLock. Failures at each step go to
 * AddBadDriver. Each call then lowers numberOfDriversLeft under totalLeftMutex, and a call that
 * finds it at zero pulses waitObject, saves the loose-driver XML under a named mutex and rebuilds
 * the model catalog if drivers were added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Lanterex.Drivers.Catalog.Data_Objects;
using Lanterex.IO.Compression.Archiver;
using Lanterex.IO.Compression.Package;
using System.Threading;
using System.Diagnostics;

#pragma warning disable 1591

namespace Lanterex.Drivers.Catalog
{
    public partial class DriverCatalog
    {
        /// <summary>
        /// Callback for a BeginRead on the stream held in DriverReadState. Callbacks of this kind
        /// can run on thread-pool threads, so the shared lists, maps, counter and MLL unpacking
        /// below are touched only inside locks.
        /// </summary>
        void AddDriverToStore(IAsyncResult asyncResult)
        {
            // AsyncState is the DriverReadState given when the read began. EndRead must be called
            // to finish that read; its byte count is not used, and the data is taken from
            // mFileBytes.
            DriverReadState mDriverState = (DriverReadState)asyncResult.AsyncState;
            mDriverState.mStream.EndRead(asyncResult);
            // allow turns false only when the package will not open. isQueued turns false on any
            // later failure and decides whether the driver is registered or the call goes straight
            // to the countdown.
            bool allow = true;
            bool isQueued = true;

            // The package object is created for every file but opened only for the four package
            // extensions.
            LzssDriverPackage package = new LzssDriverPackage();
            // ms is the package's source stream; it is set to null after the read state is cleaned
            // up.
            MemoryStream ms = null;
            string filename = mDriverState.mFilename;

            // The full path is read now, because the stream is closed and nulled further down;
            // FileInfo uses it later for the registered timestamp and length.
            string fullFilePath = mDriverState.mStream.Name;

            // The extension tests are case-insensitive and exact: "A.PKEP" sets only pkep, because
            // it does not end with ".pke". A .eir file, or any other extension, opens no package
            // and goes straight to the countdown at the end.
            bool pke = filename.EndsWith(".pke", StringComparison.InvariantCultureIgnoreCase);
            bool pkep = filename.EndsWith(".pkep", StringComparison.InvariantCultureIgnoreCase);
            bool eir = filename.EndsWith(".eir", StringComparison.InvariantCultureIgnoreCase);
            bool pkn = filename.EndsWith(".pkn", StringComparison.InvariantCultureIgnoreCase);
            bool pknp = filename.EndsWith(".pknp", StringComparison.InvariantCultureIgnoreCase);

            //
            // prepare package
            //
            bool isMLL = false;
            if( pke||pkep||pkn||pknp )
            {
                try
                {
                    // Opening from a MemoryStream over mFileBytes avoids reading the file again.
                    // Any exception from building the stream or from Open reaches the catch below.
                    ms = new MemoryStream(mDriverState.mFileBytes);
                    package.Open(ms);
                }
                catch (System.Exception err)
                {
                    // A package that will not open is recorded as bad under its lower-cased name,
                    // with the size and timestamp taken from the read state. Its file is let go,
                    // so it can be replaced.
                    allow = false;
                    mDriverState.mStream.Close();

                    // there is a problem
                    dataTracerForm.ShowTraceData(" " + err.Message, "AddDriverToStore", LogLevel.Error);

                    Drvr baddriver = new Drvr();
                    baddriver.nm = filename.ToLower();
                    baddriver.loc = (Int32)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR;
                    baddriver.sz = mDriverState.mSize;
                    baddriver.ts = mDriverState.TimeStamp;
                    this.AddBadDriver(baddriver);
                } // catch
            }

            // The second stage runs only if Open succeeded. A package that failed to open falls
            // through to the countdown with no driver added.
            if ((allow == true) && ( pke||pkep||pkn||pknp ))
            {
                string driverFile = mDriverState.mFilename;
                // Entry names come from the file name up to its first dot: "abc.pke" gives
                // "abc.xml", "abc.sc", "abc.pdf" and "abc.str", and "a.b.pkn" gives "a.xml". The
                // extension checks above guarantee a dot, so nPos is not -1 here.
                Int32 nPos = driverFile.IndexOf('.');
                Boolean bHelpFile = false;

                String xmlFilename = driverFile.Substring(0, nPos) + ".xml";

                // serial .sc file
                string driverCachefilename = driverFile.Substring(0, nPos) + ".sc";

                // GC2APL file
                string gc2aplfilename = filename.Substring(0, nPos) + ".pdf";

                // GC2MLL file
                string gc2mllfilename = filename.Substring(0, nPos) + ".str";

                // A null result from Extract is treated as a missing entry. m stays null unless
                // the MLL descriptor deserializes.
                byte[] mXmlManifestBytes = null;
                byte[] mDriverCacheBytes = null;
                byte[] mGC2MLLBytes = null;
                byte[] mGC2APLBytes = null;
                MLLDriver m = null;

                try
                {
                    // An exception from any Extract skips everything after it, including MLL
                    // processing, and lands in the outer catch, which marks the file bad.
                    mXmlManifestBytes = package.ArchiveFiles.Extract(xmlFilename);
                    mDriverCacheBytes = package.ArchiveFiles.Extract(driverCachefilename);
                    mGC2APLBytes = package.ArchiveFiles.Extract(gc2aplfilename);
                    mGC2MLLBytes = package.ArchiveFiles.Extract(gc2mllfilename);

                    //
                    // process mll file
                    //
                    if (mGC2MLLBytes != null)
                    {
                        // The lock on obj lets only one callback at a time unpack and deserialize
                        // an MLL entry.
                        lock (obj)
                        {
                            String pwd;
                            Lanterex.IO.Compression.ZipArchive zip;

                            // The ZIP password is the same base name used for the entry names, so
                            // "abc.pke" opens its inner archive with the password "abc".
                            pwd = driverFile.Substring(0, nPos);
                            zip = new Lanterex.IO.Compression.ZipArchive();
                            zip.Password = pwd;
                            try
                            {
                                // The ".str" entry is itself a ZIP archive that holds an entry of
                                // the same name; that entry's contents are written into
                                // mstrMllDrvr.
                                MemoryStream mstrFilestream = new MemoryStream(mGC2MLLBytes);
                                MemoryStream mstrMllDrvr = new MemoryStream();

                                try
                                {
                                    zip.OpenArchive(mstrFilestream, false);
                                    zip.ExtractToStream(gc2mllfilename, mstrMllDrvr);
                                }
                                catch (ArchiverException err)
                                {
                                    // When bBuildUncompressedDrivers is set, a ZIP failure falls
                                    // back to treating the raw ".str" bytes as the unzipped
                                    // descriptor. Otherwise the file is recorded as bad and
                                    // isQueued is cleared.
                                    if (bBuildUncompressedDrivers == true)
                                    {
                                        try
                                        {
                                            // A fresh stream over the raw entry bytes replaces the
                                            // output stream that the failed extraction was writing
                                            // to.
                                            mstrMllDrvr = new MemoryStream(mGC2MLLBytes);
                                        }
                                        catch (System.Exception )
                                        {
                                            // there is a problem parsing the pke file
                                            dataTracerForm.ShowTraceData(" " + err.Message, "AddDriverToStore", LogLevel.Error);

                                            Drvr baddriver = new Drvr();
                                            baddriver.nm = filename.ToLower();
                                            baddriver.loc = (Int32)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR;
                                            baddriver.sz = mDriverState.mSize;
                                            baddriver.ts = mDriverState.TimeStamp;
                                            this.AddBadDriver(baddriver);
                                            isQueued = false;
                                        }
                                    }
                                    else
                                    {
                                        // there is a problem parsing the pke file
                                        dataTracerForm.ShowTraceData(" " + err.Message, "AddDriverToStore", LogLevel.Error);

                                        Drvr baddriver = new Drvr();
                                        baddriver.nm = filename.ToLower();
                                        baddriver.loc = (Int32)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR;
                                        baddriver.sz = mDriverState.mSize;
                                        baddriver.ts = mDriverState.TimeStamp;
                                        this.AddBadDriver(baddriver);
                                        isQueued = false;
                                    }
                                }

                                // attempt to deserialize the binary encoded descriptor
                                mstrMllDrvr.Seek(0, SeekOrigin.Begin);
                                // The stream was rewound just above because writing leaves its
                                // position after the data, and the serializer must read from the
                                // start. Success is the only place where m and isMLL are set.
                                try
                                {
                                    Serializer serializer = new Serializer();

                                    // Serializer reads the binary MLL descriptor. Any exception
                                    // here counts the whole package as bad, not just its MLL part.
                                    m = serializer.Deserialize(mstrMllDrvr);

                                    // isMLL only changes the label in the debug trace at the end,
                                    // from PKE to MLL.
                                    isMLL = true;
                                }
                                catch (System.Exception err)
                                {
                                    // there is a problem parsing the gc2mll file
                                    dataTracerForm.ShowTraceData(" " + err.Message, "AddDriverToStore", LogLevel.Error);

                                    // Clearing isQueued here keeps the serial or ethernet driver
                                    // from being registered even when its own entries extracted
                                    // without error.
                                    isQueued = false;
                                    Drvr baddriver = new Drvr();
                                    baddriver.nm = filename.ToLower();
                                    baddriver.loc = (Int32)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR;
                                    baddriver.sz = mDriverState.mSize;
                                    baddriver.ts = mDriverState.TimeStamp;
                                    this.AddBadDriver(baddriver);
                                }
                            }
                            catch (System.Exception err)
                            {
                                // there is a problem parsing the pke file
                                dataTracerForm.ShowTraceData(" " + err.Message, "AddDriverToStore", LogLevel.Error);

                                // Catches anything else thrown inside the MLL block, such as from
                                // building the ZipArchive or the streams.
                                Drvr baddriver = new Drvr();
                                baddriver.nm = filename.ToLower();
                                baddriver.loc = (Int32)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR;
                                baddriver.sz = mDriverState.mSize;
                                baddriver.ts = mDriverState.TimeStamp;
                                this.AddBadDriver(baddriver);
                                isQueued = false;
                            }
                        }
                    }

                    // A help entry only sets bHelpFile here; its bytes are attached to the driver
                    // during registration.
                    if ( mGC2APLBytes != null )
                    {
                        bHelpFile = true;
                    }
                }
                catch (System.Exception err)
                {
                    // Any exception from extraction, or from the MLL block outside its own
                    // catches, ends here: the package is closed and the file is recorded as bad.
                    isQueued = false;

                    // there is a problem, unpack cause an exception somewhere
                    package.Close();

                    Drvr baddriver = new Drvr();
                    baddriver.nm = filename.ToLower();
                    baddriver.loc = (Int32) DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR;
                    baddriver.sz = mDriverState.mSize;
                    baddriver.ts = mDriverState.TimeStamp;
                    this.AddBadDriver( baddriver );

                    dataTracerForm.ShowTraceData(" " + err.Message, "AddDriverToStore", LogLevel.Error);
                } // catch

                // The manifest and cache entries are both required, so a package lacking either is
                // recorded as bad even when nothing threw.
                if ((mXmlManifestBytes == null) || (mDriverCacheBytes == null))
                {
                    isQueued = false;

                    // archive is corrupt
                    package.Close();

                    Drvr baddriver = new Drvr();
                    baddriver.nm = filename.ToLower();
                    baddriver.loc = (Int32)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR;
                    baddriver.sz = mDriverState.mSize;
                    baddriver.ts = mDriverState.TimeStamp;
                    this.AddBadDriver(baddriver);
                }

                // clean up
                mDriverState.mStream.Close();
                // The read buffer and stream are dropped on every path through this stage, so
                // mDriverState holds no file data after the callback returns.
                mDriverState.mFileBytes = null;
                mDriverState.mStream = null;

                // reset package
                ms = null;

                // Only a package that passed every step is registered. The else branch below
                // counts down and returns for the rest.
                if (isQueued == true)
                {
                    package.Close();

                    // The manifest stream feeds the descriptor Load. Registered entries take their
                    // timestamp and size from FileInfo on disk, while bad-driver records use mSize
                    // and TimeStamp from the read state.
                    MemoryStream mstrXmlManifest = new MemoryStream(mXmlManifestBytes);
                    FileInfo fileInfo = new FileInfo(fullFilePath);

                    //
                    // add driver to driver list
                    //
                    if ((pke == true)||(pkep==true))
                    {
                        // sheesh, someone didn't finish their metadata... corrupt driver
                        SerialDriverDescriptor serialDescriptor = new SerialDriverDescriptor();
                        // A Load failure is recorded through AddBadDriver, and execution then
                        // continues into the driver construction below with this descriptor.
                        try
                        {
                            serialDescriptor.Load(mstrXmlManifest);
                        }
                        catch (System.Exception)
                        {
                            // bad xml file
                            Drvr baddriver = new Drvr();
                            baddriver.nm = filename.ToLower();
                            baddriver.loc = (Int32)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR;
                            baddriver.sz = mDriverState.mSize;
                            baddriver.ts = mDriverState.TimeStamp;
                            this.AddBadDriver(baddriver);
                        }

                        // convert descriptor to string
                        string driverCacheString = Utility.ConvertByteArrayToString( mDriverCacheBytes );
                        // mstrXmlManifest is reused. After Load it is replaced by a stream over
                        // the help bytes, or left null when the package has none, and that stream,
                        // not the manifest, is what the constructor receives.
                        mXmlManifestBytes = null;
                        mstrXmlManifest = null;
                        if (mGC2APLBytes != null)
                        {
                            mstrXmlManifest = new MemoryStream(mGC2APLBytes);
                            bHelpFile = true;
                        }

                        // fileTime is converted by Utility from the file's last-write time. The
                        // same value goes into the driver, the MLL driver, the loose-driver XML
                        // entry and DriverFileInfo.
                        Int64 fileTime = -1;
                        fileTime = Utility.ConvertDateTimeToCTime( fileInfo.LastWriteTime );

                        // Both flags are cleared whenever a serial package is registered; the
                        // ethernet path clears only bReadEthernetXMLFile.
                        bReadSerialXMLFile = false;
                        bReadGC2MLLXMLFile = false;

                        // The minor version is fixed at 0, the location is the local directory,
                        // and the empty string argument is passed as is.
                        SerialDriver newSerialDriver = new SerialDriver(driverTypes.DRIVERTYPE_SERIAL,
                                                                        filename,
                                                                        serialDescriptor.DriverVersion,
                                                                        0,
                                                                        (Int32)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR,
                                                                        serialDescriptor.DriverStatus,
                                                                        bHelpFile,
                                                                        "",
                                                                        serialDescriptor,
                                                                        driverCacheString,
                                                                        mstrXmlManifest,
                                                                        fileTime,
                                                                        fileInfo.Length );

                        //
                        // add gc2mll file info
                        //
                        if (m != null)
                        {
                            // The MLL driver takes its version, status, descriptor and help stream
                            // from the serial package. It is given the same help stream object
                            // that was passed to the serial driver constructor.
                            m.DriverType = driverTypes.DRIVERTYPE_MLL;
                            m.DateTimeModified = fileTime;
                            m.DriverFileName = filename;
                            m.DriverVersion = serialDescriptor.DriverVersion;
                            m.DriverStatus = serialDescriptor.DriverStatus;
                            m.DriverLocation = (Int32)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR;
                            m.DriverMinorVersion = 0;
                            m.HelpAvailable = bHelpFile;
                            m.DriverDescriptor = serialDescriptor;
                            m.DriverPdfDataFile = mstrXmlManifest;
                        }

                        // Entering with a ref flag lets the finally release the lock only if it
                        // was taken. The ethernet path uses the same listSerialDriverLock, so
                        // every list and map update in this method goes through that one lock.
                        bool acquired2 = false;
                        try
                        {
                            Monitor.Enter(listSerialDriverLock, ref acquired2);

                            //
                            // log stats (serial, ethernet, mll)
                            //
                            AddDriverElementToLooseDriverListXMLFile( filename, fileTime.ToString( ), fileInfo.Length.ToString( ) );

                            //
                            // add driver object to driver list (serial, ethernet, mll)
                            //
                            SerialDriver y = newSerialDriver;
                            // Contains returns an index, negative when absent, so a driver is
                            // added to the list once. The trace joins model names with ", " and
                            // trims the last two characters: models A and B give "A, B", and no
                            // models gives the zero-count message.
                            if (listSerialDriver.Contains(newSerialDriver) < 0)
                            {
                                listSerialDriver.Add(newSerialDriver);

                                string outDescriptor = "";
                                foreach (Model mdl in newSerialDriver.DriverDescriptor.Models)
                                {
                                    outDescriptor += mdl.ModelName + ", ";
                                }
                                if (outDescriptor.Length == 0)
                                    dataTracerForm.ShowTraceData(" Add Serial Driver: " + newSerialDriver.DriverFileName + " Number of Models: 0", "AddDriverToStore", LogLevel.Debug);
                                else
                                {
                                    outDescriptor = outDescriptor.Remove(outDescriptor.Length - 2);
                                    dataTracerForm.ShowTraceData(" Add Serial Driver: " + newSerialDriver.DriverFileName + " Driver Models: " + outDescriptor, "AddDriverToStore", LogLevel.Debug);
                                }
                            }
                            // The name map is keyed by the lower-cased file name, and the newest
                            // driver wins: an existing entry is removed so that Add finds the key
                            // free. TryGetValue overwrites y with the stored driver, whose name
                            // yields the same key. "Abc.PKE" and "abc.pke" share the key
                            // "abc.pke".
                            if (mDrivernameToSerialDriverMap.TryGetValue(y.DriverFileName.ToLower( ), out y) == true)
                            {
                                mDrivernameToSerialDriverMap.Remove(y.DriverFileName.ToLower( ));
                            }
                            mDrivernameToSerialDriverMap.Add(newSerialDriver.DriverFileName.ToLower( ), newSerialDriver);

                            //
                            // Add Manufacturer/DeviceType mappings/linkage
                            //
                            try
                            {
                                // Each model links its manufacturer and device type in both
                                // directions. A failure part way through is traced, and the driver
                                // stays registered with the links made so far.
                                foreach (SerialModel mdl in serialDescriptor.Models)
                                {
                                    // Both objects are allocated on each pass but are appended
                                    // only when FindItemIndex finds no entry with that id.
                                    Manufacturer newManufacturer = new Manufacturer();
                                    DeviceType newDevicetype = new DeviceType();

                                    // A DeviceTypeId of 0 or less counts as DEVICETYPE_OTHER. For
                                    // manufacturer 7 with device type 0: if manufacturer 7 is
                                    // listed, OTHER is added to it, otherwise a new manufacturer 7
                                    // is appended; then OTHER gets manufacturer 7 the same way.
                                    int nDeviceTypeId = mdl.DeviceTypeId;
                                    // handle any empty device type strings
                                    if ( nDeviceTypeId <= 0 )
                                        nDeviceTypeId = DEVICETYPE_OTHER;
                                    string deviceTypeName = mdl.DeviceTypeName;

                                    Int32 manufacturerId = mdl.ManufacturerId;
                                    string manufacturerName = mdl.ManufacturerName;

                                    //
                                    // search for existing manufacturer entry (id)
                                    //
                                    Int32 index = this.FindItemIndex(listSerialManufacturer, manufacturerId );
                                    if( index >= 0 )
                                    {
                                        listSerialManufacturer[index].AddDevicetypeID( nDeviceTypeId );
                                    }
                                    else
                                    {
                                        newManufacturer.ManufacturerID = manufacturerId;
                                        newManufacturer.ManufacturerName = manufacturerName;
                                        newManufacturer.AddDevicetypeID( nDeviceTypeId );
                                        listSerialManufacturer.Add(newManufacturer);
                                    }

                                    //
                                    // search for existing devicetype entry (id)
                                    //
                                    index = this.FindItemIndex( listSerialDeviceType, nDeviceTypeId );
                                    if( index >= 0 )
                                    {
                                        listSerialDeviceType[index].AddManufacturerID( manufacturerId );
                                    }
                                    else
                                    {
                                        // A new device type takes its name from the current model,
                                        // so later models with the same id but another name leave
                                        // it unchanged; manufacturer names behave the same.
                                        newDevicetype.DeviceTypeID = nDeviceTypeId;
                                        newDevicetype.DeviceTypeName = deviceTypeName;
                                        newDevicetype.AddManufacturerID( manufacturerId );
                                        listSerialDeviceType.Add(newDevicetype);
                                    }
                                }
                            }
                            catch( System.Exception err )
                            {
                                //
                                // continue on, adding driver
                                //
                                dataTracerForm.ShowTraceData(err.Message, "AddDriverToStore", LogLevel.Error);
                            }

                            //
                            // add driver to store
                            //
                            DriverFileInfo thetest = null;
                            // DriverFileInfo is keyed by the on-disk name as cased, not
                            // lower-cased, and the first entry is kept. A later file with the same
                            // name does not replace it, unlike the driver name maps. ModelID is -1
                            // for these entries.
                            DriverFileInfo theinfo = new DriverFileInfo();
                            theinfo.ModelName = fileInfo.Name;
                            theinfo.TimeStamp = fileTime;
                            theinfo.ModelID = -1;
                            theinfo.FileSize = fileInfo.Length;
                            if( this.mDriverFileInfoMap.TryGetValue( fileInfo.Name, out thetest ) == false )
                            {
                                mDriverFileInfoMap.Add( fileInfo.Name, theinfo );
                            }

                            //
                            // secondary lists
                            //
                            MLLDriver localmll;
                            // The MLL driver follows the same once-only list add and newest-wins
                            // name map as the serial driver.
                            if (m != null)
                            {
                                localmll = m;

                                if (listMLLDriver.Contains(m) < 0)
                                {
                                    listMLLDriver.Add(m);
                                    string outDescriptor = "";
                                    foreach (Model mdl in m.DriverDescriptor.Models)
                                    {
                                        outDescriptor += mdl.ModelName + ", ";
                                    }

                                    if (outDescriptor.Length == 0)
                                        dataTracerForm.ShowTraceData(" Add MLL Driver: " + m.DriverFileName + " Number of Models: 0", "AddDriverToStore", LogLevel.Debug);
                                    else
                                    {
                                        outDescriptor = outDescriptor.Remove(outDescriptor.Length - 2);
                                        dataTracerForm.ShowTraceData(" Add MLL Driver: " + m.DriverFileName + " Driver Models: " + outDescriptor, "AddDriverToStore", LogLevel.Debug);
                                    }
                                }

                                // As above, TryGetValue replaces localmll with the stored entry,
                                // and only that entry's name is used, for the removal.
                                if (mDrivernameToMLLDriverMap.TryGetValue(localmll.DriverFileName.ToLower(), out localmll) == true)
                                {
                                    mDrivernameToMLLDriverMap.Remove(localmll.DriverFileName.ToLower());
                                }

                                mDrivernameToMLLDriverMap.Add(m.DriverFileName.ToLower(), m);
                            } // if

                            //
                            // Add Manufacturer/DeviceType mappings/linkage
                            //
                            try
                            {
                                // This loop sits outside the m check, so the MLL manufacturer and
                                // device-type lists receive the serial package's models whether or
                                // not an MLL descriptor was found.
                                foreach( SerialModel mdl in serialDescriptor.Models )
                                {
                                    Manufacturer newManufacturer = new Manufacturer( );
                                    DeviceType newDevicetype = new DeviceType( );

                                    int nDeviceTypeId = mdl.DeviceTypeId;
                                    // handle any empty device type strings
                                    if ( nDeviceTypeId <= 0 )
                                        nDeviceTypeId = DEVICETYPE_OTHER;

                                    string deviceTypeName = mdl.DeviceTypeName;

                                    Int32 manufacturerId = mdl.ManufacturerId;
                                    string manufacturerName = mdl.ManufacturerName;

                                    //
                                    // search for existing manufacturer entry (id)
                                    //
                                    Int32 index = this.FindItemIndex(listMLLManufacturer, manufacturerId);
                                    if (index >= 0)
                                    {
                                        listMLLManufacturer[index].AddDevicetypeID(nDeviceTypeId);
                                    }
                                    else
                                    {
                                        newManufacturer.ManufacturerID = manufacturerId;
                                        newManufacturer.ManufacturerName = manufacturerName;
                                        newManufacturer.AddDevicetypeID( nDeviceTypeId );
                                        listMLLManufacturer.Add(newManufacturer);
                                    }

                                    //
                                    // search for existing devicetype entry (id)
                                    //
                                    index = this.FindItemIndex(listMLLDeviceType, nDeviceTypeId);
                                    if (index >= 0)
                                    {
                                        listMLLDeviceType[index].AddManufacturerID(manufacturerId);
                                    }
                                    else
                                    {
                                        newDevicetype.DeviceTypeID = nDeviceTypeId;
                                        newDevicetype.DeviceTypeName = deviceTypeName;
                                        newDevicetype.AddManufacturerID( manufacturerId );
                                        listMLLDeviceType.Add(newDevicetype);
                                    }
                                }   // foreach
                            }
                            catch( System.Exception err )
                            {
                                //
                                // continue on, adding driver
                                //
                                dataTracerForm.ShowTraceData(err.Message, "AddDriverToStore", LogLevel.Error);
                            }
                        }       //try
                        finally
                        {
                            // The lock is released here even if registration threw, so other
                            // callbacks are not blocked.
                            if (acquired2)
                            {
                                Monitor.Exit(listSerialDriverLock);
                            }
                        }
                    } // if
                    else if ((pkn == true) || (pknp == true))
                    {
                        // Ethernet packages mirror the serial path but build no MLL driver; m, if
                        // it was unpacked, is not used on this branch.
                        EthernetDriverDescriptor ethernetDescriptor = new EthernetDriverDescriptor();

                        try
                        {
                            // As in the serial path, a Load failure is recorded as bad and
                            // construction continues below.
                            ethernetDescriptor.Load(mstrXmlManifest);
                        }
                        catch (System.Exception)
                        {
                            // sheesh, someone didn't finish their metadata... corrupt driver
                            Drvr baddriver = new Drvr();
                            baddriver.nm = filename.ToLower();
                            baddriver.loc = (Int32)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR;
                            baddriver.sz = mDriverState.mSize;
                            baddriver.ts = mDriverState.TimeStamp;
                            this.AddBadDriver(baddriver);
                        }

                        // convert descriptor to string
                        string driverCacheString = Utility.ConvertByteArrayToString(mDriverCacheBytes);
                        // mstrXmlManifest is again switched from the manifest to the help stream,
                        // or to null when there is no help entry.
                        mXmlManifestBytes = null;
                        mstrXmlManifest = null;
                        if (mGC2APLBytes != null)
                        {
                            mstrXmlManifest = new MemoryStream(mGC2APLBytes);
                            bHelpFile = true;
                        }

                        Int64 fileTime = -1;
                        fileTime = Utility.ConvertDateTimeToCTime(fileInfo.LastWriteTime);

                        // Only the ethernet flag is cleared here.
                        bReadEthernetXMLFile = false;

                        EthernetDriver newEthernetDriver = new EthernetDriver(driverTypes.DRIVERTYPE_ETHERNET,
                                                                             filename,
                                                                             ethernetDescriptor.DriverVersion,
                                                                             0,
                                                                             (Int32)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR,
                                                                             ethernetDescriptor.DriverStatus,
                                                                             bHelpFile,
                                                                             "",
                                                                             ethernetDescriptor,
                                                                             driverCacheString,
                                                                             mstrXmlManifest,
                                                                             fileTime,
                                                                             fileInfo.Length);

                        bool acquired3 = false;
                        try
                        {
                            // The ethernet lists and maps are guarded by listSerialDriverLock as
                            // well, the same lock as the serial path.
                            Monitor.Enter(listSerialDriverLock, ref acquired3);

                            //
                            // log stats (serial, ethernet, mll)
                            //
                            AddDriverElementToLooseDriverListXMLFile(filename, fileTime.ToString(), fileInfo.Length.ToString());

                            //
                            // add driver object to driver list (serial, ethernet, mll)
                            //
                            EthernetDriver y = newEthernetDriver;
                            // The same once-only add and trimmed model-name trace as the serial
                            // path, for example "A, B" for two models.
                            if (listEthernetDriver.Contains(newEthernetDriver) < 0)
                            {
                                listEthernetDriver.Add(newEthernetDriver);

                                string outDescriptor = "";
                                foreach (Model mdl in newEthernetDriver.DriverDescriptor.Models)
                                {
                                    outDescriptor += mdl.ModelName + ", ";
                                }

                                if (outDescriptor.Length == 0)
                                    dataTracerForm.ShowTraceData(" Add Ethernet Driver: " + newEthernetDriver.DriverFileName + " Number of Models: 0", "AddDriverToStore", LogLevel.Debug);
                                else
                                {
                                    outDescriptor = outDescriptor.Remove(outDescriptor.Length - 2);
                                    dataTracerForm.ShowTraceData(" Add Ethernet Driver: " + newEthernetDriver.DriverFileName + " Driver Models: " + outDescriptor, "AddDriverToStore", LogLevel.Debug);
                                }
                            }

                            //
                            // update driver string (remove old, add new);
                            //
                            if (mDrivernameToEthernetDriverMap.TryGetValue(y.DriverFileName.ToLower(), out y) == true)
                            {
                                // TryGetValue overwrites y with the stored driver before its name
                                // is used as the key to remove.
                                mDrivernameToEthernetDriverMap.Remove(y.DriverFileName.ToLower());
                            }
                            mDrivernameToEthernetDriverMap.Add(newEthernetDriver.DriverFileName.ToLower(), newEthernetDriver);

                            //
                            // Add Manufacturer/DeviceType mappings/linkage
                            //
                            try
                            {
                                // The links go into the ethernet manufacturer and device-type
                                // lists, with the same OTHER substitution for ids of 0 or less.
                                foreach (EthernetModel mdl in ethernetDescriptor.Models)
                                {
                                    Manufacturer newManufacturer = new Manufacturer();
                                    DeviceType newDevicetype = new DeviceType();

                                    int nDeviceTypeId = mdl.DeviceTypeId;
                                    // handle any empty device type strings
                                    if ( nDeviceTypeId <= 0 )
                                        nDeviceTypeId = DEVICETYPE_OTHER;

                                    string deviceTypeName = mdl.DeviceTypeName;

                                    Int32 manufacturerId = mdl.ManufacturerId;
                                    string manufacturerName = mdl.ManufacturerName;

                                    //
                                    // search for existing manufacturer entry (id)
                                    //
                                    Int32 index = this.FindItemIndex(listEthernetManufacturer, manufacturerId);
                                    if (index >= 0)
                                    {
                                        listEthernetManufacturer[index].AddDevicetypeID(nDeviceTypeId);
                                    }
                                    else
                                    {
                                        newManufacturer.ManufacturerID = manufacturerId;
                                        newManufacturer.ManufacturerName = manufacturerName;
                                        newManufacturer.AddDevicetypeID(nDeviceTypeId);
                                        listEthernetManufacturer.Add(newManufacturer);
                                    }

                                    //
                                    // search for existing devicetype entry (id)
                                    //
                                    index = this.FindItemIndex(listEthernetDeviceType, nDeviceTypeId);
                                    if (index >= 0)
                                    {
                                        listEthernetDeviceType[index].AddManufacturerID(manufacturerId);
                                    }
                                    else
                                    {
                                        newDevicetype.DeviceTypeID = nDeviceTypeId;
                                        newDevicetype.DeviceTypeName = deviceTypeName;
                                        newDevicetype.AddManufacturerID(manufacturerId);
                                        listEthernetDeviceType.Add(newDevicetype);
                                    }
                                }
                            }
                            catch (System.Exception err)
                            {
                                //
                                // continue on, adding driver
                                //
                                dataTracerForm.ShowTraceData(err.Message, "AddDriverToStore", LogLevel.Error);
                            }

                            //
                            // add driver to store
                            //
                            DriverFileInfo thetest = null;
                            DriverFileInfo theinfo = new DriverFileInfo();
                            theinfo.ModelName = fileInfo.Name;
                            theinfo.TimeStamp = fileTime;
                            theinfo.ModelID = -1;
                            theinfo.FileSize = fileInfo.Length;
                            // The first DriverFileInfo recorded for a name is kept, as in the
                            // serial path.
                            if (this.mDriverFileInfoMap.TryGetValue(fileInfo.Name, out thetest) == false)
                            {
                                mDriverFileInfoMap.Add(fileInfo.Name, theinfo);
                            }
                        } // try
                        finally
                        {
                            if( acquired3 )
                            {
                                Monitor.Exit(listSerialDriverLock);
                            }
                        }
                    } // else if
                }
                else
                {
                    // Packages that failed after opening count down here and return, so they skip
                    // the shared tail at the end, which is the only place that sets
                    // bDriverCatalogBusy. Otherwise this block repeats that tail.
                    bool acquired4 = false;
                    try
                    {
                        Monitor.Enter( totalLeftMutex, ref acquired4);
                        // The count is lowered only while positive, so it cannot go negative; the
                        // zero test below then runs its block on any call that finds the count at
                        // zero.
                        if( numberOfDriversLeft > 0 )
                        {
                            numberOfDriversLeft--;
                            // Debug.WriteLine is compiled only into debug builds; this line also
                            // names the file.
                            System.Diagnostics.Debug.WriteLine("- Minus numberOfDriversLeft AddDriverToStore: " + numberOfDriversLeft.ToString() + " File: " + filename);
                        }
                        if( numberOfDriversLeft == 0 )
                        {
                            // Pulse requires the lock on waitObject, so it is entered and exited
                            // around the call. Pulse wakes one thread waiting on waitObject, if
                            // any is waiting.
                            Monitor.Enter( waitObject );
                            Monitor.Pulse( waitObject );
                            Monitor.Exit( waitObject );

                            // The list file sits in mSearchDirectory, joined with a backslash.
                            string driverxmlfilepath = mSearchDirectory + "\\" + loosedriverlist;

                            Mutex mutexPkg = null;
                            Boolean acquiredMutex = false;
                            try
                            {
                                // A named mutex is system-wide, so processes that use the same
                                // name serialize their saves of the list file. OpenExisting throws
                                // WaitHandleCannotBeOpenedException when no mutex has that name,
                                // and one is then created without initial ownership.
                                mutexPkg = Mutex.OpenExisting( loosedriverlist );
                            }
                            catch( System.Threading.WaitHandleCannotBeOpenedException )
                            {
                                mutexPkg = new Mutex( false, loosedriverlist );
                            } // catch
                            // The mutex is released only if WaitForMutex reports that it was
                            // acquired, because ReleaseMutex throws on a mutex the thread does not
                            // own.
                            acquiredMutex = Utility.WaitForMutex(mutexPkg);
                            try
                            {
                                // The save runs while the named mutex is held, if it was acquired.
                                // A failure is traced, and the mutex is released on both outcomes.
                                xmlDocLooseDriverList.Save(driverxmlfilepath);

                                //
                                // release the mutex
                                //
                                if (acquiredMutex)
                                    mutexPkg.ReleaseMutex();
                            }
                            catch (System.Exception err)
                            {
                                dataTracerForm.ShowTraceData(" " + err.Message, "AddDriverToStore", LogLevel.Error);
                                //
                                // release the mutex
                                //
                                if (acquiredMutex)
                                    mutexPkg.ReleaseMutex();
                            } // catch

                            // If driversWereAdded is set, the model catalog is rebuilt, the flag
                            // is reset so a later zero crossing rebuilds only if it is set again,
                            // and a REFRESH status is raised.
                            bDriverCatalogBusy = false;
                            if (driversWereAdded == true)
                            {
                                this.BuildModelCatalog();
                                driversWereAdded = false;
                                StatusEventArgs e = new StatusEventArgs(DriverCatalogStatus.REFRESH, "Refresh driver catalog");
                                // OnNotified runs while totalLeftMutex is still held, so another
                                // callback cannot count down until the handlers return.
                                OnNotified(e);
                            }
                        }
                    } // try (driver mutex)
                    finally
                    {
                        if( acquired4 )
                        {
                            Monitor.Exit( totalLeftMutex );
                        }
                    }
                    // The return keeps this path from reaching the countdown below a second time.
                    return;
                }
            }

            // Reached by non-package files, packages that failed to open and registered packages.
            bool acquired = false;
            try
            {
                Monitor.Enter( totalLeftMutex, ref acquired );
                if( numberOfDriversLeft > 0 )
                {
                    numberOfDriversLeft--;
                    // Here a positive count also marks the catalog busy, until the call that
                    // brings the count to zero clears it.
                    bDriverCatalogBusy = true;
                    string type = "";
                    // The label only feeds the debug line: .eir gives EIR, .pke gives PKE or MLL
                    // depending on isMLL, .pkep gives PKEP, and .pkn or .pknp leave it empty.
                    if (eir == true)
                        type = "EIR";
                    else if (pke == true)
                    {
                        if (isMLL == false)
                            type = "PKE";
                        else
                            type = "MLL";
                    }
                    else if (pkep == true)
                        type = "PKEP";

                    System.Diagnostics.Debug.WriteLine( "- Minus numberOfDriversLeft AddDriverToStore " + type + ": " + numberOfDriversLeft.ToString( ) );
                }
                // At zero the same steps run as in the branch above: pulse the waiter, save the
                // list under the named mutex, and rebuild and notify if drivers were added.
                if( numberOfDriversLeft == 0 )
                {
                    Monitor.Enter( waitObject );
                    Monitor.Pulse( waitObject );
                    Monitor.Exit( waitObject );

                    string driverxmlfilepath = mSearchDirectory + "\\" + loosedriverlist;

                    Mutex mutexPkg = null;
                    Boolean acquiredMutex = false;
                    try
                    {
                        mutexPkg = Mutex.OpenExisting( loosedriverlist );
                    }
                    catch( System.Threading.WaitHandleCannotBeOpenedException )
                    {
                        // As above, the named mutex is created without initial ownership when
                        // OpenExisting finds none.
                        mutexPkg = new Mutex( false, loosedriverlist );
                    } // catch
                    acquiredMutex = Utility.WaitForMutex(mutexPkg);
                    // Unlike the block above, a failed save here is discarded without a trace; the
                    // mutex is still released on both outcomes when it was acquired.
                    try
                    {
                        xmlDocLooseDriverList.Save(driverxmlfilepath);

                        //
                        // release the mutex
                        //
                        if (acquiredMutex)
                            mutexPkg.ReleaseMutex();
                    }
                    catch
                    {
                        //
                        // release the mutex
                        //
                        if (acquiredMutex)
                            mutexPkg.ReleaseMutex();
                    } // catch

                    bDriverCatalogBusy = false;
                    if( driversWereAdded == true )
                    {
                        // The rebuild and the REFRESH notification happen once per zero crossing,
                        // and only when driversWereAdded is set.
                        this.BuildModelCatalog( );
                        driversWereAdded = false;

                        StatusEventArgs e = new StatusEventArgs(DriverCatalogStatus.REFRESH, "Refresh driver catalog");
                        OnNotified(e);
                    }
                } // if
            } // try (driver mutex)
            finally
            {
                // totalLeftMutex is released only if Enter actually took it, so an exception
                // thrown before the lock was taken leaves it untouched.
                if( acquired )
                {
                    Monitor.Exit( totalLeftMutex );
                } // if
            } // finally
        } // function

    } // class driver catalog
} // namespace Lanterex.Drivers.Catalog


#pragma warning restore
