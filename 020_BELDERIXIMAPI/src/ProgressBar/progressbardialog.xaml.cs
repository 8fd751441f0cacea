/*
 * WPF progress window that exposes its progress data as the bindable StatusDisplay dependency
 * property and can be dragged with the mouse.
 */
using System.Windows;
using System.Windows.Input;

namespace BELDERIX.IM.API.ProgressBar
{
    /// <summary>
    /// Interaction logic for ProgressBarDialog.xaml
    /// </summary>
    public partial class ProgressBarDialog : Window
    {
        // Create Property due to display settings
        public ProgressDataWpf StatusDisplay
        {
            get { return GetValue(StatusDisplayProperty) as ProgressDataWpf; }
            set { SetValue(StatusDisplayProperty, value); }
        }

        /// <summary>
        /// The owner type comes from reflection inside this static initializer, which runs in this
        /// class, so it resolves to ProgressBarDialog.
        /// </summary>
        public static readonly DependencyProperty StatusDisplayProperty =
        DependencyProperty.Register("StatusDisplay", typeof(ProgressDataWpf), System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        // Constructor due to Initializing the Progressbar
        public ProgressBarDialog()
        {
            InitializeComponent();
        }

        private void ProgressBarDialog_DragStart(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left mouse button is pressed, so this handler suits only
            // a left-button-down event.
            DragMove();
        }
    }
}
