/*
 * Shows the computed condition value of the dialog's current feature in a label found by a fixed
 * API name. InitControl binds the label, records in isReady whether that worked and fills the
 * label once. ReloadLabel refreshes it later, or clears the text when the label is not bound. The
 * text comes from SmCoInspectionHelper.GetConditionValueCalculated and is shown only in edit mode
 * and only when the calculation reports Ok.
 */
using Autodesk.Map.IM.Forms;
using System.Linq;
using BELDERIX.IM.CH.Streetmanagement.Domain;
using BELDERIX.IM.CH.Streetmanagement.Helper;

namespace BELDERIX.IM.CH.Streetmanagement.Controls
{
    sealed class ConditionValueCalculatedLabel
    {
        /// <summary>
        /// True only after InitControl has found the label; ReloadLabel decides on this flag.
        /// </summary>
        bool isReady;
        string labelName = "$APICALCULATEDCONDITIONVALUE";
        Autodesk.Map.IM.Forms.Label label;
        Autodesk.Map.IM.Forms.DialogPlugIn dialogPlugIn;


        internal ConditionValueCalculatedLabel(DialogPlugIn dialogPlugIn) {
            this.dialogPlugIn = dialogPlugIn;
        }

        internal void InitControl()
        {
            if (this.dialogPlugIn == null)
            {
                this.isReady = false;
                return;
            }
            if (!this.LoadLabelControl())
            {
                this.isReady = false;
                return;
            }
            this.isReady = true;
            this.LoadLabel(this.label);
        }
        internal void ReloadLabel()
        {
            if (!this.isReady)
            {
                if (this.label != null)
                {
                    this.label.Text = string.Empty;
                }
                return;
            }
            this.LoadLabel(this.label);
        }
        /// <summary>
        /// Without a record, or when the feature cannot be loaded, the existing text is left
        /// unchanged; outside edit mode the text is cleared.
        /// </summary>
        private void LoadLabel(Label label)
        {
            if (dialogPlugIn.Dialog.Record.Fids.Length == 0)
            {
                //Darf nur im record aufgerufen werden
                return;
            }
            if (dialogPlugIn.Dialog.Mode != DialogMode.Edit)
            {
                //Darf nur im Edit-Modus aufgerufen werden
                label.Text = string.Empty;
                return;
            }
            var curFeature = dialogPlugIn.Dialog.FeatureClass.GetFeature(dialogPlugIn.Dialog.Record.Fid());
            if(curFeature == null) {
                return;
            }
            var helper = new SmCoInspectionHelper();

            var result = helper.GetConditionValueCalculated(curFeature);
            // Any status other than Ok, such as ValuesMissing, empties the label, so no earlier
            // value remains visible.
            if (result.Status == CalculationResult.Ok)
            {
                label.Text = result.Value.ToString();
            }
            else
            {
                label.Text = string.Empty;
            }
        }
        private bool LoadLabelControl()
        {
            //Suche nach den Control
            if(!this.dialogPlugIn.Dialog.Controls.Contains(this.labelName))
            {
                return false;
            }
            if (!(this.dialogPlugIn.Dialog.Controls.ApiItem(this.labelName) is Autodesk.Map.IM.Forms.Label))
            {
                return false;
            }
            this.label = this.dialogPlugIn.Dialog.Controls.ApiItem(this.labelName) as Autodesk.Map.IM.Forms.Label;
            // The gray text colour is set once, when the control is bound.
            this.label.ForeColor = System.Drawing.Color.Gray;
            return true;
        }
    }
}
