/*
 * Validates the data page of the import wizard before the automatic import runs. If no file is
 * chosen yet, validation opens a file dialog. It then checks that the file exists and yields a
 * model name. Conflicts with database models are looked for, first by caption and then by name,
 * and the user is asked to confirm. A passed validation is remembered in taskValidated until the
 * data object reports a new file or user caption.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;
using Autodesk.Map.IM.Tools;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.CH.Interlis2.DbTables;
using Microsoft.Win32;
using CH_Resources = BELDERIX.IM.CH.Interlis2.Properties.Resources;
using AM_WinForms = System.Windows.Forms;
using System.Windows;

namespace BELDERIX.IM.CH.Interlis2.Configuration.Import
{
  /// <summary>
  /// Interaction logic for ConfigImportDataPage.xaml
  /// </summary>
  public class ConfigImportDataPage : BasePage
  {
    /// <summary>
    /// True after validation passed, which makes later validation calls return at once.
    /// </summary>
    private bool taskValidated;

    #region Constructor

    /// <summary>
    ///   Initializes a new instance of the <see cref="ConfigImportDataPage" /> class.
    /// </summary>
    public ConfigImportDataPage()
    {
      taskValidated = false;
    }
    #endregion

    #region Properties
    public ConfigImportDataObject DataObject
    {
      get
      {
        return (ConfigImportDataObject)DataContext;
      }
    }
    #endregion

    /// <summary>
    /// The subscription made here is removed again in CleanUpUI.
    /// </summary>
    public override void InitUI()
    {
      Controller.HideButton("HelpButton");
      Controller.HideButton("NextButton");
      DataObject.PropertyChanged += DataObject_PropertyChanged;
    }

    public override void CleanUpUI()
    {
      DataObject.PropertyChanged -= DataObject_PropertyChanged;
      base.CleanUpUI();
    }

    protected override void OnValidateSemanticalErrorsAndWarnings(
      ref IList<string> validationErrors, ref IList<string> validationWarnings)
    {
      if (taskValidated)
      {
        return;
      }
      if (DataObject.IEConfigFile == null)
      {
        // Cancelling the dialog adds an error instead of continuing.
        FileInfo fi = BrowseForConfigFile();
        if (fi == null)
        {
          validationErrors.Add(CH_Resources.I2C_NoIEConfigFileSelected);
          return;
        }
        // Assigning the file makes the data object read it and select or create the matching
        // model.
        DataObject.IEConfigFile = fi;
      }
      if (!DataObject.IEConfigFile.Exists)
      {
        validationErrors.Add(CH_Resources.I2C_NoExistIEConfigFile);
        return;
      }
      if(String.IsNullOrEmpty(DataObject.IliModelNameIecFile))
      {
        validationErrors.Add(CH_Resources.I2C_ImpDP_IliModelIecFileEmptyOrNotFound);
        return;
      }
      // A caption match means the import will replace that configuration, since the automatic page
      // deletes the model found by caption. Declining adds an error and leaves taskValidated
      // false.
      bool b = false;
      IEnumerable<IliModel> mdls = IliModel.GetAll(DataObject.Document.Connection);
      foreach (IliModel mdl in mdls)
      {
        if (String.Equals(DataObject.IliModelCaption, mdl.Caption, StringComparison.InvariantCultureIgnoreCase))
        {
          b = true;
          break;
        }
      }
      if (b)
      {
        if (MessageBox.Show(CH_Resources.I2C_IliConfigurationAlreadyExisting + "\n\n" + 
                CH_Resources.I2C_ConfigurationWillBeReplaced, "",
        MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
        {
          validationErrors.Add(CH_Resources.I2C_IliConfigurationAlreadyExisting);
          return;
        }
      }
      // Only when no caption matched: a model with the same name means the configuration will be
      // added under a new caption, which also needs confirmation.
      if(!b)
      {
        b = false;
        foreach (IliModel mdl in mdls)
        {
          if (String.Equals(DataObject.IliModelNameIecFile, mdl.ModelName, StringComparison.InvariantCultureIgnoreCase))
          {
            b = true;
            break;
          }
        }
        if (b)
        {
          if (MessageBox.Show(CH_Resources.I2C_IliConfigurationAlreadyExisting + "\n\n" + 
                CH_Resources.I2C_ConfigurationWillBeInsertedWithNewCaption,"",
          MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
          {
            validationErrors.Add(CH_Resources.I2C_IliConfigurationAlreadyExisting);
            return;
          }
        }
      }

      this.taskValidated = true;
    }

    /// <summary>
    /// CheckFileExists is off, so a path that does not exist can be returned; validation checks
    /// existence afterwards. A SystemException is shown in a message box and yields null.
    /// </summary>
    private FileInfo BrowseForConfigFile()
    {
      FileInfo fi = null;
      try
      {
        using (AM_WinForms.OpenFileDialog fileBrowserDialog = new AM_WinForms.OpenFileDialog())
        {
          fileBrowserDialog.Title = CH_Resources.I2C_TitleOpenIECFile;
          fileBrowserDialog.ReadOnlyChecked = true;
          fileBrowserDialog.CheckFileExists = false;
          fileBrowserDialog.CheckPathExists = true;
          fileBrowserDialog.Filter          = CH_Resources.I2C_AllConfigurationFilesDescription;
          
          if(fileBrowserDialog.ShowDialog() != AM_WinForms.DialogResult.OK)
          {
            return null;
          }
          fi = new FileInfo(fileBrowserDialog.FileName);
        }
      }
      catch (SystemException ex)
      {
        System.Windows.MessageBox.Show(ex.Message, ProductInfo.CurrentProductName, 
          System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
      }
      return fi;
    }

    #region Events handling
    private void DataObject_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // A change of file or of user caption invalidates the earlier validation and re-enables Next
      // while disabling the later navigation links.
      if (String.Equals("IEConfigFile", e.PropertyName, StringComparison.Ordinal))
      {
        Controller.DisableFollowingNavigationLinks();
        Controller.EnableNextLink();
        taskValidated = false;
      }
      if (String.Equals("IliModelCaptionUser", e.PropertyName, StringComparison.Ordinal))
      {
        Controller.DisableFollowingNavigationLinks();
        Controller.EnableNextLink();
        taskValidated = false;
      }
    }
    #endregion
  }
}
