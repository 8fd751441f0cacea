// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.DocumentPlugIn: the host attaches one per
// plug-in class to each opened document, asks LicenseAvailable() and then raises the load events.
using System;

namespace Autodesk.Map.IM.Forms
{
    public abstract class DocumentPlugIn
    {
        public Document Document { get; set; }

        public Application Application => Document?.Application;

        public virtual bool LicenseAvailable() => true;


        public virtual void OnLoad(object sender, EventArgs e) { }



        public virtual void OnInitComplete(object sender, EventArgs e) { }

        /// <summary>The document's context menus are set up: the plug-in adds its items.</summary>
        public virtual void OnInitMenus(object sender, Events.MenusEventArgs e) { }

        public virtual void OnUnload(object sender, EventArgs e) { }
    }
}
