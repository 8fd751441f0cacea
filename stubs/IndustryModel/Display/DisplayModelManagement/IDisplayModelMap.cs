// Stand-in for the Industry Model's Autodesk.Map.IM.Display.DisplayModelManagement.IDisplayModelMap:
// a map of a display model: its definition (a Schema.DisplayModelMapType) and its layers.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Display.DisplayModelManagement
{
    public interface IDisplayModelMap
    {
        object Definition { get; }

        IEnumerable<IDisplayModelMapLayer> Layers { get; }
    }
}
