/*
 * Runs the INTERLIS structure import as the wizard's automatic task and reports progress and log
 * messages. PerformAutomaticTask runs four steps in a fixed order through one status sequence: the
 * first base-structure version, then storing the INTERLIS and mapping files in the database, then
 * the tables built from the mapping, then the remaining base-structure versions. Each step judges
 * success by comparing the data model version stored in the connection with a target version, so
 * steps that are already done return true without redoing work. The runningWorkerThread field is
 * shared between the task and Document_Unload, which aborts the task if the document unloads while
 * it runs.
 */
using System;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Threading;
using System.Windows.Threading;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.Exception;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;
using Version = System.Version;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Update.Xml;

namespace BELDERIX.IM.CH.InterlisImport.Structure.Wizard.Pages
{
    /// <summary>
    /// Page, that shows import progress.
    /// </summary>
    public partial class ImportStructurePage
    {
        /// <summary>
        /// Holds the thread currently inside PerformAutomaticTask, or null when no import is
        /// running; it is claimed with Interlocked.CompareExchange and cleared in the finally
        /// block.
        /// </summary>
        private Thread runningWorkerThread;

        /// <summary>
        /// Creates the wizard page.
        /// </summary>
        public ImportStructurePage()
        {
        }

        /// <summary>
        /// Gets the data object this page uses.
        /// </summary>
        public InterlisStructureDataObject DataObject
        {
            get { return (InterlisStructureDataObject)DataContext; }
        }

        /// <summary>
        /// Gives the <see cref="BasePage"/> a chance to initialize itself.
        /// </summary>
        public override void InitUI()
        {
            IsCancelSupported = false;

            // Initialize the data for the page.
            DataObject.ImportFinished = false;
            // This subscription lasts only while the task runs, because
            // ImportStructurePage_AutomaticTaskFinished removes it again.
            DataObject.Document.Unload += Document_Unload;

            // Once the import starts the user cannot go back, and the Cancel button renamed to
            // Close is the only button left visible.
            Controller.DisablePreviousNavigationLinks();

            Controller.HideButton("BackButton");
            Controller.HideButton("NextButton");
            Controller.RenameButton("CancelButton", BELDERIX.IM.CH.InterlisImport.Properties.Resources.ButtonClose);
            Controller.HideButton("HelpButton");

            AutomaticTaskFinished += ImportStructurePage_AutomaticTaskFinished;

            // Execute automatic tasks.
            base.InitUI();
        }

        private void ImportStructurePage_AutomaticTaskFinished(object sender, Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages.AutomaticTaskFinishedEventArgs e)
        {
            DataObject.Document.Unload -= Document_Unload;
        }

