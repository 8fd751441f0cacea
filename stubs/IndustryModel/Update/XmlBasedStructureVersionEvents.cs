// Stand-in for the Industry Model's Autodesk.Map.IM.Update.XmlBasedStructureVersionEvents: the events
// around one version of an XML data model update (sender: the DocumentStructure); AfterStructureUpdate
// is raised once the version's tables and views stand.
using System;

namespace Autodesk.Map.IM.Update
{
    public class XmlBasedStructureVersionEvents
    {
        public event EventHandler<XmlBasedStructureVersionEventArgs> BeforeStructureUpdate;

        public event EventHandler<XmlBasedStructureVersionEventArgs> AfterStructureUpdate;

        internal void OnBefore(object sender, Version version) => BeforeStructureUpdate?.Invoke(sender, new XmlBasedStructureVersionEventArgs(version));

        internal void OnAfter(object sender, Version version) => AfterStructureUpdate?.Invoke(sender, new XmlBasedStructureVersionEventArgs(version));
    }
}
