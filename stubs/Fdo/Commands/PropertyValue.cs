// Stand-in for FDO's OSGeo.FDO.Commands.PropertyValue: a property name with the value to write.
namespace OSGeo.FDO.Commands
{
    public class PropertyValue
    {
        public PropertyValue(string name, Expression.ValueExpression value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public Expression.ValueExpression Value { get; }
    }
}
