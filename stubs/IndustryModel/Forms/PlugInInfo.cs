// Stand-in for what the Industry Model knows of a plug-in (ApplicationPlugIn.PlugIn): its name
// and the assembly it comes from.
using System;

namespace Autodesk.Map.IM.Forms
{
    public class PlugInInfo
    {
        public PlugInInfo(Type type)
        {
            Name = type.Name;
            AssemblyName = type.Assembly.GetName().Name;
        }

        public string Name { get; }

        public string AssemblyName { get; }
    }
}
