// Stand-in for Oracle's CHR(n) on the SQLite databases that play Oracle schemas: the character of that code.
using System;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data.OracleFunctions
{
    [SqliteFunction(Name = "chr", Arguments = 1, FuncType = FunctionType.Scalar)]
    public class Chr : SqliteFunction
    {
        public override object Invoke(object[] args) => args[0] == null || args[0] is DBNull ? (object)DBNull.Value : ((char)Convert.ToInt32(args[0])).ToString();
    }
}
