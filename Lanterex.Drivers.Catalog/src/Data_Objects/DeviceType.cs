/*
 * Describes one device type by name and id, together with the ids of the manufacturers that make
 * it. Name and id serialize as XML attributes, and the manufacturer list only ever grows through
 * AddManufacturerID or a whole new list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanterex.Drivers.Catalog.Data_Objects
{
    /// <summary>
    /// Device type record; name and ID serialize as XML attributes, the manufacturer list as
    /// elements.
    /// </summary>
    public class DeviceType
    {
        private String dev_type_name;
        private int dev_type_id;

        /// <summary>
        /// Null until the first AddManufacturerID call or an assignment, so readers of
        /// ManufacturerIds must allow for null.
        /// </summary>
        private List<int> manufacturerIds;

        [XmlAttribute]
        public String DeviceTypeName
        {
            get { return dev_type_name; }
            set { dev_type_name = value; }
        }

        [XmlAttribute]
        public int DeviceTypeID
        {
            get { return dev_type_id; }
            set { dev_type_id = value; }
        }

        public List<int> ManufacturerIds
        {
            get { return manufacturerIds; }
            set { manufacturerIds = value; }
        }

        /// <summary>
        /// Creates the list on first use and keeps ids unique: adding 5 twice leaves a single 5.
        /// </summary>
        public void AddManufacturerID(int id)
        {
            if (manufacturerIds == null)
            {
                manufacturerIds = new List<int>();
            }
            if (!manufacturerIds.Contains(id))
            {
                manufacturerIds.Add(id);
            }
        }
    }
}
