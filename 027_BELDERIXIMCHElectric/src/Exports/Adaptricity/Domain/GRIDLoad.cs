namespace BELDERIX.IM.CH.Electric.Exports.Adaptricity.Domain {
    using BELDERIX.IM.CH.Electric.Exports.Adaptricity.Mapper;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class GRIDLoad : IAdaptricityObject
    {
        
        private ConnectionPortsTypePort[] connectionPortsField;
        
        private GISType gISField;
        
        private string idField;
        
        private string nameField;
        
        private string descriptionField;
        
        private LoadCategoryEnum loadCategoryField;
        
        private bool loadCategoryFieldSpecified;
        
        private double activeLoadInMegawattField;
        
        private double reactiveLoadInMegavarField;
        
        private double a0PField;
        
        private bool a0PFieldSpecified;
        
        private double a1PField;
        
        private bool a1PFieldSpecified;
        
        private double a2PField;
        
        private bool a2PFieldSpecified;
        
        private double a0QField;
        
        private bool a0QFieldSpecified;
        
        private double a1QField;
        
        private bool a1QFieldSpecified;
        
        private double a2QField;
        
        private bool a2QFieldSpecified;
        
        private double n0PField;
        
        private bool n0PFieldSpecified;
        
        private double n1PField;
        
        private bool n1PFieldSpecified;
        
        private double n2PField;
        
        private bool n2PFieldSpecified;
        
        private double n0QField;
        
        private bool n0QFieldSpecified;
        
        private double n1QField;
        
        private bool n1QFieldSpecified;
        
        private double n2QField;
        
        private bool n2QFieldSpecified;
        
        private double phaseField;
        
        private bool phaseFieldSpecified;
        
        private string voltageDepModelField;
        
        private string bus1IDField;
        
        private bool connectedField;
        
        private bool connectedFieldSpecified;
        
        private double graphicalCoord_xLeftField;
        
        private bool graphicalCoord_xLeftFieldSpecified;
        
        private double graphicalCoord_xRightField;
        
        private bool graphicalCoord_xRightFieldSpecified;
        
        private double graphicalCoord_yTopField;
        
        private bool graphicalCoord_yTopFieldSpecified;
        
        private double graphicalCoord_yBottomField;
        
        private bool graphicalCoord_yBottomFieldSpecified;

        public GRIDLoad()
        {
        }

        public void SetId(long value)
        {
            this.ID = value.ToString();
        }

        public void SetName(string value)
        {
            this.Name = value;
        }

        public void SetDescription(string value)
        {
            this.Description = value;
        }

        public void SetBusId1(string value)
        {
            this.Bus1ID = value;
            this.Connected = true;
            this.ConnectedSpecified = true;
        }

        public void SetBusId2(string value)
        {
        }

        public void AddGis(GISType gis)
        {
            this.GIS = gis;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Port", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public ConnectionPortsTypePort[] ConnectionPorts {
            get {
                return this.connectionPortsField;
            }
            set {
                this.connectionPortsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GISType GIS {
            get {
                return this.gISField;
            }
            set {
                this.gISField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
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
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public LoadCategoryEnum LoadCategory {
            get {
                return this.loadCategoryField;
            }
            set {
                this.loadCategoryField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LoadCategorySpecified {
            get {
                return this.loadCategoryFieldSpecified;
            }
            set {
                this.loadCategoryFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ActiveLoadInMegawatt {
            get {
                return this.activeLoadInMegawattField;
            }
            set {
                this.activeLoadInMegawattField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ReactiveLoadInMegavar {
            get {
                return this.reactiveLoadInMegavarField;
            }
            set {
                this.reactiveLoadInMegavarField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double A0P {
            get {
                return this.a0PField;
            }
            set {
                this.a0PField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool A0PSpecified {
            get {
                return this.a0PFieldSpecified;
            }
            set {
                this.a0PFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double A1P {
            get {
                return this.a1PField;
            }
            set {
                this.a1PField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool A1PSpecified {
            get {
                return this.a1PFieldSpecified;
            }
            set {
                this.a1PFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double A2P {
            get {
                return this.a2PField;
            }
            set {
                this.a2PField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool A2PSpecified {
            get {
                return this.a2PFieldSpecified;
            }
            set {
                this.a2PFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double A0Q {
            get {
                return this.a0QField;
            }
            set {
                this.a0QField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool A0QSpecified {
            get {
                return this.a0QFieldSpecified;
            }
            set {
                this.a0QFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double A1Q {
            get {
                return this.a1QField;
            }
            set {
                this.a1QField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool A1QSpecified {
            get {
                return this.a1QFieldSpecified;
            }
            set {
                this.a1QFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double A2Q {
            get {
                return this.a2QField;
            }
            set {
                this.a2QField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool A2QSpecified {
            get {
                return this.a2QFieldSpecified;
            }
            set {
                this.a2QFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double N0P {
            get {
                return this.n0PField;
            }
            set {
                this.n0PField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool N0PSpecified {
            get {
                return this.n0PFieldSpecified;
            }
            set {
                this.n0PFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double N1P {
            get {
                return this.n1PField;
            }
            set {
                this.n1PField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool N1PSpecified {
            get {
                return this.n1PFieldSpecified;
            }
            set {
                this.n1PFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double N2P {
            get {
                return this.n2PField;
            }
            set {
                this.n2PField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool N2PSpecified {
            get {
                return this.n2PFieldSpecified;
            }
            set {
                this.n2PFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double N0Q {
            get {
                return this.n0QField;
            }
            set {
                this.n0QField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool N0QSpecified {
            get {
                return this.n0QFieldSpecified;
            }
            set {
                this.n0QFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double N1Q {
            get {
                return this.n1QField;
            }
            set {
                this.n1QField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool N1QSpecified {
            get {
                return this.n1QFieldSpecified;
            }
            set {
                this.n1QFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double N2Q {
            get {
                return this.n2QField;
            }
            set {
                this.n2QField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool N2QSpecified {
            get {
                return this.n2QFieldSpecified;
            }
            set {
                this.n2QFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Phase {
            get {
                return this.phaseField;
            }
            set {
                this.phaseField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PhaseSpecified {
            get {
                return this.phaseFieldSpecified;
            }
            set {
                this.phaseFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string VoltageDepModel {
            get {
                return this.voltageDepModelField;
            }
            set {
                this.voltageDepModelField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Bus1ID {
            get {
                return this.bus1IDField;
            }
            set {
                this.bus1IDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Connected {
            get {
                return this.connectedField;
            }
            set {
                this.connectedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ConnectedSpecified {
            get {
                return this.connectedFieldSpecified;
            }
            set {
                this.connectedFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GraphicalCoord_xLeft {
            get {
                return this.graphicalCoord_xLeftField;
            }
            set {
                this.graphicalCoord_xLeftField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GraphicalCoord_xLeftSpecified {
            get {
                return this.graphicalCoord_xLeftFieldSpecified;
            }
            set {
                this.graphicalCoord_xLeftFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GraphicalCoord_xRight {
            get {
                return this.graphicalCoord_xRightField;
            }
            set {
                this.graphicalCoord_xRightField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GraphicalCoord_xRightSpecified {
            get {
                return this.graphicalCoord_xRightFieldSpecified;
            }
            set {
                this.graphicalCoord_xRightFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GraphicalCoord_yTop {
            get {
                return this.graphicalCoord_yTopField;
            }
            set {
                this.graphicalCoord_yTopField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GraphicalCoord_yTopSpecified {
            get {
                return this.graphicalCoord_yTopFieldSpecified;
            }
            set {
                this.graphicalCoord_yTopFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GraphicalCoord_yBottom {
            get {
                return this.graphicalCoord_yBottomField;
            }
            set {
                this.graphicalCoord_yBottomField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GraphicalCoord_yBottomSpecified {
            get {
                return this.graphicalCoord_yBottomFieldSpecified;
            }
            set {
                this.graphicalCoord_yBottomFieldSpecified = value;
            }
        }
    }
}
