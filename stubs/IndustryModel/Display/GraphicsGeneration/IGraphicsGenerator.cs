// Stand-in for the Industry Model's Autodesk.Map.IM.Display.GraphicsGeneration.IGraphicsGenerator:
// the application's service that draws the maps with the loaded display model.
namespace Autodesk.Map.IM.Display.GraphicsGeneration
{
    public interface IGraphicsGenerator
    {
        /// <summary>The loaded display model; null while none is loaded.</summary>
        DisplayModelManagement.IDisplayModel DisplayModel { get; }
    }
}
