// Stand-in for the Industry Model's DocumentAdminPage: an administration page of a document, a user
// control the host shows; it says when the page is first shown and when the user resets it.
using System;

namespace Autodesk.Map.IM.Forms.Desktop
{
    public class DocumentAdminPage : System.Windows.Forms.UserControl
    {
        public Autodesk.Map.IM.Forms.Document Document { get; set; }

        public Autodesk.Map.IM.Forms.Application Application => Document?.Application;

        /// <summary>Raised when the page is shown the first time.</summary>
        public event EventHandler ActivatedFirstTime;

        /// <summary>Raised when the user resets the page's values.</summary>
        public event EventHandler Reset;

        /// <summary>The host shows the page the first time.</summary>
        public void RaiseActivatedFirstTime() => ActivatedFirstTime?.Invoke(this, EventArgs.Empty);

        /// <summary>The user resets the page.</summary>
        public void RaiseReset() => Reset?.Invoke(this, EventArgs.Empty);
    }
}
