/*
 * Wizard page for the import selection that keeps the choice in the shared WizardDataObject.
 * Checking the all-templates box sets SelectAllTemplates and puts the all-templates resource
 * string into Action. Unchecking resets both, and validation reports an error while Action is
 * empty.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using Autodesk.Map.IM.Data;

using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;

namespace BELDERIX.IM.DORVIVIO.BOXtools.JobTemplateManager.Pages
{
    /// <summary>
    /// Interaction logic for SelectTemplatesPageImport.xaml
    /// </summary>
    public partial class SelectTemplatesPageImport : BasePage
    {


        private void checkBoxAllImp_CheckedChanged(object sender, EventArgs e)
        {
            WizardDataObject dataObject = (WizardDataObject)this.DataContext;
            dataObject.SelectAllTemplates = true;
            dataObject.Action = BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.AllTemplatesActionString;
        }

        private void checkBoxAllImp_UncheckedChanged(object sender, EventArgs e)
        {
            // Clearing Action to null removes any earlier choice, so the page fails validation
            // until Action is set again.
            WizardDataObject dataObject = (WizardDataObject)this.DataContext;
            dataObject.SelectAllTemplates = false;
            dataObject.Action = null;
        }

        public SelectTemplatesPageImport()
        {
            InitializeComponent();
        }

        public override void InitUI()
        {
            // Hides the Finish button while this selection page is shown.
            this.Controller.HideButton("FinishButton");
        }

        protected override void OnValidateSemanticalErrorsAndWarnings(ref IList<string> validationErrors, ref IList<string> validationWarnings)
        {
            WizardDataObject dataObject = (WizardDataObject)this.DataContext;
            // A checked box restores the all-templates string in Action before the empty check, so
            // this case always passes validation.
            if (dataObject.SelectAllTemplates)
            {
                dataObject.Action = BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.AllTemplatesActionString;
            }
            if (string.IsNullOrEmpty(dataObject.Action))
            {
                validationErrors.Add(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.ErrorNoActionSelected);
            }
        }
    }
}
