// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.DocumentOptionPage: a page of the document
// options. The host creates it, gives it the document, asks LicenseAvailable() and calls
// OnInitPage; ActivatedFirstTime is raised when the user first opens it, Unload when the options
// are closed (cancelled unless the user confirms; a handler may cancel it to keep the page open).
using System;
using System.Windows.Forms;

namespace Autodesk.Map.IM.Forms
{
    public class DocumentOptionPage : UserControl
    {
        public Document Document { get; set; }

        public Application Application => Document?.Application;

        /// <summary>The page's entry in the options' menu.</summary>
        public string MenuTitle { get; set; }

        /// <summary>Whether the user may change the page's values.</summary>
        public bool IsWriteable { get; set; }

        public virtual bool LicenseAvailable() => true;

        public virtual void OnInitPage()
        {
        }

        public event EventHandler ActivatedFirstTime;

        public event Events.UnloadEventHandler Unload;

        /// <summary>The user opens the page for the first time (called by the host).</summary>
        public void RaiseActivatedFirstTime() => ActivatedFirstTime?.Invoke(this, EventArgs.Empty);

        /// <summary>The options close, confirmed or cancelled (called by the host); false when a handler kept the page open.</summary>
        public bool RaiseUnload(bool cancelled)
        {
            var e = new Events.CancelEventArgs { Cancel = cancelled };
            Unload?.Invoke(this, e);
            return cancelled || !e.Cancel;
        }
    }
}
