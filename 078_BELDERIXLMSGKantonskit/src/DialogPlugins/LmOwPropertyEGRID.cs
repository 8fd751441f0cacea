/*
 * Adds an E-GRID submenu with a change entry and a delete entry to the context menu of the data
 * dialog. Both handlers load the LM_OW_PROPERTY feature for the dialog's current record and read
 * its EGRIS_EGRID, EGRIS_EGRID_PREFIX and EGRIS_EGRID_COUNTER fields. Change works only when all
 * three fields are empty: it shows DialogPlugInEGRIDInput modally and writes the accepted value
 * into EGRIS_EGRID. Delete clears all three fields only when all three are filled. Results and
 * read-only failures are reported through application message boxes, and the dialog is refreshed
 * after a completed run.
 */
using System;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM;
using Autodesk.Map.IM.Exception.DbException;

using BELDERIX.LM.SG.Kantonskit.Properties;



namespace BELDERIX.LM.SG.Kantonskit.DialogPlugins
{
    /// <summary>
    /// This DialogPlugIn initializes the right menue from the data dialog.
    /// </summary>
    public class LmOwPropertyEGRID : DialogPlugIn
    {

        /// <summary>
        /// Add the menu to the right side button on the Ow Eigentum.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void OnInitMenu(object sender, MenuEventArgs e)
        {
            base.OnInitMenu(sender, e);

            // Each time the menu is built, the Click handlers of the shared item fields are
            // unsubscribed before they are subscribed, so a click runs its handler once.
            e.Menu.MenuItems.Add(mnuKKEgris, Properties.Resources.OwDialog_mnuKKEgris);
            mnuKKEgris.MenuItems.Add(mnuKKchangeEgris, Properties.Resources.OwDialog_mnuKKchangeEgris);
            mnuKKEgris.MenuItems.Add(mnuSeperator, "-");
            mnuKKEgris.MenuItems.Add(mnuKKdeleteEgris, Properties.Resources.OwDialog_mnuKKdeleteEgris);
            mnuKKchangeEgris.Click -= mnuKKchangeEgris_Click;
            mnuKKchangeEgris.Click += mnuKKchangeEgris_Click;
            mnuKKdeleteEgris.Click -= mnuKKdeleteEgris_Click;
            mnuKKdeleteEgris.Click += mnuKKdeleteEgris_Click;
        }

        /// <summary>
        /// These items are created once with the plug-in instance, and OnInitMenu adds the same
        /// objects on every menu build.
        /// </summary>
        public Autodesk.Map.IM.Forms.MenuItem mnuKKEgris = new Autodesk.Map.IM.Forms.MenuItem();
        public Autodesk.Map.IM.Forms.MenuItem mnuKKchangeEgris = new Autodesk.Map.IM.Forms.MenuItem();
        public Autodesk.Map.IM.Forms.MenuItem mnuSeperator = new Autodesk.Map.IM.Forms.MenuItem();
        public Autodesk.Map.IM.Forms.MenuItem mnuKKdeleteEgris = new Autodesk.Map.IM.Forms.MenuItem();


        /// <summary>
        /// delete kantonal EGRIS E-GRID  
        /// </summary>
        private void mnuKKdeleteEgris_Click(object sender, MenuItemClickEventArgs e)
        {
            // Stops before any connection or record access when no document is active.
            if (Application.Documents.Active == null)
            {
                Application.MessageBox("Bitte zuerst eine Fachschale öffnen", "KantonsKit: not connected!");
                return;
            }

            try
            {
                FeatureClass aFeatClass = Document.Connection.FeatureClasses["LM_OW_PROPERTY"];
                // The feature is fetched by the FID of the record currently shown in the dialog; a
                // null result ends the handler with a message and no change.
                Feature aFeat = aFeatClass.GetFeature(this.Dialog.Record.Fid());
                if (aFeat == null)
                {
                    Application.MessageBox("Konnte den aktuellen Datensatz nicht bestimmen!", "Hopperla...", MessageBoxIcon.Error);
                    return;
                }

                try
                {
                    // There are three cases. If EGRIS_EGRID has a value while prefix and counter
                    // are empty, the entry is refused as foreign. If all three fields are filled,
                    // they are cleared. Any other combination, for example all three empty or only
                    // the prefix set, shows the "not enough data" message.
                    if (aFeat.Attributes["EGRIS_EGRID"].Value != null &&
                        String.IsNullOrEmpty(aFeat.Attributes["EGRIS_EGRID_PREFIX"].ValueString) &&
                        String.IsNullOrEmpty(aFeat.Attributes["EGRIS_EGRID_COUNTER"].ValueString))
                    {
                        Application.MessageBox("Fremder E-GRID darf nicht gelöscht werden!", "E-GRID Fremd", MessageBoxIcon.Error);
                    }
                    else if (!String.IsNullOrEmpty(aFeat.Attributes["EGRIS_EGRID"].ValueString) &&
                             !String.IsNullOrEmpty(aFeat.Attributes["EGRIS_EGRID_PREFIX"].ValueString) &&
                             !String.IsNullOrEmpty(aFeat.Attributes["EGRIS_EGRID_COUNTER"].ValueString))
                    {
                        // All three fields are cleared together, so the record never keeps a
                        // prefix or counter without an E-GRID.
                        aFeat.Attributes["EGRIS_EGRID"].Value = null;
                        aFeat.Attributes["EGRIS_EGRID_PREFIX"].Value = null;
                        aFeat.Attributes["EGRIS_EGRID_COUNTER"].Value = null;

                        // Exceptions from this write fall to the inner catches. The two read-only
                        // exception types show their own message, and anything else shows a
                        // generic update failure.
                        aFeatClass.UpdateFeature(ref aFeat);

                        Application.MessageBox("E-GRID wurde entfernt", "E-GRID Erfolgreich", MessageBoxIcon.Information);
                    }
                    else
                    {
                        Application.MessageBox("Nicht genug Angaben für die Funktion!", "E-GRID Meldung", MessageBoxIcon.Error);
                    }

                    /* refresh the GUI */
                    this.Dialog.Refresh();
                    // This runs after any of the three branches. It is skipped when an exception
                    // occurs, because every catch returns first.
                    this.Dialog.Activate();


                }
                catch (RootJobIsReadOnlyException rde) /* exception when the connection is read only */
                {
                    Application.MessageBox(rde.Message.ToString(), "Hopperla...", MessageBoxIcon.Error);
                    return;

                }
                catch (JobIsReadOnlyException jre)  /* exception when the (sub)job is readonly */
                {
                    Application.MessageBox(jre.Message.ToString(), "Hopperla...", MessageBoxIcon.Error);
                    return;
                }
                catch /* a general exception, that cannot be verified */
                {
                    Application.MessageBox("Aktuallisierung ist fehlgeschlagen", "Hopperla...", MessageBoxIcon.Error);
                    return;
                }

            }

            catch
            {
                // Covers failures outside the inner try, such as the lookup of the feature class
                // or the feature itself.
                Application.MessageBox("Vorgang ist fehlgeschlagen", "Hopperla...", MessageBoxIcon.Error);

                return;
            }

        }

