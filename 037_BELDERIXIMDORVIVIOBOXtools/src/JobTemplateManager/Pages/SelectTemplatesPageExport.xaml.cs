/*
 * Wizard page where the user picks what to export; it stores the choice in the shared
 * WizardDataObject, which PerformActionPageExport later reads. Checking the all-templates box sets
 * SelectAllTemplates and writes the all-templates resource string into Action. Unchecking clears
 * both, and validation blocks the page while Action is empty.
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
    /// Interaction logic for SelectTemplatesPageExport.xaml
    /// </summary>
    public partial class SelectTemplatesPageExport : BasePage
    {


        private void checkBoxAll_CheckedChanged(object sender, EventArgs e)
        {
            WizardDataObject dataObject = (WizardDataObject)this.DataContext;
            dataObject.SelectAllTemplates = true;
            dataObject.Action = BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.AllTemplatesActionString;
        }

        /// <summary>
        /// Setting Action to null also drops any template name stored there, so validation fails
        /// until Action is set again.
        /// </summary>
        private void checkBoxAll_UncheckedChanged(object sender, EventArgs e)
        {
            WizardDataObject dataObject = (WizardDataObject)this.DataContext;
            dataObject.SelectAllTemplates = false;
            dataObject.Action = null;
        }

        public SelectTemplatesPageExport()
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
            // With the box checked, Action is forced back to the all-templates string before the
            // empty check.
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
