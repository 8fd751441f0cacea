// Stand-in for Oracle Spatial's SDO_GEOM.SDO_CENTROID(geometry, diminfo) on the SQLite databases that
// play Oracle schemas, whose geometries are WKT text: the centroid of the geometry as a WKT point
// (the dimension information is not needed for it); NULL for no geometry.
using System;
using Mono.Data.Sqlite;
using NetTopologySuite.IO;

namespace Autodesk.Map.IM.Data.OracleFunctions
{
    [SqliteFunction(Name = "sdo_centroid", Arguments = 2, FuncType = FunctionType.Scalar)]
    public class SdoCentroid : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] is DBNull || args[0] == null)
            {
                return DBNull.Value;
            }
            return new WKTReader().Read(Convert.ToString(args[0])).Centroid.AsText();
        }
    }
}
