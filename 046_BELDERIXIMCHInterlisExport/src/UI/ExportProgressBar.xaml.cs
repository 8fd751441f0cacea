using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media;

using Autodesk.Map.IM.Forms.WpfControls;


namespace BELDERIX.IM.CH.InterlisExport.UI {
	/// <summary>
	/// Interaction logic for ExportProgressBar.xaml
	/// </summary>
	public partial class ExportProgressBar : Window {

		public ExportProgressBar() {
			InitializeComponent();
			Icon = (ImageSource) Autodesk.Map.IM.ImageResources.Desktop.WPFIcons.GetIcon( Autodesk.Map.IM.ImageResources.Desktop.IconNames.ImportIcon );
			SourceInitialized += new EventHandler( ExportProgressBar_SourceInitialized );
		}

		/// <summary>
		/// Owning the WPF window by a Windows Forms handle keeps it above that form and lets
		/// CenterOwner place it.
		/// </summary>
		internal void SetWinformsOwner( System.Windows.Forms.Form parentForm ) {
			if( parentForm == null ) {
				throw new ArgumentNullException( nameof( parentForm ) );
			}
			var windowInteropHelper = new System.Windows.Interop.WindowInteropHelper( this );
			windowInteropHelper.Owner = parentForm.Handle;
		}

		#region Win32 Interoperation to remove close button

		/// <summary>
		/// Index and flag for the window style word read and written through user32.
		/// </summary>
		private const Int32 GWL_STYLE = -16;
		private const UInt32 WS_SYSMENU = 0x00080000;

		// we need user32.dll (the main windows API) to get and set the window style
		[DllImport( "user32.dll", SetLastError = true )]
		private static extern Int32 GetWindowLong( IntPtr hWnd, Int32 nIndex );

		[DllImport( "user32.dll" )]
		private static extern Int32 SetWindowLong( IntPtr hWnd, Int32 nIndex, Int32 dwNewLong );

		// finally get the job done
		private void SetWindowStyle() {
			// A handle exists only from SourceInitialized on, which is why this runs from that
			// event and not the constructor.
			IntPtr windowHandle = new System.Windows.Interop.WindowInteropHelper( this ).Handle;
			var oldWindowStyle = GetWindowLong( windowHandle, GWL_STYLE );
			// setting only WS_SYSMENU prevents the MinMax buttons ...
			// to show, so we need to combine all the values and filter
			// out WS_SYSMENU to remove the close and other buttons.
			SetWindowLong( windowHandle, GWL_STYLE, unchecked( (Int32) ( oldWindowStyle & ~WS_SYSMENU ) ) );
		}

		private void ExportProgressBar_SourceInitialized( object sender, EventArgs e ) {
			SetWindowStyle();
		}
		#endregion  

		private void CancelButton_Clicked( object sender, RoutedEventArgs e ) {
			// Throws if StatusDisplay was never set; callers must assign it before showing the
			// window.
			this.StatusDisplay.RequestCancel();
		}

		#region StatusDisplay DependencyProperty

		public IExportStatusDisplay StatusDisplay {
			get {
				return GetValue( StatusDisplayProperty ) as IExportStatusDisplay;
			}
			internal set {
				SetValue( StatusDisplayProperty, value );
			}
		}

		/// <summary>
		/// The XAML binds every field through this property by ElementName, so replacing the
		/// display updates all bindings at once.
		/// </summary>
		public static readonly DependencyProperty StatusDisplayProperty =
			DependencyProperty.Register( "StatusDisplay", typeof( IExportStatusDisplay ),
										System.Reflection.MethodBase.GetCurrentMethod().DeclaringType );
		#endregion

	}
}
