/*
 * Writes the imported features into the database one object class at a time and collects the
 * results in importData.ImportedFeatures. Feature rules on the target classes can be switched off
 * for the run and are switched back on in a finally block. A writer that fails is logged and
 * skipped, and the loop carries on with the rest. The two lists are also read by
 * ImportStepDmCheck, so editing them changes both the check and the write. The step has to be
 * started through RunAsync, because Run throws.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DBOperation;
using BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Extensions;
using BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Features;
using BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Triggers;
using BELDERIX.IM.CH.Wastewater.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.ImportSteps
{
	internal class ImportStepWriteFeatures : IImportStep
    {
        /// <summary>
        /// List position only sets which classes get their feature rules disabled and the progress
        /// maximum; the write order comes from each writer's Order.
        /// </summary>
        internal List<FeaturesWriter> FeaturesWriters { get; } = new List<FeaturesWriter>() 
        {            
            new FeaturesWriterImport(),
            new FeaturesWriterDatentraeger(),
            new FeaturesWriterDatei(),
            new FeaturesWriterUntersuchung(),
            new FeaturesWriterKanalschaden(),
            new FeaturesWriterNormschachtschaden()
        };

		/// <summary>
		/// These are never written here; ImportStepDmCheck only checks that their classes are
		/// present.
		/// </summary>
		internal List<IFeaturesIO> OtherFeaturesOI { get; } = new List<IFeaturesIO>()
        {
            FeaturesDependencyReaderContact.GetInstance(),
            new FeaturesDomainReader()
        };

        public string Name => Resources.VSAKEKImport_StepNameWriteObjects;

		public ResultStatus Run(ImportData importData)
        {
            throw new NotSupportedException();
        }

        public async Task<ResultStatus> RunAsync(ImportData importData)
        {
            // Starts as an empty list so the finally block always gets a non-null list, even when
            // rules are left on.
            var disableTriggerResult = new List<TriggerResult>();
            if (importData.DisableAllFeatureRules)
            {
                importData.Logger.WriteInformation(Resources.VSAKEKImport_LogSuspendTriggers);
                var disableTriggers = new TriggerHelper(importData.Connection);
                disableTriggerResult = disableTriggers.DisableFeatureRulesForFeatureClasses(FeaturesWriters
                    .Select(fc => fc.EmptyObjectToFeature.ObjectClassName).ToList());
            }
            var anyError = false;
            // With six writers the maximum is 6; the counter only moves after a writer succeeds,
            // so one failure leaves it at 5.
            importData.ProgressData.MaxFeatureCounter = FeaturesWriters.Count();
            try
            {
                // OrderBy is a stable sort, so writers with equal Order keep their position in the
                // list.
                foreach (FeaturesWriter featuresWriter in FeaturesWriters.OrderBy(fw => fw.Order))
                {                    
                    try
                    {
                        importData.ProgressData.TaskStepName = featuresWriter.EmptyObjectToFeature.ObjectClassName;
                        await Task.Run(() =>
                        {
                            // The features are added only after InsertOrUpdateFeatures has
                            // returned, so a writer that throws adds nothing.
                            importData.ImportedFeatures.AddFeatures(featuresWriter.InsertOrUpdateFeatures(importData),importData.Logger);
                        });                     
                        importData.ProgressData.CurrentFeatureCounter++;
                        importData.ProgressData.PerformStep();
                    }
                    catch (Exception e)
                    {
                        importData.Logger.WriteError(string.Format(Resources.VSAKEKImport_LogErrorWritingFeatureClass, 
                            featuresWriter.EmptyObjectToFeature.ObjectClassName, e.Message));
                        // The flag only changes the returned status to Warning; the writers that
                        // come later still run.
                        anyError = true;
                    }
                }
            }
            finally 
            {
                // Runs even if an exception escapes the loop, so the suspended rules are handed
                // back on every exit path.
                if(importData.DisableAllFeatureRules)
                {
                    importData.Logger.WriteInformation(Resources.VSAKEKImport_LogEnableTriggers);
                    DisposeTriggerResults(disableTriggerResult, importData.Connection);
                }
            }

            return anyError ? ResultStatus.Warning : ResultStatus.Success;    
        }

        /// <summary>
        /// Counterpart of the disable call in RunAsync: disposes every TriggerResult and then
        /// reloads the connection's meta tables once; a null list skips both.
        /// </summary>
        private void DisposeTriggerResults(List<TriggerResult> triggerResult, TBConnection connection)
        {
            if (triggerResult == null)
            {
                return;
            }
            foreach (var t in triggerResult)
            {
                t.Dispose();
            }
            connection.LoadMetaTables(true);
        }
    }
}
