/*
 * Rebuilds UFID data and the FID sequence on the target connection after an import. It cleans up
 * UFIDs first, then restores them class by class, and finally resets the FID sequence. The step
 * has no condition, so it runs whenever the step list includes it.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Providers;
using BELDERIX.IM.Data.Tools.Core.Data;
using BELDERIX.IM.Data.Tools.Core.Logging;
using BELDERIX.IM.Data.Tools.Import.Data;
using BELDERIX.IM.Data.Tools.Import.Properties;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace BELDERIX.IM.Data.Tools.Import.ImportSteps
{
    internal class StepUFIDReset : IImportStep
    {
        public string Name => Resources.StepUFIDResetName;

        public bool Mandatory { get; }

        public bool Condition(ImportData importData)
        {
            return true;
        }

        public async Task<ResultStatus> RunAsync(ImportData importData)
        {
            // Logging and all database work run on a worker thread, and exceptions surface through
            // the await. Otherwise the result is always `Success`.
            await Task.Run(() => ResetUFID(importData.TargetConnection, importData.Logger)).ConfigureAwait(false);

            return ResultStatus.Success;
        }

        private static void ResetUFID(TBConnection connection, Logger logger)
        {
            logger.WriteInfo(string.Format(Resources.UFIDCleanup));
            connection.UFID.Cleanup();

            logger.WriteInfo(string.Format(Resources.UFIDRestore, connection.FeatureClasses.Count));
            // Restore is called for every feature class on the connection, each logged at debug
            // level with its name.
            foreach (FeatureClass fc in connection.FeatureClasses)
            {
                logger.WriteDebug(string.Format(Resources.UFIDRestoreDetail, fc.Name));
                connection.UFID.Restore(fc);
            }

            logger.WriteInfo(string.Format(Resources.FIDSequenceReset));
            connection.ResetFIDSequence();
        }
    }
}
