/*
 * Adds input checks and one helper button to the property dialog. RecordChecking warns when the
 * property number is empty or already used by another record, and when EGRIS_EGRID has the wrong
 * length, format or check digits. Closing repeats only the uniqueness warning, as a message box,
 * for a record still in Update mode. The optional set-job button writes into FID_AD_MUTPERIMETER
 * the FID of the first LM_AD_MUTPERIMETER feature whose ID_JOB equals the selected job. Load wires
 * that button and sets its caption, and ModeChanged then enables it only in Update mode.
 */
using System;
using System.Linq;
using Autodesk.Map.IM.Exception.DbException;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.LM.AG.Kantonskit.Properties;
using Autodesk.Map.IM.Forms.DialogControls;
using Control = Autodesk.Map.IM.Forms.DialogControls.Control;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;

namespace BELDERIX.LM.AG.Kantonskit.DialogPlugins
{

    /// <summary> 
    /// Dialog Plug-In class for Property
    /// </summary>
    [DialogPlugIn("LM_OW_PROPERTY", "0;BELDERIX.LM.AG.Kantonskit.DialogPlugins.LmOwProperty")]  // Priority;ClassName
    public class LmOwProperty : Autodesk.Map.IM.Forms.DialogPlugIn
    {
        /// <summary>
        /// variables to handle button to set activ job for perimeter
        /// </summary>
        private bool isExistsBtnSetActualJob;
        /// <summary>
        /// Name of the optional button on the form; when the layout lacks it,
        /// isExistsBtnSetActualJob stays false.
        /// </summary>
        private const string btnSetActualJobName = "$APISETACTUALJOB";
        private Button btnSetActualJob;

        public LmOwProperty()
        {

            // Eventdelegaten zu Methoden für Ereignisbehandlung zuweisen             
            this.Load += LmOwProperty_Load;
            this.ModeChanged += LmOwProperty_ModeChanging;
            this.RecordChecking += LmOwProperty_RecordChecking;
            this.Closing += this.LmOwProperty_Closing;

        }

        #region Handler

        /// <summary>
        /// <inheritdoc cref="Autodesk.Map.IM.Forms.DialogPlugIn.Load"/>
        /// </summary>
        private void LmOwProperty_Load(object sender, EventArgs e)
        {

            // The button is optional in the form layout. Without it the flag stays false and
            // ModeChanged leaves it alone.
            if (this.checkIsControlOnForm(btnSetActualJobName))
            {
                this.isExistsBtnSetActualJob = true;
                this.btnSetActualJob = this.Dialog.Controls.ApiItem(btnSetActualJobName) as Button;
                this.btnSetActualJob.Text = Resources.DlgPropBtnSetActJobName;
                this.btnSetActualJob.Click += new EventHandler(this.btnSetActualJob_Click);

                // On load the button is disabled when the selected job ID is 1 or 2; ModeChanged
                // later sets Enabled from the mode alone, and the click handler checks the job ID
                // again.
                if (this.Document.Connection.Jobs.Selected.ID == 1 || this.Document.Connection.Jobs.Selected.ID == 2)
                {
                    this.btnSetActualJob.Enabled = false;
                }
            }
        }

        private void LmOwProperty_Closing(object sender, EventArgs e)
        {
            // Only an available record still in Update mode is checked; the message warns but the
            // dialog still closes, and any exception is ignored.
            if (base.Dialog.Record.Available && (base.Dialog.Mode == DialogMode.Update))
            {
                try
                {
                    Control propertyNumberControl = base.Dialog.Controls.Item("PROPERTY_NUMBER");
                    if (propertyNumberControl != null)
                    {
                        string propertyNumber = propertyNumberControl.Value;
                        if (!this.CheckPropertyNumberIsUnique(propertyNumberControl.Value))
                        {
                            //exists already
                            base.Application.MessageBox("Vorsicht: die Grundstücksnummer wurde schon vergeben.", Resources.genModulName, System.Windows.Forms.MessageBoxIcon.Hand);
                        }

                    }
                }
                catch
                {
                }
            }
        }
        private void btnSetActualJob_Click(object sender, System.EventArgs e)
        {
            Autodesk.Map.IM.Forms.Document activDoc = this.Application.Documents.Active;
            if (activDoc == null)
            {
                this.Application.MessageBox(Resources.norlavan00001msg, Resources.genModulName);
                return;
            }

            // The job comes from the active document, not from this dialog's document; for job IDs
            // 1 and 2 the click does nothing.
            long activJobId = activDoc.Connection.Jobs.Selected.ID;
            if ((activJobId != 1) && (activJobId != 2))
            {
                try
                {
                    Autodesk.Map.IM.Data.FeatureClass fc = activDoc.Connection.FeatureClasses["LM_AD_MUTPERIMETER"];
                    if (fc == null)
                    {
                        return;
                    }
                    // The numeric job ID goes into the filter unquoted; when no perimeter exists
                    // for the job, or its class is missing, the click ends silently.
                    Autodesk.Map.IM.Data.FeatureList featurePerimList = fc.GetFeatures("ID_JOB = " + activJobId.ToString());
                    if (featurePerimList.Count < 1)
                    {
                        return;
                    }
                    // When several perimeters share the job, the first in the returned list is
                    // used.
                    long perimFid = featurePerimList[0].FID;

                    Autodesk.Map.IM.Data.FeatureClass toFC = this.Dialog.FeatureClass;
                    Autodesk.Map.IM.Data.Feature editFeature = toFC.GetFeature(this.Dialog.Record.Fid());
                    // The link is saved at once through UpdateFeature, then the dialog reloads to
                    // show it.
                    editFeature.Attributes["FID_AD_MUTPERIMETER"].Value = perimFid;
                    toFC.UpdateFeature(ref editFeature);
                    this.Dialog.Refresh();
                    this.Dialog.Activate();
                }
                catch (RootJobIsReadOnlyException ex)
                {
                    this.Application.MessageBox(ex.Message, Resources.genModulName, MessageBoxIcon.Hand);
                    return;
                }
                catch (JobIsReadOnlyException ex)
                {
                    this.Application.MessageBox(ex.Message, Resources.genModulName, MessageBoxIcon.Hand);
                    return;
                }
                catch (FeatureClassNotModifiableInJobException ex)
                {
                    this.Application.MessageBox(ex.Message, Resources.genModulName, MessageBoxIcon.Hand);
                    return;

                }
                catch
                {
                    // Other failures show a resource message and the exception itself is dropped.
                    this.Application.MessageBox(Resources.norlavan00003msg,
                                                       Resources.genModulName, MessageBoxIcon.Hand);
                    return;
                }

            }
        }

