/*
 * Extends the building-insurance link dialog so the user can pick its building on the map and see
 * which insurance indexes are already used. On Load the plug-in looks up an optional custom button
 * and an optional label by name and records which of them exist, so later handlers never touch a
 * missing control. The button starts a map interaction. A picked LM_BU_BUILDING feature has its
 * FID written into FID_BU_BUILDING of the dialog's current LM_BU_BUILD_BUILD_INSUR record.
 * ModeChanged enables the button only in Edit mode under Product.Map. On each record move, the
 * label lists the INSURANCE_NUMBER_INDEX values of link records whose insurance shares the same
 * insurance and district number.
 */
using System;
using System.Windows.Forms;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Exception.DbException;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.ImageResources.Tiff;
using Button = Autodesk.Map.IM.Forms.Button;
using Label = Autodesk.Map.IM.Forms.Label;

namespace BELDERIX.LM.GR.DialogPlugins
{

    #region Class DialogPlugInKKBuBuildInsur
    /// <summary>
    /// This class modifies the building insurance dialog
    /// </summary>
    public class LmBuBuildBuildInsur : DialogPlugIn
    {
        #region Variables and Members
        // plugin initialization
        Button btn_SelectBuild = null;
        /// <summary>
        /// Set to true in the constructor only when the running product is Product.Map. Otherwise
        /// it stays false, which keeps the select button disabled.
        /// </summary>
        private bool IsMap;
        /// <summary>
        /// True only if Load found the button. btn_SelectBuild stays null otherwise, so the mode
        /// handler checks this flag first.
        /// </summary>
        private bool IsContInitBut;
        /// <summary>
        /// True only if Load found the label. OnRecordMoved writes to lbl_InfoIndex only when this
        /// is set.
        /// </summary>
        private bool IsContInitLbl;

        Label lbl_InfoIndex = null;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public LmBuBuildBuildInsur()
        {
            // register events on DialogPlugIn
            this.Load += new EventHandler(KKDPIBuBuildBuildInsur_Load);
            // The mode handler re-evaluates the button's Enabled state on every mode change,
            // overriding whatever Load set.
            this.ModeChanged += new EventHandler(KKDPIBuBuildBuildInsur_ModeChanging);

            if (ProductInfo.CurrentlyRunning == Product.Map)
            {
                IsMap = true;
            }
        }


        private void KKDPIBuBuildBuildInsur_Load(object sender, EventArgs e)
        {
            #region Button
            // init custom buttons
            if (Dialog.Controls.Contains("$GBINSUSELECTBUILDING"))
            {
                IsContInitBut = true;

                // get a custom button
                btn_SelectBuild = Dialog.Controls.ApiItem("$GBINSUSELECTBUILDING") as Button;

                // set bitmaps for custom buttons
                btn_SelectBuild.Desktop.Image = TiffFactory.GetImage(TiffNames.FeatureSnapFrom, true, false);

                // register events for KK Buttons
                btn_SelectBuild.Click += new EventHandler(btn_SelectBuild_Click);

                // Disable Buttons in Owuf
                if (!IsMap)
                {
                    // The button starts disabled outside Product.Map. Only the mode handler can
                    // enable it, and only in Edit mode under Product.Map.
                    btn_SelectBuild.Enabled = false;
                }
            }
            else
            {
                IsContInitBut = false;
            }
            #endregion

            #region Label
            // init custom Labels
            if (Dialog.Controls.Contains("$GBLASTINSURANCEINDEX"))
            {
                IsContInitLbl = true;

                // get a custom label
                lbl_InfoIndex = Dialog.Controls.ApiItem("$GBLASTINSURANCEINDEX") as Label;

                // This placeholder shows until the first OnRecordMoved fills in the used indexes.
                lbl_InfoIndex.Text = "letze Laufnummer: -";
            }
            else
            {
                IsContInitLbl = false;
            }
            #endregion
        }

        /// <summary>
        /// Event handler for the button select building
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_SelectBuild_Click(object sender, EventArgs e)
        {
            // init interaction event to get feature from map control
            Application.Interaction(new InteractionEventHandler(BuildingChoose));
        }


