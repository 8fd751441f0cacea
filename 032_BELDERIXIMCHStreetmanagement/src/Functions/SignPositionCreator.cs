using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.IM.CH.Streetmanagement.Properties;
using System;
using System.Diagnostics;

namespace BELDERIX.IM.CH.Streetmanagement.Functions
{
    /// <summary>
    /// generates a SignPosition with its ToolBarButton if a record exists
    /// </summary>
    public class SignPositionCreator
    {
        /// <summary>
        /// The fields stay null when the constructor returns early, and no handlers are attached
        /// then.
        /// </summary>
        private DialogPlugIn plugin;
        private ToolBarButton button;
        private string fidAttr;

        /// <summary>
        /// create a SignPositionCreator with a button in the dialog toolbar
        /// </summary>
        public SignPositionCreator(DialogPlugIn dialog, string fidAttr)
        {
            if (dialog == null || string.IsNullOrEmpty(fidAttr))
            {
                return;
            }

            this.fidAttr = fidAttr;
            this.plugin = dialog;

            plugin.InitToolBar += Plugin_InitToolBar;
            plugin.RecordChecking += Plugin_RecordChecking;
        }

        #region Events

        private void Plugin_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            RecordChecking();
        }

        private void Plugin_InitToolBar(object sender, ToolBarEventArgs e)
        {
            InitToolBar(e);
        }

        #endregion

        /// <summary>
        /// to activate or deactivate the plug in if a record is loaded
        /// </summary>
        public void RecordChecking()
        {
            // Without a map connection the button state is left unchanged.
            if (this.plugin.Document.Map.IsConnected())
                if(this.button != null)
                {
                    // The button can only be used while the dialog holds at least one record.
                    this.button.Enabled = (plugin.Dialog.Record.Count > 0);
                }
        }

        /// <summary>
        /// create the ToolBarButton
        /// </summary>
        public void InitToolBar(ToolBarEventArgs e)
        {
            // No button is created without a map connection, so RecordChecking and
            // GetToolBarButton see null then.
            if (!plugin.Document.Map.IsConnected())
            {
                return;
            }

            button = new ToolBarButton();
            button.Click += Button_Click;
            e.ToolBar.Buttons.Add(button, "Point", Resources.ToolBarButton_CreateNewSignalPosition);
        }

        /// <summary>
        /// button click action: 
        /// digitizes a SignPosition Feature,
        /// sets its NAME_NUMBER to "GeneratedSignPosition",
        /// links it with the current record,
        /// refreshes the dialog
        /// </summary>
        void Button_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The FID of the dialog record is used. It is only acted on when positive, so no
                // record means no action.
                long fidSignPosition = this.plugin.Dialog.Record.Fid();
                if (fidSignPosition > 0)
                {
                    Feature signPositionFeature = this.plugin.Dialog.FeatureClass.GetFeature(fidSignPosition);
                    FeatureClass fcSign = this.plugin.Dialog.FeatureClass;
                    FeatureClass fcSignPosition = this.plugin.Document.Connection.FeatureClasses["SM_RS_POSITION"];

                    // Only the first digitized feature is used. Cancelling or digitizing nothing
                    // throws, and the catch below logs it.
                    Feature newFeature = (this.plugin.Document.Map.DigitizeFeatures(fcSignPosition, FeatureClassType.Spatial, Resources.ToolBarButton_CreateNewSignalPosition)[0]);

                    newFeature.Attributes["NAME_NUMBER"].Value = "GeneratedSignPosition";
                    // The new position is saved before its FID is written into the record, so the
                    // link points to a stored feature.
                    fcSignPosition.UpdateFeature(ref newFeature);
                    signPositionFeature.Attributes[fidAttr].Value = newFeature.FID;

                    fcSign.UpdateFeature(ref signPositionFeature);

                    this.plugin.Dialog.Record.Refresh();
                }
            }
            catch (Exception ex)
            {
                // Errors only go to the trace output, and the user sees nothing.
                Trace.TraceError(ex.Message);
            }
        }

        /// <summary>
        /// Returns the ToolBarButton
        /// </summary>
        public ToolBarButton GetToolBarButton()
        {
            return this.button;
        }
    }
}
