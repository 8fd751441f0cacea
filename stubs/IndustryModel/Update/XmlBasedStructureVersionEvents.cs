// Stand-in for the Industry Model's Autodesk.Map.IM.Update.XmlBasedStructureVersionEvents: what runs
// before and after the structure of a data model version is updated.
using System;

namespace Autodesk.Map.IM.Update
{
    public class XmlBasedStructureVersionEvents
    {
        public event EventHandler<XmlBasedStructureVersionEventArgs> BeforeStructureUpdate;

        public event EventHandler<XmlBasedStructureVersionEventArgs> AfterStructureUpdate;

        internal void OnBeforeStructureUpdate(object sender, Version version) => BeforeStructureUpdate?.Invoke(sender, new XmlBasedStructureVersionEventArgs(version));

        internal void OnAfterStructureUpdate(object sender, Version version) => AfterStructureUpdate?.Invoke(sender, new XmlBasedStructureVersionEventArgs(version));
    }
}
