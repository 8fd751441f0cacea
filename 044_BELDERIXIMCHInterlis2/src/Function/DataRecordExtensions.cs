/*
 * Reads a geometry column from any IDataRecord. A Geometry is built only when the field holds
 * DatabaseValues, and any other content, such as DBNull, gives null; the name overload resolves
 * the ordinal first.
 */
using System.Data;
using Autodesk.Map.IM.Graphic;

namespace BELDERIX.IM.CH.Interlis2.Function
{
    public static class DataRecordExtensions
    {
        public static Geometry GetGeometry(this IDataRecord dataRecord, int index)
        {
            return ToGeometry(dataRecord, index);
        }

        private static Geometry ToGeometry(IDataRecord dataRecord, int index)
        {
            var dbValue = dataRecord.GetValue(index) as DatabaseValues;
            if (dbValue != null)
            {
                return dbValue.BuildGeometry();
            }
            return null;
        }

        public static Geometry GetGeometry(this IDataRecord dataRecord, string name)
        {
            return ToGeometry(dataRecord, dataRecord.GetOrdinal(name));
        }
    }
}
