namespace BELDERIX.IM.CH.AVGBS.Converter.Domain
{
    using System.Linq;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GB2AV.Mutationstabelle", Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVMutationstabelle : IDataContent
    {

        private object[] itemsField;

        private string bIDField;

        private string tOPICSField;

        private string kINDField;

        private string sTARTSTATEField;

        private string eNDSTATEField;

        public GB2AVMutationstabelle()
        {
        }

        public void AddGb2AvMutationstabelleGb2AvGrundstuecksbeschriebAvBemerkungGrundstueck(GB2AVGrundstuecksbeschriebAVBemerkungGrundstueck toAddGb2AvMutationstabelleGb2AvGrundstuecksbeschriebAvBemerkungGrundstueck)
        {
            this.itemsField = this.itemsField.AddItem(toAddGb2AvMutationstabelleGb2AvGrundstuecksbeschriebAvBemerkungGrundstueck);
        }

        public void AddGb2AvMutationstabelleGb2AvGrundstuecksbeschriebAvBemerkungGrundstueck(System.Collections.Generic.IEnumerable<GB2AVGrundstuecksbeschriebAVBemerkungGrundstueck> toAddGb2AvMutationstabelleGb2AvGrundstuecksbeschriebAvBemerkungGrundstueckRange)
        {
            this.itemsField = this.itemsField.AddItem(toAddGb2AvMutationstabelleGb2AvGrundstuecksbeschriebAvBemerkungGrundstueckRange);
        }

        public void RemoveGb2AvMutationstabelleGb2AvGrundstuecksbeschriebAvBemerkungGrundstueck(GB2AVGrundstuecksbeschriebAVBemerkungGrundstueck toRemoveGb2AvMutationstabelleGb2AvGrundstuecksbeschriebAvBemerkungGrundstueckRange)
        {
            this.itemsField = this.itemsField.RemoveItem(toRemoveGb2AvMutationstabelleGb2AvGrundstuecksbeschriebAvBemerkungGrundstueckRange);
        }

        public void RemoveGb2AvMutationstabelleGb2AvGrundstuecksbeschriebAvBemerkungGrundstueck(System.Collections.Generic.IEnumerable<GB2AVGrundstuecksbeschriebAVBemerkungGrundstueck> toRemoveGb2AvMutationstabelleGb2AvGrundstuecksbeschriebAvBemerkungGrundstueckRange)
        {
            this.itemsField = this.itemsField.RemoveItem(toRemoveGb2AvMutationstabelleGb2AvGrundstuecksbeschriebAvBemerkungGrundstueckRange);
        }
        
        public void AddGb2AvMutationstabelleGb2AvGrundstuecksbeschriebAnteil(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAnteil toAddGb2AvMutationstabelleGb2AvGrundstuecksbeschriebAnteil)
        {
            this.itemsField = this.itemsField.AddItem(toAddGb2AvMutationstabelleGb2AvGrundstuecksbeschriebAnteil);
        }

        public void AddGb2AvMutationstabelleGb2AvGrundstuecksbeschriebAnteil(System.Collections.Generic.IEnumerable<GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAnteil> toAddGb2AvMutationstabelleGb2AvGrundstuecksbeschriebAnteilRange)
        {
            this.itemsField = this.itemsField.AddItem(toAddGb2AvMutationstabelleGb2AvGrundstuecksbeschriebAnteilRange);
        }

        public void RemoveGb2AvMutationstabelleGb2AvGrundstuecksbeschriebAnteil(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAnteil toRemoveGb2AvMutationstabelleGb2AvGrundstuecksbeschriebAnteilRange)
        {
            this.itemsField = this.itemsField.RemoveItem(toRemoveGb2AvMutationstabelleGb2AvGrundstuecksbeschriebAnteilRange);
        }

        public void RemoveGb2AvMutationstabelleGb2AvGrundstuecksbeschriebAnteil(System.Collections.Generic.IEnumerable<GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAnteil> toRemoveGb2AvMutationstabelleGb2AvGrundstuecksbeschriebAnteilRange)
        {
            this.itemsField = this.itemsField.RemoveItem(toRemoveGb2AvMutationstabelleGb2AvGrundstuecksbeschriebAnteilRange);
        }
        
        public void AddGb2AvMutationstabelleGb2AvGrundstuecksbeschriebGebaeude(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGebaeude toAddGb2AvMutationstabelleGb2AvGrundstuecksbeschriebGebaeude)
        {
            this.itemsField = this.itemsField.AddItem(toAddGb2AvMutationstabelleGb2AvGrundstuecksbeschriebGebaeude);
        }

        public void AddGb2AvMutationstabelleGb2AvGrundstuecksbeschriebGebaeude(System.Collections.Generic.IEnumerable<GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGebaeude> toAddGb2AvMutationstabelleGb2AvGrundstuecksbeschriebGebaeudeRange)
        {
            this.itemsField = this.itemsField.AddItem(toAddGb2AvMutationstabelleGb2AvGrundstuecksbeschriebGebaeudeRange);
        }

        public void RemoveGb2AvMutationstabelleGb2AvGrundstuecksbeschriebGebaeude(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGebaeude toRemoveGb2AvMutationstabelleGb2AvGrundstuecksbeschriebGebaeudeRange)
        {
            this.itemsField = this.itemsField.RemoveItem(toRemoveGb2AvMutationstabelleGb2AvGrundstuecksbeschriebGebaeudeRange);
        }

        public void RemoveGb2AvMutationstabelleGb2AvGrundstuecksbeschriebGebaeude(System.Collections.Generic.IEnumerable<GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGebaeude> toRemoveGb2AvMutationstabelleGb2AvGrundstuecksbeschriebGebaeudeRange)
        {
            this.itemsField = this.itemsField.RemoveItem(toRemoveGb2AvMutationstabelleGb2AvGrundstuecksbeschriebGebaeudeRange);
        }
        
        public void AddGb2AvMutationstabelleGb2AvGrundstuecksbeschriebGrundstueckGebaeude(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGrundstueckGebaeude toAddGb2AvMutationstabelleGb2AvGrundstuecksbeschriebGrundstueckGebaeude)
        {
            this.itemsField = this.itemsField.AddItem(toAddGb2AvMutationstabelleGb2AvGrundstuecksbeschriebGrundstueckGebaeude);
        }

        public void AddGb2AvMutationstabelleGb2AvGrundstuecksbeschriebGrundstueckGebaeude(System.Collections.Generic.IEnumerable<GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGrundstueckGebaeude> toAddGb2AvMutationstabelleGb2AvGrundstuecksbeschriebGrundstueckGebaeudeRange)
        {
            this.itemsField = this.itemsField.AddItem(toAddGb2AvMutationstabelleGb2AvGrundstuecksbeschriebGrundstueckGebaeudeRange);
        }

        public void RemoveGb2AvMutationstabelleGb2AvGrundstuecksbeschriebGrundstueckGebaeude(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGrundstueckGebaeude toRemoveGb2AvMutationstabelleGb2AvGrundstuecksbeschriebGrundstueckGebaeudeRange)
        {
            this.itemsField = this.itemsField.RemoveItem(toRemoveGb2AvMutationstabelleGb2AvGrundstuecksbeschriebGrundstueckGebaeudeRange);
        }

        public void RemoveGb2AvMutationstabelleGb2AvGrundstuecksbeschriebGrundstueckGebaeude(System.Collections.Generic.IEnumerable<GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGrundstueckGebaeude> toRemoveGb2AvMutationstabelleGb2AvGrundstuecksbeschriebGrundstueckGebaeudeRange)
        {
            this.itemsField = this.itemsField.RemoveItem(toRemoveGb2AvMutationstabelleGb2AvGrundstuecksbeschriebGrundstueckGebaeudeRange);
        }
        
        public void AddGb2AvMutationstabelleGb2AvMutationstabelleAvBemerkung(GB2AVMutationstabelleGB2AVMutationstabelleAVBemerkung toAddGb2AvMutationstabelleGb2AvMutationstabelleAvBemerkung)
        {
            this.itemsField = this.itemsField.AddItem(toAddGb2AvMutationstabelleGb2AvMutationstabelleAvBemerkung);
        }

        public void AddGb2AvMutationstabelleGb2AvMutationstabelleAvBemerkung(System.Collections.Generic.IEnumerable<GB2AVMutationstabelleGB2AVMutationstabelleAVBemerkung> toAddGb2AvMutationstabelleGb2AvMutationstabelleAvBemerkungRange)
        {
            this.itemsField = this.itemsField.AddItem(toAddGb2AvMutationstabelleGb2AvMutationstabelleAvBemerkungRange);
        }

        public void RemoveGb2AvMutationstabelleGb2AvMutationstabelleAvBemerkung(GB2AVMutationstabelleGB2AVMutationstabelleAVBemerkung toRemoveGb2AvMutationstabelleGb2AvMutationstabelleAvBemerkungRange)
        {
            this.itemsField = this.itemsField.RemoveItem(toRemoveGb2AvMutationstabelleGb2AvMutationstabelleAvBemerkungRange);
        }

        public void RemoveGb2AvMutationstabelleGb2AvMutationstabelleAvBemerkung(System.Collections.Generic.IEnumerable<GB2AVMutationstabelleGB2AVMutationstabelleAVBemerkung> toRemoveGb2AvMutationstabelleGb2AvMutationstabelleAvBemerkungRange)
        {
            this.itemsField = this.itemsField.RemoveItem(toRemoveGb2AvMutationstabelleGb2AvMutationstabelleAvBemerkungRange);
        }
        
        public void AddGb2AvMutationstabelleGb2AvMutationstabelleAvMutation(GB2AVMutationstabelleGB2AVMutationstabelleAVMutation toAddGb2AvMutationstabelleGb2AvMutationstabelleAvMutation)
        {
            this.itemsField = this.itemsField.AddItem(toAddGb2AvMutationstabelleGb2AvMutationstabelleAvMutation);
        }

        public void AddGb2AvMutationstabelleGb2AvMutationstabelleAvMutation(System.Collections.Generic.IEnumerable<GB2AVMutationstabelleGB2AVMutationstabelleAVMutation> toAddGb2AvMutationstabelleGb2AvMutationstabelleAvMutationRange)
        {
            this.itemsField = this.itemsField.AddItem(toAddGb2AvMutationstabelleGb2AvMutationstabelleAvMutationRange);
        }

        public void RemoveGb2AvMutationstabelleGb2AvMutationstabelleAvMutation(GB2AVMutationstabelleGB2AVMutationstabelleAVMutation toRemoveGb2AvMutationstabelleGb2AvMutationstabelleAvMutationRange)
        {
            this.itemsField = this.itemsField.RemoveItem(toRemoveGb2AvMutationstabelleGb2AvMutationstabelleAvMutationRange);
        }

        public void RemoveGb2AvMutationstabelleGb2AvMutationstabelleAvMutation(System.Collections.Generic.IEnumerable<GB2AVMutationstabelleGB2AVMutationstabelleAVMutation> toRemoveGb2AvMutationstabelleGb2AvMutationstabelleAvMutationRange)
        {
            this.itemsField = this.itemsField.RemoveItem(toRemoveGb2AvMutationstabelleGb2AvMutationstabelleAvMutationRange);
        }
        
        public void AddGb2AvMutationstabelleGb2AvMutationstabelleAvMutationBetroffeneGrundstuecke(GB2AVMutationstabelleGB2AVMutationstabelleAVMutationBetroffeneGrundstuecke toAddGb2AvMutationstabelleGb2AvMutationstabelleAvMutationBetroffeneGrundstuecke)
        {
            this.itemsField = this.itemsField.AddItem(toAddGb2AvMutationstabelleGb2AvMutationstabelleAvMutationBetroffeneGrundstuecke);
        }

        public void AddGb2AvMutationstabelleGb2AvMutationstabelleAvMutationBetroffeneGrundstuecke(System.Collections.Generic.IEnumerable<GB2AVMutationstabelleGB2AVMutationstabelleAVMutationBetroffeneGrundstuecke> toAddGb2AvMutationstabelleGb2AvMutationstabelleAvMutationBetroffeneGrundstueckeRange)
        {
            this.itemsField = this.itemsField.AddItem(toAddGb2AvMutationstabelleGb2AvMutationstabelleAvMutationBetroffeneGrundstueckeRange);
        }

        public void RemoveGb2AvMutationstabelleGb2AvMutationstabelleAvMutationBetroffeneGrundstuecke(GB2AVMutationstabelleGB2AVMutationstabelleAVMutationBetroffeneGrundstuecke toRemoveGb2AvMutationstabelleGb2AvMutationstabelleAvMutationBetroffeneGrundstueckeRange)
        {
            this.itemsField = this.itemsField.RemoveItem(toRemoveGb2AvMutationstabelleGb2AvMutationstabelleAvMutationBetroffeneGrundstueckeRange);
        }

        public void RemoveGb2AvMutationstabelleGb2AvMutationstabelleAvMutationBetroffeneGrundstuecke(System.Collections.Generic.IEnumerable<GB2AVMutationstabelleGB2AVMutationstabelleAVMutationBetroffeneGrundstuecke> toRemoveGb2AvMutationstabelleGb2AvMutationstabelleAvMutationBetroffeneGrundstueckeRange)
        {
            this.itemsField = this.itemsField.RemoveItem(toRemoveGb2AvMutationstabelleGb2AvMutationstabelleAvMutationBetroffeneGrundstueckeRange);
        }
        
        public void AddGb2AvMutationstabelleGb2AvMutationstabelleAvMutationsAnnulation(GB2AVMutationstabelleGB2AVMutationstabelleAVMutationsAnnulation toAddGb2AvMutationstabelleGb2AvMutationstabelleAvMutationsAnnulation)
        {
            this.itemsField = this.itemsField.AddItem(toAddGb2AvMutationstabelleGb2AvMutationstabelleAvMutationsAnnulation);
        }

        public void AddGb2AvMutationstabelleGb2AvMutationstabelleAvMutationsAnnulation(System.Collections.Generic.IEnumerable<GB2AVMutationstabelleGB2AVMutationstabelleAVMutationsAnnulation> toAddGb2AvMutationstabelleGb2AvMutationstabelleAvMutationsAnnulationRange)
        {
            this.itemsField = this.itemsField.AddItem(toAddGb2AvMutationstabelleGb2AvMutationstabelleAvMutationsAnnulationRange);
        }

        public void RemoveGb2AvMutationstabelleGb2AvMutationstabelleAvMutationsAnnulation(GB2AVMutationstabelleGB2AVMutationstabelleAVMutationsAnnulation toRemoveGb2AvMutationstabelleGb2AvMutationstabelleAvMutationsAnnulationRange)
        {
            this.itemsField = this.itemsField.RemoveItem(toRemoveGb2AvMutationstabelleGb2AvMutationstabelleAvMutationsAnnulationRange);
        }

        public void RemoveGb2AvMutationstabelleGb2AvMutationstabelleAvMutationsAnnulation(System.Collections.Generic.IEnumerable<GB2AVMutationstabelleGB2AVMutationstabelleAVMutationsAnnulation> toRemoveGb2AvMutationstabelleGb2AvMutationstabelleAvMutationsAnnulationRange)
        {
            this.itemsField = this.itemsField.RemoveItem(toRemoveGb2AvMutationstabelleGb2AvMutationstabelleAvMutationsAnnulationRange);
        }
        
        public void AddGb2AvMutationstabelleGb2AvMutationstabelleFlaeche(GB2AVMutationstabelleGB2AVMutationstabelleFlaeche toAddGb2AvMutationstabelleGb2AvMutationstabelleFlaeche)
        {
            this.itemsField = this.itemsField.AddItem(toAddGb2AvMutationstabelleGb2AvMutationstabelleFlaeche);
        }

        public void AddGb2AvMutationstabelleGb2AvMutationstabelleFlaeche(System.Collections.Generic.IEnumerable<GB2AVMutationstabelleGB2AVMutationstabelleFlaeche> toAddGb2AvMutationstabelleGb2AvMutationstabelleFlaecheRange)
        {
            this.itemsField = this.itemsField.AddItem(toAddGb2AvMutationstabelleGb2AvMutationstabelleFlaecheRange);
        }

        public void RemoveGb2AvMutationstabelleGb2AvMutationstabelleFlaeche(GB2AVMutationstabelleGB2AVMutationstabelleFlaeche toRemoveGb2AvMutationstabelleGb2AvMutationstabelleFlaecheRange)
        {
            this.itemsField = this.itemsField.RemoveItem(toRemoveGb2AvMutationstabelleGb2AvMutationstabelleFlaecheRange);
        }

        public void RemoveGb2AvMutationstabelleGb2AvMutationstabelleFlaeche(System.Collections.Generic.IEnumerable<GB2AVMutationstabelleGB2AVMutationstabelleFlaeche> toRemoveGb2AvMutationstabelleGb2AvMutationstabelleFlaecheRange)
        {
            this.itemsField = this.itemsField.RemoveItem(toRemoveGb2AvMutationstabelleGb2AvMutationstabelleFlaecheRange);
        }
        
        public void AddGb2AvMutationstabelleGb2AvMutationstabelleLiegenschaft(GB2AVMutationstabelleGB2AVMutationstabelleLiegenschaft toAddGb2AvMutationstabelleGb2AvMutationstabelleLiegenschaft)
        {
            this.itemsField = this.itemsField.AddItem(toAddGb2AvMutationstabelleGb2AvMutationstabelleLiegenschaft);
        }

        public void AddGb2AvMutationstabelleGb2AvMutationstabelleLiegenschaft(System.Collections.Generic.IEnumerable<GB2AVMutationstabelleGB2AVMutationstabelleLiegenschaft> toAddGb2AvMutationstabelleGb2AvMutationstabelleLiegenschaftRange)
        {
            this.itemsField = this.itemsField.AddItem(toAddGb2AvMutationstabelleGb2AvMutationstabelleLiegenschaftRange);
        }

        public void RemoveGb2AvMutationstabelleGb2AvMutationstabelleLiegenschaft(GB2AVMutationstabelleGB2AVMutationstabelleLiegenschaft toRemoveGb2AvMutationstabelleGb2AvMutationstabelleLiegenschaftRange)
        {
            this.itemsField = this.itemsField.RemoveItem(toRemoveGb2AvMutationstabelleGb2AvMutationstabelleLiegenschaftRange);
        }

        public void RemoveGb2AvMutationstabelleGb2AvMutationstabelleLiegenschaft(System.Collections.Generic.IEnumerable<GB2AVMutationstabelleGB2AVMutationstabelleLiegenschaft> toRemoveGb2AvMutationstabelleGb2AvMutationstabelleLiegenschaftRange)
        {
            this.itemsField = this.itemsField.RemoveItem(toRemoveGb2AvMutationstabelleGb2AvMutationstabelleLiegenschaftRange);
        }

        public void Copy(IDataContent dataContent)
        {
            KIND = dataContent.KIND;
            BID = dataContent.BID;
            ENDSTATE = dataContent.ENDSTATE;
            STARTSTATE = dataContent.STARTSTATE;
            TOPICS = dataContent.TOPICS;

            CopyItems(dataContent.Items);
        }

        public void CopyItems(object[] sourceItems)
        {
            var allowedTypes = new System.Collections.Generic.List<System.Type>
            {
                typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebLiegenschaft),
                typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebFlaeche),
                typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkungGrundstueck),
                typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkung),
                typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAnteil),
                typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGebaeude),
                typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGrundstueckGebaeude),
                typeof(GB2AVMutationstabelleGB2AVMutationstabelleLiegenschaft),
                typeof(GB2AVMutationstabelleGB2AVMutationstabelleFlaeche),
                typeof(GB2AVMutationstabelleGB2AVMutationstabelleAVBemerkung),
                typeof(GB2AVMutationstabelleGB2AVMutationstabelleAVMutation),
                typeof(GB2AVMutationstabelleGB2AVMutationstabelleAVMutationBetroffeneGrundstuecke),
                typeof(GB2AVMutationstabelleGB2AVMutationstabelleAVMutationsAnnulation)
            };

            var result = new System.Collections.Generic.List<object>();

            foreach (var sourceItem in sourceItems.Where(sourceItem => allowedTypes.Contains(sourceItem.GetType())))
            {
                if (sourceItem is GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebLiegenschaft)
                {
                    result.Add(DataCopy.Copy(sourceItem, new GB2AVMutationstabelleGB2AVMutationstabelleLiegenschaft()));
                    continue;
                }
                if (sourceItem is GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebFlaeche)
                {
                    result.Add(DataCopy.Copy(sourceItem, new GB2AVMutationstabelleGB2AVMutationstabelleFlaeche()));
                    continue;
                }
                if (sourceItem is GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkung)
                {
                    result.Add(DataCopy.Copy(sourceItem, new GB2AVMutationstabelleGB2AVMutationstabelleAVBemerkung()));
                    continue;
                }

                result.Add(sourceItem);
            }

            itemsField = result.ToArray();
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("GB2AV.Grundstuecksbeschrieb.AVBemerkungGrundstueck", typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkungGrundstueck))]
        [System.Xml.Serialization.XmlElementAttribute("GB2AV.Grundstuecksbeschrieb.Anteil", typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAnteil))]
        [System.Xml.Serialization.XmlElementAttribute("GB2AV.Grundstuecksbeschrieb.Gebaeude", typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGebaeude))]
        [System.Xml.Serialization.XmlElementAttribute("GB2AV.Grundstuecksbeschrieb.GrundstueckGebaeude", typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGrundstueckGebaeude))]
        [System.Xml.Serialization.XmlElementAttribute("GB2AV.Mutationstabelle.AVBemerkung", typeof(GB2AVMutationstabelleGB2AVMutationstabelleAVBemerkung))]
        [System.Xml.Serialization.XmlElementAttribute("GB2AV.Mutationstabelle.AVMutation", typeof(GB2AVMutationstabelleGB2AVMutationstabelleAVMutation))]
        [System.Xml.Serialization.XmlElementAttribute("GB2AV.Mutationstabelle.AVMutationBetroffeneGrundstuecke", typeof(GB2AVMutationstabelleGB2AVMutationstabelleAVMutationBetroffeneGrundstuecke))]
        [System.Xml.Serialization.XmlElementAttribute("GB2AV.Mutationstabelle.AVMutationsAnnulation", typeof(GB2AVMutationstabelleGB2AVMutationstabelleAVMutationsAnnulation))]
        [System.Xml.Serialization.XmlElementAttribute("GB2AV.Mutationstabelle.Flaeche", typeof(GB2AVMutationstabelleGB2AVMutationstabelleFlaeche))]
        [System.Xml.Serialization.XmlElementAttribute("GB2AV.Mutationstabelle.Liegenschaft", typeof(GB2AVMutationstabelleGB2AVMutationstabelleLiegenschaft))]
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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
    }
}
