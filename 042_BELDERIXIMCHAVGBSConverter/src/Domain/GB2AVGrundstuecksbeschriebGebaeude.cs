namespace BELDERIX.IM.CH.AVGBS.Converter.Domain
{
    using System.Xml.Serialization;

    /// <remarks />
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "GB2AV.Grundstuecksbeschrieb.Gebaeude", Namespace = "http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVGrundstuecksbeschriebGebaeude
    {
        public void AddMutationAbschnitt(GB2AVGebaeudeeingangAdresse toAddGebauedeAdresse)
        {
            this.adresseField = ArrayExtensions.AddItem(this.adresseField, toAddGebauedeAdresse);
        }

        public void AddMutationAbschnitt(System.Collections.Generic.IEnumerable<GB2AVGebaeudeeingangAdresse> toAddGebauedeAdresseRange)
        {
            this.adresseField = ArrayExtensions.AddItem(this.adresseField, toAddGebauedeAdresseRange);
        }

        public void RemoveMutationAbschnitt(GB2AVGebaeudeeingangAdresse toRemoveGebauedeAdresse)
        {
            this.adresseField = ArrayExtensions.RemoveItem(this.adresseField, toRemoveGebauedeAdresse);
        }

        public void RemoveMutationAbschnitt(System.Collections.Generic.IEnumerable<GB2AVGebaeudeeingangAdresse> toRemoveGebauedeAdresse)
        {
            this.adresseField = ArrayExtensions.RemoveItem(this.adresseField, toRemoveGebauedeAdresse);
        }

        /// <remarks />

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string GWR_EGID
        {
            get
            {
                return this.gWR_EGIDField;
            }

            set
            {
                this.gWR_EGIDField = value;
            }
        }

        /// <remarks />
        public bool istProjektiert
        {
            get
            {
                return this.istProjektiertField;
            }

            set
            {
                this.istProjektiertField = value;
            }
        }

        /// <remarks />
        public bool istUnterirdisch
        {
            get
            {
                return this.istUnterirdischField;
            }

            set
            {
                this.istUnterirdischField = value;
            }
        }

        /// <remarks />
        public string Nummer
        {
            get
            {
                return this.nummerField;
            }

            set
            {
                this.nummerField = value;
            }
        }

        /// <remarks />
        public string Gebaeudeart
        {
            get
            {
                return this.gebaeudeartField;
            }

            set
            {
                this.gebaeudeartField = value;
            }
        }

        /// <remarks />
        public string GebaeudeartCode
        {
            get
            {
                return this.gebaeudeartCodeField;
            }

            set
            {
                this.gebaeudeartCodeField = value;
            }
        }

        /// <remarks />
        public double Flaechenmass
        {
            get
            {
                return this.flaechenmassField;
            }

            set
            {
                this.flaechenmassField = value;
            }
        }

        /// <remarks />
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public GB2AVGebaeudeeingangAdresse[] Adresse
        {
            get
            {
                return this.adresseField;
            }

            set
            {
                this.adresseField = value;
            }
        }

        private string gWR_EGIDField;

        private bool istProjektiertField;

        private bool istUnterirdischField;

        private string nummerField;

        private string gebaeudeartField;

        private string gebaeudeartCodeField;

        private double flaechenmassField;

        private GB2AVGebaeudeeingangAdresse[] adresseField;
    }
}
