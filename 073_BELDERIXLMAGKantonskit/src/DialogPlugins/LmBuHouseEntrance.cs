/*
 * Lets the user set a house entrance's location by picking a feature in the map. Load finds and
 * wires the optional select button, and ModeChanged enables it only in Update mode within Map. The
 * click starts an interaction in which the user picks a feature. For road sections, named areas
 * and ways, FID_LO_LOCATION is copied from the picked feature. For a location-name table row, it
 * comes from the row's LM_LO_LOCATION_NAME parent. The record is then saved and the dialog
 * refreshed, while read-only job errors and other failures end in a message box.
 */
using System;
using System.Windows.Forms;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Exception.DbException;
using Autodesk.Map.IM.ImageResources.Tiff;

namespace BELDERIX.LM.AG.Kantonskit.DialogPlugins
{
    /// <summary>                                                                       
    /// Dialog Plug-In class   
    /// </summary>

    [DialogPlugIn("LM_BU_HOUSE_ENTRANCE", "0;BELDERIX.LM.AG.Kantonskit.DialogPlugins.LmBuHouseEntrance")]
    public class LmBuHouseEntrance : Autodesk.Map.IM.Forms.DialogPlugIn
    {
        /// <summary>
        /// initialize button form
        /// </summary>
        private Autodesk.Map.IM.Forms.Button btn_SelectLocation;

        /// <summary>
        /// Set in the constructor when the running product is Map; Load and ModeChanged use it to
        /// keep the button disabled elsewhere.
        /// </summary>
        private bool IsMap;
        /// <summary>
        /// True only when the form has the button. ModeChanged reads it so it never touches a null
        /// button.
        /// </summary>
        private bool IsContInit;

        //constructor
        public LmBuHouseEntrance()
        {
            Load += this.KKDPIBuHouseEntrance_Load;
            ModeChanged += this.KKDPIBuHouseEntrance_ModeChanging;

            if (Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning == Autodesk.Map.IM.Config.Product.Map)
            {
                this.IsMap = true;
            }
        }

        #region Event Handler

        /// <summary>
        /// initialise the button
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event arguments</param>
        private void KKDPIBuHouseEntrance_Load(object sender, EventArgs e)
        {
            //initialize the button to select a location
            if (!this.Dialog.Controls.Contains("$GBHOUSEENTERSELECTLOCAL"))
            {
                // Without the control the flag stays false and ModeChanged never touches the
                // button; the early return also keeps the Map check below away from a null field.
                this.IsContInit = false;
                return;
            }
            else
            {
                this.IsContInit = true;
                this.btn_SelectLocation = this.Dialog.Controls.ApiItem("$GBHOUSEENTERSELECTLOCAL") as Autodesk.Map.IM.Forms.Button;
                // Load the image directly from the ImageResources.Tiff assembly.
                this.btn_SelectLocation.Desktop.Image = TiffFactory.GetImage(TiffNames._1aratr_imagestore5, true, false);


                // The click handler is attached only here, so the button acts only after Load has
                // found it.
                this.btn_SelectLocation.Click += new EventHandler(this.btn_SelectLocation_Click);
            }
            // Outside Map the button is disabled on load, and ModeChanged keeps it disabled.
            if (!this.IsMap)
            {
                // Reached only when the button was found, so the field is set; outside Map it
                // starts disabled.
                this.btn_SelectLocation.Enabled = false;
            }
        }

        /// <summary>
        /// Choose the location by click on button
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event arguments</param>
        private void btn_SelectLocation_Click(object sender, EventArgs e)
        {
            // The location is picked inside an application interaction, and LocationChoose runs as
            // its callback.
            this.Application.Interaction(this.LocationChoose);
        }

