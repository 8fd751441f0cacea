// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Provider.PrivilegeType: a database operation
// on a table, as the provider asks for it (the same operations as Data.PrivilegeType, in its order).
namespace Autodesk.Map.IM.Data.Provider
{
    public enum PrivilegeType
    {
        Select,
        Insert,
        Update,
        Delete
    }
}
