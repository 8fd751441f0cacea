// Stand-in for the Industry Model's Autodesk.Map.IM.Update.Xml.VersionGraph: the versions of an XML
// data model, merged into the full model.
namespace Autodesk.Map.IM.Update.Xml
{
    public class VersionGraph
    {
        private readonly UpdateVersionNode full = new UpdateVersionNode();

        /// <summary>The model as all its versions together define it.</summary>
        public UpdateVersionNode GetFullVersion(bool includeDeleted, bool includeOptional, bool includeConventional) => full;
    }
}
