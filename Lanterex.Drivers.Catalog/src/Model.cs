using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace Lanterex.Drivers.Catalog
{
    /// <summary>
    /// Model base class for all supported driver types.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(SerialModel))]
    [XmlInclude(typeof(IRModel))]
    [XmlInclude(typeof(EthernetModel))]
    public class Model : IEqualityComparer<Model>
    {
        #region Public Static Methods

        /// <summary>
        /// Checks equality of two models. 2 models are considered same if they have the same
        /// driver file name and model name, ignoring case.
        /// </summary>
        /// <param name="x">First model.</param>
        /// <param name="y">Second model.</param>
        /// <returns>True if they are same, otherwise false.</returns>
        public static bool operator ==(Model x, Model y)
        {
            // Also returns true when both are null.
            if (object.ReferenceEquals(x, y))
                return true;

            // Both operands are cast to object so this check does not call this operator again and
            // recurse forever.
            if (((object)x == null) || ((object)y == null))
                return false;

            // Only the driver file and model name count; ids, version, maker, device type and the
            // runtime subtype are ignored, so a SerialModel and an IRModel with the same names are
            // equal. Two null names compare equal, but null and an empty string do not.
            if ((string.Compare(x.DriverFileName, y.DriverFileName, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                    && (string.Compare(x.modelName, y.modelName, true, System.Globalization.CultureInfo.InvariantCulture) == 0))
                return true;

            return false;
        }

        /// <summary>
        /// Checks inequality of two models. This function simply ! (x == y)
        /// </summary>
        /// <param name="x">First model.</param>
        /// <param name="y">Second model.</param>
        /// <returns>True if they are different, otherwise False</returns>
        public static bool operator !=(Model x, Model y)
        {
            // Always the exact negation of the equality operator.
            return ((x == y) ? false : true);
        }

        #endregion

        #region Public Override Methods

        /// <summary>
        /// Checks if two models are equal or not.
        /// </summary>
        /// <param name="obj">Object to compare with.</param>
        /// <returns>True if they are same or false otherwise.</returns>
        public override bool Equals(object obj)
        {
            // Null fails this test and returns false; any subclass of Model passes.
            if (!(obj is Model))
                return false;

            Model model = (Model)obj;
            // Goes through the operator so all equality paths share one rule.
            return (this == model);
        }

        #endregion

        #region IEqualityComparer Implementation

        /// <summary>
        /// Checks equality of two models.
        /// </summary>
        /// <param name="x">First model.</param>
        /// <param name="y">Second model.</param>
        /// <returns>True if they are same or false otherwise.</returns>
        public bool Equals(Model x, Model y)
        {
            // x must not be null, or this throws before any comparison is made.
            return x.Equals(y);
        }

        /// <summary>
        /// Returns hash code for the model.
        /// </summary>
        /// <returns>Hash code for the model.</returns>
        public override int GetHashCode()
        {
            // Goes through the comparer overload so both hash paths always agree.
            return GetHashCode(this);
        }

        /// <summary>
        /// GetHashCode for the model.
        /// </summary>
        /// <param name="obj">Object to get hash code for.</param>
        /// <returns>Hash code for the obj.</returns>
        public int GetHashCode(Model obj)
        {
            // Null is rejected here instead of being given a hash.
            if ((object)obj == null)
                throw new ArgumentNullException("obj cannot be null.");

            int hash = 17;
            // Uses the same two fields and the same case-insensitive invariant rules as the
            // equality operator, so equal models always get equal hashes. A null name hashes like
            // an empty string, which only causes a harmless collision.
            hash = (23 * hash) + StringComparer.InvariantCultureIgnoreCase.GetHashCode(obj.modelName ?? string.Empty);
            hash = (23 * hash) + StringComparer.InvariantCultureIgnoreCase.GetHashCode(obj.driverFileName ?? string.Empty);
            // Works out to 8993 + 23 * h(name) + h(file); overflow wraps silently in the default
            // unchecked context.
            return hash;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets / sets model id.
        /// </summary>
        [XmlAttribute]
        public int ModelId
        {
            get { return this.modelId; }
            set { this.modelId = value; }
        }

        /// <summary>
        /// Gets/ set revision no of the driver version.
        /// </summary>
        [XmlAttribute]
        public int Version
        {
            get { return this.version; }
            set { this.version = value; }
        }

        /// <summary>
        /// Gets / sets model name.
        /// </summary>
        [XmlAttribute]
        public string ModelName
        {
            get { return this.modelName; }
            set { this.modelName = value; }
        }

        /// <summary>
        /// Gets / sets manufacturer id.
        /// </summary>
        [XmlAttribute]
        public int ManufacturerId
        {
            get { return this.manufacturerId; }
            set { this.manufacturerId = value; }
        }

        /// <summary>
        /// Gets / sets manufacture name.
        /// </summary>
        [XmlAttribute]
        public string ManufacturerName
        {
            get { return this.manufactureName; }
            set { this.manufactureName = value; }
        }

        /// <summary>
        /// Gets / sets supported driver type.
        /// </summary>
        [XmlAttribute]
        public int SupportedDriverType
        {
            get { return this.supportedDriverType; }
            set { this.supportedDriverType = value; }
        }

        /// <summary>
        /// Gets / sets device type id like TV, AVRouter, Projector etc.
        /// </summary>
        [XmlAttribute]
        public int DeviceTypeId
        {
            get { return this.deviceTypeId; }
            set { this.deviceTypeId = value; }
        }

        /// <summary>
        /// Gets / sets device type name like TV, AVRouter, Projector etc.
        /// </summary>
        [XmlAttribute]
        public string DeviceTypeName
        {
            get { return this.deviceTypeName; }
            set { this.deviceTypeName = value; }
        }

        /// <summary>
        /// Gets / sets driver file name.
        /// </summary>
        [XmlAttribute]
        public string DriverFileName
        {
            // Changing this or ModelName changes the hash, so do not change either while the model
            // sits in a hash-based set or dictionary key.
            get { return this.driverFileName; }
            set { this.driverFileName = value; }
        }

        /// <summary>
        /// Gets / sets driver type name like 2-line Serial, Ethernet etc.
        /// </summary>
        [XmlAttribute]
        public string DriverTypeName
        {
            get { return this.driverTypeName; }
            set { this.driverTypeName = value; }
        }

        #endregion

        #region Protected Members

        /// <summary>
        /// Model id.
        /// </summary>
        protected int modelId;

        /// <summary>
        /// Model name.
        /// </summary>
        protected string modelName;

        /// <summary>
        /// Manufacturer id.
        /// </summary>
        protected int manufacturerId;

        /// <summary>
        /// Manufacture name.
        /// </summary>
        protected string manufactureName;

        /// <summary>
        /// Device type id like TV, AVRouter, Projector etc.
        /// </summary>
        protected int deviceTypeId;

        /// <summary>
        /// Device type name like TV, AVRouter, Projector etc.
        /// </summary>
        protected string deviceTypeName;

        /// <summary>
        /// Driver version number.
        /// </summary>
        protected int version;

        /// <summary>
        /// Driver file name.
        /// </summary>
        protected string driverFileName;

        /// <summary>
        /// Driver type name like 2-line Serial, Ethernet etc.
        /// </summary>
        protected string driverTypeName;

        /// <summary>
        /// Supported driver type.
        /// </summary>
        protected int supportedDriverType;

        #endregion
    }
}
