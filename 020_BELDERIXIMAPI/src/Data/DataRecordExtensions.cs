/*
 * Reads a geometry column of a data record by index or by name. The value is converted only when
 * it is a DatabaseValues, so any other value, DBNull included, yields null.
 */
using System.Data;
using Autodesk.Map.IM.Graphic;

namespace BELDERIX.IM.API.Data
{
    public static class DataRecordExtensions
    {
        public static Geometry GetGeometry(this IDataRecord dataRecord, int index)
        {
            return ToGeometry(dataRecord, index);
        }

        public static Geometry GetGeometry(this IDataRecord dataRecord, string name)
        {
            return ToGeometry(dataRecord, dataRecord.GetOrdinal(name));
        }

        private static Geometry ToGeometry(IDataRecord dataRecord, int index)
        {
            return (dataRecord.GetValue(index) as DatabaseValues)?.BuildGeometry();
        }
    }
}
