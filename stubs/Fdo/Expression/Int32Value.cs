// Stand-in for FDO's OSGeo.FDO.Expression.Int32Value: a literal Int32 value.
using System.Globalization;

namespace OSGeo.FDO.Expression
{
    public class Int32Value : DataValue
    {
        public Int32Value(int value)
        {
            Int32 = value;
        }

        public int Int32 { get; }

        public override OSGeo.FDO.Schema.DataType DataType => OSGeo.FDO.Schema.DataType.DataType_Int32;

        public override string ToString() => Int32.ToString(CultureInfo.InvariantCulture);
    }
}
