namespace BELDERIX.IM.DisplayTools.FdoLayerManager.PlugIn.Serialization {
  using System.Xml.Serialization;
  [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
  [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
  public class MgLayerMan {
    
    private string nameField;
    
    private string descriptionField;
    
    private MgLayerManMapLayer[] mapLayerField;
    
    private string versionField;

    public string Name {
      get {
  return this.nameField;
      }
      set {
  this.nameField = value;
      }
    }
    
    public string Description {
      get {
  return this.descriptionField;
      }
      set {
  this.descriptionField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("MapLayer")]
    public MgLayerManMapLayer[] MapLayer {
      get {
  return this.mapLayerField;
      }
      set {
  this.mapLayerField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string version {
      get {
  return this.versionField;
      }
      set {
  this.versionField = value;
      }
    }
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
  public class MgLayerManMapLayer {
    
    private string nameField;
    
    private string resourceIdField;

    public string Name {
      get {
  return this.nameField;
      }
      set {
  this.nameField = value;
      }
    }
    
    public string ResourceId {
      get {
  return this.resourceIdField;
      }
      set {
  this.resourceIdField = value;
      }
    }
  }


  [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
  [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
  public class MgLayerSettings {
    
    private string nameField;
    
    private string descriptionField;
    
    private MgLayerSettingsMapLayer[] mapLayerField;
    
    private string versionField;

    public string Name {
      get {
  return this.nameField;
      }
      set {
  this.nameField = value;
      }
    }
    
    public string Description {
      get {
  return this.descriptionField;
      }
      set {
  this.descriptionField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("MapLayer")]
    public MgLayerSettingsMapLayer[] MapLayer {
      get {
  return this.mapLayerField;
      }
      set {
  this.mapLayerField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string version {
      get {
  return this.versionField;
      }
      set {
  this.versionField = value;
      }
    }
  }
  [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
  public class MgLayerSettingsMapLayer
  {

    private string nameField;

    private string schemaNameField;

    private bool selectableField;

    private bool selectableFieldSpecified;

    private bool visibleField;

    private bool visibleFieldSpecified;

    private string groupField;

    public string Name
    {
      get
      {
        return this.nameField;
      }
      set
      {
        this.nameField = value;
      }
    }

    public string SchemaName
    {
      get
      {
        return this.schemaNameField;
      }
      set
      {
        this.schemaNameField = value;
      }
    }

    public bool Selectable
    {
      get
      {
        return this.selectableField;
      }
      set
      {
        this.selectableField = value;
      }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool SelectableSpecified
    {
      get
      {
        return this.selectableFieldSpecified;
      }
      set
      {
        this.selectableFieldSpecified = value;
      }
    }

    public bool Visible
    {
      get
      {
        return this.visibleField;
      }
      set
      {
        this.visibleField = value;
      }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool VisibleSpecified
    {
      get
      {
        return this.visibleFieldSpecified;
      }
      set
      {
        this.visibleFieldSpecified = value;
      }
    }

    public string Group
    {
      get
      {
        return this.groupField;
      }
      set
      {
        this.groupField = value;
      }
    }

  }



}
