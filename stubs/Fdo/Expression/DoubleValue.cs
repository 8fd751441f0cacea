// Stand-in for FDO's OSGeo.FDO.Expression.DoubleValue: a literal Double value.
using System.Globalization;

namespace OSGeo.FDO.Expression
{
    public class DoubleValue : DataValue
    {
        public DoubleValue(double value)
        {
            Double = value;
        }

        public double Double { get; }

        public override OSGeo.FDO.Schema.DataType DataType => OSGeo.FDO.Schema.DataType.DataType_Double;

        public override string ToString() => Double.ToString("R", CultureInfo.InvariantCulture);
    }
}
