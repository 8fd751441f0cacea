// Stand-in for FDO's OSGeo.FDO.Expression.StringValue: a literal text value.
namespace OSGeo.FDO.Expression
{
    public class StringValue : DataValue
    {
        public StringValue(string value)
        {
            String = value;
        }

        public string String { get; }

        public override OSGeo.FDO.Schema.DataType DataType => OSGeo.FDO.Schema.DataType.DataType_String;

        public override string ToString() => "'" + String.Replace("'", "''") + "'";
    }
}
