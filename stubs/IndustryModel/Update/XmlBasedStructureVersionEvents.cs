// Stand-in for the Industry Model's Autodesk.Map.IM.Update.XmlBasedStructureVersionEvents: the
// events around one version of an XML data model update.
using System;

namespace Autodesk.Map.IM.Update
{
    public class XmlBasedStructureVersionEvents
    {
        public event EventHandler BeforeStructureUpdate;

        public event EventHandler AfterStructureUpdate;

        internal void OnBefore(object sender) => BeforeStructureUpdate?.Invoke(sender, EventArgs.Empty);

        internal void OnAfter(object sender) => AfterStructureUpdate?.Invoke(sender, EventArgs.Empty);
    }
}
