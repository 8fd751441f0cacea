// Part of the host program: the Industry Model's command registry and command map (the services
// ICommandRegistry and ICommandAdapter of the application). Plug-ins register commands by name; a
// typed line with such a name runs the command with the rest of the line as its arguments.
using System;
using System.Collections.Generic;
using Autodesk.Map.IM.CommandRegistry.API;

namespace Belderix.Host
{
    public class HostCommandRegistry : ICommandRegistry, ICommandAdapter
    {
        private readonly Dictionary<string, CommandExecute> commands = new Dictionary<string, CommandExecute>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The commands of the command map, by name.</summary>
        public Dictionary<string, TBCommandAttribute> CommandMap { get; } = new Dictionary<string, TBCommandAttribute>(StringComparer.OrdinalIgnoreCase);

        public bool Register(string commandName, string documentName, CommandExecute commandExecute)
        {
            commands[commandName] = commandExecute;
            return true;
        }

        public bool Unregister(string commandName) => commands.Remove(commandName);

        public bool Unregister(string commandName, string documentName) => commands.Remove(commandName);

        public void AddCommandToMap(IList<TBCommandAttribute> commandAttributes)
        {
            foreach (var c in commandAttributes)
            {
                CommandMap[c.Name] = c;
            }
        }

        public bool Contains(string commandName) => commands.ContainsKey(commandName);

        public void Run(string commandName, object[] args) => commands[commandName](args);
    }
}
