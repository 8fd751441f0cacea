/*
 * Drives the data entry page of the import wizard and makes sure a configuration file is chosen
 * and consistent with the database before the automatic page runs.
 * OnValidateSemanticalErrorsAndWarnings asks for a file if none is set and checks the file and the
 * model name read from it. It then asks the user to confirm replacing a model with the same
 * caption, or adding one next to a model with the same name. m_taskValidated caches a passed
 * validation, and DataObject_PropertyChanged resets it when the file or the user caption changes,
 * so validation runs again. InitUI subscribes that handler and CleanUpUI unsubscribes it.
 */
using System.Windows;
using System.ComponentModel;
using Microsoft.Win32;
using System.Collections.Generic;
using System;
using System.IO;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;

using BELDERIX.IM.CH.InterlisExport.API;
using BELDERIX.IM.CH.InterlisExport.Properties;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms.WpfControls.Wizard;
using System.Windows.Controls;

namespace BELDERIX.IM.CH.InterlisExport.Configuration.Import
{
  /// <summary>
  /// Interaction logic for ConfigImportDataPage.xaml
  /// </summary>
  public partial class ConfigImportDataPage : BasePage
  {
    #region Fields

    /// <summary>
    /// True after a full validation has passed, so later validations skip the checks and dialogs.
    /// </summary>
    private bool m_taskValidated;

    #endregion Fields
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the ConfigImportDataPage class.
    /// </summary>
    public ConfigImportDataPage()
    {
      this.InitializeComponent();

      this.m_taskValidated = false;
    }

    #endregion Constructors

    #region Properties

    public ConfigImportDataObject DataObject
    {
      get
      {
        return (ConfigImportDataObject)this.DataContext;
      }
    }

    #endregion Properties

    #region Initialisation

    /// <summary>
    /// Initialisiert die Benutzeroberfläche (Daten und Layout).
    /// </summary>
    public override void InitUI()
    {
      this.Controller.HideButton("HelpButton");

      this.Controller.HideButton("NextButton");

      this.DataObject.PropertyChanged += this.DataObject_PropertyChanged;
    }

    /// <summary>
    /// Stellt den Beutzer-Oberflächen-Status auf den Anfangszustand zurück.
    /// </summary>
    public override void CleanUpUI()
    {
      this.DataObject.PropertyChanged -= this.DataObject_PropertyChanged;

      base.CleanUpUI();
      base.CleanUpUI();
    }

    #endregion Initialisation

    #region Validation

