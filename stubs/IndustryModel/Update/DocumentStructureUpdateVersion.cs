// Stand-in for the Industry Model's Autodesk.Map.IM.Update.DocumentStructureUpdateVersion: a data
// model update step that runs a method.
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Update
{
    public class DocumentStructureUpdateVersion : DocumentStructureUpdateVersionBase
    {
        public delegate void StructureUpdateVersionMethod(DocumentStructure updateHelper);

        private readonly StructureUpdateVersionMethod update;

        public DocumentStructureUpdateVersion(VersionNumber version, string description, StructureUpdateVersionMethod update)
            : base(version, description)
        {
            this.update = update;
        }

        public override void Update(DocumentStructure updateHelper) => update(updateHelper);
    }
}
