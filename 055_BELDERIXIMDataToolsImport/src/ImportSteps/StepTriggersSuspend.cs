/*
 * Suspends feature rule triggers on every feature class of the target connection when
 * `DisableTriggers` is set. It stores the returned `TriggerSuspendResult` objects in `ImportData`,
 * where `StepTriggersResume` disposes them and resets `TriggersSuspended`.
 */
using BELDERIX.IM.Data.Tools.Core.Data;
using BELDERIX.IM.Data.Tools.Core.Logging;
using BELDERIX.IM.Data.Tools.Import.Data;
using BELDERIX.IM.Data.Tools.Import.Properties;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace BELDERIX.IM.Data.Tools.Import.ImportSteps
{
    internal class StepTriggersSuspend : IImportStep
    {
        public string Name => Resources.StepTriggersSuspendName;

        public bool Mandatory { get; }

        public bool Condition(ImportData importData)
        {
            if (!importData.Settings.DisableTriggers)
            {
                importData.Logger.WriteDebug(Resources.TriggersSuspendDisabled);
                return false;
            }

            return true;
        }

        public async Task<ResultStatus> RunAsync(ImportData importData)
        {
            importData.Logger.WriteInfo(Resources.TriggersSuspend);

            await Task.Run(() => DisableFeatureRules(importData)).ConfigureAwait(false);

            // The count is read after the awaited task, so it reflects the list stored by
            // `DisableFeatureRules`.
            importData.Logger.WriteInfo(string.Format(Resources.TriggersSuspendSuccess, importData.TriggerSuspendResults.Count));

            return ResultStatus.Success;
        }

        private void DisableFeatureRules(ImportData importData)
        {
            // `ToList` passes a snapshot of all feature classes, and the flag is set only once the
            // helper has returned.
            importData.TriggerSuspendResults = TriggerHelper.DisableFeatureRules(importData.TargetConnection.FeatureClasses.ToList(), importData.TargetConnection, importData.Logger);
            importData.TriggersSuspended = true;

            // Refreshes the connection's triggers after suspension, matching the refresh done
            // again on resume.
            importData.TargetConnection.RuleBases.UpdateTriggers();
        }
    }
}
