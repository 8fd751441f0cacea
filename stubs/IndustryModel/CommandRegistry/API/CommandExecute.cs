// Stand-in for the Industry Model's Autodesk.Map.IM.CommandRegistry.API.CommandExecute: the action of
// a registered command, with the command's arguments.
namespace Autodesk.Map.IM.CommandRegistry.API
{
    public delegate void CommandExecute(object[] args);
}
