// Stand-in for the Industry Model's Autodesk.Map.IM.Data.DAL.Queries.QField: a column (attribute or geometry) of a query.
namespace Autodesk.Map.IM.Data.DAL.Queries
{
    public class QField
    {
        public QField(Attribute attribute)
        {
            Attribute = attribute;
        }

        public QField(Graphic.Geometry geometry)
            : this(((GeometryColumn)geometry).Column)
        {
        }

        internal Attribute Attribute { get; }
    }
}
