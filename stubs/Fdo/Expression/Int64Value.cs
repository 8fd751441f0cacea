// Stand-in for FDO's OSGeo.FDO.Expression.Int64Value: a literal Int64 value.
using System.Globalization;

namespace OSGeo.FDO.Expression
{
    public class Int64Value : DataValue
    {
        public Int64Value(long value)
        {
            Int64 = value;
        }

        public long Int64 { get; }

        public override OSGeo.FDO.Schema.DataType DataType => OSGeo.FDO.Schema.DataType.DataType_Int64;

        public override string ToString() => Int64.ToString(CultureInfo.InvariantCulture);
    }
}