        /// <summary>
        /// Executes the automatic task.
        /// </summary>
        /// <param name="dataContext">The data context this behavior operates in.</param>
        /// <param name="status">The status display to write progress to.</param>
        /// <returns>
        /// The result of the created task or a failure result.
        /// </returns>
        public override TaskResult PerformAutomaticTask(object dataContext, IStatusDisplay status)
        {
            // Atomically claims the worker slot, so a second concurrent call throws
            // InvalidOperationException instead of running the import twice on the same
            // connection.
            if (Interlocked.CompareExchange(ref runningWorkerThread, Thread.CurrentThread, null) != null)
                throw new InvalidOperationException();
            try
            {
                // Set status values.
                status.Minimum = 0;
                status.Maximum = 100;
                status.Value = 0;

                InterlisStructureDataObject dataObject = (InterlisStructureDataObject)dataContext;

                // Each of the four NextTask calls below moves this sequence on to the next step,
                // and that step receives the sequence as its status display.
                StatusDisplaySequence seq = new StatusDisplaySequence(status, 1, 0.1, 60, 1);

                seq.NextTask();
                // Only the first base-structure version is installed here; the remaining versions
                // are installed by the fourth step, after the files and the INTERLIS tables exist.
                if (!CreateBaseStructure(seq, true, dataObject))
                {
                    AddLogMessage(Properties.Resources.ErrorBaseStructureCreationFailed, LogMessageType.Info);
                    // A step that returns false is reported as Canceled if the user requested
                    // cancellation, and as Failed otherwise.
                    return status.CancelRequested ? TaskResult.Canceled : TaskResult.Failed;
                }

                seq.NextTask();
                if (!this.SaveFilesInDatabase(seq, dataObject))
                {
                    AddLogMessage(Properties.Resources.ErrorSavingFilesInDbFailed, LogMessageType.Info);
                    return status.CancelRequested ? TaskResult.Canceled : TaskResult.Failed;
                }

                seq.NextTask();
                if (!this.CreateInterlisStructure(seq, dataObject))
                {
                    AddLogMessage(Properties.Resources.ErrorInterlisStructureCreationFailed, LogMessageType.Info);
                    return status.CancelRequested ? TaskResult.Canceled : TaskResult.Failed;
                }

                seq.NextTask();
                if (!CreateBaseStructure(seq, false, dataObject))
                {
                    AddLogMessage(Properties.Resources.ErrorBaseStructureCreationFailed, LogMessageType.Info);
                    return status.CancelRequested ? TaskResult.Canceled : TaskResult.Failed;
                }

                AddLogMessage(Properties.Resources.StructureImportedSuccessfully, LogMessageType.Info);
            }
            catch (IMException x)
            {
                // Only database operation exceptions become log entries and a Failed or Canceled
                // result; every other IMException is rethrown.
                if (IndustryModelException.IsDatabaseOperationException(x))
                {
                    AddLogMessage(x.Message, LogMessageType.Error);
                    AddLogMessage(Properties.Resources.ErrorInterlisStructureCreationFailed, LogMessageType.Info);
                    return status.CancelRequested ? TaskResult.Canceled : TaskResult.Failed;
                }
                throw;
            }
            finally
            {
                // Clearing the field and issuing a memory barrier lets the wait loop in
                // Document_Unload see that the worker has left.
                runningWorkerThread = null;
                Thread.MemoryBarrier();

                // Posted to the page's dispatcher at Render priority, so ImportFinished is set on
                // the dispatcher thread after every outcome, including a rethrown exception.
                Dispatcher.BeginInvoke(DispatcherPriority.Render, (GenericDelegate)(delegate
                {
                    DataObject.ImportFinished = true;
                }));
            }

            // Reached only when all four steps returned true.
            return TaskResult.Success;
        }

