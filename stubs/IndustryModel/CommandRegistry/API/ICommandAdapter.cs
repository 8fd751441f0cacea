// Stand-in for the Industry Model's Autodesk.Map.IM.CommandRegistry.API.ICommandAdapter: puts commands
// into the host's command map.
using System.Collections.Generic;

namespace Autodesk.Map.IM.CommandRegistry.API
{
    public interface ICommandAdapter
    {
        void AddCommandToMap(IList<TBCommandAttribute> commands);
    }
}
