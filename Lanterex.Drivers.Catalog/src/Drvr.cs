namespace Lanterex.Drivers.Catalog {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class Drvr {
        
        private string nmField;
        
        private long tsField;
        
        private long szField;
        
        private int locField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nm {
            get {
                return this.nmField;
            }
            set {
                this.nmField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long ts {
            get {
                return this.tsField;
            }
            set {
                this.tsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long sz {
            get {
                return this.szField;
            }
            set {
                this.szField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int loc {
            get {
                return this.locField;
            }
            set {
                this.locField = value;
            }
        }
    }
}
