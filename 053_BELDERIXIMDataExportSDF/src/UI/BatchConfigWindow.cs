using Autodesk.Map.IM.Forms;
using BELDERIX.IM.Data.Export.SDF.Model;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BELDERIX.IM.Data.Export.SDF.UI
{
    /// <summary>
    /// Interaction logic for BatchConfigWindow.xaml
    /// </summary>
    public partial class BatchConfigWindow : Window
    {
        /// <summary>
        /// The view model is created once per window and is also the data context that every
        /// binding in the window resolves against.
        /// </summary>
        private BatchConfigWindowModel batchConfigWindowModel;

        public BatchConfigWindow(Document document)
        {
            InitializeComponent();
            LoadImages();

            batchConfigWindowModel = new BatchConfigWindowModel(document);
            this.DataContext = batchConfigWindowModel;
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
            base.OnClosed(e);
            Close();
        }

        private void LoadImages()
        {
        }

        /// <summary>
        /// Selecting a row toggles its check state immediately, so selecting an item with the
        /// keyboard also toggles it.
        /// </summary>
        private void AvailableFeatrueClasses_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ChangeSelection(sender);
            // The following mouse up event must not change the selection again
            selectionHandled = true;
        }

        /// <summary>
        /// Clicking the already selected row raises no SelectionChanged, so the mouse up is what
        /// toggles it again; the flag stops a click that did change the selection from toggling
        /// twice.
        /// </summary>
        private void AvailableFeatureClass_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // If selection was changed by keyboard the the mouse up event may be released thowgh
            if (selectionHandled)
            {
                selectionHandled = false;
                return;
            }

            ChangeSelection(sender);
        }

        /// <summary>
        /// Changes selection for the requested list entry. State changes will be updated within the feature class object.
        /// </summary>
        /// <param name="sender">ListBoxItem sender object</param>
        private void ChangeSelection(object sender)
        {
            // The sender is the ListView, not the item; with nothing selected no entry is toggled
            // and the XML is left unchanged.
            var senderObject = (sender as ListView).SelectedItem;
            if (senderObject != null)
            {
                ((BatchConfigFeatureClassSelectable)senderObject).ChangeSelected();
                // The XML preview is rebuilt after every single toggle so it always mirrors the
                // check states.
                batchConfigWindowModel.SelectionChangedWriteXML();
            }
        }

        private void SelectAll_Click(object sender, RoutedEventArgs e)
        {
            batchConfigWindowModel.SelectAll();
        }

        private void DeselectAll_Click(object sender, RoutedEventArgs e)
        {
            batchConfigWindowModel.DeselectAll();
        }

        /// <summary>
        /// Selecting all text on release lets the whole XML be copied in one step.
        /// </summary>
        private void XmlRichTextBox_MousLeftUp(object sender, MouseButtonEventArgs e)
        {
            xmlRichTextBox.SelectAll();
        }

        // Private fields to prevent feature class selection being set twice
        private bool selectionHandled = true;
    }
}