        /// <summary>
        /// location choose 
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event arguments</param>
        private void LocationChoose(object sender, InteractionEventArgs e)
        {
            // Hole aktuelles Map Dokument
            Document cMa = this.Application.Documents.Active;

            // Prüfe ob ein Map Dokument gefunden wurde
            if (cMa == null)
            {
                // Without an active document there is no map to pick from, so the record stays
                // unchanged.
                this.Application.MessageBox("Bitte zuerst eine Fachschale öffnen", "KantonsKit: not connected!");
                return;
            }
            FeatureClass chosenFc;

           // When ChooseFeature returns false the method ends without any message; subIndex and
           // subLayerIndex are not used.
           if (cMa.Map.ChooseFeature("Wähle eine Lokalisierung aus: ", out Feature chosenFeature, out chosenFc, out int subIndex, out int subLayerIndex))
            {
                long chosenFid = chosenFeature.FID;
                // The house entrance record is loaded again by the dialog's FID so it can be saved
                // through its feature class.
                FeatureClass fchouseNumber = this.Document.Connection.FeatureClasses["LM_BU_HOUSE_ENTRANCE"];

                Feature editFeature = fchouseNumber.GetFeature(this.Dialog.Record.Fid());
                if (editFeature == null)
                {
                    Application.MessageBox("Konnte den aktuellen Datansatz nicht bestimmen!", "Hopperla...", System.Windows.Forms.MessageBoxIcon.Hand);
                    return;
                }

                // For these three classes FID_LO_LOCATION is read straight from the chosen
                // feature.
                if (chosenFc.Name.Equals("LM_LO_ROAD_SECTION") || chosenFc.Name.Equals("LM_LO_NAMED_AREA") || chosenFc.Name.Equals("LM_LO_WAY"))
                {
                    try
                    {
                        editFeature.Attributes["FID_LO_LOCATION"].Value = chosenFeature.Attributes["FID_LO_LOCATION"].ValueLong;
                        // UpdateFeature saves at once; the dialog is then refreshed so the form
                        // shows the new value.
                        fchouseNumber.UpdateFeature(ref editFeature);
                        this.Dialog.Refresh();
                        this.Dialog.Activate();
                    }
                    catch (RootJobIsReadOnlyException ex)
                    {
                        this.Application.MessageBox(ex.Message, "Hopperla...", MessageBoxIcon.Hand);
                        return;
                    }
                    catch (JobIsReadOnlyException ex)
                    {
                        this.Application.MessageBox(ex.Message, "Hopperla...", MessageBoxIcon.Hand);
                        return;
                    }
                    catch
                    {
                        this.Application.MessageBox("Aktuallisierung ist fehlgeschlagen", "Hopperla...", MessageBoxIcon.Hand);
                        return;
                    }
                }
                else if (chosenFc.Name.Equals("LM_LO_LOCATION_NAME_TBL"))
                {
                    try 
                    { 
                        // Only the first parent of class LM_LO_LOCATION_NAME is used; if there is
                        // none nothing is saved, yet the dialog is still refreshed.
                        foreach (Feature chosenParentFeature in chosenFeature.ParentFeatures)
                        {
                            if (chosenParentFeature.FeatureClass.Name == "LM_LO_LOCATION_NAME")
                            {
                                editFeature.Attributes["FID_LO_LOCATION"].Value = chosenParentFeature.Attributes["FID_LO_LOCATION"].ValueLong;
                                fchouseNumber.UpdateFeature(ref editFeature);
                                break;
                            }
                        }
                        this.Dialog.Refresh();
                        this.Dialog.Activate();
                    }
                    catch (RootJobIsReadOnlyException ex)
                    {
                        this.Application.MessageBox(ex.Message, "Hopperla...", MessageBoxIcon.Hand);
                        return;
                    }
                    catch (JobIsReadOnlyException ex)
                    {
                        this.Application.MessageBox(ex.Message, "Hopperla...", MessageBoxIcon.Hand);
                        return;
                    }
                    catch
                    {
                        this.Application.MessageBox("Aktuallisierung ist fehlgeschlagen", "Hopperla...", MessageBoxIcon.Hand);
                        return;
                    }

                }           
                else
                {
                    // Any other class is rejected with a message and the record stays unchanged.
                    this.Application.MessageBox("Es konnte kein passendes Objekt bestimmt werden!", "Vorgang abgebrochen", MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Diese Methode wird aufgerufen, wenn der aktuelle Modus dieses Plug-ins auf einen neuen Wert
        /// geändert wird.
        /// </summary>
        private void KKDPIBuHouseEntrance_ModeChanging(object sender, EventArgs e)
        {
            // Guarded because ModeChanged also fires on forms that lack the button.
            if (this.IsContInit)
            {
                // Button nur im Update-Modus und in Map aktivieren
                if (this.Dialog.Mode == DialogMode.Update && this.IsMap)
                {
                    this.btn_SelectLocation.Enabled = true;
                }
                else
                {
                    this.btn_SelectLocation.Enabled = false;
                }
            }
        }

        #endregion
    }
}
