// Stand-in for the Industry Model's XmlBasedStructureVersionEvents: the events raised around one version step of an XML structure update.
using System;

namespace Autodesk.Map.IM.Update.Xml
{

    public class XmlBasedStructureVersionEvents
    {
        public event EventHandler BeforeStructureUpdate;

        public event EventHandler AfterStructureUpdate;

        internal void RaiseBefore(object sender) => BeforeStructureUpdate?.Invoke(sender, EventArgs.Empty);

        internal void RaiseAfter(object sender) => AfterStructureUpdate?.Invoke(sender, EventArgs.Empty);
    }
}
