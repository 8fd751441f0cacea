// Stand-in for Oracle's SUBSTR(text, position, length) on the SQLite databases that play Oracle schemas:
// position 0 counts as 1 (SQLite's substr would count it as the place before the first character), a
// negative position counts from the end; a length below 1 gives NULL.
using System;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data.OracleFunctions
{
    [SqliteFunction(Name = "substr", Arguments = 3, FuncType = FunctionType.Scalar)]
    public class Substr : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] == null || args[0] is DBNull || args[1] is DBNull || args[2] is DBNull)
            {
                return DBNull.Value;
            }
            var text = Convert.ToString(args[0], System.Globalization.CultureInfo.InvariantCulture);
            var position = Convert.ToInt32(args[1]);
            var length = Convert.ToInt32(args[2]);
            var start = position > 0 ? position - 1 : position == 0 ? 0 : text.Length + position;
            if (length < 1 || start < 0 || start >= text.Length)
            {
                return DBNull.Value;
            }
            return text.Substring(start, System.Math.Min(length, text.Length - start));
        }
    }
}
