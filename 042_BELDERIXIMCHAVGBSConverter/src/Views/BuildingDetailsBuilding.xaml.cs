/*
 * Code-behind for a building detail view. The given building becomes the data context, and one
 * address child view is stacked for each entry in its address list. A mouse click opens a modal
 * window that lists the building's check results. The click is ignored when the building has no
 * check results.
 */
using BELDERIX.IM.CH.AVGBS.Converter.Model;
using System;
using System.Linq;
using System.Windows;

namespace BELDERIX.IM.CH.AVGBS.Converter.Views
{
    /// <summary>
    /// Interaction logic for BuildingDetailsBuilding.xaml
    /// </summary>
    public partial class BuildingDetailsBuilding
    {
        /// <summary>
        /// Kept so the address list and the check results can be read after construction without
        /// casting DataContext.
        /// </summary>
        private BuildingDetail detailsBuildingModel;

        public BuildingDetailsBuilding(BuildingDetail buildingModel)
        {
            InitializeComponent();
            DataContext = buildingModel;
            detailsBuildingModel = buildingModel;
            // Must run after InitializeComponent, because BuildingAdressStackpanel is only
            // assigned once the markup is loaded.
            ShowAdresses();
        }

        /// <summary>
        /// Add adresses of building
        /// </summary>
        private void ShowAdresses()
        {
            if (detailsBuildingModel.AddressModelList.Count == 0)
            {
                return;
            }

            foreach (BuildingDetailBuildingAddress address in detailsBuildingModel.AddressModelList)
            {
                BuildingDetailsAddress buildingDetailsAdress = new BuildingDetailsAddress(address);
                BuildingAdressStackpanel.Children.Add(buildingDetailsAdress);
            }
        }

        /// <summary>
        /// Show result view
        /// </summary>
        private void ValidateOverallCheck_Click(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ShowValidationResult();
        }
        private void ShowValidationResult()
        {
            // With no entries, no dialog opens and the click does nothing visible.
            if (detailsBuildingModel.CheckResultEntrys.Count < 1)
            {
                return;
            }

            ValidationResultView dd = new ValidationResultView(detailsBuildingModel.CheckResultEntrys);
            dd.ShowDialog();
        }
    }
}
