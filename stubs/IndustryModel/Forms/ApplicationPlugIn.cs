// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.ApplicationPlugIn: the host creates one
// per plug-in class, asks LicenseAvailable() and, when that answers true, calls OnLoad.
using System;

namespace Autodesk.Map.IM.Forms
{
    public abstract class ApplicationPlugIn
    {
        public Application Application { get; set; }

        /// <summary>What the host knows of the plug-in: its class and assembly.</summary>
        public PlugInInfo PlugIn => new PlugInInfo(GetType());

        public virtual bool LicenseAvailable() => true;

        public virtual void OnLoad(object sender, EventArgs e) { }

        public virtual void OnInitComplete(object sender, EventArgs e) { }

        /// <summary>The host's menus are set up; plug-ins add their items.</summary>
        public virtual void OnInitMenus(object sender, Events.MenusEventArgs e) { }


        public virtual void OnUnload(object sender, EventArgs e) { }
    }
}
