// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.WpfControls.Wizard.DefaultWizardController:
// builds the wizard window from a navigation panel and steps through its pages.
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Autodesk.Map.IM.Forms.WpfControls.Navigation;
using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;

namespace Autodesk.Map.IM.Forms.WpfControls.Wizard
{
    public class DefaultWizardController
    {
        private readonly WizardDataObject dataObject;
        private System.Windows.Controls.Button cancelButton;
        private NavigationPanel panel;

        public DefaultWizardController(Application application, WizardDataObject dataObject)
        {
            Application = application;
            this.dataObject = dataObject;
        }

        public Application Application { get; }

        /// <summary>A window with the panel's first page; each page gets the data object and this controller.</summary>
        public WizardWindow CreateWizardWindow(string title, NavigationPanel panel)
        {
            this.panel = panel;
            foreach (var page in panel.Links.Select(l => l.Content).OfType<BasePage>())
            {
                page.DataContext = dataObject;
                page.Controller = this;
                page.InitUI();
            }
            cancelButton = new System.Windows.Controls.Button { Name = "CancelButton", Content = "Cancel" };
            var buttons = new StackPanel { Orientation = Orientation.Horizontal };
            buttons.Children.Add(cancelButton);
            var body = new DockPanel();
            DockPanel.SetDock(buttons, Dock.Bottom);
            body.Children.Add(buttons);
            body.Children.Add(new ContentControl { Content = panel.Links.FirstOrDefault()?.Content });
            var window = new WizardWindow { Title = title, Content = body, DataContext = dataObject };
            cancelButton.Click += (s, e) => window.Close();
            return window;
        }

        /// <summary>Gives the button of that name the text; the text it had (null for a button the stand-in window lacks).</summary>
        public object RenameButton(string buttonName, object text)
        {
            if (cancelButton != null && cancelButton.Name == buttonName)
            {
                var old = cancelButton.Content;
                cancelButton.Content = text;
                return old;
            }
            return null;
        }

        /// <summary>Raised before the wizard shows another page; a handler that sets Handled keeps the current page.</summary>
        public event System.EventHandler<NavigationLink.NavigatedEventArgs> PreviewNavigated;

        /// <summary>The page shown now.</summary>
        public BasePage CurrentPage { get; private set; }

        /// <summary>Enables the link of the page of that (type) name.</summary>
        public void EnableLink(string stateName)
        {
            var link = FindLink(stateName);
            if (link != null)
            {
                link.IsEnabled = true;
            }
        }

        /// <summary>
        /// Shows the page of that (type) name, unless a PreviewNavigated handler stops it: the page
        /// left is cleaned up, the page shown initialised.
        /// </summary>
        public bool NavigateToLink(string stateName)
        {
            var link = FindLink(stateName);
            if (link == null)
            {
                return false;
            }
            var args = new NavigationLink.NavigatedEventArgs(stateName);
            PreviewNavigated?.Invoke(this, args);
            if (args.Handled)
            {
                return false;
            }
            CurrentPage?.CleanUpUI();
            link.IsEnabled = true;
            CurrentPage = link.Content as BasePage;
            CurrentPage?.InitUI();
            return true;
        }

        private NavigationLink FindLink(string stateName) =>
            panel?.Links.FirstOrDefault(l => l.Content?.GetType().Name == stateName || l.Name == stateName);

        /// <summary>Hides the window's button of that name (the stand-in window has only its CancelButton).</summary>
        public void HideButton(string buttonName)
        {
            if (cancelButton != null && cancelButton.Name == buttonName)
            {
                cancelButton.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>Disables the links of the pages after the shown (first) one.</summary>
        public void DisableFollowingNavigationLinks()
        {
            foreach (var link in (panel?.Links ?? Enumerable.Empty<NavigationLink>()).Skip(1))
            {
                link.IsEnabled = false;
            }
        }

        /// <summary>Enables the link of the page after the shown (first) one.</summary>
        public void EnableNextLink()
        {
            var next = panel?.Links.Skip(1).FirstOrDefault();
            if (next != null)
            {
                next.IsEnabled = true;
            }
        }

        /// <summary>Whether a link of the pages after the shown (first) one is enabled.</summary>
        public bool AreFollowingLinksEnabled() => (panel?.Links ?? Enumerable.Empty<NavigationLink>()).Skip(1).Any(l => l.IsEnabled);

        public void DisablePreviousNavigationLinks()
        {
            foreach (var link in panel?.Links ?? Enumerable.Empty<NavigationLink>())
            {
                link.IsEnabled = false;
            }
        }
    }
}
