namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Models
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageBetreiberRef
    {
        private string rEFField;

        private string bIDField;

        private string oRDER_POSField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string REF
        {
            get
            {
                return this.rEFField;
            }
            set
            {
                this.rEFField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID
        {
            get
            {
                return this.bIDField;
            }
            set
            {
                this.bIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="positiveInteger")]
        public string ORDER_POS
        {
            get
            {
                return this.oRDER_POSField;
            }
            set
            {
                this.oRDER_POSField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageEigentuemerRef
    {
        private string rEFField;

        private string bIDField;

        private string oRDER_POSField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string REF
        {
            get
            {
                return this.rEFField;
            }
            set
            {
                this.rEFField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID
        {
            get
            {
                return this.bIDField;
            }
            set
            {
                this.bIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="positiveInteger")]
        public string ORDER_POS
        {
            get
            {
                return this.oRDER_POSField;
            }
            set
            {
                this.oRDER_POSField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlageHauptdeckelRef
    {
        private string rEFField;

        private string bIDField;

        private string oRDER_POSField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string REF
        {
            get
            {
                return this.rEFField;
            }
            set
            {
                this.rEFField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID
        {
            get
            {
                return this.bIDField;
            }
            set
            {
                this.bIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="positiveInteger")]
        public string ORDER_POS
        {
            get
            {
                return this.oRDER_POSField;
            }
            set
            {
                this.oRDER_POSField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_Base_Abwasser_LV95.Administration.Organisation", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class SIA405_Base_Abwasser_LV95AdministrationOrganisation
    {
        private string letzte_AenderungField;

        private string bemerkungField;

        private string bezeichnungField;

        private string gemeindenummerField;

        private string kurzbezeichnungField;

        private SIA405_Base_Abwasser_LV95AdministrationOrganisationOrganisationstyp organisationstypField;

        private SIA405_Base_Abwasser_LV95AdministrationOrganisationStatus statusField;

        private string uIDField;

        private string tIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
        public string Letzte_Aenderung
        {
            get
            {
                return this.letzte_AenderungField;
            }
            set
            {
                this.letzte_AenderungField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
        public string Bemerkung
        {
            get
            {
                return this.bemerkungField;
            }
            set
            {
                this.bemerkungField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
        public string Bezeichnung
        {
            get
            {
                return this.bezeichnungField;
            }
            set
            {
                this.bezeichnungField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Gemeindenummer
        {
            get
            {
                return this.gemeindenummerField;
            }
            set
            {
                this.gemeindenummerField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
        public string Kurzbezeichnung
        {
            get
            {
                return this.kurzbezeichnungField;
            }
            set
            {
                this.kurzbezeichnungField = value;
            }
        }

        /// <remarks/>
        public SIA405_Base_Abwasser_LV95AdministrationOrganisationOrganisationstyp Organisationstyp
        {
            get
            {
                return this.organisationstypField;
            }
            set
            {
                this.organisationstypField = value;
            }
        }

        /// <remarks/>
        public SIA405_Base_Abwasser_LV95AdministrationOrganisationStatus Status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
        public string UID
        {
            get
            {
                return this.uIDField;
            }
            set
            {
                this.uIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID
        {
            get
            {
                return this.tIDField;
            }
            set
            {
                this.tIDField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_Base_Abwasser_LV95.Administration", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class SIA405_Base_Abwasser_LV95Administration
    {
        private SIA405_Base_Abwasser_LV95AdministrationOrganisation[] itemsField;

        private string bIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SIA405_Base_Abwasser_LV95.Administration.Organisation")]
        public SIA405_Base_Abwasser_LV95AdministrationOrganisation[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID
        {
            get
            {
                return this.bIDField;
            }
            set
            {
                this.bIDField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Versickerungsanlage", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKVersickerungsanlage
    {
        private string tIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID
        {
            get
            {
                return this.tIDField;
            }
            set
            {
                this.tIDField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Spezialbauwerk", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKSpezialbauwerk
    {
        private SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKSpezialbauwerkFunktion funktionField;

        private bool funktionFieldSpecified;

        private string tIDField;

        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKSpezialbauwerkFunktion Funktion
        {
            get
            {
                return this.funktionField;
            }
            set
            {
                this.funktionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FunktionSpecified
        {
            get
            {
                return this.funktionFieldSpecified;
            }
            set
            {
                this.funktionFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID
        {
            get
            {
                return this.tIDField;
            }
            set
            {
                this.tIDField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Rohrprofil", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKRohrprofil
    {
        private double hoehenBreitenverhaeltnisField;

        private bool hoehenBreitenverhaeltnisFieldSpecified;

        private SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKRohrprofilProfiltyp profiltypField;

        private bool profiltypFieldSpecified;

        private string tIDField;

        /// <remarks/>
        public double HoehenBreitenverhaeltnis
        {
            get
            {
                return this.hoehenBreitenverhaeltnisField;
            }
            set
            {
                this.hoehenBreitenverhaeltnisField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HoehenBreitenverhaeltnisSpecified
        {
            get
            {
                return this.hoehenBreitenverhaeltnisFieldSpecified;
            }
            set
            {
                this.hoehenBreitenverhaeltnisFieldSpecified = value;
            }
        }

        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKRohrprofilProfiltyp Profiltyp
        {
            get
            {
                return this.profiltypField;
            }
            set
            {
                this.profiltypField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProfiltypSpecified
        {
            get
            {
                return this.profiltypFieldSpecified;
            }
            set
            {
                this.profiltypFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID
        {
            get
            {
                return this.tIDField;
            }
            set
            {
                this.tIDField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Normschacht", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKNormschacht
    {
        private SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKNormschachtFunktion funktionField;

        private bool funktionFieldSpecified;

        private string tIDField;

        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKNormschachtFunktion Funktion
        {
            get
            {
                return this.funktionField;
            }
            set
            {
                this.funktionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FunktionSpecified
        {
            get
            {
                return this.funktionFieldSpecified;
            }
            set
            {
                this.funktionFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID
        {
            get
            {
                return this.tIDField;
            }
            set
            {
                this.tIDField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Kanal", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKKanal
    {
        private SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKKanalFunktionHierarchisch funktionHierarchischField;

        private bool funktionHierarchischFieldSpecified;

        private string tIDField;

        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKKanalFunktionHierarchisch FunktionHierarchisch
        {
            get
            {
                return this.funktionHierarchischField;
            }
            set
            {
                this.funktionHierarchischField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FunktionHierarchischSpecified
        {
            get
            {
                return this.funktionHierarchischFieldSpecified;
            }
            set
            {
                this.funktionHierarchischFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID
        {
            get
            {
                return this.tIDField;
            }
            set
            {
                this.tIDField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Haltungspunkt_Abwassernetzelement_Assoc", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKHaltungspunkt_Abwassernetzelement_Assoc
    {
        private string tIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID
        {
            get
            {
                return this.tIDField;
            }
            set
            {
                this.tIDField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Haltungspunkt", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKHaltungspunkt
    {
        private Base_LV95LKoord lageField;

        private string tIDField;

        /// <remarks/>
        public Base_LV95LKoord Lage
        {
            get
            {
                return this.lageField;
            }
            set
            {
                this.lageField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID
        {
            get
            {
                return this.tIDField;
            }
            set
            {
                this.tIDField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Haltung_Rohrprofil_Assoc", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKHaltung_Rohrprofil_Assoc
    {
        private string tIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID
        {
            get
            {
                return this.tIDField;
            }
            set
            {
                this.tIDField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Haltung_nachHaltungspunkt_Assoc", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKHaltung_nachHaltungspunkt_Assoc
    {
        private string tIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID
        {
            get
            {
                return this.tIDField;
            }
            set
            {
                this.tIDField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Haltung_vonHaltungspunkt_Assoc", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKHaltung_vonHaltungspunkt_Assoc
    {
        private string tIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID
        {
            get
            {
                return this.tIDField;
            }
            set
            {
                this.tIDField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Haltung_TextAssoc", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKHaltung_TextAssoc
    {
        private string tIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID
        {
            get
            {
                return this.tIDField;
            }
            set
            {
                this.tIDField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Haltung_Text", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKHaltung_Text
    {
        private Base_LV95LKoord textPosField;

        private double textOriField;

        private INTERLISHALIGNMENT textHAliField;

        private INTERLISVALIGNMENT textVAliField;

        private SIA405_Base_Abwasser_LV95Plantyp plantypField;

        private string textinhaltField;

        private string bemerkungField;

        private string tIDField;

        /// <remarks/>
        public Base_LV95LKoord TextPos
        {
            get
            {
                return this.textPosField;
            }
            set
            {
                this.textPosField = value;
            }
        }

        /// <remarks/>
        public double TextOri
        {
            get
            {
                return this.textOriField;
            }
            set
            {
                this.textOriField = value;
            }
        }

        /// <remarks/>
        public INTERLISHALIGNMENT TextHAli
        {
            get
            {
                return this.textHAliField;
            }
            set
            {
                this.textHAliField = value;
            }
        }

        /// <remarks/>
        public INTERLISVALIGNMENT TextVAli
        {
            get
            {
                return this.textVAliField;
            }
            set
            {
                this.textVAliField = value;
            }
        }

        /// <remarks/>
        public SIA405_Base_Abwasser_LV95Plantyp Plantyp
        {
            get
            {
                return this.plantypField;
            }
            set
            {
                this.plantypField = value;
            }
        }

        /// <remarks/>
        public string Textinhalt
        {
            get
            {
                return this.textinhaltField;
            }
            set
            {
                this.textinhaltField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
        public string Bemerkung
        {
            get
            {
                return this.bemerkungField;
            }
            set
            {
                this.bemerkungField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID
        {
            get
            {
                return this.tIDField;
            }
            set
            {
                this.tIDField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Haltung", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKHaltung
    {
        private SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKHaltungLagebestimmung lagebestimmungField;

        private bool lagebestimmungFieldSpecified;

        private Base_LV95Polyline verlaufField;

        private string tIDField;

        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKHaltungLagebestimmung Lagebestimmung
        {
            get
            {
                return this.lagebestimmungField;
            }
            set
            {
                this.lagebestimmungField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LagebestimmungSpecified
        {
            get
            {
                return this.lagebestimmungFieldSpecified;
            }
            set
            {
                this.lagebestimmungFieldSpecified = value;
            }
        }

        /// <remarks/>
        public Base_LV95Polyline Verlauf
        {
            get
            {
                return this.verlaufField;
            }
            set
            {
                this.verlaufField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID
        {
            get
            {
                return this.tIDField;
            }
            set
            {
                this.tIDField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Einleitstelle", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKEinleitstelle
    {
        private string tIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID
        {
            get
            {
                return this.tIDField;
            }
            set
            {
                this.tIDField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Deckel", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKDeckel
    {
        private Base_LV95LKoord lageField;

        private SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKDeckelLagegenauigkeit lagegenauigkeitField;

        private bool lagegenauigkeitFieldSpecified;

        private string tIDField;

        /// <remarks/>
        public Base_LV95LKoord Lage
        {
            get
            {
                return this.lageField;
            }
            set
            {
                this.lageField = value;
            }
        }

        /// <remarks/>
        public SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKDeckelLagegenauigkeit Lagegenauigkeit
        {
            get
            {
                return this.lagegenauigkeitField;
            }
            set
            {
                this.lagegenauigkeitField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LagegenauigkeitSpecified
        {
            get
            {
                return this.lagegenauigkeitFieldSpecified;
            }
            set
            {
                this.lagegenauigkeitFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID
        {
            get
            {
                return this.tIDField;
            }
            set
            {
                this.tIDField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Abwasserknoten", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKAbwasserknoten
    {
        private string tIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID
        {
            get
            {
                return this.tIDField;
            }
            set
            {
                this.tIDField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Abwasserbauwerk_Hauptdeckel_Assoc", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKAbwasserbauwerk_Hauptdeckel_Assoc
    {
        private string tIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID
        {
            get
            {
                return this.tIDField;
            }
            set
            {
                this.tIDField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Abwasserbauwerk_Betreiber_Assoc", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKAbwasserbauwerk_Betreiber_Assoc
    {
        private string tIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID
        {
            get
            {
                return this.tIDField;
            }
            set
            {
                this.tIDField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Abwasserbauwerk_Eigentuemer_Assoc", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKAbwasserbauwerk_Eigentuemer_Assoc
    {
        private string tIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID
        {
            get
            {
                return this.tIDField;
            }
            set
            {
                this.tIDField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK.Abwasserbauwerk_TextAssoc", Namespace="http://www.interlis.ch/INTERLIS2.3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Serializable()]
    public class SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LKAbwasserbauwerk_TextAssoc
    {
        private string tIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TID
        {
            get
            {
                return this.tIDField;
            }
            set
            {
                this.tIDField = value;
            }
        }
    }
}
