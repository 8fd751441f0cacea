// Stand-in for the Industry Model's Autodesk.Map.IM.Update.CategoryType: the kind of a data model
// update module.
namespace Autodesk.Map.IM.Update
{
    public enum CategoryType
    {
        DatabaseStructure,
        Application,
    }
}
