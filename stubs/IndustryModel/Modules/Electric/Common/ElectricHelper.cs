// Stand-in for the Industry Model Electric module's ElectricHelper: one per document connection, with
// the electric explorer fly-in of the document.
using System.Collections.Generic;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Modules.Electric.Common.Forms;

namespace Autodesk.Map.IM.Modules.Electric.Common
{
    public class ElectricHelper : IElectricHelper
    {
        private static readonly Dictionary<TBConnection, ElectricHelper> Helpers = new Dictionary<TBConnection, ElectricHelper>();
        private readonly TBConnection connection;

        private ElectricHelper(TBConnection connection)
        {
            this.connection = connection;
            ElectricExplorer = new ElectricExplorerDocumentFlyIn { Document = connection.GetDocument() };
            ExplorerSettings = ElectricExplorerSettings.GetInstance(ElectricExplorer);
        }

        public static IElectricHelper GetInstance(TBConnection connection)
        {
            if (!Helpers.TryGetValue(connection, out var helper))
            {
                helper = new ElectricHelper(connection);
                Helpers[connection] = helper;
            }
            return helper;
        }

        public DocumentFlyIn ElectricExplorer { get; }

        public ElectricExplorerSettings ExplorerSettings { get; }

        public void ShowMessageToUser(string message, bool isError, bool showDialog = false) =>
            Editor.Output.WriteLine($"{(isError ? "Error" : "Message")}: {message}");

        public void UnhighlightFeatures()
        {
        }

        /// <summary>An action may start when the map is there (when it needs one).</summary>
        public bool CheckActionStartConditions(bool mapNeeded) => !mapNeeded || connection.GetDocument()?.Map.IsConnected() == true;
    }
}
