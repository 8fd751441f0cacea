// Stand-in for Oracle's DECODE(value, search, result, default) on the SQLite databases that play Oracle
// schemas: the result when the value equals the search (NULL equals NULL, as in Oracle), else the default.
using System;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data.OracleFunctions
{
    [SqliteFunction(Name = "decode", Arguments = 4, FuncType = FunctionType.Scalar)]
    public class Decode : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            bool IsNull(object value) => value == null || value is DBNull;
            var same = IsNull(args[0]) ? IsNull(args[1]) : !IsNull(args[1]) && Convert.ToString(args[0]) == Convert.ToString(args[1]);
            return same ? args[2] : args[3];
        }
    }
}
