/*
 * Keeps local copies of a driver catalog and a HID driver catalog and turns them into two lookup
 * maps of Model entries; it also offers general HTTP download helpers. Each refresh first fetches
 * a remote timestamp file and compares its <date_timestamp> text with a local stamp file. A
 * changed stamp or a missing catalog triggers downloading the LZSS-compressed catalog, decoding it
 * and saving it. Reads and writes happen under named mutexes that carry the file's name. If the
 * stamp was saved but the catalog was not, the stamp is deleted so a later call retries.
 */
using System;
using System.Net;
using System.IO;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Xml;
using Lanterex.IO.Compression.LZSS;

namespace Lanterex.Drivers.Catalog
{
    /// <summary>
    /// Instances hold the two model maps, which start empty in the constructor and only grow: each
    /// catalog parse adds entries and nothing here removes any.
    /// </summary>
    public class HTTPService
    {
        /// <summary>
        /// Attribute names read from each model element (model name, ids, manufacturer and device
        /// type names) and from each driver element (file name, versions, location and types).
        /// </summary>
        private String m_model_name = "name";
        private String m_model_id = "model_id";
        private String m_mfg_name = "mfg_name";
        private String m_mfg_id = "mfg_id";
        private String m_dev_type_name = "dev_type_name";
        private String m_dev_type_id = "dev_type_id";
        private String m_driver_name = "driver_name";
        private String m_driver_version = "driver_version";
        private String m_driver_minor_version = "driver_minor_version";
        private String m_driver_location = "driver_location";
        private String m_driver_type = "driver_type";
        private String m_supported_driver_type = "supported_driver_type";

        /// <summary>
        /// Outer key is the manufacturer name, inner key the device type name, value the models for
        /// that pair; both catalog parsers fill it.
        /// </summary>
        private Dictionary<String, Dictionary<String, Collection<Model>>>
            mManufacturerToDeviceToModelMapMap;


        /// <summary>
        /// Same Model instances indexed the other way round, device type name first and
        /// manufacturer name second, so each entry appears once in each map.
        /// </summary>
        private Dictionary<String, Dictionary<String, Collection<Model>>>
           mDeviceToManufacturerToModelMapMap;

        /// <summary>
        /// Returns the field itself, not a copy, so entries added by later parses are visible
        /// through the reference a caller already holds.
        /// </summary>
        public Dictionary<String, Dictionary<String, Collection<Model>>> GetDeviceToManufacturerToModelMap()
        {
            return mDeviceToManufacturerToModelMapMap;
        }

        public Dictionary<String, Dictionary<String, Collection<Model>>> GetManufactureToDeviceToModelMap()
        {
            return mManufacturerToDeviceToModelMapMap;
        }

        public HTTPService()
        {
            mManufacturerToDeviceToModelMapMap = new Dictionary<String, Dictionary<String, Collection<Model>>>();
            mDeviceToManufacturerToModelMapMap = new Dictionary<String, Dictionary<String, Collection<Model>>>();
        }

