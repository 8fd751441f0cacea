/*
 * Mutation table user control that loads its markup, then uses any object passed in as its data
 * context.
 */
using System.Windows.Controls;

namespace BELDERIX.IM.CH.AVGBS.Converter.Views
{
    /// <summary>
    /// Interaction logic for MutationtableDetails.xaml
    /// </summary>
    public partial class MutationtableDetails : UserControl
    {
        #region Constructors

        public MutationtableDetails(object dataContext)
        {
            InitializeComponent();

            this.DataContext = dataContext;
        }

        #endregion Constructors
    }
}
