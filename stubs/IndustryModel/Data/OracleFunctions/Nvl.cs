// Stand-in for Oracle's NVL(value, replacement) on the SQLite databases that play Oracle schemas: the
// value, or the replacement when it is NULL.
using System;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data.OracleFunctions
{
    [SqliteFunction(Name = "nvl", Arguments = 2, FuncType = FunctionType.Scalar)]
    public class Nvl : SqliteFunction
    {
        public override object Invoke(object[] args) => args[0] == null || args[0] is DBNull ? args[1] : args[0];
    }
}
