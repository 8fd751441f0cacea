/*
 * Holds the state shared by the export wizard's pages: the selected INTERLIS model, the target IE
 * configuration file, whether the model is to be deleted in the database, and flags for task
 * completion and close confirmation. The data page edits these values and the automatic page reads
 * them to run the export. The setters for model, file and delete flag raise PropertyChanged, which
 * the data page uses to reset its validation. TaskFinished, ConfirmClose and IeAction are plain
 * fields that raise no notification.
 */
using System;
using Autodesk.Map.IM.Forms.WpfControls.Wizard;
using System.Collections.Generic;
using System.IO;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Exception;
using BELDERIX.IM.CH.Interlis2.DbTables;

namespace BELDERIX.IM.CH.Interlis2.Configuration.Export
{
    /// ****************************************************************
    ///  <summary>
    ///  Summary description for ConfigDataObject.
    ///  </summary>
    /// ****************************************************************
    public class ConfigExportDataObject : WizardDataObject
    {
        /// ------------------------------------------------------------
        /// 
        /// IeActionText
        /// 
        /// <summary>
        /// </summary>
        /// ------------------------------------------------------------
        public string IeActionText
        {
            get
            {
                // Returns fixed English text for the two actions; any other value gives an empty
                // string.
                switch (ieAction)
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

        /// ------------------------------------------------------------
        /// 
        /// IEConfigFilePath
        /// 
        /// <summary>
        /// </summary>
        /// ------------------------------------------------------------
        public string IEConfigFilePath
        {
            get
            {
                // Returns an empty string, not null, when no file is set.
                return (ieConfigFile == null) ? "" : ieConfigFile.FullName;
            }
            set
            {
                // A null path is ignored, so the file cannot be cleared here. Any other value
                // replaces the FileInfo and raises only the "IEConfigFile" notification, which is
                // the name the data page listens for.
                if (value != null)
                {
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
        }

        /// ------------------------------------------------------------
        /// 
        /// IEConfigFile
        /// 
        /// <summary>
        /// </summary>
        /// ------------------------------------------------------------
        public FileInfo IEConfigFile
        {
            get { return (ieConfigFile == null) ? null : ieConfigFile; }
            set
            {
                // Compares references, so assigning a new FileInfo for the same path still counts
                // as a change and raises both notifications. The data page does exactly that after
                // a browse.
                if (!ReferenceEquals(ieConfigFile, value))
                {
                    ieConfigFile = value;

                    OnPropertyChanged("IEConfigFile");
                    OnPropertyChanged("IEConfigFilePath");
                }
            }
        }

        /// ------------------------------------------------------------
        /// 
        /// IliModels
        /// 
        /// <summary>
        /// </summary>
        /// <returns></returns>
        /// ------------------------------------------------------------
        public IEnumerable<DbTables.IliModel> IliModels
        {
            // Queries the document's database connection again on every read.
            get { return DbTables.IliModel.GetAll(Document.Connection); }
        }

        /// ------------------------------------------------------------
        /// 
        /// IliModel
        /// 
        /// <summary>
        /// </summary>
        /// ------------------------------------------------------------
        public DbTables.IliModel IliModel
        {
            get { return iliModel; }
            set
            {
                // Models with equal Id count as the same, so swapping in another instance with
                // that Id raises nothing. A change from null to a model, or back, always counts.
                // Each change raises the model, name and caption notifications together, because
                // the two strings derive from the model.
                bool changed = false;
                if (IliModel == null)
                {
                    if (value != null)
                    {
                        iliModel = value;
                        changed = true;
                    }
                }
                else if (value == null)
                {
                    iliModel = value;
                    changed = true;
                }
                else if (IliModel.Id != value.Id)
                {
                    iliModel = value;
                    changed = true;
                }

                if (changed)
                {
                    OnPropertyChanged("IliModel");
                    OnPropertyChanged("IliModelName");
                    OnPropertyChanged("IliModelCaption");
                }
            }
        }

        /// ------------------------------------------------------------
        /// 
        /// IliModelName
        /// 
        /// <summary>
        /// </summary>
        /// ------------------------------------------------------------
        public string IliModelName
        {
            get { return (IliModel == null) ? "" : IliModel.ModelName; }
        }

        /// ------------------------------------------------------------
        /// 
        /// IliModelCaption
        /// 
        /// <summary>
        /// </summary>
        /// ------------------------------------------------------------
        public string IliModelCaption
        {
            get { return (IliModel == null) ? "" : IliModel.Caption; }
        }

        /// ------------------------------------------------------------
        /// 
        /// IliModelNameIecFile
        /// 
        /// <summary>
        /// </summary>
        /// ------------------------------------------------------------
        public string IliModelNameIecFile
        {
            // Reads ModelName straight from IliModel, so callers need a selected model;
            // IliModelName returns "" instead.
            get { return IliModel.ModelName; }
        }

        /// ------------------------------------------------------------
        /// 
        /// DeleteIliModelInDatabase
        /// 
        /// <summary>
        /// </summary>
        /// ------------------------------------------------------------
        public bool DeleteIliModelInDatabase
        {
            get { return deleteIliModelInDatabase; }
            set
            {
                // Raises its notification on every assignment, even an unchanged one, and so also
                // resets the data page's validation.
                deleteIliModelInDatabase = value;
                OnPropertyChanged("DeleteIliModelInDatabase");
            }
        }


        public enum Action
        {
            IEC_Export,
            IEC_Import
        };

        private FileInfo ieConfigFile;
        private IliModel iliModel;
        private bool deleteIliModelInDatabase;
        private bool confirmClose;
        private Action ieAction;
        /// <summary>
        /// Null until the automatic page's InitUI sets it to false; true once that page's task
        /// ends.
        /// </summary>
        private bool? taskFinished;

        /// ------------------------------------------------------------
        /// 
        /// ConfigExportDataObject
        /// 
        /// <summary>
        /// </summary>
        /// <param name="document"></param>
        /// ------------------------------------------------------------
        [BlameCallerForException(typeof(ArgumentException), MatchInheriting = true)]
        public ConfigExportDataObject(Autodesk.Map.IM.Forms.Document document)
            : base(document)
        {
            // A new object defaults to the export action, an unset task state and close
            // confirmation on.
            this.ieAction = Action.IEC_Export;
            this.taskFinished = null;
            this.confirmClose = true;

        }
        public bool? TaskFinished
        {
            get { return this.taskFinished; }
            set { this.taskFinished = value; }
        }

        public bool ConfirmClose
        {
            get { return this.confirmClose; }
            set { this.confirmClose = value; }
        }

        public Action IeAction
        {
            get { return this.ieAction; }
            set { this.ieAction = value; }
        }
    }
}
