/*
 * Links a building-insurance record to a building picked on the map, and lists the running indexes
 * already used for the same insurance. The pick button $GBINSUSELECTBUILDING is only usable when
 * the running product is Master and the dialog is in Edit mode. Picking writes the chosen
 * building's FID into the current record's FID_BU_BUILDING and saves it. On each record move, a
 * query over LM_BU_BUILD_BUILD_INSUR refills the label $GBLASTINSURANCEINDEX.
 */
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Exception.DbException;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.ImageResources.Tiff;
using System;
using System.Windows.Forms;

using Button = Autodesk.Map.IM.Forms.Button;
using Label = Autodesk.Map.IM.Forms.Label;

namespace BELDERIX.LM.AG.Kantonskit.DialogPlugins
{
    public class LmBuBuildBuildInsur : DialogPlugIn
    {
        /// <summary>
        /// True only when the constructor finds Master running; both the load and the mode handler
        /// require it before the pick button can be enabled.
        /// </summary>
        private bool IsMapConnected = false;
        private const string BTNSELECTBUILDKEY = "$GBINSUSELECTBUILDING";
        private const string LBLINFOINDEXKEY = "$GBLASTINSURANCEINDEX";
        private Button btn_SelectBuild;
        private Label lbl_InfoIndex;
        public LmBuBuildBuildInsur()
        {
            Load += KKDPIBuBuildBuildInsur_Load;
            ModeChanged += KKDPIBuBuildBuildInsur_ModeChanging;
            if (ProductInfo.CurrentlyRunning == Product.Master)
            {
                IsMapConnected = true;
            }
        }

        private void KKDPIBuBuildBuildInsur_Load(object sender, EventArgs e)
        {
            if (ControlExists(BTNSELECTBUILDKEY))
            {
                btn_SelectBuild = Dialog.Controls.ApiItem(BTNSELECTBUILDKEY) as Button;
                btn_SelectBuild.Desktop.Image = TiffFactory.GetImage(TiffNames.Feature, true);
                btn_SelectBuild.Click += btn_SelectBuild_Click;
                // Without Master the button starts disabled, and the mode handler keeps it so
                // because it checks this flag too.
                if (!IsMapConnected)
                    btn_SelectBuild.Enabled = false;
            }
            if (ControlExists(LBLINFOINDEXKEY))
            {
                lbl_InfoIndex = Dialog.Controls.ApiItem(LBLINFOINDEXKEY) as Label;
                lbl_InfoIndex.Text = "letze Laufnummer: -";
            }
        }

        private void btn_SelectBuild_Click(object sender, EventArgs e)
        {
            Application.Interaction(BuildingChoose);
        }

        /// <summary>
        /// Nothing happens when ChooseFeature returns false, and a pick from any class other than
        /// LM_BU_BUILDING is rejected with a message. The record to change is loaded through
        /// Document.Connection by the dialog's FID, not through the active document.
        /// </summary>
        private void BuildingChoose(object sender, InteractionEventArgs e)
        {
            Document cDoc = Application.Documents.Active;
            if (cDoc == null)
            {
                Application.MessageBox("Bitte zuerst eine Fachschale öffnen", "KantonsKit: not connected!");
                return;
            }

            Feature cFeat;
            FeatureClass cFeatClass;
            int subIndex;
            int subLayerIndex;

            if (cDoc.Map.ChooseFeature("Wähle ein Gebäude aus: ", out cFeat, out cFeatClass, out subIndex, out subLayerIndex))
            {
                if (cFeatClass.Name.Equals("LM_BU_BUILDING"))
                {
                    long cFID = cFeat.FID;
                    FeatureClass cBuild_Insur = Document.Connection.FeatureClasses["LM_BU_BUILD_BUILD_INSUR"];
                    Feature cCurFeat = cBuild_Insur.GetFeature(Dialog.Record.Fid());
                    if (cCurFeat == null)
                    {
                        Application.MessageBox("Konnte den aktuellen Datansatz nicht bestimmen!", "Hopperla...", MessageBoxIcon.Error);
                        return;
                    }
                    try
                    {
                        // Only FID_BU_BUILDING is changed before UpdateFeature saves the feature;
                        // a read-only job raises one of the two exceptions below, which show their
                        // own message.
                        cCurFeat.Attributes["FID_BU_BUILDING"].Value = cFID;
                        cBuild_Insur.UpdateFeature(ref cCurFeat);
                        Dialog.Refresh();
                        Dialog.Activate();
                    }
                    catch (RootJobIsReadOnlyException ex)
                    {
                        Application.MessageBox(ex.Message, "Hopperla...", MessageBoxIcon.Error);
                    }
                    catch (JobIsReadOnlyException ex)
                    {
                        Application.MessageBox(ex.Message, "Hopperla...", MessageBoxIcon.Error);
                    }
                    catch
                    {
                        Application.MessageBox("Aktuallisierung ist fehlgeschlagen", "Hopperla...", MessageBoxIcon.Error);
                    }
                }
                else
                    Application.MessageBox("Es konnte kein passendes Objekt bestimmt werden!", "Vorgang abgebrochen", MessageBoxIcon.Error);

            }
        }

