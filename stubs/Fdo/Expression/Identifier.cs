// Stand-in for FDO's OSGeo.FDO.Expression.Identifier: a property name in an expression.
namespace OSGeo.FDO.Expression
{
    public class Identifier : Expression
    {
        public Identifier(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public override ExpressionItemType ExpressionType => ExpressionItemType.ExpressionItemType_Identifier;

        public override string ToString() => Name;
    }
}
