/*
 * Runs a VSA KEK 2020 XTF import as a fixed sequence of steps. Every step shares one ImportData
 * object that carries the logger, document, connection and progress data. Steps run in list order,
 * and each is awaited before the next starts. A step that returns Abortion or throws ends the run
 * at once with Abortion. Otherwise the overall result depends on whether the logger recorded
 * errors or warnings.
 */
using BELDERIX.API.Core.Logging;
using BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.ImportSteps;
using Autodesk.Map.IM.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BELDERIX.IM.API.ProgressBar;
using BELDERIX.IM.CH.Wastewater.Properties;
using Autodesk.Map.IM.Data.Util;

namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Controller
{
    /// <summary>
    /// Controller class for import xtf(interlis) Data from VSA (version 2020).
    /// </summary>
    internal class ImportController
    {
        /// <summary>
        /// The M.App document
        /// </summary>
        private Document document;

        /// <summary>
        /// List of steps for importing
        /// </summary>
        private List<IImportStep> importSteps = new List<IImportStep>
        {
            new ImportStepDmCheck(),
            new ImportStepXtfValidate(),
            new ImportStepXtfRead(),
            new ImportStepWriteFeatures()
        };

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="document">The M.App document</param>
        public ImportController(Document document)
        {
            // Kept so that each Run can pass the document and its connection to the steps.
            this.document = document;
        }

        /// <summary>
        /// Runs the Import
        /// </summary>
        /// <param name="importDataFilePath">import data file path</param>
        /// <param name="loggerPath">path for the logfile</param>
        /// <param name="maintenanceImportNarrative">maintenance narrative text for the new features</param>
        /// <param name="disableAllFeatureRules">No feature rules after write will be executed</param>
        /// <param name="progressData">Progress data</param>
        /// <returns>result status</returns>
        internal async Task<ResultStatus> Run(string importDataFilePath, string loggerPath, string maintenanceImportNarrative, bool disableAllFeatureRules, IProgressData progressData)
        {
            // The using block disposes the logger on every exit from Run, including the early
            // Abortion returns.
            using (var logger = new CustomerFriendlyLogger(FileLogger.Create(loggerPath, true), true))
            {
                logger.WriteLine(Resources.VSAKEKImport_LogTitle);
                logger.WriteLine($"{DateTime.Now:dd.MM.yyyy HH:mm:ss} - {maintenanceImportNarrative}");

                // The steps communicate only through this shared object, so later steps depend on
                // what earlier steps store in it.
                var importData = new ImportData(importDataFilePath, maintenanceImportNarrative, disableAllFeatureRules)
                {
                    Logger = logger,
                    Document = document,
                    Connection = document.Connection,
                    ProgressData = progressData
                };

                progressData.ResetCounters();
                // The maximum is the step count plus the number of writers in the
                // ImportStepWriteFeatures step. For example, 4 steps and 6 writers give a maximum
                // of 10. SingleOrDefault throws if the list ever holds two writer steps.
                progressData.Maximum = (importSteps.Count + importSteps.OfType<ImportStepWriteFeatures>().SingleOrDefault()?.FeaturesWriters.Count).GetValueOrDefault();
                foreach (var importStep in importSteps)
                {
                    try
                    {
                        logger.WriteLine(string.Empty);
                        logger.WriteLine(string.Format(Resources.VSAKEKImport_LogStepStart, importStep.Name));

                        progressData.TaskName = importStep.Name;
                        // The steps are awaited one at a time, so no two steps ever run
                        // concurrently on the shared import data.
                        var resultStatus = await importStep.RunAsync(importData);

                        // The bar advances before the abort check, so a step that aborts still
                        // counts as done.
                        progressData.PerformStep();

                        // An abort skips every remaining step and the step-completed line, but
                        // still closes the log with a footer and blank lines.
                        if (resultStatus == ResultStatus.Abortion)
                        {
                            logger.WriteError(Resources.VSAKEKImport_LogAbortion);
                            logger.WriteFooter();
                            logger.WriteLine(string.Empty);
                            logger.WriteLine(string.Empty);
                            return ResultStatus.Abortion;
                        }

                        logger.WriteLine(string.Format(Resources.VSAKEKImport_LogStepCompleted, importStep.Name));
                    }
                    catch (Exception e)
                    {
                        // Any exception from a step is logged and turned into Abortion, so Run
                        // itself does not throw for step failures.
                        logger.WriteError(e.Message);
                        logger.WriteError(Resources.VSAKEKImport_LogAbortion);
                        logger.WriteFooter();
                        logger.WriteLine(string.Empty);
                        logger.WriteLine(string.Empty);
                        return ResultStatus.Abortion;
                    }
                }
                logger.WriteFooter();
                logger.WriteLine(string.Empty);
                logger.WriteLine(string.Empty);

                // Reached only when every step finished without Abortion. Errors or warnings
                // logged along the way still decide the final status here.
                return GetResult(logger);
            }
        }

        /// <summary>
        /// Determines the result according to the customerFriendlyLogger result.
        /// </summary>
        /// <param name="customerFriendlyLogger"></param>
        /// <returns>result status</returns>
        private ResultStatus GetResult(CustomerFriendlyLogger customerFriendlyLogger)
        {
            // Errors take precedence over warnings. A log with both yields Error, and a log with
            // neither yields Success.
            if (customerFriendlyLogger.HasErrors)
            {
                return ResultStatus.Error;
            }
            else if (customerFriendlyLogger.HasWarnings)
            {
                return ResultStatus.Warning;
            }

            return ResultStatus.Success;
        }
    }
}
