// Stand-in for the Industry Model's Autodesk.Map.IM.Update.DocumentStructureUpdateVersionBase: one
// version step of a data model update.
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

        /// <summary>Brings the document to this version.</summary>
        public abstract void Execute(DocumentStructure documentStructure);
    }
}
