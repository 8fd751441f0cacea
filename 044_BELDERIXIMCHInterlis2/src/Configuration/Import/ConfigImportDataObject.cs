/*
 * Holds the state shared by the import wizard's data page and automatic page. Assigning
 * IEConfigFile reads the file and stores its model caption and name. Setting the name runs
 * GetOrSetModel, which picks the database model with that name or creates a new, unsaved row. The
 * model's caption then flows through IliModelCaptionUser into IliModelCaption, which writes it
 * onto the model. Property-change notifications named by string let the data page reset its
 * validation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Map.IM.Exception;
using Autodesk.Map.IM.Forms.WpfControls.Wizard;
using BELDERIX.IM.CH.Interlis2.DbTables;

namespace BELDERIX.IM.CH.Interlis2.Configuration.Import
{
  public class ConfigImportDataObject : WizardDataObject
  {
    #region Fields
    private FileInfo ieConfigFile;
    private IliModel iliModel;
    private string   iliModelNameIecFile;
    private string   iliModelCaptionIecFile;
    private string   iliModelCaptionUser;
    private bool     canCloseSilently;
    private bool     confirmClose;
    private Action   ieAction;
    /// <summary>
    /// Three states: null until the automatic page's InitUI sets it to false, and true once
    /// PerformAutomaticTask has finished.
    /// </summary>
    private bool?    taskFinished;
    #endregion

    #region Constructor
    [BlameCallerForException(typeof(ArgumentException), MatchInheriting = true)]
    public ConfigImportDataObject(Autodesk.Map.IM.Forms.Document document) : base(document)
    {
      // A new object starts in import mode and asks for confirmation before closing.
      ieAction   = Action.IEC_Import;
      taskFinished = null;
      confirmClose = true;
    }
    #endregion

    #region Properties

    /// <summary>
    /// The Close Operation will be done silently.
    /// </summary>
    /// <value>
    ///   <c>true</c> if it changes to silently mode; otherwise, <c>false</c>.
    /// </value>
    public bool CanCloseSilently
    {
      get
      { return canCloseSilently; }
      set
      { canCloseSilently = value; }
    }
    public bool? TaskFinished
    {
      get
      { return taskFinished; }
      set
      { taskFinished = value; }
    }
    /// <summary>
    /// Should we confirm the close operation.
    /// </summary>
    /// <value>
    ///   <c>true</c> if we have to ask the user to close the tabwindow; otherwise, <c>false</c>.
    /// </value>
    public bool ConfirmClose
    {
      get
      { return confirmClose; }
      set
      { confirmClose = value; }
    }

    public Action IeAction
    {
      get { return ieAction; }
      set { ieAction = value; }
    }
    public string IeActionText
    {
      get
      {
        switch (ieAction)
        {
          case Action.IEC_Export: return "Export IE-Configuration";
          case Action.IEC_Import: return "Import IE-Configuration";
          default: return string.Empty;
        }
      }
    }

    public string IEConfigFilePath
    {
      get
      { return (ieConfigFile == null) ? string.Empty : ieConfigFile.FullName; }
      // Replaces the file whenever the value is non-null, without checking that it exists. Unlike
      // the IEConfigFile setter, it does not read the file or refresh the model fields, and it
      // raises only the IEConfigFile notification.
      set
      {
        if (value == null)
        {
          return;
        }
        if (ieConfigFile == null)
        {
          ieConfigFile = new FileInfo(value);
        }
        else
        {
          ieConfigFile = new FileInfo(value);
        }
        OnPropertyChanged("IEConfigFile");
      }
    }

    public FileInfo IEConfigFile
    {
      get
      { return (ieConfigFile == null) ? null : ieConfigFile; }
      // Ignores the same reference and files that do not exist. Otherwise it stores the file,
      // raises notifications for both file properties, and reads the file.
      set
      {
        if (ReferenceEquals(ieConfigFile, value))
        {
          return;
        }
        if (!value.Exists)
        {
          return;
        }
        ieConfigFile = value;
        OnPropertyChanged("IEConfigFile");
        OnPropertyChanged("IEConfigFilePath");

        // read it..
        string sMessage = null;
        ExportConfig ieConfig = ExportConfig.Deserialize(Document, ieConfigFile.FullName, ref sMessage);
        if (!Equals(ieConfig, null))
        {
          // The caption is stored before the name because setting IliModelNameIecFile runs
          // GetOrSetModel, which uses this caption for a newly created model.
          iliModelCaptionIecFile = ieConfig.Model.CAPTION;
          this.IliModelNameIecFile = ieConfig.Model.MODEL_NAME;
        }
      }
    }

    public IEnumerable<IliModel> IliModels
    {
      get { return IliModel.GetAll(this.Document.Connection); }
    }

    public IliModel IliModel
    {
      get { return iliModel; }
      // Every assignment except null over null counts as a change and raises notifications for the
      // model, its name and its caption.
      set
      {
        bool modelChanged = false;
        if (iliModel == null)
        {
          if(value != null)
          {
            iliModel = value;
            modelChanged = true;
          }
        }
        else
        {
          if (value == null)
          {
            iliModel = value;
            modelChanged = true;
          }
          else
          {
            iliModel = value;
            modelChanged = true;
          }
        }
        if (modelChanged)
        {
          OnPropertyChanged("IliModel");
          OnPropertyChanged("IliModelName");
          OnPropertyChanged("IliModelCaption");
        }
      }
    }
    /// <summary>
    /// The name of the selected model.
    /// </summary>
    public string IliModelName
    {
      get { return (iliModel == null) ? "" : iliModel.ModelName; }
    }
    /// <summary>
    /// The caption of the selected model.
    /// </summary>
    public string IliModelCaption
    {
      get { return (iliModel == null) ? "" : iliModel.Caption; }
      // Writes the caption onto the selected model. The assignment is ignored when no model is
      // selected or the value is null.
      set
      {
        if (iliModel != null && value != null)
        {
          iliModel.Caption = value;
          OnPropertyChanged("IliModelCaption");
        }
      }
    }
    public string IliModelCaptionUser
    {
      get { return iliModelCaptionUser; }
      // Null or empty values are ignored. Otherwise the user caption is also pushed onto the
      // selected model through IliModelCaption.
      set
      {
        if (!String.IsNullOrEmpty(value))
        {
          iliModelCaptionUser = value;
          OnPropertyChanged("IliModelCaptionUser");
          IliModelCaption = IliModelCaptionUser;
        }
      }
    }
    /// <summary>
    /// The model name read from the configuration file.
    /// </summary>
    public string IliModelNameIecFile
    {
      get { return iliModelNameIecFile; }
      // Null and unchanged values are ignored, so reading a second file with the same model name
      // does not select a model again.
      set
      {
        if (ReferenceEquals(value,null))
        {
          return;
        } 
        if (iliModelNameIecFile != value)
        {
          iliModelNameIecFile = value;
          OnPropertyChanged("IliModelNameIecFile");
          GetOrSetModel();
        }
      }
    }

    /// <summary>
    /// Looks for an existing model with the file's name, ignoring case. Without a match, it builds
    /// a new row from the IL2_MODEL table with the name and caption read from the file.
    /// </summary>
    private void GetOrSetModel()
    {
      // if exists
      IliModel selectedModel = null;
      bool bFound = false;
      foreach (IliModel mdl in IliModel.GetAll(this.Document.Connection))
      {
        if (String.Equals(IliModelNameIecFile, mdl.ModelName, StringComparison.InvariantCultureIgnoreCase))
        {
          selectedModel = mdl;
          bFound = true;
          break;
        }
      }
      if (!bFound)
      {
        selectedModel = new IliModel(DbTableFactory.GetFactory(this.Document.Connection).
          GetTable("IL2_MODEL").CreateRow())
        {
          ModelName = iliModelNameIecFile,
          Caption   = iliModelCaptionIecFile
        };
      }
      IliModel        = selectedModel;
      // Routes the caption through IliModelCaptionUser, which raises the notification the data
      // page listens to and copies the caption back onto the model.
      IliModelCaptionUser = selectedModel.Caption;
    }

    public string ExistingIliModels
    {
      get
      {
        string strResult = string.Empty;
        IEnumerable<IliModel> mdls = IliModel.GetAll(Document.Connection);

        foreach (IliModel mdl in mdls)
        {
          // One line per model: its name, two tabs, then its caption in brackets.
          strResult += mdl.ModelName + "\t\t[ "+ mdl.Caption +" ]\n";
        }
        return strResult;
      }
    }

    /// <summary>
    /// Matches by caption, ignoring case, not by model name, and reads the selected model's
    /// caption, so a model must already be selected.
    /// </summary>
    public bool ModelExists
    {
      get
      {
        IEnumerable<IliModel> mdls = IliModel.GetAll(Document.Connection);
        foreach (IliModel mdl in mdls)
        {
          if (String.Equals(iliModel.Caption, mdl.Caption, StringComparison.InvariantCultureIgnoreCase))
          {
            return true;
          }
        }
        return false;
      }
    }
    #endregion

    #region Enums
    public enum Action
    {
      IEC_Export = 0,
      IEC_Import = 1
    }
    #endregion
  }
}
