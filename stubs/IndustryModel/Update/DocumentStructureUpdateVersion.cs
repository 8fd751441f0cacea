// Stand-in for the Industry Model's Autodesk.Map.IM.Update.DocumentStructureUpdateVersion: a data
// model update step that runs a method.
using System;
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Update
{
    public class DocumentStructureUpdateVersion : DocumentStructureUpdateVersionBase
    {
        private readonly Action<DocumentStructure> update;

        public DocumentStructureUpdateVersion(VersionNumber version, string description, Action<DocumentStructure> update)
            : base(version, description)
        {
            this.update = update;
        }

        public override void Update(DocumentStructure updateHelper) => update(updateHelper);
    }
}
