/*
 * Code-behind for an information dialog bound to the given view model. The left button reports
 * true and the right button reports false through the view model's SuccessAndCloseCallBack. The
 * proxy button opens the network settings window, and hyperlink clicks open their target in the
 * default browser.
 */
using BELDERIX.API.Core.Web;
using BELDERIX.API.Licensing.Properties;
using BELDERIX.API.Licensing.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace BELDERIX.API.Licensing.Views
{
    public partial class InformationView : UserControl
    {
        private readonly InformationViewModel informationViewModel;

        public Action<object> ParentSetView;
        public Action<string> ParentSetTitle;

        public InformationView(
            InformationViewModel informationViewModel)
        {
            InitializeComponent();
            this.DataContext = informationViewModel;
            this.informationViewModel = informationViewModel;
        }

        private void LeftButton_Click(object sender, RoutedEventArgs e)
        {
            // Simply close the dialog (it gets closed by the parent thanks to the call back)
            informationViewModel.SuccessAndCloseCallBack.Invoke(true);
        }

        private void RightButton_Click(object sender, RoutedEventArgs e)
        {
            // Simply close the dialog (it gets closed by the parent thanks to the call back)
            informationViewModel.SuccessAndCloseCallBack.Invoke(false);
        }

        private void EditProxyButton_Click(object sender, RoutedEventArgs e)
        {
            NetworkSettingsWindow window = new NetworkSettingsWindow();
            // ShowDialog blocks until the network settings window closes, so this handler returns
            // only after the user saves or dismisses it.
            window.ShowDialog();
        }

        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            // Click is a routed event, so the source is checked to be a Hyperlink before its
            // NavigateUri is read.
            if (e.Source is Hyperlink)
            {
                Hyperlink link = e.Source as Hyperlink;
                // Missing or relative URIs are skipped, because AbsoluteUri throws on a relative
                // Uri.
                if (link.NavigateUri != null && link.NavigateUri.IsAbsoluteUri)
                    WebHelper.OpenInDefaultBrowser(link.NavigateUri.AbsoluteUri);
            }
        }
    }
}
