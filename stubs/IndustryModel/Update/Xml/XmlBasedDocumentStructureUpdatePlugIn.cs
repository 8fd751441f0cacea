// Stand-in for the Industry Model's Autodesk.Map.IM.Update.Xml.XmlBasedDocumentStructureUpdatePlugIn:
// a data model update defined by an XML file (or embedded resource) and steps written in code.
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Update.Xml
{
    public abstract class XmlBasedDocumentStructureUpdatePlugIn
    {
        /// <summary>The document the update runs on.</summary>
        public TBConnection TBConnection { get; set; }

        protected VersionGraph VersionGraph { get; } = new VersionGraph();

        protected ResourceTranslator DataModelResourceTranslator { get; set; } = new ResourceTranslator(null);

        protected abstract void GetXmlStructurePath(out FileInfo xmlStructureUpdateFile, out string fullQualifiedXmlStructureUpdateResourceName);

        protected abstract ICollection<DocumentStructureUpdateVersionBase> GetConventionalStructureVersions();

        protected abstract void AttachVersionEvents(IDictionary<Version, XmlBasedStructureVersionEvents> versionEvents);
    }
}
