/*
 * Adds a button to a feature dialog that links the current record to the mutation-perimeter
 * feature of the selected job, and checks property numbers and EGRID values before a record is
 * saved. Load runs first: it finds the button, hooks its click and sets isExistsBtnSetActualJob,
 * which ModeChanging reads before it touches the button. The click reads the LM_AD_MUTPERIMETER
 * feature whose ID_JOB matches the active job and writes its FID into the dialog's own feature.
 * RecordChecking only adds warnings to the event arguments; it never changes values.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Map;

namespace BELDERIX.LM.BE.Kantonskit.DialogPlugins
{
    public class LmOwProperty : DialogPlugIn
    {
        /// <summary>
        /// True only after Load has found the button, so btnSetActualJob is non-null exactly when
        /// this flag is set.
        /// </summary>
        private bool isExistsBtnSetActualJob = false;
        /// <summary>
        /// API name of the dialog control, passed to both Dialog.Controls.Contains and ApiItem.
        /// </summary>
        private const string btnSetActualJobName = "$APISETACTUALJOB";
        private Autodesk.Map.IM.Forms.Button btnSetActualJob;
        /// <summary>
        /// Only registers handlers; the button field stays unset until the Load event runs.
        /// </summary>
        public LmOwProperty()
        {
            //Register the "Load" eventhandler
            this.Load += new EventHandler(LmOwProperty_Load);
            this.ModeChanged += new EventHandler(LmOwProperty_ModeChanging);
            this.RecordChecking += new RecordCheckingEventHandler(LmOwProperty_RecordChecking);			
        }

        /// <summary>
        /// On dialogs without the $APISETACTUALJOB control, nothing happens here and the flag stays
        /// false.
        /// </summary>
        private void LmOwProperty_Load(object sender, EventArgs e)
        {
            //Checking if the dialog contains the specified button
            if (checkIsControlOnForm(btnSetActualJobName))
            {
                // This flag guards ModeChanged, which otherwise would touch a button that does
                // not exist on dialogs without it.
                isExistsBtnSetActualJob = true;
                //Get the specified element from the dialog
                btnSetActualJob = Dialog.Controls.ApiItem(btnSetActualJobName) as Autodesk.Map.IM.Forms.Button;
                btnSetActualJob.Text = Properties.Resources.DlgPropBtnSetActJobName;
                //Register the "Click" eventhandler
                btnSetActualJob.Click += new EventHandler(btnSetActualJob_Click);

                // The click handler repeats this job check, so clicking does nothing for jobs 1
                // and 2 even after ModeChanging re-enables the button in View mode.
                if ((Document.Connection.Jobs.Selected.ID == 1) || (Document.Connection.Jobs.Selected.ID == 2))
                { btnSetActualJob.Enabled = false; }
                
            }
        }

        /// <summary>
        /// Reads the selected job of the active document, finds that job's perimeter feature,
        /// writes its FID into FID_AD_MUTPERIMETER of the dialog's record, then reloads the dialog.
        /// </summary>
        private void btnSetActualJob_Click(object sender, EventArgs e)
        {
            //Check
            Autodesk.Map.IM.Forms.Document activeDocument = Application.Documents.Active;
            // With no active document, a message is shown and nothing is written.
            if (activeDocument == null)
            {
                Application.MessageBox(Properties.Resources.norlavan00001msg, Properties.Resources.genModulName);
                return;
            }
            

            // Check
            long actJobId = activeDocument.Connection.Jobs.Selected.ID;
            // Jobs 1 and 2 end silently, with no message.
            if ((actJobId == 1) || (actJobId == 2))
            {
                return;
            }
            else
            { 
                try
                {   
                    // Try to set the FID_MUTPERIMETER
                    //******************************************
                    // SET THE FID_AD_MUTPERIMETER
                    //******************************************                
                    FeatureClass mutFeatureClassAct = activeDocument.Connection.FeatureClasses["LM_AD_MUTPERIMETER"];
		            // A missing perimeter class ends silently, like an empty result below.
		            if (mutFeatureClassAct== null)
		            {
                        return;
			        }
                    // The job ID is a long, so it goes into the filter unquoted, e.g. "ID_JOB =
                    // 15".
                    FeatureList fListMutAct = mutFeatureClassAct.GetFeatures("ID_JOB = " + actJobId.ToString());
		            if (fListMutAct.Count < 1)
		            {
                        return;
			        }
                    // When several perimeter features share the job, only the first one returned
                    // is used.
                    long fidMutActJob = fListMutAct[0].FID; 
                
                    // Get the Feature class of the dialog
                    FeatureClass ownershipFc = Dialog.FeatureClass;
                    // Get the from the dialog associated feature class and feature
                    Feature ownershipFeature = ownershipFc.GetFeature(Dialog.Record.Fid());

                    // The record is fetched again by its FID, and the change is saved through
                    // UpdateFeature, not through the dialog's controls.
                    ownershipFeature.Attributes["FID_AD_MUTPERIMETER"].Value = fidMutActJob;

                    ownershipFc.UpdateFeature(ref ownershipFeature);
                    // Update the Dialog
                    Dialog.Refresh();
                    // Refresh makes the dialog show the stored value that was just written.
                    Dialog.Activate();
                }
                catch (Autodesk.Map.IM.Exception.DbException.RootJobIsReadOnlyException exRootJob)
                {
                    // The three read-only exceptions show their own message; any other failure
                    // shows the generic norlavan00003msg text.
                    Application.MessageBox(exRootJob.Message, Properties.Resources.genModulName, MessageBoxIcon.Error);
                }
                catch (Autodesk.Map.IM.Exception.DbException.JobIsReadOnlyException exJobIsReadOnly)
                {
                    Application.MessageBox(exJobIsReadOnly.Message, Properties.Resources.genModulName, MessageBoxIcon.Error);
                }
                catch (Autodesk.Map.IM.Exception.DbException.FeatureClassNotModifiableInJobException exFcNotModInJobID)
                {
                    Application.MessageBox(exFcNotModInJobID.Message, Properties.Resources.genModulName, MessageBoxIcon.Error);
                }
                catch
                {
                    Application.MessageBox(Properties.Resources.norlavan00003msg, Properties.Resources.genModulName, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Follows the dialog mode: enabled in View, disabled in Edit, Insert or any other mode;
        /// without the flag it does nothing.
        /// </summary>
        private void LmOwProperty_ModeChanging(object sender, EventArgs e)
        {

            if (isExistsBtnSetActualJob == true)
            {
                //Enable button only in view mode
                if (Dialog.Mode == DialogMode.View)
                {
                    btnSetActualJob.Enabled = true;
                }
                else
                {
                    btnSetActualJob.Enabled = false;
                }
            }
        }

        
        /// <summary>
        /// Runs before a record is stored, and is skipped when no record is loaded or when the
        /// record is being deleted. Any exception leaves the outer try silently, so the checks
        /// after the failing step do not run.
        /// </summary>
        private void LmOwProperty_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            if (Dialog.Record.Available == true && Dialog.Mode != DialogMode.Delete)
            {
                try
                {
                    //****************************************************
                    // Control, if Propertynumber exists
                    //****************************************************
                    Autodesk.Map.IM.Forms.DialogControls.Control propertyControl = Dialog.Controls.Item("PROPERTY_NUMBER");
                    // The index and FID_IDENTND controls may be absent. A missing control or an
                    // empty value is treated as an empty string.
                    Autodesk.Map.IM.Forms.DialogControls.Control propertyIndexControl = Dialog.Controls.Item("PROPERTY_INDEX");
                    Autodesk.Map.IM.Forms.DialogControls.Control fidIdentndControl = Dialog.Controls.Item("FID_IDENTND");

                    // Teste Property Number
                    if (propertyControl != null)
                    {

                        // A null or DBNull property number only gets the "not null" warning; the
                        // duplicate query is skipped.
                        if (propertyControl.ColumnValue == null || propertyControl.ColumnValue.Equals(DBNull.Value) == true)
                        {
                            e.AddWarning(propertyControl, Properties.Resources.DlgOwPropertyPropertyNumberNotNull);
                        }
                        else
                        {
                            // The SQL joins the columns with '.' and is compared with the same
                            // join built from the control values. For example, number 123 and
                            // FID_IDENTND 45 give "123.45"; when an index control exists, index 2
                            // gives "123.2.45".
                            string currentQueryColumn = @"PROPERTY_NUMBER||'.'||FID_IDENTND";
                            string fidIdentndValue = fidIdentndControl != null ? Convert.ToString(fidIdentndControl.ColumnValue) : "";
                            string currentQueryValue = String.Format(@"{0}.{1}", propertyControl.ColumnValue.ToString(), fidIdentndValue);

                            if (propertyIndexControl != null)
                            {
                                currentQueryColumn = @"PROPERTY_NUMBER||'.'||PROPERTY_INDEX|| '.' || FID_IDENTND";
                                currentQueryValue = String.Format(@"{0}.{1}.{2}", propertyControl.ColumnValue.ToString(), Convert.ToString(propertyIndexControl.ColumnValue), fidIdentndValue);
                            }

                            // Doubling single quotes keeps the value one SQL string literal. "FID
                            // <> <own FID>" leaves the record itself out, so only another record
                            // with the same key counts.
                            string currentQuery = currentQueryColumn + " = '" + currentQueryValue.Replace("'", "''") + "' and FID <> " + Dialog.Record.Fid().ToString();

                            if (Dialog.FeatureClass.GetFeatures(currentQuery).Count > 0)
                            {
                                e.AddWarning(propertyControl, Properties.Resources.DlgOwPropertyPropertyNumberIsExisting);
                            }
                        }
                    }

                    //**************************************************
                    // EGRID-Prüfung
                    //**************************************************
                    Autodesk.Map.IM.Forms.DialogControls.Control egridControl = Dialog.Controls.Item("EGRIS_EGRID");

                    // The EGRID is checked only when the control exists and holds a non-null
                    // value.
                    if ((egridControl != null) && egridControl.ColumnValue != null && !egridControl.ColumnValue.Equals(DBNull.Value) == true)
                    {
                        string egrid = egridControl.Value;
                                                
                        // Only exactly 14 characters goes on to the check-digit test.
                        if (egrid.Length != 14)
                        {
                            e.AddWarning(egridControl, Properties.Resources.DlgOwPropertyEgridWrongLength);                        
                        }
                        else
                        { 
                            // Test, if EGRID is valid:
                            try
                            {
                                // Get the 2 end value
                                long egridCompPrio = Convert.ToInt64(egrid.Substring(12, 2));
                                // Characters 3 to 12 form a 10-digit number, and the last two
                                // digits must equal 97 minus that number mod 97. For example,
                                // "AB100000000063": 1000000000 mod 97 = 34, and 97 - 34 = 63, so
                                // it passes. The first two characters are never read.
                                long egridPrioValue = Convert.ToInt64(egrid.Substring(2, 10));

                                if ((97 - (egridPrioValue % 97)) != egridCompPrio)
                                {
                                    e.AddWarning(egridControl, Properties.Resources.DlgOwPropertyEgridIsNotValid);                                
                                }                            
                            }
                            catch
                            {
                                // Characters that are not digits make Convert.ToInt64 throw, and
                                // that throw gives the format warning instead of the validity
                                // warning.
                                e.AddWarning(egridControl, Properties.Resources.DlgOwPropertyEgridWrongFormat);                            
                            }
                        }
                    }
                }
                catch
                { /* Do nothing */ }
            }
        }

        //******************************************
        // Helper functions
        //******************************************
        #region HELPER Functions

        private bool checkIsControlOnForm(string labelName)
        {
            //Checking if the dialog contains the specified control
            if (Dialog.Controls.Contains(labelName) == false)
            {
                // Wraps Dialog.Controls.Contains for the API control name.
                return false;
            }
            return true;
        }

        #endregion

    }
}
