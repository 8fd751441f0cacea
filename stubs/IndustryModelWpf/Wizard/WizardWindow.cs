// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.WpfControls.Wizard.WizardWindow: the window a
// DefaultWizardController builds for a wizard.
using System.Windows;

namespace Autodesk.Map.IM.Forms.WpfControls.Wizard
{
    public class WizardWindow : Window
    {
    }
}
