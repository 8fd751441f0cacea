// Stand-in for the Industry Model Electric module's ElectricExplorerCommand: a command of the explorer,
// announced when it starts and ends.
using System;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Map.IM.Forms;

namespace Autodesk.Map.IM.Modules.Electric.Common
{
    public class ElectricExplorerCommand : IDisposable
    {
        private readonly string name;

        public ElectricExplorerCommand(DocumentFlyIn explorer, string name, bool lockExplorer)
        {
            this.name = name;
            Editor.Output.WriteLine($"Explorer command {name}");
        }

        public void Dispose() => Editor.Output.WriteLine($"Explorer command {name} done");
    }
}
