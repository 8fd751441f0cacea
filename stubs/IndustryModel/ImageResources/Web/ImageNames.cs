// Stand-in for the Industry Model's Autodesk.Map.IM.ImageResources.Web.ImageNames: the names of the
// web client's icons.
namespace Autodesk.Map.IM.ImageResources.Web
{
    public enum ImageNames
    {
        InterlisTables,
        InterlisTable
    }
}
