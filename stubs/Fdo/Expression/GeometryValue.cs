// Stand-in for FDO's OSGeo.FDO.Expression.GeometryValue: a geometry in FGF bytes.
namespace OSGeo.FDO.Expression
{
    public class GeometryValue : ValueExpression
    {
        public GeometryValue(byte[] geometry)
        {
            Geometry = geometry;
        }

        public byte[] Geometry { get; }

        public override ExpressionItemType ExpressionType => ExpressionItemType.ExpressionItemType_GeometryValue;
    }
}
