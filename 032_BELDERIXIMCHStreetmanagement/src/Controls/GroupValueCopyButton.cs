/*
 * Copies several inspection group values into the current feature when a dialog button is clicked.
 * InitControl binds the button named by the caller, sets its text to "<<" and subscribes
 * ButtonClick. It does nothing if the plug-in is null, or if the control is missing or is not a
 * Button. A click acts only on a loaded record in edit mode, and only when the feature could be
 * fetched.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.CH.Streetmanagement.Domain;

namespace BELDERIX.IM.CH.Streetmanagement.Controls
{
    sealed class GroupValueCopyButton
    {
        DialogPlugIn dialogPlugIn;
        string buttonName;
        Button button;
        List<InspectionGroupValue> inspectionGroupValue;

        internal GroupValueCopyButton(DialogPlugIn dialogPlugIn, string buttonName, InspectionGroupValue[] inspectionGroupValue) {
            this.dialogPlugIn = dialogPlugIn;
            this.buttonName = buttonName;
            // ToList copies the array, so later changes to the caller's array do not affect this
            // button; a null array makes ToList throw ArgumentNullException.
            this.inspectionGroupValue = inspectionGroupValue.ToList();
        }

        internal void InitControl()
        {
            if (this.dialogPlugIn == null)
            {
                return;
            }
            if (!LoadButtonControl())
            {
                return;
            }
            this.button.Click += new System.EventHandler(ButtonClick);
        }

        private bool LoadButtonControl()
        {
            //Suche nach den Control
            if(!this.dialogPlugIn.Dialog.Controls.Contains(this.buttonName))
            {
                return false;
            }
            if (!(this.dialogPlugIn.Dialog.Controls.ApiItem(this.buttonName) is Autodesk.Map.IM.Forms.Button))
            {
                return false;
            }
            this.button = this.dialogPlugIn.Dialog.Controls.ApiItem(this.buttonName) as Autodesk.Map.IM.Forms.Button;
            this.button.Text = "<<";
            return true;
        }

        private void ButtonClick(object sender, System.EventArgs e)
        {
            // Nur im Record-view und nur im Bearbeitungsmodus
            if (dialogPlugIn.Dialog.Record.Fids.Length == 0 || dialogPlugIn.Dialog.Mode != DialogMode.Edit)
            {
                return;
            }

            var feature = dialogPlugIn.Dialog.FeatureClass.GetFeature(dialogPlugIn.Dialog.Record.Fid());
            if (feature == null)
            {
                return;
            }
            // SetGroupValue is called for each entry, in the array's order.
            foreach(var groupValue in this.inspectionGroupValue)
            {
                groupValue.SetGroupValue(feature);
            }
       }
    }
}
