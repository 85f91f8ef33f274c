namespace Schemas {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class PetConfig {
        
        private PetConfigPetAttr[] petAttrField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PetAttr")]
        public PetConfigPetAttr[] PetAttr {
            get {
                return this.petAttrField;
            }
            set {
                this.petAttrField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class PetConfigPetAttr {
        
        private PetConfigPetAttrAbility[] abilityField;
        
        private PetConfigPetAttrLockAttr lockAttrField;
        
        private int idField;
        
        private string nameField;
        
        private string modelField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ability")]
        public PetConfigPetAttrAbility[] ability {
            get {
                return this.abilityField;
            }
            set {
                this.abilityField = value;
            }
        }
        
        /// <remarks/>
        public PetConfigPetAttrLockAttr lockAttr {
            get {
                return this.lockAttrField;
            }
            set {
                this.lockAttrField = value;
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
        public string model {
            get {
                return this.modelField;
            }
            set {
                this.modelField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class PetConfigPetAttrAbility {
        
        private int levelField;
        
        private int add_item_timeField;
        
        private int add_scoreField;
        
        private int add_DBField;
        
        private int item_idField;
        
        private int up_diamondField;
        
        private int up_starField;
        
        private int up_RMBField;
        
        private string explain_base_oneField;
        
        private string explain_base_twoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int level {
            get {
                return this.levelField;
            }
            set {
                this.levelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int add_item_time {
            get {
                return this.add_item_timeField;
            }
            set {
                this.add_item_timeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int add_score {
            get {
                return this.add_scoreField;
            }
            set {
                this.add_scoreField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int add_DB {
            get {
                return this.add_DBField;
            }
            set {
                this.add_DBField = value;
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
        public int up_diamond {
            get {
                return this.up_diamondField;
            }
            set {
                this.up_diamondField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int up_star {
            get {
                return this.up_starField;
            }
            set {
                this.up_starField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int up_RMB {
            get {
                return this.up_RMBField;
            }
            set {
                this.up_RMBField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string explain_base_one {
            get {
                return this.explain_base_oneField;
            }
            set {
                this.explain_base_oneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string explain_base_two {
            get {
                return this.explain_base_twoField;
            }
            set {
                this.explain_base_twoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class PetConfigPetAttrLockAttr {
        
        private int lock_typeField;
        
        private int lock_starField;
        
        private int lock_diamondField;
        
        private int lock_RMBField;
        
        private int lock_item_numField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int lock_type {
            get {
                return this.lock_typeField;
            }
            set {
                this.lock_typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int lock_star {
            get {
                return this.lock_starField;
            }
            set {
                this.lock_starField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int lock_diamond {
            get {
                return this.lock_diamondField;
            }
            set {
                this.lock_diamondField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int lock_RMB {
            get {
                return this.lock_RMBField;
            }
            set {
                this.lock_RMBField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int lock_item_num {
            get {
                return this.lock_item_numField;
            }
            set {
                this.lock_item_numField = value;
            }
        }
    }
}
