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

        /// <summary>The form closes.</summary>
        public event EventHandler Unload;

        public void OnUnload(object sender, EventArgs e) => Unload?.Invoke(sender, e);

        public event EventHandler InitComplete;

        public event MenuEventHandler InitMenu;

        public event EventHandler ModeChanging;

        public event RecordCheckingEventHandler RecordChecking;

        /// <summary>The form loads the plug-in; from then on it hears the form's mode changes (ModeChanged).</summary>
        public void OnLoad(object sender, EventArgs e)
        {
            if (dialog != null)
            {
                dialog.ModeChanged -= OnModeChanged;
                dialog.ModeChanged += OnModeChanged;
                dialog.Closing -= OnClosing;
                dialog.Closing += OnClosing;
            }
            Load?.Invoke(sender, e);
        }

        /// <summary>The form closes (the form's own Closing, heard from Load on).</summary>
        public event EventHandler Closing;

        private void OnClosing(object sender, EventArgs e) => Closing?.Invoke(sender, e);

        public virtual void OnInitComplete(object sender, EventArgs e) => InitComplete?.Invoke(sender, e);

        public virtual void OnInitMenu(object sender, MenuEventArgs e) => InitMenu?.Invoke(sender, e);

        /// <summary>The form's context menu (right click on the record) is built.</summary>
        public event MenuEventHandler InitContextMenu;

        public virtual void OnInitContextMenu(object sender, MenuEventArgs e) => InitContextMenu?.Invoke(sender, e);

        /// <summary>Raised after the form's mode changed.</summary>
        public event EventHandler ModeChanged;

        public void OnModeChanged(object sender, EventArgs e) => ModeChanged?.Invoke(sender, e);

        /// <summary>Raised before the form inserts its new record; a handler may cancel.</summary>
        public event RecordModifyCancelEventHandler RecordInserting;

        public void OnRecordInserting(object sender, RecordModifyCancelEventArgs e) => RecordInserting?.Invoke(sender, e);

        /// <summary>The form's tool bar is built.</summary>
        public event ToolBarEventHandler InitToolBar;

        public virtual void OnInitToolBar(object sender, ToolBarEventArgs e) => InitToolBar?.Invoke(sender, e);

        public virtual void OnRecordChecking(object sender, RecordCheckingEventArgs e) => RecordChecking?.Invoke(sender, e);

        /// <summary>The form shows another record (after it opened on its records).</summary>
        public virtual void OnRecordMoved(object sender, RecordMovedEventArgs e)
        {
        }

        /// <summary>Raised before the form writes its changed record; a handler may cancel.</summary>
        public event RecordModifyCancelEventHandler RecordUpdating;

        public void OnRecordUpdating(object sender, RecordModifyCancelEventArgs e) => RecordUpdating?.Invoke(sender, e);

        /// <summary>Raised after the form wrote its changed record.</summary>
        public event RecordModifyEventHandler RecordUpdated;

        public void OnRecordUpdated(object sender, RecordModifyEventArgs e) => RecordUpdated?.Invoke(sender, e);

        private void OnModeChanging(object sender, EventArgs e) => ModeChanging?.Invoke(sender, e);
    }
}
