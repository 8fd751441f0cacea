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
    }
}
