// Stand-in for the Industry Model's Autodesk.Map.IM.Services.ICommandRegistry: the host's commands by
// name, each bound to a document.
using Autodesk.Map.IM.CommandRegistry.API;

namespace Autodesk.Map.IM.Services
{
    public interface ICommandRegistry
    {
        void Register(string commandName, string documentName, CommandExecute commandExecute);

        void Unregister(string commandName);
    }
}
