// Stand-in for the Industry Model's CommonStrings: the project names it (an alias) without using a member.
namespace Autodesk.Map.IM.Forms.Resources
{
    public static class CommonStrings
    {
    }
}
