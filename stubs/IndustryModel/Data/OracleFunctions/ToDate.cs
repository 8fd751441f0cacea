// Stand-in for Oracle's TO_DATE(text, format) on the SQLite databases that play Oracle schemas: the date
// the text gives in that format (DD, MM, YYYY, HH24, MI, SS), as SQLite's date text "yyyy-MM-dd HH:mm:ss".
using System;
using System.Globalization;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data.OracleFunctions
{
    [SqliteFunction(Name = "to_date", Arguments = 2, FuncType = FunctionType.Scalar)]
    public class ToDate : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] == null || args[0] is DBNull)
            {
                return DBNull.Value;
            }
            var format = Convert.ToString(args[1], CultureInfo.InvariantCulture).ToUpperInvariant()
                .Replace("YYYY", "yyyy").Replace("DD", "d").Replace("MM", "M").Replace("HH24", "H").Replace("MI", "m").Replace("SS", "s");
            var date = DateTime.ParseExact(Convert.ToString(args[0], CultureInfo.InvariantCulture), format, CultureInfo.InvariantCulture);
            return date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
