// Stand-in for the Industry Model's Autodesk.Map.IM.CommandRegistry.API.ICommandRegistry: the
// commands a document's plug-ins register by name.
using System;

namespace Autodesk.Map.IM.CommandRegistry.API
{
    public interface ICommandRegistry
    {
        void Register(string commandName, string documentName, Action<object[]> execute);

        void Unregister(string commandName);
    }
}
