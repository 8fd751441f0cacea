// Stand-in for Oracle Spatial's SDO_RELATE(geometry1, geometry2, 'mask=...') on the SQLite databases
// that play Oracle schemas, whose geometries are WKT text: 'TRUE' when geometry1 stands in that
// relation (inside, anyinteract) to geometry2, else 'FALSE'.
using System;
using Mono.Data.Sqlite;
using NetTopologySuite.IO;

namespace Autodesk.Map.IM.Data.OracleFunctions
{
    [SqliteFunction(Name = "sdo_relate", Arguments = 3, FuncType = FunctionType.Scalar)]
    public class SdoRelate : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] is DBNull || args[1] is DBNull || args[0] == null || args[1] == null)
            {
                return "FALSE";
            }
            var reader = new WKTReader();
            var first = reader.Read(Convert.ToString(args[0]));
            var second = reader.Read(Convert.ToString(args[1]));
            var mask = Convert.ToString(args[2]).ToLowerInvariant().Replace("mask=", string.Empty).Trim();
            var related = mask == "inside" ? first.Within(second) : first.Intersects(second);
            return related ? "TRUE" : "FALSE";
        }
    }
}
