using System;
using System.Xml.Serialization;

namespace Lanterex.Drivers.Catalog
{
    /// <summary>
    /// One command of an MLL driver's command_strings XML: its name and the string portions that
    /// build it.
    /// </summary>
    [Serializable]
    public class MLLCommand
    {
        [XmlAttribute("name")]
        public string name { get; set; }

        [XmlElement("string_portion", Type = typeof(String_portion))]
        public String_portionCollection string_portions { get; set; }
    }
}
