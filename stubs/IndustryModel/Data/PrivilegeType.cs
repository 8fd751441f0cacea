// Stand-in for the Industry Model's Autodesk.Map.IM.Data.PrivilegeType: a database operation a user
// may be granted on a table.
namespace Autodesk.Map.IM.Data
{
    public enum PrivilegeType
    {
        Select,
        Insert,
        Update,
        Delete
    }
}
