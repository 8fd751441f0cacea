namespace BELDERIX.IM.CH.AVGBS.Converter.Domain
{
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class DataSection
    {
        
        private object[] itemsField;
        
        public void AddEigentumsverhaeltnis(GB2AVEigentumsverhaeltnis toAddEigentumsverhaeltnis) {

            itemsField = itemsField.AddItem(toAddEigentumsverhaeltnis);
        }

        public void AddEigentumsverhaeltnis(System.Collections.Generic.IEnumerable<GB2AVEigentumsverhaeltnis> toAddEigentumsverhaeltnisRange) {

            itemsField = itemsField.AddItem(toAddEigentumsverhaeltnisRange);
        }

        public void RemoveEigentumsverhaeltnis(GB2AVEigentumsverhaeltnis toRemoveEigentumsverhaeltnis) {

            itemsField = itemsField.RemoveItem(toRemoveEigentumsverhaeltnis);
        }

        public void RemoveEigentumsverhaeltnis(System.Collections.Generic.IEnumerable<GB2AVEigentumsverhaeltnis> toRemoveEigentumsverhaeltnisRange) {

            itemsField = itemsField.RemoveItem(toRemoveEigentumsverhaeltnisRange);
        }

        public void AddGrundstueckbeschrieb(GB2AVGrundstuecksbeschrieb toAddGrundstueckbeschrieb) {

            itemsField = itemsField.AddItem(toAddGrundstueckbeschrieb);
        }

        public void AddGrundstueckbeschrieb(System.Collections.Generic.IEnumerable<GB2AVGrundstuecksbeschrieb> toAddGrundstueckbeschriebRange) {

            itemsField = itemsField.AddItem(toAddGrundstueckbeschriebRange);
        }

        public void RemoveGrundstueckbeschrieb(GB2AVGrundstuecksbeschrieb toRemoveGrundstueckbeschrieb) {

            itemsField = itemsField.RemoveItem(toRemoveGrundstueckbeschrieb);
        }

        public void RemoveGrundstueckbeschrieb(System.Collections.Generic.IEnumerable<GB2AVGrundstuecksbeschrieb> toRemoveGrundstueckbeschriebRange) {

            itemsField = itemsField.RemoveItem(toRemoveGrundstueckbeschriebRange);
        }

        public void AddMutationstabelle(GB2AVMutationstabelle toAddMutationstabelle) {

            itemsField = itemsField.AddItem(toAddMutationstabelle);
        }

        public void AddMutationstabelle(System.Collections.Generic.IEnumerable<GB2AVMutationstabelle> toAddMutationstabelleRange) {

            itemsField = itemsField.AddItem(toAddMutationstabelleRange);
        }

        public void RemoveMutationstabelle(GB2AVMutationstabelle toRemoveMutationstabelle) {

            itemsField = itemsField.RemoveItem(toRemoveMutationstabelle);
        }

        public void RemoveMutationstabelle(System.Collections.Generic.IEnumerable<GB2AVMutationstabelle> toRemoveMutationstabelleRange) {

            itemsField = itemsField.RemoveItem(toRemoveMutationstabelleRange);
        }

        public void AddVollzugsgegenstaende(GB2AVVollzugsgegenstaende toAddVollzugsgegenstaende) {

            itemsField = itemsField.AddItem(toAddVollzugsgegenstaende);
        }

        public void AddVollzugsgegenstaende(System.Collections.Generic.IEnumerable<GB2AVVollzugsgegenstaende> toAddVollzugsgegenstaendeRange) {

            itemsField = itemsField.AddItem(toAddVollzugsgegenstaendeRange);
        }

        public void RemoveVollzugsgegenstaende(GB2AVVollzugsgegenstaende toRemoveVollzugsgegenstaende) {

            itemsField = itemsField.RemoveItem(toRemoveVollzugsgegenstaende);
        }

        public void RemoveVollzugsgegenstaende(System.Collections.Generic.IEnumerable<GB2AVVollzugsgegenstaende> toRemoveVollzugsgegenstaendeRange) {

            itemsField = itemsField.RemoveItem(toRemoveVollzugsgegenstaendeRange);
        }

        [System.Xml.Serialization.XmlElementAttribute("GB2AV.Eigentumsverhaeltnis", typeof(GB2AVEigentumsverhaeltnis))]
        [System.Xml.Serialization.XmlElementAttribute("GB2AV.Grundstuecksbeschrieb", typeof(GB2AVGrundstuecksbeschrieb))]
        [System.Xml.Serialization.XmlElementAttribute("GB2AV.Mutationstabelle", typeof(GB2AVMutationstabelle))]
        [System.Xml.Serialization.XmlElementAttribute("GB2AV.Vollzugsgegenstaende", typeof(GB2AVVollzugsgegenstaende))]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }
}
