// Stand-in for the Industry Model's Autodesk.Map.IM.Tools.Validation.ValidationTarget: what kind of
// name is checked.
namespace Autodesk.Map.IM.Tools.Validation
{
    public enum ValidationTarget
    {
        Table,
        Column,
    }
}