        /// <summary>
        /// EGRIS E-GRID  
        /// </summary>
        private void mnuKKchangeEgris_Click(object sender, MenuItemClickEventArgs e)
        {
            if (Application.Documents.Active == null)
            {
                Application.MessageBox("Bitte zuerst eine Fachschale öffnen", "KantonsKit: not connected!");
                return;
            }

            try
            {
                FeatureClass aFeatClass = Document.Connection.FeatureClasses["LM_OW_PROPERTY"];
                Feature aFeat = aFeatClass.GetFeature(this.Dialog.Record.Fid());
                if (aFeat == null)
                {
                    Application.MessageBox("Konnte den aktuellen Datensatz nicht bestimmen!", "Hopperla...", MessageBoxIcon.Error);
                    return;
                }

                try
                {
                    // A new E-GRID can be entered only on a record where all three fields are
                    // empty; any existing value blocks entry.
                    if (String.IsNullOrEmpty(aFeat.Attributes["EGRIS_EGRID"].ValueString) &&
                        String.IsNullOrEmpty(aFeat.Attributes["EGRIS_EGRID_PREFIX"].ValueString) &&
                        String.IsNullOrEmpty(aFeat.Attributes["EGRIS_EGRID_COUNTER"].ValueString))
                    {
                        var myDiP = new DialogPlugInEGRIDInput();

                        // ShowDialog blocks until the form closes. DialogResult.OK is set by the
                        // form's OK button, which is enabled only after the check-digit test
                        // passes.
                        if (myDiP.ShowDialog() == DialogResult.OK)
                        {
                            if (myDiP.EgridIsOk == true)
                            {
                                // Only EGRIS_EGRID is written; prefix and counter stay empty. The
                                // delete handler therefore later sees this record as the first
                                // case and refuses to remove the value as foreign.
                                aFeat.Attributes["EGRIS_EGRID"].Value = myDiP.Egrid;

                                aFeatClass.UpdateFeature(ref aFeat);

                                Application.MessageBox("E-GRID erfolgreich eingetragen!", "Erfolgreich", MessageBoxIcon.Information);
                            }
                            else
                            {
                                this.Dialog.Refresh();
                            }

                            /* refresh the GUI */
                            this.Dialog.Refresh();

                        }
                        else
                        {
                            this.Dialog.Refresh();
                        }

                    }
                    else
                    {
                        Application.MessageBox("Nicht genug Angaben für die Funktion!", "E-GRID Meldung", MessageBoxIcon.Error);

                    }
                    /* refresh the GUI */
                    this.Dialog.Refresh();
                    // Brings the data dialog back to the front after the modal input form or the
                    // message boxes.
                    this.Dialog.Activate();


                }
                catch (RootJobIsReadOnlyException rde) /* exception when the connection is read only */
                {
                    Application.MessageBox(rde.Message.ToString(), "Hopperla...", MessageBoxIcon.Error);
                    return;

                }
                catch (JobIsReadOnlyException jre)  /* exception when the (sub)job is readonly */
                {
                    Application.MessageBox(jre.Message.ToString(), "Hopperla...", MessageBoxIcon.Error);
                    return;
                }
                catch /* a general exception, that cannot be verified */
                {
                    Application.MessageBox("Aktuallisierung ist fehlgeschlagen", "Hopperla...", MessageBoxIcon.Error);
                    return;
                }

            }
            catch
            {
                Application.MessageBox("Vorgang ist fehlgeschlagen", "Hopperla...", MessageBoxIcon.Error);

                return;
            }
        }
    }
}
