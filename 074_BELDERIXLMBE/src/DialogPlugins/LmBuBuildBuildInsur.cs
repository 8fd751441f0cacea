/*
 * A dialog plug-in for link records in LM_BU_BUILD_BUILD_INSUR that sets the record's building by
 * a pick in the map and shows which index numbers are already used for the same insurance. On Load
 * it looks up two optional controls, the pick button and the info label, and sets flags for the
 * ones it finds. ModeChanged and OnRecordMoved then touch a control only when its flag is set. A
 * button click starts a map interaction whose callback checks the picked feature, writes its FID
 * into FID_BU_BUILDING and saves the record.
 */
using System;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.ImageResources.Tiff;
using BELDERIX.LM.BE.Kantonskit.Properties;
using System.Data.SqlTypes;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data.Provider;

namespace BELDERIX.LM.BE.DialogPlugins
{

    /// <summary>
    /// DRH für den Dialog der Tabelle LM_BU_BUILD_BUILD_INSUR
    /// </summary>
    public class LmBuBuildBuildInsur : DialogPlugIn
    {

        #region Privat member


        private Button btn_SelectBuild;
        private Label lbl_InfoIndex;

        #endregion
        /// <summary>
        /// Set only in the constructor, when the running product is Map; elsewhere it keeps its
        /// default false, and the pick button never becomes enabled.
        /// </summary>
        private bool IsMap;
        /// <summary>
        /// True only if Load found the pick button, so ModeChanged never touches a null
        /// btn_SelectBuild.
        /// </summary>
        private bool IsContInitBut;
        /// <summary>
        /// True only if Load found the info label, so OnRecordMoved leaves the label alone when it
        /// is absent.
        /// </summary>
        private bool IsContInitLbl;
        /// <summary>
        /// Konstruktor für die LmBuBuildBuildInsur Klasse.
        /// Es werden die Ereignisse Load und ModeChanged definiert, an welche
        /// Ereignishandler gebunden werden.
        /// </summary>
        public LmBuBuildBuildInsur()
        {
            Load += new EventHandler(KKDPIBuBuildBuildInsur_Load);
            ModeChanged += new EventHandler(KKDPIBuBuildBuildInsur_ModeChanging);
            if(ProductInfo.CurrentlyRunning == Product.Map) 
            {
                IsMap = true;
            }
        }

        #region Methodendefinitionen zu Ereignisse 
        /// <summary>
        /// Load-Event für den Dialog.
        /// Bindet btn_SelectBuild_Click an das
        /// Click-Ereignis des Buttons $GBINSUSELECTBUILDING.
        /// </summary>
        private void KKDPIBuBuildBuildInsur_Load(object sender, EventArgs e)
        {
            if (!Dialog.Controls.Contains("$GBINSUSELECTBUILDING")) 
            { 
                IsContInitBut = false; 
            }
            else
            {
                IsContInitBut = true;
                // After the Contains check the item exists; the cast yields null only if the
                // control is not a Button.
                btn_SelectBuild = Dialog.Controls.ApiItem("$GBINSUSELECTBUILDING") as Button;
                btn_SelectBuild.Desktop.Image = TiffFactory.GetImage(TiffNames.Analyze, true, false);
                btn_SelectBuild.Click += new EventHandler(btn_SelectBuild_Click);
                // Outside Map the button is disabled right away; ModeChanged enables it again
                // only in ContentView under Map.
                if (!IsMap) { 
                    btn_SelectBuild.Enabled = false;
                }
            }
            if (!Dialog.Controls.Contains("$GBLASTINSURANCEINDEX"))
            {
                IsContInitLbl = false;
            }
            else
            {
                IsContInitLbl = true;
                lbl_InfoIndex = Dialog.Controls.ApiItem("$GBLASTINSURANCEINDEX") as Label;
                // A placeholder that stays until OnRecordMoved writes a result for the first
                // record.
                lbl_InfoIndex.Text = "letze Laufnummer: -";
            }
        }

        /// <summary>
        /// Klick-Ereignis des Buttons "btn_SelectBuild".
        /// Binding des Interaction-Ereignisses.
        /// </summary>
        private void btn_SelectBuild_Click(object sender, EventArgs e)
        {
            // warten auf eine Interaktion in karte (pick).
            Application.Interaction(new InteractionEventHandler(BuildingChoose));
        }

