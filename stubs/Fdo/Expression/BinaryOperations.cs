// Stand-in for FDO's OSGeo.FDO.Expression.BinaryOperations: the arithmetic operators.
namespace OSGeo.FDO.Expression
{
    public enum BinaryOperations
    {
        BinaryOperations_Add,
        BinaryOperations_Subtract,
        BinaryOperations_Multiply,
        BinaryOperations_Divide,
        Multiply = BinaryOperations_Multiply,
    }
}
