// Stand-in for FDO's OSGeo.FDO.Expression.ExpressionItemType: what kind of node an expression is.
namespace OSGeo.FDO.Expression
{
    public enum ExpressionItemType
    {
        ExpressionItemType_Identifier,
        ExpressionItemType_BinaryExpression,
        ExpressionItemType_DataValue,
        ExpressionItemType_GeometryValue,
    }
}
