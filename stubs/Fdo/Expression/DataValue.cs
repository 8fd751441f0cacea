// Stand-in for FDO's OSGeo.FDO.Expression.DataValue: a literal value in an expression. Its text
// (ToString) parses back to the same value.
namespace OSGeo.FDO.Expression
{
    public abstract class DataValue : ValueExpression
    {
        public abstract OSGeo.FDO.Schema.DataType DataType { get; }

        public override ExpressionItemType ExpressionType => ExpressionItemType.ExpressionItemType_DataValue;
    }
}
