/*
 * Maps the attributes of one XML element onto properties for XmlSerializer. Each property is bound
 * through XmlAttribute to an attribute of the same lowercase name. No value is checked, converted
 * or interpreted here; the getters and setters only store and return the attribute values.
 */
using System;
using System.Xml.Serialization;

namespace Lanterex.Drivers.Catalog
{
    /// <summary>
    /// Serializable covers runtime serialization only. XmlSerializer relies on the XmlAttribute
    /// markers and on the implicit public parameterless constructor.
    /// </summary>
    [Serializable]
    public class String_portion 
    {

        private string _type;
        private string _str_format;
        /// <summary>
        /// For the int attributes, XmlSerializer parses the attribute text as an integer on read,
        /// so non-numeric text makes deserialization throw. When an attribute is absent, the field
        /// keeps its default of 0.
        /// </summary>
        private int    _min;
        private int    _max;
        private int    _step;
        /// <summary>
        /// When a string attribute is absent, its field stays null rather than becoming an empty
        /// string.
        /// </summary>
        private string _chksum_op;
        private string _chksum_sb;
        private int    _chksum_start;
        private int    _chksum_end;
        private string _value;
        private string _pre;
        private string _mid;

        [XmlAttribute("type")]
        public string type
        {
            get { return _type;}
            set { _type = value;}
        }

        [XmlAttribute("value")]
        public string value
        {
            get { return _value;}
            // Inside this setter, value still means the incoming argument rather than the property
            // itself, so the new text is stored in _value.
            set { _value = value;}
        }

        [XmlAttribute("str_format")]
        public string str_format
        {
            get { return _str_format;}
            set { _str_format = value;}
        }

        [XmlAttribute("min")]
        public int min
        {
            get { return _min;}
            set { _min = value;}
        }

        [XmlAttribute("max")]
        public int max
        {
            get { return _max;}
            set { _max = value;}
        }

        [XmlAttribute("step")]
        public int step
        {
            get { return _step;}
            set { _step = value;}
        }

        [XmlAttribute("chksum_op")]
        public string chksum_op
        {
            get { return _chksum_op;}
            set { _chksum_op = value;}
        }

        [XmlAttribute("chksum_sb")]
        public string chksum_sb
        {
            get { return _chksum_sb;}
            set { _chksum_sb = value;}
        }

        [XmlAttribute("chksum_start")]
        public int chksum_start
        {
            get { return _chksum_start;}
            set { _chksum_start = value;}
        }

        [XmlAttribute("chksum_end")]
        public int chksum_end
        {
            get { return _chksum_end;}
            set { _chksum_end = value;}
        }
        [XmlAttribute("pre")]
        public string pre
        {
            get { return _pre; }
            set { _pre = value; }
        }
        [XmlAttribute("mid")]
        public string mid
        {
            get { return _mid; }
            set { _mid = value; }
        }
    }
}
