/*
 * Extends the house-entrance dialog so the user can set its location by picking a feature on the
 * map. On Load the plug-in looks up an optional custom button by name and records whether it
 * exists, so the mode handler never touches a missing control. The button starts a map
 * interaction. The current LM_BU_HOUSE_ENTRANCE record is reloaded by FID, and its FID_LO_LOCATION
 * is taken from the picked feature. Road sections, named areas and ways supply that value
 * directly. A location-name table row supplies it through its LM_LO_LOCATION_NAME parent. The
 * button is enabled only in Edit mode when running under Product.Map.
 */
using System;
using System.Windows.Forms;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Exception.DbException;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.ImageResources.Tiff;
using Button = Autodesk.Map.IM.Forms.Button;

namespace BELDERIX.LM.GR.DialogPlugins
{
    #region Class DialogPlugInBuHouseEntrance
    /// <summary>
    /// This class modifies the building address dialog
    /// </summary>
    public class LmBuHouseEntrance : DialogPlugIn
    {
        #region Variables and Members
        // plugin initialization
        Button btn_SelectLocation = null;
        /// <summary>
        /// Set to true in the constructor only under Product.Map. While false, the select button is
        /// never enabled.
        /// </summary>
        private bool IsMap;
        /// <summary>
        /// True only if Load found the custom button. btn_SelectLocation stays null otherwise.
        /// </summary>
        private bool IsContInit;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public LmBuHouseEntrance()
        {
            // register events on DialogPlugIn
            this.Load += new EventHandler(KKDPIBuHouseEntrance_Load);
            // The mode handler decides the button's Enabled state after each mode change,
            // overriding the state Load left.
            this.ModeChanged += new EventHandler(KKDPIBuHouseEntrance_ModeChanging);

            if (ProductInfo.CurrentlyRunning == Product.Map)
            {
                IsMap = true;
            }
        }


        private void KKDPIBuHouseEntrance_Load(object sender, EventArgs e)
        {
            #region Button
            // init custom buttons
            if (Dialog.Controls.Contains("$GBHOUSEENTERSELECTLOCAL"))
            {
                IsContInit = true;

                // get a custom button
                btn_SelectLocation = Dialog.Controls.ApiItem("$GBHOUSEENTERSELECTLOCAL") as Button;

                // set bitmaps for custom buttons
                btn_SelectLocation.Desktop.Image = TiffFactory.GetImage(TiffNames.FeatureSnapFrom, true, false);

                // register events for KK Buttons
                btn_SelectLocation.Click += new EventHandler(btn_SelectLocation_Click);

                // Disable Buttons in Owuf
                if (!IsMap)
                {
                    // Outside Product.Map the button starts disabled, and the mode handler keeps
                    // it that way.
                    btn_SelectLocation.Enabled = false;
                }
            }
            else
            {
                IsContInit = false;
            }
            #endregion
        }

        /// <summary>
        /// Event handler for the button select location
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_SelectLocation_Click(object sender, EventArgs e)
        {
            // init interaction event to get feature from map control
            Application.Interaction(new InteractionEventHandler(LocationChoose));
        }


