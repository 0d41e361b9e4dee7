/*
 * Wraps a DriverCatalog instance in a client that Windows Forms code can call. Construction first
 * finds the driver package folder, from the registry or the common documents folder, and creates
 * it if needed. It then creates the catalog and relays the catalog's status messages through a
 * WrapperClass to the EventReceived event. Most query members forward to the catalog and turn any
 * exception into a fallback value such as null, 0, false or an empty string, though a few forward
 * with no guard. The import and subscription methods load the catalog's loose driver list into an
 * XmlDocument, stop the catalog's update timer around a dialog or its download step, and then
 * restart the timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Win32;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Collections.ObjectModel;
using System.Globalization;

using Lanterex.Communication;
using Lanterex.Communication.FileTransfer;
using Lanterex.Drivers.Catalog.Data_Objects;
using Lanterex.Drivers.Catalog.Properties;
using Lanterex.Drivers.Catalog.Forms;

namespace Lanterex.Drivers.Catalog
{
    /// <summary>
    /// The constructor sets catalog and wrapperClass. ViewPDFHelpFile is the only member that
    /// checks catalog for null. If catalog were null, the guarded members would fall back through
    /// their catch blocks, while the unguarded ones, such as GetDriverLocation, would throw.
    /// </summary>
    [Serializable()]
    public class DriverCatalogClient
    {
        /// <summary>
        /// Signature of EventReceived. It takes only the StatusEventArgs, with no sender argument.
        /// </summary>
        public delegate void ReceiveEventHandler(StatusEventArgs e);
        /// <summary>
        /// OnEventReceived raises this for each status message that reaches this client from the
        /// catalog through wrapperClass.
        /// </summary>
        public event ReceiveEventHandler EventReceived;

        /// <summary>
        /// The catalog that nearly every member forwards to. The constructor creates it after the
        /// driver folder has been resolved.
        /// </summary>
        private DriverCatalog catalog;
        /// <summary>
        /// Relays messages from catalog.MessageReceived to this client's EventReceived. The
        /// constructor wires both ends.
        /// </summary>
        WrapperClass wrapperClass;
        /// <summary>
        /// The finalizer body is empty, so nothing is cleaned up here. The registry key used for
        /// the folder lookup is already closed before SetDriverCachePackageNames returns.
        /// </summary>
        ~DriverCatalogClient()
        {
        }
        /// <summary>
        /// Finds the driver package folder and returns it, or returns an empty string when no
        /// folder is settled on. The registry value DriverPath2 under Software\Lanterex\Common is
        /// used when it is present and non-empty; otherwise the path is the common documents folder
        /// plus Lanterex\Driver2. A missing folder is created. Problems are reported in message
        /// boxes rather than as exceptions, except where folder creation is not wrapped in try.
        /// </summary>
        private String SetDriverCachePackageNames()
        {
            // Starts empty and is overwritten only on a branch that accepts the folder, so each
            // failure path returns an empty string.
            String DriverPath = "";
            RegistryKey rkApp = null;

            //check if we can access Common Node of Lanterex in hklm
            try
            {
                // An exception while opening the key is swallowed and leaves rkApp null, which
                // sends the code down the default-folder path.
                rkApp = Registry.LocalMachine.OpenSubKey(@"Software\Lanterex\Common");
                if (rkApp == null)
                {
                    // Second lookup, with a leading backslash on the subkey path, made only when
                    // the first lookup returns null.
                    rkApp = Registry.LocalMachine.OpenSubKey(@"\Software\Lanterex\Common");
                }
            }
            catch (Exception rkerr)
            {
            }

            // A major version above 5 takes the first branch; version 5 and below take the second,
            // whose messages and exception handling differ.
            OperatingSystem osInfo = Environment.OSVersion;
            if (osInfo.Version.Major > 5)
            {
                if (rkApp == null)
                {
                    //use the default path 
                    String defaultDriverPath = Win32NativeMethods.GetCommonDocumentsFolder(Win32NativeMethods.CSIDL.COMMON_DOCUMENTS) + @"\Lanterex\Driver2";
                    // Only a missing default folder is created here. Creation errors are caught
                    // and leave di null, so the not-installed message is shown instead.
                    if (!Directory.Exists(defaultDriverPath))
                    {
                        DirectoryInfo di = null;
                        try
                        {
                            di = Directory.CreateDirectory(defaultDriverPath);
                        }
                        catch
                        {
                        }
                        if (di == null)
                        {
                            String errMsg = "The Lanterex Driver Package has not yet been installed.       \r\n" +
                                            "\r\nUntil the Driver Package location is specified, TorteRa component will    \r\n" + "not be able to select drivers for hardware that you wish to \r\n" +
                                            "install in your configuration.\r\n" +
                                            "\r\nTo correct this issue, please run the installation application to create and register  \r\n" +
                                            "the Lanterex Driver Package folder";
                            MessageBox.Show(errMsg);
                        }
                        else
                        {
                            DriverPath = defaultDriverPath;
                        }
                    }
                }
                else
                {

                    // When the value is absent, the cast below yields null and the default folder
                    // replaces it. A value that is not a string would make the cast throw.
                    Object value = new object();
                    value = rkApp.GetValue("DriverPath2");
                    String baseFolder = "";
                    baseFolder = (String)value;

                    if ((baseFolder == null) || (baseFolder.Length == 0))
                    {
                        baseFolder = Win32NativeMethods.GetCommonDocumentsFolder(Win32NativeMethods.CSIDL.COMMON_DOCUMENTS) + @"\Lanterex\Driver2";
                    }
                    // If creating the configured folder throws, the catch shows the write-access
                    // message and DriverPath stays empty.
                    if (!Directory.Exists(baseFolder))
                    {
                        try
                        {
                            DirectoryInfo di = null;
                            di = Directory.CreateDirectory(baseFolder);
                            if (di == null)
                            {
                                String errMsg = "The Lanterex Driver Package has not yet been installed.       \r\n" +
                                                "\r\nUntil the Driver Package location is specified, TorteRa component will    \r\n" + "not be able to select drivers for hardware that you wish to \r\n" +
                                                "install in your configuration.\r\n" +
                                                "\r\nTo correct this issue, please run the installation application to create and register \r\n" +
                                                "the Lanterex Driver Package folder";
                                MessageBox.Show(errMsg);
                            }
                            else
                            {
                                DriverPath = baseFolder;
                            }
                        }
                        catch
                        {
                            String strBlockingErr = "TorteRa cannot continue because Windows security is\r\n" +
                                                    "blocking 'Write' access to the Lanterex Driver Package folder at\r\n" +
                                                    baseFolder + ".\r\n\r\n" +
                                                    "Please contact your System Administrator and request Full Control \r\n" +
                                                    "permission at this folder location.\r\n\r\n" +
                                                    "Click OK to exit the program.";
                            MessageBox.Show(strBlockingErr);
                        }
                    }

                    // The writability check runs even when the folder already existed, and only a
                    // folder that passes it is returned.
                    bool bDriverPath2Writable = Utility.IsDriver2Writable(baseFolder);

                    // On this newer-Windows branch, a folder that fails the check is reported with
                    // the not-installed text. The older-Windows branch reports blocked write
                    // access instead.
                    if (bDriverPath2Writable == false)
                    {
                        String errMsg = "The Lanterex Driver Package has not yet been installed.       \r\n" +
                                        "\r\nUntil the Driver Package location is specified, TorteRa component will    \r\n" + "not be able to select drivers for hardware that you wish to \r\n" +
                                        "install in your configuration.\r\n" +
                                        "\r\nTo correct this issue, please run the installation application to create and register  \r\n" +
                                        "the Lanterex Driver Package folder";
                        MessageBox.Show(errMsg);
                    }
                    else
                    {
                        DriverPath = baseFolder;
                    }

                }
            }
            else
            {
                // Mirrors the branch above with two differences. Creating the default folder is
                // not wrapped in try, so an error there propagates out of the constructor. A
                // configured folder that fails the writability check shows the write-access
                // message.
                if (rkApp == null)
                {
                    //use the default path 
                    string defaultDriverPath = Win32NativeMethods.GetCommonDocumentsFolder(Win32NativeMethods.CSIDL.COMMON_DOCUMENTS) + @"\Lanterex\Driver2";
                    if (!Directory.Exists(defaultDriverPath))
                    {
                        DirectoryInfo di = null;
                        di = Directory.CreateDirectory(defaultDriverPath);
                        if (di == null)
                        {
                            String errMsg = "The Lanterex Driver Package has not yet been installed.       \r\n" +
                                            "\r\nUntil the Driver Package location is specified, TorteRa component will    \r\n" + "not be able to select drivers for hardware that you wish to \r\n" +
                                            "install in your configuration.\r\n" +
                                            "\r\nTo correct this issue, please run the installation application to create and register \r\n" +
                                            "the Lanterex Driver Package folder";
                            MessageBox.Show(errMsg);
                        }
                        else
                        {
                            DriverPath = defaultDriverPath;
                        }
                    }
                }
                else
                {
                    Object value = new object();
                    value = rkApp.GetValue("DriverPath2");
                    String baseFolder = "";
                    baseFolder = (String)value;

                    if ((baseFolder == null) || (baseFolder.Length == 0))
                    {
                        baseFolder = Win32NativeMethods.GetCommonDocumentsFolder(Win32NativeMethods.CSIDL.COMMON_DOCUMENTS) + @"\Lanterex\Driver2";
                    }
                    if (!(Directory.Exists(baseFolder)))
                    {
                        try
                        {
                            DirectoryInfo di = null;
                            di = Directory.CreateDirectory(baseFolder);
                            if (di == null)
                            {
                                String errMsg = "The Lanterex Driver Package has not yet been installed.       \r\n" +
                                                "\r\nUntil the Driver Package location is specified, TorteRa component will    \r\n" + "not be able to select drivers for hardware that you wish to \r\n" +
                                                "install in your configuration.\r\n" +
                                                "\r\nTo correct this issue, please run the installation application to create and register \r\n" +
                                                "the Lanterex Driver Package folder";
                                MessageBox.Show(errMsg);
                            }
                            else
                            {
                                DriverPath = baseFolder;
                            }
                        }
                        catch
                        {
                            String strBlockingErr = "TorteRa cannot continue because Windows security is\r\n" +
                                                    "blocking 'Write' access to the Lanterex Driver Package folder at\r\n" +
                                                    baseFolder + ".\r\n\r\n" +
                                                    "Please contact your System Administrator and request Full Control \r\n" +
                                                    "permission at this folder location.\r\n\r\n" +
                                                    "Click OK to exit the program.";
                            MessageBox.Show(strBlockingErr);
                        }
                    }

                    // Same gate as on the newer-Windows branch: a folder that fails
                    // Utility.IsDriver2Writable yields an empty result and the write-access
                    // message.
                    bool bDriverPath2Writable = Utility.IsDriver2Writable(baseFolder);
                    if (bDriverPath2Writable == false)
                    {
                        String strBlockingErr = "TorteRa cannot continue because Windows security is\r\n" +
                                                "blocking 'Write' access to the Lanterex Driver Package folder at\r\n" +
                                                baseFolder + ".\r\n\r\n" +
                                                "Please contact your System Administrator and request Full Control \r\n" +
                                                "permission at this folder location.\r\n\r\n" +
                                                "Click OK to exit the program.";
                        MessageBox.Show(strBlockingErr);
                    }
                    else
                    {
                        DriverPath = baseFolder;
                    }

                }
            }

            // The key is closed whenever it was opened, including when its DriverPath2 value was
            // empty.
            if (rkApp != null)
            {
                rkApp.Close();
            }
            return DriverPath;
        }

        /// <summary>
        /// Resolves the driver folder first, then creates the catalog, then attaches the two relay
        /// hops in order.
        /// </summary>
        public DriverCatalogClient()
        {
            String DriverPath = "";
            DriverPath = SetDriverCachePackageNames();

            // Construction stops before the catalog is created only when the result is null. An
            // empty string passes this check.
            if (DriverPath == null)
                return;

            catalog = new DriverCatalog();

            wrapperClass = new WrapperClass();
            // First relay hop: the catalog's messages are handed to wrapperClass.
            catalog.MessageReceived += new MessageHandler(wrapperClass.WrapperMessageReceivedHandler);
            // Second relay hop: the wrapper's event reaches wrapperClass_WrapperMessageReceived,
            // which forwards it to OnEventReceived.
            wrapperClass.WrapperMessageReceived += new MessageHandler(wrapperClass_WrapperMessageReceived);
        }

        void wrapperClass_WrapperMessageReceived(StatusEventArgs e)
        {
            OnEventReceived(e);
        }
        /// <summary>
        /// Being public, it can also be called from outside to raise EventReceived. With no
        /// subscribers, the message is dropped silently.
        /// </summary>
        public void OnEventReceived(StatusEventArgs e)
        {
            // Raising an event that has no subscribers would throw NullReferenceException, so the
            // call is skipped in that case.
            if (EventReceived != null)
            {
                EventReceived(e);
            }
        }

        /// <summary>
        /// Errors from the catalog build are shown in a message box and not rethrown, so callers
        /// get no failure signal.
        /// </summary>
        public void BuildDriverCatalog()
        {
            try
            {
                catalog.BuildDriverCatalog();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Same pattern as BuildDriverCatalog, except the method name is prefixed to the message so
        /// the two errors can be told apart.
        /// </summary>
        public void BuildUncompressedDrivers(String UncompressedDriverFolder)
        {
            try
            {
                catalog.BuildUncompressedDrivers(UncompressedDriverFolder);
            }
            catch (Exception e)
            {
                MessageBox.Show("BuildUncompressedDrivers: "+e.Message);
            }
        }

        /// <summary>
        /// Saves the culture in user settings, where ImportDrivers and the subscription dialog read
        /// it to localize their controls. A null culture is ignored and the saved value stays
        /// unchanged.
        /// </summary>
        public void SetCultureLanguage(CultureInfo cultureInfo)
        {
            if (cultureInfo != null)
            {
                Settings.Default.CurrentCultureInfo = cultureInfo;
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// Forwarded without a try, so catalog errors reach the caller.
        /// </summary>
        public int GetDriverLocation(String drivername)
        {
            return catalog.GetDriverLocation(drivername);
        }

        /// <summary>
        /// Runs a two-step import. ImportDriverDialog gathers either disk file names or device file
        /// arrays, then a second dialog lists them against the catalog's loose driver list. Nothing
        /// happens unless the first dialog returns OK.
        /// </summary>
        public void ImportDrivers()
        {
            DeviceFileInfo[] pkeFiles;
            DeviceFileInfo[] pkepFiles;
            DeviceFileInfo[] pknFiles;
            DeviceFileInfo[] pknpFiles;
            DeviceFileInfo[] eirFiles;

            // Uses a one-element array because ListImportDriverFileDialog takes an array of
            // devices.
            LanterexDevice[] device = new LanterexDevice[1];
            String[] fileNames;
            CultureInfo CCI = Settings.Default.CurrentCultureInfo; 
            ImportDriverDialog frmImportDriverDialg = new ImportDriverDialog();
            Utility.ChangeControlLanguage(frmImportDriverDialg, CCI, null);
            DialogResult result=frmImportDriverDialg.ShowDialog();
            if (result == DialogResult.OK)
            {
                pkeFiles = frmImportDriverDialg.pkeFiles;
                pkepFiles = frmImportDriverDialg.pkepFiles;
                pknFiles = frmImportDriverDialg.pknFiles;
                pknpFiles = frmImportDriverDialg.pknpFiles;
                eirFiles = frmImportDriverDialg.eirFiles;
                device[0] = frmImportDriverDialg.device;
                fileNames = frmImportDriverDialg.fileNames;
                // The timer is stopped before the loose driver list is read into the XmlDocument
                // and restarted after the second dialog closes. An exception thrown in between
                // leaves the timer stopped.
                catalog.StopTimerUpdateDriverCatalog();
                XmlDocument doc = null;
                doc = new XmlDocument();
                doc.InnerXml = catalog.GetInnerXmlDocGC2LooseDriverList();
                // File names take priority: when fileNames is set, the disk-file dialog is used.
                // Otherwise the device dialog appears only if pkeFiles is non-null, and when both
                // are null no second dialog is shown.
                if (fileNames == null)
                {
                    if (pkeFiles != null)
                    {

                        ListImportDriverFileDialog frmListImportDriverFileDialg = new ListImportDriverFileDialog(device, pkeFiles, pkepFiles, pknFiles, pknpFiles, eirFiles,doc);
                        Utility.ChangeControlLanguage(frmListImportDriverFileDialg, CCI, null);
                        frmListImportDriverFileDialg.ShowDialog();

                    }
                }
                else
                {
                    ListImportFileFromDiskDialog frmListImportFileFromDiskDialog = new ListImportFileFromDiskDialog(fileNames,doc);
                    Utility.ChangeControlLanguage(frmListImportFileFromDiskDialog, CCI, null);
                    frmListImportFileFromDiskDialog.ShowDialog();
                }
                catalog.StartTimerUpdateDriverCatalog();
                
            }  
        }

        /// <summary>
        /// Forwarded without a try, so catalog errors propagate.
        /// </summary>
        public void ShowDataTracerDialog()
        {
            catalog.ShowDataTracerDialog();
        }

        /// <summary>
        /// Builds a subscription from the given filters and shows its dialog modally. Returns true
        /// when the subscription and dialog were constructed, whatever the user does in the dialog.
        /// A construction error shows a message box and returns false.
        /// </summary>
        public bool DriverSubscriptionDialog(List<string> Manufacturers, List<string> DeviceTypes, List<driverTypes> DriverTypes)
        {
            CultureInfo CCI = Settings.Default.CurrentCultureInfo; 
            DriverSubscriptionDialog frmListSubscriptionDialg = null;
            XmlDocument doc;
            bool bReturn = false;
            DriverSubscription Subscription = null;
            try
            {          
                doc = new XmlDocument();
                doc.InnerXml = catalog.GetInnerXmlDocGC2LooseDriverList();
                Subscription = new DriverSubscription(Manufacturers, DeviceTypes, DriverTypes, doc, catalog);      
                frmListSubscriptionDialg = new DriverSubscriptionDialog(Subscription);
                Utility.ChangeControlLanguage(frmListSubscriptionDialg, CCI, null);
                bReturn = true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                bReturn = false;
            }
            finally
            {
                // The finally block stops the timer, shows the dialog only if it was built, and
                // restarts the timer, so the timer is stopped and restarted even when construction
                // failed.
                catalog.StopTimerUpdateDriverCatalog();
                if (frmListSubscriptionDialg != null)
                    frmListSubscriptionDialg.ShowDialog();
                catalog.StartTimerUpdateDriverCatalog();
            }
            return bReturn;

        }

        /// <summary>
        /// Non-interactive variant that returns false at once unless the AutoSubscribled setting is
        /// true. The dialog is built but never shown; its list is populated and its download
        /// handler is called directly.
        /// </summary>
        public bool DriverSubscriptionDialogSilent(List<string> Manufacturers, List<string> DeviceTypes, List<driverTypes> DriverTypes)
        {
            if(Settings.Default.AutoSubscribled==false)
                return false;
            CultureInfo CCI = Settings.Default.CurrentCultureInfo; 
            DriverSubscriptionDialog frmListSubscriptionDialg = null;
            XmlDocument doc;
            bool bReturn = false;
            DriverSubscription Subscription = null;
            try
            {          
                doc = new XmlDocument();
                doc.InnerXml = catalog.GetInnerXmlDocGC2LooseDriverList();
                Subscription = new DriverSubscription(Manufacturers, DeviceTypes, DriverTypes, doc, catalog);      
                frmListSubscriptionDialg = new DriverSubscriptionDialog(Subscription);
                Utility.ChangeControlLanguage(frmListSubscriptionDialg, CCI, null);
                bReturn = true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                bReturn = false;
            }
            finally
            {
                catalog.StopTimerUpdateDriverCatalog();
                if (frmListSubscriptionDialg != null)
                {
                    frmListSubscriptionDialg.PopulateListViewSubcriptions();
                    // Calls the download button's click handler directly, with null sender and
                    // event args, in place of a user click.
                    frmListSubscriptionDialg.bDownload_Click(null, null);
                }
                catalog.StartTimerUpdateDriverCatalog();
            }
            return bReturn;

        }

        /// <summary>
        /// Like the silent variant, but it runs without checking the setting and without applying
        /// the saved culture. It fills the dialog without the subscription list and calls
        /// HIDDriversUpdate, never showing the form.
        /// </summary>
        public bool GetHIDDriverUpdate(List<string> Manufacturers, List<string> DeviceTypes, List<driverTypes> DriverTypes)
        {
            
            XmlDocument doc;
            DriverSubscription Subscription = null;
            bool bReturn = false;
            DriverSubscriptionDialog frmListSubscriptionDialg = null ;

            try
            {          
                doc = new XmlDocument();
                doc.InnerXml = catalog.GetInnerXmlDocGC2LooseDriverList();
                Subscription = new DriverSubscription(Manufacturers, DeviceTypes, DriverTypes, doc, catalog);
                frmListSubscriptionDialg = new DriverSubscriptionDialog(Subscription);
                bReturn = true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                bReturn = false;
            }
            finally
            {
                catalog.StopTimerUpdateDriverCatalog();
                if (frmListSubscriptionDialg != null)
                {
                    frmListSubscriptionDialg.PopulateListViewSubcriptionsWithoutSubscriptionList();
                    frmListSubscriptionDialg.HIDDriversUpdate();
                }
                catalog.StartTimerUpdateDriverCatalog();
            }
            return bReturn;
        }

        /// <summary>
        /// Forwarded unguarded, unlike BuildDriverCatalog, so errors reach the caller instead of a
        /// message box.
        /// </summary>
        public void TotalRebuildCatalog()
        {
            catalog.TotalRebuildCatalog();
        }

        /// <summary>
        /// Any exception is reported as not busy, so a failing catalog looks idle to callers.
        /// </summary>
        public bool isDriverCatalogBusy()
        {
            try
            {
                return catalog.isDriverCatalogBusy();
            }
            catch (Exception e)
            {
                return false;
            }
        }
        /// <summary>
        /// The setter swallows every exception, so a rejected value is dropped with no notice. The
        /// getter returns an empty string on failure.
        /// </summary>
        public String SearchDirectory
        {
            set
            {
                try
                {
                    catalog.SearchDirectory = value;
                }
                catch (Exception e)
                {
                }
            }
            get
            {
                try
                {
                    return catalog.SearchDirectory;
                }
                catch (Exception e)
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Returns 0 on any exception, which a caller cannot tell apart from an empty catalog.
        /// </summary>
        public int DriverCount
        {
            get
            {
                try
                {
                    return catalog.DriverCount;
                }
                catch (Exception e)
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Same fallback as DriverCount: 0 on any exception.
        /// </summary>
        public int AllModelCount
        {
            get
            {
                try
                {
                    return catalog.AllModelCount;
                }
                catch
                {
                    return 0;
                }
            }
        }
        

        /// <summary>
        /// Returns null on any exception.
        /// </summary>
        public List<Driver> GetDrivers(driverTypes[] driverType)
            {
                try
                {
                    return catalog.GetDrivers(driverType);
                }
                catch (Exception e)
                {
                    return null;
                }
            }

        /// <summary>
        /// The guarding is asymmetric: the setter forwards unguarded and can throw, while the
        /// getter returns null on any exception.
        /// </summary>
        public List<Manufacturer> ListManufacturer
        {
            set
            {
                catalog.ListManufacturer = value;
            }
            get
            {
                try
                {
                    return catalog.ListManufacturer;
                }
                catch (Exception e)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// The name is lower-cased with the current culture before the lookup, so "PUMP.PKE"
        /// becomes "pump.pke". A null name throws inside the try and yields false, as does any
        /// catalog error.
        /// </summary>
        public bool CopyDriverToFile(String driverName, String destinationPath)
        {
            try
            {
                driverName = driverName.ToLower();
                return catalog.CopyDriverToFile(driverName, destinationPath);
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Unlike CopyDriverToFile, the name is passed with its case unchanged. Returns null on any
        /// failure.
        /// </summary>
        public Stream CopyDriverToStream(String driverName)
        {
            try
            {
                return catalog.CopyDriverToStream(driverName);
            }
            catch (Exception e)
            {
                return null;
            }
        }

        /// <summary>
        /// Takes the driver type as an int, unlike GetDriver, which takes driverTypes. Returns null
        /// on failure.
        /// </summary>
        public Model GetModel(int DriverType, String DriverName, String ModelName)
        {
            try
            {
                return catalog.GetModel(DriverType, DriverName, ModelName);
            }
            catch (Exception e)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns null on any failure.
        /// </summary>
        public AssemblyName GetDriverCatalogVersion()
        {
            try
            {
                return catalog.GetDriverCatalogVersion();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Static lookups on DriverCatalog that never touch the catalog instance, so they work even
        /// if catalog is null. They have no exception guard.
        /// </summary>
        public int LookDeviceTypeID(String DeviceTypeName)
        {
            return DriverCatalog.LookDeviceTypeID(DeviceTypeName);
        }
        public int LookManufacturerID(String Manufacturename)
        {
            return DriverCatalog.LookManufacturerID(Manufacturename);
        }
        /// <summary>
        /// Returns null on any exception.
        /// </summary>
        public Driver GetDriver(driverTypes DriverType, String DriverName)
        {
            try
            {
                return catalog.GetDriver(DriverType, DriverName);
            }
            catch (Exception e)
            {
                return null;
            }
        }

        /// <summary>
        /// The only member that checks catalog for null. Without a catalog it returns false and
        /// nothing is opened.
        /// </summary>
        public bool ViewPDFHelpFile(String filename)
        {
            Boolean result = false;
            if (catalog != null)
            {
                result = catalog.ViewPDFHelpFile(filename);
            }
            return result;

        }


        /// <summary>
        /// this method returns a Collection of models that match the 
        /// criteria specified.
        /// </summary>
        /// <param name="DriverType">driverType</param>
        /// <param name="ManufacturerID">Manufacturer Id</param>
        /// <param name="DeviceTypeID">device type id</param>
        /// <param name="LatestVersion">Should the return value get the latest version or include all?</param>
        /// <returns>a Collection of models that match the parameters passed in</returns>
        public Collection<Model> GetModels(driverTypes DriverType, int ManufacturerID, int DeviceTypeID, Boolean LatestVersion)
        {
            // Returns null on any exception, so a null result marks a failed lookup.
            try
            {
                return catalog.GetModels(DriverType,
                    ManufacturerID, DeviceTypeID, LatestVersion);
            }
            catch (Exception e)
            {
                return null;
            }
        }




        /// <summary>
        /// The same as the above method, but allows you to add more options to the search criteria.
        /// The search engine will perform 'OR' on the items from the same criteria, and an 'AND' 
        /// on the criteria in general.  This means that
        /// you will pass in multiple DriverTypes and/or multiple ManufacturerIDs and/or multiple DeviceTypeIDs.
        /// 
        /// i.e.|
        ///     driverTypes[] dtypes = new driverTypes[2];
        ///     int[] mids = new int[2];
        ///     int[] dids = new int[2];
        ///     dtypes[0] = driverTypes.IO_DEVICE
        ///     dtypes[1] = driverTypes.WINDOWS_CONTROL
        ///     mids[0] = 27;
        ///     mids[1] = 1;
        ///     dids[0] = 3;
        ///     dids[1] = 24;
        /// GetModels(dtypes,mids,dids,true) would return
        /// all Windows Control and IO Devices models for 
        /// Manufacturer 27 and 1, of DeviceType 3 and 24 
        /// whose version matched the current version
        /// </summary>
        /// <param name="DriverTypes">driverTypes</param>
        /// <param name="ManufacturerIDs">Manufacturer Ids</param>
        /// <param name="DeviceTypeIDs">device type ids</param>
        /// <param name="LatestVersion">Should the return value get the latest version or include all?</param>
        /// <returns>a Collection of models that match the parameters passed in</returns>
        public Collection<Model> GetModels(driverTypes[] DriverTypes, int[] ManufacturerIDs, int[] DeviceTypeIDs, Boolean LatestVersion)
        {
            // The arrays are passed through unchanged, and any exception returns null, as in the
            // single-criteria overload.
            try
            {
                return catalog.GetModels(DriverTypes,
                    ManufacturerIDs, DeviceTypeIDs, LatestVersion);
            }
            catch (Exception e)
            {
                return null;
            }
        }

        public String LookManufacturerName(int ID)
        {
            //the manufacturer has to exist, but it doesn't have to be included in the subscription
            //list.  if it is an invalid manufacturer id return empty string, because it's not 
            //in the subscription list
            try
            {
                // An exception falls through to the empty-string return below, which gives the
                // same result as a manufacturer outside the subscription list.
                return catalog.LookManufacturerName(ID);
            }
            catch (Exception e)
            {
            }
            return "";
        }

        /// <summary>
        /// Filters device types by driver types and manufacturer IDs. Returns null on failure.
        /// </summary>
        public List<DeviceType> GetDeviceTypes(driverTypes[] driverType, int[] ManufacturerID)
        {
            try
            {
                return catalog.GetDeviceTypes(driverType, ManufacturerID);
            }
            catch (Exception e)
            {
                return null;
            }
        }

        /// <summary>
        /// Mirrors GetDeviceTypes, filtering manufacturers by driver types and device type IDs.
        /// Returns null on failure.
        /// </summary>
        public List<Manufacturer> GetManufacturers(driverTypes[] drivertypes, int[] deviceTypeID)
        {
            try
            {
                return catalog.GetManufacturers(drivertypes, deviceTypeID);
            }
            catch (Exception e)
            {
                return null;
            }
        }
    }
}
