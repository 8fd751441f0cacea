/*
 * Attaches two optional buttons to a dialog plugin. One lets the user pick a feature on the map
 * and writes the returned FID into a configured attribute of the current record; the other opens
 * the dialog of the feature whose FID that attribute holds. The constructor subscribes to Load,
 * RecordChecking and ModeChanged. Load creates each button only if its named control is on the
 * form, and all three handlers set Enabled. Both buttons are enabled only in Idle mode with a
 * record present and the attribute found, and the map button also needs the Map product running.
 */
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;

namespace BELDERIX.IM.CH.Streetmanagement.Functions
{
    public class MapSelectInfoControl
    {
        private DialogPlugIn plugin;

        //Constructor Should be called with all properties
        public MapSelectInfoControl(DialogPlugIn dialog, Func<DialogPlugIn, string, long> mapSelectionMethod, string fcName, string fidAttr)
        {
            plugin = dialog;
            featureClassName = fcName;
            fidAttribute = fidAttr;
            SelectInMapFunc = mapSelectionMethod;

            //Base event Handlers so far not Universal
            plugin.Load += Plugin_Load;
            plugin.RecordChecking += Plugin_RecordChecking;
            plugin.ModeChanged += Plugin_ModeChanging;

            //Check if Plugin is connected
            if (ProductInfo.CurrentlyRunning == Product.Map)
            {
                isMapConnected = true;
            }
        }

        private bool isMapConnected = false;


        private const string btnSelectInMapName = "$APIBTNSELECTINMAP";
        /// <summary>
        /// Stays null when the control is absent. Each use is guarded by CheckIsControlOnForm, but
        /// the null-forgiving access still needs Load to have run before RecordChecking or a mode
        /// change.
        /// </summary>
        private Autodesk.Map.IM.Forms.Button? btnSelectInMap;

        private const string btnOpenFormName = "$APIBTNOPENFORM";
        private Autodesk.Map.IM.Forms.Button? btnOpenForm;

        private System.Func<DialogPlugIn, string, long> SelectInMapFunc;
        private readonly string featureClassName;
        private readonly string fidAttribute;

        private void Plugin_Load(object? sender, EventArgs e)
        {
            ControlLoad();
        }

        private void Plugin_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            ControlRecordChecking();
        }

        private void Plugin_ModeChanging(object? sender, EventArgs e)
        {
            ControlModechange();
        }

        //Mandatory Event Handler for a Dialog
        private void ControlLoad()
        {
            if (plugin.CheckIsControlOnForm(btnSelectInMapName))
            {
                btnSelectInMap = ButtonHelper.CreateSelectInMapButton(plugin: plugin, controlName: btnSelectInMapName, toolTip: string.Empty, btnSelectInMap_Click);
            }

            if (plugin.CheckIsControlOnForm(btnOpenFormName))
            {
                btnOpenForm = ButtonHelper.CreateInfoButton(plugin: plugin, controlName: btnOpenFormName, toolTip: string.Empty, btnOpenForm_Click);
            }

            // Sets the initial enabled state right after the buttons are created.
            ControlModechange();
        }

        private void ControlRecordChecking()
        {
            // Applies the same conditions as the Idle case in ControlModechange.
            if (plugin.CheckIsControlOnForm(btnSelectInMapName))
                btnSelectInMap!.Enabled = plugin.Dialog.Record.Count > 0 && CheckIfAttrExists() && isMapConnected;

            if (plugin.CheckIsControlOnForm(btnOpenFormName))
                btnOpenForm!.Enabled = plugin.Dialog.Record.Count > 0 && CheckIfAttrExists();
        }

        private void ControlModechange()
        {
            switch (plugin.Dialog.Mode)
            {
                case DialogMode.Idle:
                    if (plugin.CheckIsControlOnForm(btnSelectInMapName))
                        btnSelectInMap!.Enabled = plugin.Dialog.Record.Count > 0 && CheckIfAttrExists() && isMapConnected;

                    if (plugin.CheckIsControlOnForm(btnOpenFormName))
                        btnOpenForm!.Enabled = plugin.Dialog.Record.Count > 0 && CheckIfAttrExists();
                    break;

                // Editing and every other non-Idle mode disable both buttons.
                case DialogMode.Editing:
                    if (plugin.CheckIsControlOnForm(btnSelectInMapName))
                        btnSelectInMap!.Enabled = false;

                    if (plugin.CheckIsControlOnForm(btnOpenFormName))
                        btnOpenForm!.Enabled = false;

                    break;

                default:
                    if (plugin.CheckIsControlOnForm(btnSelectInMapName))
                        btnSelectInMap!.Enabled = false;

                    if (plugin.CheckIsControlOnForm(btnOpenFormName))
                        btnOpenForm!.Enabled = false;

                    break;
            }
        }

        /// <summary>
        /// Fetches the current record's feature, writes the picked FID into fidAttribute and saves
        /// it. Any exception is caught and the method returns with the record unchanged.
        /// </summary>
        private void SetValue()
        {
            try
            {
                var fid = SelectInMapFunc.Invoke(plugin, featureClassName);

                if (fid > 0)
                {
                    var fc = plugin.Dialog.FeatureClass;
                    var feature = fc.GetFeature(plugin.Dialog.Record.Fid());

                    feature.Attributes[fidAttribute].Value = fid;

                    fc.UpdateFeature(ref feature);
                }
            }
            catch
            {

            }
        }

        private void OpenForm()
        {
            try
            {
                // The FID stored in the configured attribute selects which dialog to open; any
                // exception is caught and nothing opens.
                var fid = plugin.Dialog.FeatureClass.GetFeature(plugin.Dialog.Record.Fid()).Attributes[fidAttribute].ValueLong;

                plugin.Document.OpenDialog(fid);
            }
            catch
            {

            }
        }

        /// <summary>
        /// True only when the current record's feature is found and has an attribute named
        /// fidAttribute; the attribute's value is not checked.
        /// </summary>
        private bool CheckIfAttrExists()
        {
            var feature = plugin.Dialog.FeatureClass.GetFeature(plugin.Dialog.Record.Fid());

            if (feature == null)
                return false;

            return feature.Attributes.TryGet(fidAttribute, out Autodesk.Map.IM.Data.Attribute? attribute);
        }

        //Eventhandler for Control
        private void btnSelectInMap_Click(object sender, EventArgs e)
        {
            SetValue();
            // The record is refreshed after SetValue so the dialog shows the newly written
            // attribute value.
            plugin.Dialog.Record.Refresh();
        }
        private void btnOpenForm_Click(object sender, EventArgs e)
        {
            OpenForm();
        }
    }
}
