/*
 * Keeps an in-memory catalog of device drivers, grouped into serial, MLL, IR, Ethernet, HID USB
 * and HID serial families, each with its own driver, model, manufacturer and device type lists
 * plus lookup maps. Driver files are routed by lowercased extension: .pke/.pkep, .eir, .pkn/.pknp,
 * .pku and .pks go to family-specific callbacks, and lanterexmain.pkg triggers a full package
 * reload. Adding starts one asynchronous whole-file read per driver and counts pending reads in
 * numberOfDriversLeft under totalLeftMutex, then blocks on waitObject until the count is zero.
 * Removing deletes list entries, saves the loose driver list XML under a named mutex and rebuilds
 * through BuildModelCatalog. Status changes reach MessageReceived subscribers on pool threads
 * through OnNotified.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Linq;

using System.Security.Cryptography;
using System.Windows.Forms;
using System.Threading;
using System.Timers;

using Lanterex.IO.Compression.Package;
using Lanterex.Drivers.Catalog.Data_Objects;
using System.Collections.ObjectModel;


namespace Lanterex.Drivers.Catalog
{
    /// <summary>
    /// Driver Catalog class
    /// </summary>
    [Serializable]
    public partial class DriverCatalog
    {
        #region Package XML Tags
        /// <summary>
        /// Each constant's text equals its identifier; _interface has a leading underscore only
        /// because interface is a C# keyword.
        /// </summary>
        internal const string schema_version = "schema_version";
        internal const string min_library_version = "min_library_version";
        internal const string min_compiler_version = "min_compiler_version";
        internal const string min_gcpro_version = "min_gcpro_version";
        internal const string _interface = "interface";
        internal const string is_userdriver = "is_userdriver";
        #endregion

        #region Auto_build driver Catalog
        #region Catalog members
        #region global members for the DriverCatalog class

        #region Private

        private int mNextModelID;
        public const int DEVICETYPE_OTHER = 31;
        /// <summary>
        /// The bRead*XMLFile flags are cleared before the main package is re-read, and
        /// RemoveDriverFromCatalog sets each one to the opposite of whether that family's removal
        /// succeeded.
        /// </summary>
        private bool bReadSerialXMLFile;
        private bool bReadIrXMLFile;
        private bool bReadEthernetXMLFile;
        private bool bReadGC2MLLXMLFile;
        private System.Timers.Timer delayTimer;
        private Queue<string> RemoveDriverQueue;
        private Queue<string> AddDriverQueue;
        private Mutex AddDriverQueueMutex;
        private Mutex RemoveDriverQueueMutex;
        /// <summary>
        /// Set only while AddDriverToCatalog reloads the main package; a lanterexmain.pkg entry
        /// seen while it is true skips the reload.
        /// </summary>
        private bool bDriverCatalogBusy;
        public bool bLanterexMode;
        #endregion

        #region public members

        /// <summary>
        /// OnNotified calls subscribers asynchronously, and BeginSend unsubscribes any handler that
        /// throws.
        /// </summary>
        public event MessageHandler MessageReceived;
        #endregion

        #region persisted members

        private string mSearchDirectory;
        /// <summary>
        /// These three lists are static, so every DriverCatalog instance reads and replaces the
        /// same manufacturer, model and device type lists.
        /// </summary>
        private static List<Manufacturer> listManufacturer = new List<Manufacturer>();
        private static List<ManufacturerModel> listManufacturerModels = new List<ManufacturerModel>();
        private ls_drvrs badDriverList;
        public static List<DeviceType> listDeviceType = new List<DeviceType>();
        private SerialDriverList listSerialDriver;
        private MLLDriverList listMLLDriver;
        private SerialModelList listSerialModel;
        private MLLModelList listMLLModel;
        private IRDriverList listIRDriver;
        private IRModelList listIRModel;
        private EthernetDriverList listEthernetDriver;
        private EthernetModelList listEthernetModel;
        private List<Manufacturer> listSerialManufacturer;
        private List<Manufacturer> listMLLManufacturer;
        private List<Manufacturer> listIRManufacturer;
        private List<Manufacturer> listEthernetManufacturer;
        private List<DeviceType> listSerialDeviceType;
        private List<DeviceType> listMLLDeviceType;
        private List<DeviceType> listIRDeviceType;
        private List<DeviceType> listEthernetDeviceType;
        private bool m_bAlreadyBuildDriverCatalog;

        private Dictionary<string, DriverFileInfo> mDriverFileInfoMap;
        /// <summary>
        /// Each driver family has the same five indexes: models grouped by an int key for device
        /// type and for manufacturer id, drivers by file name, a two-level model map, and drivers
        /// grouped by model id. RemoveIRDriver clears its family's model-side indexes all together
        /// instead of editing single entries.
        /// </summary>
        private Dictionary<int, Collection<EthernetModel>> mDevTypeToEthernetModelsMap;
        private Dictionary<int, Collection<EthernetModel>> mManfIdToEthernetModelsMap;
        private Dictionary<string, EthernetDriver> mDrivernameToEthernetDriverMap;
        private Dictionary<int, Dictionary<int, Collection<EthernetModel>>> mManfAndTypeEthernetModelMapMap;
        private Dictionary<int, Collection<EthernetDriver>> mModelIdAndEthernetDriverMap;
        private Dictionary<int, Collection<SerialModel>> mDevTypeToSerialModelsMap;
        private Dictionary<int, Collection<SerialModel>> mManfIdToSerialModelsMap;
        private Dictionary<string, SerialDriver> mDrivernameToSerialDriverMap;    //map driver data by the driver name
        /// <summary>
        /// Two-level index whose outer and inner int keys together select one collection of serial
        /// models.
        /// </summary>
        private Dictionary<int, Dictionary<int, Collection<SerialModel>>> mManfAndTypeSerialModelMapMap;
        private Dictionary<int, Collection<SerialDriver>> mModelIdAndSerialDriverMap;
        private Dictionary<int, Collection<MLLModel>> mDevTypeToMLLModelsMap;
        private Dictionary<int, Collection<MLLModel>> mManfIdToMLLModelsMap;
        private Dictionary<string, MLLDriver> mDrivernameToMLLDriverMap;    //map driver data by the driver name
        private Dictionary<int, Dictionary<int, Collection<MLLModel>>> mManfAndTypeMLLModelMapMap;
        private Dictionary<int, Collection<MLLDriver>> mModelIdAndMLLDriverMap;

        private bool bBuildUncompressedDrivers;

        private HIDUSBDriverList listHIDUSBDriver;
        private HIDUSBModelList listHIDUSBModel;
        private List<Manufacturer> listHIDUSBManufacturer;
        private List<DeviceType> listHIDUSBDeviceType;

        private bool bReadHIDUSBXMLFile;

        private Dictionary<int, Collection<HIDUSBModel>> mDevTypeToHIDUSBModelsMap;
        private Dictionary<int, Collection<HIDUSBModel>> mManfIdToHIDUSBModelsMap;
        private Dictionary<string, HIDUSBDriver> mDrivernameToHIDUSBDriverMap;
        private Dictionary<int, Dictionary<int, Collection<HIDUSBModel>>> mManfAndTypeHIDUSBModelMapMap;
        private Dictionary<int, Collection<HIDUSBDriver>> mModelIdAndHIDUSBDriverMap;

        //HID Serial members
        private HIDSerialModelList listHIDSerialModel;
        private HIDSerialDriverList listHIDSerialDriver;
        private List<Manufacturer> listHIDSerialManufacturer;
        private List<DeviceType> listHIDSerialDeviceType;

        private bool bReadHIDSerialXMLFile;

        private Dictionary<int, Collection<HIDSerialModel>> mDevTypeToHIDSerialModelsMap;
        private Dictionary<int, Collection<HIDSerialModel>> mManfIdToHIDSerialModelsMap;
        private Dictionary<string, HIDSerialDriver> mDrivernameToHIDSerialDriverMap;
        private Dictionary<int, Dictionary<int, Collection<HIDSerialModel>>> mManfAndTypeHIDSerialModelMapMap;
        private Dictionary<int, Collection<HIDSerialDriver>> mModelIdAndHIDSerialDriverMap;

        private Dictionary<int, Collection<IRModel>> mDevTypeToIRModelsMap;
        private Dictionary<int, Collection<IRModel>> mManfIdToIRModelsMap;
        private Dictionary<string, IRDriver> mDrivernameToIrDriverMap;
        private Dictionary<int, Dictionary<int, Collection<IRModel>>> mManfAndTypeIRModelMapMap;
        private Dictionary<int, Collection<IRDriver>> mModelIdAndIrDriverMap;
        #endregion

        #region general members used throughout
        /// <summary>
        /// Created with the catalog; ShowDataTracerDialog replaces it when Show fails. The removal
        /// paths send their error and debug traces here through ShowTraceData.
        /// </summary>
        private DataTracerForm dataTracerForm = new DataTracerForm();
        private subscription_manufacturers sub_mfg;
        private Thread DriverFolderMonitorThread;
        private XmlDocument xmlDocLooseDriverList;
        private XmlDocument xmlDocSerialXML;
        private XmlDocument xmlDocPkgXML;
        private object listSerialDriverLock = new object();
        private object listModelLock = new object();
        /// <summary>
        /// Monitor object the add paths wait on while numberOfDriversLeft is above zero; each wait
        /// times out after 100 ms, so the count is rechecked even if no pulse comes.
        /// </summary>
        private object waitObject = new object();
        private Mutex mutexLooseDriverList;
        /// <summary>
        /// Counts asynchronous driver reads that were started but not finished. It is raised before
        /// each BeginRead and lowered again if the read could not start. It is shared, so a caller
        /// waits for reads started by any other add call on this instance as well.
        /// </summary>
        private int numberOfDriversLeft = 0;
        /// <summary>
        /// A boxed int used only as a lock target; the box is created once per instance, so every
        /// lock on this field refers to the same object.
        /// </summary>
        private object totalLeftMutex = 0;
        private LzssDriverPackage package = new LzssDriverPackage();
        private bool driversWereAdded = false;
        private bool driverWereRemoved = false;
        /// <summary>
        /// Removing lanterexmain.pkg resets this to zero and persists that value as last_pkg_ts in
        /// the application settings.
        /// </summary>
        private long mPkgTimeStamp;    //timestamp from the last externalmain.pkg that was added
        #endregion
        #endregion

        #region delegates for Asynchronous calls
        /// <summary>
        /// Lets BeginSend be started through BeginInvoke with both the event arguments and the
        /// single subscriber to call.
        /// </summary>
        public delegate void WrapperDelegate(StatusEventArgs e, MessageHandler messageDelegate);
        #endregion

        #region events
        public void ShowDataTracerDialog()
        {
            // Show is non-modal. On any exception the old form reference is dropped and a new
            // DataTracerForm is stored and shown.
            try
            {
                dataTracerForm.Show();
            }
            catch (Exception) // is the dialog disposed?
            {
                dataTracerForm = new DataTracerForm();
                dataTracerForm.Show();
            }

        }
        /// <summary>
        /// Method for calling delegated methods
        /// </summary>
        /// <param name="e"></param>
        public void OnNotified(StatusEventArgs e)
        {
            MessageHandler messageHandler = null;
            Delegate[] handlers = null;

            // GetInvocationList returns a snapshot array, so handlers added or removed during
            // dispatch, including removals made by BeginSend, do not change this round.
            if (MessageReceived != null)
            {
                try
                {
                    handlers = MessageReceived.GetInvocationList();
                }
                catch (MemberAccessException ex)
                {
                    throw ex;
                }

                if (handlers != null)
                {
                    // The loop that starts handlers runs under a lock on this instance, so
                    // concurrent notifications queue their handlers one batch at a time; the
                    // handlers themselves run later on pool threads, outside the lock.
                    lock (this)
                    {
                        foreach (Delegate del in handlers)
                        {
                            messageHandler = (MessageHandler)del;
                            WrapperDelegate wrapper = new WrapperDelegate(BeginSend);
                            AsyncCallback cb = new AsyncCallback(EndSend);
                            // The wrapper is passed as the async state so EndSend can call
                            // EndInvoke on the same delegate instance. OnNotified returns before
                            // any handler has run, and handlers for one notification can run
                            // concurrently and in any order.
                            wrapper.BeginInvoke(e, messageHandler, cb, wrapper);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs one subscriber on a pool thread. Any exception is swallowed and that subscriber is
        /// removed from MessageReceived, so it is not included in later invocation lists.
        /// </summary>
        private void BeginSend(StatusEventArgs e, MessageHandler messageDelegate)
        {
            try
            {
                messageDelegate(e);
            }
            catch (Exception)
            {
                MessageReceived -= messageDelegate;
            }

        }
        /// <summary>
        /// Completion callback for BeginInvoke; EndInvoke finishes the asynchronous call, and it
        /// has no handler error to rethrow because BeginSend catches every exception.
        /// </summary>
        private void EndSend(IAsyncResult result)
        {
            WrapperDelegate orig = (WrapperDelegate)result.AsyncState;
            orig.EndInvoke(result);
        }

        #endregion





        #region Properties

        /// <summary>
        /// Returns the list of manufacturers 
        /// </summary>
        /// 
        public List<Manufacturer> ListManufacturer
        {
            get
            {
                // Returns a shallow copy: callers can add or remove entries without affecting the
                // catalog, but the Manufacturer objects are shared.
                List<Manufacturer> m_listManufacturer = new List<Manufacturer>(listManufacturer);

                return m_listManufacturer;
            }
            set
            {
                // Replaces the static list for every instance; the caller's list is stored without
                // copying, so later changes to it show in the catalog.
                listManufacturer = value;
            }
        }
        #endregion

        /// <summary>
        /// Incrementally adds drivers to the driver catalog collections
        /// </summary>
        /// <param name="listDriver"></param>
        /// <returns></returns>
        bool AddDriverToCatalog(List<string> listDriver)
        {
            // One completion callback per driver family; the file extension decides which callback
            // gets the read bytes.
            AsyncCallback pkeCallback = new AsyncCallback(AddDriverToStore);
            AsyncCallback eirCallback = new AsyncCallback(AddEIRDriverToStore);
            AsyncCallback pknCallback = new AsyncCallback(AddEthernetDriverToStore);
            AsyncCallback pkuCallback = new AsyncCallback(AddHIDUSBDriverToStore);
            AsyncCallback pksCallback = new AsyncCallback(AddHIDSerialDriverToStore);

            bool bData = false;

            for (int i = 0; i < listDriver.Count; i++)
            {
                // Extension and name are lowercased so .PKE and .pke match alike; for example
                // Drivers\Amp.PKE gives driverExt ".pke" and driverName "amp.pke".
                FileInfo fileInfo = new FileInfo(listDriver[i]);
                string driverExt = fileInfo.Extension;
                string driverName = fileInfo.Name;
                driverName = driverName.ToLower();
                driverExt = driverExt.ToLower();

                if (driverExt == ".pke" || driverExt == ".pkep")
                {
                    // bData becomes true once a driver read is being started.
                    if (!bData)
                    {
                        bData = true;
                    }

                    // The count goes up before the read starts, so the final wait cannot see zero
                    // while this read is still pending.
                    lock (totalLeftMutex)
                    {
                        numberOfDriversLeft++;
                        System.Diagnostics.Debug.WriteLine("+ Add numberOfDriversLeft AddDriverToCatalog: " + numberOfDriversLeft.ToString() + " File: " + driverName);
                    }

                    DriverReadState readState = new DriverReadState();
                    // The buffer holds the whole file and the single BeginRead asks for all of it;
                    // the length is cast to int, so the file must be under 2 GB. TimeStamp is the
                    // last write time converted by Utility.ConvertDateTimeToCTime.
                    readState.mFileBytes = new byte[fileInfo.Length];
                    readState.mFilename = fileInfo.Name;
                    readState.mSize = fileInfo.Length;
                    readState.TimeStamp = Utility.ConvertDateTimeToCTime(fileInfo.LastWriteTime);


                    try
                    {
                        // The file is opened read-only with FileShare.Read so other readers are
                        // not locked out; the stream goes into readState so the callback can reach
                        // it.
                        FileStream streamRead = new FileStream(fileInfo.FullName, FileMode.Open, FileAccess.Read, FileShare.Read);
                        readState.mStream = streamRead;
                        streamRead.BeginRead(readState.mFileBytes, 0, (int)fileInfo.Length, pkeCallback, readState);

                    }
                    catch
                    {
                        // If the file cannot be opened or the read cannot start, the count is
                        // taken back, bData turns false and the loop stops. Files later in the
                        // list are skipped, and reads that already started are still waited for
                        // below.
                        bData = false;
                        lock (totalLeftMutex)
                        {
                            numberOfDriversLeft--;
                            System.Diagnostics.Debug.WriteLine("- Minus numberOfDriversLeft AddDriverToCatalog: " + numberOfDriversLeft.ToString() + "File: " + driverName);
                        }
                        break;
                    }
                }
                // .eir files are handed to AddEIRDriverToStore.
                if (driverExt == ".eir")
                {
                    if (!bData)
                    {
                        bData = true;
                    }

                    lock (totalLeftMutex)
                    {
                        numberOfDriversLeft++;
                        System.Diagnostics.Debug.WriteLine("+ Add numberOfDriversLeft AddDriverToCatalog: " + numberOfDriversLeft.ToString() + " File: " + driverName);
                    }

                    DriverReadState readState = new DriverReadState();
                    readState.mFileBytes = new byte[fileInfo.Length];
                    readState.mFilename = fileInfo.Name;
                    readState.mSize = fileInfo.Length;
                    readState.TimeStamp = Utility.ConvertDateTimeToCTime(fileInfo.LastWriteTime);


                    try
                    {
                        FileStream streamRead = new FileStream(fileInfo.FullName, FileMode.Open, FileAccess.Read, FileShare.Read);
                        readState.mStream = streamRead;
                        streamRead.BeginRead(readState.mFileBytes, 0, (int)fileInfo.Length, eirCallback, readState);
                    }
                    catch
                    {
                        bData = false;
                        lock (totalLeftMutex)
                        {
                            numberOfDriversLeft--;
                            System.Diagnostics.Debug.WriteLine("- Minus numberOfDriversLeft AddDriverToCatalog: " + numberOfDriversLeft.ToString() + "File: " + driverName);
                        }

                        break;
                    }
                }
                else if (driverExt == ".pkn" || driverExt == ".pknp")
                {
                    if (!bData)
                    {
                        bData = true;
                    }

                    lock (totalLeftMutex)
                    {
                        numberOfDriversLeft++;
                        System.Diagnostics.Debug.WriteLine("AddDriverToCatalog PKN, numberOfDriversLeft: " + numberOfDriversLeft.ToString());
                    }

                    DriverReadState readState = new DriverReadState();
                    readState.mFileBytes = new byte[fileInfo.Length];
                    readState.mFilename = fileInfo.Name;
                    readState.mSize = fileInfo.Length;
                    readState.TimeStamp = Utility.ConvertDateTimeToCTime(fileInfo.LastWriteTime);



                    try
                    {
                        FileStream streamRead = new FileStream(fileInfo.FullName, FileMode.Open, FileAccess.Read, FileShare.Read);
                        readState.mStream = streamRead;
                        streamRead.BeginRead(readState.mFileBytes, 0, (int)fileInfo.Length, pknCallback, readState);
                    }
                    catch
                    {
                        bData = false;
                        lock (totalLeftMutex)
                        {
                            numberOfDriversLeft--;
                            System.Diagnostics.Debug.WriteLine("- Minus numberOfDriversLeft AddDriverToCatalog PKN, : " + numberOfDriversLeft.ToString() + "File: " + driverName);
                        }
                        break;
                    }
                }
                else if (driverExt == ".pku")
                {
                    if (!bData)
                    {
                        bData = true;
                    }

                    lock (totalLeftMutex)
                    {
                        numberOfDriversLeft++;
                        System.Diagnostics.Debug.WriteLine("+ Add numberOfDriversLeft PKU AddDriverToCatalog: " + numberOfDriversLeft.ToString());
                    }

                    DriverReadState readState = new DriverReadState();
                    readState.mFileBytes = new byte[fileInfo.Length];
                    readState.mFilename = fileInfo.Name;
                    readState.mSize = fileInfo.Length;
                    readState.TimeStamp = Utility.ConvertDateTimeToCTime(fileInfo.LastWriteTime);

                    try
                    {
                        FileStream streamRead = new FileStream(fileInfo.FullName, FileMode.Open, FileAccess.Read, FileShare.Read);
                        readState.mStream = streamRead;
                        streamRead.BeginRead(readState.mFileBytes, 0, (int)fileInfo.Length, pkuCallback, readState);

                    }
                    catch
                    {
                        bData = false;
                        lock (totalLeftMutex)
                        {
                            numberOfDriversLeft--;
                            System.Diagnostics.Debug.WriteLine("- Minus numberOfDriversLeft AddDriverToCatalog PKU: " + numberOfDriversLeft.ToString());
                        }
                        break;
                    }
                }
                else if (driverExt == ".pks")
                {
                    if (!bData)
                    {
                        bData = true;
                    }

                    lock (totalLeftMutex)
                    {
                        numberOfDriversLeft++;
                        System.Diagnostics.Debug.WriteLine("+ Add numberOfDriversLeft AddDriverToCatalog PKS: " + numberOfDriversLeft.ToString());
                    }

                    DriverReadState readState = new DriverReadState();
                    readState.mFileBytes = new byte[fileInfo.Length];
                    readState.mFilename = fileInfo.Name;
                    readState.mSize = fileInfo.Length;
                    readState.TimeStamp = Utility.ConvertDateTimeToCTime(fileInfo.LastWriteTime);

                    try
                    {
                        FileStream streamRead = new FileStream(fileInfo.FullName, FileMode.Open, FileAccess.Read, FileShare.Read);
                        readState.mStream = streamRead;
                        streamRead.BeginRead(readState.mFileBytes, 0, (int)fileInfo.Length, pksCallback, readState);

                    }
                    catch
                    {
                        bData = false;
                        lock (totalLeftMutex)
                        {
                            numberOfDriversLeft--;
                            System.Diagnostics.Debug.WriteLine("Minus numberOfDriversLeft AddDriverToCatalog PKS: " + numberOfDriversLeft.ToString());
                        }
                        break;
                    }
                }
                else if (driverExt == ".pkg" && driverName == "lanterexmain.pkg")
                {
                    // Only lanterexmain.pkg triggers this branch, and any other .pkg file is
                    // ignored. The reload runs synchronously: it clears four read flags, runs
                    // ReadDriversFromPackage and then BuildModelCatalog, and sends subscribers a
                    // REFRESH notice. This branch does not set bData, so a list that holds only
                    // the main package returns false.
                    if (bDriverCatalogBusy == false)
                    {
                        bDriverCatalogBusy = true;

                        bReadIrXMLFile = false;
                        bReadEthernetXMLFile = false;
                        bReadSerialXMLFile = false;
                        bReadGC2MLLXMLFile = false;
                        ReadDriversFromPackage();
                        BuildModelCatalog();
                        StatusEventArgs se = new StatusEventArgs(DriverCatalogStatus.REFRESH, "Refresh driver catalog");
                        OnNotified(se);
                        bDriverCatalogBusy = false;
                    }
                }
            }

            bool bWait = false;
            // The count is checked under the lock first, so the Monitor wait runs only when a read
            // is outstanding.
            lock (totalLeftMutex)
            {
                if (numberOfDriversLeft > 0)
                {
                    bWait = true;
                }
            }


            if (bWait)
            {
                // Block until an AddDriverToStore-style callback pulses waitObject. Reads were
                // started asynchronously above, so returning earlier would let callers rebuild the
                // catalog before the new drivers are in the lists. The count is checked again at
                // each pulse or every 100 ms, so a pulse sent before the wait began is not missed.
                Monitor.Enter(waitObject);
                while (numberOfDriversLeft > 0)
                    Monitor.Wait(waitObject, 100);
                Monitor.Exit(waitObject);
            }


            // True when at least one driver read was started and none failed to start; one failure
            // makes it false even if earlier reads began.
            return bData;
        }
        #endregion

        /// <summary>
        /// Incrementally removes drivers from the driver catalog collections
        /// </summary>
        /// <param name="listDriver"></param>
        /// <returns></returns>
        bool RemoveDriverFromCatalog(List<string> listDriver)
        {
            // This value is not reset for each file, so a file with an unrecognised extension
            // keeps the previous file's result. The value returned comes from the last file whose
            // extension matched.
            bool driverRetVal = false;

            // Set once the main package has been purged; after that no per-file loose list edits
            // are made, and the method ends on the full-purge path.
            bool driverAndModelsHaveAlreadyBeenPurged = false;
            bool mmp_driversWereRemoved = false;

            for (int i = 0; i < listDriver.Count; i++)
            {
                FileInfo fileInfo = new FileInfo(listDriver[i]);
                string driverExt = fileInfo.Extension;
                string driverName = fileInfo.Name;
                driverName = driverName.ToLower();
                driverExt = driverExt.ToLower();

                if (driverExt == ".pke" || driverExt == ".pkep")
                {
                    // Both the serial and the MLL lists are searched for .pke/.pkep names, and the
                    // result is true if either removal succeeded. Each family's read flag is set
                    // to the opposite of its own result.
                    driverRetVal = RemoveSerialDriver(driverName);
                    bReadSerialXMLFile = !driverRetVal;

                    bool bMLLRetVal = false;
                    bMLLRetVal = RemoveMLLDriver(driverName);
                    bReadGC2MLLXMLFile = !bMLLRetVal;

                    if (driverRetVal == false)
                    {
                        driverRetVal = bMLLRetVal;
                    }
                }
                else if (driverExt == ".pkn" || driverExt == ".pknp")
                {
                    driverRetVal = RemoveEthernetDriver(driverName);
                    bReadEthernetXMLFile = !driverRetVal;

                }
                else if (driverExt == ".pku")
                {
                    driverRetVal = RemoveHIDUSBDriver(driverName);
                    bReadHIDUSBXMLFile = !driverRetVal;
                }
                else if (driverExt == ".pks")
                {
                    driverRetVal = RemoveHIDSerialDriver(driverName);
                    bReadHIDSerialXMLFile = !driverRetVal;
                }
                else if (driverExt == ".eir")
                {
                    driverRetVal = RemoveIRDriver(driverName);
                    bReadIrXMLFile = !driverRetVal;
                }
                else if (driverExt == ".pkg" && driverName == "lanterexmain.pkg")
                {
                    // Removing the main package first resets the persisted package timestamp to
                    // zero and saves the settings, then removes every package driver through
                    // RemoveAllPKGDriver.
                    mPkgTimeStamp = 0;
                    Properties.Settings.Default.last_pkg_ts = mPkgTimeStamp;
                    Properties.Settings.Default.Save();
                    driverRetVal = RemoveAllPKGDriver();
                    driverAndModelsHaveAlreadyBeenPurged = driverRetVal;


                    bReadIrXMLFile = !driverRetVal;
                    bReadEthernetXMLFile = !driverRetVal;
                    bReadSerialXMLFile = !driverRetVal;
                    bReadGC2MLLXMLFile = !driverRetVal;
                }

                // Each successful single removal also deletes the driver's element from the
                // in-memory loose driver list; the file is saved once after the loop rather than
                // once per driver.
                if (driverRetVal == true && driverAndModelsHaveAlreadyBeenPurged == false)
                {
                    mmp_driversWereRemoved |= RemoveDriverElementFromLooseDriverListXMLFile(driverName);
                }
            }

            if (mmp_driversWereRemoved == true && driverAndModelsHaveAlreadyBeenPurged == false)
            {
                // The file path is mSearchDirectory, a backslash and loosedriverlist. That same
                // string names a system-wide mutex, so processes that open the same name take
                // turns writing the file.
                string looseDriverListPath = mSearchDirectory + "\\" + loosedriverlist;

                Mutex mutexLooserDriverList = null;
                try
                {
                    // Opens the named mutex if it exists; otherwise it creates one without taking
                    // ownership and logs the missing handle as an error.
                    mutexLooserDriverList = Mutex.OpenExisting(loosedriverlist);
                }
                catch (WaitHandleCannotBeOpenedException ex)
                {
                    mutexLooserDriverList = new Mutex(false, loosedriverlist);
                    dataTracerForm.ShowTraceData(" " + ex.Message, "RemoveDriverFromCatalog", LogLevel.Error);
                }


                // Utility.WaitForMutex reports whether the mutex was acquired. The save runs
                // either way, and the mutex is released only if it was held, on both the success
                // and the error path.
                bool bMutextHold = Utility.WaitForMutex(mutexLooserDriverList);
                try
                {
                    xmlDocLooseDriverList.Save(looseDriverListPath);

                    if (bMutextHold)
                    {
                        mutexLooserDriverList.ReleaseMutex();
                    }


                }
                catch (Exception ex)
                {
                    dataTracerForm.ShowTraceData(" " + ex.Message, "RemoveDriverFromCatalog", LogLevel.Error);
                    if (bMutextHold)
                    {
                        mutexLooserDriverList.ReleaseMutex();
                    }
                }

                // Rebuilding brings the model collections and indexes in line with the shortened
                // driver lists; this path sends no REFRESH notice.
                BuildModelCatalog();
            }
            else if (driverAndModelsHaveAlreadyBeenPurged == true)
            {
                // After a full package purge, the model-id-to-driver maps for serial, MLL, IR and
                // Ethernet are emptied before rebuilding, and subscribers are told to refresh.
                if (mModelIdAndSerialDriverMap.Count > 0)
                {
                    mModelIdAndSerialDriverMap.Clear();
                }

                if (mModelIdAndMLLDriverMap.Count > 0)
                {
                    mModelIdAndMLLDriverMap.Clear();
                }

                if (mModelIdAndIrDriverMap.Count > 0)
                {
                    mModelIdAndIrDriverMap.Clear();
                }

                if (mModelIdAndEthernetDriverMap.Count > 0)
                {
                    mModelIdAndEthernetDriverMap.Clear();
                }

                BuildModelCatalog();
                StatusEventArgs se = new StatusEventArgs(DriverCatalogStatus.REFRESH, "Refresh driver catalog");
                OnNotified(se);
            }

            // For example, removing amp.eir and then beta.pku returns the result of the beta.pku
            // removal.
            return driverRetVal;
        }


        /// <summary>
        /// Reads one serial driver file into the catalog unless a driver with that name is already
        /// listed. Only the stored DriverFileName is lowercased before comparing, so DriverName
        /// must already be lowercase and in the same form to match. DriverName is also the path
        /// that is opened. FileInfo.Length is read before the check, so the file must exist even
        /// when it is already listed. Returns true only when a read was started.
        /// </summary>
        bool AddSerialDriver(string DriverName)
        {
            DirectoryInfo directoryInfo = new DirectoryInfo(mSearchDirectory);

            FileInfo fileInfo = new FileInfo(DriverName);

            AsyncCallback pkeCallback = new AsyncCallback(AddDriverToStore);
            bool driverFound = false;
            bool bDriverAdded = false;
            DriverReadState readState = new DriverReadState();
            readState.mFileBytes = new byte[fileInfo.Length];
            readState.mFilename = fileInfo.Name;

            // The loop keeps running after a match, because it only needs to know whether any
            // entry matched.
            for (int i = 0; i < listSerialDriver.Count; i++)
            {
                string driverName = listSerialDriver[i].DriverFileName;
                driverName = driverName.ToLower();
                if (driverName == DriverName)
                {
                    driverFound = true;
                }
            }

            // numberOfDriversLeft is raised before reading, so the wait below lasts until the
            // callback has stored the driver.
            if (driverFound == false)
            {
                // BeginRead gets the whole file length, so the callback receives the complete
                // driver in readState.mFileBytes.
                FileStream streamRead = new FileStream(DriverName, FileMode.Open, FileAccess.Read, FileShare.Read);
                readState.mStream = streamRead;
                lock (totalLeftMutex)
                {
                    numberOfDriversLeft++;
                }
                streamRead.BeginRead(readState.mFileBytes, 0, (int)fileInfo.Length, pkeCallback, readState);
                bDriverAdded = true;
            }

            bool bWait = false;
            lock (totalLeftMutex)
            {
                if (numberOfDriversLeft > 0)
                {
                    bWait = true;
                }
            }


            // This waits for every outstanding read on this instance, not only the one started
            // here, because numberOfDriversLeft is shared with the list-based AddDriverToCatalog.
            if (bWait)
            {
                Monitor.Enter(waitObject);
                while (numberOfDriversLeft > 0)
                    Monitor.Wait(waitObject, 100);
                Monitor.Exit(waitObject);
            }

            return bDriverAdded;
        }

        /// <summary>
        /// Same flow as AddSerialDriver, but it checks listIRDriver and uses AddEIRDriverToStore as
        /// the callback. The result is reversed: true means the driver was already listed and no
        /// read started, and false means a read was started and has been waited for.
        /// </summary>
        bool AddIRDriver(string DriverName)
        {
            DirectoryInfo directoryInfo = new DirectoryInfo(mSearchDirectory);

            FileInfo fileInfo = new FileInfo(DriverName);

            AsyncCallback callback = new AsyncCallback(AddEIRDriverToStore);
            bool driverFound = false;
            driverFound = false;
            DriverReadState readState = new DriverReadState();
            readState.mFileBytes = new byte[fileInfo.Length];
            readState.mFilename = fileInfo.Name;

            for (int i = 0; i < listIRDriver.Count; i++)
            {
                string driverName = listIRDriver[i].DriverFileName;
                driverName = driverName.ToLower();

                if (driverName == DriverName)
                {
                    driverFound = true;
                }
            }

            if (driverFound == false)
            {
                FileStream streamRead = new FileStream(DriverName, FileMode.Open, FileAccess.Read, FileShare.Read);
                readState.mStream = streamRead;
                lock (totalLeftMutex)
                {
                    numberOfDriversLeft++;
                }
                streamRead.BeginRead(readState.mFileBytes, 0, (int)fileInfo.Length, callback, readState);
            }

            bool bWait = false;
            lock (totalLeftMutex)
            {
                if (numberOfDriversLeft > 0)
                {
                    bWait = true;
                }
            }

            if (bWait)
            {
                Monitor.Enter(waitObject);
                while (numberOfDriversLeft > 0)
                    Monitor.Wait(waitObject, 100);
                Monitor.Exit(waitObject);
            }

            return driverFound;
        }

        /// <summary>
        /// Dispatches by driver type: serial and IR go to their single-file add methods, while
        /// Ethernet and any other type return false without reading anything.
        /// </summary>
        bool AddDriverToCatalog(driverTypes DriverType, string DriverName)
        {
            bool retValue = false;

            if (DriverType == driverTypes.DRIVERTYPE_SERIAL)
            {
                retValue = AddSerialDriver(DriverName);

            }
            else if (DriverType == driverTypes.DRIVERTYPE_IR)
            {
                retValue = AddIRDriver(DriverName);
            }
            else if (DriverType == driverTypes.DRIVERTYPE_ETHERNET)
            {
                retValue = false;
            }
            return retValue;
        }

        bool RemoveIRDriver(string drivername)
        {
            // An empty IR list returns false at once, without taking the lock or sending a notice.
            if (listIRDriver.Count < 1)
            {
                return false;
            }

            // lockThis makes this removal wait for other code holding the same object. The
            // REMOVE_IR_DRIVER notice is sent before searching, so subscribers get it even when no
            // driver matches.
            lock (lockThis)
            {

                StatusEventArgs se = new StatusEventArgs(DriverCatalogStatus.REMOVE_IR_DRIVER, "Remove IR Driver");
                OnNotified(se);

                bool bRetValue = false;
                drivername = drivername.ToLower();

                for (int i = 0; i < listIRDriver.Count; i++)
                {
                    string name = listIRDriver[i].DriverFileName;
                    name = name.ToLower();
                    // Stored names are lowercased and trailing NUL characters trimmed before
                    // comparing, so "Amp.EIR" padded with NULs matches "amp.eir". The argument is
                    // only lowercased.
                    name = name.TrimEnd('\0');

                    if (name == drivername)
                    {
                        // Only the first matching entry is removed, because the loop breaks right
                        // after it.
                        listIRDriver.RemoveAt(i);
                        dataTracerForm.ShowTraceData(" Remove IR driver: " + drivername, "RemoveIrDriver", LogLevel.Debug);
                        i = i - 1;

                        // Every IR model collection and index is emptied, not just the entries for
                        // this driver. They stay empty until BuildModelCatalog runs, which
                        // RemoveDriverFromCatalog does when the loose list entry is also removed.
                        if (listIRModel.Count > 0)
                        {
                            listIRModel.Clear();
                        }

                        if (mDevTypeToIRModelsMap.Count > 0)
                        {
                            mDevTypeToIRModelsMap.Clear();
                        }

                        if (mManfIdToIRModelsMap.Count > 0)
                        {
                            mManfIdToIRModelsMap.Clear();
                        }

                        if (mManfAndTypeIRModelMapMap.Count > 0)
                        {
                            mManfAndTypeIRModelMapMap.Clear();
                        }

                        if (mModelIdAndIrDriverMap.Count > 0)
                        {
                            mModelIdAndIrDriverMap.Clear();
                        }

                        if (mDrivernameToIrDriverMap.Count > 0)
                        {
                            // Only this driver's entry is removed from the name index; the Count
                            // check just skips the call when the map is empty.
                            mDrivernameToIrDriverMap.Remove(drivername);
                        }

                        bRetValue = true;
                        break;
                    }
                }

                // True only when a matching driver was found and removed.
                return bRetValue;
            }
        }

        #endregion
    }
}
