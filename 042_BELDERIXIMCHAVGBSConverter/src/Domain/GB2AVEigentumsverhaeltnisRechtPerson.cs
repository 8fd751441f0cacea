namespace BELDERIX.IM.CH.AVGBS.Converter.Domain
{
    using System.Xml.Serialization;

    /// <remarks />
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "GB2AV.Eigentumsverhaeltnis.RechtPerson", Namespace = "http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVEigentumsverhaeltnisRechtPerson
    {
        public void SetArt(GB2AVEigentumsverhaeltnisRechtPersonArt? rechtPersonArt)
        {
            this.artFieldSpecified = rechtPersonArt.HasValue;
            this.artField = rechtPersonArt.GetValueOrDefault();
        }

        /// <remarks />

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string AnteilZaehler
        {
            get
            {
                return this.anteilZaehlerField;
            }

            set
            {
                this.anteilZaehlerField = value;
            }
        }

        /// <remarks />
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string AnteilNenner
        {
            get
            {
                return this.anteilNennerField;
            }

            set
            {
                this.anteilNennerField = value;
            }
        }

        /// <remarks />
        public string Bemerkungen
        {
            get
            {
                return this.bemerkungenField;
            }

            set
            {
                this.bemerkungenField = value;
            }
        }

        /// <remarks />
        public GB2AVEigentumsverhaeltnisRechtPersonBetroffenesGrundstueck betroffenesGrundstueck
        {
            get
            {
                return this.betroffenesGrundstueckField;
            }

            set
            {
                this.betroffenesGrundstueckField = value;
            }
        }

        /// <remarks />
        public GB2AVEigentumsverhaeltnisRechtPersonArt Art
        {
            get
            {
                return this.artField;
            }

            set
            {
                this.artField = value;
            }
        }

        /// <remarks />

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ArtSpecified
        {
            get
            {
                return this.artFieldSpecified;
            }

            set
            {
                this.artFieldSpecified = value;
            }
        }

        /// <remarks />
        public GB2AVEigentumsverhaeltnisRechtPersonBerechtigter Berechtigter
        {
            get
            {
                return this.berechtigterField;
            }

            set
            {
                this.berechtigterField = value;
            }
        }

        private string anteilZaehlerField;

        private string anteilNennerField;

        private string bemerkungenField;

        private GB2AVEigentumsverhaeltnisRechtPersonBetroffenesGrundstueck betroffenesGrundstueckField;

        private GB2AVEigentumsverhaeltnisRechtPersonArt artField;

        private bool artFieldSpecified;

        private GB2AVEigentumsverhaeltnisRechtPersonBerechtigter berechtigterField;
    }
}