        /// <summary>
        /// Returns true when the catalog should be fetched: the remote timestamp differs from the
        /// one in driverstamp.xml, or no local stamp exists. The downloaded stamp then overwrites
        /// the local one, so a later call with the same remote stamp returns false until
        /// DiscardStamp deletes it.
        /// </summary>
        public bool NeedGetDriverStampXMLFile()
        {
            bool bRes = true;
            // Failures before the mutex step, such as the request itself, leave through the outer
            // catch, which passes the exception on to the caller.
            try
            {
                // Request target is the configured timestamp file; proxy credentials, port and
                // server are all taken from application settings.
                HttpRequestResponse oReq = new HttpRequestResponse("",
                    Properties.Settings.Default.Lanterex_Website_Timestamp_File);
                oReq.HTTP_USER_NAME = Properties.Settings.Default.ProxyUsername;
                oReq.HTTP_USER_PASSWORD = Properties.Settings.Default.ProxyPassword;

                int ProxyPort = Properties.Settings.Default.ProxyPort;

                if (string.IsNullOrEmpty(ProxyPort.ToString()))
                {
                    ProxyPort = 0;
                    Properties.Settings.Default.ProxyPort = ProxyPort;
                    Properties.Settings.Default.Save();
                }

                oReq.PROXY_PORT = ProxyPort;
                oReq.PROXY_SERVER = Properties.Settings.Default.ProxyServer;
                byte[] byResult = oReq.SendRequest();
                String szContent = Utility.ConvertByteArrayToString(byResult);
                String szDateTimeStart = "<date_timestamp>";
                // Worked example: for the content '<date_timestamp>X</date_timestamp>', nStart is
                // 0, the opening tag is 16 characters long and nEnd is 17, so the substring
                // starting at 16 with length 1 is 'X'. An empty timestamp gives nEnd 16 and an
                // empty substring.
                Int32 nStart = szContent.IndexOf(szDateTimeStart);
                Int32 nEnd = szContent.IndexOf("</date_timestamp>");
                // A response without the opening tag, or with the closing tag before the end of
                // the opening one, is treated as nothing to update: the method returns false and
                // leaves the local stamp untouched.
                if (nStart < 0 || nEnd < nStart + szDateTimeStart.Length)
                {
                    return false;
                }
                String szLastTimeStatmp = szContent.Substring(nStart + szDateTimeStart.Length, nEnd - (nStart + szDateTimeStart.Length));
                // The local stamp lives in the driver installation folder, and the mutex below
                // carries the same name, so every reader and writer of this stamp in any process
                // waits on one system object.
                String szDriverXMLFilePath = Utility.GetDriverInstallationFolderPath();
                szDriverXMLFilePath += "\\driverstamp.xml";

                Mutex mutex = null;
                bool bLocked = false;
                try
                {
                    // OpenExisting throws when no mutex of that name exists yet; the catch then
                    // creates one without taking ownership, so both paths leave an unowned handle
                    // for WaitForMutex to acquire.
                    mutex = Mutex.OpenExisting("driverstamp.xml");
                }
                catch (System.Threading.WaitHandleCannotBeOpenedException)
                {
                    //failed to get system wide access, create the mutex and access locally
                    mutex = new Mutex(false, "driverstamp.xml");
                }

                if (mutex == null)
                {
                    return bRes;
                }

                try
                {
                    // bLocked records whether the wait got the mutex; ReleaseMutex is only called
                    // when it is true, since releasing a mutex the thread does not own throws.
                    bLocked = Utility.WaitForMutex(mutex);

                    // With no local stamp bRes stays true, so the first run always asks for the
                    // catalog and saves the stamp.
                    if (File.Exists(szDriverXMLFilePath))
                    {
                        FileStream readingfs = File.OpenRead(szDriverXMLFilePath);
                        Byte[] byConents = new Byte[readingfs.Length];
                        readingfs.Read(byConents, 0, (int)readingfs.Length);
                        String szLocalCacheContent = Utility.ConvertByteArrayToString(byConents);
                        // If the local file lacks the tags, IndexOf returns -1 and Substring
                        // throws; the inner catch then returns true, so the catalog is requested.
                        nStart = szLocalCacheContent.IndexOf(szDateTimeStart);
                        nEnd = szLocalCacheContent.IndexOf("</date_timestamp>");
                        String szLocalCacheLastTimeStamp = szLocalCacheContent.Substring(nStart + szDateTimeStart.Length, nEnd - (nStart + szDateTimeStart.Length));

                        // Equal timestamps mean the cached catalog is current, so the result
                        // becomes false and the stamp file is not rewritten.
                        if (String.Compare(szLocalCacheLastTimeStamp, szLastTimeStatmp) == 0)
                        {
                            bRes = false;
                        }
                        readingfs.Close();
                    }

                    // The raw response bytes, not the extracted timestamp, replace the local
                    // stamp, so the next comparison parses the same tag layout.
                    if (bRes && byResult != null)
                    {
                        FileStream fs = File.Create(szDriverXMLFilePath);
                        fs.Write(byResult, 0, byResult.Length);
                        fs.Close();
                    }

                    if (bLocked)
                    {
                        mutex.ReleaseMutex();
                    }
                }
                catch (System.Exception)
                {
                    // Any file or parsing error releases the lock if it is held and returns the
                    // current result, which is true unless the timestamps had already matched.
                    if (bLocked)
                    {
                        mutex.ReleaseMutex();
                    }
                    return bRes;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bRes;
        }

        /// <summary>
        /// Same procedure as NeedGetDriverStampXMLFile, but for the HID timestamp setting, with
        /// hiddriverstamp.xml as both the local file name and the mutex name.
        /// </summary>
        public bool NeedGetHIDDriverStampXMLFile()
        {
            bool bRes = true;
            try
            {
                HttpRequestResponse oReq = new HttpRequestResponse("",
                    Properties.Settings.Default.Lanterex_Website_HID_Timestamp_File);
                oReq.HTTP_USER_NAME = Properties.Settings.Default.ProxyUsername;
                oReq.HTTP_USER_PASSWORD = Properties.Settings.Default.ProxyPassword;

                int ProxyPort = Properties.Settings.Default.ProxyPort;

                if (string.IsNullOrEmpty(ProxyPort.ToString()))
                {
                    ProxyPort = 0;
                    Properties.Settings.Default.ProxyPort = ProxyPort;
                    Properties.Settings.Default.Save();
                }

                oReq.PROXY_PORT = ProxyPort;
                oReq.PROXY_SERVER = Properties.Settings.Default.ProxyServer;
                byte[] byResult = oReq.SendRequest();
                String szContent = Utility.ConvertByteArrayToString(byResult);
                String szDateTimeStart = "<date_timestamp>";
                Int32 nStart = szContent.IndexOf(szDateTimeStart);
                Int32 nEnd = szContent.IndexOf("</date_timestamp>");
                if (nStart < 0 || nEnd < nStart + szDateTimeStart.Length)
                {
                    return false;
                }
                String szLastTimeStatmp = szContent.Substring(nStart + szDateTimeStart.Length, nEnd - (nStart + szDateTimeStart.Length));
                String szDriverXMLFilePath = Utility.GetDriverInstallationFolderPath();
                // This name must match what DiscardStamp is given, because DiscardStamp uses it
                // for both the file to delete and the mutex it waits on.
                szDriverXMLFilePath += "\\hiddriverstamp.xml";

                Mutex mutex = null;
                bool bLocked = false;

                try
                {
                    mutex = Mutex.OpenExisting("hiddriverstamp.xml");
                }
                catch (System.Threading.WaitHandleCannotBeOpenedException)
                {
                    //failed to get system wide access, create the mutex and access locally
                    mutex = new Mutex(false, "hiddriverstamp.xml");
                }

                if (mutex == null)
                {
                    return bRes;
                }

                try
                {
                    bLocked = Utility.WaitForMutex(mutex);
                    if (File.Exists(szDriverXMLFilePath))
                    {
                        FileStream readingfs = File.OpenRead(szDriverXMLFilePath);
                        Byte[] byConents = new Byte[readingfs.Length];
                        readingfs.Read(byConents, 0, (int)readingfs.Length);
                        String szLocalCacheContent = Utility.ConvertByteArrayToString(byConents);
                        nStart = szLocalCacheContent.IndexOf(szDateTimeStart);
                        nEnd = szLocalCacheContent.IndexOf("</date_timestamp>");
                        String szLocalCacheLastTimeStamp = szLocalCacheContent.Substring(nStart + szDateTimeStart.Length, nEnd - (nStart + szDateTimeStart.Length));

                        if (String.Compare(szLocalCacheLastTimeStamp, szLastTimeStatmp) == 0)
                        {
                            bRes = false;
                        }
                        readingfs.Close();
                    }

                    if (bRes && byResult != null)
                    {
                        FileStream fs = File.Create(szDriverXMLFilePath);
                        fs.Write(byResult, 0, byResult.Length);
                        fs.Close();
                    }

                    if (bLocked)
                    {
                        mutex.ReleaseMutex();
                    }
                }
                catch (System.Exception)
                {
                    if (bLocked)
                    {
                        mutex.ReleaseMutex();
                    }

                    return bRes;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bRes;
        }

        /// <summary>
        /// Refreshes newhiddrivers.xml when its stamp changed or the file is missing, then parses
        /// it into both model maps. The stamp check runs first and already saves the new stamp, so
        /// each path that fails to save the catalog deletes that stamp again.
        /// </summary>
        public void GetNewHIDDriversXMLFile()
        {
            try
            {
                String szDriverXMLFilePath = Utility.GetDriverInstallationFolderPath();
                String szFileName = "newhiddrivers.xml";
                szDriverXMLFilePath = szDriverXMLFilePath + "\\" + szFileName;

                Boolean bNeedToDownFile = true;
                // Runs on every call, so the remote timestamp request happens even when the local
                // catalog is missing and will be downloaded anyway.
                bNeedToDownFile = NeedGetHIDDriverStampXMLFile();

                Boolean bNeedRedownloadFile = true;
                // A missing local catalog forces a download even when the stamps match.
                bNeedRedownloadFile = !(File.Exists(szDriverXMLFilePath));

                Mutex mutex = null;
                bool bLocked = false;

                if (bNeedToDownFile || bNeedRedownloadFile)
                {
                    HttpRequestResponse oReq = new HttpRequestResponse("",
                    Properties.Settings.Default.Lanterex_Website_HID_Catalog_File);
                    oReq.HTTP_USER_NAME = Properties.Settings.Default.ProxyUsername;
                    oReq.HTTP_USER_PASSWORD = Properties.Settings.Default.ProxyPassword;

                    int ProxyPort = Properties.Settings.Default.ProxyPort;

                    if (string.IsNullOrEmpty(ProxyPort.ToString()))
                    {
                        ProxyPort = 0;
                        Properties.Settings.Default.ProxyPort = ProxyPort;
                        Properties.Settings.Default.Save();
                    }

                    oReq.PROXY_PORT = ProxyPort;
                    oReq.PROXY_SERVER = Properties.Settings.Default.ProxyServer;
                    byte[] byResult = oReq.SendRequest();

                    if (byResult != null)
                    {
                        // The catalog arrives LZSS-compressed; a null decode result skips saving,
                        // and the check after this block then discards the stamp.
                        Byte[] bUncompressedData = LzssUtil.Decode(byResult);

                        if (bUncompressedData != null)
                        {
                            //cached, save the driver.xml locally
                            try
                            {
                                mutex = Mutex.OpenExisting(szFileName);
                            }
                            catch (System.Threading.WaitHandleCannotBeOpenedException)
                            {
                                //failed to get system wide access, create the mutex and access locally
                                mutex = new Mutex(false, szFileName);
                            }

                            if (mutex == null)
                            {
                                return;
                            }

                            // save file if locked
                            try
                            {
                                // On success the mutex stays held: mutex is non-null and bLocked
                                // is true, so the read step below does not reacquire it and
                                // releases it after Load. No other process can replace the file
                                // between writing and reading it.
                                bLocked = Utility.WaitForMutex(mutex);
                                // File.Create truncates any existing catalog, so the new file
                                // replaces the old one wholesale rather than merging with it.
                                FileStream fs = File.Create(szDriverXMLFilePath);
                                fs.Write(bUncompressedData, 0, bUncompressedData.Length);
                                fs.Close();
                                
                            }
                            catch (System.Exception)
                            {
                                // A failed write releases the lock and deletes the stamp, so the
                                // next call finds no local stamp and downloads again; this call
                                // returns without parsing.
                                if (bLocked)
                                {
                                    mutex.ReleaseMutex();
                                }
                                DiscardStamp("hiddriverstamp.xml");
                                return;
                            }
                        }
                    }
                }

                // mutex is still null here only when nothing was written: no download was needed,
                // or the response or its decode was null. When the stamp had changed, it is
                // discarded so the update is retried.
                if (bNeedToDownFile && mutex == null)
                {
                    DiscardStamp("hiddriverstamp.xml");
                }

                //read the file to form the model maps
                XmlDocument xDoc = new XmlDocument();
                try
                {
                    // Acquire the file's mutex only if the download branch is not already holding
                    // it.
                    if (mutex == null)
                    {
                        try
                        {
                            mutex = Mutex.OpenExisting(szFileName);
                        }
                        catch (System.Threading.WaitHandleCannotBeOpenedException)
                        {
                            //failed to get system wide access, create the mutex and access locally
                            mutex = new Mutex(false, szFileName);
                        }

                        if (mutex == null)
                        {
                            return;
                        }

                        bLocked = Utility.WaitForMutex(mutex);
                    }
                    // If the file is missing or is not well-formed XML, Load throws; the catch
                    // releases the lock and passes the exception on.
                    xDoc.Load(szDriverXMLFilePath);
                    if (bLocked)
                    {
                        mutex.ReleaseMutex();
                    }
                }
                catch (System.Exception ex)
                {
                    if (bLocked)
                    {
                        mutex.ReleaseMutex();
                    }
                    throw ex;
                }

                // GetElementsByTagName finds model elements at any depth; each driver element
                // inside a model yields its own Model, so a model with three drivers adds three
                // entries.
                XmlNodeList aNode = xDoc.GetElementsByTagName("model");
                foreach (XmlElement modelNodeElement in aNode)
                {
                    String szModelName = modelNodeElement.GetAttribute(m_model_name);
                    String szManufacturerName = modelNodeElement.GetAttribute(m_mfg_name);
                    String szDeviceName = modelNodeElement.GetAttribute(m_dev_type_name);
                    String szDriverType = modelNodeElement.GetAttribute(m_driver_type);

                    String szModelId = modelNodeElement.GetAttribute(m_model_id);
                    // A missing attribute makes GetAttribute return an empty string, so the id
                    // stays -1; a non-numeric value makes Convert.ToInt32 throw, which ends the
                    // parse and propagates to the caller.
                    int nModelId = -1;

                    if (szModelId.Length > 0)
                    {
                        nModelId = Convert.ToInt32(szModelId);
                    }

                    String szManufacturerId = modelNodeElement.GetAttribute(m_mfg_id);
                    int nManufacturerId = -1;
                    if (szManufacturerId.Length > 0)
                    {
                        nManufacturerId = Convert.ToInt32(szManufacturerId);
                    }

                    String szDeviceId = modelNodeElement.GetAttribute(m_dev_type_id);
                    int nDeviceId = -1;

                    if (szDeviceId.Length > 0)
                    {
                        nDeviceId = Convert.ToInt32(szDeviceId);
                    }

                    // A missing or negative device type id becomes DriverCatalog.DEVICETYPE_OTHER;
                    // the device type name, which is the map key, is left as read.
                    if (nDeviceId < 0)
                    {
                        nDeviceId = DriverCatalog.DEVICETYPE_OTHER;
                    }
                    XmlNodeList drivers = modelNodeElement.GetElementsByTagName("driver");
                    foreach (XmlElement driverElement in drivers)
                    {
                        String szDriverFileName = driverElement.GetAttribute(m_driver_name);
                        Int32 nVersion = -1;
                        String szTemp = driverElement.GetAttribute(m_driver_version);

                        if (szTemp.Length > 0)
                        {
                            nVersion = Convert.ToInt32(szTemp);
                        }

                        szTemp = driverElement.GetAttribute(m_driver_minor_version);
                        Int32 nMinorVersion = -1;

                        if (szTemp.Length > 0)
                        {
                            nMinorVersion = Convert.ToInt32(szTemp);
                        }

                        szTemp = driverElement.GetAttribute(m_driver_location);
                        int nDriverLocation = -1;

                        if (szTemp.Length > 0)
                        {
                            nDriverLocation = Convert.ToInt32(szTemp);
                        }

                        // The driver element's driver_type replaces the value read from the model
                        // element, and becomes empty when the driver lacks the attribute.
                        szDriverType = driverElement.GetAttribute(m_driver_type);
                        szTemp = driverElement.GetAttribute(m_supported_driver_type);
                        int nSupportedDriverType = 0;

                        // Convert.ToInt32 throws on an empty or non-numeric string; the empty
                        // catch leaves the supported type at 0 in those cases.
                        try
                        {
                            nSupportedDriverType = Convert.ToInt32(szTemp);
                        }
                        catch 
                        {

                        }

                        // Each driver gets its own Model, carrying the model-level fields plus
                        // this driver's file name, major version and types.
                        Model aModel = new Model();

                        aModel.ModelId = nModelId;
                        aModel.ModelName = szModelName;
                        aModel.ManufacturerId = nManufacturerId;
                        aModel.ManufacturerName = szManufacturerName;
                        aModel.DeviceTypeId = nDeviceId;
                        aModel.DeviceTypeName = szDeviceName;
                        aModel.Version = nVersion;
                        aModel.DriverFileName = szDriverFileName;
                        aModel.DriverTypeName = szDriverType;
                        aModel.SupportedDriverType = nSupportedDriverType;

                        Dictionary<String, Collection<Model>> aDeviceToModelMap;
                        // Inner dictionaries and lists are created the first time a name is seen;
                        // an empty manufacturer or device name is a valid key of its own.
                        if (!mManufacturerToDeviceToModelMapMap.TryGetValue(szManufacturerName, out aDeviceToModelMap))
                        {
                            aDeviceToModelMap = new Dictionary<String, Collection<Model>>();
                            mManufacturerToDeviceToModelMapMap.Add(szManufacturerName, aDeviceToModelMap);
                        }

                        Collection<Model> aModelList;
                        if (!aDeviceToModelMap.TryGetValue(aModel.DeviceTypeName, out aModelList))
                        {
                            aModelList = new Collection<Model>();
                            aDeviceToModelMap.Add(aModel.DeviceTypeName, aModelList);
                        }

                        // Contains relies on Model's equality, so whether a repeated entry is
                        // skipped, for example on a second parse of the same file, depends on how
                        // Model defines equality.
                        if (!aModelList.Contains(aModel))
                        {
                            aModelList.Add(aModel);
                        }
                        
                        //for the other map

                        if (!mDeviceToManufacturerToModelMapMap.TryGetValue(aModel.DeviceTypeName, out aDeviceToModelMap))
                        {
                            // The same Model instance is also filed in the device-first map; the
                            // aDeviceToModelMap and aModelList variables are reused for this
                            // second index.
                            aDeviceToModelMap = new Dictionary<String, Collection<Model>>();
                            mDeviceToManufacturerToModelMapMap.Add(aModel.DeviceTypeName, aDeviceToModelMap);
                        }

                        if (!aDeviceToModelMap.TryGetValue(aModel.ManufacturerName, out aModelList))
                        {
                            aModelList = new Collection<Model>();
                            aDeviceToModelMap.Add(aModel.ManufacturerName, aModelList);
                        }

                        if (!aModelList.Contains(aModel))
                        {
                            aModelList.Add(aModel);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same refresh-and-parse procedure as GetNewHIDDriversXMLFile, but for newdrivers.xml with
        /// driverstamp.xml as its stamp. Both methods feed the same two maps, so calling both
        /// merges the regular and HID catalogs.
        /// </summary>
        public void GetNewDriversXMLFile()
        {
            try
            {
                String szDriverXMLFilePath = Utility.GetDriverInstallationFolderPath();
                String szFileName = "newdrivers.xml";
                szDriverXMLFilePath = szDriverXMLFilePath + "\\" + szFileName;

                Boolean bNeedToDownFile = true;
                // The stamp check saves driverstamp.xml before the catalog is fetched; later
                // failure paths undo that with DiscardStamp.
                bNeedToDownFile = NeedGetDriverStampXMLFile();

                Boolean bNeedRedownloadFile = true;
                bNeedRedownloadFile = !(File.Exists(szDriverXMLFilePath));

                Mutex mutex = null;
                bool bLocked = false;

                if (bNeedToDownFile || bNeedRedownloadFile)
                {
                    HttpRequestResponse oReq = new HttpRequestResponse("",
                    Properties.Settings.Default.Lanterex_Website_Catalog_File);
                    oReq.HTTP_USER_NAME = Properties.Settings.Default.ProxyUsername;
                    oReq.HTTP_USER_PASSWORD = Properties.Settings.Default.ProxyPassword;
                    int ProxyPort = Properties.Settings.Default.ProxyPort;

                    if (string.IsNullOrEmpty(ProxyPort.ToString()))
                    {
                        ProxyPort = 0;
                        Properties.Settings.Default.ProxyPort = ProxyPort;
                        Properties.Settings.Default.Save();
                    }

                    oReq.PROXY_PORT = ProxyPort;
                    oReq.PROXY_SERVER = Properties.Settings.Default.ProxyServer;
                    byte[] byResult = oReq.SendRequest();

                    if (byResult != null)
                    {
                        Byte[] bUncompressedData = LzssUtil.Decode(byResult);

                        if (bUncompressedData != null)
                        {
                            //cached, save the driver.xml locally
                            try
                            {
                                mutex = Mutex.OpenExisting(szFileName);
                            }
                            catch (System.Threading.WaitHandleCannotBeOpenedException)
                            {
                                //failed to get system wide access, create the mutex and access locally
                                mutex = new Mutex(false, szFileName);
                            }

                            if (mutex == null)
                            {
                                return;
                            }

                            // save file if locked
                            try
                            {
                                // If the write succeeds, the lock is kept until the load below, so
                                // the file cannot be replaced between the write and the read.
                                bLocked = Utility.WaitForMutex(mutex);
                                FileStream fs = File.Create(szDriverXMLFilePath);
                                fs.Write(bUncompressedData, 0, bUncompressedData.Length);
                                fs.Close();
                                
                            }
                            catch (System.Exception)
                            {
                                if (bLocked)
                                {
                                    mutex.ReleaseMutex();
                                }
                                // Deleting the stamp makes the next call see an update as needed
                                // and retry the catalog download.
                                DiscardStamp("driverstamp.xml");
                                return;
                            }
                        }
                    }
                }

                // Reached with mutex null only when nothing was saved; discarding the stamp in the
                // changed-stamp case keeps the stamp from claiming a catalog that was never
                // written.
                if (bNeedToDownFile && mutex == null)
                {
                    DiscardStamp("driverstamp.xml");
                }

                //read the file to form the model maps
                XmlDocument xDoc = new XmlDocument();
                try
                {
                    if (mutex == null)
                    {
                        try
                        {
                            mutex = Mutex.OpenExisting(szFileName);
                        }
                        catch (System.Threading.WaitHandleCannotBeOpenedException)
                        {
                            //failed to get system wide access, create the mutex and access locally
                            mutex = new Mutex(false, szFileName);
                        }

                        if (mutex == null)
                        {
                            return;
                        }
                        // Only taken when the download branch did not already hold the lock.
                        bLocked = Utility.WaitForMutex(mutex);
                    }
                    xDoc.Load(szDriverXMLFilePath);
                    if (bLocked)
                    {
                        mutex.ReleaseMutex();
                    }
                }
                catch (System.Exception ex)
                {
                    if (bLocked)
                    {
                        mutex.ReleaseMutex();
                    }
                    throw ex;
                }

                XmlNodeList aNode = xDoc.GetElementsByTagName("model");
                foreach (XmlElement modelNodeElement in aNode)
                {
                    String szModelName = modelNodeElement.GetAttribute(m_model_name);
                    String szManufacturerName = modelNodeElement.GetAttribute(m_mfg_name);
                    String szDeviceName = modelNodeElement.GetAttribute(m_dev_type_name);
                    String szDriverType = modelNodeElement.GetAttribute(m_driver_type);

                    String szModelId = modelNodeElement.GetAttribute(m_model_id);
                    int nModelId = -1;

                    if (szModelId.Length > 0)
                    {
                        nModelId = Convert.ToInt32(szModelId);
                    }

                    String szManufacturerId = modelNodeElement.GetAttribute(m_mfg_id);
                    int nManufacturerId = -1;
                    if (szManufacturerId.Length > 0)
                    {
                        nManufacturerId = Convert.ToInt32(szManufacturerId);
                    }

                    String szDeviceId = modelNodeElement.GetAttribute(m_dev_type_id);
                    int nDeviceId = -1;

                    if (szDeviceId.Length > 0)
                    {
                        nDeviceId = Convert.ToInt32(szDeviceId);
                    }

                    // Entries without a usable device type id are grouped under
                    // DriverCatalog.DEVICETYPE_OTHER by id, while their map key stays the device
                    // type name from the file.
                    if (nDeviceId < 0)
                    {
                        nDeviceId = DriverCatalog.DEVICETYPE_OTHER;
                    }
                    XmlNodeList drivers = modelNodeElement.GetElementsByTagName("driver");
                    foreach (XmlElement driverElement in drivers)
                    {
                        String szDriverFileName = driverElement.GetAttribute(m_driver_name);
                        Int32 nVersion = -1;
                        String szTemp = driverElement.GetAttribute(m_driver_version);

                        if (szTemp.Length > 0)
                        {
                            nVersion = Convert.ToInt32(szTemp);
                        }

                        szTemp = driverElement.GetAttribute(m_driver_minor_version);
                        Int32 nMinorVersion = -1;

                        if (szTemp.Length > 0)
                        {
                            nMinorVersion = Convert.ToInt32(szTemp);
                        }

                        szTemp = driverElement.GetAttribute(m_driver_location);
                        int nDriverLocation = -1;

                        if (szTemp.Length > 0)
                        {
                            nDriverLocation = Convert.ToInt32(szTemp);
                        }

                        szDriverType = driverElement.GetAttribute(m_driver_type);
                        szTemp = driverElement.GetAttribute(m_supported_driver_type);
                        int nSupportedDriverType = 0;

                        try
                        {
                            nSupportedDriverType = Convert.ToInt32(szTemp);
                        }
                        catch 
                        {

                        }

                        Model aModel = new Model();

                        aModel.ModelId = nModelId;
                        aModel.ModelName = szModelName;
                        aModel.ManufacturerId = nManufacturerId;
                        aModel.ManufacturerName = szManufacturerName;
                        aModel.DeviceTypeId = nDeviceId;
                        aModel.DeviceTypeName = szDeviceName;
                        aModel.Version = nVersion;
                        aModel.DriverFileName = szDriverFileName;
                        aModel.DriverTypeName = szDriverType;
                        aModel.SupportedDriverType = nSupportedDriverType;

                        Dictionary<String, Collection<Model>> aDeviceToModelMap;
                        if (!mManufacturerToDeviceToModelMapMap.TryGetValue(szManufacturerName, out aDeviceToModelMap))
                        {
                            aDeviceToModelMap = new Dictionary<String, Collection<Model>>();
                            mManufacturerToDeviceToModelMapMap.Add(szManufacturerName, aDeviceToModelMap);
                        }

                        Collection<Model> aModelList;
                        if (!aDeviceToModelMap.TryGetValue(aModel.DeviceTypeName, out aModelList))
                        {
                            aModelList = new Collection<Model>();
                            aDeviceToModelMap.Add(aModel.DeviceTypeName, aModelList);
                        }

                        if (!aModelList.Contains(aModel))
                        {
                            aModelList.Add(aModel);
                        }
                        
                        //for the other map

                        if (!mDeviceToManufacturerToModelMapMap.TryGetValue(aModel.DeviceTypeName, out aDeviceToModelMap))
                        {
                            aDeviceToModelMap = new Dictionary<String, Collection<Model>>();
                            mDeviceToManufacturerToModelMapMap.Add(aModel.DeviceTypeName, aDeviceToModelMap);
                        }

                        if (!aDeviceToModelMap.TryGetValue(aModel.ManufacturerName, out aModelList))
                        {
                            aModelList = new Collection<Model>();
                            aDeviceToModelMap.Add(aModel.ManufacturerName, aModelList);
                        }

                        if (!aModelList.Contains(aModel))
                        {
                            aModelList.Add(aModel);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// fires when a HTTP File download transfer was completed successfully
        /// </summary>
        public event DownloadCompletedEventHandler DownloadCompleted;
        /// <summary>
        /// fires when a HTTP File download transfer fails
        /// </summary>
        public event DownloadFailedEventHandler DownloadFailed;

        /// <summary>
        /// Called to notify that the HTTP Download is completed 
        /// </summary>
        /// <param name="transferInfo">The transfer information.</param>
        protected virtual void OnDownloadCompleted(EventArgs<TransferInfo> transferInfo)
        {
            // The null check skips raising the event when no handler is attached.
            if (DownloadCompleted != null)
            {
                DownloadCompleted(this, transferInfo);
            }
        }

        /// <summary>
        /// Called to notify that the HTTP Download has failed
        /// </summary>
        /// <param name="transferInfo">The transfer information.</param>
        protected virtual void OnDownloadFailed(EventArgs<TransferInfo> transferInfo)
        {
            // The null check skips raising the event when no handler is attached.
            if (DownloadFailed != null)
            {
                DownloadFailed(this, transferInfo);
            }
        }

        /// <summary>
        /// Downloads sourcePath into destFileName, creating the target directory, and sets the
        /// file's access, creation and write times to the server's Last-Modified value. Every
        /// exception is caught and turned into a DownloadFailed event; the outcome reaches callers
        /// only through the two events, raised in finally after the stream is closed.
        /// </summary>
        public void DownloadFile(Uri sourcePath, string destFileName)
        {
            Int32 nTotalLength = 0;
            Int32 nDownloadSize = 0;
            // On success both the total and the completed counts equal the byte count, and the
            // third value passed to SetInfo stays 0.
            Int32 nDownloadomplete = 0;
            Stream strResponse = null;
            TransferInfo ti = new TransferInfo(TransferInfo.TransferType.Download);
            bool bError = false;
            byte[] byContents = null;

            try
            {
                HttpWebRequest objRequest = (HttpWebRequest)HttpWebRequest.Create(sourcePath);
                HttpWebResponse objResponse = (HttpWebResponse)objRequest.GetResponse();
                strResponse = objResponse.GetResponseStream();

                // maxLength is only the starting buffer size; ReadFully grows the buffer for
                // larger responses.
                byContents = ReadFully(strResponse, maxLength);
                
                strResponse.Close();
                // Clearing the reference after closing keeps the finally block from closing the
                // stream a second time.
                strResponse = null;
                
                String filePath = Path.GetDirectoryName(destFileName);
                if(!Directory.Exists(filePath))
                {
                    Directory.CreateDirectory(filePath);
                }

                if (byContents != null)
                {
                    nTotalLength = byContents.Length;
                    nDownloadomplete = nTotalLength;
                }

                // The file is written only after the whole body is in memory, so an error during
                // the request leaves any existing file unchanged.
                File.WriteAllBytes(destFileName,byContents);
                File.SetLastAccessTime(destFileName, objResponse.LastModified);
                File.SetCreationTime(destFileName, objResponse.LastModified);
                File.SetLastWriteTime(destFileName, objResponse.LastModified);
            }
            catch (Exception )
            {
                bError = true;
            }
            finally
            {
                if (strResponse != null)
                {
                    strResponse.Close();
                }

                if (bError)
                {
                    // On failure the counts are whatever had been set before the exception, and
                    // the reported name is the source URI's original string.
                    ti.SetInfo(nTotalLength, nDownloadomplete, nDownloadSize, TransferInfo.TransferStatus.Failed, sourcePath.OriginalString);
                    /// Notify the client UI
                    OnDownloadFailed(new EventArgs<TransferInfo>(ti));
                }
                else
                {
                    ti.SetInfo(nTotalLength, nDownloadomplete, nDownloadSize, TransferInfo.TransferStatus.Completed, sourcePath.OriginalString);
                    ///Notify the client UI
                    OnDownloadCompleted(new EventArgs<TransferInfo>(ti));
                }
            }
        }

        /// <summary>
        /// Returns the whole body of sourcePath as bytes without raising any event; exceptions from
        /// WebClient or the read reach the caller unchanged.
        /// </summary>
        public byte[] DownloadFile(Uri sourcePath)
        {
            if (sourcePath == null)
            {
                throw new ArgumentNullException("sourcePath");
            }

            WebClient wc = new WebClient();
            try
            {
                return ReadAllBytes(wc.OpenRead(sourcePath));
            }
            catch
            {
                throw;
            }
        }
        
        /// <summary>
        /// Downloads addr+fn, the two strings simply concatenated, into the driver installation
        /// folder under the name fn. The resolved target must lie strictly inside that folder;
        /// otherwise an IOException is thrown, caught and reported as DownloadFailed like any other
        /// error.
        /// </summary>
        public void DownloadFile(String  addr,String fn)
        {
            Int32 nTotrenLen = 0;
            Int32 nDownLen = 0;
            Int32 nPercentCompleted = 0;
            Stream strResponse = null;
            FileStream fsLocal = null;
            TransferInfo ti = new TransferInfo(TransferInfo.TransferType.Download);
            bool err = false;
            byte[] contents = null;

            try
            {
                HttpWebRequest objRequest = (HttpWebRequest)HttpWebRequest.Create(addr+fn);
                HttpWebResponse objResponse = (HttpWebResponse)objRequest.GetResponse();
                strResponse = objResponse.GetResponseStream();

                contents = ReadFully(strResponse, maxLength);

                // The installation folder is created if missing, before the target path is built.
                String installation = Utility.GetDriverInstallationFolderPath();
                //create the driver directory it does not exist yet
                if (!Directory.Exists(installation))
                {
                    Directory.CreateDirectory(installation);
                }

                installation += "\\";
                // filePath is a field, so this folder path remains on the instance after the call.
                filePath = installation;

                // Example: with folder C:\Drivers\ and fn '..\x.dll', the target resolves to
                // C:\x.dll, which does not start with the folder, so the write is refused; an
                // empty fn resolves to the folder itself and fails the length test.
                String fullFolder = Path.GetFullPath(filePath);
                String fullTarget = Path.GetFullPath(filePath + fn);
                if (fullTarget.Length <= fullFolder.Length ||
                    !fullTarget.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase))
                {
                    throw new IOException("The driver file name does not resolve to a location inside the installation folder.");
                }

                // FileMode.Create overwrites an existing file of the same name.
                fsLocal = new FileStream(filePath + fn, FileMode.Create, FileAccess.Write);
                fsLocal.Write(contents, 0, contents.Length);

                if (contents != null)
                {
                    nTotrenLen = contents.Length;
                }

                // nDownLen is the length of the written file, equal to nTotrenLen on success;
                // nPercentCompleted stays 0.
                nDownLen = (int)fsLocal.Length;
                fsLocal.Close();
                strResponse.Close();

                DateTime lastModifiedDate = objResponse.LastModified;
                File.SetLastAccessTime(filePath + fn, lastModifiedDate);
                File.SetCreationTime(filePath + fn, lastModifiedDate);
                File.SetLastWriteTime(filePath + fn, lastModifiedDate);
            }
            catch (Exception )
            {
                err = true;
            }
            finally
            {
                TransferInfo.TransferStatus stat;
                if (err)
                {
                    stat = TransferInfo.TransferStatus.Failed;
                }
                else
                {
                    stat = TransferInfo.TransferStatus.Completed;
                }

                if (fsLocal != null)
                {
                    fsLocal.Close();
                }
                if (strResponse != null)
                {
                    strResponse.Close();
                }

                // The reported name is fn alone, unlike the Uri overload, which reports the full
                // source string.
                ti.SetInfo(nTotrenLen, nDownLen, nPercentCompleted, stat, fn);

                if (err)
                {
                    /// Notify the client UI
                    OnDownloadFailed(new EventArgs<TransferInfo>(ti));
                }
                else
                {
                    ///Notify the client UI
                    OnDownloadCompleted(new EventArgs<TransferInfo>(ti));
                }

            }
        }
       
        /// <summary>
        /// Installation folder with a trailing backslash, set by DownloadFile(String, String)
        /// before it builds the target path.
        /// </summary>
        String filePath = "";
        /// <summary>
        /// 131072 bytes: the starting buffer size both file-writing DownloadFile overloads pass to
        /// ReadFully, and its fallback when given a length below 1.
        /// </summary>
        int maxLength = ( 128 * 1024 );
        /// <summary>
        /// Reads a stream to its end into an exactly sized array. With initialLength 4 and a 5-byte
        /// stream, the first Read fills 4 bytes and ReadByte returns the fifth. The buffer doubles
        /// to 8 with that byte at index 4, read becomes 5, the next Read returns 0, and the result
        /// is cut to 5 bytes.
        /// </summary>
        protected byte[] ReadFully(Stream stream, int initialLength)
        {
            // If we've been passed an unhelpful initial length, just
            // use maxLength.
            if (initialLength < 1)
            {
                initialLength = maxLength;
            }

            byte[] buffer = new byte[initialLength];
            int read = 0;

            int chunk;
            // Read may return fewer bytes than asked for, so the loop keeps filling from offset
            // read until Read returns 0.
            while ((chunk = stream.Read(buffer, read, buffer.Length - read)) > 0)
            {
                read += chunk;

                // If we've reached the end of our buffer, check to see if there's
                // any more information
                if (read == buffer.Length)
                {
                    // Probing one byte tells a full buffer at the end of the stream apart from one
                    // with more data behind it; for an exactly 4-byte stream with initialLength 4,
                    // this returns the buffer itself without doubling.
                    int nextByte = stream.ReadByte();

                    // End of stream? If so, we're done
                    if (nextByte == -1)
                    {
                        return buffer;
                    }

                    // Nope. Resize the buffer, put in the byte we've just
                    // read, and continue
                    byte[] newBuffer = new byte[buffer.Length * 2];
                    Array.Copy(buffer, newBuffer, buffer.Length);
                    newBuffer[read] = (byte)nextByte;
                    buffer = newBuffer;
                    read++;
                }
            }
            // Buffer is now too big. Shrink it.

            byte[] ret = new byte[read];
            // Copies only the bytes actually read, dropping the unused tail left by doubling.
            Array.Copy(buffer, ret, read);
            return ret;
        }

        /// <summary>
        /// Deletes the named stamp file under the mutex of the same name, so the next stamp check
        /// finds no local stamp and requests the catalog again. Errors, including a failed delete,
        /// are swallowed, and the using block disposes the handle after any release.
        /// </summary>
        private static void DiscardStamp(String szStampName)
        {
            // Constructing a Mutex with a name that already exists opens that same system mutex,
            // so this waits on the same object as the stamp checks.
            using (Mutex mutex = new Mutex(false, szStampName))
            {
                bool bLocked = false;
                try
                {
                    bLocked = Utility.WaitForMutex(mutex);
                    File.Delete(Utility.GetDriverInstallationFolderPath() + "\\" + szStampName);
                }
                catch (System.Exception)
                {
                }
                finally
                {
                    if (bLocked)
                    {
                        mutex.ReleaseMutex();
                    }
                }
            }
        }

        /// <summary>
        /// Reads a whole stream. A null stream gives an empty array; a seekable stream is read from
        /// position 0 into one array of its length and then rewound; any other stream is copied
        /// through a MemoryStream.
        /// </summary>
        private static byte[] ReadAllBytes(Stream stream)
        {
            byte[] result = new byte[0];

            if (stream == null)
            {
                return result;
            }

            if (stream.CanSeek)
            {
                stream.Seek(0, SeekOrigin.Begin);

                int index = 0;
                long total = stream.Length;

                // A length beyond Int32.MaxValue cannot fit in one array, so an empty array is
                // returned instead.
                if (total > Int32.MaxValue)
                {
                    return new byte[0];
                }

                int remaining = (int)total;
                result = new byte[remaining];
                while (remaining > 0)
                {
                    int bytesRead = stream.Read(result, index, remaining);
                    // If the stream ends early, the loop stops and the unread tail of result
                    // remains zero-filled.
                    if (bytesRead == 0)
                    {
                        break;
                    }
                    index += bytesRead;
                    remaining -= bytesRead;
                }

                // Rewinding to position 0 lets the caller read the same stream again.
                stream.Seek(0, SeekOrigin.Begin);
                return result;
            }

            // The result variable is reused as a 16 KB copy buffer; the returned array comes from
            // the MemoryStream and holds exactly the bytes read.
            result = new byte[ 16 * 1024 ];
            using (MemoryStream stream2 = new MemoryStream())
            {
                int count;
                while ((count = stream.Read(result, 0, result.Length)) > 0)
                {
                    stream2.Write(result, 0, count);
                }
                return stream2.ToArray();
            }
        }

        /// <summary>
        /// Handler signature for DownloadCompleted: the sender is the HTTPService and the argument
        /// wraps the TransferInfo filled by SetInfo.
        /// </summary>
        public delegate void DownloadCompletedEventHandler(object sender, EventArgs<TransferInfo> transferInfo);

        /// <summary>
        /// Handler signature for DownloadFailed, with the same arguments as DownloadCompleted and a
        /// TransferInfo whose status is Failed.
        /// </summary>
        public delegate void DownloadFailedEventHandler(object sender, EventArgs<TransferInfo> transferInfo);
        
    }
}
