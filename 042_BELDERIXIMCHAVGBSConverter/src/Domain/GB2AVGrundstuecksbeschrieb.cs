namespace BELDERIX.IM.CH.AVGBS.Converter.Domain
{
    using System.Xml.Serialization;
    using System.Diagnostics;
    using System;

    /// <remarks />
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "GB2AV.Grundstuecksbeschrieb", Namespace = "http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVGrundstuecksbeschrieb : IDataContent
    {
        public void AddAvBemerkung(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkung toAddAvBemerkung) {
            this.itemsField = ArrayExtensions.AddItem<object>(this.itemsField, toAddAvBemerkung);
        }
        
        public void AddAvBemerkung(System.Collections.Generic.IEnumerable<GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkung> toAddAvBemerkungRange) {
            this.itemsField = ArrayExtensions.AddItem<object>(this.itemsField, toAddAvBemerkungRange);
        }
        
        public void RemoveAvBemerkung(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkung toRemoveAvBemerkung) {
            this.itemsField = ArrayExtensions.RemoveItem<object>(this.itemsField, toRemoveAvBemerkung);
        }
        
        public void RemoveAvBemerkung(System.Collections.Generic.IEnumerable<GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkung> toRemoveAvBemerkungRange) {
            this.itemsField = ArrayExtensions.RemoveItem<object>(this.itemsField, toRemoveAvBemerkungRange);
        }

        public void AddAvBemerkungGrundstueck(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkungGrundstueck toAddAvBemerkungGrundstueck)
        {
            this.itemsField = ArrayExtensions.AddItem<object>(this.itemsField, toAddAvBemerkungGrundstueck);
        }

        public void AddAvBemerkungGrundstueck(System.Collections.Generic.IEnumerable<GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkungGrundstueck> toAddAvBemerkungGrundstueckRange)
        {
            this.itemsField = ArrayExtensions.AddItem<object>(this.itemsField, toAddAvBemerkungGrundstueckRange);
        }

        public void RemoveAvBemerkungGrundstueck(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkungGrundstueck toRemoveAvBemerkungGrundstueck)
        {
            this.itemsField = ArrayExtensions.RemoveItem<object>(this.itemsField, toRemoveAvBemerkungGrundstueck);
        }

        public void RemoveAvBemerkungGrundstueck(System.Collections.Generic.IEnumerable<GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkungGrundstueck> toRemoveAvBemerkungGrundstueckRange)
        {
            this.itemsField = ArrayExtensions.RemoveItem<object>(this.itemsField, toRemoveAvBemerkungGrundstueckRange);
        }

        public void AddAnteil(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAnteil toAddAnteil)
        {
            this.itemsField = ArrayExtensions.AddItem<object>(this.itemsField, toAddAnteil);
        }

        public void AddAnteil(System.Collections.Generic.IEnumerable<GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAnteil> toAddAnteilRange)
        {
            this.itemsField = ArrayExtensions.AddItem<object>(this.itemsField, toAddAnteilRange);
        }

        public void RemoveAnteil(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAnteil toRemoveAnteil)
        {
            this.itemsField = ArrayExtensions.RemoveItem<object>(this.itemsField, toRemoveAnteil);
        }

        public void RemoveAnteil(System.Collections.Generic.IEnumerable<GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAnteil> toRemoveAnteilRange)
        {
            this.itemsField = ArrayExtensions.RemoveItem<object>(this.itemsField, toRemoveAnteilRange);
        }

        public void AddFlaeche(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebFlaeche toAddFlaeche)
        {
            this.itemsField = ArrayExtensions.AddItem<object>(this.itemsField, toAddFlaeche);
        }

        public void AddFlaeche(System.Collections.Generic.IEnumerable<GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebFlaeche> toAddFlaecheRange)
        {
            this.itemsField = ArrayExtensions.AddItem<object>(this.itemsField, toAddFlaecheRange);
        }

        public void RemoveFlaeche(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebFlaeche toRemoveFlaeche)
        {
            this.itemsField = ArrayExtensions.RemoveItem<object>(this.itemsField, toRemoveFlaeche);
        }

        public void RemoveFlaeche(System.Collections.Generic.IEnumerable<GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebFlaeche> toRemoveFlaecheRange)
        {
            this.itemsField = ArrayExtensions.RemoveItem<object>(this.itemsField, toRemoveFlaecheRange);
        }

        public void AddGebaeude(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGebaeude toAddGebaeude)
        {
            this.itemsField = ArrayExtensions.AddItem<object>(this.itemsField, toAddGebaeude);
        }

        public void AddGebaeude(System.Collections.Generic.IEnumerable<GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGebaeude> toAddGebaeudeRange)
        {
            this.itemsField = ArrayExtensions.AddItem<object>(this.itemsField, toAddGebaeudeRange);
        }

        public void RemoveGebaeude(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGebaeude toRemoveGebaeude)
        {
            this.itemsField = ArrayExtensions.RemoveItem<object>(this.itemsField, toRemoveGebaeude);
        }

        public void RemoveGebaeude(System.Collections.Generic.IEnumerable<GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGebaeude> toRemoveGebaeudeRange)
        {
            this.itemsField = ArrayExtensions.RemoveItem<object>(this.itemsField, toRemoveGebaeudeRange);
        }

        public void AddGrundstueckGebaeude(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGrundstueckGebaeude toAddGrundstueckGebaeude)
        {
            this.itemsField = ArrayExtensions.AddItem<object>(this.itemsField, toAddGrundstueckGebaeude);
        }

        public void AddGrundstueckGebaeude(System.Collections.Generic.IEnumerable<GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGrundstueckGebaeude> toAddGrundstueckGebaeudeRange)
        {
            this.itemsField = ArrayExtensions.AddItem<object>(this.itemsField, toAddGrundstueckGebaeudeRange);
        }

        public void RemoveGrundstueckGebaeude(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGrundstueckGebaeude toRemoveGrundstueckGebaeude)
        {
            this.itemsField = ArrayExtensions.RemoveItem<object>(this.itemsField, toRemoveGrundstueckGebaeude);
        }

        public void RemoveGrundstueckGebaeude(System.Collections.Generic.IEnumerable<GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGrundstueckGebaeude> toRemoveGrundstueckGebaeudeRange)
        {
            this.itemsField = ArrayExtensions.RemoveItem<object>(this.itemsField, toRemoveGrundstueckGebaeudeRange);
        }

        public void AddLiegenschaft(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebLiegenschaft toAddLiegenschaft)
        {
            this.itemsField = ArrayExtensions.AddItem<object>(this.itemsField, toAddLiegenschaft);
        }

        public void AddLiegenschaft(System.Collections.Generic.IEnumerable<GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebLiegenschaft> toAddLiegenschaftRange)
        {
            this.itemsField = ArrayExtensions.AddItem<object>(this.itemsField, toAddLiegenschaftRange);
        }

        public void RemoveLiegenschaft(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebLiegenschaft toRemoveLiegenschaft)
        {
            this.itemsField = ArrayExtensions.RemoveItem<object>(this.itemsField, toRemoveLiegenschaft);
        }

        public void RemoveLiegenschaft(System.Collections.Generic.IEnumerable<GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebLiegenschaft> toRemoveLiegenschaftRange)
        {
            this.itemsField = ArrayExtensions.RemoveItem<object>(this.itemsField, toRemoveLiegenschaftRange);
        }

        public void Copy(IDataContent dataContent)
        {
            KIND = dataContent.KIND;
            BID = dataContent.BID;
            ENDSTATE = dataContent.ENDSTATE;
            STARTSTATE = dataContent.STARTSTATE;
            TOPICS = dataContent.TOPICS;

            // Only the object types of a property description are taken over.
            var allowedTypes = new System.Collections.Generic.List<System.Type>
            {
                typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebLiegenschaft),
                typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebFlaeche),
                typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkungGrundstueck),
                typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkung),
                typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAnteil),
                typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGebaeude),
                typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGrundstueckGebaeude)
            };

            itemsField = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where(dataContent.Items, sourceItem => allowedTypes.Contains(sourceItem.GetType())));
        }

        /// <remarks />

        [System.Xml.Serialization.XmlElementAttribute("GB2AV.Grundstuecksbeschrieb.AVBemerkung", typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkung))]

        [System.Xml.Serialization.XmlElementAttribute("GB2AV.Grundstuecksbeschrieb.AVBemerkungGrundstueck", typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkungGrundstueck))]
        [System.Xml.Serialization.XmlElementAttribute("GB2AV.Grundstuecksbeschrieb.Anteil", typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAnteil))]
        [System.Xml.Serialization.XmlElementAttribute("GB2AV.Grundstuecksbeschrieb.Flaeche", typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebFlaeche))]
        [System.Xml.Serialization.XmlElementAttribute("GB2AV.Grundstuecksbeschrieb.Gebaeude", typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGebaeude))]
        [System.Xml.Serialization.XmlElementAttribute("GB2AV.Grundstuecksbeschrieb.GrundstueckGebaeude", typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGrundstueckGebaeude))]
        [System.Xml.Serialization.XmlElementAttribute("GB2AV.Grundstuecksbeschrieb.Liegenschaft", typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebLiegenschaft))]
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

        /// <remarks />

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

        /// <remarks />

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TOPICS
        {
            get
            {
                return this.tOPICSField;
            }

            set
            {
                this.tOPICSField = value;
            }
        }

        /// <remarks />

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string KIND
        {
            get
            {
                return this.kINDField;
            }

            set
            {
                this.kINDField = value;
            }
        }

        /// <remarks />

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string STARTSTATE
        {
            get
            {
                return this.sTARTSTATEField;
            }

            set
            {
                this.sTARTSTATEField = value;
            }
        }

        /// <remarks />

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ENDSTATE
        {
            get
            {
                return this.eNDSTATEField;
            }

            set
            {
                this.eNDSTATEField = value;
            }
        }

        private object[] itemsField;

        private string bIDField;

        private string tOPICSField;

        private string kINDField;

        private string sTARTSTATEField;

        private string eNDSTATEField;
    }
}
