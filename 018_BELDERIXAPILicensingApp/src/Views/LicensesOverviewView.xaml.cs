using BELDERIX.API.LicensingApp.ViewModels;
using System.Windows.Controls;

namespace BELDERIX.API.LicensingApp.Views
{
    /// <summary>
    /// Interaction logic for LicensesOverviewView.xaml.
    /// </summary>
    public partial class LicensesOverviewView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LicensesOverviewView"/> class.
        /// </summary>
        /// <param name="mainViewModel">Das <see cref="MainViewModel"/> für den Datenaustausch zwischen ViewModel und View.</param>
        public LicensesOverviewView(MainViewModel mainViewModel)
        {
            // DataContext is set before InitializeComponent, so bindings in the XAML resolve
            // against the shared view model as soon as they are created.
            DataContext = mainViewModel;

            InitializeComponent();
        }
    }
}
