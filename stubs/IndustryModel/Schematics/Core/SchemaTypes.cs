// Stand-in for the Industry Model Schematics' SchemaTypes: how a schematic plan lays out the network.
namespace Autodesk.Map.IM.Schematics.Core
{
    public enum SchemaTypes
    {
        Geometric,
        Orthogonal,
    }
}
