/*
 * Window code-behind that loads its XAML and lets the user move the window by dragging.
 */
using BELDERIX.IM.CH.AVGBS.Converter.Functions;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BELDERIX.IM.CH.AVGBS.Converter.Views {
    /// <summary>
    /// Interaktionslogik für KonvertProgressBarDialog.xaml
    /// </summary>
    public partial class KonvertProgressBarDialog : Window {
        public KonvertProgressBarDialog() {
            InitializeComponent();
        }

        /// <summary>
        /// DragMove throws InvalidOperationException unless the left mouse button is down, so this
        /// handler suits MouseLeftButtonDown.
        /// </summary>
        private void ProgressBarDialog_DragStart(object sender, MouseButtonEventArgs e) {
            DragMove();
        }
    }
}
