namespace Schemas {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class AchieveConfig {
        
        private AchieveConfigAchieveAttr[] achieveAttrField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AchieveAttr")]
        public AchieveConfigAchieveAttr[] AchieveAttr {
            get {
                return this.achieveAttrField;
            }
            set {
                this.achieveAttrField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class AchieveConfigAchieveAttr {
        
        private AchieveConfigAchieveAttrRequire requireField;
        
        private int idField;
        
        private string nameField;
        
        private string explainField;
        
        private string iconField;
        
        private int awardField;
        
        /// <remarks/>
        public AchieveConfigAchieveAttrRequire require {
            get {
                return this.requireField;
            }
            set {
                this.requireField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string explain {
            get {
                return this.explainField;
            }
            set {
                this.explainField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string icon {
            get {
                return this.iconField;
            }
            set {
                this.iconField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int award {
            get {
                return this.awardField;
            }
            set {
                this.awardField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class AchieveConfigAchieveAttrRequire {
        
        private int achieve_typeField;
        
        private int numField;
        
        private int someField;
        
        private int map_idField;
        
        private int boss_idField;
        
        private int item_idField;
        
        private int barrier_idField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int achieve_type {
            get {
                return this.achieve_typeField;
            }
            set {
                this.achieve_typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int num {
            get {
                return this.numField;
            }
            set {
                this.numField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int some {
            get {
                return this.someField;
            }
            set {
                this.someField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int map_id {
            get {
                return this.map_idField;
            }
            set {
                this.map_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int boss_id {
            get {
                return this.boss_idField;
            }
            set {
                this.boss_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int item_id {
            get {
                return this.item_idField;
            }
            set {
                this.item_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int barrier_id {
            get {
                return this.barrier_idField;
            }
            set {
                this.barrier_idField = value;
            }
        }
    }
}
