// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.DocumentPlugIn: the host attaches one per
// plug-in class to each opened document, asks LicenseAvailable() and then raises the load events.
using System;

namespace Autodesk.Map.IM.Forms
{
    public abstract class DocumentPlugIn
    {
        public Document Document { get; set; }

        public Application Application => Document?.Application;

        /// <summary>Whether the plug-in keeps feature groups (the template plug-in does).</summary>
        public virtual bool FeatureGroupAvailable => false;

        public virtual bool LicenseAvailable() => true;

        /// <summary>Whether the plug-in is available for the document (the host asks before loading it).</summary>
        public virtual bool IsPlugInAvailable => true;


        /// <summary>Raised when the host loads the plug-in (by <see cref="OnLoad"/>).</summary>
        public event EventHandler Load;

        public event EventHandler Unload;

        /// <summary>Raised when the host sets up the document's context menus.</summary>
        public event Events.MenusEventHandler InitMenus;

        public virtual void OnLoad(object sender, EventArgs e) => Load?.Invoke(sender, e);

        public virtual void OnInitMenus(object sender, Events.MenusEventArgs e) => InitMenus?.Invoke(sender, e);

        /// <summary>Raised when the document is open (by OnInitComplete).</summary>
        public event EventHandler InitComplete;

        public virtual void OnInitComplete(object sender, EventArgs e) => InitComplete?.Invoke(sender, e);

        public virtual void OnUnload(object sender, EventArgs e) => Unload?.Invoke(sender, e);

        /// <summary>Called when the host sets up the document's tool bars; plug-ins add their buttons.</summary>
        public virtual void OnInitToolBars(object sender, Events.ToolBarsEventArgs e)
        {
        }
    }
}