        private void KKDPIBuBuildBuildInsur_ModeChanging(object sender, EventArgs e)
        {
            // Checks the form rather than the field, so a dialog without the button is skipped;
            // the button is enabled only in Edit mode with Master running.
            if (ControlExists(BTNSELECTBUILDKEY))
            {
                if (Dialog.Mode == DialogMode.Edit && IsMapConnected)
                {
                    btn_SelectBuild.Enabled = true;
                }
                else
                {
                    btn_SelectBuild.Enabled = false;
                }
            }
        }  
        
        public override void OnRecordMoved(object sender, RecordMovedEventArgs e)
        {
            UpdateLastIndex();
        }

        /// <summary>
        /// Fills the label from the insurance FID held in the dialog; FID 0 gives 'Info nicht
        /// verfügbar'. Otherwise the number and district of that insurance select every link row
        /// whose insurance has the same pair, so rows of other insurance records with equal values
        /// are listed too.
        /// </summary>
        private void UpdateLastIndex()
        {
            if (!ControlExists(LBLINFOINDEXKEY)) return;
            try
            {
                // long.Parse throws on an empty or non-numeric value, which the catch below turns
                // into 'Info nicht verfügbar'.
                long Insu_FID = long.Parse(Dialog.Controls.Item("FID_BU_BUILDING_INSURANCE").Value);
                Feature Insulink = Document.Connection.FeatureClasses["LM_BU_BUILDING_INSURANCE"].GetFeature(Insu_FID);
                if (Insu_FID != 0)
                {
                    string Insu_Number = Insulink.Attributes["INSURANCE_NUMBER"].Value.ToString();
                    string Insu_DistNr = Insulink.Attributes["BUILDING_DISTRICTNUMBER"].Value.ToString();
                    string cInd = string.Empty;
                    int iCounter = 0;
                    // Single quotes in both values are doubled so each stays inside its SQL string
                    // literal: a number O'1 is sent as 'O''1'.
                    using (Command cmd = new Command("select INSURANCE_NUMBER_INDEX IDX from LM_BU_BUILD_BUILD_INSUR " +
                        "where FID_BU_BUILDING_INSURANCE in (select FID from LM_BU_BUILDING_INSURANCE " +
                        "where INSURANCE_NUMBER = '" + Insu_Number.Replace("'", "''") + "' and BUILDING_DISTRICTNUMBER = '" + Insu_DistNr.Replace("'", "''") + "')", Document.Connection))
                    using (DataReader Result = cmd.ExecuteReader())
                    {
                        // The counter puts ' | ' only between indexes: rows 1, 3 and 4 give
                        // 'Verwendet: 1 | 3 | 4', while no rows leave the counter at 0.
                        while (Result.Read())
                        {
                            if (iCounter != 0)
                            {
                                cInd += " | ";
                            }
                            cInd += Result["IDX"].ToString();
                            iCounter++;
                        }
                    }
                    if (iCounter != 0)
                    {
                        lbl_InfoIndex.Text = "Verwendet: " + cInd;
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
                // Any failure, from parsing to the query, ends in the same text as FID 0.
                lbl_InfoIndex.Text = "Info nicht verfügbar";
            }

        }
        private bool ControlExists(string name)
        {
            return Dialog.Controls.Contains(name);
        }

    }
}
