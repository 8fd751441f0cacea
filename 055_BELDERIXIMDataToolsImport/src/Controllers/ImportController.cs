/*
 * Runs an ordered list of import steps from a source connection to a target connection, all
 * sharing one ImportData object that carries both connections, the logger, the progress data and
 * an abort flag. In check-only mode just the three check steps are queued. Otherwise the checks
 * are followed by UFID cleanup, trigger suspension, the writes inside a transaction, and then
 * trigger resume and UFID reset. After any abortion, only steps marked Mandatory are still
 * considered.
 */
using Autodesk.Map.IM.Data;
using System.Collections.Generic;
using System.Threading.Tasks;
using BELDERIX.IM.API.ProgressBar;
using BELDERIX.IM.Data.Tools.Import.ImportSteps;
using BELDERIX.IM.Data.Tools.Import.Data;
using BELDERIX.IM.Data.Tools.Import.Properties;
using BELDERIX.IM.Data.Tools.Core.Logging;

namespace BELDERIX.IM.Data.Tools.Import.Controllers
{
    class ImportController
    {
        List<IImportStep> importSteps;

        TBConnection sourceConnection;
        TBConnection targeConnection;

        public ImportController(TBConnection sourceConnection, TBConnection targeConnection, bool checkOnly = false)
        {
            this.sourceConnection = sourceConnection;
            this.targeConnection = targeConnection;

            // Check only
            if (checkOnly)
            {
                // Returning here keeps the write steps out of the list, so a check-only run never
                // touches the target data.
                this.importSteps = new List<IImportStep>
                {
                    new StepPreconditionsCheck(),
                    new StepIndustryModelSchemesCheck(),
                    new StepRelationsCheck(),
                };
                return;
            }

            // Import
            this.importSteps = new List<IImportStep>
            {
                new StepPreconditionsCheck(),
                new StepIndustryModelSchemesCheck(),
                new StepRelationsCheck(),

                new StepUFIDCleanup(),

                new StepTriggersSuspend(),

                new StepTransactionStart(),

                new StepDomainsWrite(),
                new StepFeaturesWrite(),
                new StepRelationsUpdate(),

                new StepTransactionEnd(),
                
                new StepTriggersResume(),
                new StepUFIDReset(),
            };
        }

        internal async Task<ResultStatus> Run(Logger logger, IProgressData progressData)
        {
            var importData = new ImportData(this.sourceConnection, this.targeConnection)
            {
                Logger = logger,
                ProgressData = progressData,
            };

            progressData.ResetCounters();
            progressData.Maximum = 99;

            // Run the steps
            foreach (var importStep in this.importSteps)
            {
                try
                {
                    // Once a step has aborted or thrown, non-mandatory steps are skipped, and
                    // mandatory ones must still pass their own Condition.
                    if (importData.Aborted && !importStep.Mandatory)
                        continue;

                    if (!importStep.Condition(importData))
                        continue;

                    logger.WriteInfoHeader(string.Format(Resources.LogStepStart, importStep.Name));
                    logger.WriteTime();
                    progressData.TaskName = importStep.Name;
                    
                    // An Abortion result skips the completion log and sets the flag, but the loop
                    // goes on so later mandatory steps can still run.
                    if (await importStep.RunAsync(importData) == ResultStatus.Abortion)
                    {
                        logger.WriteError(Resources.LogAbortion);
                        importData.Aborted = true;
                        continue;
                    }
                    
                    logger.WriteInfoHeader(string.Format(Resources.LogStepCompleted, importStep.Name));
                    logger.WriteLine(string.Empty);
                }
                catch (System.Exception exception)
                {
                    // A thrown exception is handled like an abortion: the message goes to the
                    // error log and the full stack trace only to the debug log.
                    logger.WriteError(exception.Message);
                    logger.WriteDebug(exception.ToString());

                    logger.WriteError(Resources.LogAbortion);
                    logger.WriteLine(string.Empty);

                    importData.Aborted = true;
                }
            }

            return this.GetResult(importData);
        }

        /// <summary>
        /// Precedence is abortion, then errors, then warnings; for example, a run that logged one
        /// error and two warnings returns Error, and an aborted run returns Abortion whatever was
        /// logged.
        /// </summary>
        private ResultStatus GetResult(ImportData importData)
        {
            if (importData.Aborted)
                return ResultStatus.Abortion;

            if (importData.Logger.HasErrors())
                return ResultStatus.Error;

            if (importData.Logger.HasWarnings())
                return ResultStatus.Warning;

            return ResultStatus.Success;
        }
    }
}
