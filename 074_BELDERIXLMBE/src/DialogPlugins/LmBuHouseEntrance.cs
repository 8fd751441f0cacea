/*
 * A dialog plug-in for LM_BU_HOUSE_ENTRANCE that sets the entrance's location by picking a feature
 * in the map. Load looks up the pick button, binds its Click handler and records in IsContInit
 * whether it exists; ModeChanged enables the button only in ContentView under Map. The click
 * starts a map interaction, and its callback copies an FID_LO_LOCATION from the picked feature, or
 * from a location-name parent of it, into the current record and saves it.
 */
using System;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.ImageResources.Tiff;
using BELDERIX.LM.BE.Kantonskit.Properties;
using System.Data.SqlTypes;
using Autodesk.Map.IM.Config;

namespace BELDERIX.LM.BE.DialogPlugins
{

    /// <summary>
    /// DRH für den Dialog der Tabelle LM_BU_HOUSE_ENTRANCE
    /// </summary>
    public class LmBuHouseEntrance : DialogPlugIn
    {

        #region Privat member


        private Button btn_SelectLocation;

        #endregion
        /// <summary>
        /// Set only in the constructor when the running product is Map; otherwise the button stays
        /// disabled in every mode.
        /// </summary>
        private bool IsMap;
        /// <summary>
        /// Guards ModeChanged so it only changes the button when Load found it.
        /// </summary>
        private bool IsContInit;
        /// <summary>
        /// Konstruktor für die LmBuHouseEntrance Klasse.
        /// Es werden die Ereignisse Load und ModeChanged definiert, an welche
        /// Ereignishandler gebunden werden.
        /// </summary>
        public LmBuHouseEntrance()
        {
            Load += new EventHandler(KKDPIBuHouseEntrance_Load);
            ModeChanged += new EventHandler(KKDPIBuHouseEntrance_ModeChanging);
            if(ProductInfo.CurrentlyRunning == Product.Map) 
            {
                IsMap = true;
            }
        }

        #region Methodendefinitionen zu Ereignisse 
        /// <summary>
        /// Load-Event für den Dialog.
        /// Bindet btn_SelectLocation_Click an das
        /// Click-Ereignis des Buttons $GBHOUSEENTERSELECTLOCAL.
        /// </summary>
        private void KKDPIBuHouseEntrance_Load(object sender, EventArgs e)
        {
            // Without the button nothing is bound and IsContInit stays false, so ModeChanged
            // leaves the missing control alone.
            if (!Dialog.Controls.Contains("$GBHOUSEENTERSELECTLOCAL")) { IsContInit = false; return; }
            IsContInit = true;
            btn_SelectLocation = Dialog.Controls.ApiItem("$GBHOUSEENTERSELECTLOCAL") as Button;
            // The Analyze image is assigned each time Load runs and the control is present.
            btn_SelectLocation.Desktop.Image = TiffFactory.GetImage(TiffNames.Analyze, true, false);
            btn_SelectLocation.Click += new EventHandler(btn_SelectLocation_Click);
            if (!IsMap) { 
                btn_SelectLocation.Enabled = false;
            }
        }

        /// <summary>
        /// Klick-Ereignis des Buttons "btn_SelectLocation".
        /// Binding des Interaction-Ereignisses.
        /// </summary>
        private void btn_SelectLocation_Click(object sender, EventArgs e)
        {
            // warten auf eine Interaktion in karte (pick).
            Application.Interaction(new InteractionEventHandler(LocationChoose));
        }

