// Stand-in for the Industry Model Electric module's IElectricHelper: the electric module of a document
// (its explorer, its settings and messages to the user).
using Autodesk.Map.IM.Forms;

namespace Autodesk.Map.IM.Modules.Electric.Common
{
    public interface IElectricHelper
    {
        DocumentFlyIn ElectricExplorer { get; }

        ElectricExplorerSettings ExplorerSettings { get; }

        void ShowMessageToUser(string message, bool isError, bool showDialog = false);

        void UnhighlightFeatures();

        bool CheckActionStartConditions(bool mapNeeded);
    }
}
