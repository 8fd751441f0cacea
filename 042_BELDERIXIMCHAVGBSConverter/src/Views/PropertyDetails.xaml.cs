/*
 * List-and-detail page for properties. The search box filters the list by a case-insensitive
 * substring of either the validation state or the property number, and each filter change reports
 * the visible row count to the view model. Selecting a row shows a PropertyProperty panel. Losing
 * list focus clears the selection but keeps the panel.
 */
using BELDERIX.IM.CH.AVGBS.Converter.Model;
using System;
using System.Linq;
using System.Windows;

namespace BELDERIX.IM.CH.AVGBS.Converter.Views
{
    /// <summary>
    /// Interaction logic for PropertyDetails.xaml
    /// </summary>
    public partial class PropertyDetails
    {
        /// <summary>
        /// Kept so that filtered row counts can be reported back to the view model.
        /// </summary>
        private PropertyDetailViewModel propertyDetailsModel;

        public PropertyDetails(PropertyDetailViewModel propDetailModel)
        {
            InitializeComponent();
            propertyDetailsModel = propDetailModel;
            DataContext = propDetailModel;
        }

        /// <summary>
        /// Init filter
        /// </summary>
        private void PropertyDetails_Loaded(object sender, RoutedEventArgs e)
        {
            RemoveFilter();
        }

        /// <summary>
        /// Filter properyty view
        /// </summary>
        private void Search_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Whitespace-only text is treated as no search: the box is reset to empty and every
            // row is shown again.
            if (String.IsNullOrWhiteSpace(SearchTextBox.Text))
            {
                RemoveFilter();
            }
            else
            {
                try
                {
                    // The predicate reads and lowercases the box text each time it runs. For
                    // example, "ok" keeps a row whose state is "OK", and "3" keeps property number
                    // "1234". A row with an empty number can match only through its state.
                    PropertyListView.Items.Filter = value =>
                    {
                        string searchString = (SearchTextBox.Text.ToLower());
                        PropertyDetailProperty property = value as PropertyDetailProperty;

                        if (property.ValidateOverallState.ToLower().Contains(searchString))
                        { return true; }

                        if (String.IsNullOrEmpty(property.PropertyNumber))
                        { return false; }

                        if (property.PropertyNumber.ToLower().Contains(searchString))
                        { return true; }

                        return false;
                    };
                    SetListCounter();
                }
                catch
                {
                    // SKIP
                }
            }
        }
        private void RemoveSearch_Click(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            RemoveFilter();
        }
        /// <summary>
        /// Clears the text, drops the filter and refreshes the view before counting, so the
        /// reported count is the full list.
        /// </summary>
        private void RemoveFilter()
        {
            SearchTextBox.Text = String.Empty;
            PropertyListView.Items.Filter = null;
            PropertyListView.Items.Refresh();
            SetListCounter();
        }
        private void SetListCounter()
        {
            propertyDetailsModel.SetListCounter(PropertyListView.Items.Count);
        }

        /// <summary>
        /// Show property details
        /// </summary>
        private void PropertyListView_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            ShowPropertyDetails();
        }
        /// <summary>
        /// Clearing the selection triggers SelectionChanged with no item. ShowPropertyDetails then
        /// returns early and the last panel stays on screen.
        /// </summary>
        private void PropertyListView_LostFocus(object sender, RoutedEventArgs e)
        {
            PropertyListViewRemoveSelection();
        }
        private void PropertyListViewRemoveSelection()
        {
            try
            {
                PropertyListView.UnselectAll();
            }
            catch
            { }
        }
        private void ShowPropertyDetails()
        {
            PropertyDetailProperty property = null;
            try
            {
                property = PropertyListView.SelectedItem as PropertyDetailProperty;
            }
            catch
            { }

            if (property == null)
            {
                return;
            }

            // A new PropertyProperty panel is built from the selected row, and the viewer is
            // scrolled to the top so each property starts at its beginning.
            PropertyProperty pp = new PropertyProperty(property);
            PropertyScrollViewer.Content = pp;
            PropertyScrollViewer.ScrollToTop();
        }
    }
}
