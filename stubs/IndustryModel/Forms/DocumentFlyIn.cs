// Stand-in for the Industry Model's DocumentFlyIn: a side panel of a document, a user control.
using System;

namespace Autodesk.Map.IM.Forms
{

    public class DocumentFlyIn : System.Windows.Forms.UserControl
    {
        public Document Document { get; set; }

        public Application Application => Document?.Application;

        public virtual void OnLoad(object sender, EventArgs e)
        {
        }

        public virtual void OnUnload(object sender, EventArgs e)
        {
        }

        /// <summary>The icon of the fly-in's tab.</summary>
        public virtual string PictureFile() => null;

        protected virtual void RefreshForTheme()
        {
        }
    }
}
