/*
 * Checks, before a transfer run starts, that the master and slave connections point to different
 * databases and that each is set up with its expected industry model type. Each failed check is
 * written as an error to the run's logger, and false is returned.
 */
using Autodesk.Map.IM.Data;
using BELDERIX.IM.Data.Transfer.Core.Enums;
using BELDERIX.IM.Data.Transfer.Core.Logging;
using BELDERIX.IM.Data.Transfer.Core.Properties;
using BELDERIX.IM.Data.Transfer.Core.Settings;

namespace BELDERIX.IM.Data.Transfer.Core.Functions
{
    public static class StartConditions
    {
        /// <summary>
        /// A run needs two different databases, the first stored as master and the second as
        /// slave; each failed condition is logged as an error.
        /// </summary>
        public static bool CheckStartConditions(TBConnection masterConnection, TBConnection slaveConnection, Logger logger)
        {
            // A missing connection fails the check without writing anything to the log.
            if (masterConnection == null || slaveConnection == null)
            {
                return false;
            }

            // The same connection object and two objects with equal connection strings both count
            // as the same database.
            if (masterConnection == slaveConnection || masterConnection.ConnectionString == slaveConnection.ConnectionString)
            {
                logger.WriteError(Resources.TransferController_CheckConnections_SameConnection);
                return false;
            }

            // Both type checks always run, so the log lists every mismatch, and the result is
            // false as soon as either one fails.
            bool result = true;
            if (ConnectionTypeSettingsController.GetConnectionType(masterConnection, false) != IndustryModelType.Master)
            {
                logger.WriteError(Resources.TransferController_CheckConnectionTypes_MasterIsNotOfType);
                result = false;
            }

            if (ConnectionTypeSettingsController.GetConnectionType(slaveConnection, false) != IndustryModelType.Slave)
            {
                logger.WriteError(Resources.TransferController_CheckConnectionTypes_SlaveIsNotOfTypeSlave);
                result = false;
            }

            return result;
        }
    }
}
