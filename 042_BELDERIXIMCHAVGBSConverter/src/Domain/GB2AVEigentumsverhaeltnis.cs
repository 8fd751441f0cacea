namespace BELDERIX.IM.CH.AVGBS.Converter.Domain
{
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GB2AV.Eigentumsverhaeltnis", Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVEigentumsverhaeltnis {
        
        private object[] itemsField;

        private string bIDField;

        private string tOPICSField;

        private string kINDField;

        private string sTARTSTATEField;

        private string eNDSTATEField;
        
        public void AddGemeinschaftsTeilhaber(GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisGemeinschaftTeilhaber toAddGemeinschaftsTeilhaber) {

            itemsField = itemsField.AddItem(toAddGemeinschaftsTeilhaber);
        }

        public void AddGemeinschaftsTeilhaber(System.Collections.Generic.IEnumerable<GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisGemeinschaftTeilhaber> toAddGemeinschaftsTeilhaberRange) {

            itemsField = itemsField.AddItem(toAddGemeinschaftsTeilhaberRange);
        }

        public void RemoveGemeinschaftsTeilhaber(GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisGemeinschaftTeilhaber toRemoveGemeinschaftsTeilhaber) {

            itemsField = itemsField.RemoveItem(toRemoveGemeinschaftsTeilhaber);
        }

        public void RemoveGemeinschaftsTeilhaber(System.Collections.Generic.IEnumerable<GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisGemeinschaftTeilhaber> toRemoveGemeinschaftsTeilhaberRange) {

            itemsField = itemsField.RemoveItem(toRemoveGemeinschaftsTeilhaberRange);
        }

        public void AddGrundstueck(GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisGrundstueck toAddGrundstueck) {

            itemsField = itemsField.AddItem(toAddGrundstueck);
        }

        public void AddGrundstueck(System.Collections.Generic.IEnumerable<GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisGrundstueck> toAddGrundstueckRange) {

            itemsField = itemsField.AddItem(toAddGrundstueckRange);
        }

        public void RemoveGrundstueck(GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisGrundstueck toRemoveGrundstueck) {

            itemsField = itemsField.RemoveItem(toRemoveGrundstueck);
        }

        public void RemoveGrundstueck(System.Collections.Generic.IEnumerable<GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisGrundstueck> toRemoveGrundstueckRange) {

            itemsField = itemsField.RemoveItem(toRemoveGrundstueckRange);
        }

        public void AddPerson(GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisPerson toAddPerson) {

            itemsField = itemsField.AddItem(toAddPerson);
        }

        public void AddPerson(System.Collections.Generic.IEnumerable<GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisPerson> toAddPersonRange) {

            itemsField = itemsField.AddItem(toAddPersonRange);
        }

        public void RemovePerson(GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisPerson toRemovePerson) {

            itemsField = itemsField.RemoveItem(toRemovePerson);
        }

        public void RemovePerson(System.Collections.Generic.IEnumerable<GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisPerson> toRemovePersonRange) {

            itemsField = itemsField.RemoveItem(toRemovePersonRange);
        }

        public void AddRechtGrundstueck(GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisRechtGrundstueck toAddRechtGrundstueck) {

            itemsField = itemsField.AddItem(toAddRechtGrundstueck);
        }

        public void AddRechtGrundstueck(System.Collections.Generic.IEnumerable<GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisRechtGrundstueck> toAddRechtGrundstueckRange) {

            itemsField = itemsField.AddItem(toAddRechtGrundstueckRange);
        }

        public void RemoveRechtGrundstueck(GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisRechtGrundstueck toRemoveRechtGrundstueck) {

            itemsField = itemsField.RemoveItem(toRemoveRechtGrundstueck);
        }

        public void RemoveRechtGrundstueck(System.Collections.Generic.IEnumerable<GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisRechtGrundstueck> toRemoveRechtGrundstueckRange) {

            itemsField = itemsField.RemoveItem(toRemoveRechtGrundstueckRange);
        }

        public void AddRechtPerson(GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisRechtPerson toAddRechtPerson) {

            itemsField = itemsField.AddItem(toAddRechtPerson);
        }

        public void AddRechtPerson(System.Collections.Generic.IEnumerable<GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisRechtPerson> toAddRechtPersonRange) {

            itemsField = itemsField.AddItem(toAddRechtPersonRange);
        }

        public void RemoveRechtPerson(GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisRechtPerson toRemoveRechtPerson) {

            itemsField = itemsField.RemoveItem(toRemoveRechtPerson);
        }

        public void RemoveRechtPerson(System.Collections.Generic.IEnumerable<GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisRechtPerson> toRemoveRechtPersonRange) {

            itemsField = itemsField.RemoveItem(toRemoveRechtPersonRange);
        }

        [System.Xml.Serialization.XmlElementAttribute("GB2AV.Eigentumsverhaeltnis.GemeinschaftTeilhaber", typeof(GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisGemeinschaftTeilhaber))]
        [System.Xml.Serialization.XmlElementAttribute("GB2AV.Eigentumsverhaeltnis.Grundstueck", typeof(GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisGrundstueck))]
        [System.Xml.Serialization.XmlElementAttribute("GB2AV.Eigentumsverhaeltnis.Person", typeof(GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisPerson))]
        [System.Xml.Serialization.XmlElementAttribute("GB2AV.Eigentumsverhaeltnis.RechtGrundstueck", typeof(GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisRechtGrundstueck))]
        [System.Xml.Serialization.XmlElementAttribute("GB2AV.Eigentumsverhaeltnis.RechtPerson", typeof(GB2AVEigentumsverhaeltnisGB2AVEigentumsverhaeltnisRechtPerson))]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID {
            get {
                return this.bIDField;
            }
            set {
                this.bIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TOPICS {
            get {
                return this.tOPICSField;
            }
            set {
                this.tOPICSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string KIND {
            get {
                return this.kINDField;
            }
            set {
                this.kINDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string STARTSTATE {
            get {
                return this.sTARTSTATEField;
            }
            set {
                this.sTARTSTATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ENDSTATE {
            get {
                return this.eNDSTATEField;
            }
            set {
                this.eNDSTATEField = value;
            }
        }
    }
}
