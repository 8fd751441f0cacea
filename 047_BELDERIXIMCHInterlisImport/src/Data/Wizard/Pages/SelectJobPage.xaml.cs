/*
 * Shows the last import wizard page, where the user picks a job, a TB2TB configuration and fast or
 * standard import. While the page is shown, the Next button reads as the import action. When
 * exactly one configuration exists it is selected automatically. Two radio buttons write
 * FinalDocumentContainsData on the data object. Validation stops at the first failing check: a
 * missing job, a job that is not editable, no configuration, or an empty configuration. CleanUpUI
 * restores the button label that InitUI saved.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;
using Autodesk.Map.IM.OracleDataImport;

namespace BELDERIX.IM.CH.InterlisImport.Data.Wizard.Pages
{
  /// <summary>
  /// Interaction logic for SelectJobPage.xaml
  /// </summary>
  public partial class SelectJobPage : BasePage
  {

    /// <summary>
    /// Holds the Next button content returned by RenameButton in InitUI, so CleanUpUI can put it
    /// back.
    /// </summary>
    private object oldButtonContent = null;

    public SelectJobPage()
    {
      InitializeComponent();
    }

    public InterlisDataImportDataObject DataObject
    {
      get { return (InterlisDataImportDataObject)this.DataContext; }
    }

    public override void InitUI()
    {
      this.oldButtonContent = this.Controller.RenameButton("NextButton", Properties.Resources.ButtonImport);
      this.Controller.HideButton("HelpButton");

      IList<Autodesk.Map.IM.OracleDataImport.ConfigItem> tb2TbConfigs = DataObject.Tb2TbConfigurations;

      // With zero or several configurations the expander is opened so the user must choose one;
      // with exactly one it is selected without asking.
      if (tb2TbConfigs.Count == 0 || tb2TbConfigs.Count > 1)
      {
        this.AdvancedOptionsExpander.IsExpanded = true;
      }
      else
      {
        this.DataObject.SelectedTb2TbConfiguration = tb2TbConfigs[0];
      }
      // Fast import is preselected when the final document holds no data, standard import
      // otherwise.
      this.rbFastImport.IsChecked = !this.DataObject.FinalDocumentContainsData;
      this.rbStandardImport.IsChecked = this.DataObject.FinalDocumentContainsData;
    }

    public override void CleanUpUI()
    {
      this.Controller.RenameButton("NextButton", this.oldButtonContent);
      base.CleanUpUI();
    }

    protected override void OnValidateSemanticalErrorsAndWarnings(ref IList<string> validationErrors, ref IList<string> validationWarnings)
    {
      // A job is only required when the final document holds data and the connection has jobs
      // enabled.
      if (this.DataObject.FinalDocumentContainsData && this.DataObject.Document.Connection.IsJobEnabled && this.DataObject.SelectedJob == null)
      {
        validationErrors.Add(Properties.Resources.NoJobSelected);
        return;
      }

      string errorMessage;
      // The message filled in by IsInEditableState is reported unchanged.
      if (this.DataObject.SelectedJob != null && !this.DataObject.SelectedJob.IsInEditableState(out errorMessage))
      {
        validationErrors.Add(errorMessage);
        return;
      }

      if (this.DataObject.SelectedTb2TbConfiguration == null)
      {
        validationErrors.Add(Properties.Resources.SelectATb2TbConfiguration);
        return;
      }
      // The manager is built on the final document and the intermediate connection only to test
      // whether the selected configuration is empty.
      MigrationManager manager = new MigrationManager(this.DataObject.Document, (Autodesk.Map.IM.Data.Provider.Connection)this.DataObject.IntermediateDocumentConnection);
      if (manager.IsConfigEmpty(this.DataObject.SelectedTb2TbConfiguration))
      {
        validationErrors.Add(string.Format(Properties.Resources.TheSelectedTb2TbConfigIsEmpty, this.DataObject.SelectedTb2TbConfiguration.Name));
        return;
      }
    }
    
    /// <summary>
    /// The radio handlers keep the data object in step with the user's choice.
    /// </summary>
    private void FinalDocumentDoesntContainAnyData_Checked(object sender, RoutedEventArgs e)
    {
      this.DataObject.FinalDocumentContainsData = false;
    }

    private void FinalDocumentContainsData_Checked(object sender, RoutedEventArgs e)
    {
      this.DataObject.FinalDocumentContainsData = true;
    }
  }
}
