// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.DocumentFlyIn: a panel of a document beside
// the map. The host creates it, gives it the document, asks LicenseAvailable() and raises Load and
// InitComplete as the document opens, Unload as it closes.
using System;
using System.Windows.Forms;
using Autodesk.Map.IM.Forms.Desktop;

namespace Autodesk.Map.IM.Forms
{
    public class DocumentFlyIn : UserControl
    {
        public Document Document { get; set; }

        public Application Application => Document?.Application;

        /// <summary>Whether the host offers the fly-in (its command and button).</summary>
        public virtual bool IsAvailable => true;

        /// <summary>The host's panel that shows the fly-in.</summary>
        public DesktopFlyIn DesktopFlyIn { get; } = new DesktopFlyIn();

        /// <summary>Whether the fly-in fills its panel.</summary>
        public bool Fill { get; set; }

        public int FlyInHeight { get; set; }

        /// <summary>The name of the host's container the fly-in is docked in.</summary>
        public string ContainerName { get; set; }

        public virtual bool LicenseAvailable() => true;

        /// <summary>Whether the fly-in registered its panel with the host (Register).</summary>
        public bool IsRegistered { get; private set; }

        /// <summary>Registers the fly-in's panel with the host, which then shows it in its DesktopFlyIn.</summary>
        public void Register() => IsRegistered = true;

        /// <summary>The file name of the fly-in's icon in the host's image folder.</summary>
        public virtual string PictureFile() => null;

        /// <summary>Raised before Load as the document opens.</summary>
        public event EventHandler PreLoad;

        public new event EventHandler Load;

        public event EventHandler InitComplete;

        public event EventHandler Unload;

        public void OnPreLoad(object sender, EventArgs e) => PreLoad?.Invoke(sender, e);

        public void OnLoad(object sender, EventArgs e) => Load?.Invoke(sender, e);

        public void OnInitComplete(object sender, EventArgs e) => InitComplete?.Invoke(sender, e);

        public virtual void OnUnload(object sender, EventArgs e) => Unload?.Invoke(sender, e);

        /// <summary>The host's theme changed (called by the host).</summary>
        protected virtual void RefreshForTheme()
        {
        }
    }
}
