/*
 * Code-behind for a WPF page used for printing; the constructor only loads the page's XAML through
 * InitializeComponent.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace BELDERIX.IM.CH.AVGBS.Converter.Print
{
    /// <summary>
    /// Interaction logic for DesignPage.xaml
    /// </summary>
    public partial class DesignPage : System.Windows.Controls.Page

    {
        public DesignPage()
        {
            InitializeComponent();
        }
    }
}
