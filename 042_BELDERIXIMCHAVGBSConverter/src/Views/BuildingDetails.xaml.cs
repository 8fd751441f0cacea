/*
 * List-and-detail page for buildings. Typing in the search box filters the list by a
 * case-insensitive substring of either the validation state or the building number. After every
 * filter change, the number of visible rows is pushed to the view model. Selecting a row shows a
 * BuildingDetailsBuilding panel in the scroll viewer. Losing list focus clears the selection.
 */
using BELDERIX.IM.CH.AVGBS.Converter.Model;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BELDERIX.IM.CH.AVGBS.Converter.Views {
    /// <summary>
    /// Interaction logic for BuildingDetails.xaml
    /// </summary>
    public partial class BuildingDetails : UserControl {
        /// <summary>
        /// Kept after construction so that visible-row counts can be reported back to it.
        /// </summary>
        private BuildingDetailViewModel buildingDetailsModel;
        public BuildingDetails(BuildingDetailViewModel buildDetailModel) {
            this.InitializeComponent();
            buildingDetailsModel = buildDetailModel;
            this.DataContext = buildDetailModel;
        }

        /// <summary>
        /// Resets the search on load, so the counter starts at the full, unfiltered item count.
        /// </summary>
        private void BuildingDetails_Loaded(object sender, RoutedEventArgs e) {
            this.RemoveFilter();
        }

        /// <summary>
        /// Whitespace-only text counts as empty and clears the filter. Otherwise the predicate
        /// lowercases the current text each time it runs. For example, typing "12" keeps a building
        /// numbered "1205". A building whose number is empty is kept only if its state matches.
        /// </summary>
        private void Search_KeyUp(object sender, KeyEventArgs e) {
            if (string.IsNullOrWhiteSpace(SearchTextBox.Text)) {
                this.RemoveFilter();
            } else {
                try {
                    this.BuildingListView.Items.Filter = value => {
                        string testText = SearchTextBox.Text.ToLower();
                        if (value is BuildingDetail val && val.ValidateOverallState.ToLower().Contains(testText)) {
                            return true;
                        }

                        var test = value as BuildingDetail;
                        if (string.IsNullOrEmpty(test.BuildingNumber)) {
                            return false;
                        }

                        if (test.BuildingNumber.ToLower().Contains(testText)) {
                            return true;
                        }

                        return false;
                    };
                    // Items.Count counts only the rows that pass the filter, so the view model
                    // receives the number of matches.
                    this.SetListCounter();
                }
                catch (Exception ex) {
                    Console.WriteLine(ex.Message);
                }
            }
        }

        private void RemoveSearch_Click(object sender, MouseButtonEventArgs e) {
            this.RemoveFilter();
        }

        /// <summary>
        /// The text is cleared, the filter removed and the view refreshed before counting, so the
        /// count covers the whole list.
        /// </summary>
        private void RemoveFilter() {
            SearchTextBox.Text = string.Empty;
            BuildingListView.Items.Filter = null;
            BuildingListView.Items.Refresh();
            this.SetListCounter();
        }

        private void SetListCounter() { 
            this.buildingDetailsModel.SetListCounter(this.BuildingListView.Items.Count);
        }

        private void BuildingListView_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            this.ShowBuildingDetails();
        }

        /// <summary>
        /// After UnselectAll, the SelectionChanged handler sees no selected item and returns early.
        /// The last detail panel therefore stays visible.
        /// </summary>
        private void BuildingListView_LostFocus(object sender, RoutedEventArgs e) {
            this.BuildingListViewRemoveSelection();
        }

        private void BuildingListViewRemoveSelection() {
            try {
                this.BuildingListView.UnselectAll();
            }
            catch{
            }
        }

        private void ShowBuildingDetails() {
            BuildingDetail buildingDetails = null;
            try {
                buildingDetails = this.BuildingListView.SelectedItem as BuildingDetail;
            }
            catch {
            }

            // Nothing is selected, for example after focus leaves the list, so the current panel
            // is kept.
            if(buildingDetails == null) {
                return;
            }

            BuildingDetailsBuilding detailContent = new BuildingDetailsBuilding(buildingDetails);
            BuildingScrollViewer.Content = detailContent;
            // Each newly shown building starts at the top of the scroll viewer.
            BuildingScrollViewer.ScrollToTop();
        }
    }
}
