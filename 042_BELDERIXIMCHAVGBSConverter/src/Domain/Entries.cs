namespace BELDERIX.IM.CH.AVGBS.Converter.Domain
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class Entries
    {
        
        private object[] itemsField;

        private string fORField;

        public void AddDelentry(Delentry toAddDelentry) {

            itemsField = itemsField.AddItem(toAddDelentry);
        }

        public void AddDelentry(System.Collections.Generic.IEnumerable<Delentry> toAddDelentryRange) {

            itemsField = itemsField.AddItem(toAddDelentryRange);
        }

        public void RemoveDelentry(Delentry toRemoveDelentry) {

            itemsField = itemsField.RemoveItem(toRemoveDelentry);
        }

        public void RemoveDelentry(System.Collections.Generic.IEnumerable<Delentry> toRemoveDelentryRange) {

            itemsField = itemsField.RemoveItem(toRemoveDelentryRange);
        }

        public void AddTagentry(Tagentry toAddTagentry) {

            itemsField = itemsField.AddItem(toAddTagentry);
        }

        public void AddTagentry(System.Collections.Generic.IEnumerable<Tagentry> toAddTagentryRange) {

            itemsField = itemsField.AddItem(toAddTagentryRange);
        }

        public void RemoveTagentry(Tagentry toRemoveTagentryRange) {

            itemsField = itemsField.RemoveItem(toRemoveTagentryRange);
        }

        public void RemoveTagentry(System.Collections.Generic.IEnumerable<Tagentry> toRemoveTagentryRange) {

            itemsField = itemsField.RemoveItem(toRemoveTagentryRange);
        }

        public void AddValentry(Valentry toAddValentry) {

            itemsField = itemsField.AddItem(toAddValentry);
        }

        public void AddValentry(System.Collections.Generic.IEnumerable<Valentry> toAddValentryRange) {

            itemsField = itemsField.AddItem(toAddValentryRange);
        }

        public void RemoveValentry(Valentry toRemoveValentryRange) {

            itemsField = itemsField.RemoveItem(toRemoveValentryRange);
        }

        public void RemoveValentry(System.Collections.Generic.IEnumerable<Valentry> toRemoveValentryRange) {

            itemsField = itemsField.RemoveItem(toRemoveValentryRange);
        }

        [System.Xml.Serialization.XmlElementAttribute("DELENTRY", typeof(Delentry))]
        [System.Xml.Serialization.XmlElementAttribute("TAGENTRY", typeof(Tagentry))]
        [System.Xml.Serialization.XmlElementAttribute("VALENTRY", typeof(Valentry))]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FOR {
            get {
                return this.fORField;
            }
            set {
                this.fORField = value;
            }
        }
    }
}
