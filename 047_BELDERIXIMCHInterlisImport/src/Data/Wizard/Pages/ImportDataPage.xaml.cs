/*
 * Runs the automatic step of an INTERLIS import wizard page. Depending on the data object's flags,
 * it validates the ITF transfer file, runs a batch file, empties the import project and parses the
 * file into the intermediate document. It then refreshes labels, runs a second batch file,
 * migrates into the final document with a MigrationManager configuration and handles area
 * topologies. PerformAutomaticTask first registers a weighted progress task for each enabled step,
 * then runs the steps in that order and stops at the first Failed or Cancelled result. Parsing
 * pushes records from ITFParser events through a chain of record and feature handlers kept in the
 * recordHandler field. The chain's error and warning events set the shared errorOccurred and
 * warningOccurred flags, which each step resets before it starts and reads when it ends. Every
 * message passes through AddLogMessage into detail, warning and error lists that fill the log file
 * placeholders once the run is over.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


using Antlr.Runtime;

using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.WpfControls;
using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Tools.ProcessCalling;
using Autodesk.Map.IM.Data.DAL;
using Autodesk.Map.IM.OracleDataImport;
using Autodesk.Map.IM.OracleDataImport.Events;
using Autodesk.Map.IM.Exception;
using Autodesk.Map.IM.Data.Doc.Topologies;
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.Collections.Generic;
using EqualityComparers = Autodesk.Map.IM.Collections.Generic.EqualityComparers;
using Autodesk.Map.IM.Tools.Localization;

using BELDERIX.IM.CH.InterlisImport.ITF;
using BELDERIX.IM.CH.InterlisImport.FeatureCreator;
using System.Windows.Threading;
using BELDERIX.IM.CH.InterlisImport.Properties;
using Autodesk.Map.IM.Services.Transactions;
using Autodesk.Map.IM.Forms.Events;

namespace BELDERIX.IM.CH.InterlisImport.Data.Wizard.Pages
{
    /// <summary>
    /// Interaction logic for ImportDataPage.xaml
    /// </summary>
    public partial class ImportDataPage : AutomaticWizardPage
    {
        #region fields and constants
        /// <summary>
        /// Info and Details messages gathered by AddLogMessage; SetLogFilePlaceholders joins them
        /// with newlines into IMPORT_DETAILS. ClearLogMessages empties this list and the two below
        /// at the start of every run.
        /// </summary>
        private readonly ICollection<string> importDetails = new List<string>();
        /// <summary>
        /// Warning messages gathered by AddLogMessage; the list grows to 10000 entries plus one
        /// notice line, after which further warnings are dropped.
        /// </summary>
        private readonly ICollection<string> importWarnings = new List<string>();
        /// <summary>
        /// Error texts from both AddLogMessage overloads, joined into IMPORT_ERRORS at the end of
        /// the run.
        /// </summary>
        private readonly ICollection<string> importErrors = new List<string>();

        /// <summary>
        /// Head of the handler chain for the current parsing step. It is set before parsing, used
        /// by the parser event handlers, and taken with Interlocked.Exchange both in the step's
        /// finally block and by a confirmed cancel. Whichever of the two runs first disposes it;
        /// the other sees null and does nothing.
        /// </summary>
        private IRecordHandler recordHandler;

        /// <summary>
        /// Created anew for each run in PerformAutomaticTask; the parser and migration event
        /// handlers write progress into it, so they rely on a run being in progress.
        /// </summary>
        private StatusDisplaySequence statusDisplaySequence;

        /// <summary>
        /// Opened by CreateItfParser for every parse and disposed in the finally blocks of the
        /// validation and import steps. When both steps run, the file is opened and read twice.
        /// </summary>
        private BufferedStream itfStream;

        /// <summary>
        /// Set by the parser, record-handler and feature-handler event handlers while a step runs.
        /// Each step clears both flags before it starts and maps them afterwards: an error gives
        /// Failed, a warning gives Warning.
        /// </summary>
        private bool errorOccurred;
        private bool warningOccurred;

        /// <summary>
        /// Relative progress weights passed to StatusDisplaySequence.AddTask, one per enabled step.
        /// For example, a run with validation, import and a direct TB2TB registers 35, 191 and 390.
        /// </summary>
        private const double validationWeight = 35;

        private const double beforeImportBatchWeight = 10;
        private const double emptyProjectWeight = 153;
        private const double importIntoIntermediateWeight = 191;

        private const double batchfileAfterImportWeight = 10;
        /// <summary>
        /// The API weight is chosen when the final document already contains data, the direct
        /// weight otherwise, matching the two insert paths in PerformTB2TB.
        /// </summary>
        private const double tb2TbWeightDirect = 390;
        private const double tb2TbWeightApi = 2000;

        /// <summary>
        /// Registered by AddTaskAfterImport only for a TB2TB run into an empty final document.
        /// </summary>
        private const double topologiesWeight = 248;

        #endregion

        #region constructors
        public ImportDataPage()
        {
        }
        #endregion

        #region public methods
        /// <summary>
        /// Prepares the page before the automatic task starts: it hides Help, allows cancelling,
        /// and routes the status display's cancel request to a confirmation dialog.
        /// </summary>
        public override void InitUI()
        {
            this.Controller.HideButton("HelpButton");
            this.IsCancelSupported = true;

            // CleanUpUI removes this subscription again, so the handler is attached only while the
            // page is shown.
            this.StatusDisplay.ConfirmCancel += StatusDisplay_ConfirmCancel;

            base.InitUI();
        }
        public override void CleanUpUI()
        {
            this.StatusDisplay.ConfirmCancel -= StatusDisplay_ConfirmCancel;

            base.CleanUpUI();
        }

        /// <summary>
        /// Returns subTaskResult unchanged in every case; its work lies in the side effects. On
        /// Failed it queues the controller changes and sets the status and log text. On Cancelled
        /// it sets the status and log text and sets EmptyImportProject, which
        /// PerformEmptyProjectBeforeImport reads on a later run with the same data object.
        /// </summary>
        private TaskResult InterpretTaskResult(TaskResult subTaskResult, InterlisDataImportDataObject dataObject, string MessageTaskResultFailed, string MessageTaskResultCancelled)
        {
            TaskResult taskResult = subTaskResult;
            switch (subTaskResult)
            {
                case TaskResult.Failed:
                    // Queued on the page's dispatcher so that the controller is touched on that
                    // thread, whatever thread this method runs on.
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new GenericDelegate(this.PrepareController_TaskFailed));
                    statusDisplaySequence.Status = MessageTaskResultFailed;
                    AddLogMessage(MessageTaskResultFailed, LogMessageType.Info);
                    taskResult = subTaskResult;
                    break;
                case TaskResult.Cancelled:
                    // No controller change is queued for a cancel, unlike the Failed case above.
                    dataObject.EmptyImportProject = true;
                    statusDisplaySequence.Status = MessageTaskResultCancelled;
                    AddLogMessage(MessageTaskResultCancelled, LogMessageType.Info);
                    taskResult = subTaskResult;
                    break;
                case TaskResult.Succeeded:
                case TaskResult.Warning:
                    taskResult = subTaskResult;
                    break;
                default:
                    break;
            }
            return taskResult;
        }

        /// <summary>
        /// Does the import of the file into the specified document
        /// </summary>
        /// <param name="dataContext">The datacontext containing all import settings</param>
        /// <returns>A TaskResult value indicating the result of the import</returns>
        public override TaskResult PerformAutomaticTask(object dataContext, IStatusDisplay status)
        {
            FileProfiler.StartLog();
            // Both maps stay empty when the steps before the import end in Failed or Cancelled. In
            // that case the report lists no imported features and shows "-".
            IDictionary<string, long> nbOfFeaturesBeforeImport = new HashMap<string, long>();
            IDictionary<string, long> nbOfFeaturesAfterImport = new HashMap<string, long>();
            status.Minimum = 0;
            status.Maximum = 100;
            status.Value = 0;

            InterlisDataImportDataObject dataObject = (InterlisDataImportDataObject)dataContext;

            ClearLogMessages();

            // Now start the import
            this.statusDisplaySequence = new StatusDisplaySequence(status);

            dataObject.StoreImportProjectSettings();

            // Tasks are registered in the same order as the Perform calls below. In six of the
            // eight pairs, the AddTaskFor condition equals the guard of the Perform method, whose
            // NextTask then moves to that task. UpdateLabelsIntermediateDocument calls no
            // NextTask, while PerformTaskAfterImport calls it whenever it is reached.
            AddTaskForValidation(dataObject, statusDisplaySequence);
            AddTaskForBatchfileBeforeImport(dataObject, statusDisplaySequence);
            AddTaskForEmptyProjectBeforeImport(dataObject, statusDisplaySequence);
            AddTaskForImportIntoIntermediateDocument(dataObject, statusDisplaySequence);
            AddTaskForUpdateLabelsIntermediateDocument(dataObject, statusDisplaySequence);
            AddTaskForBatchfileAfterImport(dataObject, statusDisplaySequence);
            AddTaskForTB2TB(dataObject, statusDisplaySequence);
            AddTaskAfterImport(dataObject, statusDisplaySequence);
            TaskResult taskResult;
            TaskResult subTaskResult;
            // Validation runs first; a Failed or Cancelled result skips every later step, and
            // control goes straight to the report.
            subTaskResult = taskResult = PerformValidation(statusDisplaySequence, dataObject);
            taskResult = InterpretTaskResult(subTaskResult, dataObject,
                Properties.Resources.ValidationFailedMessage, Properties.Resources.ValidationCancelledMessage);
            switch (taskResult)
            {
                case TaskResult.Cancelled:
                case TaskResult.Failed:
                    break;
                default:
                    // Only this step has a try/catch at this level. A break inside the try or
                    // catch leaves the enclosing switch, so a failure here also goes straight to
                    // the report.
                    try
                    {
                        subTaskResult = PerformBatchfileBeforeImport(statusDisplaySequence, dataObject);
                        taskResult = InterpretTaskResult(subTaskResult, dataObject,
                        Properties.Resources.BatchfileBeforeImportFailedMessage, Properties.Resources.BatchfileBeforeImportCancelledMessage);
                        if (taskResult == TaskResult.Cancelled || taskResult == TaskResult.Failed)
                        {
                            break;
                        }
                    }
                    catch (System.Exception e)
                    {
                        AddLogMessage(e);
                        AddLogMessage(Properties.Resources.BatchfileBeforeImportFailedMessage, LogMessageType.Info);
                        taskResult = TaskResult.Failed;
                        break;
                    }

                    subTaskResult = PerformEmptyProjectBeforeImport(statusDisplaySequence, dataObject);
                    taskResult = InterpretTaskResult(subTaskResult, dataObject,
                        Properties.Resources.EmptyProjectBeforeImportFailedMessage, Properties.Resources.EmptyProjectBeforeImportCancelledMessage);
                    switch (taskResult)
                    {
                        case TaskResult.Cancelled:
                        case TaskResult.Failed:                        
                        break;
                        default:
                        // Counts are taken just before and just after the import.
                        // SetLogFilePlaceholders later subtracts them to report how many features
                        // this run added per feature class.
                        nbOfFeaturesBeforeImport = CountFeaturesInIntDocument(dataObject);
                        FileProfiler.WriteStartImport();
                        subTaskResult = PerformImportIntoIntermediateDocument(statusDisplaySequence, dataObject);
                        FileProfiler.WriteEndImport();
                        nbOfFeaturesAfterImport = CountFeaturesInIntDocument(dataObject);
                        taskResult = InterpretTaskResult(subTaskResult, dataObject,
                            Properties.Resources.ImportIntoIntermediateDocumentFailedMessage,
                            Properties.Resources.ImportIntoIntermediateDocumentCancelledMessage);

                        // A Failed or Cancelled import skips the feature listing and the label
                        // update, and none of the following steps run.
                        if (taskResult != TaskResult.Cancelled && taskResult != TaskResult.Failed)
                        {
                        // This listing uses the absolute counts after the import, while the report
                        // uses the differences. With 100 features before and 130 after, the log
                        // shows 130 here but 30 in IMPORTED_FEATURES_BY_FEATURECLASS.
                        string importResult = string.Format("\n{0}:", "Imported Features");
                        base.AddLogMessage(importResult, LogMessageType.Info);
                        foreach (KeyValuePair<string, long> entry in nbOfFeaturesAfterImport)
                        {
                            if (entry.Value > 0)
                            {
                                // {0,6} right-aligns the count in six characters, so 130 becomes "
                                // 130 <ClassName>". Classes with zero features are left out.
                                importResult = string.Format("{0,6} <{1}>", entry.Value.ToString(), entry.Key);
                                base.AddLogMessage(importResult, LogMessageType.Details);
                            }
                        }
                        AddLogMessage(Environment.NewLine, LogMessageType.Details);
                            // Label update, the after-import batch file, TB2TB and the
                            // after-import tasks follow in nested switches. Each runs only when
                            // the one before returned neither Cancelled nor Failed.
                            subTaskResult = UpdateLabelsIntermediateDocument(statusDisplaySequence, dataObject);
                            taskResult = InterpretTaskResult(subTaskResult, dataObject,
                                "Update Labels - " + Properties.Resources.Failed,
                                "Update Labels - cancelled");
                            switch (taskResult)
                            {
                                case TaskResult.Cancelled:
                                case TaskResult.Failed:
                                    break;
                                default:
                                    subTaskResult = PerformBatchfileAfterImport(statusDisplaySequence, dataObject);
                                    taskResult = InterpretTaskResult(subTaskResult, dataObject,
                                        Properties.Resources.BatchfileAfterImportFailedMessage,
                                        Properties.Resources.BatchfileBeforeImportCancelledMessage);
                                    switch (taskResult)
                                    {
                                        case TaskResult.Cancelled:
                                        case TaskResult.Failed:
                                            break;
                                        default:
                                            subTaskResult = PerformTB2TB(statusDisplaySequence, dataObject);
                                            taskResult = InterpretTaskResult(subTaskResult, dataObject,
                                                Properties.Resources.Tb2TbFailedMessage,
                                                Properties.Resources.Tb2TbFailedMessage);
                                            switch (taskResult)
                                            {
                                                case TaskResult.Cancelled:
                                                case TaskResult.Failed:
                                                    break;
                                                default:
                                                    subTaskResult = PerformTaskAfterImport(statusDisplaySequence, dataObject);
                                                    taskResult = InterpretTaskResult(subTaskResult, dataObject,
                                                        Properties.Resources.TasksAfterImportFailed,
                                                        Properties.Resources.TasksAfterImportCancelled);
                                                    switch (taskResult)
                                                    {
                                                        case TaskResult.Cancelled:
                                                        case TaskResult.Failed:
                                                            break;
                                                        default:
                                                            // Picks the final status text from the result of the
                                                            // last step that ran, logs it, and queues the same
                                                            // controller changes as a failed run so that the
                                                            // page can only be closed.
                                                            if (taskResult == TaskResult.Warning)
                                                            {
                                                                statusDisplaySequence.Status = Properties.Resources.ImportCompletedWithWarnings;
                                                            }
                                                            else
                                                            {
                                                                statusDisplaySequence.Status = Properties.Resources.SuccessfullyImportedMessage;
                                                            }

                                                            AddLogMessage(statusDisplaySequence.Status, LogMessageType.Info);

                                                            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                                                                new GenericDelegate(this.PrepareController_TaskSucceeded));
                                                            break;
                                                    }
                                                    break;
                                            }
                                            break;
                                    }
                                    break;
                            }
                        }
                        break;
                    }
                    break;
            }

            FileProfiler.WriteReportStart();
            // The report placeholders are filled for every outcome, including failed and cancelled
            // runs. The feature maps are empty or full depending on how far the run got.
            SetLogFilePlaceholders(dataObject, taskResult, nbOfFeaturesBeforeImport, nbOfFeaturesAfterImport);
            FileProfiler.WriteReportEnd();

            return taskResult;
        }

        /// <summary>
        /// Adds the validation weight only when both the import and validation are enabled, the
        /// same condition PerformValidation checks.
        /// </summary>
        private void AddTaskForValidation(InterlisDataImportDataObject dataObject, StatusDisplaySequence statusDisplaySequence)
        {
            if (dataObject.PerformImportIntoIntermediateDocument && dataObject.ValidateImportFile)
            {
                statusDisplaySequence.AddTask(validationWeight);
            }
        }

        /// <summary>
        /// Parses the whole ITF file through the validation chain, then turns the outcome into a
        /// result. The parser reports a cancel as Cancelled. Any error event gives Failed, any
        /// warning event gives Warning, and Succeeded otherwise. Exceptions become Failed, unless
        /// they come from the chain being disposed after a cancel request.
        /// </summary>
        private TaskResult PerformValidation(StatusDisplaySequence status, InterlisDataImportDataObject dataObject)
        {
            if (!dataObject.PerformImportIntoIntermediateDocument || !dataObject.ValidateImportFile)
            {
                return TaskResult.Succeeded;
            }

            // Moves the sequence to the task that AddTaskForValidation registered.
            status.NextTask();

            status.Minimum = 0;
            // One progress unit per table in the model; NotifyTableParsingForeground adds one unit
            // for each table the parser finds.
            status.Maximum = DetermineNbrOfTables(dataObject);
            status.Value = 0;
            status.Status = Properties.Resources.ProgressValidating;

            this.errorOccurred = false;
            this.warningOccurred = false;

            AddLogMessage(Properties.Resources.ProgressValidating, LogMessageType.Info);

            try
            {
                // The chain must exist before parsing, because the RecordFound and TableFinished
                // handlers call it.
                this.recordHandler = BuildValidationChain(dataObject);

                ITFParser parser = CreateItfParser(dataObject, false);
                // parseDaten returning true is treated as a cancel. itfParser_RecordFound requests
                // it by setting e.Cancel once a cancel has been requested.
                parser.parseTransferDescription();
                if (parser.parseDaten())
                {
                    return TaskResult.Cancelled;
                }

                status.Status = Properties.Resources.WaitForCompletionMessage;
                // The flags are read only after WaitForCompletion, so error and warning events
                // raised while the chain finishes its pending work still decide the result.
                this.recordHandler.WaitForCompletion();

                if (errorOccurred)
                {
                    return TaskResult.Failed;
                }

                // The bar is filled only for a result that is not Failed, whether Warning or
                // Succeeded.
                status.Value = status.Maximum;

                if (warningOccurred)
                {
                    return TaskResult.Warning;
                }

                return TaskResult.Succeeded;
            }
            catch (System.Exception e)
            {
                // Exceptions from background work arrive wrapped; one level is unwrapped so the
                // type checks below see the real exception.
                if (e is BackgroundThreadException)
                {
                    e = e.InnerException;
                }

                // Disposing the chain from StatusDisplay_ConfirmCancel during parsing produces an
                // ObjectDisposedException. Together with a pending cancel request, it is reported
                // as Cancelled rather than Failed.
                if (e is ObjectDisposedException && status.IsCancelRequested())
                {
                    return TaskResult.Cancelled;
                }

                AddLogMessage(e);
                return TaskResult.Failed;
            }
            finally
            {
                // Exchange takes the chain and leaves null, so a cancel handler running at the
                // same time cannot dispose it a second time.
                IDisposable disposable = Interlocked.Exchange(ref this.recordHandler, null);
                if (disposable != null)
                {
                    disposable.Dispose();
                }

                // The stream is disposed but the field keeps the reference; the next
                // CreateItfParser call replaces it.
                if (itfStream != null)
                {
                    itfStream.Dispose();
                }
            }
        }

        /// <summary>
        /// Registers a weight only when the same two flags that PerformBatchfileBeforeImport checks
        /// are set.
        /// </summary>
        private void AddTaskForBatchfileBeforeImport(
            InterlisDataImportDataObject dataObject,
            StatusDisplaySequence statusDisplaySequence)
        {
            if (dataObject.PerformImportIntoIntermediateDocument &&
                dataObject.RunBatchfileBeforeImport)
            {
                statusDisplaySequence.AddTask(beforeImportBatchWeight);
            }
        }

        /// <summary>
        /// Runs the configured batch file as a one-unit progress task. Value reaches 1 only on
        /// Succeeded, so the bar stays empty for a failed run.
        /// </summary>
        private TaskResult PerformBatchfileBeforeImport(StatusDisplaySequence status, InterlisDataImportDataObject dataObject)
        {
            if (!dataObject.PerformImportIntoIntermediateDocument || !dataObject.RunBatchfileBeforeImport)
            {
                return TaskResult.Succeeded;
            }

            status.NextTask();

            status.Minimum = 0;
            status.Maximum = 1;
            status.Value = 0;
            status.Status = Properties.Resources.ProgressExecuteBatchfileBeforeImport;
            AddLogMessage(Properties.Resources.ProgressExecuteBatchfileBeforeImport, LogMessageType.Info);

            TaskResult taskResult = this.ExecuteBatchFile(dataObject.BatchfileBeforeImport);
            if (taskResult == TaskResult.Succeeded)
            {
                status.Value++;
            }

            return taskResult;
        }

        /// <summary>
        /// Runs the batch file through a ProcessCaller and writes its output to a log file beside
        /// it. It returns Succeeded when batchFile is null, without running anything.
        /// </summary>
        private TaskResult ExecuteBatchFile(FileInfo batchFile)
        {
            if (batchFile != null)
            {
                // The log shares the batch file's path and name with a ".log" extension; for
                // example C:\jobs\pre.bat writes C:\jobs\pre.log.
                FileInfo logFile = new FileInfo(Path.ChangeExtension(batchFile.FullName, "log"));

                try
                {
                    using (ProcessCaller processCaller = new ProcessCaller(this.Dispatcher))
                    {
                        processCaller.FileName = batchFile.FullName;
                        processCaller.WorkingDirectory = batchFile.DirectoryName;
                        processCaller.LogFile = logFile;
                        processCaller.Failed += processCaller_Failed;

                        processCaller.Start();

                        // A false result from WaitUntilDone ends the step as Failed; the exception
                        // object, when present, is logged first.
                        if (!processCaller.WaitUntilDone())
                        {
                            if (processCaller.FailedExceptionObject != null)
                            {
                                AddLogMessage(processCaller.FailedExceptionObject);
                            }

                            return TaskResult.Failed;
                        }
                    }

                    // The log opens in the default editor only after a successful run, once the
                    // ProcessCaller has been disposed.
                    ProcessCaller.OpenFileInDefaultEditor(logFile);
                }
                catch (System.Exception e)
                {
                    AddLogMessage(e);
                    return TaskResult.Failed;
                }
            }

            return TaskResult.Succeeded;
        }

        /// <summary>
        /// Logs exceptions that the ProcessCaller reports through its Failed event while the
        /// process runs.
        /// </summary>
        private void processCaller_Failed(object sender, ThreadExceptionEventArgs e)
        {
            AddLogMessage(e.Exception);
        }

        /// <summary>
        /// Registers the emptying weight under the same condition PerformEmptyProjectBeforeImport
        /// checks.
        /// </summary>
        private void AddTaskForEmptyProjectBeforeImport(
            InterlisDataImportDataObject dataObject,
            StatusDisplaySequence statusDisplaySequence)
        {
            if (dataObject.PerformImportIntoIntermediateDocument && dataObject.EmptyImportProject)
            {
                statusDisplaySequence.AddTask(emptyProjectWeight);
            }
        }

        /// <summary>
        /// Deletes from every child feature class of the import project's feature class the
        /// features linked to the current import project. Beforehand it clears every initialized
        /// topology that contains such a class. Progress counts one unit per child relation.
        /// </summary>
        private TaskResult PerformEmptyProjectBeforeImport(StatusDisplaySequence status, InterlisDataImportDataObject dataObject)
        {
            if (!dataObject.PerformImportIntoIntermediateDocument || !dataObject.EmptyImportProject)
            {
                return TaskResult.Succeeded;
            }

            status.NextTask();

            List<Relation> childFeatureClasses = dataObject.ImportProject.FeatureClass.ChildRelations;
            status.Minimum = 0;
            status.Maximum = childFeatureClasses.Count;
            status.Value = 0;
            status.Status = Properties.Resources.ProgressEmptyImportProject;

            AddLogMessage(Properties.Resources.ProgressEmptyImportProject, LogMessageType.Info);

            // Topology's of a feature class
            MultiHashMap<FeatureClass, Topology, List<Topology>> featureClassTopologies =
                new MultiHashMap<FeatureClass, Topology, List<Topology>>(
                    EqualityComparers.DefaultEqualityComparer<FeatureClass>.Instance,
                    ContainerManipulators.CollectingListManipulator<Topology>.Instance);

            // Builds a map from each feature class to all topologies of the intermediate document
            // that contain it. A class in two topologies maps to both.
            foreach (Topology topology in dataObject.IntermediateDocumentConnection.Topologies)
            {
                foreach (FeatureClass featureClass in topology.FeatureClasses)
                {
                    featureClassTopologies.PutValue(featureClass, topology);
                }
            }

            try
            {
                string filter = null;

                foreach (Relation childFeatureClassRelation in childFeatureClasses)
                {
                    status.Status = string.Format(Properties.Resources.ProgressEmptyFeatureClass, childFeatureClassRelation.ChildFeatureClass.Caption);
                    // Selects the rows whose link column equals the import project FID. With a
                    // link column COL and FID 42, the filter is "COL=42".
                    filter = string.Format("{0}={1}",
                        childFeatureClassRelation.ChildColumnName,
                        dataObject.ImportProject.FID);

                    long[] fids = childFeatureClassRelation.ChildFeatureClass.GetFeatureIDs(filter);

                    // Topologies are touched only when the class actually has features of this
                    // project. An empty class just advances the progress.
                    if (fids.Length > 0)
                    {
                        ICollection<Topology> topologies;

                        if (featureClassTopologies.TryGetValue(childFeatureClassRelation.ChildFeatureClass, out topologies))
                        {
                            foreach (Topology topology in topologies)
                            {
                                // Uninitialized topologies are skipped; an initialized one is
                                // cleared before the features it may reference are deleted.
                                if (topology.Initialized)
                                {
                                    ClearTopology(topology);
                                }
                            }
                        }

                        childFeatureClassRelation.ChildFeatureClass.DeleteFeatures(fids);
                    }

                    status.Value++;
                }

                return TaskResult.Succeeded;
            }
            catch (System.Exception e)
            {
                AddLogMessage(e);
                return TaskResult.Failed;
            }
        }

        /// <summary>
        /// Clears an area or logical topology through the matching Maintainance class, which is
        /// disposed when done. Any other topology type throws NotImplementedException.
        /// </summary>
        private void ClearTopology(Topology topology)
        {
            AddLogMessage(string.Format(Properties.Resources.ClearingTopology, topology.Name), LogMessageType.Details);

            switch (topology.Type)
            {
                case Autodesk.Map.IM.Data.TopologyType.Area:
                    using (Autodesk.Map.IM.AreaTopology.Maintainance clearer = new Autodesk.Map.IM.AreaTopology.Maintainance(topology.Connection))
                    {
                        Autodesk.Map.IM.Data.Doc.Topologies.AreaTopology areaTopology = (Autodesk.Map.IM.Data.Doc.Topologies.AreaTopology)topology;
                        clearer.ClearTopology(areaTopology, null);
                    }
                    break;
                case Autodesk.Map.IM.Data.TopologyType.Logical:
                    using (Autodesk.Map.IM.LogicalTopology.Maintainance clearer = new Autodesk.Map.IM.LogicalTopology.Maintainance(topology.Connection))
                    {
                        Autodesk.Map.IM.Data.Doc.Topologies.LogicalTopology logicalTopology = (Autodesk.Map.IM.Data.Doc.Topologies.LogicalTopology)topology;
                        clearer.ClearTopology(logicalTopology, null);
                    }
                    break;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Registers the import weight whenever the import into the intermediate document is
        /// enabled.
        /// </summary>
        private void AddTaskForImportIntoIntermediateDocument(
            InterlisDataImportDataObject dataObject,
            StatusDisplaySequence statusDisplaySequence)
        {
            if (dataObject.PerformImportIntoIntermediateDocument)
            {
                statusDisplaySequence.AddTask(importIntoIntermediateWeight);
            }
        }

        /// <summary>
        /// Parses the ITF file through the import chain, which writes features into the
        /// intermediate document. The result handling matches PerformValidation. In addition,
        /// database, parsing and direct-loading exceptions are logged and give Failed, and any
        /// other exception is also shown in a message box.
        /// </summary>
        private TaskResult PerformImportIntoIntermediateDocument(StatusDisplaySequence status, InterlisDataImportDataObject dataObject)
        {
            if (!dataObject.PerformImportIntoIntermediateDocument)
            {
                return TaskResult.Succeeded;
            }

            status.NextTask();

            status.Minimum = 0;
            status.Maximum = DetermineNbrOfTables(dataObject);
            status.Value = 0;
            status.Status = Properties.Resources.ProgressImporting;

            this.errorOccurred = false;
            this.warningOccurred = false;

            AddLogMessage(Properties.Resources.ProgressImporting, LogMessageType.Info);

            try
            {
                // The chain must exist before parsing, because the parser's event handlers forward
                // records and table ends to it.
                this.recordHandler = BuildImportProcessingChain(dataObject);

                ITFParser parser = CreateItfParser(dataObject, false);
                parser.parseTransferDescription();
                if (parser.parseDaten())
                {
                    return TaskResult.Cancelled;
                }

                status.Status = Properties.Resources.WaitForCompletionMessage;
                FileProfiler.WriteWaitForCompletionStart();
                // Waits for the chain to finish its pending work before the flags decide the
                // result.
                this.recordHandler.WaitForCompletion();
                FileProfiler.WriteWaitForCompletionEnd();

                if (this.errorOccurred)
                {
                    return TaskResult.Failed;
                }

                status.Value = status.Maximum;

                return this.warningOccurred ? TaskResult.Warning : TaskResult.Succeeded;
            }
            catch (System.Exception e)
            {
                if (e is BackgroundThreadException)
                {
                    e = e.InnerException;
                }

                // Expected failure types are only logged. The unexpected ones further down are
                // logged and also shown in full in a MessageBox.
                if (IndustryModelException.IsDatabaseOperationException(e) ||
                    e is ParsingException ||
                    e is DirectLoadingFailedException)
                {
                    AddLogMessage(e);

                    return TaskResult.Failed;
                }

                // A chain disposed by a confirmed cancel surfaces here as ObjectDisposedException
                // and is reported as Cancelled.
                if (e is ObjectDisposedException && status.IsCancelRequested())
                {
                    return TaskResult.Cancelled;
                }

                AddLogMessage(e);
                MessageBox.Show(e.ToString());
                return TaskResult.Failed;
            }
            finally
            {
                // Takes the chain with Exchange so that it is disposed only once, even if
                // StatusDisplay_ConfirmCancel runs at the same time.
                IDisposable disposable = Interlocked.Exchange(ref this.recordHandler, null);
                if (disposable != null)
                {
                    disposable.Dispose();
                }

                if (itfStream != null)
                {
                    itfStream.Dispose();
                }
            }
        }

        /// <summary>
        /// Registers a task for the label update using the intermediate import weight, under its
        /// own UpdateLabelsIntermediateDocument flag.
        /// </summary>
        private void AddTaskForUpdateLabelsIntermediateDocument(
            InterlisDataImportDataObject dataObject,
            StatusDisplaySequence statusDisplaySequence)
        {
            if (dataObject.UpdateLabelsIntermediateDocument)
            {
                statusDisplaySequence.AddTask(importIntoIntermediateWeight);
            }
        }

        /// <summary>
        /// Calls UpdateLabelTexts for every topic of the final Document's connection. Because it
        /// calls no NextTask, it sets the range of whatever task of the sequence is current. A
        /// failing topic is logged as an error, but the step continues with the next topic and the
        /// run's result becomes Warning.
        /// </summary>
        private TaskResult UpdateLabelsIntermediateDocument(StatusDisplaySequence status, InterlisDataImportDataObject dataObject)
        {
            if (!dataObject.UpdateLabelsIntermediateDocument)
            {
                return TaskResult.Succeeded;
            }

            status.Minimum = 0;
            status.Maximum = 100;
            status.Value = 0;

            status.Status = Properties.Resources.ProgressUpdateLabels;

            this.errorOccurred = false;
            this.warningOccurred = false;

            AddLogMessage(Properties.Resources.ProgressUpdateLabels, LogMessageType.Info);

            status.Status = Properties.Resources.ProgressUpdateLabels;

            // Both catch blocks do the same work, so any exception from a topic is logged together
            // with the topic caption and the loop continues.
            foreach (Topic topic in dataObject.Document.Connection.Topics)
            {
                try
                {
                    // PerformStep runs before the update, so progress also advances for a topic
                    // that then fails.
                    status.PerformStep();

                    topic.UpdateLabelTexts();
                }
                catch (Autodesk.Map.IM.Exception.DbException.DatabaseException e)
                {
                    AddLogMessage(
                        string.Format("{0} <{1}> - {2}",
                        "Topic",
                        topic.Caption,
                        Properties.Resources.ProgressUpdateLabels + " " + Properties.Resources.Failed),
                        LogMessageType.Error);

                    AddLogMessage(e.Message, LogMessageType.Error);

                    this.warningOccurred = true;
                }
                catch (System.Exception e)
                {
                    AddLogMessage(
                        string.Format("{0} <{1}> - {2}",
                        "Topic",
                        topic.Caption,
                        Properties.Resources.ProgressUpdateLabels + " " + Properties.Resources.Failed),
                        LogMessageType.Error);

                    AddLogMessage(e.Message, LogMessageType.Error);

                    this.warningOccurred = true;
                }
            }

            // Sets the progress to full after the loop, whatever the number of topics.
            status.Value = 100;

            if (this.errorOccurred)
            {
                return TaskResult.Failed;
            }
            if (this.warningOccurred)
            {
                return TaskResult.Warning;
            }

            return TaskResult.Succeeded;
        }

        /// <summary>
        /// Registers the after-import batch weight under the same condition
        /// PerformBatchfileAfterImport checks.
        /// </summary>
        private void AddTaskForBatchfileAfterImport(
            InterlisDataImportDataObject dataObject,
            StatusDisplaySequence statusDisplaySequence)
        {
            if (dataObject.PerformImportIntoIntermediateDocument &&
                dataObject.RunBatchfileAfterImport)
            {
                statusDisplaySequence.AddTask(batchfileAfterImportWeight);
            }
        }

        /// <summary>
        /// Same one-unit progress handling as PerformBatchfileBeforeImport, applied to the
        /// after-import batch file.
        /// </summary>
        private TaskResult PerformBatchfileAfterImport(StatusDisplaySequence status, InterlisDataImportDataObject dataObject)
        {
            if (!dataObject.PerformImportIntoIntermediateDocument || !dataObject.RunBatchfileAfterImport)
            {
                return TaskResult.Succeeded;
            }

            status.NextTask();

            status.Minimum = 0;
            status.Maximum = 1;
            status.Value = 0;
            status.Status = Properties.Resources.ProgressExecuteBatchfileAfterImport;
            AddLogMessage(Properties.Resources.ProgressExecuteBatchfileAfterImport, LogMessageType.Info);

            TaskResult taskResult = ExecuteBatchFile(dataObject.BatchfileAfterImport);
            if (taskResult == TaskResult.Succeeded)
            {
                status.Value++;
            }

            return taskResult;
        }

        /// <summary>
        /// A single TB2TB task is registered; its weight depends on whether the final document
        /// already holds data.
        /// </summary>
        private void AddTaskForTB2TB(
            InterlisDataImportDataObject dataObject,
            StatusDisplaySequence statusDisplaySequence)
        {
            if (dataObject.PerformTB2TB)
            {
                if (dataObject.FinalDocumentContainsData)
                {
                    statusDisplaySequence.AddTask(tb2TbWeightApi);
                }
                else
                {
                    statusDisplaySequence.AddTask(tb2TbWeightDirect);
                }
            }
        }

        /// <summary>
        /// Migrates the intermediate data into the final document with the selected configuration.
        /// Into a final document with data, it inserts through an API feature handler in the chosen
        /// job. Into an empty one, it selects the job with key 1L and makes the job-enabled classes
        /// modifiable for the run. Cancel comes from the progress event, and a migration error
        /// event gives Warning.
        /// </summary>
        private TaskResult PerformTB2TB(StatusDisplaySequence status, InterlisDataImportDataObject dataObject)
        {
            if (!dataObject.PerformTB2TB)
            {
                return TaskResult.Succeeded;
            }

            status.NextTask();

            status.Minimum = 0;
            status.Maximum = 100;
            status.Value = 0;

            this.errorOccurred = false;
            this.warningOccurred = false;

            status.Status = Properties.Resources.ProgressTB2TB;
            AddLogMessage(Properties.Resources.ProgressTB2TB, LogMessageType.Info);

            MigrationManager mgr = new MigrationManager(dataObject.Document, dataObject.IntermediateDocumentConnection);

            // Each run uses a fresh randomly named folder under the system temp path for the
            // manager's temporary files.
            DirectoryInfo tempDirectory = new DirectoryInfo(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            if (!tempDirectory.Exists)
            {
                tempDirectory.Create();
            }
            mgr.TempDirectory = tempDirectory.FullName;
            // Progress, status text, list lines and error lines of the manager reach the page
            // through these handlers. mgr_Error sets warningOccurred, which turns a finished Run
            // into Warning.
            mgr.UpdateInfo += mgr_UpdateInfo;
            mgr.UpdateList += mgr_UpdateList;
            mgr.UpdateProgressBar += mgr_UpdateProgressBar;
            mgr.Error += mgr_Error;

            // Invariant culture keeps the FID's text independent of the user's regional settings.
            mgr.SetParameter("{IMPORT_ID}", dataObject.ImportProject.FID.ToString(CultureInfo.InvariantCulture));

            IFeatureHandler featureHandler = null;
            if (dataObject.FinalDocumentContainsData)
            {
                // With existing data the manager writes through this handler; the selected job is
                // applied first, when one was chosen.
                featureHandler = BulkInserter.Create(dataObject.Document.Connection, BulkInserter.InsertMethod.Api);

                if (dataObject.SelectedJob != null)
                {
                    dataObject.Document.Connection.Jobs.Selected = dataObject.SelectedJob;
                }

                mgr.SetFeatureHandler(featureHandler, dataObject.Document.Connection.FeatureClasses);
            }
            else
            {
                // The job is selected first, because MakeTargetDocumentModifiable passes
                // Jobs.Selected.ID to SetJob.
                dataObject.Document.Connection.Jobs.Selected = dataObject.Document.Connection.Jobs[1L];

                MakeTargetDocumentModifiable(dataObject);
            }

            // The manager's configuration item is looked up by the name of the configuration
            // chosen in the wizard.
            ConfigItem configItem = mgr.ConfigItems.GetItemByName(dataObject.SelectedTb2TbConfiguration.Name);

            bool throwException = false;
            try
            {
                // A true result from Run is treated as a cancel, which mgr_UpdateProgressBar
                // requests by setting e.Cancel.
                if (mgr.Run(configItem, false))
                {
                    return TaskResult.Cancelled;
                }

                return this.warningOccurred ? TaskResult.Warning : TaskResult.Succeeded;
            }
            catch (System.Exception e)
            {
                // Records that Run threw, so an exception during cleanup in the finally block
                // cannot replace the Failed result returned here.
                throwException = true;

                AddLogMessage(e);
                return TaskResult.Failed;
            }
            finally
            {
                // Cleanup exceptions propagate only when Run did not throw; after a failed Run
                // they are swallowed, and the Failed result stands.
                try
                {
                    if (featureHandler != null)
                    {
                        featureHandler.Dispose();
                    }

                    // Undoes the modifiable state only on the empty-document path, the only one
                    // that set it.
                    if (!dataObject.FinalDocumentContainsData)
                    {
                        UnMakeTargetDocumentModifiable(dataObject);
                    }
                }
                catch (System.Exception)
                {
                    if (!throwException)
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the selected job and marks every job-enabled feature class as modifiable in all
        /// states, through database procedure calls. The final connection's identifier is cast to
        /// the Oracle type, so any other provider throws InvalidCastException here.
        /// </summary>
        private void MakeTargetDocumentModifiable(InterlisDataImportDataObject dataObject)
        {
            // setup job
            Autodesk.Map.IM.Data.Provider.ConnectionIdentifier.Oracle identifier = (Autodesk.Map.IM.Data.Provider.ConnectionIdentifier.Oracle)dataObject.Document.Connection.Identifier;

            // Runs SetJob on the intermediate connection, qualified with the final document's user
            // name as schema, using the job ID selected just before in PerformTB2TB.
            using (Autodesk.Map.IM.Data.Provider.Command cmd = new Autodesk.Map.IM.Data.Provider.Command(
                string.Format("call {0}.job3.SetJob(:jobId)", identifier.UserName), dataObject.IntermediateDocumentConnection))
            {
                cmd.Parameters.Add(
                    new Autodesk.Map.IM.Data.Provider.DataParameter(
                        "jobId",
                        Autodesk.Map.IM.Data.Provider.DbDataType.Integer,
                        dataObject.Document.Connection.Jobs.Selected.ID,
                        System.Data.ParameterDirection.Input));

                cmd.ExecuteNonQuery();
            }

            // and make all feature classes modifiable
            foreach (FeatureClass featureClass in dataObject.Document.Connection.FeatureClasses)
            {
                // Each job-enabled class gets two calls: one on the intermediate connection,
                // qualified with the final document's user, and one on the final connection
                // without a schema prefix.
                if (featureClass.IsJobEnabled)
                {
                    TBConnection conn = dataObject.Document.Connection;
                    Autodesk.Map.IM.Data.Provider.ConnectionIdentifier.Oracle oracleConnIdentifier = (Autodesk.Map.IM.Data.Provider.ConnectionIdentifier.Oracle)conn.Identifier;
                    using (Autodesk.Map.IM.Data.Provider.Command cmd = new Autodesk.Map.IM.Data.Provider.Command(
                            string.Format("call {0}", oracleConnIdentifier.UserName + "." + "job3.SetModifiableInAllStates(:tableName)"),
                            dataObject.IntermediateDocumentConnection))
                    {
                        cmd.Parameters.Add(new Autodesk.Map.IM.Data.Provider.DataParameter("tableName", Autodesk.Map.IM.Data.Provider.DbDataType.VarChar, featureClass.Name, System.Data.ParameterDirection.Input));
                        cmd.ExecuteNonQuery();
                    }
                    // Formatting with string.Empty yields the unqualified "call
                    // job3.SetModifiableInAllStates(:tableName)".
                    using (Autodesk.Map.IM.Data.Provider.Command cmd = new Autodesk.Map.IM.Data.Provider.Command(
                            string.Format("call {0}job3.SetModifiableInAllStates(:tableName)", string.Empty),
                            conn))
                    {
                        cmd.Parameters.Add(new Autodesk.Map.IM.Data.Provider.DataParameter("tableName", Autodesk.Map.IM.Data.Provider.DbDataType.VarChar, featureClass.Name, System.Data.ParameterDirection.Input));
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// Reverses MakeTargetDocumentModifiable for every job-enabled class, with the same two
        /// calls per class and the same prefixes. The job setting is not reset.
        /// </summary>
        private void UnMakeTargetDocumentModifiable(InterlisDataImportDataObject dataObject)
        {
            foreach (FeatureClass featureClass in dataObject.Document.Connection.FeatureClasses)
            {
                if (featureClass.IsJobEnabled)
                {
                    TBConnection conn = dataObject.Document.Connection;
                    Autodesk.Map.IM.Data.Provider.ConnectionIdentifier.Oracle oracleConnIdentifier = (Autodesk.Map.IM.Data.Provider.ConnectionIdentifier.Oracle)conn.Identifier;
                    using (Autodesk.Map.IM.Data.Provider.Command cmd = new Autodesk.Map.IM.Data.Provider.Command(
                            string.Format("call {0}job3.UnsetModifiableInAllStates(:tableName)", oracleConnIdentifier.UserName + "."),
                            dataObject.IntermediateDocumentConnection))
                    {
                        cmd.Parameters.Add(new Autodesk.Map.IM.Data.Provider.DataParameter("TableName", Autodesk.Map.IM.Data.Provider.DbDataType.VarChar, featureClass.Name, System.Data.ParameterDirection.Input));
                        cmd.ExecuteNonQuery();
                    }
                    using (Autodesk.Map.IM.Data.Provider.Command cmd = new Autodesk.Map.IM.Data.Provider.Command(
                            string.Format("call {0}job3.UnsetModifiableInAllStates(:tableName)", string.Empty),
                            conn))
                    {
                        cmd.Parameters.Add(new Autodesk.Map.IM.Data.Provider.DataParameter("TableName", Autodesk.Map.IM.Data.Provider.DbDataType.VarChar, featureClass.Name, System.Data.ParameterDirection.Input));
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// Registers the topology weight only for a TB2TB run into an empty final document.
        /// </summary>
        private void AddTaskAfterImport(
            InterlisDataImportDataObject dataObject,
            StatusDisplaySequence statusDisplaySequence)
        {
            if (dataObject.PerformTB2TB && !dataObject.FinalDocumentContainsData)
            {
                statusDisplaySequence.AddTask(topologiesWeight);
            }
        }

        /// <summary>
        /// Runs after a successful TB2TB step. It either initializes every area topology of the
        /// final document, each as an equally weighted sub-task, or only lists their names. It
        /// always calls NextTask first, and any exception gives Failed.
        /// </summary>
        private TaskResult PerformTaskAfterImport(StatusDisplaySequence status, InterlisDataImportDataObject dataObject)
        {
            status.NextTask();
            status.Minimum = 0;
            status.Maximum = 100;
            status.Value = 0;

            try
            {
                List<AreaTopology> areaTopologies = new List<AreaTopology>();
                // Only area topologies are collected; logical topologies of the final document are
                // left alone.
                foreach (Autodesk.Map.IM.Data.Doc.Topologies.Topology topology in dataObject.Document.Connection.Topologies)
                {
                    if (topology.Type == TopologyType.Area)
                    {
                        areaTopologies.Add((AreaTopology)topology);
                    }
                }
                AddLogMessage(Environment.NewLine, LogMessageType.Details);
                AddLogMessage(Properties.Resources.Topologies, LogMessageType.Details);
                if (areaTopologies.Count > 0)
                {
                    if (dataObject.InitializeTopologies)
                    {
                        Autodesk.Map.IM.Data.Util.StatusDisplaySequence subStatus = new Autodesk.Map.IM.Data.Util.StatusDisplaySequence(status);
                        // With three area topologies, this creates three sub-tasks of weight 1
                        // each, which the loop advances one per topology.
                        subStatus.AddEqualWeighedTasks(areaTopologies.Count, 1);
                        foreach (AreaTopology areaTopology in areaTopologies)
                        {
                            this.AddLogMessage(string.Format(Properties.Resources.ProgressInitializingTopology, areaTopology.Name), LogMessageType.Info);
                            subStatus.NextTask();

                            // A new Maintainance object on the final connection is created for
                            // each topology.
                            Autodesk.Map.IM.AreaTopology.Maintainance maintainance = new Autodesk.Map.IM.AreaTopology.Maintainance(dataObject.Document.Connection);
                            maintainance.InitializeTopology(areaTopology, false, true, false, subStatus);
                        }
                    }
                    else
                    {
                        // When initialization is off, the topologies are only named in the log,
                        // followed by the notice that they stay uninitialized.
                        foreach (AreaTopology areaTopology in areaTopologies)
                        {
                            AddLogMessage(string.Format("<{0}>", areaTopology.Name), LogMessageType.Details);
                        }
                        this.AddLogMessage(Properties.Resources.Topologies_will_not_be_initialized, LogMessageType.Details);
                        AddLogMessage(Environment.NewLine, LogMessageType.Details);
                    }
                }
                else
                {
                    AddLogMessage(Properties.Resources.TopologiesNotFound, LogMessageType.Details);
                    AddLogMessage(Environment.NewLine, LogMessageType.Details);
                }
            }
            catch (System.Exception e)
            {
                // An exception while initializing one topology stops the loop, so later topologies
                // stay as they were.
                AddLogMessage(e);
                return TaskResult.Failed;
            }

            return TaskResult.Succeeded;
        }

        #endregion // public methods

        #region AutomaticWizardPage overrides

        /// <summary>
        /// Log file name and template come from resources; SetLogFilePlaceholders fills the
        /// template's placeholders at the end of each run.
        /// </summary>
        public override string LogFileName
        {
            get
            {
                return Properties.Resources.InterlisImportLogFileName;
            }
        }

        public override string LogFileTemplate
        {
            get
            {
                return Properties.Resources.InterlisDataImportLogTemplate;
            }
        }

        /// <summary>
        /// Fills every log template placeholder. Missing names or empty lists become "-" through
        /// CheckForNullOrEmpty.
        /// </summary>
        private void SetLogFilePlaceholders(InterlisDataImportDataObject dataObject, TaskResult taskResult, IDictionary<string, long> nbOfFeaturesBeforeImport, IDictionary<string, long> nbOfFeaturesAfterImport)
        {
            this.SetLogFilePlaceholderValue("IMPORT_NAME", CheckForNullOrEmpty(dataObject.ImportProjectName));
            this.SetLogFilePlaceholderValue("IMPORT_FILES", CheckForNullOrEmpty(dataObject.InterlisFile == null ? null : dataObject.InterlisFile.Name));
            this.SetLogFilePlaceholderValue("INTERMEDIATE_DOCUMENT_NAME", CheckForNullOrEmpty(dataObject.IntermediateDocument == null ? null : dataObject.IntermediateDocument.Name));
            this.SetLogFilePlaceholderValue("FINAL_DOCUMENT_NAME", CheckForNullOrEmpty(dataObject.Document == null ? null : dataObject.Document.Name));
            this.SetLogFilePlaceholderValue("JOB_NAME", CheckForNullOrEmpty(dataObject.SelectedJob == null ? null : dataObject.SelectedJob.Name));

            this.SetLogFilePlaceholderValue("IMPORT_RESULT", EnumLocalize.GetEnumDescription(taskResult));

            DateTime currenttime = DateTime.Now;
            // Elapsed time since base.StartTime, formatted with the general "G" TimeSpan format;
            // 65.25 seconds, for example, gives 0:00:01:05.2500000 with the current culture's
            // decimal separator.
            TimeSpan AutomaticTaskDuration = currenttime.Subtract(base.StartTime);
            this.SetLogFilePlaceholderValue("AUTOMATIC_TASK_DURATION", string.Format(CultureInfo.CurrentCulture, "{0:G}", AutomaticTaskDuration));

            string importedFeaturesByFeatureClass = string.Empty;
            StringBuilder importedFeaturesRes = new StringBuilder(string.Empty);
            bool isFirst = true;
            // Lists only classes whose count rose during this run. With 100 before and 130 after,
            // it adds "    30 <ClassName>". Lines are separated by newlines without a trailing
            // one. Every key in the before map is looked up in the after map; both maps are built
            // by CountFeaturesInIntDocument from the same child relations.
            foreach (KeyValuePair<string, long> entry in nbOfFeaturesBeforeImport)
            {
                long feat = nbOfFeaturesAfterImport[entry.Key] - entry.Value;
                if (feat > 0)
                {
                    if (isFirst)
                    {
                        isFirst = false;
                    }
                    else
                    {
                        importedFeaturesRes.Append(Environment.NewLine);
                    }

                    importedFeaturesRes.Append(string.Format("{0,6} <{1}>", feat.ToString(), entry.Key));
                }
            }

            importedFeaturesByFeatureClass = importedFeaturesRes.ToString();
            this.SetLogFilePlaceholderValue("IMPORTED_FEATURES_BY_FEATURECLASS", CheckForNullOrEmpty(importedFeaturesByFeatureClass));

            string importDetails = string.Empty;
            StringBuilder importDetailsRes = new StringBuilder(string.Empty);
            isFirst = true;
            // "this." is required, because the local string declared above has the same name as
            // the field.
            foreach (string detail in this.importDetails)
            {
                if (isFirst)
                {
                    isFirst = false;
                }
                else
                {
                    importDetailsRes.Append(Environment.NewLine);
                }

                importDetailsRes.Append(detail);
            }

            importDetails = importDetailsRes.ToString();
            this.SetLogFilePlaceholderValue("IMPORT_DETAILS", CheckForNullOrEmpty(importDetails));

            string importWarnings = string.Empty;
            StringBuilder importWarningsRes = new StringBuilder(string.Empty);
            isFirst = true;
            foreach (string warning in this.importWarnings)
            {
                if (isFirst)
                {
                    isFirst = false;
                }
                else
                {
                    importWarningsRes.Append(Environment.NewLine);
                }

                importWarningsRes.Append(warning);
            }

            importWarnings = importWarningsRes.ToString();
            this.SetLogFilePlaceholderValue("IMPORT_WARNINGS", CheckForNullOrEmpty(importWarnings));

            string importErrors = string.Empty;
            StringBuilder importErrorsRes = new StringBuilder(string.Empty);
            isFirst = true;
            foreach (string error in this.importErrors)
            {
                if (isFirst)
                {
                    isFirst = false;
                }
                else
                {
                    importErrorsRes.Append(Environment.NewLine);
                }

                importErrorsRes.Append(error);
            }

            importErrors = importErrorsRes.ToString();
            this.SetLogFilePlaceholderValue("IMPORT_ERRORS", CheckForNullOrEmpty(importErrors));
        }

        /// <summary>
        /// Returns the value, or "-" when it is null or empty, so that no placeholder is left
        /// blank.
        /// </summary>
        private static string CheckForNullOrEmpty(string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                return value;
            }

            return "-";
        }

        /// <summary>
        /// For each child relation of the import project's feature class, counts the features
        /// linked to this project, keyed by the child class name. The filter is built like the one
        /// in PerformEmptyProjectBeforeImport.
        /// </summary>
        private IDictionary<string, long> CountFeaturesInIntDocument(InterlisDataImportDataObject dataObject)
        {
            IDictionary<string, long> nbOfFeaturesByFeatureClass = new HashMap<string, long>(); // feature class, nb of features
            foreach (Relation relation in dataObject.ImportProject.FeatureClass.ChildRelations)
            {
                string filter = string.Format("{0}={1}",
                    relation.ChildColumnName,
                    dataObject.ImportProject.FID);

                nbOfFeaturesByFeatureClass.Add(relation.ChildFeatureClass.Name, relation.ChildFeatureClass.GetFeatureCount(filter));
            }
            return nbOfFeaturesByFeatureClass;
        }

        /// <summary>
        /// Clears the three local lists together with the base log, so each run starts with empty
        /// messages.
        /// </summary>
        protected void ClearLogMessages()
        {
            this.importDetails.Clear();
            this.importWarnings.Clear();
            this.importErrors.Clear();
            base.ClearLogMessages();
        }

        /// <summary>
        /// Routes a message into the matching local list and a log4net logger named after the
        /// page's runtime type, then usually forwards it to the base log. Errors, info and details
        /// are never limited. Warnings are capped twice: once for the local list and once for the
        /// base log.
        /// </summary>
        protected void AddLogMessage(string text, LogMessageType type)
        {
            log4net.ILog logger = log4net.LogManager.GetLogger(this.GetType());

            switch (type)
            {
                case LogMessageType.Error:
                    this.importErrors.Add(text);
                    logger.Error(text);
                    break;
                case LogMessageType.Info:
                    this.importDetails.Add(text);
                    logger.Info(text);
                    break;
                case LogMessageType.Details:
                    this.importDetails.Add(text);
                    logger.Debug(text);
                    break;
                case LogMessageType.Warning:
                    // With 10000 warnings stored, the next call stores the notice text as entry
                    // 10001; from then on the count exceeds 10000 and later warnings are neither
                    // stored nor logged.
                    if (this.importWarnings.Count == 10000)
                    {
                        text = "Too  many warnings. New warnings will be skipped.";
                    }

                    if (this.importWarnings.Count <= 10000)
                    {
                        this.importWarnings.Add(text);
                        logger.Debug(text);
                    }

                    break;
            }

            // The base log gets fewer warnings. The call that brings the list to 200 forwards the
            // notice instead of its own text, and every call after that returns here. The base log
            // thus shows 199 warnings and the notice.
            if (type == LogMessageType.Warning)
            {
                if (this.importWarnings.Count == 200)
                {
                    text = "Too  many warnings. New warnings will be skipped.";
                }
                else if (this.importWarnings.Count > 200)
                {
                    return;
                }
            }

            base.AddLogMessage(text, type);
        }

        /// <summary>
        /// Writes the full exception, stack included, to log4net. Only the message of the innermost
        /// wrapped exception goes to the error list and the base log.
        /// </summary>
        protected void AddLogMessage(System.Exception ex)
        {
            log4net.ILog logger = log4net.LogManager.GetLogger(this.GetType());
            logger.Error(ex.Message, ex);

            System.Exception exception = ex;
            // Peels off nested BackgroundThreadException wrappers. A wrapper around a wrapper
            // around an IOException, for example, yields the IOException's message.
            while (exception is BackgroundThreadException && exception.InnerException != null)
            {
                exception = exception.InnerException;
            }

            this.importErrors.Add(exception.Message);
            base.AddLogMessage(exception.Message, LogMessageType.Error);
        }

        #endregion // AutomaticWizardPage overrides

        #region private methods
        /// <summary>
        /// Opens the ITF file and builds a parser that raises its events on this page. Callers must
        /// dispose itfStream, because the stream lives in the field and not in the parser's scope.
        /// </summary>
        private ITFParser CreateItfParser(InterlisDataImportDataObject dataObject, bool throwOnAttributeParsingError)
        {
            itfStream = new BufferedStream(dataObject.InterlisFile.OpenRead(), 4096);

            ICharStream charStream;

            // Without a chosen INTERLIS structure, the file is read through a plain
            // LazyCharStream; otherwise the structure's encoding supplies a translating character
            // stream.
            if (dataObject.InterlisStructure == null)
            {
                charStream = new LazyCharStream(itfStream);
            }
            else
            {
                charStream = dataObject.InterlisStructure.Encoding.GetTranslatingCharStreamForITF(itfStream);
            }

            ITFParser itfParser = new ITFParser(
                new LazyTokenStream(new ITFLexer(charStream), 1));

            itfParser.ILITransfer = dataObject.InterlisStructure;
            itfParser.RecordFound += itfParser_RecordFound;
            itfParser.TableFound += itfParser_TableFound;
            itfParser.TableFinished += itfParser_TableFinished;
            // The flag selects the attribute error handler: one records the failure as an error or
            // warning, the other also throws ParsingException for a skipped record. Both calls in
            // this file pass false.
            if (throwOnAttributeParsingError)
            {
                itfParser.AttributeParsingFailed += itfParser_AttributeParsingFailed_Throw;
            }
            else
            {
                itfParser.AttributeParsingFailed += itfParser_AttributeParsingFailed;
            }
            itfParser.LineSequenceParsingFailed += itfParser_LineSequenceParsingFailed;

            return itfParser;
        }

        /// <summary>
        /// Sums the table counts of all topics in the model; for example, topics with 5 and 3
        /// tables give 8. This number sets the progress range of validation and import.
        /// </summary>
        private int DetermineNbrOfTables(InterlisDataImportDataObject dataObject)
        {
            int nbrOfTables = 0;

            foreach (ILI.Topic topic in dataObject.InterlisStructure.Model.Topics)
            {
                nbrOfTables += topic.Tables.Count;
            }

            return nbrOfTables;
        }

        /// <summary>
        /// Returns true only when the user answers Yes in the cancel dialog.
        /// </summary>
        private bool ConfirmCancel()
        {
            if (TaskDialogs.GetTaskDialog(Properties.TaskDialogs.Data_CancelImport).Show() == DialogButton.Yes)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Lets the wizard close without asking, renames Cancel to Close and blocks going back.
        /// Called through the dispatcher by InterpretTaskResult.
        /// </summary>
        private void PrepareController_TaskFailed()
        {
            ((InterlisDataImportDataObject)DataContext).CanCloseSilently = true;

            this.Controller.RenameButton("CancelButton", Properties.Resources.ButtonClose);

            this.Controller.DisablePreviousNavigationLinks();
        }

        /// <summary>
        /// Same controller changes as PrepareController_TaskFailed, queued at the end of a run that
        /// did not fail.
        /// </summary>
        private void PrepareController_TaskSucceeded()
        {
            ((InterlisDataImportDataObject)DataContext).CanCloseSilently = true;

            this.Controller.RenameButton("CancelButton", Properties.Resources.ButtonClose);

            this.Controller.DisablePreviousNavigationLinks();
        }

        /// <summary>
        /// Builds the import chain from the inside out, since each handler wraps the next. Records
        /// pass through the filter, geometry resolution, table references and feature creation.
        /// Features then pass through order enforcement, area and length calculation and the import
        /// ID setter, optionally the index disabler, and finally direct-loading bulk insertion into
        /// the intermediate document.
        /// </summary>
        private IRecordHandler BuildImportProcessingChain(InterlisDataImportDataObject dataObject)
        {
            FidGetter fidGetter = FidGetter.Create(dataObject.IntermediateDocumentConnection);
            fidGetter.AutoReserveAmount = 50;

            TidFidResolver tidFidResolver = new TidFidResolver();

            IFeatureHandler baseFeatureHandler = BulkInserter.Create(dataObject.IntermediateDocumentConnection, BulkInserter.InsertMethod.DirectLoading);
            baseFeatureHandler.ErrorOccurred += featureHandler_ErrorOccurred;
            baseFeatureHandler.WarningOccurred += featureHandler_WarningOccurred;

            IFeatureHandler featureHandler;
            // Guest users get the chain without the IndexDisabler, so the ImportIdSetter wraps the
            // bulk inserter directly.
            if (!dataObject.IntermediateDocumentConnection.IsGuestUser)
            {
                IndexDisabler indexDisabler = new IndexDisabler(baseFeatureHandler);
                indexDisabler.ErrorOccurred += featureHandler_ErrorOccurred;
                indexDisabler.WarningOccurred += featureHandler_WarningOccurred;

                featureHandler = new ImportIdSetter(dataObject.ImportProject.FID, indexDisabler);
            }
            else
            {
                // index disabler not used for guest user
                featureHandler = new ImportIdSetter(dataObject.ImportProject.FID, baseFeatureHandler);
            }

            // Every stage's events are subscribed separately; record stages report to the
            // recordHandler_ handlers and feature stages to the featureHandler_ handlers.
            featureHandler.ErrorOccurred += featureHandler_ErrorOccurred;
            featureHandler.WarningOccurred += featureHandler_WarningOccurred;

            // enforce order to make it possible to process the geometry stuff and the filling of the surface and perimeter

            AreaAndLengthCalculator areaAndLengthCalculator = new AreaAndLengthCalculator(dataObject.IntermediateDocumentConnection, featureHandler);
            areaAndLengthCalculator.ErrorOccurred += featureHandler_ErrorOccurred;
            areaAndLengthCalculator.WarningOccurred += featureHandler_WarningOccurred;


            FeatureOrderEnforcer featureHandlerOrderEnforcer = new FeatureOrderEnforcer(areaAndLengthCalculator);
            featureHandlerOrderEnforcer.ErrorOccurred += featureHandler_ErrorOccurred;
            featureHandlerOrderEnforcer.WarningOccurred += featureHandler_WarningOccurred;

            // feature creator
            FeatureCreator.FeatureCreator featureCreator = new FeatureCreator.FeatureCreator(dataObject.IntermediateDocumentConnection, dataObject.InterlisStructure, dataObject.Mapping, tidFidResolver, featureHandlerOrderEnforcer);
            featureCreator.ErrorOccurred += recordHandler_ErrorOccurred;
            featureCreator.WarningOccurred += recordHandler_WarningOccurred;

            TableReferenceResolver tableReferenceResolver = new TableReferenceResolver(fidGetter, tidFidResolver, featureCreator);
            tableReferenceResolver.ErrorOccurred += recordHandler_ErrorOccurred;
            tableReferenceResolver.WarningOccurred += recordHandler_WarningOccurred;

            // next, transform geometries
            GeometryResolver geometryResolver = new GeometryResolver(tableReferenceResolver);
            geometryResolver.ErrorOccurred += recordHandler_ErrorOccurred;
            geometryResolver.WarningOccurred += recordHandler_WarningOccurred;

            // first, check filters
            FilterRecordHandler filterRecordHandler = new FilterRecordHandler(dataObject.Filter, geometryResolver);
            filterRecordHandler.ErrorOccurred += recordHandler_ErrorOccurred;
            filterRecordHandler.WarningOccurred += recordHandler_WarningOccurred;

            return filterRecordHandler;
        }

        /// <summary>
        /// Builds the same record path as the import chain, but with a DummyFidGetter and a
        /// NullFeatureHandler at the end instead of the ID setter, index disabler and bulk
        /// inserter. A ThreadSwitchRecordHandler is placed in front as the handler the parser calls
        /// first.
        /// </summary>
        private IRecordHandler BuildValidationChain(InterlisDataImportDataObject dataObject)
        {
            DummyFidGetter fidGetter = new DummyFidGetter(true);
            fidGetter.AutoReserveAmount = 50;

            TidFidResolver tidFidResolver = new TidFidResolver();

            AreaAndLengthCalculator areaAndLengthCalculator = new AreaAndLengthCalculator(dataObject.IntermediateDocumentConnection, new NullFeatureHandler());
            areaAndLengthCalculator.ErrorOccurred += featureHandler_ErrorOccurred;
            areaAndLengthCalculator.WarningOccurred += featureHandler_WarningOccurred;

            FeatureOrderEnforcer featureHandlerOrderEnforcer = new FeatureOrderEnforcer(areaAndLengthCalculator);
            featureHandlerOrderEnforcer.ErrorOccurred += featureHandler_ErrorOccurred;
            featureHandlerOrderEnforcer.WarningOccurred += featureHandler_WarningOccurred;

            // feature creator
            FeatureCreator.FeatureCreator featureCreator = new FeatureCreator.FeatureCreator(dataObject.IntermediateDocumentConnection, dataObject.InterlisStructure, dataObject.Mapping, tidFidResolver, featureHandlerOrderEnforcer);
            featureCreator.ErrorOccurred += recordHandler_ErrorOccurred;
            featureCreator.WarningOccurred += recordHandler_WarningOccurred;

            TableReferenceResolver tableReferenceResolver = new TableReferenceResolver(fidGetter, tidFidResolver, featureCreator);
            tableReferenceResolver.ErrorOccurred += recordHandler_ErrorOccurred;
            tableReferenceResolver.WarningOccurred += recordHandler_WarningOccurred;

            // next, transform geometries
            GeometryResolver geometryResolver = new GeometryResolver(tableReferenceResolver);
            geometryResolver.ErrorOccurred += recordHandler_ErrorOccurred;
            geometryResolver.WarningOccurred += recordHandler_WarningOccurred;

            // first, check filters
            FilterRecordHandler filterRecordHandler = new FilterRecordHandler(dataObject.Filter, geometryResolver);
            filterRecordHandler.ErrorOccurred += recordHandler_ErrorOccurred;
            filterRecordHandler.WarningOccurred += recordHandler_WarningOccurred;

            // thread switch
            ThreadSwitchRecordHandler threadSwitchRecordHandler = new ThreadSwitchRecordHandler(filterRecordHandler);
            return threadSwitchRecordHandler;
        }
        #endregion

        #region event handling
        /// <summary>
        /// Mirrors the migration progress into the current task and, when a cancel has been
        /// requested, tells the manager to stop, which makes Run return true.
        /// </summary>
        private void mgr_UpdateProgressBar(object sender, ProgressBarInfoEventArgs e)
        {
            statusDisplaySequence.Maximum = e.max;
            statusDisplaySequence.Value = e.value;

            if (statusDisplaySequence.IsCancelRequested())
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Manager list lines go to the detail log, manager info lines to the status text, and
        /// manager errors become warnings that set warningOccurred.
        /// </summary>
        private void mgr_UpdateList(object sender, DisplayInfoEventArgs e)
        {
            AddLogMessage(e.Value, LogMessageType.Details);
        }

        private void mgr_UpdateInfo(object sender, DisplayInfoEventArgs e)
        {
            statusDisplaySequence.Status = e.Value;
        }

        private void mgr_Error(object sender, DisplayInfoEventArgs e)
        {
            this.warningOccurred = true;
            AddLogMessage(e.Value, LogMessageType.Warning);
        }

        /// <summary>
        /// Tells the chain that a table is complete before the profiler marks its end.
        /// </summary>
        private void itfParser_TableFinished(object sender, TableFinishedEventArgs e)
        {
            this.recordHandler.TableFinished(e.Table);
            FileProfiler.WriteTableEnd(e.Table.Name);
        }

        /// <summary>
        /// Progress is updated directly when the parser runs on the dispatcher thread, and
        /// otherwise queued to that thread.
        /// </summary>
        private void itfParser_TableFound(object sender, TableFoundEventArgs e)
        {
            FileProfiler.WriteTableStart(e.Table.TableName);
            if (this.Dispatcher.Thread == Thread.CurrentThread)
            {
                this.NotifyTableParsingForeground(e.Table);
            }
            else
            {
                this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new GenericDelegate(
                    () =>
                    {
                        this.NotifyTableParsingForeground(e.Table);
                        return;
                    }));
            }
        }

        /// <summary>
        /// Caps the progress at Maximum, so a file with more tables than the model counts does not
        /// overrun the bar.
        /// </summary>
        private void NotifyTableParsingForeground(ITF.Table table)
        {
            if (statusDisplaySequence.Value < statusDisplaySequence.Maximum)
            {
                statusDisplaySequence.Value++;
            }
            statusDisplaySequence.Status = string.Format(Properties.Resources.ProgressParsingTable, table.TableName);
        }

        /// <summary>
        /// Checks for cancel before every record; once a cancel has been requested, no further
        /// record reaches the chain and the parser is told to stop.
        /// </summary>
        private void itfParser_RecordFound(object sender, RecordFoundEventArgs e)
        {
            FileProfiler.WriteTableRecordStart(e.Record.Table.Name);
            if (statusDisplaySequence.CancelRequested)
            {
                e.Cancel = true;
            }
            else
            {
                recordHandler.HandleRecord(e.Record);
            }
            FileProfiler.WriteTableRecordEnd(e.Record.Table.Name);
        }

        /// <summary>
        /// A skipped record is logged as an error and makes the step fail; a recovered attribute is
        /// logged as a warning only.
        /// </summary>
        private void itfParser_AttributeParsingFailed(object sender, AttributeParsingFailedEventArgs e)
        {
            string message = string.Format(Properties.Resources.LineColumnMessage, e.Line, e.Column, e.Message);
            AddLogMessage(message, e.RecordSkipped ? LogMessageType.Error : LogMessageType.Warning);

            if (e.RecordSkipped)
            {
                this.errorOccurred = true;
            }
            else
            {
                this.warningOccurred = true;
            }
        }

        /// <summary>
        /// Logs like itfParser_AttributeParsingFailed but sets no flag. A skipped record throws
        /// ParsingException with its line and column, which the import step's catch reports as
        /// Failed.
        /// </summary>
        private void itfParser_AttributeParsingFailed_Throw(object sender, AttributeParsingFailedEventArgs e)
        {
            string message = string.Format(Properties.Resources.LineColumnMessage, e.Line, e.Column, e.Message);
            AddLogMessage(message, e.RecordSkipped ? LogMessageType.Error : LogMessageType.Warning);

            if (e.RecordSkipped)
            {
                throw new ParsingException(e.Message) { Column = e.Column, Line = e.Line };
            }
        }

        /// <summary>
        /// Invalid line sequences are only warnings, so they can make a step return Warning but not
        /// Failed.
        /// </summary>
        private void itfParser_LineSequenceParsingFailed(object sender, LineSequenceParsingFailedEventArgs e)
        {
            string message = string.Format(Properties.Resources.InvalidLineSequenceOccurred, e.Line, e.Column);
            AddLogMessage(message, LogMessageType.Warning);

            this.warningOccurred = true;
        }

        /// <summary>
        /// Logs the record's TID and table with the message, marks the step failed, and sets
        /// Handled so the raising stage knows the page has dealt with it.
        /// </summary>
        private void recordHandler_ErrorOccurred(object sender, RecordErrorEventArgs e)
        {
            string message = string.Format(Properties.Resources.ErrorWhileProcessingRecord, e.Record.TID, e.Record.Table.Name, e.Message);
            AddLogMessage(message, LogMessageType.Error);

            this.errorOccurred = true;
            e.Handled = true;
        }

        private void recordHandler_WarningOccurred(object sender, RecordWarningEventArgs e)
        {
            string message = string.Format(Properties.Resources.WarningWhileProcessingRecord, e.Record.TID, e.Record.Table.Name, e.Message);
            AddLogMessage(message, LogMessageType.Warning);

            this.warningOccurred = true;
            e.Handled = true;
        }

        /// <summary>
        /// Without an exception, the message names the feature's FID and class caption when a
        /// feature is given; otherwise the exception is logged through the exception overload.
        /// Either way the step fails.
        /// </summary>
        private void featureHandler_ErrorOccurred(object sender, FeatureErrorEventArgs e)
        {
            if (e.Exception == null)
            {
                // array element went wrong, refid went wrong, ...
                string message = e.Feature == null ?
                    e.Message :
                    string.Format(Properties.Resources.ErrorWhileProcessingFeature, e.Feature.FID, e.Feature.FeatureClass.Caption, e.Message);

                AddLogMessage(message, LogMessageType.Error);
            }
            else
            {
                AddLogMessage(e.Exception);
            }

            this.errorOccurred = true;
            e.Handled = true;
        }

        /// <summary>
        /// Formats like featureHandler_ErrorOccurred and marks the step's result as Warning.
        /// </summary>
        private void featureHandler_WarningOccurred(object sender, FeatureWarningEventArgs e)
        {
            string message = e.Feature == null ?
                e.Message :
                string.Format(Properties.Resources.WarningWhileProcessingFeature, e.Feature.FID, e.Feature.FeatureClass.Caption, e.Message);

            AddLogMessage(message, LogMessageType.Warning);

            this.warningOccurred = true;
            e.Handled = true;
        }
        #endregion

        /// <summary>
        /// Handles a cancel request from the status display; a confirmed cancel also disposes the
        /// running handler chain.
        /// </summary>
        private void StatusDisplay_ConfirmCancel(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The dialog result Yes is treated as confirmation; any other result leaves the task
            // running.
            e.Cancel = ConfirmCancel();

            if (e.Cancel)
            {
                // The chain is disposed later on the dispatcher. Exchange ensures that only one of
                // this code and the step's finally block disposes it. A parse still running then
                // hits an ObjectDisposedException, which the validation and import steps report as
                // Cancelled.
                this.Dispatcher.BeginInvoke(new GenericDelegate(() =>
                {
                    IDisposable disposable = Interlocked.Exchange(ref this.recordHandler, null);
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }));
            }
        }
    }
}
