// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.PlugIn: one plug-in loaded for a document
// (an entry of Document.PlugIns): its kind, its class name and the plug-in object (the member
// PlugIn, which C# lets a class have only from its base: PlugInEntry).
namespace Autodesk.Map.IM.Forms
{
    public class PlugIn : PlugInEntry
    {
        public PlugIn(TbpReader.PlugInType plugInType, string className, object plugIn)
            : base(plugIn)
        {
            PlugInType = plugInType;
            ClassName = className;
        }

        public TbpReader.PlugInType PlugInType { get; }

        public string ClassName { get; }
    }
}
