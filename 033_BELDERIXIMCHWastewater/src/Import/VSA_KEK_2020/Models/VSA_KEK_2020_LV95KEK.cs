namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Models
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "VSA_KEK_2020_LV95.KEK", Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class VSA_KEK_2020_LV95KEK
    {
        private object[] itemsField;

        private string bIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Abwasserbauwerk_Symbol", typeof(SIA405_ABWASSER_2020_LV95SIA405_AbwasserAbwasserbauwerk_Symbol))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Abwasserbauwerk_Text", typeof(SIA405_ABWASSER_2020_LV95SIA405_AbwasserAbwasserbauwerk_Text))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Abwasserknoten", typeof(SIA405_ABWASSER_2020_LV95SIA405_AbwasserAbwasserknoten))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Bankett", typeof(SIA405_ABWASSER_2020_LV95SIA405_AbwasserBankett))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Deckel", typeof(SIA405_ABWASSER_2020_LV95SIA405_AbwasserDeckel))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Einleitstelle", typeof(SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinleitstelle))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Einstiegshilfe", typeof(SIA405_ABWASSER_2020_LV95SIA405_AbwasserEinstiegshilfe))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Haltung", typeof(SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltung))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Haltung_Alternativverlauf", typeof(SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltung_Alternativverlauf))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Haltung_Text", typeof(SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltung_Text))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Haltungspunkt", typeof(SIA405_ABWASSER_2020_LV95SIA405_AbwasserHaltungspunkt))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Kanal", typeof(SIA405_ABWASSER_2020_LV95SIA405_AbwasserKanal))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Normschacht", typeof(SIA405_ABWASSER_2020_LV95SIA405_AbwasserNormschacht))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Rohrprofil", typeof(SIA405_ABWASSER_2020_LV95SIA405_AbwasserRohrprofil))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Spezialbauwerk", typeof(SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpezialbauwerk))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Spuelstutzen", typeof(SIA405_ABWASSER_2020_LV95SIA405_AbwasserSpuelstutzen))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Trockenwetterfallrohr", typeof(SIA405_ABWASSER_2020_LV95SIA405_AbwasserTrockenwetterfallrohr))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Trockenwetterrinne", typeof(SIA405_ABWASSER_2020_LV95SIA405_AbwasserTrockenwetterrinne))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser.Versickerungsanlage", typeof(SIA405_ABWASSER_2020_LV95SIA405_AbwasserVersickerungsanlage))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_Base_Abwasser_LV95.Administration.Organisation", typeof(SIA405_Base_Abwasser_LV95AdministrationOrganisation))]
        [System.Xml.Serialization.XmlElementAttribute("VSA_KEK_2020_LV95.KEK.Datei", typeof(VSA_KEK_2020_LV95KEKDatei))]
        [System.Xml.Serialization.XmlElementAttribute("VSA_KEK_2020_LV95.KEK.Datentraeger", typeof(VSA_KEK_2020_LV95KEKDatentraeger))]
        [System.Xml.Serialization.XmlElementAttribute("VSA_KEK_2020_LV95.KEK.Kanalschaden", typeof(VSA_KEK_2020_LV95KEKKanalschaden))]
        [System.Xml.Serialization.XmlElementAttribute("VSA_KEK_2020_LV95.KEK.Normschachtschaden", typeof(VSA_KEK_2020_LV95KEKNormschachtschaden))]
        [System.Xml.Serialization.XmlElementAttribute("VSA_KEK_2020_LV95.KEK.Untersuchung", typeof(VSA_KEK_2020_LV95KEKUntersuchung))]
        public object[] Items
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
}
