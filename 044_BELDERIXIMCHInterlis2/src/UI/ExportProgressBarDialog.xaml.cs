/*
 * A window that exposes an ExportProgressDataWpf as the bindable StatusDisplay dependency
 * property, which only code in the same assembly can set. The user can move the window by dragging
 * it with the mouse.
 */
namespace BELDERIX.IM.CH.Interlis2.UI
{
    using Autodesk.Map.IM.Forms.WpfControls.UserControls;
    using System.Windows;
    using System.Windows.Input;

    /// <summary>
    /// Interaction logic for ExportProgressBarDialog.xaml
    /// </summary>
    public partial class ExportProgressBarDialog : Window
    {
        /// <summary>
        /// The owner type is found by reflection on the static initializer, so it resolves to
        /// ExportProgressBarDialog itself.
        /// </summary>
        public static readonly DependencyProperty StatusDisplayProperty = DependencyProperty.Register("StatusDisplay", typeof(ExportProgressDataWpf), System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public ExportProgressDataWpf StatusDisplay
        {
            get { return GetValue(StatusDisplayProperty) as ExportProgressDataWpf; }
            internal set { SetValue(StatusDisplayProperty, value); }
        }

        public ExportProgressBarDialog()
        {
            this.InitializeComponent();
        }

        private void ProgressBarDialog_DragStart(object sender, MouseButtonEventArgs e)
        {
            // WPF's DragMove throws unless the left mouse button is pressed.
            this.DragMove();
        }

    }
}
