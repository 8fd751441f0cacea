using Autodesk.Map.IM.Data;

using BELDERIX.IM.CH.Wastewater.ImportCleanUp.ViewsModels;

using log4net;

using System.Windows;

namespace BELDERIX.IM.CH.Wastewater.ImportCleanUp.UI
{
	/// <summary>
	/// Clean-up window of a KEK import: its buttons run the steps of the <see cref="CleanUpViewModel"/>,
	/// whose logger the window shows.
	/// </summary>
	public partial class CleanUpDialog : Window
	{
		private readonly CleanUpViewModel viewModel;

		public CleanUpDialog(TBConnection connection, Feature importFeature, ILog logger)
		{
			InitializeComponent();
			viewModel = new CleanUpViewModel(connection, importFeature, logger);
			DataContext = viewModel;
			Title = $"{Properties.Resources.CleanUpDialogTitle} {viewModel.GetAssemblyVersion()}";
		}

		private void ChooseRootButton_Click(object sender, RoutedEventArgs e) => viewModel.ChooseAndSetDeviceRootPath();

		private void DeviceAndFilesButton_Click(object sender, RoutedEventArgs e) => viewModel.CleanDeviceAndFiles();

		private void ReferencesButton_Click(object sender, RoutedEventArgs e) => viewModel.CleanReferences();

		private void DamageGeometriesButton_Click(object sender, RoutedEventArgs e) => viewModel.CreateDamageGeometries();
	}
}
