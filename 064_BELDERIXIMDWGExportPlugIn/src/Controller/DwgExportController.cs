/*
 * Runs a DWG export that the user starts from a modal start window, and shows its result in a
 * message box. When the user confirms, the export runs on the calling thread while a progress
 * dialog runs its own modal loop on a separate STA thread. The dialog and its progress data are
 * fields that the progress thread creates and the export thread uses. They must exist before any
 * progress is reported, and closing the dialog through its dispatcher clears the field so a later
 * export builds a new dialog.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.API.ProgressBar;
using BELDERIX.IM.DWG.Export.PlugIn.Helper;
using BELDERIX.IM.DWG.Export.PlugIn.Logging;
using BELDERIX.IM.DWG.Export.PlugIn.Properties;
using BELDERIX.IM.DWG.Export.PlugIn.UI;
using BELDERIX.IM.DWG.Export.PlugIn.ViewModel;
using p_ = BELDERIX.IM.DWG.Export.PlugIn.Properties.Resources;
using s_ = System.Windows;
using System.Threading.Tasks;
using System.Threading;

namespace BELDERIX.IM.DWG.Export.PlugIn.Controller
{
    internal class DwgExportController
    {
        /// <summary>
        /// Both fields are assigned on the progress thread by InitAndShowProgress and are then read
        /// on the caller's thread.
        /// </summary>
        private ProgressBarDialog progressBarDialog;
        private ProgressDataWpf progressDataWpf;

        private TBConnection connection;
        private Document document;
        public DwgExportController(TBConnection connection, Document document)
        {
            this.connection = connection;
            this.document = document;
        }

        /// <summary>
        /// Entry point: after the modal start window closes, the model's RunExport flag decides
        /// between running the export and showing a cancel warning.
        /// </summary>
        internal void RunExport()
        {
            var startExportModel = new StartExportModel(connection);

            var startExportWindow = new StartExportWindow(startExportModel)
            {
                ShowInTaskbar = false,
                Topmost = true,
            };

            // ShowDialog blocks until the window closes, so the flag is read only after the user
            // has finished with it.
            startExportWindow.ShowDialog();

            if (startExportModel.RunExport)
            {
                RunExport(startExportModel);
            }
            else
            {
                s_.MessageBox.Show(p_.ExportDocumentPlugInCanceled,
                    p_.ExportDocumentPlugInCanceledTitle,
                    s_.MessageBoxButton.OK,
                    s_.MessageBoxImage.Warning);
            }
        }

        private void RunExport(StartExportModel startExportModel)
        {
            var message = string.Empty;
            var image = s_.MessageBoxImage.Information;

            // The logger stays open until the result message is chosen, because logger.Path is
            // formatted into the text; the message box itself is shown only after the logger is
            // disposed.
            using (var logger = new Logger(document))
            {
                // Must come before the try block, because both try and finally dereference
                // progressDataWpf, which exists only once the progress thread has signalled.
                InitAndShowProgressInNewThread();

                try
                {
                    progressDataWpf.ProgressBarDialogTitle = p_.ExportDocumentPlugInCreatingDwg;
                    progressDataWpf.StartTimer();

                    var exportDataHelper = new ExportDataHelper(connection, logger);
                    exportDataHelper.IncludeObjectData = startExportModel.WriteWithObjectData;
                    exportDataHelper.ProgressData = progressDataWpf;

                    var objectCreator = new DwgObjectCreator(connection);
                    // The drawing is prepared before objects are converted, and both steps share
                    // one helper carrying the logger, the progress data and the object-data flag.
                    objectCreator.PrepairDrawing(exportDataHelper);
                    objectCreator.ConvertObjects(startExportModel.RuleController, exportDataHelper);
                }
                finally
                {
                    // Runs even if conversion throws, so the timer stops and the progress thread's
                    // modal loop ends; the exception still propagates and no result message is
                    // shown.
                    progressDataWpf.StopTimer();

                    CloseProgressInOtherThread();
                }

                // The combined case must be tested first; testing HasErrors alone first would
                // never reach the errors-and-warnings message.
                if (logger.HasErrors() && logger.HasWarnings())
                {
                    message = string.Format(p_.ExportDocumentPlugInErrorsAndWarnings, logger.Path);
                    image = s_.MessageBoxImage.Error;
                }
                else if (logger.HasErrors())
                {
                    message = string.Format(p_.ExportDocumentPlugInErrors, logger.Path);
                    image = s_.MessageBoxImage.Error;
                }
                else if (logger.HasWarnings())
                {
                    message = string.Format(p_.ExportDocumentPlugInWarnings, logger.Path);
                    image = s_.MessageBoxImage.Warning;
                }
                else
                {
                    message = p_.ExportDocumentPlugInSuccess;
                }
            }

            s_.MessageBox.Show(message, p_.ExportDocumentPlugInEndTitle, s_.MessageBoxButton.OK, image);
        }

        /// <summary>
        /// The caller blocks on the TaskCompletionSource until the new thread has assigned
        /// progressBarDialog and progressDataWpf, so both can be used once this returns.
        /// </summary>
        private void InitAndShowProgressInNewThread()
        {
            if (progressBarDialog == null)
            {
                var createWindowCompleted = new TaskCompletionSource<object>();

                Thread progressWindowThread = new Thread(
                    new ThreadStart(() => InitAndShowProgress(createWindowCompleted, 100)));

                // WPF windows need a single-threaded apartment thread.
                progressWindowThread.SetApartmentState(ApartmentState.STA);
                progressWindowThread.Start();
                createWindowCompleted.Task.Wait();
            }
        }

        /// <summary>
        /// Signals completion before ShowDialog, because ShowDialog blocks this thread until the
        /// dialog closes, and a later signal would leave the waiting caller stuck; the maximum
        /// passed in is 100.
        /// </summary>
        private void InitAndShowProgress(TaskCompletionSource<object> createWindowCompleted, int progressBarMaximum)
        {
            progressBarDialog = new ProgressBarDialog();
            progressDataWpf = new ProgressDataWpf(progressBarDialog.Dispatcher, progressBarMaximum);
            progressBarDialog.StatusDisplay = progressDataWpf;
            createWindowCompleted.TrySetResult(null);
            progressBarDialog.ShowDialog();
        }

        private void CloseProgressInOtherThread()
        {
            // Close has to run on the dialog's own thread, so it is marshalled there with Invoke;
            // closing ends ShowDialog and lets the progress thread finish.
            progressBarDialog.Dispatcher.Invoke(() => progressBarDialog.Close());
            progressBarDialog = null;
        }
    }
}