        private void Document_Unload(object sender, EventArgs e)
        {
            // The field is read once into a local, so the thread that is aborted is the same
            // thread compared in the loop below.
            Thread interruptThread = runningWorkerThread;
            if (interruptThread != null)
            {
                // Abort thread and wait for it (to keep document object disposed state).
                interruptThread.Abort();
                // The loop polls up to 100 times with 100 ms sleeps, about 10 seconds at most,
                // until the finally block of PerformAutomaticTask has reset the field.
                for (int i = 0; i < 100; ++i)
                {
                    Thread.MemoryBarrier();
                    if (interruptThread != runningWorkerThread) break;
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Makes sure the data model code and a version row at 0.0.0 exist, then runs the embedded
        /// base-structure version graph, either in full or reduced to its first node.
        /// </summary>
        private bool CreateBaseStructure(IStatusDisplay status, bool onlyFirstVersion, InterlisStructureDataObject dataObject)
        {
            status.Minimum = 0;
            status.Maximum = 100;
            status.Value = 0;
            status.Status = Properties.Resources.CreatingBaseStructure;

            TBConnection connection = dataObject.Document.Connection;

            // Add data model code if necessary.
            if (!connection.DataModelCodes.ContainsKey(CreateStructurePlugIn.DataModelCode))
                connection.DataModelCodes.Add(new DMCode(CreateStructurePlugIn.DataModelCode));

            // Add data model version if necessary.
            if (connection.Versions[CreateStructurePlugIn.DataModelCode] == null)
                connection.Versions.Add(new Autodesk.Map.IM.Data.Version(new VersionNumber(0, 0, 0), DateTime.Now, CreateStructurePlugIn.DataModelCode));

            // Find version info.
            VersionGraph updates = VersionGraph.Load(new MemoryStream(Properties.Resources.ImportBaseStructure));
            // The resource base name is built from the namespace of CreateStructurePlugIn plus
            // ".ImportBaseStructure.DBResources" and looked up in this page's assembly.
            ResourceManager resources = new System.Resources.ResourceManager(typeof(CreateStructurePlugIn).Namespace + ".ImportBaseStructure.DBResources", GetType().Assembly);

            if (onlyFirstVersion)
            {
                VersionGraph newStructure = new VersionGraph();
                newStructure.DataModelCode = updates.DataModelCode;
                newStructure.CaptionPrefixFallback = updates.CaptionPrefixFallback;
                newStructure.Description = updates.Description;
                // The first node is cloned into a new graph that keeps the code, caption prefix
                // fallback and description, so only that one version is run.
                newStructure.UpdateVersions.Add((UpdateVersionNode)updates.UpdateVersions[0].Clone());
                updates = newStructure;
            }

            // Create base structure.
            CreateUpdatePlugInHandler(dataObject.Document).RunUpdates(updates, resources,
                status, AddLogMessage);

            // Return true if version is equal to base structure version.
            Version lastVersion = updates.UpdateVersions[updates.UpdateVersions.Count - 1].Version;
            VersionNumber lastVersionNumber = new VersionNumber(lastVersion.Major, lastVersion.Minor, lastVersion.Build);
            // For example, if the last version in the graph is 1.2.0 and the connection reports
            // 1.2.0 or higher after RunUpdates, the step succeeds; if it still reports 1.1.0, the
            // step fails.
            return GetCurrentVersion(dataObject.Document.Connection).CompareTo(lastVersionNumber) >= 0;
        }

        /// <summary>
        /// Saves the interlis and mapping files in the database.
        /// </summary>
        bool SaveFilesInDatabase(IStatusDisplay status, InterlisStructureDataObject dataObject)
        {
            status.Minimum = 0;
            status.Maximum = 2;
            status.Value = 0;
            status.Status = Properties.Resources.WritingFilesToDatabase;

            TBConnection connection = dataObject.Document.Connection;
            // Once the stored version has reached FilesSavedVersion, this step is skipped and
            // reported as complete, so a repeated run does not write the files again.
            if (GetCurrentVersion(connection).CompareTo(CreateStructurePlugIn.FilesSavedVersion) >= 0)
            {
                status.Value = status.Maximum;
                return true;
            }

            // Existing INTERLIS and mapping files are deleted first, so the database keeps only
            // the pair written below.
            foreach (var file in TableFileStorageStream.FindFiles(connection, FileType.InterlisStructure))
                TableFileStorageStream.DeleteFile(file);
            foreach (var file in TableFileStorageStream.FindFiles(connection, FileType.TopobaseMapping))
                TableFileStorageStream.DeleteFile(file);

            // The base name is used only when a file name is empty. For example, "Plan.ILI" gives
            // "Plan" (the check ignores case), so the mapping file becomes "Plan.tbm". With no
            // INTERLIS file name, the model name is used instead.
            string baseFileName = dataObject.InterlisFileName;
            if (string.IsNullOrEmpty(baseFileName))
                baseFileName = dataObject.InterlisStructure.Model.Name;
            else if (baseFileName.EndsWith(".ili", StringComparison.OrdinalIgnoreCase))
                baseFileName = baseFileName.Substring(0, baseFileName.Length - 4);

            // store the ili file
            string iliFileName = dataObject.InterlisFileName;
            if (string.IsNullOrEmpty(iliFileName))
                iliFileName = baseFileName + ".ili";
            TableFileStorageStream.WriteFile(connection, iliFileName, FileType.InterlisStructure, dataObject.InterlisFileContent, true);

            AddLogMessage(string.Format(CultureInfo.CurrentCulture, Properties.Resources.SavedFileInDatabase, iliFileName), UpdateMessageType.Report);
            status.PerformStep();

            if (status.CancelRequested)
                return false; // Do not set mark for finish => ensure this method is called again on abort

            // store the tbm file
            string tbmFileName = dataObject.MappingFileName;
            if (string.IsNullOrEmpty(tbmFileName))
                tbmFileName = baseFileName + ".tbm";
            // The mapping is serialized to TBM text, and dataObject.Mapping is dereferenced here.
            string allMappings = dataObject.Mapping.ToTBM().ToString();

            TableFileStorageStream.WriteFile(connection, tbmFileName, FileType.TopobaseMapping, allMappings, true);
            AddLogMessage(string.Format(CultureInfo.CurrentCulture, Properties.Resources.SavedFileInDatabase, tbmFileName), UpdateMessageType.Report);
            status.PerformStep();

            // The version is raised to FilesSavedVersion only after both files are written, and
            // this marks the step as done for the check at the top of the method.
            Autodesk.Map.IM.Data.Version version = connection.Versions[CreateStructurePlugIn.DataModelCode];
            if (version != null)
            {
                version.VersionNumber = CreateStructurePlugIn.FilesSavedVersion;
                version.Update();
            }
            return true;
        }

        /// <summary>
        /// Creates the interlis structure.
        /// </summary>
        /// <param name="status">The status.</param>
        /// <param name="dataObject">Object containing the structure and model.</param>
        private bool CreateInterlisStructure(IStatusDisplay status, InterlisStructureDataObject dataObject)
        {
            status.Minimum = 0;
            status.Maximum = 100;
            status.Value = 0;
            status.Status = Properties.Resources.CreatingInterlisStructure;

            // Turns the mapping into one update version node that describes the INTERLIS feature
            // classes.
            UpdateVersionNode topobaseStructure = dataObject.InterlisStructure.CreateTopobaseStructure(dataObject.Mapping);
            // Create IMPORT_ID columns and relationships in all tables
            foreach (FeatureClassNode fcNode in topobaseStructure.GetAllFeatureClassNodes())
            {
                // Each feature class gets a nullable integer IMPORT_ID column with precision 10,
                // related to ILI_IMPORT.FID. Its label class, if it has one, gets its own separate
                // copy of that column and relation.
                TableAttributeNode attrImportIDNode = new TableAttributeNode();
                attrImportIDNode.Name = "IMPORT_ID";
                attrImportIDNode.Caption.Text = attrImportIDNode.Name;
                attrImportIDNode.Nullable = true;
                attrImportIDNode.Type = DataType.Integer;
                attrImportIDNode.Precision = 10;
                attrImportIDNode.Scale = 0;

                RelationNode relationNode = new RelationNode();
                relationNode.ParentTable = "ILI_IMPORT";
                relationNode.ParentColumn = "FID";
                // The feature-class IMPORT_ID relation and the label-table relation below both
                // set RelationType to Parent.
                relationNode.RelationType = RelationTypeEnum.Parent; // many FIDs belong to one ILI_IMPORT
                attrImportIDNode.Relations.Add(relationNode);

                fcNode.Attributes.Add(attrImportIDNode);
                if (fcNode.LabelFeatureClass != null)
                {
                    attrImportIDNode = new TableAttributeNode();
                    attrImportIDNode.Name = "IMPORT_ID";
                    attrImportIDNode.Caption.Text = attrImportIDNode.Name;
                    attrImportIDNode.Nullable = true;
                    attrImportIDNode.Type = DataType.Integer;
                    attrImportIDNode.Precision = 10;
                    attrImportIDNode.Scale = 0;

                    relationNode = new RelationNode();
                    relationNode.ParentTable = "ILI_IMPORT";
                    relationNode.ParentColumn = "FID";
                    relationNode.RelationType = RelationTypeEnum.Parent; // many FIDs belong to one ILI_IMPORT
                    attrImportIDNode.Relations.Add(relationNode);
                    fcNode.LabelFeatureClass.Attributes.Add(attrImportIDNode);
                }
            }

            // The node is wrapped in a one-version graph under the plug-in's data model code and
            // run without resources.
            VersionGraph graph = new VersionGraph();
            graph.DataModelCode = CreateStructurePlugIn.DataModelCode;
            graph.UpdateVersions.Add(topobaseStructure);
            CreateUpdatePlugInHandler(dataObject.Document).RunUpdates(graph, null/* no translation needed */,
                status, AddLogMessage);
            status.PerformStep();

            // Return true if version is equal to base structure version.
            Version lastVersion = graph.UpdateVersions[graph.UpdateVersions.Count - 1].Version;
            VersionNumber lastVersionNumber = new VersionNumber(lastVersion.Major, lastVersion.Minor, lastVersion.Build);
            // As in CreateBaseStructure, success means the connection's version has reached the
            // version of the node just run.
            return GetCurrentVersion(dataObject.Document.Connection).CompareTo(lastVersionNumber) >= 0;
        }

        private static UpdatePlugInHandler CreateUpdatePlugInHandler(Document document)
        {
            return new UpdatePlugInHandler(document.Connection, document.ApplicationObject.Workspace);
        }

        private static VersionNumber GetCurrentVersion(TBConnection connection)
        {
            Autodesk.Map.IM.Data.Version startVersion = connection.Versions[CreateStructurePlugIn.DataModelCode];
            // A missing version row counts as 0.0.0, so a fresh connection compares lower than
            // every target version.
            return startVersion != null ? startVersion.VersionNumber : new VersionNumber(0, 0, 0);
        }

        /// <summary>
        /// Callback passed to RunUpdates and used for file-save reports: Error stays Error, and
        /// every other type, Report included, is logged as Warning.
        /// </summary>
        private void AddLogMessage(string text, UpdateMessageType type)
        {
            if (type == UpdateMessageType.Error)
            {
                AddLogMessage(text, LogMessageType.Error);
            }
            else
            {
                AddLogMessage(text, LogMessageType.Warning);
            }
        }
    }
}
