/*
 * Main window for moving data between a master and a slave industry model, where each side can be
 * opened from Oracle or from SQLite. It is built only through CreateSyncInstance, which creates
 * the view model with a version label and the host document's connection. The view model does the
 * work and the window reacts to it. A successful connection rebuilds the tree of changed items,
 * and running transfer, synchronization or merge clears that tree. A RichTextParagraph change
 * replaces the message box content, and closing the window closes the guest connection.
 */
using BELDERIX.API.Core.ImageResources;
using BELDERIX.IM.Data.Transfer.Core.Enums;
using BELDERIX.IM.Data.Transfer.Core.Extensions;
using BELDERIX.IM.Data.Transfer.Sync.ViewModels;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BELDERIX.IM.Data.Transfer.Sync.Views
{
    /// <summary>
    /// Interaktionslogik für MapSyncWindow.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class MapSyncWindow : Window
    {
        /// <summary>
        /// Also serves as the DataContext; the window listens to its PropertyChanged events for
        /// message updates.
        /// </summary>
        private readonly MapSyncViewModel mapSyncWindowModel;

        /// <summary>
        /// InitializeComponent must run before LoadImages, because the named image elements exist
        /// only after it.
        /// </summary>
        private MapSyncWindow(MapSyncViewModel mapSyncWindowModel)
        {
            InitializeComponent();

            DataContext = mapSyncWindowModel;

            mapSyncWindowModel.PropertyChanged += MapSyncWindowModel_PropertyChanged;

            this.mapSyncWindowModel = mapSyncWindowModel;

            LoadImages();
        }

        public static MapSyncWindow CreateSyncInstance(Autodesk.Map.IM.Forms.Document document)
        {
            MapSyncViewModel mapSyncWindowModel = new() { SyncVersion = "Version: " + Assembly.GetExecutingAssembly().GetName().Version.ToString(3) };

            mapSyncWindowModel.SetHostConnection(document.Connection);

            return new MapSyncWindow(mapSyncWindowModel);
        }

        #region internals

        /// <summary>
        /// Icons come from ImageFactory and are converted to WPF image sources in code. The Oracle
        /// and SQLite database icons are assigned to two separate sets of image elements.
        /// </summary>
        private void LoadImages()
        {
            masterImage.Source = ImageFactory.GetImage(ImageNames.Icon_IndustryModel_SQLite_48x48_ffffff, ImageSizes.Size_48x48, false).ToImageSource();

            slaveImage.Source = ImageFactory.GetImage(ImageNames.Icon_IndustryModel_Oracle_48x48_ffffff, ImageSizes.Size_48x48, false).ToImageSource();

            transferButtonImage.Source = ImageFactory.GetImage(ImageNames.Icon_Slave_RightArrow_30x30_48bb31, ImageSizes.Size_30x30, false).ToImageSource();

            syncButtonImage.Source = ImageFactory.GetImage(ImageNames.Icon_BiDirectional_30x30_a3a3a3, ImageSizes.Size_30x30, false).ToImageSource();

            mergeButtonImage.Source = ImageFactory.GetImage(ImageNames.Icon_Master_LeftArrow_30x30_ff0000, ImageSizes.Size_30x30, false).ToImageSource();

            OracleConnectImage.Source = ImageFactory.GetImage(ImageNames.Icon_Database_Oracle_24x24_2766f1, ImageSizes.Size_24x24, false).ToImageSource();
            
            SQLiteConnectImage.Source = ImageFactory.GetImage(ImageNames.Icon_Database_Lite_24x24_f07f0f, ImageSizes.Size_24x24, false).ToImageSource();

            OracleConnectImage1.Source = ImageFactory.GetImage(ImageNames.Icon_Database_Oracle_24x24_2766f1, ImageSizes.Size_24x24, false).ToImageSource();
            
            SQLiteConnectImage1.Source = ImageFactory.GetImage(ImageNames.Icon_Database_Lite_24x24_f07f0f, ImageSizes.Size_24x24, false).ToImageSource();
        }

        /// <summary>
        /// Only RichTextParagraph changes are handled, with the name compared ignoring case. Each
        /// change builds a new FlowDocument holding just that paragraph, so the box shows only the
        /// latest message.
        /// </summary>
        private void MapSyncWindowModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(mapSyncWindowModel.RichTextParagraph), StringComparison.InvariantCultureIgnoreCase))
            {
                System.Windows.Documents.FlowDocument FD = new System.Windows.Documents.FlowDocument();
                FD.Blocks.Add(mapSyncWindowModel.RichTextParagraph);
                messageRichTextBox.Document = FD;
            }
        }

        #endregion internals

        #region Events

        /// <summary>
        /// Runs on every close path, including MainWindow_Close, so the guest connection is
        /// released however the window goes away.
        /// </summary>
        private void GbMapSyncWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            mapSyncWindowModel.CloseGuestConnection();
        }

        private void HeaderGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void MainWindow_Minimize(object sender, RoutedEventArgs e)
        {
            SystemCommands.MinimizeWindow(this);
        }

        private void MainWindow_Close(object sender, RoutedEventArgs e)
        {
            OnClosed(e);
            Close();
        }

        #region Connections

        /// <summary>
        /// If OpenDbConnection reports failure, the tree is left as it was.
        /// </summary>
        private void MasterOracleConnection_Click(object sender, RoutedEventArgs e)
        {
            bool isConnected = mapSyncWindowModel.OpenDbConnection(IndustryModelType.Master);

            if (isConnected)
            {
                InitTreeView();
            }
        }

        /// <summary>
        /// Same as the Oracle handler, but the master side is loaded from SQLite.
        /// </summary>
        private void MasterSQLiteConnection_Click(object sender, RoutedEventArgs e)
        {
            bool isLoaded = mapSyncWindowModel.OpenSQLiteConnection(IndustryModelType.Master);

            if (isLoaded)
            {
                InitTreeView();
            }
        }

        private void SlaveOracleConnection_Click(object sender, RoutedEventArgs e)
        {
            bool isConnected = mapSyncWindowModel.OpenDbConnection(IndustryModelType.Slave);

            if (isConnected)
            {
                InitTreeView();
            }
        }

        private void SlaveSQLiteConnection_Click(object sender, RoutedEventArgs e)
        {
            bool isLoaded = mapSyncWindowModel.OpenSQLiteConnection(IndustryModelType.Slave);

            if (isLoaded)
            {
                InitTreeView();
            }
        }

        /// <summary>
        /// Clears the tree before adding items, so repeated connections never duplicate entries;
        /// the result reflects whatever the view model now returns.
        /// </summary>
        private void InitTreeView()
        {
            changedItemsTreeView.Items.Clear();

            foreach (TreeViewItem item in mapSyncWindowModel.GetTreeViewItems())
            {
                changedItemsTreeView.Items.Add(item);
            }
        }

        #endregion Connections

        #region Buttons

        /// <summary>
        /// The button's Dispatcher is passed to the view model. The tree is cleared after the call
        /// returns and is filled again only by a later successful connection.
        /// </summary>
        private void Transfer_Click(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;

            mapSyncWindowModel.RunTransfer(button.Dispatcher);

            changedItemsTreeView.Items.Clear();
        }

        /// <summary>
        /// Follows the same pattern as Transfer_Click, but runs synchronization.
        /// </summary>
        private void Synchronization_Click(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;

            mapSyncWindowModel.RunSynchronization(button.Dispatcher);

            changedItemsTreeView.Items.Clear();
        }

        /// <summary>
        /// Follows the same pattern as Transfer_Click, but runs merge.
        /// </summary>
        private void Merge_Click(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;

            mapSyncWindowModel.RunMerge(button.Dispatcher);

            changedItemsTreeView.Items.Clear();
        }

        #endregion Buttons

        #endregion Events
    }
}
