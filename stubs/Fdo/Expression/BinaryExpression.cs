// Stand-in for FDO's OSGeo.FDO.Expression.BinaryExpression: two expressions joined by an
// arithmetic operator.
namespace OSGeo.FDO.Expression
{
    public class BinaryExpression : Expression
    {
        public BinaryExpression(Expression leftExpression, BinaryOperations operation, Expression rightExpression)
        {
            LeftExpression = leftExpression;
            Operation = operation;
            RightExpression = rightExpression;
        }

        public Expression LeftExpression { get; }

        public Expression RightExpression { get; }

        public BinaryOperations Operation { get; }

        public override ExpressionItemType ExpressionType => ExpressionItemType.ExpressionItemType_BinaryExpression;

        public override string ToString()
        {
            var symbol = Operation == BinaryOperations.BinaryOperations_Add ? "+" : Operation == BinaryOperations.BinaryOperations_Subtract ? "-" : Operation == BinaryOperations.BinaryOperations_Multiply ? "*" : "/";
            return $"({LeftExpression} {symbol} {RightExpression})";
        }
    }
}
