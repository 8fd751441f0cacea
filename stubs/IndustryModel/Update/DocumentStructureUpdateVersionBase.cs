// Stand-in for the Industry Model's Autodesk.Map.IM.Update.DocumentStructureUpdateVersionBase: one
// step of a data model update, bringing the document to its version.
namespace Autodesk.Map.IM.Update
{
    public abstract class DocumentStructureUpdateVersionBase
    {
        protected DocumentStructureUpdateVersionBase(VersionNumber version, string description)
        {
            Version = version;
            Description = description;
        }

        public VersionNumber Version { get; }

        public string Description { get; }

        public abstract void Update(DocumentStructure updateHelper);
    }
}
