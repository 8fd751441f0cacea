/*
 * Wait dialog whose title and info text are fixed at construction and held as plain properties.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace BELDERIX.IM.CH.AVGBS.Converter.Views {
    /// <summary>
    /// Interaction logic for ProgressWaitDialog.xaml
    /// </summary>
    public partial class ProgressWaitDialog : Window {

        public string TitleText {
            get;
            set;
        }

        /// <summary>
        /// Der anzuzeigende Informationstext
        /// </summary>
        public string InfoText {
            get;
            set;
        }

        public ProgressWaitDialog(string title, string info) {
            this.Title = title;
            TitleText = title;
            InfoText = info;
            // The values are assigned before the XAML loads because these properties raise no
            // change notification, so later changes would not update any bindings.
            InitializeComponent();
        }
    }
}
