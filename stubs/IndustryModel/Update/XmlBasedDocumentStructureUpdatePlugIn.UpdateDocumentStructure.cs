// Stand-in for the Industry Model's Autodesk.Map.IM.Update.XmlBasedDocumentStructureUpdatePlugIn, the
// entry the host's update wizard calls: it brings the document (TBConnection) up to date; a plug-in may
// refuse by throwing a StructureUpdateException before it calls the base.
using Autodesk.Map.IM.Data.Util;

namespace Autodesk.Map.IM.Update
{
    public abstract partial class XmlBasedDocumentStructureUpdatePlugIn
    {
        public virtual void UpdateDocumentStructure(IStatusDisplay status) => Update(new DocumentStructure(TBConnection));
    }
}
