// Stand-in for the Industry Model's Autodesk.Map.IM.Update.XmlBasedStructureVersionEvents: the events
// of one version of a data model file; AfterStructureUpdate is raised (sender: the DocumentStructure)
// once the tables of the version stand.
using System;

namespace Autodesk.Map.IM.Update
{
    public class XmlBasedStructureVersionEvents
    {
        public event EventHandler AfterStructureUpdate;

        internal void RaiseAfterStructureUpdate(DocumentStructure updateHelper) => AfterStructureUpdate?.Invoke(updateHelper, EventArgs.Empty);
    }
}
