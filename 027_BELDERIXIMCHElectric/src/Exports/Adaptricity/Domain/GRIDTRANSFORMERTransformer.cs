/*
 * A transformer in the Adaptricity XML export. The IAdaptricityObject setters fill its ID, name,
 * description, GIS element and the two bus links; the remaining attributes are plain properties
 * that XmlSerializer writes as they are.
 */
using System.Xml.Serialization;
using BELDERIX.IM.CH.Electric.Exports.Adaptricity.Mapper;

namespace BELDERIX.IM.CH.Electric.Exports.Adaptricity.Domain
{
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class GRIDTRANSFORMERTransformer : IAdaptricityObject
    {
        public void SetId(long value)
        {
            // The long is converted to decimal digits for the integer-typed ID attribute; for
            // example, 7 becomes "7".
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
            // Setting the bus ID also marks the transformer as connected at bus 1 and sets the
            // Specified flag. Without this call the flag stays false and XmlSerializer omits the
            // ConnectedAtBus1 attribute.
            this.Bus1ID = value;
            this.ConnectedAtBus1 = true;
            this.ConnectedAtBus1Specified = true;
        }

        public void SetBusId2(string value)
        {
            // This works like SetBusId1, for the second bus and the ConnectedAtBus2 attribute.
            this.Bus2ID = value;
            this.ConnectedAtBus2 = true;
            this.ConnectedAtBus2Specified = true;
        }

        public void AddGis(GISType gis)
        {
            // A later call replaces the GIS element set before.
            this.GIS = gis;
        }

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GISType GIS { get; set; }

        /// <remarks/>
        [XmlAttribute(DataType = "integer")]
        public string ID { get; set; }

        /// <remarks/>
        [XmlAttribute()]
        public string Name { get; set; }

        /// <remarks/>
        [XmlAttribute()]
        public string Description { get; set; }

        /// <remarks/>
        [XmlAttribute(DataType = "integer")]
        public string ConstructionYear { get; set; }

        /// <remarks/>
        [XmlAttribute()]
        public string Model { get; set; }

        /// <remarks/>
        [XmlAttribute()]
        public string Manufacturer { get; set; }

        /// <remarks/>
        [XmlAttribute()]
        public string LibraryComponentName { get; set; }

        /// <remarks/>
        [XmlAttribute()]
        public string LibraryComponentType { get; set; }

        /// <remarks/>
        [XmlAttribute(DataType = "integer")]
        public string Bus1ID { get; set; }

        /// <remarks/>
        [XmlAttribute(DataType = "integer")]
        public string Bus2ID { get; set; }

        /// <remarks/>
        [XmlAttribute()]
        public bool ConnectedAtBus1 { get; set; }

        /// <remarks/>
        [XmlIgnore()]
        public bool ConnectedAtBus1Specified { get; set; }

        /// <remarks/>
        [XmlAttribute()]
        public bool ConnectedAtBus2 { get; set; }

        /// <remarks/>
        [XmlIgnore()]
        public bool ConnectedAtBus2Specified { get; set; }
    }
}
