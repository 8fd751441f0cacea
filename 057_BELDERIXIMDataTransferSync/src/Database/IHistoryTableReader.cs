/*
 * Contract shared by the master and slave history readers: add one GUID, and read back all stored
 * GUIDs.
 */
using Autodesk.Map.IM.Data;
using System.Collections.Generic;

namespace BELDERIX.IM.Data.Transfer.Sync.Database
{
    interface IHistoryTableReader
    {
        void InsertGUID(TBConnection connection, string guid);
        IEnumerable<string> GetGUIDs(TBConnection connection);
    }
}