        /// <summary>
        /// Gets a feature from the map
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LocationChoose(object sender, InteractionEventArgs e)
        {
            Document doc = Application.Documents.Active;
            // Picking needs the active document's map, so without one the handler reports this and
            // stops.
            if (doc == null)
            {
                Application.MessageBox("Bitte zuerst eine Fachschale öffnen", "KantonsKit: not connected!");
                return;
            }
            Feature feature;
            FeatureClass FC_BUBUILD;
            int subIndex;
            int subLayerIndex;

            // If ChooseFeature returns false, nothing was picked. The method then ends without a
            // message or an update.
            if (doc.Map.ChooseFeature("Wähle eine Lokalisierung aus: ", out feature, out FC_BUBUILD, out subIndex, out subLayerIndex))
            {
                FeatureClass fc_HouseEntrance = Document.Connection.FeatureClasses["LM_BU_HOUSE_ENTRANCE"];
                // The current record is reloaded before the picked class is checked. A missing
                // record is therefore reported even when the pick would have been rejected.
                Feature source = fc_HouseEntrance.GetFeature(Dialog.Record.Fid());
                if (source == null)
                {
                    Application.MessageBox("Konnte den aktuellen Datansatz nicht bestimmen!", "Hopperla...", MessageBoxIcon.Stop);
                    return;
                }

                // These three classes carry FID_LO_LOCATION themselves, so their value is copied
                // straight across.
                if (FC_BUBUILD.Name.Equals("LM_LO_ROAD_SECTION") || FC_BUBUILD.Name.Equals("LM_LO_NAMED_AREA") || FC_BUBUILD.Name.Equals("LM_LO_WAY"))
                {
                    try
                    {
                        source.Attributes["FID_LO_LOCATION"].Value = feature.Attributes["FID_LO_LOCATION"].ValueLong;
                        // UpdateFeature stores the change. Refresh and Activate then reload the
                        // dialog so it shows the new location.
                        fc_HouseEntrance.UpdateFeature(ref source);
                        Dialog.Refresh();
                        Dialog.Activate();
                    }
                    catch (RootJobIsReadOnlyException Ex)
                    {
                        Application.MessageBox(Ex.Message.ToString(), "Hopperla...", MessageBoxIcon.Stop);
                    }
                    catch (JobIsReadOnlyException Ex)
                    {
                        Application.MessageBox(Ex.Message.ToString(), "Hopperla...", MessageBoxIcon.Stop);
                    }
                    catch
                    {
                        Application.MessageBox("Aktuallisierung ist fehlgeschlagen", "Hopperla...", MessageBoxIcon.Stop);
                    }
                }
                else if (FC_BUBUILD.Name.ToString() == "LM_LO_LOCATION_NAME_TBL")
                {
                    try
                    {
                        // The location-name table row does not hold the value itself. It is read
                        // from the first parent of class LM_LO_LOCATION_NAME.
                        foreach (Feature parentFeature in feature.ParentFeatures)
                        {
                            if (parentFeature.FeatureClass.Name == "LM_LO_LOCATION_NAME")
                            {
                                source.Attributes["FID_LO_LOCATION"].Value = parentFeature.Attributes["FID_LO_LOCATION"].ValueLong;
                                fc_HouseEntrance.UpdateFeature(ref source);
                                // Only the first matching parent is used. If no parent matches,
                                // nothing is written and no message appears, but the dialog is
                                // still refreshed.
                                break;
                            }
                        }

                        Dialog.Refresh();
                        Dialog.Activate();
                    }
                    catch (RootJobIsReadOnlyException Ex)
                    {
                        Application.MessageBox(Ex.Message.ToString(), "Hopperla...", MessageBoxIcon.Stop);
                    }
                    catch (JobIsReadOnlyException Ex)
                    {
                        Application.MessageBox(Ex.Message.ToString(), "Hopperla...", MessageBoxIcon.Stop);
                    }
                    catch
                    {
                        Application.MessageBox("Aktuallisierung ist fehlgeschlagen", "Hopperla...", MessageBoxIcon.Stop);
                    }
                }
                else
                {
                    // Picks from any other class are refused with a message, and the record is
                    // left unchanged.
                    Application.MessageBox("Es konnte kein passendes Objekt bestimmt werden!", "Vorgang abgebrochen", MessageBoxIcon.Stop);
                    return;
                }
            }
        }

        /// <summary>
        /// Mode changed event handler 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void KKDPIBuHouseEntrance_ModeChanging(object sender, EventArgs e)
        {
            // Nothing happens when the button was not found. Otherwise only Edit mode under
            // Product.Map enables it, and every other mode disables it.
            if (IsContInit)
            {
                // disable custom buttons in new mode
                if (this.Dialog.Mode == DialogMode.Edit && IsMap)
                    btn_SelectLocation.Enabled = true;
                else
                    btn_SelectLocation.Enabled = false;
            }
        }
    }
    #endregion
}
