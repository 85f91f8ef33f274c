namespace Schemas {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class CharacterConfig {
        
        private CharacterConfigCharacterAttr[] characterAttrField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CharacterAttr")]
        public CharacterConfigCharacterAttr[] CharacterAttr {
            get {
                return this.characterAttrField;
            }
            set {
                this.characterAttrField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class CharacterConfigCharacterAttr {
        
        private CharacterConfigCharacterAttrAbility[] abilityField;
        
        private CharacterConfigCharacterAttrLockAttr lockAttrField;
        
        private int idField;
        
        private string nameField;
        
        private string explainField;
        
        private int get_playerField;
        
        private string modelField;
        
        private int scene_idField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ability")]
        public CharacterConfigCharacterAttrAbility[] ability {
            get {
                return this.abilityField;
            }
            set {
                this.abilityField = value;
            }
        }
        
        /// <remarks/>
        public CharacterConfigCharacterAttrLockAttr lockAttr {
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
        public int get_player {
            get {
                return this.get_playerField;
            }
            set {
                this.get_playerField = value;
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int scene_id {
            get {
                return this.scene_idField;
            }
            set {
                this.scene_idField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class CharacterConfigCharacterAttrAbility {
        
        private int levelField;
        
        private int add_baseField;
        
        private int add_itemField;
        
        private int item_idField;
        
        private int first_item_idField;
        
        private int first_resurrectField;
        
        private int add_DBField;
        
        private int add_scoreField;
        
        private int add_starField;
        
        private string explain_baseField;
        
        private string explain_specialField;
        
        private int up_diamondField;
        
        private int up_starField;
        
        private int up_RMBField;
        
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
        public int add_base {
            get {
                return this.add_baseField;
            }
            set {
                this.add_baseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int add_item {
            get {
                return this.add_itemField;
            }
            set {
                this.add_itemField = value;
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
        public int first_item_id {
            get {
                return this.first_item_idField;
            }
            set {
                this.first_item_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int first_resurrect {
            get {
                return this.first_resurrectField;
            }
            set {
                this.first_resurrectField = value;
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
        public int add_star {
            get {
                return this.add_starField;
            }
            set {
                this.add_starField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string explain_base {
            get {
                return this.explain_baseField;
            }
            set {
                this.explain_baseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string explain_special {
            get {
                return this.explain_specialField;
            }
            set {
                this.explain_specialField = value;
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
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class CharacterConfigCharacterAttrLockAttr {
        
        private int lock_typeField;
        
        private int lock_starField;
        
        private int lock_diamondField;
        
        private int lock_RMBField;
        
        private int lock_item_idField;
        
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
        public int lock_item_id {
            get {
                return this.lock_item_idField;
            }
            set {
                this.lock_item_idField = value;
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
