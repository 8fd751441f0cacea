// Stand-in for FDO's OSGeo.FDO.Expression.ValueExpression: a value written to a property (data or geometry).
namespace OSGeo.FDO.Expression
{
    public abstract class ValueExpression : Expression
    {
    }
}
