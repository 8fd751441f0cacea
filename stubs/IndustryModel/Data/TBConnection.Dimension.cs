// Stand-in for the Industry Model's TBConnection: the default dimension of the document's geometries
// (the SQLite documents hold plane geometries).
namespace Autodesk.Map.IM.Data
{
    public partial class TBConnection
    {
        public int DefaultDimension => 2;
    }
}
