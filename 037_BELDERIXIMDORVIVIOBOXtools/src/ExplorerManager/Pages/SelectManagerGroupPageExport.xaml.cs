/*
 * Wizard page for an export where a checkbox selects all profiles. The check and uncheck handlers
 * write SelectAllProfiles and Action on the WizardDataObject shared as DataContext. Validation
 * sets Action again when all profiles are selected, then reports an error if Action is still
 * empty.
 */
using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;
using System.Collections.Generic;
using BELDERIX.IM.DORVIVIO.BOXtools.Properties;

namespace BELDERIX.IM.DORVIVIO.BOXtools.ExplorerManager.Pages

{
    public partial class SelectManagerGroupPageExport : BasePage
    { 
        private void checkBoxAll_CheckedChanged(object sender, System.EventArgs e)
        {
            WizardDataObject data = (WizardDataObject)DataContext;
            data.SelectAllProfiles = true;
            data.Action = Properties.Resources.AllProfileActionString;
        }

        private void checkBoxAll_UncheckedChanged(object sender, System.EventArgs e)
        {
            WizardDataObject data = (WizardDataObject)DataContext;
            data.SelectAllProfiles = false;
            // Unchecking clears Action, so validation fails unless something else sets it.
            data.Action = null;
        }

        public SelectManagerGroupPageExport()
        {
            InitializeComponent();
        }

        public override void InitUI()
        {
            // The Finish button is hidden while this page is shown.
            Controller.HideButton("FinishButton");
        }

        protected override void OnValidateSemanticalErrorsAndWarnings(ref IList<string> validationErrors, ref IList<string> validationWarnings)
        {
            WizardDataObject data = (WizardDataObject)DataContext;
            if (data.SelectAllProfiles)
            {
                data.Action = Properties.Resources.AllProfileActionString;
            }
            if (string.IsNullOrEmpty(data.Action))
            {
                validationErrors.Add(Properties.Resources.ErrorNoActionSelected);
            }
        }
    }
}
