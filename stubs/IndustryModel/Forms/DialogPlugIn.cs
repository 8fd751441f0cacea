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

        /// <summary>Raised when the form opens.</summary>
        public event System.EventHandler Load;

        /// <summary>Raised before the form writes its changed record; a handler may cancel.</summary>
        public event Events.RecordModifyCancelEventHandler RecordUpdating;

        /// <summary>The host opened the form.</summary>
        public void RaiseLoad() => Load?.Invoke(Dialog, System.EventArgs.Empty);

        /// <summary>The host is about to write the record; false when a handler cancelled.</summary>
        public bool RaiseRecordUpdating()
        {
            var e = new Events.RecordModifyCancelEventArgs();
            RecordUpdating?.Invoke(Dialog, e);
            return !e.Cancel;
        }
    }
}
