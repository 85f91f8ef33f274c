namespace Schemas {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class MallConfig {
        
        private MallConfigMallAttr mallAttrField;
        
        /// <remarks/>
        public MallConfigMallAttr MallAttr {
            get {
                return this.mallAttrField;
            }
            set {
                this.mallAttrField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class MallConfigMallAttr {
        
        private MallConfigMallAttrStar[] starField;
        
        private MallConfigMallAttrDiamond[] diamondField;
        
        private MallConfigMallAttrItem[] itemField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Star")]
        public MallConfigMallAttrStar[] Star {
            get {
                return this.starField;
            }
            set {
                this.starField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Diamond")]
        public MallConfigMallAttrDiamond[] Diamond {
            get {
                return this.diamondField;
            }
            set {
                this.diamondField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Item")]
        public MallConfigMallAttrItem[] Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
}
