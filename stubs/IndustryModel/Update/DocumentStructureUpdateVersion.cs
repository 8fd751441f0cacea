// Stand-in for the Industry Model's Autodesk.Map.IM.Update.DocumentStructureUpdateVersion: a version
// step that runs a method.
namespace Autodesk.Map.IM.Update
{
    public class DocumentStructureUpdateVersion : DocumentStructureUpdateVersionBase
    {
        public delegate void StructureUpdateVersionMethod(DocumentStructure updateHelper);

        private readonly StructureUpdateVersionMethod method;

        public DocumentStructureUpdateVersion(VersionNumber version, string description, StructureUpdateVersionMethod method)
            : base(version, description)
        {
            this.method = method;
        }

        public override void Execute(DocumentStructure documentStructure) => method(documentStructure);
    }
}
