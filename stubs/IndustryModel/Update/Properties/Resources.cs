// Stand-in for the texts of the Industry Model's data model update (Autodesk.Map.IM.Update.Properties.Resources).
namespace Autodesk.Map.IM.Update.Properties
{
    public static class Resources
    {
        /// <summary>{0}: the label definition, {1}: the label class.</summary>
        public static string msgAddedLabelDefinitionToLabelFeatureClass2 => "Label definition {0} of label class {1} updated.";
    }
}
