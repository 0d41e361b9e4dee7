/*
 * Describes one manufacturer, with its name and ID marked as XML attributes, and collects the
 * distinct device type IDs linked to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Lanterex.Drivers.Catalog.Data_Objects
{
    public class Manufacturer
    {
        private String mfg_name;
        private int mfg_id;
        private String mfg_abvr;


        private List<int> deviceTypeIds;

        [XmlAttribute]
        public String ManufacturerName
        {
            get { return mfg_name; }
            set { mfg_name = value; }
        }

        public String ManufacturerAbbreviation
        {
            get { return mfg_abvr; }
            set { mfg_abvr = value; }
        }

        [XmlAttribute]
        public int ManufacturerID
        {
            get { return mfg_id; }
            set { mfg_id = value; }
        }

        public List<int> DeviceTypeIds
        {
            get { return deviceTypeIds; }
            set { deviceTypeIds = value; }
        }

        /// <summary>
        /// Creates the ID list on first use and skips IDs already present, so repeated calls with
        /// the same ID leave one entry; the duplicate check is a linear scan.
        /// </summary>
        public void AddDevicetypeID(int id)
        {
            if (deviceTypeIds == null)
            {
                deviceTypeIds = new List<int>();
            }
            if (!deviceTypeIds.Contains(id))
            {
                deviceTypeIds.Add(id);
            }
        }
    }
}
