// Stand-in for the Industry Model's collection of a document's feature class forms (Document.Dialogs):
// one form per feature class.
using System.Collections.Generic;
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Forms.Dialogs
{
    public class DialogCollection
    {
        private readonly Dictionary<FeatureClass, Dialog> dialogs = new Dictionary<FeatureClass, Dialog>();
        private readonly Document document;

        public DialogCollection()
        {
        }

        internal DialogCollection(Document document)
        {
            this.document = document;
        }

        [System.Runtime.CompilerServices.IndexerName("Dialog")]
        public Dialog this[FeatureClass featureClass] => Item(featureClass);

        /// <summary>The form of the feature class of that name.</summary>
        [System.Runtime.CompilerServices.IndexerName("Dialog")]
        public Dialog this[string featureClassName] => Item(document.Connection.FeatureClasses.Get(featureClassName));

        /// <summary>Unloads every form; the next use makes it anew (with the settings then in force).</summary>
        public void UnloadAll() => dialogs.Clear();

        public Dialog Item(FeatureClass featureClass)
        {
            if (!dialogs.TryGetValue(featureClass, out var dialog))
            {
                dialog = new Dialog(featureClass, document);
                dialog.AddDesignedControls();
                dialogs[featureClass] = dialog;
            }
            return dialog;
        }
    }
}
