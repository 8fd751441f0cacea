/*
 * Shows the conflicted features bound through DataContext, lets the user apply one
 * TransferObjectAction to every selected grid row, and reports acceptance through DialogResult.
 * The features are shared with the caller, so any action chosen here changes the objects
 * ConflictManager reads afterwards. Only the OK button sets DialogResult to true; closing by any
 * other route leaves it unset, so the modal result is false and ConflictManager cancels.
 */
using BELDERIX.IM.Data.Transfer.Core.Enums;
using BELDERIX.IM.Data.Transfer.Core.Transfer;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BELDERIX.IM.Data.Transfer.Sync.Views
{
    /// <summary>
    /// Interaktionslogik für ConflictManagerWindow.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class ConflictManagerWindow : Window
    {
        public List<TransferFeature> Conflicts { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConflictManagerWindow"/> class.
        /// It is defined in xaml code
        /// </summary>
        public ConflictManagerWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run before the window is shown so the bindings have data; ToList copies the
        /// sequence, but the items stay the caller's own objects.
        /// </summary>
        internal void InitWindow(IEnumerable<TransferFeature> conflicts)
        {
            Conflicts = conflicts.ToList();

            DataContext = Conflicts;
        }

        #region Events

        private void HeaderGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Lets the custom header grid act as the title bar for moving the window.
            DragMove();
        }

        private void ConflictManagerWindow_Minimize(object sender, RoutedEventArgs e)
        {
            SystemCommands.MinimizeWindow(this);
        }

        private void ConflictManagerWindow_Close(object sender, RoutedEventArgs e)
        {
            // Closes without setting DialogResult, so the caller sees the dialog as cancelled.
            OnClosed(e);
            Close();
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // This is the only path that gives ConflictManager a true result.
            DialogResult = true;
            Close();
        }

        private void ComboBox_DropDownClosed(object sender, EventArgs e)
        {
            // Nothing changes unless an action is selected when the drop-down closes; the chosen
            // action then overwrites every selected row, whatever it held before.
            if (setSelectedActions.SelectedItem is TransferObjectAction action)
            {
                foreach (TransferFeature item in dataGrid.SelectedItems)
                {
                    item.TransferObjectAction = action;
                }
            }
        }

        #endregion Events
    }
}
