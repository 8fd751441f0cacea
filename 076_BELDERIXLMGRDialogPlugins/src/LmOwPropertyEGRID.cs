/*
 * Adds an E-GRID submenu to the property dialog with three actions: enter an E-GRID, enter one
 * through a special path, and delete it. Both entry actions go through ChangeEgrid, which reloads
 * the current property and opens DialogPlugInEGRIDInput. The normal path writes only when
 * EGRIS_EGRID, its prefix and its counter are all empty, and it stores the value through the
 * feature class. The special path skips that check and writes with its own SQL on a separate
 * connection, also clearing prefix and counter. Delete clears all three fields only when all three
 * are filled. An E-GRID without prefix and counter is treated as foreign and kept.
 */
using System;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Exception.DbException;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using MenuItem = Autodesk.Map.IM.Forms.MenuItem;
using DialogResult = System.Windows.Forms.DialogResult;

namespace BELDERIX.LM.GR.DialogPlugins
{
    #region Class DialogPlugInKKOwPropertyEGRID
    /// <summary>
    /// This class modifies the E-GRID dialog
    /// </summary>
    public class LmOwPropertyEGRID : DialogPlugIn
    {
        #region Variables and Members

        /// <summary>
        /// These menu items are created once per plug-in instance and reused on every OnInitMenu
        /// call.
        /// </summary>
        public MenuItem mnuKKEgris = new MenuItem();
        public MenuItem mnuKKchangeEgris = new MenuItem();
        public MenuItem mnuKKchangeEgrisSpecial = new MenuItem();
        public MenuItem mnuSeperator = new MenuItem();
        public MenuItem mnuKKdeleteEgris = new MenuItem();

        #endregion

        #region Plugin-Methods

        /// <summary>
        /// Each call adds the menu again; the click handlers are removed before they are hooked,
        /// so a click runs its handler once.
        /// </summary>
        public override void OnInitMenu(object sender, MenuEventArgs e)
        {
            // The base implementation runs first, and then the custom submenu is appended to the
            // menu it prepared.
            base.OnInitMenu(sender, e);

            // add a menu namend KKEgris after the standard menu item "Dokument schliessen", i.e. at the end
            e.Menu.MenuItems.Add(mnuKKEgris, Kantonskit.Properties.Resources.OwDialog_mnuKKEgris);

            // add items to the KantonsKit Plugin menu
            mnuKKEgris.MenuItems.Add(mnuKKchangeEgris, Kantonskit.Properties.Resources.OwDialog_mnuKKchangeEgris);
            // The special entry is marked with a warning picture because it bypasses the
            // empty-field check and the feature-class update.
            mnuKKchangeEgrisSpecial.Desktop.PictureFile = "Warning";
            mnuKKEgris.MenuItems.Add(mnuKKchangeEgrisSpecial, Kantonskit.Properties.Resources.OwDialog_mnuKKchangeEgrisSpecial);
            // A "-" caption adds a separator between the entry actions and delete.
            mnuKKEgris.MenuItems.Add(mnuSeperator, "-");
            mnuKKEgris.MenuItems.Add(mnuKKdeleteEgris, Kantonskit.Properties.Resources.OwDialog_mnuKKdeleteEgris);

            // Event handling for the menu items
            mnuKKchangeEgris.Click -= new MenuItemClickEventHandler(mnuKKchangeEgris_Click);
            mnuKKchangeEgris.Click += new MenuItemClickEventHandler(mnuKKchangeEgris_Click);
            mnuKKchangeEgrisSpecial.Click -= new MenuItemClickEventHandler(mnuKKchangeEgrisSpecial_Click);
            mnuKKchangeEgrisSpecial.Click += new MenuItemClickEventHandler(mnuKKchangeEgrisSpecial_Click);
            mnuKKdeleteEgris.Click -= new MenuItemClickEventHandler(mnuKKdeleteEgris_Click);
            mnuKKdeleteEgris.Click += new MenuItemClickEventHandler(mnuKKdeleteEgris_Click);
        }

