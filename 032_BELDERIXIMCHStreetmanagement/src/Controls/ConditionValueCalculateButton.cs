/*
 * Wires a calculate button on an Autodesk Map IM dialog to the condition value calculation.
 * InitControl finds the control by its fixed API name, sets its text to ">>" and subscribes
 * ButtonClick. If the plug-in is null, or the control is missing or is not a Button, nothing is
 * subscribed. On a click, the current record's feature is passed to
 * SmCoInspectionHelper.SetConditionValue, and each of the two reportable failures is shown as an
 * error message box.
 */
using Autodesk.Map.IM.Forms;
using System.Windows.Forms;
using BELDERIX.IM.CH.Streetmanagement.Helper;
using BELDERIX.IM.CH.Streetmanagement.Properties;

namespace BELDERIX.IM.CH.Streetmanagement.Controls
{
    sealed class ConditionValueCalculateButton
    {
        const string BUTTONNAME = "$APICALCCONDITIONVALUE";

        Autodesk.Map.IM.Forms.Button button;
        Autodesk.Map.IM.Forms.DialogPlugIn dialogPlugIn;

        internal ConditionValueCalculateButton(DialogPlugIn dialogPlugIn)
        {
            this.dialogPlugIn = dialogPlugIn;
        }

        /// <summary>
        /// Each successful call subscribes ButtonClick again, so calling it twice makes one click
        /// run the calculation twice.
        /// </summary>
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

        /// <summary>
        /// Contains is checked before ApiItem, and the type is checked before the cast, so the
        /// as-cast below yields a Button.
        /// </summary>
        private bool LoadButtonControl()
        {
            //Suche nach den Control
            if(!this.dialogPlugIn.Dialog.Controls.Contains(BUTTONNAME))
            {
                return false;
            }
            if (!(this.dialogPlugIn.Dialog.Controls.ApiItem(BUTTONNAME) is Autodesk.Map.IM.Forms.Button))
            {
                return false;
            }
            this.button = this.dialogPlugIn.Dialog.Controls.ApiItem(BUTTONNAME) as Autodesk.Map.IM.Forms.Button;
            this.button.Text = ">>";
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
            var helper = new SmCoInspectionHelper();
            // Hier die bestehende Logik aufrufen
            var result = helper.SetConditionValue(feature);
            // Ok and Error show no message.
            if (result == CalculationResult.ToManyValues)
            {
                dialogPlugIn.Application.MessageBox(Resources.CalcConditionValueControlMessageOnlyOne, Resources.MessageBoxTitleWarning, MessageBoxIcon.Error);
            }
            else if(result == CalculationResult.ValuesMissing)
            {
                dialogPlugIn.Application.MessageBox(Resources.CalcConditionValueControlValuesMissing, Resources.MessageBoxTitleWarning, MessageBoxIcon.Error);
            }
        }
    }
}
