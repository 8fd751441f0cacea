/*
 * Hosts the map import dialog around a MapImportViewModel, which CreateImportInstance builds with
 * a version label and the document's connection as target before the private constructor binds it
 * as DataContext. The button handlers pass work to the view model: opening an Oracle or SQLite
 * source connection, and running an import or a check with the extended-log choice. The window
 * listens for LogText changes to redraw the log box, and it closes the source connection when the
 * window is closing or closed by its own button.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Autodesk.Map.IM.Forms;
using BELDERIX.API.Core.ImageResources;
using BELDERIX.IM.Data.Tools.Core.Graphics;
using BELDERIX.IM.Data.Tools.Import.ViewModels;
using Button = System.Windows.Controls.Button;

namespace BELDERIX.IM.Data.Tools.Import.Views
{
	/// <summary>
	/// MapImportWindow.xaml
	/// </summary>
	public partial class MapImportWindow : Window
	{
		#region Fields

		private MapImportViewModel mapImportWindowModel;

		#endregion Fields

		#region Methods

		/// <summary>
		/// Since the constructor is private, this is the only way to get a window, and it sets the
		/// target connection before the window exists.
		/// </summary>
		public static MapImportWindow CreateImportInstance(Document document)
		{
			var dataImportWindowModel = new MapImportViewModel
			{
				Version = "Version: " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(3)
			};

			dataImportWindowModel.SetTargetConnection(document.Connection);

			return new MapImportWindow(dataImportWindowModel);
		}

		private MapImportWindow(MapImportViewModel mapImportWindowModel)
		{
			this.InitializeComponent();

			this.DataContext = mapImportWindowModel;

			mapImportWindowModel.PropertyChanged += DataImportWindowModel_PropertyChanged;

			this.mapImportWindowModel = mapImportWindowModel;

			this.LoadImages();
		}

		private void LoadImages()
		{
			this.sourceImage.Source = ImageHelper.ToImageSource(ImageFactory.GetImage(ImageNames.DataSource, ImageSizes.Regular, false));
			this.targetImage.Source = ImageHelper.ToImageSource(ImageFactory.GetImage(ImageNames.DataTarget, ImageSizes.Regular, false));
			this.importButtonImage.Source = ImageHelper.ToImageSource(ImageFactory.GetImage(ImageNames.DataDown, ImageSizes.Small, false));
			this.checkButtonImage.Source = ImageHelper.ToImageSource(ImageFactory.GetImage(ImageNames.ActionCheck, ImageSizes.Small, false));
			this.OracleConnectImage.Source = ImageHelper.ToImageSource(ImageFactory.GetImage(ImageNames.Oracle, ImageSizes.ExtraSmall, false));
			this.SQLiteConnectImage.Source = ImageHelper.ToImageSource(ImageFactory.GetImage(ImageNames.SQLite, ImageSizes.ExtraSmall, false));
		}

		private void DataImportWindowModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// The name is compared ignoring case, and every other property change is ignored here.
			if (e.PropertyName.Equals(nameof(mapImportWindowModel.LogText), System.StringComparison.InvariantCultureIgnoreCase))
			{
				// Each change builds a new FlowDocument that holds only the current LogText block,
				// so the box shows that block alone and not an appended history.
				var flowDocument = new System.Windows.Documents.FlowDocument();
				flowDocument.Blocks.Add(mapImportWindowModel.LogText);

				this.messageRichTextBox.Document = flowDocument;
			}
		}

		private void GbMapSyncWindow_Closing(object sender, CancelEventArgs e)
		{
			mapImportWindowModel.CloseSourceConnection();
		}

		private void HeaderGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// Aktiviert das Verschieben/Drag des Fensters an der Titelleiste.
			this.DragMove();
		}

		private void MainWindow_Minimize(object sender, RoutedEventArgs e)
		{
			SystemCommands.MinimizeWindow(this);
		}

		private void MainWindow_Close(object sender, RoutedEventArgs e)
		{
			// The source connection is closed before the window closes, so it is not left open
			// after the dialog is gone.
			this.mapImportWindowModel.CloseSourceConnection();

			this.OnClosed(e);

			Close();
		}

		/// <summary>
		/// Öffnet die Oracle-Verbindung zur Quelle
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SourceOracleConnection_Click(object sender, RoutedEventArgs e)
		{
			this.mapImportWindowModel.OpenDbConnection();
		}

		private void SourceSQLiteConnection_Click(object sender, RoutedEventArgs e)
		{
			this.mapImportWindowModel.OpenSQLiteConnection();
		}

		private void Import_Click(object sender, RoutedEventArgs e)
		{
			// An unset checkbox (null) counts as false, so the extended log stays off unless it is
			// checked.
			this.mapImportWindowModel.RunImport((sender as Button).Dispatcher, this.extendedLogCheckBox.IsChecked.GetValueOrDefault());
		}

		private void Check_Click(object sender, RoutedEventArgs e)
		{
			this.mapImportWindowModel.RunCheck((sender as Button).Dispatcher, this.extendedLogCheckBox.IsChecked.GetValueOrDefault());
		}

		#endregion Methods
	}
}
