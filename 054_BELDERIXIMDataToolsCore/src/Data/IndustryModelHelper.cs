using Autodesk.Map.IM.Data;
using BELDERIX.IM.Data.Tools.Core.Logging;

namespace BELDERIX.IM.Data.Tools.Core.Data
{
    /// <summary>
    /// Checks that two industry models may exchange data.
    /// </summary>
    public static class IndustryModelHelper
    {
        /// <summary>
        /// True (and an error logged) when source and target are the same database.
        /// </summary>
        public static bool IsSameConnections(TBConnection source, TBConnection target, Logger logger)
        {
            bool same = ReferenceEquals(source, target)
                || (source.Identifier.DatabaseType == target.Identifier.DatabaseType
                    && source.Identifier.ShortConnectionString == target.Identifier.ShortConnectionString);

            if (same)
            {
                logger.WriteError(string.Format("Source and target are the same database ({0}).", target.Identifier.ShortConnectionString));
            }

            return same;
        }

        /// <summary>
        /// True when both models keep their geometries in the same spatial reference; otherwise an
        /// error is logged.
        /// </summary>
        public static bool CheckSpatial(TBConnection source, TBConnection target, Logger logger)
        {
            if (source.Srid != target.Srid)
            {
                logger.WriteError(string.Format("The spatial reference of the source ({0}) does not match the target ({1}).", source.Srid, target.Srid));
                return false;
            }

            logger.WriteDebug(string.Format("Spatial reference {0}", target.Srid));
            return true;
        }
    }
}
