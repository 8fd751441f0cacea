// Stand-in for the Industry Model's Autodesk.Map.IM.CommandRegistry.API.ICommandRegistry: the host's
// commands by name, each bound to a document.
namespace Autodesk.Map.IM.CommandRegistry.API
{
    public interface ICommandRegistry
    {
        bool Register(string commandName, string documentName, CommandExecute commandExecute);

        bool Unregister(string commandName);

        bool Unregister(string commandName, string documentName);
    }
}
