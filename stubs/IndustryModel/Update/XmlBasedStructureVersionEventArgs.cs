// Stand-in for the Industry Model's Autodesk.Map.IM.Update.XmlBasedStructureVersionEventArgs: the
// version whose structure update an event belongs to.
using System;

namespace Autodesk.Map.IM.Update
{
    public class XmlBasedStructureVersionEventArgs : EventArgs
    {
        public XmlBasedStructureVersionEventArgs(Version version)
        {
            Version = version;
        }

        public Version Version { get; }
    }
}
