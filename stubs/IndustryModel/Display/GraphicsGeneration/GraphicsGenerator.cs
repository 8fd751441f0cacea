// The stand-in's graphics generator service (see IGraphicsGenerator): holds the display model the
// host has loaded.
namespace Autodesk.Map.IM.Display.GraphicsGeneration
{
    public class GraphicsGenerator : IGraphicsGenerator
    {
        public DisplayModelManagement.IDisplayModel DisplayModel { get; set; }
    }
}
