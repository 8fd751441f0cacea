/*
 * Holds the shared state of one import run. This covers the connections, settings, logger,
 * progress, feature class split, counters, trigger and transaction status, and FID maps. Feature
 * classes are split like attributes: included when Availability is Both and not excluded, ignored
 * otherwise, with repeated names rejected. PendingRelationUpdatesAsFeatureAdd buffers relation
 * values that cannot be set yet, per write type. MovePendingRelationUpdatesAsFeature later turns
 * one write type's buffer into PendingRelationUpdates, keyed by each buffered feature's FID as
 * read at move time, and then empties that buffer.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using BELDERIX.IM.API;
using BELDERIX.IM.API.ProgressBar;
using BELDERIX.IM.Data.Tools.Core.Data;
using BELDERIX.IM.Data.Tools.Core.Database;
using BELDERIX.IM.Data.Tools.Core.Logging;
using BELDERIX.IM.Data.Tools.Import.Data.Counters;
using BELDERIX.IM.Data.Tools.Import.Properties;
using BELDERIX.IM.Data.Tools.Import.Settings;
using System.Collections.Generic;

namespace BELDERIX.IM.Data.Tools.Import.Data
{
    /// <summary>
    /// Global informations for the import
    /// </summary>
    internal class ImportData
    {
        internal TBConnection SourceConnection { get; }
        
        internal TBConnection TargetConnection { get; }

        internal ConnectionType TargetConnectionType { get; } = ConnectionType.Sqlite;

        internal ImportSettings Settings { get; set; } = new ImportSettings();

        internal Logger Logger { get; set; }

        internal IProgressData ProgressData { get; set; }

        private Dictionary<string, FeatureClassInfo> importFeatureClasses = new Dictionary<string, FeatureClassInfo>();

        private Dictionary<string, FeatureClassInfo> ignoredFeatureClasses = new Dictionary<string, FeatureClassInfo>();

        internal IReadOnlyDictionary<string, FeatureClassInfo> ImportFeatureClasses => importFeatureClasses;

        internal IReadOnlyDictionary<string, FeatureClassInfo> IgnoredFeatureClasses => ignoredFeatureClasses;

        internal CounterCollection Counters { get; set; } = new CounterCollection();

        internal bool TriggersSuspended { get; set; }

        internal List<TriggerSuspendResult> TriggerSuspendResults { get; set; }

        internal bool TransactionStarted { get; set; }

        internal ITransaction Transaction { get; set; }

        internal Dictionary<long, long> FeatureClassIdMapping { get; set; } = new Dictionary<long, long>();

        /// <summary>
        /// Filled by AddImportedFeatures; a key may appear only once over all calls.
        /// </summary>
        internal Dictionary<long, long> ImportedFeatures { get; set; } = new Dictionary<long, long>();

        /// <summary>
        /// Nesting: feature class name, then target feature FID, then the FID from the source and
        /// the attribute names still to set.
        /// </summary>
        internal Dictionary<string, Dictionary<long, (long currentFid, List<string> attrNames)>> PendingRelationUpdates { get; set; } = new Dictionary<string, Dictionary<long, (long currentFid, List<string> attrNames)>>();

        /// <summary>
        /// Nesting: write type, then feature class name, then attribute name, then the buffered
        /// source FIDs with their target features.
        /// </summary>
        internal Dictionary<WriteType, Dictionary<string, Dictionary<string, List<(long currentFid, Feature updateFeature)>>>> PendingRelationUpdatesAsFeature { get; set; } = new Dictionary<WriteType, Dictionary<string, Dictionary<string, List<(long currentFid, Feature updateFeature)>>>>();

        internal bool Aborted { get; set; }

        internal ImportData(TBConnection sourceConnection, TBConnection targeConnection)
        {
            SourceConnection = sourceConnection;
            TargetConnection = targeConnection;            
            // The comparison is exact and case-sensitive; every other database type is treated as
            // PostgreSQL.
            if (TargetConnection.Identifier.DatabaseType == "SQLite")
            {
                TargetConnectionType = ConnectionType.Sqlite;
            }
            else
            {
                TargetConnectionType = ConnectionType.PostgreSQL;
            }
            
            // Pre-creates an empty buffer for every WriteType value, so the Add and Move methods
            // can index by write type without a KeyNotFoundException.
            foreach (WriteType writeType in System.Enum.GetValues(typeof(WriteType)))
            {
                PendingRelationUpdatesAsFeature.Add(writeType, new Dictionary<string, Dictionary<string, List<(long currentFid, Feature updateFeature)>>>());
            }
        }

        internal void AddImportedFeatures(Dictionary<long, long> importedFeatures)
        {
            foreach (var item in importedFeatures)
            {
                // Dictionary.Add throws on a key already present; entries added before that point
                // in the loop stay in place.
                ImportedFeatures.Add(item.Key, item.Value);
            }
        }

        internal void AddFeatureClasses(IEnumerable<FeatureClassInfo> importFeatureClasses)
        {
            foreach (var importFeatureClass in importFeatureClasses)
            {
                AddFeatureClass(importFeatureClass);
            }
        }

        internal void AddFeatureClass(FeatureClassInfo importFeatureClass)
        {
            // Both dictionaries are checked, so a feature class name is stored at most once across
            // them.
            if (importFeatureClasses.ContainsKey(importFeatureClass.Name) || ignoredFeatureClasses.ContainsKey(importFeatureClass.Name))
            {
                throw new System.ArgumentException("An element with the same key already exists (FeatureClass: " + importFeatureClass.Name + ").");
            }

            // Only a class present on both sides and not excluded is imported; everything else is
            // kept in IgnoredFeatureClasses for reporting.
            if (importFeatureClass.Availability == FeatureClassAvailability.Both && !importFeatureClass.IsExcluded)
            {
                importFeatureClasses.Add(importFeatureClass.Name, importFeatureClass);
            }
            else
            {
                ignoredFeatureClasses.Add(importFeatureClass.Name, importFeatureClass);
            }
        }

        internal void MovePendingRelationUpdatesAsFeature(WriteType writeType)
        {
            foreach (var featureClassToUpdate in PendingRelationUpdatesAsFeature[writeType])
            {
                if (!PendingRelationUpdates.ContainsKey(featureClassToUpdate.Key))
                {
                    PendingRelationUpdates.Add(featureClassToUpdate.Key, new Dictionary<long, (long currentFid, List<string> attrNames)>());
                }

                foreach (var attrName in featureClassToUpdate.Value)
                {
                    foreach (var tupleFidFeature in attrName.Value)
                    {
                        // Example: if feature FID 42 is buffered for attributes A and B, the
                        // result is one entry (currentFid, [A, B]). The currentFid comes from the
                        // first occurrence.
                        if (!PendingRelationUpdates[featureClassToUpdate.Key].ContainsKey(tupleFidFeature.updateFeature.FID))
                        {
                            PendingRelationUpdates[featureClassToUpdate.Key].Add(tupleFidFeature.updateFeature.FID, (tupleFidFeature.currentFid, new List<string>()));
                        }
                        // The indexer returns a copy of the value tuple, but attrNames refers to
                        // the same List, so this Add changes the stored entry.
                        PendingRelationUpdates[featureClassToUpdate.Key][tupleFidFeature.updateFeature.FID].attrNames.Add(attrName.Key);
                    }
                }
            }
            // Resets only this write type's buffer so its entries are not moved twice; buffers for
            // other write types stay as they are.
            PendingRelationUpdatesAsFeature[writeType] = new Dictionary<string, Dictionary<string, List<(long currentFid, Feature updateFeature)>>>();
        }

        internal void PendingRelationUpdatesAsFeatureAdd(WriteType writeType, long fidSource, Feature targetFeature, string oid, ImportData importData, string attributeName)
        {
            var featureClassName = targetFeature.FeatureClass.Name;
            // Logs through the passed importData but stores into this instance's buffer.
            importData.Logger.WriteDebug(string.Format(Resources.AttributeSetPendingRelation, featureClassName, attributeName, oid));
            // The class-level and attribute-level containers are created on first use.
            if (!PendingRelationUpdatesAsFeature[writeType].ContainsKey(featureClassName))
            {
                PendingRelationUpdatesAsFeature[writeType].Add(featureClassName, new Dictionary<string, List<(long currentFid, Feature updateFeature)>>());
            }
            if (!PendingRelationUpdatesAsFeature[writeType][featureClassName].ContainsKey(attributeName))
            {
                PendingRelationUpdatesAsFeature[writeType][featureClassName].Add(attributeName, new List<(long currentFid, Feature updateFeature)>());
            }

            // Stores a reference to the target feature; its FID is read only later, in
            // MovePendingRelationUpdatesAsFeature.
            PendingRelationUpdatesAsFeature[writeType][featureClassName][attributeName].Add((fidSource, targetFeature));
        }
    }
}
