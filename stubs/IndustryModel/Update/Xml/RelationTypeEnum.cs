// Stand-in for the Industry Model's Autodesk.Map.IM.Update.Xml.RelationTypeEnum: how the rows of a
// relation belong together.
namespace Autodesk.Map.IM.Update.Xml
{
    public enum RelationTypeEnum
    {
        None,
        Parent,
    }
}
