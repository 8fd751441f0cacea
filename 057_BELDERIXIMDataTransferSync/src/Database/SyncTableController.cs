/*
 * Two helpers over the sync metadata tables. HistoryTableController writes and compares history
 * GUIDs; it picks the master or slave reader from the connection's configured type and logs
 * failures instead of rethrowing them. SyncTableController records feature changes through a
 * SyncTableWriter. It merges each new change with those already stored for the same FID, so a
 * feature keeps one consistent change type and the hash taken when it was first modified.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.Data.Transfer.Core.Enums;
using BELDERIX.IM.Data.Transfer.Core.Exceptions;
using BELDERIX.IM.Data.Transfer.Core.Extensions;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.Data.Transfer.Core.Logging;
using BELDERIX.IM.Data.Transfer.Core.Settings;
using BELDERIX.IM.Data.Transfer.Core.Transfer;
using BELDERIX.IM.Data.Transfer.Sync.Crypt;

namespace BELDERIX.IM.Data.Transfer.Sync.Database
{
    internal static class HistoryTableController
    {
        /// <summary>
        /// Acts only on slave connections. A fresh GUID is generated on every call, but the slave
        /// reader stores it only while the history table is empty. Any exception is logged by its
        /// message and swallowed.
        /// </summary>
        internal static void InsertGUID(Logger logger, TBConnection connection)
        {
            try
            {
                var guid = Guid.NewGuid().ToString();
                if (ConnectionTypeSettingsController.GetConnectionType(connection) == IndustryModelType.Slave)
                {
                    new SlaveHistoryTableReader().InsertGUID(connection, guid);
                }
            }
            catch (Exception ex)
            {
                logger.WriteError(ex.Message);
            }
        }

        /// <summary>
        /// Acts only on master connections and appends the given GUID; any exception is logged by
        /// its message and swallowed.
        /// </summary>
        internal static void InsertGUID(Logger logger, TBConnection connection, string guid)
        {
            try
            {
                if (ConnectionTypeSettingsController.GetConnectionType(connection) == IndustryModelType.Master)
                {
                    new MasterHistoryTableReader().InsertGUID(connection, guid);
                }
            }
            catch (Exception ex)
            {
                logger.WriteError(ex.Message);
            }
        }

        /// <summary>
        /// On a slave connection, replaces the first stored GUID with a newly generated one;
        /// nothing changes when no GUID is stored. Exceptions are logged and swallowed.
        /// </summary>
        internal static void ResetGUID(Logger logger, TBConnection connection)
        {
            try
            {
                if (ConnectionTypeSettingsController.GetConnectionType(connection) == IndustryModelType.Slave)
                {
                    new SlaveHistoryTableReader().UpdateGUID(connection, Guid.NewGuid().ToString());
                }                
            }
            catch (Exception ex)
            {
                logger.WriteError(ex.Message);
            }
        }

        /// <summary>
        /// Returns whether the slave's first GUID appears among the master's GUIDs, after reading
        /// both lists in full. A slave with no GUID raises GuidSettingNotSetException, which,
        /// unlike the insert methods, is not caught here.
        /// </summary>
        internal static bool DoesGUIDAlreadyExist(TBConnection masterConnection, TBConnection slaveConnection)
        {
            var masterGuids = GetGUIDs(masterConnection).ToList();
            var slaveGuids = GetGUIDs(slaveConnection).ToList();
            var slaveFirstGuid = slaveGuids.FirstOrDefault();

            if (slaveFirstGuid == null || slaveGuids.Count < 1) 
            {
                throw new GuidSettingNotSetException(Properties.Resources.SettingsController_Err_GUIDSettingNotSet);
            }

            return masterGuids.Select(item => item).Contains(slaveFirstGuid);
        }

        /// <summary>
        /// Lazily yields every GUID in the connection's history table; a null connection yields
        /// none.
        /// </summary>
        public static IEnumerable<string> GetGUIDs(TBConnection connection)
        {
            foreach (var historyModel in HistoryModel.GetEntries(connection))
            {
                yield return historyModel.FEATURE_GUID;
            }
        }
    }

    public sealed class SyncTableController
    {
        /// <summary>
        /// One writer, created in the constructor, that every method of this instance delegates to.
        /// </summary>
        private readonly SyncTableWriter tableWriter;

        public SyncTableController()
        {
            tableWriter = new SyncTableWriter();
        }

        internal void InsertEntry(TBConnection conn, Feature feature, TransferObjectType type)
        {
            // Null features and features with FID -1 are ignored.
            if (feature is null || feature.FID == -1) return;

            if (type == TransferObjectType.Deleted)
            {
                // Deleting a parent first records its related children as Modified, through a
                // nested call to this method.
                SetRelatedChildsModified(conn, feature);
            }

            // Earlier changes for the same FID are merged in this order. Added then Deleted
            // removes the stored entries and records nothing. Modified then Deleted replaces them
            // with a Deleted entry that keeps the Modified entry's hash. An existing Modified
            // entry, or Added followed by Modified, leaves the stored entries as they are. The two
            // deletion cases must be tested before the Modified check, or a deletion would be
            // dropped. Any other combination falls through and adds an entry.
            var featureChangesList = tableWriter.GetFeaturesByFID(conn, feature.FID).ToList();
            if (featureChangesList.Any()) 
            {
                var types = featureChangesList.Select(item => item.TransferType);

                if (FeatureWasAddedAndDeleted(types, type))
                {
                    tableWriter.DeleteEntry(conn, feature.FID);
                    return;
                }
                else if (FeatureWasModifiedAndDeleted(types, type))
                {
                    // The hash is taken from the first stored Modified entry, so the hash from
                    // before the first modification survives the deletion.
                    var hashCode = featureChangesList.First(item => item.TransferType == TransferObjectType.Modified).HashCode;
                    tableWriter.DeleteEntry(conn, feature.FID);
                    tableWriter.InsertEntry(conn, feature, feature.GetOID(), type, hashCode);
                    return;
                }
                else if (FeatureWasAlreadyModified(types)) return;
                else if (FeatureWasAddedAndModified(types, type)) return;
            }

            // A new entry stores the MD5 hash of the feature's current hash string, together with
            // its FID, OID and change type.
            var hash = MD5HashGenerator.CreateMD5Hash(feature.CreateHashString(conn));
            tableWriter.InsertEntry(conn, feature, feature.GetOID(), type, hash);
        }

        /// <summary>
        /// Rewrites a feature's record under a new OID. The type of the first existing entry is
        /// kept, or Modified when there is none. The old entries for the FID are removed, and one
        /// entry is inserted with a freshly computed hash.
        /// </summary>
        internal void UpdateEntryWithChangedOid(TBConnection conn, Feature feature, string newOid)
        {
            if (feature is null || feature.FID == -1) return;

            var type = TransferObjectType.Modified;

            var existObjects = tableWriter.GetFeaturesByFID(conn, feature.FID).ToList();
            if (existObjects.Any())
            {
                type = existObjects.First().TransferType;
                tableWriter.DeleteEntry(conn, feature.FID);
            }

            var hash = MD5HashGenerator.CreateMD5Hash(feature.CreateHashString(conn));
            tableWriter.InsertEntry(conn, feature, newOid, type, hash);
        }

        internal bool Any(TBConnection conn)
        {
            return tableWriter.Any(conn);
        }

        internal void DeleteEntry(TBConnection conn, long fid)
        {
            tableWriter.DeleteEntry(conn, fid);
        }

        internal void DeleteAllEntriesOfFeatureClass(TBConnection conn, long featureClassId)
        {
            tableWriter.DeleteAllEntriesOfFeatureClass(conn, featureClassId);
        }

        internal void ClearAllEntries(TBConnection conn)
        {
            tableWriter.DeleteAllEntries(conn);
        }

        private void SetRelatedChildsModified(TBConnection conn, Feature feature)
        {
            // Only relations whose parent column is FID and whose relation type is "N" or "D" are
            // followed. Each matching child is passed to InsertEntry as Modified, so the nested
            // call does not recurse again.
            foreach (Relation relation in feature.FeatureClass.ChildRelations)
            {
                if (relation.ParentColumnName != "FID") continue;
                if (relation.RelationType == "N" || relation.RelationType == "D")
                {
                    // The filter is built as text; for example, a child column PARENT_ID and
                    // parent FID 42 give "PARENT_ID = 42".
                    foreach (Feature item in conn.FeatureClasses[relation.ChildFeatureClass.Name].GetFeatures($"{relation.ChildColumnName} = {feature.FID}"))
                    {
                        InsertEntry(conn, item, TransferObjectType.Modified);
                    }
                }
            }
        }
        /// <summary>
        /// Reports whether any stored entry has a non-empty hash.
        /// </summary>
        private static bool FeatureContainsHashCode(IEnumerable<TransferFeature> featureChangesList)
        {
            return featureChangesList.Select(item => item.HashCode).Any(item => !string.IsNullOrEmpty(item));
        }

        private static bool FeatureWasAlreadyModified(IEnumerable<TransferObjectType> types)
        {
            return types.Contains(TransferObjectType.Modified);
        }

        private static bool FeatureWasAddedAndDeleted(IEnumerable<TransferObjectType> types, TransferObjectType type)
        {
            return types.Contains(TransferObjectType.Added) && type == TransferObjectType.Deleted;
        }

        private static bool FeatureWasAddedAndModified(IEnumerable<TransferObjectType> types, TransferObjectType type)
        {
            return types.Contains(TransferObjectType.Added) && type == TransferObjectType.Modified;
        }

        private static bool FeatureWasModifiedAndDeleted(IEnumerable<TransferObjectType> types, TransferObjectType type)
        {
            return types.Contains(TransferObjectType.Modified) && type == TransferObjectType.Deleted;
        }

        internal IEnumerable<TransferFeature> GetModifiedFeatures(TBConnection conn)
        {
            return tableWriter.GetModifiedFeatures(conn);
        }
    }
}
