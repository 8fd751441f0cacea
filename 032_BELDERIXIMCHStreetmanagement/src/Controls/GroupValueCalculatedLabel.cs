/*
 * Displays one inspection group value of the dialog's current feature in a label whose API name is
 * given by the caller. InitControl binds the label, sets isReady and fills the label once.
 * ReloadLabel refreshes it, or clears it when it is not bound. The text is whatever the supplied
 * InspectionGroupValue returns from GetDomainValue, and it is shown only for a loaded record in
 * edit mode.
 */
using System.Linq;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.CH.Streetmanagement.Domain;

namespace BELDERIX.IM.CH.Streetmanagement.Controls
{
    sealed class GroupValueCalculatedLabel
    {
        bool isReady;
        DialogPlugIn dialogPlugIn;
        string labelName;
        Label label;
        /// <summary>
        /// Supplies the label text; each label instance is tied to one group value.
        /// </summary>
        InspectionGroupValue inspectionGroupValue;
        
        internal GroupValueCalculatedLabel(DialogPlugIn dialogPlugIn, string labelName, InspectionGroupValue inspectionGroupValue) {
            this.dialogPlugIn = dialogPlugIn;
            this.labelName = labelName;
            this.inspectionGroupValue = inspectionGroupValue;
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
        /// With no record the text is left as it is; outside edit mode the text is cleared before
        /// any feature is read.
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
            label.Text = this.inspectionGroupValue.GetDomainValue(curFeature);
        }
        private bool LoadLabelControl()
        {
            //Suche nach den Control
            if(string.IsNullOrEmpty(this.labelName))
            {
                return false;
            }
            if(!this.dialogPlugIn.Dialog.Controls.Contains(this.labelName))
            {
                return false;
            }
            if (!(this.dialogPlugIn.Dialog.Controls.ApiItem(this.labelName) is Autodesk.Map.IM.Forms.Label))
            {
                return false;
            }
            this.label = this.dialogPlugIn.Dialog.Controls.ApiItem(this.labelName) as Autodesk.Map.IM.Forms.Label;
            this.label.ForeColor = System.Drawing.Color.Gray;
            return true;
        }
    }
}
