// Stand-in for the Industry Model's Autodesk.Map.IM.Data.TopologyType: the kinds of topology.
namespace Autodesk.Map.IM.Data
{
    public enum TopologyType
    {
        Area,
        Logical,
        Index
    }
}
