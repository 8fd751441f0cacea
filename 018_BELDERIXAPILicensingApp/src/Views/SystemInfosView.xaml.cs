using BELDERIX.API.LicensingApp.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace BELDERIX.API.LicensingApp.Views
{
    /// <summary>
    /// Interaction logic for SystemInfosView.xaml: user, computer and identifiers of this system,
    /// with the export of the system information and the import and removal of offline licences.
    /// </summary>
    public partial class SystemInfosView : UserControl
    {
        private MainViewModel mainViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemInfosView"/> class.
        /// </summary>
        /// <param name="mainViewModel">Das <see cref="MainViewModel"/> für den Datenaustausch zwischen ViewModel und View.</param>
        public SystemInfosView(MainViewModel mainViewModel)
        {
            this.mainViewModel = mainViewModel;
            DataContext = this.mainViewModel;

            InitializeComponent();
        }

        private void ExportLicenseInformationButton_Click(object sender, RoutedEventArgs e)
        {
            mainViewModel.ExportLicenseInformation();
        }

        private void ImportLicenseFileButton_Click(object sender, RoutedEventArgs e)
        {
            mainViewModel.ImportLicenseFile();
        }

        private void DeleteLicenseFileButton_Click(object sender, RoutedEventArgs e)
        {
            mainViewModel.DeleteLicenseFile();
        }
    }
}
