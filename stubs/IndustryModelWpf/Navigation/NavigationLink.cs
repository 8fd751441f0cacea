// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.WpfControls.Navigation.NavigationLink: one
// step of a wizard, a label and the page it shows.
using System.Windows.Controls;

namespace Autodesk.Map.IM.Forms.WpfControls.Navigation
{
    public class NavigationLink : ContentControl
    {
        public string Label { get; set; }

        /// <summary>The state (page name) the wizard is about to show; Handled stops the navigation.</summary>
        public class NavigatedEventArgs : System.EventArgs
        {
            public NavigatedEventArgs(string stateName)
            {
                StateName = stateName;
            }

            public string StateName { get; }

            public bool Handled { get; set; }
        }
    }
}
