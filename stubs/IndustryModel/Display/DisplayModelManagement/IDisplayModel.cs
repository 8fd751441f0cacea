// Stand-in for the Industry Model's Autodesk.Map.IM.Display.DisplayModelManagement.IDisplayModel: a
// display model with its maps.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Display.DisplayModelManagement
{
    public interface IDisplayModel
    {
        IList<IDisplayModelMap> Maps { get; }
    }
}
