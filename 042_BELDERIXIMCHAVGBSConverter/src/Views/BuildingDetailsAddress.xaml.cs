/*
 * Code-behind for a view that shows one building address: the given address object becomes the
 * data context that the markup's bindings read from.
 */
using BELDERIX.IM.CH.AVGBS.Converter.Model;
using System;
using System.Windows;

namespace BELDERIX.IM.CH.AVGBS.Converter.Views
{
    /// <summary>
    /// Interaction logic for BuildingDetailsAddress.xaml
    /// </summary>
    public partial class BuildingDetailsAddress
    {
        public BuildingDetailsAddress(BuildingDetailBuildingAddress detailAddress)
        {
            DataContext = detailAddress;
            InitializeComponent();
        }
    }
}
