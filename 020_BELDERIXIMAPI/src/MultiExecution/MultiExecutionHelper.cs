/*
 * Runs a caller-supplied function over features chosen from an Autodesk dialog's records. After
 * checking the active document and record count, it either asks through MultiExecutionDialog
 * whether to take all records in the filter or only the current one, or takes the current record
 * directly. Each id is resolved in the feature class named by the settings and handed with the
 * shared MultiExecutionHandler and the settings to ExecutionFunc. The handler collects errors and
 * drives the progress bar, and its Finish runs once the loop ends.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Exception.DbException;
using Autodesk.Map.IM.Forms;
using log4net;
using System.Windows.Forms;



namespace BELDERIX.IM.API.MultiExecution
{

    public sealed class MultiExecutionHelper
    {
        /// <summary>
        /// The settings constructor rejects a null dialog or action and a blank batchEditTable;
        /// logging and message options keep their defaults on this path.
        /// </summary>
        public static void Execute(Dialog dialog, ILog logger, string dialogTitle, string progressBarText, string batchEditTable, string transactionGroup, Func<Feature, MultiExecutionHandler, MultiExecutionSettings, MultiExecutionResult> action)
        {
            ExecuteInternal(new MultiExecutionSettings(dialog, logger, dialogTitle, progressBarText, batchEditTable, transactionGroup, action));
        }

        public static void Execute(MultiExecutionSettings multiExecutionSettings)
        {
            ExecuteInternal(multiExecutionSettings);
        }

        private static void ExecuteInternal(MultiExecutionSettings multiExecutionSettings)
        {
            if (multiExecutionSettings == null)
            {
                throw new ArgumentNullException(nameof(multiExecutionSettings));
            }

            // The handler is disposed after UnloadDialog; the early returns below skip
            // UnloadDialog, so Finish is not called for them.
            using (MultiExecutionHandler multiExeHandler = CreateMultiExecutionHandler(multiExecutionSettings))
            {
                var autoDeskDialog = multiExecutionSettings.AutodeskDialog;
                var autoDeskApplication = autoDeskDialog.ApplicationObject;
                var activeDoc = autoDeskDialog.ApplicationObject.Documents.Active;

                // A missing active document is logged, shown through the application's message
                // box, and nothing is processed.
                if (IsInvalidActiveDoc(activeDoc))
                {
                    multiExecutionSettings.Logger.Error(Properties.Resources.norlavan00001msg);
                    autoDeskApplication.MessageBox(Properties.Resources.norlavan00001msg, multiExecutionSettings.GenModuleName);
                    return;
                }

                if (HasNoRecords(autoDeskDialog))
                {
                    return;
                }

                long[] featureIds;

                // With 12 records the dialog offers all 12 or the current one; with one record or
                // ExecuteCurrentRecordOnly set, only the current record runs and the handler's
                // messages are silenced.
                if (!multiExecutionSettings.ExecuteCurrentRecordOnly && HasMoreThanOneRecords(autoDeskDialog))
                {
                    var multiExacdialog = new MultiExecutionDialog(autoDeskDialog.Record.Count, multiExecutionSettings.DialogTitle ?? "### Dialogtitle missing ###");
                    if (multiExacdialog.ShowDialog() == DialogResult.OK)
                    {
                        if (multiExacdialog.AllInFilter)
                        {
                            featureIds = autoDeskDialog.Record.Fids;
                        }
                        else
                        {
                            featureIds = new long[] { autoDeskDialog.Record.Fid() };
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    multiExeHandler.SetNoMessage();
                    featureIds = new long[] { autoDeskDialog.Record.Fid() };
                }

                // FeatureClassName holds the batchEditTable argument; if no feature class of that
                // name exists on the active connection, the run ends without a message.
                var featureClass = activeDoc.Connection.FeatureClasses[multiExecutionSettings.FeatureClassName];

                if (featureClass == null)
                {
                    return;
                }

                bool isProgressbarRun = featureIds.Length > 1; //Progressbar Start - only on multiobject  
                int i = 0;

                // Example: choosing all 12 in the filter runs the bar with maximum 12, while a
                // single id runs no bar at all.
                if (isProgressbarRun)
                {
                    multiExeHandler.RunProgressBar(multiExecutionSettings.ProgressbarText ?? "### Progressbar text missing ###", featureIds.Length);
                }

                using (var editor = activeDoc.Map.InitiateDrawBurst())
                {
                    foreach (long featureId in featureIds)
                    {
                        try
                        {
                            // The counter is raised before the feature is processed, so the bar
                            // shows the 1-based position of the current feature: 1, 2, 3 for three
                            // ids.
                            i = UpdateProgressbar(isProgressbarRun, i, multiExeHandler);

                            Feature feature = featureClass.GetFeature(featureId);
                            // An id that no longer resolves to a feature is recorded with its id
                            // and the loop goes on.
                            if (feature == null)
                            {
                                multiExeHandler.AddError(featureId, Properties.Resources.MultiExeErrorMsgRecordNotFound);
                            }
                            else
                            {
                                // A null result would throw on the next line and be handled by the
                                // general catch below as a failure of this feature.
                                MultiExecutionResult multiExecutionResult = multiExecutionSettings.ExecutionFunc(feature, multiExeHandler, multiExecutionSettings);

                                if (multiExecutionResult.ExitLoop)
                                {
                                    break;
                                }
                            }
                        }
                        catch (Autodesk.Map.IM.Exception.DbException.RootJobIsReadOnlyException roex)
                        {
                            // A read-only job is recorded without a feature id and stops the loop
                            // for all remaining ids; these catches must stay ahead of the general
                            // Exception catch, since C# rejects a catch an earlier one already
                            // covers.
                            multiExeHandler.AddError(roex.Message);
                            break;
                        }
                        catch (Autodesk.Map.IM.Exception.DbException.JobIsReadOnlyException roex)
                        {
                            multiExeHandler.AddError(roex.Message);
                            break;
                        }
                        catch (Exception ex)
                        {
                            // Any other failure is logged at Info and Debug with its FID, recorded
                            // for that id, and the loop continues with the next id.
                            multiExecutionSettings.Logger.Info(Properties.Resources.norlavan00003msg + " (FID: " + featureId.ToString() + ")");
                            multiExecutionSettings.Logger.Debug(ex.Message + " (FID: " + featureId.ToString() + ")");
                            multiExeHandler.AddError(featureId, Properties.Resources.norlavan00003msg);
                        }
                    }
                }

                UnloadDialog(autoDeskApplication, autoDeskDialog, multiExeHandler, multiExecutionSettings.GenModuleName);
            }
        }

        private static MultiExecutionHandler CreateMultiExecutionHandler(MultiExecutionSettings multiExecutionSettings)
        {
            return new MultiExecutionHandler(multiExecutionSettings.ShowMessage, multiExecutionSettings.WriteLog)
            {
                LogFileName = multiExecutionSettings.LogFileName,
            };
        }

        private static bool IsInvalidActiveDoc(Document activeDoc)
        {
            return activeDoc == null;
        }

        private static bool HasMoreThanOneRecords(Dialog autodeskDialog)
        {
            return autodeskDialog.Record.Count > 1;
        }

        private static bool HasNoRecords(Dialog autodeskDialog)
        {
            return autodeskDialog.Record.Count < 1;
        }

        private static int UpdateProgressbar(bool isProgBarRun, int i, MultiExecutionHandler multiExeHandler)
        {
            if (isProgBarRun)
            {
                i++;
                multiExeHandler.SetProgressBarValue(i);
            }

            return i;
        }

        private static void UnloadDialog(Autodesk.Map.IM.Forms.Application autoDeskApplication, Dialog autodeskDialog, MultiExecutionHandler multiExeHandler, string genModuleName)
        {
            multiExeHandler.Finish(autoDeskApplication, genModuleName);
            autodeskDialog.Refresh();
            autodeskDialog.Activate();
        }
    }
}
