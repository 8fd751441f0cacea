// Stand-in for the Industry Model's Autodesk.Map.IM.Update.CategoryType: the category a data model
// update belongs to.
namespace Autodesk.Map.IM.Update
{
    public enum CategoryType
    {
        Custom,
        Module,
        Workflows,
        SD,
        DatabaseStructure,
        Application,
        Av,
        Addon,
        Extension,
        Toolbars,
        Client,
        CommunicationSpecial,
        XDS,
        GBCH_Sewage,
        GB,
        GEOmedia,
        None,
        JOBTOOL,
        GeneralDataModels,
        Electric,
        /// <summary>Third-party data models (the canton kits).</summary>
        Drittanbieter,
        Individual,
    }
}