        private void BuildingChoose(object sender, InteractionEventArgs e)
        {
            // The pick needs an active document with a map; without one the user gets a message
            // and nothing changes.
            Document doc = Application.Documents.Active;
            if (doc == null)
            {
                Application.MessageBox(Resources.norlavan00001msg, Resources.genModulName);
                return;
            }

            // If the user cancels the pick, ChooseFeature returns false and the method ends
            // without a message or update.
            if (doc.Map.ChooseFeature(Resources.DlgLmBuBuildBuildInsurChooseBuilding, out Autodesk.Map.IM.Data.Feature feature, out Autodesk.Map.IM.Data.FeatureClass selectedFClass, out int subIndex, out int subLayerIndex))
            {
                // Only a building may be linked; any other picked class ends in the norlavan00007
                // message without an update.
                if (selectedFClass.Name.Equals("LM_BU_BUILDING"))
                {
                    long selFid = feature.FID;
                    // The record is loaded again from its feature class by the dialog's FID, so
                    // the change is written through the data layer rather than through the form
                    // controls.
                    Autodesk.Map.IM.Data.FeatureClass featClass = Document.Connection.FeatureClasses["LM_BU_BUILD_BUILD_INSUR"];
                    Autodesk.Map.IM.Data.Feature currentFeature = featClass.GetFeature(Dialog.Record.Fid());
                    if (currentFeature == null)
                    {
                        Application.MessageBox(Resources.norlavan00002msg, "Hopperla...", System.Windows.Forms.MessageBoxIcon.Error);
                        return;
                    }

                    try
                    {
                        // The picked building's FID becomes the foreign key; a second pick simply
                        // replaces the earlier link.
                        currentFeature.Attributes["FID_BU_BUILDING"].Value = selFid;
                        featClass.UpdateFeature(ref currentFeature);
                        // Refresh reloads the saved value into the dialog and Activate brings the
                        // dialog forward again after the map pick.
                        Dialog.Refresh();
                        Dialog.Activate();
                    }
                    catch (Autodesk.Map.IM.Exception.DbException.RootJobIsReadOnlyException ex)
                    {
                        // Read-only job errors show the exception's own text; any other failure
                        // falls through to the generic norlavan00003 message.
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
                    Application.MessageBox(Resources.norlavan00007msg, Resources.DlgPlugInOperationHasStopped, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
        }

        private void KKDPIBuBuildBuildInsur_ModeChanging(object sender, EventArgs e)
        {
            if (IsContInitBut)
            {
                if (Dialog.Mode == DialogMode.ContentView && IsMap)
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
            if (IsContInitLbl)
            {
                try
                {
                    // A value that is empty or not numeric makes Parse throw, and the catch below
                    // shows the not-available text.
                    long insFid = long.Parse(Dialog.Controls.Item("FID_BU_BUILDING_INSURANCE").Value);
                    Autodesk.Map.IM.Data.Feature insFeature = Document.Connection.FeatureClasses["LM_BU_BUILDING_INSURANCE"].GetFeature(insFid);

                    
                    if (insFid != 0)
                    {
                        // Single quotes are doubled so the values fit inside the quoted literals
                        // of the SQL text below.
                        string insNum = insFeature.Attributes["INSURANCE_NUMBER"].Value.ToString().Replace("'", "''");
                        string bezNum = insFeature.Attributes["BUILDING_DISTRICTNUMBER"].Value.ToString().Replace("'", "''");
                        string idxStr = "";
                        int cntIdx = 0;
                        // The query finds every link row whose insurance has the same number and
                        // district number, not only rows pointing at insFid, so the list can
                        // include the shown record's own index.
                        using (Command cmd = new Command(@"select INSURANCE_NUMBER_INDEX IDX from LM_BU_BUILD_BUILD_INSUR where FID_BU_BUILDING_INSURANCE in (select FID from LM_BU_BUILDING_INSURANCE where INSURANCE_NUMBER = '" + insNum + "' and BUILDING_DISTRICTNUMBER = '" + bezNum + "')", (Autodesk.Map.IM.Data.Provider.Connection)Document.Connection))
                        using (DataReader rd = cmd.ExecuteReader())
                        {
                        while (rd.Read())
                        {
                            // The separator goes before every value except the first; rows with
                            // index 1, 2 and 5 give "1 | 2 | 5".
                            if (cntIdx != 0) 
                            {
                                idxStr += " | ";
                            }
                            idxStr += rd["IDX"].ToString();
                            cntIdx++;
                        }
                        }
                        // cntIdx counts the rows read, so zero means no link uses this insurance
                        // number and district.
                        if (cntIdx != 0)
                        {
                            lbl_InfoIndex.Text = string.Format(Resources.DlgLmBuBuildBuildInsurMsgNumberInUse, idxStr);
                        } 
                        else
                        {
                            lbl_InfoIndex.Text = Resources.DlgLmBuBuildBuildInsurMsgNotFoundIndexNumber;
                        }
                    }
                    else
                    {
                        // A zero FID means the record has no insurance yet, so no lookup result is
                        // shown.
                        lbl_InfoIndex.Text = Resources.DlgLmBuBuildBuildInsurMsgInfoNotAvailable;
                    }
                }
                catch
                {
                    lbl_InfoIndex.Text = Resources.DlgLmBuBuildBuildInsurMsgInfoNotAvailable;
                }
            }
        }
        #endregion
    }
}
