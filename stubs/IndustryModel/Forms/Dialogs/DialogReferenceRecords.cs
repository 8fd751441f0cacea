// Stand-in for the reference records of an Industry Model feature class form (Dialog.ReferenceRecords):
// the reference rows of the form's feature class (the document's TBConnection.ReferenceRows) and the one selected.
using System.Collections.Generic;
using Autodesk.Map.IM.Data.Reference;

namespace Autodesk.Map.IM.Forms.Dialogs
{
    public class DialogReferenceRecords
    {
        private readonly Dialog dialog;

        internal DialogReferenceRecords(Dialog dialog)
        {
            this.dialog = dialog;
        }

        /// <summary>The reference rows of the form's feature class.</summary>
        public IList<ReferenceRow> Rows() => dialog.Connection.ReferenceRows[dialog.FeatureClass];

        /// <summary>The selected reference row, or null.</summary>
        public ReferenceRow SelectedRow => dialog.Connection.ReferenceRows.GetSelectedRow(dialog.FeatureClass);

        /// <summary>Selects the reference row of that name (a name the class has no row of selects nothing).</summary>
        public void SelectRow(string name)
        {
            var row = dialog.Connection.ReferenceRows.GetReferenceRow(dialog.FeatureClass, name);
            if (row != null)
            {
                dialog.Connection.ReferenceRows.SelectReferenceRow(row);
            }
        }
    }
}
