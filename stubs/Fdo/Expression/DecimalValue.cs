// Stand-in for FDO's OSGeo.FDO.Expression.DecimalValue: a literal Decimal value.
using System.Globalization;

namespace OSGeo.FDO.Expression
{
    public class DecimalValue : DataValue
    {
        public DecimalValue(double value)
        {
            Decimal = value;
        }

        public double Decimal { get; }

        public override OSGeo.FDO.Schema.DataType DataType => OSGeo.FDO.Schema.DataType.DataType_Decimal;

        public override string ToString() => Decimal.ToString("R", CultureInfo.InvariantCulture);
    }
}
