// Stand-in for the Industry Model's Autodesk.Map.IM.Data.DAL.Queries.QField: a column of a feature class in a Query.
namespace Autodesk.Map.IM.Data.DAL.Queries
{
    public class QField
    {
        public QField(Attribute attribute)
        {
            Attribute = attribute;
        }

        /// <summary>The geometry column of a feature class (its Attributes.Geometry).</summary>
        public QField(Graphic.Geometry geometryColumn)
            : this(((GeometryColumn)geometryColumn).Column)
        {
        }

        internal Attribute Attribute { get; }
    }
}
