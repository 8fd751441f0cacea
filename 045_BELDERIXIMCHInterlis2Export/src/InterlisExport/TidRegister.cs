/*
 * Records each transfer id once, together with the table it was written from. This lets a
 * duplicate id be refused and lets a reference be checked against the table it must point to.
 */
using System;
using System.Collections.Generic;

namespace BELDERIX.IM.CH.Interlis2Export.InterlisExport
{
    sealed class TidRegister
    {
        Dictionary<string, string> tidRegister = new Dictionary<string, string>();

        internal bool CheckTidAndRegister(string actualTID, string iliTableName)
        {
            string oldRegisteredWithTable = string.Empty;

            // A repeated id returns false and keeps its first table.
            if (tidRegister.TryGetValue(actualTID, out oldRegisteredWithTable)) return false;

            tidRegister.Add(actualTID, iliTableName);

            return true;
        }

        internal bool CheckTidForReference(string tid, string iliRefTableName)
        {
            string registeredForRefTable = string.Empty;
            if (tidRegister.TryGetValue(tid, out registeredForRefTable)
                && registeredForRefTable.Equals(iliRefTableName)) return true;

            return false;
        }
    }
}