        private void LmOwProperty_ModeChanging(object sender, EventArgs e)
        {
            // Without the button on the form nothing is done.
            if (this.isExistsBtnSetActualJob)
            {
                if (base.Dialog.Mode == DialogMode.Update)
                {
                    this.btnSetActualJob.Enabled = true;
                }
                else
                {
                    this.btnSetActualJob.Enabled = false;
                }
            }
        }

        /// <summary>
        /// <inheritdoc cref="Autodesk.Map.IM.Forms.DialogPlugIn.RecordChecking"/>
        /// </summary>
        private void LmOwProperty_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            // Checks run for any available record except in Search mode; each problem becomes a
            // warning attached to its control, and exceptions are ignored.
            if (base.Dialog.Record.Available && (base.Dialog.Mode != DialogMode.Search))
            {
                try
                {
                    Control propertyNumberControl = base.Dialog.Controls.Item("PROPERTY_NUMBER");
                    if (propertyNumberControl != null)
                    {
                        // Emptiness is judged by the column value being DBNull; only a non-null
                        // number goes on to the uniqueness check.
                        if (propertyNumberControl.ColumnValue.Equals(System.DBNull.Value))
                        {
                            e.AddWarning(propertyNumberControl, "Die Grundstücksnummer darf nicht leer sein!");
                        }
                        else
                        {
                            string propertyNumber = propertyNumberControl.Value;
                            if (!this.CheckPropertyNumberIsUnique(propertyNumberControl.Value))
                            {
                                //exists already
                                e.AddWarning(propertyNumberControl, "Vorsicht: die Grundstücksnummer wurde schon vergeben");
                            }
                        }
                    }

                    //EGRIS E-GRID validation
                    Control egrisEGidControl = base.Dialog.Controls.Item("EGRIS_EGRID");
                    if (egrisEGidControl != null)
                    {
                        if(!egrisEGidControl.ColumnValue.Equals(System.DBNull.Value))
                        {
                            string controlValue = egrisEGidControl.Value;

                            // An E-GRID must have exactly 14 characters: positions 2 to 11 hold
                            // the number and 12 to 13 the check digits, while the first two
                            // characters are not examined.
                            if (controlValue.Length != 14)
                            {
                                e.AddWarning(egrisEGidControl, "EGRIS E-GRID hat falsche Länge.");
                            }
                            else
                            {
                                try
                                {
                                    // Convert.ToInt64 throws on non-digit text, which the catch
                                    // below reports as a format warning.
                                    var checkDigit = Convert.ToInt64(controlValue.Substring(12, 2));
                                    var positionString = Convert.ToInt64(controlValue.Substring(2, 10));
                                    // The check digits must equal 97 minus the number modulo 97.
                                    // For 1000000000 the remainder is 34, giving 63, so the last
                                    // two characters must be 63.
                                    var checkDigitCompare = 97 - positionString % 97;
                                    if (checkDigitCompare != checkDigit)
                                    {
                                        e.AddWarning(egrisEGidControl, "EGRIS E-GRID ist ungültig.");
                                    }
                                }
                                catch
                                {
                                    e.AddWarning(egrisEGidControl, "EGRIS E-GRID hat falsches Format.");
                                }
                            }

                        }
                        
                    }

                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Prueft ob Grundstuecksnummer bereits existiert.
        /// </summary>
        /// <param name="propertyNumber">Grundstuecksnumemr</param>
        /// <returns>true wenn Nummer nicht existiert</returns>
        private bool CheckPropertyNumberIsUnique(string propertyNumber)
        {
            string columnName_Number = "PROPERTY_NUMBER";
            // Single quotes are doubled so the number stays one string literal in the filter, e.g.
            // 12'A becomes 12''A; a null number gives an empty literal.
            string columnvalue_Number = propertyNumber?.Replace("'", "''");
            // The FID condition keeps the record from matching itself, e.g. PROPERTY_NUMBER = '12'
            // and FID <> 345.
            string auxFilter = columnName_Number + " = '" + columnvalue_Number + "' and FID <> " + this.Dialog.Record.Fid().ToString();

            Autodesk.Map.IM.Data.FeatureList featureListTest = this.Dialog.FeatureClass.GetFeatures(auxFilter);
            // Any match in the same feature class means the number is already taken.
            if (featureListTest.Count > 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Ueberprueft ob Dalog den Control mit Name enthaelt.
        /// </summary>
        /// <param name="labelName">Control Name</param>
        /// <returns>true wenn Control im Dialog enthalten ist.</returns>
        private bool checkIsControlOnForm(string labelName)
        {
            // True when the form layout contains the named control; used only for the optional
            // set-job button.
            if (!this.Dialog.Controls.Contains(labelName))
            {
                return false;
            }

            return true;
        }
    }
    #endregion
}
