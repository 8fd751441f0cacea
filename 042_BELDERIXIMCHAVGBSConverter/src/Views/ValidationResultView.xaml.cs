using BELDERIX.IM.CH.AVGBS.Converter.Functions;
using BELDERIX.IM.CH.AVGBS.Converter.Logging;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace BELDERIX.IM.CH.AVGBS.Converter.Views {
    /// <summary>
    /// Interaction logic for ValidationResultView.xaml
    /// </summary>
    public partial class ValidationResultView : Window {
        /// <summary>
        /// Messages are added after InitializeComponent because MessagesStackPanel exists only
        /// then; focusing OK lets Enter close the window at once.
        /// </summary>
        public ValidationResultView(List<CheckResultEntry> messageList) {
            InitializeComponent();
            this.AddMessages(messageList);
            ButtonOk.Focus();
        }

        /// <summary>
        /// Add a list of logging messages to the overview.
        /// </summary>
        /// <param name="messages">The list of logging messages.</param>
        private void AddMessages(List<CheckResultEntry> messages) {
            // One entry control per message, in list order; an empty list leaves the panel blank.
            foreach(var msg in messages) {
                ValidationResultViewEntry entry = new ValidationResultViewEntry(msg);
                MessagesStackPanel.Children.Add(entry);
            }
        }

        private void ButtonOk_Click(object sender, RoutedEventArgs e) {
            this.Close();
        }
    }
}
