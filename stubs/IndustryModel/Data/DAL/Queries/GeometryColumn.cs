// Stand-in for the Industry Model's geometry attribute of a feature class as a query names it
// (FeatureClass.Attributes.Geometry): the GEOM column of the class, whose values a Query compares.
namespace Autodesk.Map.IM.Data.DAL.Queries
{
    internal class GeometryColumn : Graphic.Geometry
    {
        internal GeometryColumn(Attribute column)
        {
            Column = column;
        }

        internal Attribute Column { get; }

        public override string ToWkt() => null;

        public override string Name => Column.Name;
    }
}