        private void LocationChoose(object sender, InteractionEventArgs e)
        {
            // Without an active document there is no map to pick from, so the user is told and the
            // method ends.
            Document doc = Application.Documents.Active;
            if (doc == null)
            {
                Application.MessageBox(Resources.norlavan00001msg, Resources.genModulName);
                return;
            }

            // A cancelled pick returns false and leaves the record unchanged without any message.
            if (doc.Map.ChooseFeature(Resources.DlgLmBuHouseEntrChooseLocation, out Autodesk.Map.IM.Data.Feature feature, out Autodesk.Map.IM.Data.FeatureClass selectedFClass, out int subIndex, out int subLayerIndex))
            {
                Autodesk.Map.IM.Data.FeatureClass featClass = Document.Connection.FeatureClasses["LM_BU_HOUSE_ENTRANCE"];
                // The current record is loaded before the picked class is checked, so a missing
                // record ends here even when the pick would be refused.
                Autodesk.Map.IM.Data.Feature currentFeature = featClass.GetFeature(Dialog.Record.Fid());
                if (currentFeature == null)
                {
                    Application.MessageBox(Resources.norlavan00002msg, "Hopperla...", System.Windows.Forms.MessageBoxIcon.Error);
                    return;
                }

                // These three classes hold FID_LO_LOCATION themselves, so the value is copied
                // directly from the picked feature.
                if (selectedFClass.Name.Equals("LM_LO_ROAD_SECTION") || selectedFClass.Name.Equals("LM_LO_NAMED_AREA") || selectedFClass.Name.Equals("LM_LO_WAY"))
                {

                    try
                    {
                        // ValueLong reads the location key of the picked feature as a number
                        // before it is written into the entrance.
                        currentFeature.Attributes["FID_LO_LOCATION"].Value = feature.Attributes["FID_LO_LOCATION"].ValueLong;
                        featClass.UpdateFeature(ref currentFeature);
                        Dialog.Refresh();
                        Dialog.Activate();
                    }
                    catch (Autodesk.Map.IM.Exception.DbException.RootJobIsReadOnlyException ex)
                    {
                        Application.MessageBox(ex.Message, "Hopperla...", System.Windows.Forms.MessageBoxIcon.Error);
                    }
                    catch (Autodesk.Map.IM.Exception.DbException.JobIsReadOnlyException ex)
                    {
                        Application.MessageBox(ex.Message, "Hopperla...", System.Windows.Forms.MessageBoxIcon.Error);
                    }
                    catch
                    {
                        Application.MessageBox(Resources.norlavan00003msg, Resources.DlgPlugInOperationHasStopped, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                }
                else if (selectedFClass.Name.Equals("LM_LO_LOCATION_NAME_TBL"))
                {

                    try
                    {
                        // Only the first parent of class LM_LO_LOCATION_NAME is used; if there is
                        // none, nothing is saved but the dialog is still refreshed.
                        foreach (Autodesk.Map.IM.Data.Feature parentFeature in feature.ParentFeatures)
                        {
                            if (parentFeature.FeatureClass.Name.Equals("LM_LO_LOCATION_NAME"))
                            {
                                currentFeature.Attributes["FID_LO_LOCATION"].Value = parentFeature.Attributes["FID_LO_LOCATION"].ValueLong;
                                featClass.UpdateFeature(ref currentFeature);
                                break;
                            }
                        }
                        // Refresh shows the saved location in the dialog and Activate brings the
                        // dialog forward after the map pick.
                        Dialog.Refresh();
                        Dialog.Activate();
                    }
                    catch (Autodesk.Map.IM.Exception.DbException.RootJobIsReadOnlyException ex)
                    {
                        // Read-only job errors show the exception's own text; any other failure
                        // gives the generic norlavan00003 message.
                        Application.MessageBox(ex.Message, "Hopperla...", System.Windows.Forms.MessageBoxIcon.Error);
                    }
                    catch (Autodesk.Map.IM.Exception.DbException.JobIsReadOnlyException ex)
                    {
                        Application.MessageBox(ex.Message, "Hopperla...", System.Windows.Forms.MessageBoxIcon.Error);
                    }
                    catch
                    {
                        Application.MessageBox(Resources.norlavan00003msg, Resources.DlgPlugInOperationHasStopped, System.Windows.Forms.MessageBoxIcon.Error);
                    }

                }
                else
                {
                    // Any other picked class is refused with norlavan00007 and the record is left
                    // unchanged.
                    Application.MessageBox(Resources.norlavan00007msg, Resources.DlgPlugInOperationHasStopped, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
        }

        private void KKDPIBuHouseEntrance_ModeChanging(object sender, EventArgs e)
        {
            if (IsContInit)
            {
                // Picking is allowed only in ContentView and only when running under Map; every
                // other mode disables the button.
                if (Dialog.Mode == DialogMode.ContentView && IsMap)
                { 
                    btn_SelectLocation.Enabled = true;
                }
                else
                {
                    btn_SelectLocation.Enabled = false;
                }
            }
        }
         #endregion
    }
}
