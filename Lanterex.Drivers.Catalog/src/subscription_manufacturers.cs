/*
 * XML serialization classes for the driver subscription file. The root holds repeated mfg elements
 * with no wrapper. Each mfg holds an mfg_name element and a devices element, which wraps device
 * elements that each carry one dev_type_name. The lists are created empty with every object, so a
 * file with no mfg or device elements reads back as empty lists, not null. The setters can still
 * replace a list, null included.
 */
namespace Lanterex.Drivers.Catalog {
    using System.Xml.Serialization;
    using System.Collections.Generic;
    
    
    /// <summary>
    ///This class is used to (de)serialize the driver subscription file: the manufacturers and,
    ///for each, the device types the user subscribed to.
    ///</summary>
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class subscription_manufacturers {
        
        private List<Mfg> mfgField = new List<Mfg>();
        
        /// <summary>
        /// No XmlArray wrapper here, so each list entry becomes its own mfg element directly under
        /// the root; devices is wrapped instead.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("mfg", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public List<Mfg> mfg {
            get {
                return this.mfgField;
            }
            set {
                this.mfgField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class Mfg {
        
        private string mfg_nameField;
        
        private List<Device> devicesField = new List<Device>();
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string mfg_name {
            get {
                return this.mfg_nameField;
            }
            set {
                this.mfg_nameField = value;
            }
        }
        
        /// <summary>
        /// XmlArray writes one devices element around the list, and XmlArrayItem names each entry
        /// inside it device.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("device", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public List<Device> devices {
            get {
                return this.devicesField;
            }
            set {
                this.devicesField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class Device {
        
        /// <summary>
        /// The only data kept per device is the type name; nothing here ties it to a driver or
        /// model.
        /// </summary>
        private string dev_type_nameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dev_type_name {
            get {
                return this.dev_type_nameField;
            }
            set {
                this.dev_type_nameField = value;
            }
        }
    }
}
