// Stand-in for the Industry Model's Autodesk.Map.IM.Services.ICommandAdapter: puts commands into the
// host's command map.
using System.Collections.Generic;
using Autodesk.Map.IM.CommandRegistry.API;

namespace Autodesk.Map.IM.Services
{
    public interface ICommandAdapter
    {
        void AddCommandToMap(List<TBCommandAttribute> commands);
    }
}
