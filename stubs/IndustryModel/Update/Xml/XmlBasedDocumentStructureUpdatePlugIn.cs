// Stand-in for the Industry Model's XmlBasedDocumentStructureUpdatePlugIn: a structure update whose structure comes from an XML (.genx) file or resource, with coded steps beside it.
using System.Collections.Generic;
using System.IO;

namespace Autodesk.Map.IM.Update.Xml
{

    public abstract class XmlBasedDocumentStructureUpdatePlugIn : DocumentStructureUpdatePlugIn
    {
        protected abstract void GetXmlStructurePath(out FileInfo xmlStructureUpdateFile, out string fullQualifiedXmlStructureUpdateResourceName);

        protected virtual void AttachVersionEvents(IDictionary<System.Version, XmlBasedStructureVersionEvents> versionEvents)
        {
        }
    }
}
