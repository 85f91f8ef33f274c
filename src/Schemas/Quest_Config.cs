namespace Schemas {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class QuestConfig {
        
        private QuestConfigQusetAttr qusetAttrField;
        
        /// <remarks/>
        public QuestConfigQusetAttr QusetAttr {
            get {
                return this.qusetAttrField;
            }
            set {
                this.qusetAttrField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class QuestConfigQusetAttr {
        
        private QuestConfigQusetAttrQuest_level[] quest_levelField;
        
        private QuestConfigQusetAttrQuest_day quest_dayField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Quest_level")]
        public QuestConfigQusetAttrQuest_level[] Quest_level {
            get {
                return this.quest_levelField;
            }
            set {
                this.quest_levelField = value;
            }
        }
        
        /// <remarks/>
        public QuestConfigQusetAttrQuest_day Quest_day {
            get {
                return this.quest_dayField;
            }
            set {
                this.quest_dayField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class QuestConfigQusetAttrQuest_level {
        
        private QuestConfigQusetAttrQuest_levelRequire requireField;
        
        private QuestConfigQusetAttrQuest_levelAward awardField;
        
        private int difficult_typeField;
        
        private string explainField;
        
        private int diamondField;
        
        /// <remarks/>
        public QuestConfigQusetAttrQuest_levelRequire require {
            get {
                return this.requireField;
            }
            set {
                this.requireField = value;
            }
        }
        
        /// <remarks/>
        public QuestConfigQusetAttrQuest_levelAward award {
            get {
                return this.awardField;
            }
            set {
                this.awardField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int difficult_type {
            get {
                return this.difficult_typeField;
            }
            set {
                this.difficult_typeField = value;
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
        public int diamond {
            get {
                return this.diamondField;
            }
            set {
                this.diamondField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class QuestConfigQusetAttrQuest_levelRequire {
        
        private int quest_typeField;
        
        private int someField;
        
        private int map_idField;
        
        private int numField;
        
        private int item_idField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int quest_type {
            get {
                return this.quest_typeField;
            }
            set {
                this.quest_typeField = value;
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
        public int item_id {
            get {
                return this.item_idField;
            }
            set {
                this.item_idField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class QuestConfigQusetAttrQuest_levelAward {
        
        private int nEField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int NE {
            get {
                return this.nEField;
            }
            set {
                this.nEField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class QuestConfigQusetAttrQuest_day {
        
        private QuestConfigQusetAttrQuest_dayAttr[] attrField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("attr")]
        public QuestConfigQusetAttrQuest_dayAttr[] attr {
            get {
                return this.attrField;
            }
            set {
                this.attrField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class QuestConfigQusetAttrQuest_dayAttr {
        
        private int idField;
        
        private string iconField;
        
        private string nameField;
        
        private string explainField;
        
        private int item_idField;
        
        private int item_numField;
        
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
        public int item_num {
            get {
                return this.item_numField;
            }
            set {
                this.item_numField = value;
            }
        }
    }
}
