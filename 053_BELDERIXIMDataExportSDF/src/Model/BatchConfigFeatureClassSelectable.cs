/*
 * Holds one feature class entry for a selection list, with its name, description and a selected
 * flag, and raises PropertyChanged when the flag is set so that bound views refresh.
 */
using System.Runtime.CompilerServices;

namespace BELDERIX.IM.Data.Export.SDF.Model
{
    public class BatchConfigFeatureClassSelectable : System.ComponentModel.INotifyPropertyChanged
    {
        private bool selected;
        public bool Selected
        {
            get { return selected; }
            // Notifies on every assignment, even when the value is unchanged.
            set { selected = value; OnPropertyChanged(); }
        }

        public string Name { get; set; }
        public string Description { get; set; }
        public string DisplayText
        {
            // For example, Description "Pipes" and Name "PIPE" give "Pipes (PIPE)"; no change
            // notification is raised for this property.
            get { return Description + " (" + Name + ")"; }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public BatchConfigFeatureClassSelectable(string featureClassName, string featureClassDescription)
        {
            Name = featureClassName;
            Description = featureClassDescription;
        }

        /// <summary>
        /// Toggles Selected through its setter, so each call raises exactly one change
        /// notification.
        /// </summary>
        public void ChangeSelected()
        {
            if (Selected == true)
            {
                this.Selected = false;
                return;
            }
            this.Selected = true;
        }
    }
}
