// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.ApplicationOptionPage: a page of the
// application's (administrator's) options. The host creates it, gives it the application and shows
// it; ActivatedFirstTime is raised when the user first opens it.
using System;
using System.Windows.Forms;

namespace Autodesk.Map.IM.Forms
{
    public class ApplicationOptionPage : UserControl
    {
        public Application Application { get; set; }

        /// <summary>The page's entry in the options' menu.</summary>
        public string MenuItemText { get; set; }

        /// <summary>Whether the page may open; the host asks before it shows the page.</summary>
        public virtual bool LicenseAvailable() => true;

        public event EventHandler ActivatedFirstTime;

        /// <summary>The user opens the page for the first time (called by the host).</summary>
        public void RaiseActivatedFirstTime() => ActivatedFirstTime?.Invoke(this, EventArgs.Empty);

        /// <summary>Raised when the page's values are to be read again.</summary>
        public event EventHandler Reset;

        public void RaiseReset() => Reset?.Invoke(this, EventArgs.Empty);
    }
}
