using System.Collections.Generic;
using System.Xml.Serialization;

namespace BELDERIX.IM.CH.Electric.Exports.Adaptricity.Domain
{
    using BELDERIX.IM.CH.Electric.Exports.Adaptricity.Mapper;

    #pragma warning disable 1591
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class GRID
    {
        private string descriptionField;

        private GRIDNode[] bUSBAR_NODEField;

        private GRIDLINE lINEField;

        private GRIDLINEWITHVOLTAGEREGULATOR lINEWITHVOLTAGEREGULATORField;

        private object aSYMMETRIC_LINEField;

        private object aSYMMETRIC_TRANSFORMERField;

        private object tREEWTRANSFORMERField;

        private object sHUNTField;

        private GRIDDiscSwitch[] dISCSWITCHField;

        private GRIDLoadSwitch[] lOADSWITCHField;

        private GRIDCircuitBreaker[] cIRC_BREAKERField;

        private GRIDLoad[] lOADField;

        private GRIDGenerator[] gENERATORField;

        private GRIDTRANSFORMER tRANSFORMERField;

        private GRIDFeeder[] fEEDERField;

        private string dPGXMLVersionField;

        private List<GRIDNode> nodeList = new List<GRIDNode>();

        private List<GRIDDiscSwitch> discSwitchList = new List<GRIDDiscSwitch>();

        private List<GRIDLoadSwitch> loadSwitchList = new List<GRIDLoadSwitch>();

        private List<GRIDCircuitBreaker> circuitBreakerList = new List<GRIDCircuitBreaker>();

        private List<GRIDLoad> loadList = new List<GRIDLoad>();

        private List<GRIDGenerator> generatorList = new List<GRIDGenerator>();

        private List<GRIDFeeder> feederList = new List<GRIDFeeder>();

        /// <remarks/>
        public GRID()
        {
        }

        public GRID(string gridDescription, string dPGXMLVersionInfo)
        {
            description = gridDescription;
            DPGXMLVersion = dPGXMLVersionInfo;
        }

        public void AddGridLine(GRIDLINELine lineToAdd)
        {
            if (LINE == null) 
                LINE = new GRIDLINE();
            LINE.AddLine(lineToAdd);
        }

        public void AddBusBarNode(GRIDNode nodeToAdd)
        {
            if(BUSBAR_NODE == null)
                BUSBAR_NODE = new GRIDNode[0];
            nodeList.Add(nodeToAdd);
            BUSBAR_NODE = nodeList.ToArray();
        }

        public void AddDiscSwitch(GRIDDiscSwitch nodeToAdd)
        {
            if (DISCSWITCH == null)
                DISCSWITCH = new GRIDDiscSwitch[0];
            discSwitchList.Add(nodeToAdd);
            DISCSWITCH = discSwitchList.ToArray();
        }

        public void AddLoadSwitch(GRIDLoadSwitch nodeToAdd)
        {
            if (LOADSWITCH == null) 
                LOADSWITCH = new GRIDLoadSwitch[0];
            loadSwitchList.Add(nodeToAdd);
            LOADSWITCH = loadSwitchList.ToArray();
        }

        public void AddCircuitBreaker(GRIDCircuitBreaker nodeToAdd)
        {
            if (CIRC_BREAKER == null)
                CIRC_BREAKER = new GRIDCircuitBreaker[0];
            circuitBreakerList.Add(nodeToAdd);
            CIRC_BREAKER = circuitBreakerList.ToArray();
        }

        public void AddLoad(GRIDLoad nodeToAdd)
        {
            if(LOAD == null)
                LOAD = new GRIDLoad[0];
            loadList.Add(nodeToAdd);
            LOAD = loadList.ToArray();
        }

        public void AddGenerator(GRIDGenerator nodeToAdd)
        {
            if (GENERATOR == null)
                GENERATOR = new GRIDGenerator[0];
            generatorList.Add(nodeToAdd);
            GENERATOR = generatorList.ToArray();
        }

        public void AddTransformer(GRIDTRANSFORMERTransformer nodeToAdd)
        {
            if (TRANSFORMER == null)
                TRANSFORMER = new GRIDTRANSFORMER();
            TRANSFORMER.AddTransformer(nodeToAdd);
        }

        public void AddFeeder(GRIDFeeder nodeToAdd)
        {
            if (FEEDER == null)
                FEEDER = new GRIDFeeder[0];
            feederList.Add(nodeToAdd);
            FEEDER = feederList.ToArray();
        }

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string description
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
        [XmlArray(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlArrayItem("Node", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        public GRIDNode[] BUSBAR_NODE
        {
            get
            {
                return this.bUSBAR_NODEField;
            }
            set
            {
                this.bUSBAR_NODEField = value;
            }
        }

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GRIDLINE LINE
        {
            get
            {
                return this.lINEField;
            }
            set
            {
                this.lINEField = value;
            }
        }

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GRIDLINEWITHVOLTAGEREGULATOR LINEWITHVOLTAGEREGULATOR
        {
            get
            {
                return this.lINEWITHVOLTAGEREGULATORField;
            }
            set
            {
                this.lINEWITHVOLTAGEREGULATORField = value;
            }
        }

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object ASYMMETRIC_LINE
        {
            get
            {
                return this.aSYMMETRIC_LINEField;
            }
            set
            {
                this.aSYMMETRIC_LINEField = value;
            }
        }

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object ASYMMETRIC_TRANSFORMER
        {
            get
            {
                return this.aSYMMETRIC_TRANSFORMERField;
            }
            set
            {
                this.aSYMMETRIC_TRANSFORMERField = value;
            }
        }

        /// <remarks/>
        [XmlElement("TREE-W-TRANSFORMER", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object TREEWTRANSFORMER
        {
            get
            {
                return this.tREEWTRANSFORMERField;
            }
            set
            {
                this.tREEWTRANSFORMERField = value;
            }
        }

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object SHUNT
        {
            get
            {
                return this.sHUNTField;
            }
            set
            {
                this.sHUNTField = value;
            }
        }

        /// <remarks/>
        [XmlArray(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlArrayItem("DiscSwitch", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        public GRIDDiscSwitch[] DISCSWITCH
        {
            get
            {
                return this.dISCSWITCHField;
            }
            set
            {
                this.dISCSWITCHField = value;
            }
        }

        /// <remarks/>
        [XmlArray(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlArrayItem("LoadSwitch", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        public GRIDLoadSwitch[] LOADSWITCH
        {
            get
            {
                return this.lOADSWITCHField;
            }
            set
            {
                this.lOADSWITCHField = value;
            }
        }

        /// <remarks/>
        [XmlArray(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlArrayItem("CircuitBreaker", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        public GRIDCircuitBreaker[] CIRC_BREAKER
        {
            get
            {
                return this.cIRC_BREAKERField;
            }
            set
            {
                this.cIRC_BREAKERField = value;
            }
        }

        /// <remarks/>
        [XmlArray(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlArrayItem("Load", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        public GRIDLoad[] LOAD
        {
            get
            {
                return this.lOADField;
            }
            set
            {
                this.lOADField = value;
            }
        }

        /// <remarks/>
        [XmlArray(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlArrayItem("Generator", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        public GRIDGenerator[] GENERATOR
        {
            get
            {
                return this.gENERATORField;
            }
            set
            {
                this.gENERATORField = value;
            }
        }

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GRIDTRANSFORMER TRANSFORMER
        {
            get
            {
                return this.tRANSFORMERField;
            }
            set
            {
                this.tRANSFORMERField = value;
            }
        }

        /// <remarks/>
        [XmlArray(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlArrayItem("Feeder", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        public GRIDFeeder[] FEEDER
        {
            get
            {
                return this.fEEDERField;
            }
            set
            {
                this.fEEDERField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string DPGXMLVersion
        {
            get
            {
                return this.dPGXMLVersionField;
            }
            set
            {
                this.dPGXMLVersionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class GRIDCircuitBreaker : IAdaptricityObject
    {
        private GISType gISField;

        private string idField;

        private string nameField;

        private string descriptionField;

        private string constructionYearField;

        private double resistanceInMilliOhmField;

        private bool resistanceInMilliOhmFieldSpecified;

        private double reactanceInMilliOhmField;

        private bool reactanceInMilliOhmFieldSpecified;

        private double ratedCurrentInAmpereField;

        private bool ratedCurrentInAmpereFieldSpecified;

        private double maxBreakingCurrentInAmpereField;

        private bool maxBreakingCurrentInAmpereFieldSpecified;

        private double ratedVoltageInKilovoltField;

        private bool ratedVoltageInKilovoltFieldSpecified;

        private double maximumIkTwoField;

        private bool maximumIkTwoFieldSpecified;

        private string bus1IDField;

        private string bus2IDField;

        private bool connectedAtBus1Field;

        private bool connectedAtBus1FieldSpecified;

        private bool connectedAtBus2Field;

        private bool connectedAtBus2FieldSpecified;

        /// <remarks/>
        public GRIDCircuitBreaker()
        {
        }

        public void SetId(long value)
        {
            ID = value.ToString();
        }

        public void SetName(string value)
        {
            Name = value;
        }

        public void SetDescription(string value)
        {
            Description = value;
        }

        public void SetBusId1(string value)
        {
            Bus1ID = value;
            ConnectedAtBus1 = true;
            ConnectedAtBus1Specified = true;
        }

        public void SetBusId2(string value)
        {
            Bus2ID = value;
            ConnectedAtBus2 = true;
            ConnectedAtBus2Specified = true;
        }

        public void AddGis(GISType gis)
        {
            GIS = gis;
        }

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GISType GIS
        {
            get
            {
                return this.gISField;
            }
            set
            {
                this.gISField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute(DataType = "integer")]
        public string ID
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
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

        /// <remarks/>
        [XmlAttribute()]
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
        [XmlAttribute(DataType = "integer")]
        public string ConstructionYear
        {
            get
            {
                return this.constructionYearField;
            }
            set
            {
                this.constructionYearField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public double ResistanceInMilliOhm
        {
            get
            {
                return this.resistanceInMilliOhmField;
            }
            set
            {
                this.resistanceInMilliOhmField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool ResistanceInMilliOhmSpecified
        {
            get
            {
                return this.resistanceInMilliOhmFieldSpecified;
            }
            set
            {
                this.resistanceInMilliOhmFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public double ReactanceInMilliOhm
        {
            get
            {
                return this.reactanceInMilliOhmField;
            }
            set
            {
                this.reactanceInMilliOhmField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool ReactanceInMilliOhmSpecified
        {
            get
            {
                return this.reactanceInMilliOhmFieldSpecified;
            }
            set
            {
                this.reactanceInMilliOhmFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public double RatedCurrentInAmpere
        {
            get
            {
                return this.ratedCurrentInAmpereField;
            }
            set
            {
                this.ratedCurrentInAmpereField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool RatedCurrentInAmpereSpecified
        {
            get
            {
                return this.ratedCurrentInAmpereFieldSpecified;
            }
            set
            {
                this.ratedCurrentInAmpereFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public double MaxBreakingCurrentInAmpere
        {
            get
            {
                return this.maxBreakingCurrentInAmpereField;
            }
            set
            {
                this.maxBreakingCurrentInAmpereField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool MaxBreakingCurrentInAmpereSpecified
        {
            get
            {
                return this.maxBreakingCurrentInAmpereFieldSpecified;
            }
            set
            {
                this.maxBreakingCurrentInAmpereFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public double RatedVoltageInKilovolt
        {
            get
            {
                return this.ratedVoltageInKilovoltField;
            }
            set
            {
                this.ratedVoltageInKilovoltField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool RatedVoltageInKilovoltSpecified
        {
            get
            {
                return this.ratedVoltageInKilovoltFieldSpecified;
            }
            set
            {
                this.ratedVoltageInKilovoltFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public double MaximumIkTwo
        {
            get
            {
                return this.maximumIkTwoField;
            }
            set
            {
                this.maximumIkTwoField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool MaximumIkTwoSpecified
        {
            get
            {
                return this.maximumIkTwoFieldSpecified;
            }
            set
            {
                this.maximumIkTwoFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute(DataType = "integer")]
        public string Bus1ID
        {
            get
            {
                return this.bus1IDField;
            }
            set
            {
                this.bus1IDField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute(DataType = "integer")]
        public string Bus2ID
        {
            get
            {
                return this.bus2IDField;
            }
            set
            {
                this.bus2IDField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public bool ConnectedAtBus1
        {
            get
            {
                return this.connectedAtBus1Field;
            }
            set
            {
                this.connectedAtBus1Field = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool ConnectedAtBus1Specified
        {
            get
            {
                return this.connectedAtBus1FieldSpecified;
            }
            set
            {
                this.connectedAtBus1FieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public bool ConnectedAtBus2
        {
            get
            {
                return this.connectedAtBus2Field;
            }
            set
            {
                this.connectedAtBus2Field = value;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool ConnectedAtBus2Specified
        {
            get
            {
                return this.connectedAtBus2FieldSpecified;
            }
            set
            {
                this.connectedAtBus2FieldSpecified = value;
            }
        }
    }
}
