/*
 * Holds one string entry of a driver descriptor. It records the entry's id, length, name and
 * display name, its set, query and validity labels, and its data type, all as plain settable
 * properties.
 */
using System;

namespace Lanterex.Drivers.Catalog.Data_Objects
{
    /// <summary>
    /// One string of a driver descriptor's strings element.
    /// </summary>
    [Serializable]
    public class DriverString
    {
        private int id;
        private int length;
        private string name;
        private string guiName;
        private string setLabel;
        private string queryLabel;
        private string validityLabel;
        private string dataType;

        /// <summary>
        /// Every string field starts as an empty string, so readers get empty text rather than null
        /// until something is assigned. ID and Length start at 0.
        /// </summary>
        public DriverString()
        {
            name = "";
            guiName = "";
            setLabel = "";
            queryLabel = "";
            validityLabel = "";
            dataType = "";
        }

        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        public int Length
        {
            get { return length; }
            set { length = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string GuiName
        {
            get { return guiName; }
            set { guiName = value; }
        }

        public string SetLabel
        {
            get { return setLabel; }
            set { setLabel = value; }
        }

        public string QueryLabel
        {
            get { return queryLabel; }
            set { queryLabel = value; }
        }

        public string ValidityLabel
        {
            get { return validityLabel; }
            set { validityLabel = value; }
        }

        public string DataType
        {
            get { return dataType; }
            set { dataType = value; }
        }
    }
}