    /// <summary>
    /// Überprüft, ob die im Control befindlichen Daten semantische korrekt sind. `
    /// </summary>
    protected override void OnValidateSemanticalErrorsAndWarnings(ref IList<string> validationErrors, ref IList<string> validationWarnings)
    {
      // Returns without errors, so a replacement the user already confirmed is not asked about
      // again.
      if (this.m_taskValidated)
      {
        return;
      }

      bool modelExists;
      List<IliModel> iliModels;

      // Opens a file dialog when no file is chosen; cancelling adds an error and stops validation.
      if (this.DataObject.IEConfigFile == null)
      {
        FileInfo file = this.BrowseForConfigFile();
        if (file == null)
        {
          validationErrors.Add(Properties.Resources.NoIEConfigFileSelected);
          return;
        }
        else
        {
          // The setter deserializes the file and looks up the model, which fills
          // IliModelNameIecFile before the checks below.
          this.DataObject.IEConfigFile = file;
        }
      }

      if (this.DataObject.IEConfigFile == null || !this.DataObject.IEConfigFile.Exists)
      {
        validationErrors.Add(Properties.Resources.NoExistIEConfigFile);
        return;
      }

      // Empty when the file could not be deserialized or names no model.
      if (string.IsNullOrEmpty(this.DataObject.IliModelNameIecFile))
      {
        validationErrors.Add(Properties.Resources.DataPageIliModelIecFileEmptyOrNotFound);
        return;
      }

      modelExists = false;
      iliModels = IliModel.GetAll(this.DataObject.Document.Connection);
      foreach (var iliModel in iliModels)
      {
        // Uses the same case-insensitive caption comparison as ModelExists, which decides on the
        // automatic page whether the existing model is deleted first.
        if (string.Equals(this.DataObject.IliModelCaption, iliModel.Caption, System.StringComparison.InvariantCultureIgnoreCase))
        {
          modelExists = true;
          break;
        }
      }


      if (modelExists)
      {
        // Any answer other than Yes adds an error and keeps the wizard on this page; Yes allows
        // the existing model to be replaced.
        if (MessageBox.Show($"{Properties.Resources.IliConfigurationAlreadyExisting}\n\n{Properties.Resources.IliConfigurationWillBeReplaced}", "", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
        {
          validationErrors.Add(Properties.Resources.IliConfigurationAlreadyExisting);
          return;
        }
      }
      else
      {
        // There is no caption match, but a model with the same name may exist; the user confirms
        // inserting another one under the new caption.
        bool modelNameExists = false;
        foreach (var iliModel in iliModels)
        {
          if (string.Equals(this.DataObject.IliModelNameIecFile, iliModel.ModelName, System.StringComparison.InvariantCultureIgnoreCase))
          {
            modelNameExists = true;
            break;
          }
        }

        if (modelNameExists)
        {
          if (MessageBox.Show($"{Properties.Resources.IliConfigurationAlreadyExisting}\n\n{Properties.Resources.IliConfigurationWillBeInsertedWithNewCaption}", "", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
          {
            validationErrors.Add(Properties.Resources.IliConfigurationAlreadyExisting);
            return;
          }
        }
      }


      // Reached only when every check and any confirmation has passed.
      this.m_taskValidated = true;

      return;
    }


    private FileInfo BrowseForConfigFile()
    {
      FileInfo retVal = null;

      try
      {
        using (System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog())
        {
          openFileDialog.Title = Properties.Resources.TitleOpenIECFile;
          openFileDialog.ReadOnlyChecked = true;
          // The dialog does not reject names that do not exist; existence is checked afterwards
          // through FileInfo.Exists.
          openFileDialog.CheckFileExists = false;
          openFileDialog.CheckPathExists = true;
          openFileDialog.Filter = Properties.Resources.AllConfigurationFilesDescription;

          // Cancelling returns null without a message; the caller reports the missing file.
          if (openFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
          {
            return null;
          }

          retVal = new FileInfo(openFileDialog.FileName);
        }
      }
      catch (System.SystemException exc)
      {
        // System exceptions are shown in a stop box and the method returns null.
        MessageBox.Show(exc.Message, ProductInfo.CurrentProductName, MessageBoxButton.OK, MessageBoxImage.Stop);
      }

      return retVal;
    }

    #endregion Validation

    #region events

    private void DataObject_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Read before any links are disabled, so the data-changed dialog appears only if the
      // following pages were already reachable.
      bool linksEnabled = this.Controller.AreFollowingLinksEnabled();

      // A change of file or user caption invalidates the validation and leaves only the next link
      // enabled.
      if (String.Equals("IEConfigFile", e.PropertyName, System.StringComparison.Ordinal))
      {
        this.Controller.DisableFollowingNavigationLinks();
        this.Controller.EnableNextLink();

        this.m_taskValidated = false;
      }

      if (String.Equals("IliModelCaptionUser", e.PropertyName, System.StringComparison.Ordinal))
      {
        this.Controller.DisableFollowingNavigationLinks();
        this.Controller.EnableNextLink();

        this.m_taskValidated = false;
      }

      // Shows the data-changed dialog for any property change, not only the two handled above,
      // whenever the following links were enabled.
      if (linksEnabled)
      {
        // Meldung anzeigen, dass Daten geändert wurden
        TaskDialogs.GetTaskDialog(TaskDialogs.Data_DataHasChanged).Show();
      }
    }

    #endregion events
  }
}
