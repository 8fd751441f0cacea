// Stand-in for the Industry Model's Autodesk.Map.IM.Data.DAL.Queries.QField: an attribute (or the
// geometry) of a feature class as a query names it.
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
