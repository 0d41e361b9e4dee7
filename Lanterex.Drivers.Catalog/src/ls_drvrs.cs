namespace Lanterex.Drivers.Catalog {
    using System.Xml.Serialization;
    using System.Collections.Generic;
    
    
    /// <summary>
    ///This class is used to deserialize the XML driver catalog.
    ///</summary>
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ls_drvrs {
        
        private List<Drvr> itemsField = new List<Drvr>();
        
        [System.Xml.Serialization.XmlElementAttribute("drvr", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public List<Drvr> Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }
}
