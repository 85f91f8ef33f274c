using System;
using System.Xml.Serialization;

namespace Schemas
{

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
public class SceneConfig {
    
    private SceneConfigStyle[] styleField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("Style")]
    public SceneConfigStyle[] Style {
        get {
            return this.styleField;
        }
        set {
            this.styleField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class SceneConfigStyle {
    
    private SceneConfigStyleView[] viewField;
    
    private string sceneNameField;
    
    private string bossNameField;
    
    private string startNameField;
    
    private int idField;
    
    private int unLockConditionField;
    
    private bool unLockField;

    private string descriptionField;
    
    private int startCostField;

    private float sizeField;
    
    private bool loadedField;

    private string newMapField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("View")]
    public SceneConfigStyleView[] View {
        get {
            return this.viewField;
        }
        set {
            this.viewField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string SceneName {
        get {
            return this.sceneNameField;
        }
        set {
            this.sceneNameField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string BossName {
        get {
            return this.bossNameField;
        }
        set {
            this.bossNameField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string StartName {
        get {
            return this.startNameField;
        }
        set {
            this.startNameField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int ID {
        get {
            return this.idField;
        }
        set {
            this.idField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int UnLockCondition
    {
        get
        {
            return this.unLockConditionField;
        }
        set
        {
            this.unLockConditionField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool UnLock
    {
        get
        {
            return true;
        }
        set
        {
            this.unLockField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Description
    {
        get
        {
            return this.descriptionField;
        }
        set
        {
            this.descriptionField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int StartCost {
        get {
            return this.startCostField;
        }
        set {
            this.startCostField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public float Size {
        get {
            return this.sizeField;
        }
        set {
            this.sizeField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool Loaded
    {
        get
        {
            return this.loadedField;
        }
        set
        {
            this.loadedField = value;
        }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string NewMap
    {
        get
        {
            return this.newMapField;
        }
        set
        {
            this.newMapField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class SceneConfigStyleView {
    
    private SceneConfigStyleViewObstacle[] obstacleField;
    
    private string nameField;

    private int typeField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("Obstacle")]
    public SceneConfigStyleViewObstacle[] Obstacle {
        get {
            return this.obstacleField;
        }
        set {
            this.obstacleField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Name {
        get {
            return this.nameField;
        }
        set {
            this.nameField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int Type {
        get {
            return this.typeField;
        }
        set {
            this.typeField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class SceneConfigStyleViewObstacle {
    
    private SceneConfigStyleViewObstacleSection[] sectionField;
    
    private int levelField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("Section")]
    public SceneConfigStyleViewObstacleSection[] Section {
        get {
            return this.sectionField;
        }
        set {
            this.sectionField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int Level {
        get {
            return this.levelField;
        }
        set {
            this.levelField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "0.0.0.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class SceneConfigStyleViewObstacleSection {
    
    private string nameField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Name {
        get {
            return this.nameField;
        }
        set {
            this.nameField = value;
        }
    }
}

}
