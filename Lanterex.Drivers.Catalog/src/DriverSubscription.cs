using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;

namespace Lanterex.Drivers.Catalog
{
    /// <summary>
    /// What the subscription dialogs work on: the manufacturers, device types and driver types
    /// asked for, the models the update server offers for them, the user's saved subscription list
    /// and the catalog's loose driver list.
    /// </summary>
    public class DriverSubscription
    {
        /// <summary>
        /// File of the saved subscription list, in the driver folder.
        /// </summary>
        private const string subscriptionFileName = "driver_subscription.xml";

        private DriverCatalog catalog;
        private List<driverTypes> driverTypeList;
        private List<string> manufacturers;
        private Dictionary<string, Dictionary<string, Collection<Model>>> manufactureToDeviceToModelMap;
        private subscription_manufacturers subMfg;
        private XmlDocument xmlDocGCLooseDriverList;

        /// <summary>
        /// Models picked in the dialog, keyed by device type name.
        /// </summary>
        public Dictionary<string, Collection<Model>> manufacturerModelMap;

        /// <summary>
        /// Reads the update server's catalog (the HID one for HID driver types, the other one for
        /// the other types) and keeps the manufacturers and device types asked for; an empty or
        /// null list asks for all. Loads the saved subscription list.
        /// </summary>
        public DriverSubscription(List<string> mfgs, List<string> devTypes, List<driverTypes> types, XmlDocument looseList, DriverCatalog driverCatalog)
        {
            catalog = driverCatalog;
            driverTypeList = (types != null) ? types : new List<driverTypes>();
            xmlDocGCLooseDriverList = looseList;
            manufacturerModelMap = new Dictionary<string, Collection<Model>>();

            bool wantsHID = false;
            bool wantsOther = false;
            foreach (driverTypes t in driverTypeList)
            {
                if (t == driverTypes.DRIVERTYPE_ALL)
                {
                    wantsHID = true;
                    wantsOther = true;
                }
                else if (t == driverTypes.DRIVERTYPE_HID_USB || t == driverTypes.DRIVERTYPE_HID_SERIAL)
                    wantsHID = true;
                else
                    wantsOther = true;
            }

            HTTPService service = new HTTPService();
            if (wantsOther)
                service.GetNewDriversXMLFile();
            if (wantsHID)
                service.GetNewHIDDriversXMLFile();

            manufactureToDeviceToModelMap = new Dictionary<string, Dictionary<string, Collection<Model>>>();
            foreach (KeyValuePair<string, Dictionary<string, Collection<Model>>> mfgEntry in service.GetManufactureToDeviceToModelMap())
            {
                if (mfgs != null && mfgs.Count > 0 && !mfgs.Contains(mfgEntry.Key))
                    continue;

                Dictionary<string, Collection<Model>> deviceMap = new Dictionary<string, Collection<Model>>();
                foreach (KeyValuePair<string, Collection<Model>> devEntry in mfgEntry.Value)
                {
                    if (devTypes != null && devTypes.Count > 0 && !devTypes.Contains(devEntry.Key))
                        continue;
                    deviceMap.Add(devEntry.Key, devEntry.Value);
                }
                if (deviceMap.Count > 0)
                    manufactureToDeviceToModelMap.Add(mfgEntry.Key, deviceMap);
            }
            manufacturers = new List<string>(manufactureToDeviceToModelMap.Keys);
            manufacturers.Sort();

            subMfg = new Serializer().DeserializeSubscription_manufacturers(SubscriptionFilePath);
            if (subMfg == null)
                subMfg = new subscription_manufacturers();
        }

        private static string SubscriptionFilePath
        {
            get { return Utility.GetDriverInstallationFolderPath() + "\\" + subscriptionFileName; }
        }

        public DriverCatalog Catalog
        {
            get { return catalog; }
        }

        public List<driverTypes> DriverTypes
        {
            get { return driverTypeList; }
        }

        public List<string> Manufacturers
        {
            get { return manufacturers; }
        }

        public Dictionary<string, Dictionary<string, Collection<Model>>> ManufactureToDeviceToModelMap
        {
            get { return manufactureToDeviceToModelMap; }
        }

        public subscription_manufacturers SubMfg
        {
            get { return subMfg; }
            set { subMfg = value; }
        }

        public XmlDocument XmlDocGCLooseDriverList
        {
            get { return xmlDocGCLooseDriverList; }
        }

        /// <summary>
        /// Index of the manufacturer in the subscription list, or -1.
        /// </summary>
        public int IsManufactureInSubscriptionsList(string mfgName)
        {
            if (subMfg == null)
                return -1;
            for (int i = 0; i < subMfg.mfg.Count; i++)
            {
                if (subMfg.mfg[i].mfg_name == mfgName)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Index of the device type under the manufacturer at mfgIndex, or -1.
        /// </summary>
        public int IsDeviceInSubscriptionsList(int mfgIndex, string devTypeName)
        {
            if (subMfg == null || mfgIndex < 0 || mfgIndex >= subMfg.mfg.Count)
                return -1;
            List<Device> devices = subMfg.mfg[mfgIndex].devices;
            for (int i = 0; i < devices.Count; i++)
            {
                if (devices[i].dev_type_name == devTypeName)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Saves the subscription list to its file in the driver folder.
        /// </summary>
        public void Serialize()
        {
            if (subMfg != null)
                new Serializer().Serialize(subMfg, SubscriptionFilePath);
        }
    }
}
