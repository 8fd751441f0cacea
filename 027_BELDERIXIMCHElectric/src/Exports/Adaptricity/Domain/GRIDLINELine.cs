namespace BELDERIX.IM.CH.Electric.Exports.Adaptricity.Domain {
    using BELDERIX.IM.CH.Electric.Exports.Adaptricity.Mapper;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class GRIDLINELine : IAdaptricityObject
    {
        
        private GISType gISField;
        
        private string idField;
        
        private string nameField;
        
        private string descriptionField;
        
        private string constructionYearField;
        
        private double resistanceInOhmPerKilometerField;
        
        private bool resistanceInOhmPerKilometerFieldSpecified;
        
        private double reactanceInOhmPerKilometerField;
        
        private bool reactanceInOhmPerKilometerFieldSpecified;
        
        private double maximumCurrentInAmpereField;
        
        private bool maximumCurrentInAmpereFieldSpecified;
        
        private double shuntCapacitanceInMicrofaradPerKilometerField;
        
        private bool shuntCapacitanceInMicrofaradPerKilometerFieldSpecified;
        
        private double lengthInKilometerField;
        
        private string manufacturerField;
        
        private string libraryComponentNameField;
        
        private string libraryComponentTypeField;
        
        private bool isOverheadField;
        
        private bool isOverheadFieldSpecified;
        
        private string materialField;
        
        private string crossSectionField;
        
        private string bus1IDField;
        
        private string bus2IDField;
        
        private bool connectedAtBus1Field;
        
        private bool connectedAtBus1FieldSpecified;
        
        private bool connectedAtBus2Field;
        
        private bool connectedAtBus2FieldSpecified;

        public GRIDLINELine()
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
            this.ConnectedAtBus1 = true;
            this.ConnectedAtBus1Specified = true;
        }

        public void SetBusId2(string value)
        {
            this.Bus2ID = value;
            this.ConnectedAtBus2 = true;
            this.ConnectedAtBus2Specified = true;
        }

        public void AddGis(GISType gis)
        {
            this.GIS = gis;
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
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ConstructionYear {
            get {
                return this.constructionYearField;
            }
            set {
                this.constructionYearField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ResistanceInOhmPerKilometer {
            get {
                return this.resistanceInOhmPerKilometerField;
            }
            set {
                this.resistanceInOhmPerKilometerField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ResistanceInOhmPerKilometerSpecified {
            get {
                return this.resistanceInOhmPerKilometerFieldSpecified;
            }
            set {
                this.resistanceInOhmPerKilometerFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ReactanceInOhmPerKilometer {
            get {
                return this.reactanceInOhmPerKilometerField;
            }
            set {
                this.reactanceInOhmPerKilometerField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReactanceInOhmPerKilometerSpecified {
            get {
                return this.reactanceInOhmPerKilometerFieldSpecified;
            }
            set {
                this.reactanceInOhmPerKilometerFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double MaximumCurrentInAmpere {
            get {
                return this.maximumCurrentInAmpereField;
            }
            set {
                this.maximumCurrentInAmpereField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaximumCurrentInAmpereSpecified {
            get {
                return this.maximumCurrentInAmpereFieldSpecified;
            }
            set {
                this.maximumCurrentInAmpereFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ShuntCapacitanceInMicrofaradPerKilometer {
            get {
                return this.shuntCapacitanceInMicrofaradPerKilometerField;
            }
            set {
                this.shuntCapacitanceInMicrofaradPerKilometerField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShuntCapacitanceInMicrofaradPerKilometerSpecified {
            get {
                return this.shuntCapacitanceInMicrofaradPerKilometerFieldSpecified;
            }
            set {
                this.shuntCapacitanceInMicrofaradPerKilometerFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double LengthInKilometer {
            get {
                return this.lengthInKilometerField;
            }
            set {
                this.lengthInKilometerField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Manufacturer {
            get {
                return this.manufacturerField;
            }
            set {
                this.manufacturerField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LibraryComponentName {
            get {
                return this.libraryComponentNameField;
            }
            set {
                this.libraryComponentNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LibraryComponentType {
            get {
                return this.libraryComponentTypeField;
            }
            set {
                this.libraryComponentTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsOverhead {
            get {
                return this.isOverheadField;
            }
            set {
                this.isOverheadField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsOverheadSpecified {
            get {
                return this.isOverheadFieldSpecified;
            }
            set {
                this.isOverheadFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Material {
            get {
                return this.materialField;
            }
            set {
                this.materialField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CrossSection {
            get {
                return this.crossSectionField;
            }
            set {
                this.crossSectionField = value;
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
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Bus2ID {
            get {
                return this.bus2IDField;
            }
            set {
                this.bus2IDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ConnectedAtBus1 {
            get {
                return this.connectedAtBus1Field;
            }
            set {
                this.connectedAtBus1Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ConnectedAtBus1Specified {
            get {
                return this.connectedAtBus1FieldSpecified;
            }
            set {
                this.connectedAtBus1FieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ConnectedAtBus2 {
            get {
                return this.connectedAtBus2Field;
            }
            set {
                this.connectedAtBus2Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ConnectedAtBus2Specified {
            get {
                return this.connectedAtBus2FieldSpecified;
            }
            set {
                this.connectedAtBus2FieldSpecified = value;
            }
        }
    }
}
