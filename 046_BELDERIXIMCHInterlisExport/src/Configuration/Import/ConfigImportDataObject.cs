/*
 * Holds the state of the configuration import wizard and keeps the chosen file, the model read
 * from it and the database model in step. Setting IEConfigFile to an existing file deserializes
 * it, stores the file's caption and sets IliModelNameIecFile. That setter runs GetOrSetModel,
 * which picks the ILI_MODEL row with the same name or creates a new row, then sets IliModel and
 * IliModelCaptionUser. IliModelCaptionUser in turn writes the caption into the model. The change
 * notifications raised along this chain let the data page reset its navigation, and the automatic
 * page sets TaskFinished, CanCloseSilently and ConfirmClose to control closing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows;
using Autodesk.Map.IM.Exception;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.WpfControls.Wizard;
using BELDERIX.IM.CH.InterlisExport.API;

namespace BELDERIX.IM.CH.InterlisExport.Configuration.Import
{
  /// <summary>
  /// Holds all <see cref="IliModel"/> - data
  /// </summary>
  [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "The field m_DocumentMap is referencing a Collect-object that is already under control of the UserControlPropertyCollection")]
  public class ConfigImportDataObject : WizardDataObject
  {
    #region Action

    /// <summary>
    /// Enumerates the possible actions done with the current IE-Configuration
    /// </summary>
    public enum Action
    {
      /// <summary>
      /// Export IE-Configuration
      /// </summary>
      IEC_Export,
      /// <summary>
      /// IE-COnfiguration Import
      /// </summary>
      IEC_Import,
    }

    #endregion Action

    #region Fields

    /// <summary>
    /// Null until a file is chosen.
    /// </summary>
    private FileInfo m_IEConfigFile;

    private IliModel m_IliModel;
    private string m_IliModelNameIecFile;
    /// <summary>
    /// Caption from the last file that deserialized; it is used only when GetOrSetModel creates a
    /// new row.
    /// </summary>
    private string m_IliModelCaptionIecFile;
    private string m_IliModelCaptionUser;
    private bool m_canCloseSilently;
    private bool m_confirmClose;
    private Action m_ieAction;
    /// <summary>
    /// Null after construction, false when the automatic page starts, and true once a run has
    /// finished.
    /// </summary>
    private bool? m_taskFinished;

    #endregion Fields

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ConfigImportDataObject" /> class.
    /// </summary>
    /// <param name="document">The document.</param>
    [BlameCallerForException(typeof(ArgumentException), MatchInheriting = true)]
    public ConfigImportDataObject(Document document)
      : base(document)
    {
      // A new object defaults to the import action and to asking before closing.
      m_ieAction = Action.IEC_Import;
      m_taskFinished = null;
      m_confirmClose = true;
    }

    #endregion Constructors

    #region Properties

    public bool CanCloseSilently
    {
      get
      {
        return this.m_canCloseSilently;
      }
      set
      {
        this.m_canCloseSilently = value;
      }
    }

    /// <value>The task finished.</value>
    public bool? TaskFinished
    {
      get
      {
        return this.m_taskFinished;
      }
      set
      {
        this.m_taskFinished = value;
      }
    }

    /// <value>The confirm close.</value>
    public bool ConfirmClose
    {
      get
      {
        return this.m_confirmClose;
      }
      set
      {
        this.m_confirmClose = value;
      }
    }

    #region Format

    public Action IeAction
    {
      get
      {
        return this.m_ieAction;
      }
      set
      {
        this.m_ieAction = value;
      }
    }

    /// <summary>
    /// Fixed English label for the action; any value outside the two members gives "".
    /// </summary>
    public string IeActionText
    {
      get
      {
        switch (this.m_ieAction)
        {
          case Action.IEC_Export:
            return "Export IE-Configuration";
          case Action.IEC_Import:
            return "Import IE-Configuration";
          default:
            return "";
        }
      }
    }

    #endregion Format

    #region IEConfigFile

    /// <summary>
    /// The getter returns "" when no file is set. The setter ignores null and otherwise replaces
    /// the file and raises an IEConfigFile change, but unlike the IEConfigFile setter it does not
    /// read the file.
    /// </summary>
    public string IEConfigFilePath
    {
      get
      {
        if (this.m_IEConfigFile == null)
          return "";

        return this.m_IEConfigFile.FullName;
      }
      set
      {
        if (value != null)
        {
          if (this.m_IEConfigFile == null)
            this.m_IEConfigFile = new FileInfo(value);
          else
            this.m_IEConfigFile = new FileInfo(value);

          this.OnPropertyChanged("IEConfigFile");
        }
      }
    }

    public FileInfo IEConfigFile
    {
      get
      {
        if (this.m_IEConfigFile == null)
          return null;

        return this.m_IEConfigFile;
      }
      set
      {
        // The file is accepted only if it is a different FileInfo instance and exists on disk;
        // otherwise nothing changes.
        if ((this.m_IEConfigFile != value) && (value.Exists))
        {
          this.m_IEConfigFile = value;
          this.OnPropertyChanged("IEConfigFile");
          this.OnPropertyChanged("IEConfigFilePath");

          string msg = string.Empty;
          var ieConfig = ExportConfig.Deserialize(this.Document, this.m_IEConfigFile.FullName, ref msg);
          if (!Object.Equals(ieConfig, null))
          {
            // The caption must be stored before IliModelNameIecFile is set, because that setter's
            // GetOrSetModel reads it when creating a new row. If deserialization fails, the model
            // fields keep their earlier values.
            this.m_IliModelCaptionIecFile = ieConfig.Model.CAPTION;
            this.IliModelNameIecFile = ieConfig.Model.MODEL_NAME;
          }
        }
      }
    }

    #endregion IEConfigFile

    #region IliModel

    public IEnumerable<IliModel> IliModels
    {
      get
      {
        // Queries the database on each access.
        return IliModel.GetAll(this.Document.Connection);
      }
    }

    public IliModel IliModel
    {
      get
      {
        return this.m_IliModel;
      }
      // Raises notifications for IliModel, IliModelName and IliModelCaption on every assignment
      // except null over null.
      set
      {
        bool blRaisePropertyChanged = false;

        if (this.m_IliModel == null)
        {
          if (value != null)
          {
            this.m_IliModel = value;
            blRaisePropertyChanged = true;
          }
        }
        else
        {
          if (value == null)
          {
            this.m_IliModel = value;
            blRaisePropertyChanged = true;
          }
          else
          {
            this.m_IliModel = value;
            blRaisePropertyChanged = true;
          }
        }

        if (blRaisePropertyChanged)
        {
          this.OnPropertyChanged("IliModel");
          this.OnPropertyChanged("IliModelName");
          this.OnPropertyChanged("IliModelCaption");
        }
      }
    }

    public string IliModelName
    {
      get
      {
        if (this.m_IliModel == null)
          return "";

        return this.m_IliModel.ModelName;
      }
    }

    public string IliModelCaption
    {
      get
      {
        if (this.m_IliModel == null)
          return "";

        return this.m_IliModel.Caption;
      }
      set
      {
        // Ignored when no model is set or the value is null; the caption is written into the model
        // object itself.
        if (this.m_IliModel != null)
          if (value != null)
          {
            this.m_IliModel.Caption = value;

            this.OnPropertyChanged("IliModelCaption");
          }
      }
    }

    public string IliModelCaptionUser
    {
      get
      {
        return this.m_IliModelCaptionUser;
      }
      set
      {
        // Null or empty input is ignored and keeps the previous caption. Non-empty input is also
        // copied into IliModelCaption.
        if (!String.IsNullOrEmpty(value))
        {
          this.m_IliModelCaptionUser = value;

          this.OnPropertyChanged("IliModelCaptionUser");

          this.IliModelCaption = this.IliModelCaptionUser;
        }
      }
    }

    public string IliModelNameIecFile
    {
      get
      {
        return m_IliModelNameIecFile;
      }
      set
      {
        // Only a new non-null name triggers the lookup, so setting the same name again does not
        // re-run GetOrSetModel.
        if (value != null)
          if (m_IliModelNameIecFile != value)
          {
            m_IliModelNameIecFile = value;
            this.OnPropertyChanged("IliModelNameIecFile");

            this.GetOrSetModel();
          }
      }
    }

    /// <summary>
    /// A new ILI_MODEL row is created with the file's name and caption only when no matching
    /// model is found. The row's caption then becomes the user
    /// caption.
    /// </summary>
    private void GetOrSetModel()
    {
      IliModel model = null;
      bool bExists = false;
      //search if model exists

      foreach (var iliModel in IliModel.GetAll(this.Document.Connection))
      {
        // The comparison ignores case, so "Abc" matches "ABC", and the first match wins.
        if (String.Equals(IliModelNameIecFile, iliModel.ModelName, System.StringComparison.InvariantCultureIgnoreCase))
        {
          model = iliModel;
          bExists = true;
          break;
        }
      }

      if (!bExists)
      {
        model = new IliModel(TableFactory.GetFactory(Document.Connection).GetTable("ILI_MODEL").CreateRow());
        model.ModelName = this.m_IliModelNameIecFile;
        model.Caption = this.m_IliModelCaptionIecFile;
      }
      this.IliModel = model;
      // The row's caption, whether existing or taken from the file, becomes the user caption; an
      // empty caption is ignored by that setter.
      this.IliModelCaptionUser = model.Caption;
    }

    public string ExistingIliModels
    {
      get
      {
        string sModelNames = string.Empty;
        foreach (var iliModel in IliModel.GetAll(this.Document.Connection))
        {
          // One line per model: the name, two tabs, the caption in brackets, then a newline.
          sModelNames += iliModel.ModelName + "\t\t[ " + iliModel.Caption + " ]\n";
        }
        return sModelNames;
      }
    }

    /// <summary>
    /// Compares captions, not names, case-insensitively against every row, and needs IliModel to be
    /// set. The automatic page uses this result to decide whether to delete before inserting.
    /// </summary>
    public bool ModelExists
    {
      get
      {
        foreach (var iliModel in IliModel.GetAll(this.Document.Connection))
        {
          if (string.Equals(this.m_IliModel.Caption, iliModel.Caption, System.StringComparison.InvariantCultureIgnoreCase))
            return true;
        }
        return false;
      }
    }

    #endregion IliModel

    #endregion Properties
  }
}
