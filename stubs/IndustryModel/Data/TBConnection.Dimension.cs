// Stand-in for the Industry Model's Autodesk.Map.IM.Data.TBConnection, its coordinate dimension: the
// stand-in documents keep 2D WKT geometries, so 2 unless the document says otherwise.
namespace Autodesk.Map.IM.Data
{
    public partial class TBConnection
    {
        /// <summary>The document's default coordinate dimension (2 or 3).</summary>
        public int DefaultDimension { get; set; } = 2;
    }
}
