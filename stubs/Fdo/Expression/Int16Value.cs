// Stand-in for FDO's OSGeo.FDO.Expression.Int16Value: a literal Int16 value.
using System.Globalization;

namespace OSGeo.FDO.Expression
{
    public class Int16Value : DataValue
    {
        public Int16Value(short value)
        {
            Int16 = value;
        }

        public short Int16 { get; }

        public override OSGeo.FDO.Schema.DataType DataType => OSGeo.FDO.Schema.DataType.DataType_Int16;

        public override string ToString() => Int16.ToString(CultureInfo.InvariantCulture);
    }
}
