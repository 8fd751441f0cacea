// Stand-in part of the Industry Model's Autodesk.Map.IM.Forms.PlugIn: its plug-in object (see PlugIn).
namespace Autodesk.Map.IM.Forms
{
    public class PlugInEntry
    {
        protected PlugInEntry(object plugIn)
        {
            PlugIn = plugIn;
        }

        public object PlugIn { get; }
    }
}
