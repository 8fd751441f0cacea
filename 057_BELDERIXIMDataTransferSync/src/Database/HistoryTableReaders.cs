/*
 * Two IHistoryTableReader implementations over HistoryModel, one for each side of a sync. Both
 * read GUIDs the same way but differ when inserting. The master side appends every GUID it
 * receives. The slave side inserts only while its history table is still empty and can later
 * replace the stored GUID through UpdateGUID.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.Data.Transfer.Core.Exceptions;
using BELDERIX.IM.Data.Transfer.Core.Settings;

namespace BELDERIX.IM.Data.Transfer.Sync.Database
{
    internal sealed class MasterHistoryTableReader : IHistoryTableReader
    {
        public IEnumerable<string> GetGUIDs(TBConnection connection)
        {
            foreach (var historyModel in HistoryModel.GetEntries(connection))
            {
                yield return historyModel.FEATURE_GUID;
            }
        }

        public void InsertGUID(TBConnection connection, string guid)
        {
            HistoryModel.InsertEntry(connection, guid);
        }
    }

    internal sealed class SlaveHistoryTableReader : IHistoryTableReader
    {
        public IEnumerable<string> GetGUIDs(TBConnection connection)
        {
            foreach (var historyModel in HistoryModel.GetEntries(connection))
            {
                yield return historyModel.FEATURE_GUID;
            }           
        }

        public void InsertGUID(TBConnection connection, string guid)
        {
            // Skips the insert when any history row already exists, so repeated calls leave the
            // first stored GUID in place.
            if (SettingExists(connection)) return;
            
            HistoryModel.InsertEntry(connection, guid);
        }

        public void UpdateGUID(TBConnection connection, string newGUID)
        {
            // Only the first entry returned is renamed; when there are no entries, nothing
            // happens.
            var entry = HistoryModel.GetEntries(connection).FirstOrDefault();
            if (entry != null)
            {
                HistoryModel.UpdateEntry(connection, entry.FEATURE_GUID, newGUID);
            }
        }

        private static bool SettingExists(TBConnection connection)
        {
            return HistoryModel.GetEntries(connection).Any();
        }
    }
}
