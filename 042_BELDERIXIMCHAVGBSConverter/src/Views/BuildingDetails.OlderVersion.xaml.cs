/*
 * Building detail user control that loads its markup and then takes any object passed in as its
 * data context. The address text box selection handler has an empty body.
 */
using System.Windows.Controls;

namespace BELDERIX.IM.CH.AVGBS.Converter.Views
{
    /// <summary>
    /// Interaction logic for BuildingDetails.xaml
    /// </summary>
    public partial class BuildingDetails : UserControl
    {
        #region Constructors

        public BuildingDetails(object dataContext)
        {
            InitializeComponent();

            this.DataContext = dataContext;
        }

        #endregion Constructors

        #region Methods

        private void uiTxtBx_BuildingAddressID_SelectionChanged(object sender, System.Windows.RoutedEventArgs e)
        {
        }

        #endregion Methods
    }
}
