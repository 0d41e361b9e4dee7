/*
 * Holds a manufacturer name, model name and model ID for XML serialization; ManufacturerName and
 * ManufacturerModelID carry [XmlAttribute] and become attributes, while ModelName has no such
 * attribute and is written as a child element.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Lanterex.Drivers.Catalog.Data_Objects
{
    public class ManufacturerModel
    {
        string mfg_name;
        string model_name;
        int model_id;

        [XmlAttribute]
        public string ManufacturerName
        {
            get { return mfg_name;}
            set { mfg_name = value;}
        }

        public string ModelName
        {
            get { return model_name;}
            set { model_name = value;}
        }
        [XmlAttribute]
        public int ManufacturerModelID
        {
            get { return model_id;}
            set { model_id = value;}
        }
    }
}
