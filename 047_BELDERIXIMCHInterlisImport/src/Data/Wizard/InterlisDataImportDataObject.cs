/*
 * Holds the state shared by the INTERLIS import wizard pages: import project choice, data file and
 * batch files, parsed structure and mapping, filter, job, topology and TB2TB options. Most
 * settable properties raise PropertyChanged only when the value really changes, and some also
 * notify derived properties such as ImportProjectName and SelectedJob so bound pages refresh
 * together. Import project settings move between this object and a stored API.IliImport record.
 * LoadImportProjectSettings copies them in after a project is chosen, and
 * StoreImportProjectSettings writes them back by inserting a new record or updating the chosen
 * one. Several lists come from the main Document or the intermediate connection; some are computed
 * on each read and one is cached.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Doc.Topologies;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data.Sys;
using Autodesk.Map.IM.Exception;
using Autodesk.Map.IM.Forms.WpfControls.Wizard;
using Autodesk.Map.IM.OracleDataImport;
using BELDERIX.IM.CH.InterlisImport.Filter;
using BELDERIX.IM.CH.InterlisImport.ILI;
using BELDERIX.IM.CH.InterlisImport.Mapper;
using Document = Autodesk.Map.IM.Forms.Document;

namespace BELDERIX.IM.CH.InterlisImport.Data.Wizard
{
    /// <summary>
    /// Each wizard page in this document casts its DataContext to this type and reads or writes
    /// these properties.
    /// </summary>
    public class InterlisDataImportDataObject : WizardDataObject
    {
        [BlameCallerForException(typeof(ArgumentException), MatchInheriting = true)]
        public InterlisDataImportDataObject(Document document) : base(document)
        {
        }

        #region Page "Select import Project"

        private Document intermediateDocument;
        public Document IntermediateDocument
        {
            get => intermediateDocument;
            set
            {
                if (intermediateDocument != value)
                {
                    intermediateDocument = value;
                    OnPropertyChanged("IntermediateDocument");
                }
            }
        }

        /// <summary>
        /// Null while no intermediate document is set; the import project list, the TB2TB
        /// configurations and the pages' file lookups all go through this connection.
        /// </summary>
        public TBConnection IntermediateDocumentConnection => intermediateDocument?.TBConnection;

        private bool useExistingImportProject;
        /// <summary>
        /// Switching mode also changes what NewImportProjectName and ImportProjectName return,
        /// hence the two extra notifications.
        /// </summary>
        public bool UseExistingImportProject
        {
            get => useExistingImportProject;
            set
            {
                if (useExistingImportProject != value)
                {
                    useExistingImportProject = value;
                    OnPropertyChanged("UseExistingImportProject");
                    OnPropertyChanged("NewImportProjectName");
                    OnPropertyChanged("ImportProjectName");
                }
            }
        }

        private string newImportProjectName;
        public string NewImportProjectName
        {
            // Reads as null while an existing project is used, but the typed name stays in the
            // field and reappears when UseExistingImportProject turns false again.
            get => UseExistingImportProject ? null : newImportProjectName;
            set
            {
                // Ordinal comparison, so a change of letter case alone counts as a new name and is
                // notified.
                if (!string.Equals(newImportProjectName, value, StringComparison.Ordinal))
                {
                    newImportProjectName = value;
                    OnPropertyChanged("NewImportProjectName");
                    OnPropertyChanged("ImportProjectName");
                }
            }
        }

        private bool emptyImportProject;
        public bool EmptyImportProject
        {
            get => emptyImportProject;
            set
            {
                if (emptyImportProject != value)
                {
                    emptyImportProject = value;
                    OnPropertyChanged("EmptyImportProject");
                }
            }
        }

        #endregion

        #region Page "Specify Import File"

        private FileInfo interlisFile;
        public FileInfo InterlisFile
        {
            get => interlisFile;
            set
            {
                if (interlisFile != value)
                {
                    interlisFile = value;
                    OnPropertyChanged("InterlisFile");
                }
            }
        }

        /// <summary>
        /// Defaults to true; LoadImportProjectSettings overwrites it with the stored project's
        /// flag.
        /// </summary>
        private bool validateImportFile = true;
        public bool ValidateImportFile
        {
            get => validateImportFile;
            set
            {
                if (validateImportFile != value)
                {
                    validateImportFile = value;
                    OnPropertyChanged("ValidateImportFile");
                }
            }
        }

        /// <summary>
        /// Calls API.IliImport.Get on every read; nothing is cached here.
        /// </summary>
        public IEnumerable<API.IliImport> ImportProjects => API.IliImport.Get(IntermediateDocumentConnection);

        private bool runBatchfileAfterImport;
        public bool RunBatchfileAfterImport
        {
            get => runBatchfileAfterImport;
            set
            {
                if (runBatchfileAfterImport != value)
                {
                    runBatchfileAfterImport = value;
                    OnPropertyChanged("RunBatchfileAfterImport");
                }
            }
        }

        private bool runBatchfileBeforeImport;
        public bool RunBatchfileBeforeImport
        {
            get => runBatchfileBeforeImport;
            set
            {
                if (runBatchfileBeforeImport != value)
                {
                    runBatchfileBeforeImport = value;
                    OnPropertyChanged("RunBatchfileBeforeImport");
                }
            }
        }

        private FileInfo batchfileAfterImport;
        /// <summary>
        /// Choosing a file turns its run flag on and clearing it turns the flag off. Example: null
        /// to a.bat stores it, notifies and sets RunBatchfileAfterImport true; a.bat to null sets
        /// it false. A value Equals to the current one, or null to null, changes nothing.
        /// </summary>
        public FileInfo BatchfileAfterImport
        {
            get => batchfileAfterImport;
            set
            {
                if (batchfileAfterImport == null && value != null)
                {
                    batchfileAfterImport = value;
                    OnPropertyChanged("BatchfileAfterImport");
                    RunBatchfileAfterImport = true;
                }
                else if (batchfileAfterImport != null && value == null)
                {
                    batchfileAfterImport = value;
                    OnPropertyChanged("BatchfileAfterImport");
                    RunBatchfileAfterImport = false;
                }
                else if (batchfileAfterImport != null && !batchfileAfterImport.Equals(value))
                {
                    batchfileAfterImport = value;
                    OnPropertyChanged("BatchfileAfterImport");
                    RunBatchfileAfterImport = true;
                }
            }
        }

        private FileInfo batchfileBeforeImport;
        /// <summary>
        /// Same rules as BatchfileAfterImport, driving RunBatchfileBeforeImport instead.
        /// </summary>
        public FileInfo BatchfileBeforeImport
        {
            get => batchfileBeforeImport;
            set
            {
                if (batchfileBeforeImport == null && value != null)
                {
                    batchfileBeforeImport = value;
                    OnPropertyChanged("BatchfileBeforeImport");
                    RunBatchfileBeforeImport = true;
                }
                else if (batchfileBeforeImport != null && value == null)
                {
                    batchfileBeforeImport = value;
                    OnPropertyChanged("BatchfileBeforeImport");
                    RunBatchfileBeforeImport = false;
                }
                else if (batchfileBeforeImport != null && !batchfileBeforeImport.Equals(value))
                {
                    batchfileBeforeImport = value;
                    OnPropertyChanged("BatchfileBeforeImport");
                    RunBatchfileBeforeImport = true;
                }
            }
        }

        #endregion

        #region Page "Configure Interlis Structure"

        /// <summary>
        /// Set by SpecifyImportFilePage to the parsed structure whose model matches the data file,
        /// and cleared when the file changes; raises no notification.
        /// </summary>
        public ILI.Transfer InterlisStructure { get; set; }

        #endregion

        #region Page "Mapping Options"

        /// <summary>
        /// Change is detected by FID, not by reference: another object for the same record does
        /// nothing. Null to a project, a project to null, or a different FID stores the value and
        /// notifies ImportProject and ImportProjectName.
        /// </summary>
        public API.IliImport ImportProject
        {
            get => importProject;
            set
            {
                if (importProject == null && value != null)
                {
                    importProject = value;
                    OnPropertyChanged("ImportProject");
                    OnPropertyChanged("ImportProjectName");
                }
                else if (importProject != null && value == null)
                {
                    importProject = value;
                    OnPropertyChanged("ImportProject");
                    OnPropertyChanged("ImportProjectName");
                }
                else if (importProject != null && importProject.FID != value.FID)
                {
                    importProject = value;
                    OnPropertyChanged("ImportProject");
                    OnPropertyChanged("ImportProjectName");
                }
            }
        }

        /// <summary>
        /// Example: existing mode with project Nord selected gives Nord; new mode with Süd typed
        /// gives Süd; existing mode with nothing selected gives null.
        /// </summary>
        public string ImportProjectName => UseExistingImportProject ? ImportProject?.Name : NewImportProjectName;

        /// <summary>
        /// Set by SpecifyImportFilePage to the mapping whose source model matches the data file,
        /// and cleared with the structure when the file changes.
        /// </summary>
        public Mapping Mapping { get; set; }

        private API.IliImport importProject;

        #endregion

        #region Page "Transfer Definition"

        /// <summary>
        /// Created on first read, so callers get a non-null Filter; SpecifyImportFilePage resets
        /// this instance instead of replacing it.
        /// </summary>
        public Filter.Filter Filter
        {
            get
            {
                if (filter == null)
                {
                    filter = new Filter.Filter();
                }

                return filter;
            }
        }

        #endregion

        #region Page "Create or Select Job"

        /// <summary>
        /// Defaults to true; while false, SelectedJob reads as null, so this setter notifies
        /// SelectedJob as well.
        /// </summary>
        private bool finalDocumentContainsData = true;
        public bool FinalDocumentContainsData
        {
            get => finalDocumentContainsData;
            set
            {
                if (finalDocumentContainsData != value)
                {
                    finalDocumentContainsData = value;
                    OnPropertyChanged("FinalDocumentContainsData");
                    OnPropertyChanged("SelectedJob");
                }
            }
        }

        public Job SelectedJob
        {
            // The stored job is kept while FinalDocumentContainsData is false and is returned
            // again once it turns back true.
            get => FinalDocumentContainsData ? selectedJob : null;
            set
            {
                if (selectedJob != value)
                {
                    selectedJob = value;
                    OnPropertyChanged("SelectedJob");
                }
            }
        }

        #endregion

        #region Page "Topology Options"

        private bool m_InitializeTopologies;

        public bool InitializeTopologies
        {
            get => m_InitializeTopologies;
            set
            {
                if (m_InitializeTopologies != value)
                {
                    m_InitializeTopologies = value;
                    OnPropertyChanged("InitializeTopologies");
                }
            }
        }

        /// <summary>
        /// True when at least one topology of the main document's connection has type Index;
        /// computed on each read.
        /// </summary>
        public bool UseExistingTopologies
        {
            get
            {
                var result = false;
                foreach (var topology in Document.Connection.Topologies)
                {
                    if (topology.Type == TopologyType.Index)
                    {
                        result = true;
                        break;
                    }
                }

                return result;
            }
        }

        #endregion

        #region Page "Perform TB2TB"

        /// <summary>
        /// Built on first read from the ConfigItems of a MigrationManager over the main document
        /// and the intermediate connection, then reused; a later change of IntermediateDocument
        /// does not rebuild it.
        /// </summary>
        public IList<ConfigItem> Tb2TbConfigurations
        {
            get
            {
                if (tb2tbConfigurations == null)
                {
                    tb2tbConfigurations = new List<ConfigItem>();
                    var mgr = new MigrationManager(Document, IntermediateDocumentConnection);
                    foreach (var configItem in mgr.ConfigItems)
                    {
                        tb2tbConfigurations.Add(configItem);
                    }
                }
                return tb2tbConfigurations;
            }
        }

        public ConfigItem SelectedTb2TbConfiguration
        {
            get => selectedTb2TbConfiguration;
            set
            {
                if (selectedTb2TbConfiguration != value)
                {
                    selectedTb2TbConfiguration = value;
                    OnPropertyChanged("SelectedTb2TbConfiguration");
                }
            }
        }

        private bool performImportIntoIntermediateDocument;

        /// <summary>
        /// This flag, UpdateLabelsIntermediateDocument, PerformTB2TB and CanCloseSilently are plain
        /// fields without change notification, so bound controls are not told when code changes
        /// them.
        /// </summary>
        public bool PerformImportIntoIntermediateDocument
        {
            get => performImportIntoIntermediateDocument;
            set => performImportIntoIntermediateDocument = value;
        }

        public bool UpdateLabelsIntermediateDocument
        {
            get => m_updateLabelsIntermediateDocument;
            set => m_updateLabelsIntermediateDocument = value;
        }

        private bool performTB2TB;

        public bool PerformTB2TB
        {
            get => performTB2TB;
            set => performTB2TB = value;
        }

        private Filter.Filter filter;

        /// <summary>
        /// Gathers every document of every workspace on the application connection in the order
        /// found; List.Contains keeps a document that several workspaces list from appearing twice.
        /// Rebuilt on each read.
        /// </summary>
        public IEnumerable<Document> IntermediateDocuments
        {
            get
            {
                var list = new List<Document>();
                foreach (Workspace workspace in Document.ApplicationObject.Connection.Workspaces)
                {
                    foreach (Document doc in workspace.Documents)
                    {
                        if (!list.Contains(doc))
                        {
                            list.Add(doc);
                        }
                    }
                }

                return list;
            }
        }

        #endregion

        /// <summary>
        /// Does nothing without a chosen project. The run flags are assigned after the file paths
        /// because the batch file setters switch their run flag as a side effect; assigning the
        /// stored flags last makes them win. Example: a stored before file with RunBatchBefore
        /// false first turns the flag on, then back off.
        /// </summary>
        public void LoadImportProjectSettings()
        {
            if (ImportProject != null)
            {
                ValidateImportFile = ImportProject.ValidateDatafile;

                // A null stored path clears any file set before, and the setter then switches the
                // run flag off.
                BatchfileBeforeImport = ImportProject.FilepathBefore != null ? new FileInfo(ImportProject.FilepathBefore) : null;
                BatchfileAfterImport = ImportProject.FilepathAfter != null ? new FileInfo(ImportProject.FilepathAfter) : null;

                RunBatchfileBeforeImport = ImportProject.RunBatchBefore;
                RunBatchfileAfterImport = ImportProject.RunBatchAfter;
            }
        }

        /// <summary>
        /// Reuses the chosen project only when its name equals ImportProjectName; otherwise a fresh
        /// record is created on the intermediate connection, named NewImportProjectName and
        /// inserted. Example: existing mode with Nord selected gives Update; new mode with Süd
        /// typed gives CreateNew, Name Süd, Insert.
        /// </summary>
        public void StoreImportProjectSettings()
        {
            var isNew = false;
            if (ImportProject == null || !ImportProject.Name.Equals(ImportProjectName))
            {
                // Assigning through the property notifies ImportProject and ImportProjectName.
                ImportProject = API.IliImport.CreateNew(IntermediateDocumentConnection);
                ImportProject.Name = NewImportProjectName;
                isNew = true;
            }

            ImportProject.ValidateDatafile = ValidateImportFile;
            ImportProject.RunBatchBefore = RunBatchfileBeforeImport;
            // Full paths, or null without a file, in the form LoadImportProjectSettings turns back
            // into FileInfo objects.
            ImportProject.FilepathBefore = BatchfileBeforeImport != null ? BatchfileBeforeImport.FullName : null;
            ImportProject.RunBatchAfter = RunBatchfileAfterImport;
            ImportProject.FilepathAfter = BatchfileAfterImport != null ? BatchfileAfterImport.FullName : null;

            // importProject is the backing field of ImportProject, so this is the record just
            // filled in.
            if (isNew)
            {
                importProject.Insert();
            }
            else
            {
                importProject.Update();
            }
        }

        #region IYesNoCancelPage Members

        public bool CanCloseSilently
        {
            get => canCloseSilently;
            set => canCloseSilently = value;
        }

        #endregion

        private ConfigItem selectedTb2TbConfiguration;

        private List<ConfigItem> tb2tbConfigurations;

        private Job selectedJob;

        private bool canCloseSilently;

        private bool m_updateLabelsIntermediateDocument = true;
    }
}
