// Stand-in for the Industry Model's TBGridViewContextMenuItemEventArgs: a context menu item of a grid of
// features was clicked, with the selected features of the grid.
using System.Collections.Generic;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms.UserControls.MenuAttributes;

namespace Autodesk.Map.IM.Forms.UserControls.GridView
{
    public class TBGridViewContextMenuItemEventArgs : MenuItemEventArgs
    {
        public TBGridViewContextMenuItemEventArgs(IEnumerable<Feature> selectedFeatures)
        {
            SelectedFeatures = new List<Feature>(selectedFeatures);
        }

        public List<Feature> SelectedFeatures { get; }

        /// <summary>The grid selects all its rows (called by the menu item).</summary>
        public List<Feature> AllFeatures { get; } = new List<Feature>();
    }
}