        /// <summary>
        /// Gets a feature from the map
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BuildingChoose(object sender, InteractionEventArgs e)
        {
            Document doc = Application.Documents.Active;
            // Without an active document there is no map to pick from, so the handler reports this
            // and stops.
            if (doc == null)
            {
                Application.MessageBox("Bitte zuerst eine Fachschale öffnen", "KantonsKit: not connected!");
                return;
            }
            Feature feature;
            FeatureClass FC_BUBUILD;
            int subIndex;
            int subLayerIndex;
            long targetFID;

            // ChooseFeature returning false means nothing was picked. There is no else branch, so
            // the record stays unchanged and no message is shown.
            if (doc.Map.ChooseFeature("Wähle ein Gebäude aus: ", out feature, out FC_BUBUILD, out subIndex, out subLayerIndex))
            {
                // only selection of one feature allowed - in setting you should define disabled layers!
                if (FC_BUBUILD.Name.ToString() == "LM_BU_BUILDING")
                {
                    targetFID = feature.FID;

                    FeatureClass fc_buildInsur = Document.Connection.FeatureClasses["LM_BU_BUILD_BUILD_INSUR"];
                    // The record is reloaded by the dialog's FID from LM_BU_BUILD_BUILD_INSUR, so
                    // the update goes through that feature class rather than through the dialog's
                    // cached values.
                    Feature source = fc_buildInsur.GetFeature(Dialog.Record.Fid());
                    if (source == null)
                    {
                        Application.MessageBox("Konnte den aktuellen Datansatz nicht bestimmen!", "Hopperla...", MessageBoxIcon.Stop);
                        return;
                    }
                    try
                    {
                        source.Attributes["FID_BU_BUILDING"].Value = targetFID;
                        // UpdateFeature persists the new link. Refresh and Activate then reload
                        // the dialog so its controls show the stored value.
                        fc_buildInsur.UpdateFeature(ref source);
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
        private void KKDPIBuBuildBuildInsur_ModeChanging(object sender, EventArgs e)
        {
            // When the button was never found, mode changes are ignored. Otherwise every mode
            // except Edit under Product.Map disables it.
            if (IsContInitBut)
            {
                // disable custom buttons in new mode
                if (this.Dialog.Mode == DialogMode.Edit && IsMap)
                    btn_SelectBuild.Enabled = true;
                else
                    btn_SelectBuild.Enabled = false;
            }
        }

        public override void OnRecordMoved(object sender, RecordMovedEventArgs e)
        {
            if (IsContInitLbl)
            {
                try
                {
                    // A non-numeric or missing control value makes long.Parse throw. The outer
                    // catch then sets the label to "Info nicht verfügbar".
                    long fidINSURANCE = long.Parse(Dialog.Controls.Item("FID_BU_BUILDING_INSURANCE").Value);
                    Feature HouseEntrance = this.Document.Connection.FeatureClasses["LM_BU_BUILDING_INSURANCE"].GetFeature(fidINSURANCE);

                    // A zero FID means no insurance is linked, and the label shows "Info nicht
                    // verfügbar". Any exception from the lookups above or the reads below also
                    // ends in the outer catch with the same text.
                    if (fidINSURANCE != 0)
                    {
                        string insurNumb = HouseEntrance.Attributes["INSURANCE_NUMBER"].Value.ToString();
                        string distNumb = HouseEntrance.Attributes["BUILDING_DISTRICTNUMBER"].Value.ToString();
                        string output = "";
                        // The subquery selects every insurance row with the same number and
                        // district. The outer select returns the index of each link record
                        // pointing at any of them, which includes the current record's own index.
                        string query = "select INSURANCE_NUMBER_INDEX IDX " +
                            "from LM_BU_BUILD_BUILD_INSUR " +
                            "where FID_BU_BUILDING_INSURANCE in (select FID from LM_BU_BUILDING_INSURANCE "
                            + "where INSURANCE_NUMBER = :insurNumb"
                            + " and BUILDING_DISTRICTNUMBER = :distNumb)";

                        Command cmd = new Command(query, (Connection)Document.Connection);
                        cmd.Parameters.Add(new DataParameter("insurNumb", Autodesk.Map.IM.Data.Provider.DbDataType.DbVarChar, System.Data.ParameterDirection.Input));
                        cmd.Parameters.Add(new DataParameter("distNumb", Autodesk.Map.IM.Data.Provider.DbDataType.DbVarChar, System.Data.ParameterDirection.Input));
                        cmd.Parameters["insurNumb"].Value = insurNumb;
                        cmd.Parameters["distNumb"].Value = distNumb;

                        // The reader and command are released in the finally block even when Read
                        // throws.
                        DataReader nums = cmd.ExecuteReader();
                        int output_count = 0;

                        try
                        {
                        while (nums.Read())
                        {
                            // The separator is placed before every value except the first. Indexes
                            // 1, 2 and 4 become "1 | 2 | 4".
                            if (output_count != 0) output += " | ";
                            output += nums["IDX"];
                            output_count++;
                        }
                        }
                        finally
                        {
                            nums.Close();
                            cmd.Dispose();
                        }


                        // With no rows read, the label says that no indexes were found instead of
                        // showing an empty list.
                        if (output_count != 0)
                        {
                            lbl_InfoIndex.Text = "Verwendet: " + output;
                        }
                        else
                        {
                            lbl_InfoIndex.Text = "Keine Laufnummern gefunden";
                        }
                    }
                    else
                    {
                        lbl_InfoIndex.Text = "Info nicht verfügbar";
                    }
                }
                catch
                {
                    lbl_InfoIndex.Text = "Info nicht verfügbar";
                }
            }
        }
    }
    #endregion
}
