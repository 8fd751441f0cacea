// Stand-in for the Industry Model's DocumentStructureUpdateVersionBase: one version step of a structure update.
using Autodesk.Map.IM.Data;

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