        /// <summary>
        /// Deletes the E-GRID of the current property
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuKKdeleteEgris_Click(object sender, MenuItemClickEventArgs e)
        {
            // Without an active document there is nothing to edit, so the handler reports this and
            // stops.
            if (Application.Documents.Active == null)
            {
                Application.MessageBox("Bitte zuerst eine Fachschale öffnen", "KantonsKit: not connected!");
                return;
            }

            try
            {
                // get the connection to the PROPERTY FC
                FeatureClass fc = Document.Connection.FeatureClasses["LM_OW_PROPERTY"];

                // now get the feature from the FC by FID
                Feature updFeature = fc.GetFeature(Dialog.Record.Fid());
                if (updFeature == null)
                {
                    Application.MessageBox("Konnte den aktuellen Datensatz nicht bestimmen!", "Hopperla...", MessageBoxIcon.Stop);
                    return;
                }

                try
                {
                    // Example: an E-GRID value with empty prefix and counter counts as foreign and
                    // is refused. The first test uses Value != null, while the other two use
                    // empty-string checks.
                    if (updFeature.Attributes["EGRIS_EGRID"].Value != null && string.IsNullOrEmpty(updFeature.Attributes["EGRIS_EGRID_PREFIX"].ValueString) && string.IsNullOrEmpty(updFeature.Attributes["EGRIS_EGRID_COUNTER"].ValueString))
                    {
                        Application.MessageBox("Fremder E-GRID darf nicht gelöscht werden!", "E-GRID Fremd", MessageBoxIcon.Stop);
                    }
                    else if (!string.IsNullOrEmpty(updFeature.Attributes["EGRIS_EGRID"].ValueString) && !string.IsNullOrEmpty(updFeature.Attributes["EGRIS_EGRID_PREFIX"].ValueString) && !string.IsNullOrEmpty(updFeature.Attributes["EGRIS_EGRID_COUNTER"].ValueString))
                    {
                        // This is reached only when the E-GRID, prefix and counter are all
                        // non-empty. All three are cleared together before the single update.
                        updFeature.Attributes["EGRIS_EGRID"].Value = null;
                        updFeature.Attributes["EGRIS_EGRID_PREFIX"].Value = null;
                        updFeature.Attributes["EGRIS_EGRID_COUNTER"].Value = null;

                        // now update database
                        fc.UpdateFeature(ref updFeature);

                        Application.MessageBox("E-GRID wurde entfernt", "E-GRID Erfolgreich", MessageBoxIcon.Information);

                    }
                    else
                    {
                        // Any other mix, for example a prefix set but no E-GRID, ends here without
                        // changing the record.
                        Application.MessageBox("Nicht genug Angaben für die Funktion!", "E-GRID Meldung", MessageBoxIcon.Stop);
                    }

                    // refresh dialog
                    Dialog.Refresh();

                    // update active window, so standard controls can refresh
                    Dialog.Activate();
                }
                catch (RootJobIsReadOnlyException ex)
                {
                    Application.MessageBox(ex.Message.ToString(), "Hopperla...", MessageBoxIcon.Stop);
                }
                catch (JobIsReadOnlyException ex)
                {
                    Application.MessageBox(ex.Message.ToString(), "Hopperla...", MessageBoxIcon.Stop);
                }
                catch
                {
                    Application.MessageBox("Aktuallisierung ist fehlgeschlagen", "Hopperla...", MessageBoxIcon.Stop);
                }
            }
            catch
            {
                Application.MessageBox("Vorgang ist fehlgeschlagen", "Hopperla...", MessageBoxIcon.Stop);
            }
        }

        private void mnuKKchangeEgris_Click(object sender, MenuItemClickEventArgs e)
        {
            // The normal entry enforces the all-empty rule.
            ChangeEgrid(false);
        }

        private void mnuKKchangeEgrisSpecial_Click(object sender, MenuItemClickEventArgs e)
        {
            // The special entry overwrites even an existing E-GRID.
            ChangeEgrid(true);
        }

