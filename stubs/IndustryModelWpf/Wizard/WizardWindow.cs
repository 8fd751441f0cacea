// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.WpfControls.Wizard.WizardWindow: the window
// of a wizard, with its navigation panel's pages and buttons.
using System.Windows;

namespace Autodesk.Map.IM.Forms.WpfControls.Wizard
{
    public class WizardWindow : Window
    {
    }
}
