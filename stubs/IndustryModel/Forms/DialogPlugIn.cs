// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.DialogPlugIn: a plug-in of a feature class
// form; the host gives it the form it belongs to.
namespace Autodesk.Map.IM.Forms
{
    public abstract class DialogPlugIn
    {
        public Dialog Dialog { get; set; }

        public Document Document => Dialog?.Document;

        public Application Application => Document?.Application;

        public virtual bool LicenseAvailable() => true;

        /// <summary>Called when the form builds its menu: the plug-in adds its items.</summary>
        public virtual void OnInitMenu(object sender, Events.MenuEventArgs e)
        {
        }
    }
}