        private void ChangeEgrid(bool withoutJob)
        {
            if (Application.Documents.Active == null)
            {
                Application.MessageBox("Bitte zuerst eine Fachschale öffnen", "KantonsKit: not connected!");
                return;
            }
            try
            {
                // get the connection to the PROPERTY FC
                Feature updFeature = Dialog.FeatureClass.GetFeature(Dialog.Record.Fid());
                if (updFeature == null)
                {
                    Application.MessageBox("Konnte den aktuellen Datensatz nicht bestimmen!", "Hopperla...", MessageBoxIcon.Stop);
                    return;
                }

                // The special path runs before the empty check, so existing values do not block
                // it.
                if (withoutJob)
                {
                    UpdateWithoutJob(updFeature);
                }
                else if (string.IsNullOrEmpty(updFeature.Attributes["EGRIS_EGRID"].ValueString) && string.IsNullOrEmpty(updFeature.Attributes["EGRIS_EGRID_PREFIX"].ValueString) && string.IsNullOrEmpty(updFeature.Attributes["EGRIS_EGRID_COUNTER"].ValueString))
                {
                    // The normal path is allowed only when all three E-GRID fields are empty.
                    UpdateWithJob(updFeature);
                }
                else
                {
                    Application.MessageBox("Bereits erstellter E-GRID kann nicht geändert werden.", "Hopperla...", MessageBoxIcon.Stop);
                }


                // refresh dialog
                Dialog.Refresh();

                // update active window, so standard controls can refresh
                Dialog.Activate();
            }
            catch
            {
                // This also catches exceptions that UpdateWithoutJob does not handle itself, such
                // as failures opening the connection or running the SQL.
                Application.MessageBox("Vorgang ist fehlgeschlagen", "Hopperla...", MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Read-only job errors from UpdateFeature are caught here, so they never reach the catch
        /// in ChangeEgrid.
        /// </summary>
        private void UpdateWithJob(Feature feature)
        {
            // enter a new E-GRID for the feature
            try
            {
                DialogPlugInEGRIDInput eGRIDInput = new DialogPlugInEGRIDInput();
                // Cancel, or an EgridIsOk that is not set, leaves the feature untouched.
                if (eGRIDInput.ShowDialog() == DialogResult.OK)
                {
                    if (eGRIDInput.EgridIsOk)
                    {
                        feature.Attributes["EGRIS_EGRID"].Value = eGRIDInput.Egrid;
                        // Only EGRIS_EGRID is written here. Prefix and counter stay empty, as
                        // ChangeEgrid required.
                        Dialog.FeatureClass.UpdateFeature(ref feature);
                        Application.MessageBox("E-GRID erfolgreich eingetragen!", "Erfolgreich", MessageBoxIcon.Information);
                    }
                }
            }
            catch (RootJobIsReadOnlyException ex)
            {
                Application.MessageBox(ex.Message.ToString(), "Hopperla...", MessageBoxIcon.Stop);
            }
            catch (JobIsReadOnlyException ex)
            {
                Application.MessageBox(ex.Message.ToString(), "Hopperla...", MessageBoxIcon.Stop);
            }
            catch
            {
                Application.MessageBox("Aktuallisierung ist fehlgeschlagen", "Hopperla...", MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Writes the E-GRID with direct SQL on a new connection instead of through UpdateFeature.
        /// Cancel returns before any connection is opened.
        /// </summary>
        private void UpdateWithoutJob(Feature feature)
        {
            // update the e-gris-eingabe without use of a job
            string newEgrid = string.Empty;

            DialogPlugInEGRIDInput eGRIDInput = new DialogPlugInEGRIDInput();

            if (eGRIDInput.ShowDialog() == DialogResult.OK)
            {
                if (eGRIDInput.EgridIsOk)
                {
                    newEgrid = eGRIDInput.Egrid;
                }
            }
            else
            {
                return;
            }

            // The new connection reuses the identifier of the document's connection, and the using
            // block disposes it.
            using (Connection conn = new Connection(((Connection)Dialog.Document.Connection).Identifier))
            {
                conn.Open();

                // set a None-Job with the setjob procedure (jobversion=-1)
                using (Command cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "call job3.setjob(-1)";
                    // The job is set on this same connection before the update runs, so it applies
                    // to the statement below.
                    cmd.ExecuteNonQuery();

                    // The where clause filters on the feature's FID and job_version. Only the
                    // current feature's row is updated, and its prefix and counter are
                    // cleared.
                    string updString = "update LM_OW_PROPERTY set EGRIS_EGRID = :newEgrid, EGRIS_EGRID_PREFIX = NULL, EGRIS_EGRID_COUNTER = NULL where job_version = :jobversion and fid = :fid";

                    cmd.Parameters.Add(new DataParameter("jobversion", Autodesk.Map.IM.Data.Provider.DbDataType.DbVarChar, System.Data.ParameterDirection.Input));
                    cmd.Parameters.Add(new DataParameter("newEgrid", Autodesk.Map.IM.Data.Provider.DbDataType.DbVarChar, System.Data.ParameterDirection.Input));
                    cmd.Parameters.Add(new DataParameter("fid", Autodesk.Map.IM.Data.Provider.DbDataType.Decimal, System.Data.ParameterDirection.Input));

                    // The job version is taken from the feature as it was loaded, so the update
                    // matches the row version the dialog read.
                    cmd.Parameters["jobversion"].Value = feature.Attributes["JOB_VERSION"].ValueLong;
                    cmd.Parameters["newEgrid"].Value = newEgrid;
                    // The FID is the dialog's current record, the same one ChangeEgrid used to
                    // load the feature.
                    cmd.Parameters["fid"].Value = Dialog.Record.Fid();

                    cmd.CommandText = updString;
                    // ExecuteNonQuery runs the update, and its affected-row count is not checked.
                    cmd.ExecuteNonQuery();
                }

                conn.Close();
            }
        }

        #endregion
    }
    #endregion
}
