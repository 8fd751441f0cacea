/*
 * General page whose button opens a source file through the model held as data context. Only when
 * opening returns true does the page ask the model to navigate to the data.
 */
using BELDERIX.IM.CH.AVGBS.Converter.Model;
using System.Windows;
using System.Windows.Controls;

namespace BELDERIX.IM.CH.AVGBS.Converter.Views
{
    /// <summary>
    /// Interaction logic for MainGeneral.xaml
    /// </summary>
    public partial class MainGeneral : UserControl
    {
        #region Constructors

        public MainGeneral(MainWindowModel dataContext)
        {
            InitializeComponent();

            this.DataContext = dataContext;
        }

        #endregion Constructors

        #region Methods

        private void UiBtnGeneralConvert_Click(object sender, RoutedEventArgs e)
        {
            // The cast expects the data context to still be the MainWindowModel passed to the
            // constructor. Any other type makes it throw.
            MainWindowModel mainWindowModel = (MainWindowModel)this.DataContext;
            bool isOpenSourcFile = mainWindowModel.OpenSourceFile();

            if (!isOpenSourcFile)
            {
                return;
            }

            mainWindowModel.NavigateToData();
        }

        #endregion Methods
    }
}
