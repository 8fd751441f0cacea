/*
 * A bus node in the Adaptricity XML export. The IAdaptricityObject setters fill it, and
 * XmlSerializer writes the GIS element and the ID, name, description, type and voltage attributes.
 */
using System.Xml.Serialization;
using BELDERIX.IM.CH.Electric.Exports.Adaptricity.Mapper;

namespace BELDERIX.IM.CH.Electric.Exports.Adaptricity.Domain
{
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class GRIDNode : IAdaptricityObject
    {
        /// <summary>
        /// The Type setter also sets typeFieldSpecified, and XmlSerializer writes the Type
        /// attribute only while TypeSpecified is true.
        /// </summary>
        private BusTypeEnum typeField;

        private bool typeFieldSpecified;

        public void SetId(long value)
        {
            // The long is written as decimal digits, so 42 becomes "42", which fits the integer
            // data type of the attribute.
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

        /// <summary>
        /// A node has no bus references, so both bus setters accept the value and store nothing.
        /// </summary>
        public void SetBusId1(string value)
        {
        }

        public void SetBusId2(string value)
        {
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
        [XmlAttribute()]
        public string CustomersToBusMatchingID { get; set; }

        /// <remarks/>
        [XmlAttribute()]
        public BusTypeEnum Type
        {
            get { return this.typeField; }
            set
            {
                this.typeField = value;
                this.typeFieldSpecified = true;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool TypeSpecified
        {
            get { return this.typeFieldSpecified; }
            set { this.typeFieldSpecified = value; }
        }

        /// <remarks/>
        [XmlAttribute()]
        public double BaseVoltageInKilovolt { get; set; }
    }
}
