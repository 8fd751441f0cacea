// Stand-in for Oracle's TO_CHAR(value [, format]) on the SQLite databases that play Oracle schemas: the
// value as text; a number format of 0 and 9 digits pads to its 0s, with the blank Oracle keeps for the sign.
using System;
using System.Globalization;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data.OracleFunctions
{
    [SqliteFunction(Name = "to_char", Arguments = -1, FuncType = FunctionType.Scalar)]
    public class ToChar : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] == null || args[0] is DBNull)
            {
                return DBNull.Value;
            }
            if (args.Length < 2)
            {
                return Convert.ToString(args[0], CultureInfo.InvariantCulture);
            }
            var number = Convert.ToDecimal(args[0], CultureInfo.InvariantCulture);
            var format = Convert.ToString(args[1], CultureInfo.InvariantCulture).Replace('9', '#');
            return (number < 0 ? "-" : " ") + System.Math.Abs(number).ToString(format, CultureInfo.InvariantCulture);
        }
    }
}
