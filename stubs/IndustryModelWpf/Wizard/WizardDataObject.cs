// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.WpfControls.Wizard.WizardDataObject: the
// state shared by the pages of one wizard run, bound to them as their DataContext.
using System.ComponentModel;

namespace Autodesk.Map.IM.Forms.WpfControls.Wizard
{
    public class WizardDataObject : INotifyPropertyChanged
    {
        public WizardDataObject(Document document)
        {
            Document = document;
        }

        public Document Document { get; }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
