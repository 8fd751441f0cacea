// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Desktop.DocumentAdminPage: a page of the document's
// administration. The host creates it, gives it the document and asks LicenseAvailable();
// ActivatedFirstTime is raised when the administrator first opens it, Reset when the page's values
// are to be read again.
using System;
using System.Windows.Forms;

namespace Autodesk.Map.IM.Forms.Desktop
{
    public class DocumentAdminPage : UserControl
    {
        public Document Document { get; set; }

        public Application Application => Document?.Application;

        /// <summary>The page's entry in the administration's menu.</summary>
        public string MenuItemText { get; set; }

        public virtual bool LicenseAvailable() => true;

        public event EventHandler ActivatedFirstTime;

        public event EventHandler Reset;

        /// <summary>The administrator opens the page for the first time (called by the host).</summary>
        public void RaiseActivatedFirstTime() => OnActivatedFirstTime(this, EventArgs.Empty);

        public virtual void OnActivatedFirstTime(object sender, EventArgs e) => ActivatedFirstTime?.Invoke(sender, e);

        /// <summary>The page's values are read again (called by the host).</summary>
        public void RaiseReset() => OnReset(this, EventArgs.Empty);

        public virtual void OnReset(object sender, EventArgs e) => Reset?.Invoke(sender, e);

        /// <summary>Raised when the administration closes; a handler may cancel.</summary>
        public event Events.UnloadEventHandler Unload;

        /// <summary>The administration closes (called by the host).</summary>
        public void RaiseUnload() => Unload?.Invoke(this, new Events.CancelEventArgs());
    }
}
