// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.DialogPlugIn: a plug-in of a feature class
// form; the host gives it the form it belongs to and raises its events as the form opens
// (Load, InitComplete, InitMenu, InitContextMenu), shows a record (RecordChecking) and changes its mode
// (ModeChanging, from the form's own event).
using System;
using Autodesk.Map.IM.Forms.Events;

namespace Autodesk.Map.IM.Forms
{
    public abstract class DialogPlugIn
    {
        private Dialog dialog;

        public Dialog Dialog
        {
            get => dialog;
            set
            {
                if (dialog != null)
                {
                    dialog.ModeChanging -= OnModeChanging;
                }
                dialog = value;
                if (dialog != null)
                {
                    dialog.ModeChanging += OnModeChanging;
                }
            }
        }

        public Document Document => Dialog?.Document;

        public Application Application => Document?.Application;

        public virtual bool LicenseAvailable() => true;

        public event EventHandler Load;

        public event EventHandler InitComplete;

        /// <summary>Raised when the form closes.</summary>
        public event EventHandler Unload;

        public void OnUnload(object sender, EventArgs e) => Unload?.Invoke(sender, e);

        public event MenuEventHandler InitMenu;

        public event EventHandler ModeChanging;

        public event RecordCheckingEventHandler RecordChecking;

        public void OnLoad(object sender, EventArgs e) => Load?.Invoke(sender, e);

        public void OnInitComplete(object sender, EventArgs e) => InitComplete?.Invoke(sender, e);

        public virtual void OnInitMenu(object sender, MenuEventArgs e) => InitMenu?.Invoke(sender, e);

        /// <summary>The form's context menu (right click on the record) is built.</summary>
        public event MenuEventHandler InitContextMenu;

        public virtual void OnInitContextMenu(object sender, MenuEventArgs e) => InitContextMenu?.Invoke(sender, e);

        /// <summary>The form's tool bar is built.</summary>
        public event ToolBarEventHandler InitToolBar;

        public virtual void OnInitToolBar(object sender, ToolBarEventArgs e) => InitToolBar?.Invoke(sender, e);

        public void OnRecordChecking(object sender, RecordCheckingEventArgs e) => RecordChecking?.Invoke(sender, e);

        /// <summary>Raised before the form writes its changed record; a handler may cancel.</summary>
        public event RecordModifyCancelEventHandler RecordUpdating;

        public void OnRecordUpdating(object sender, RecordModifyCancelEventArgs e) => RecordUpdating?.Invoke(sender, e);

        private void OnModeChanging(object sender, EventArgs e) => ModeChanging?.Invoke(sender, e);
    }
}
