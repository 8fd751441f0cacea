// Stand-in for FDO's OSGeo.FDO.Expression.DateTimeValue: a literal date and time.
using System.Globalization;

namespace OSGeo.FDO.Expression
{
    public class DateTimeValue : DataValue
    {
        public DateTimeValue(System.DateTime value)
        {
            DateTime = value;
        }

        public System.DateTime DateTime { get; }

        public override OSGeo.FDO.Schema.DataType DataType => OSGeo.FDO.Schema.DataType.DataType_DateTime;

        public override string ToString() => "TIMESTAMP '" + DateTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
    }
}
