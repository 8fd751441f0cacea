// Stand-in for the Industry Model's image resources class: the project names it (an alias) without using a member.
namespace Autodesk.Map.IM.ImageResources
{
    public static class Resources
    {
    }
}
