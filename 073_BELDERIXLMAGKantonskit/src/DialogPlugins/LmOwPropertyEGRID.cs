/*
 * Adds an E-GRID submenu to a form dialog, with one entry to enter an E-GRID and one to remove it.
 * Both handlers first need an active document. They then load the dialog's record by FID from
 * LM_OW_PROPERTY and decide from EGRIS_EGRID, EGRIS_EGRID_PREFIX and EGRIS_EGRID_COUNTER whether
 * the action is allowed. If so, they write through UpdateFeature and finally refresh and
 * reactivate the dialog. Entering uses DialogPlugInEGRIDInput and fills only EGRIS_EGRID, so a
 * value entered here has no prefix or counter and the remove entry later treats it as foreign.
 */
using System.Windows.Forms;

using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Data;
using BELDERIX.LM.AG.Kantonskit.Properties;
using Autodesk.Map.IM.Exception;
using MenuItem = Autodesk.Map.IM.Forms.MenuItem;

namespace BELDERIX.LM.AG.Kantonskit.DialogPlugins
{
    public class LmOwPropertyEGRID : DialogPlugIn
    {      
        /// <summary>
        /// Menu items are created once per plug-in instance and attached again each time OnInitMenu
        /// builds the menu.
        /// </summary>
        public MenuItem mnuKKEgris = new MenuItem();
        public MenuItem mnuKKchangeEgris = new MenuItem();
        public MenuItem mnuSeperator = new MenuItem();
        public MenuItem mnuKKdeleteEgris = new MenuItem();               

        /// <summary>
        /// Builds the submenu as: enter entry, a "-" separator, then the remove entry, with labels
        /// taken from the resources.
        /// </summary>
        public override void OnInitMenu(object sender, MenuEventArgs e)
        {
            base.OnInitMenu(sender, e);

            e.Menu.MenuItems.Add(this.mnuKKEgris, Resources.OwDialog_mnuKKEgris);
            this.mnuKKEgris.MenuItems.Add(this.mnuKKchangeEgris, Resources.OwDialog_mnuKKchangeEgris);
            this.mnuKKEgris.MenuItems.Add(this.mnuSeperator, "-");
            this.mnuKKEgris.MenuItems.Add(this.mnuKKdeleteEgris, Resources.OwDialog_mnuKKdeleteEgris);

            // Handlers are removed before they are attached on every OnInitMenu call, so a menu
            // built more than once runs each click once.
            this.mnuKKchangeEgris.Click -= new MenuItemClickEventHandler(mnuKKchangeEgris_Click);
            this.mnuKKchangeEgris.Click += new MenuItemClickEventHandler(mnuKKchangeEgris_Click);
            this.mnuKKdeleteEgris.Click -= new MenuItemClickEventHandler(mnuKKdeleteEgris_Click);
            this.mnuKKdeleteEgris.Click += new MenuItemClickEventHandler(mnuKKdeleteEgris_Click);
        }

        /// <summary>
        /// Clears the E-GRID fields of the dialog's record, but only for an E-GRID that has both a
        /// prefix and a counter.
        /// </summary>
        private void mnuKKdeleteEgris_Click(object sender, MenuItemClickEventArgs e)
        {
            // Without an active document only a message is shown, and no record is read.
            if (this.Application.Documents.Active == null)
            {
                this.Application.MessageBox("Bitte zuerst eine Fachschale öffnen", "KantonsKit: not connected!");
            }
            else
            {
                try
                {                    
                    FeatureClass featureClass = this.Document.Connection.FeatureClasses["LM_OW_PROPERTY"];
                    // The FID comes from the record the dialog currently shows; a missing feature
                    // ends the handler without a refresh.
                    Feature feature = featureClass.GetFeature(this.Dialog.Record.Fid());
                    if (feature == null)
                    {
                        this.Application.MessageBox("Konnte den aktuellen Datensatz nicht bestimmen!", "Hopperla...", MessageBoxIcon.Error);
                        return;
                    }

                    // The read-only job exceptions show the platform's own message, and anything
                    // else gets a generic update failure. The outer catch covers failures in the
                    // lookup itself.
                    try
                    {                                               
                        // Three cases: an E-GRID without prefix and counter is refused as foreign;
                        // all three filled clears all three; anything else, such as an empty
                        // E-GRID, reports missing details.
                        if ((feature["EGRIS_EGRID"].Value != null) && (string.IsNullOrEmpty(feature["EGRIS_EGRID_PREFIX"].ValueString)) &&
                           (string.IsNullOrEmpty(feature["EGRIS_EGRID_COUNTER"].ValueString)))
                        {                            
                            this.Application.MessageBox("Fremder E-GRID darf nicht gelöscht werden!", "E-GRID Fremd", MessageBoxIcon.Error);                            
                        }
                        else if ((!string.IsNullOrEmpty(feature["EGRIS_EGRID"].ValueString)) && (!string.IsNullOrEmpty(feature["EGRIS_EGRID_PREFIX"].ValueString)) &&
                                 (!string.IsNullOrEmpty(feature["EGRIS_EGRID_COUNTER"].ValueString)))
                        {
                            feature["EGRIS_EGRID"].Value = null;
                            feature["EGRIS_EGRID_PREFIX"].Value = null;
                            feature["EGRIS_EGRID_COUNTER"].Value = null;
                            // Passed by ref, so the call can hand back the updated feature.
                            featureClass.UpdateFeature(ref feature);                            
                            this.Application.MessageBox("E-GRID wurde entfernt", "E-GRID Erfolgreich", MessageBoxIcon.Information);
                        }
                        else
                        {                            
                            this.Application.MessageBox("Nicht genug Angaben für die Funktion!", "E-GRID Meldung", MessageBoxIcon.Error);                            
                        }

                        // Runs after every branch, including refusals, so the dialog shows the
                        // stored state again.
                        this.Dialog.Refresh();
                        this.Dialog.Activate();
                    }
                    catch (Autodesk.Map.IM.Exception.DbException.RootJobIsReadOnlyException RootException)
                    {
                        this.Application.MessageBox(RootException.Message, "Hopperla...", MessageBoxIcon.Error);
                    }
                    catch (Autodesk.Map.IM.Exception.DbException.JobIsReadOnlyException JobException)
                    {
                        this.Application.MessageBox(JobException.Message, "Hopperla...", MessageBoxIcon.Error);
                    }
                    catch 
                    {
                        this.Application.MessageBox("Aktuallisierung ist fehlgeschlagen", "Hopperla...", MessageBoxIcon.Error);
                    }
                }
                catch
                {
                    this.Application.MessageBox("Vorgang ist fehlgeschlagen", "Hopperla...", MessageBoxIcon.Error);
                }                
            }
        }

        /// <summary>
        /// Writes a new E-GRID to the dialog's record, but only when E-GRID, prefix and counter are
        /// all empty.
        /// </summary>
        private void mnuKKchangeEgris_Click(object sender, MenuItemClickEventArgs e)
        {
            if (this.Application.Documents.Active == null)
            {
                this.Application.MessageBox("Bitte zuerst eine Fachschale öffnen", "KantonsKit: not connected!");                
            }
            else
            {
                try
                {                    
                    FeatureClass featureClass = this.Document.Connection.FeatureClasses["LM_OW_PROPERTY"];
                    Feature feature = featureClass.GetFeature(this.Dialog.Record.Fid());
                    if (feature == null)
                    {
                        this.Application.MessageBox("Konnte den aktuellen Datensatz nicht bestimmen!", "Hopperla...", MessageBoxIcon.Error);                        
                        return;
                    }

                    try
                    {                        
                        // A record with any of the three fields filled gets the missing-details
                        // message and is left unchanged.
                        if (string.IsNullOrEmpty(feature["EGRIS_EGRID"].ValueString) && string.IsNullOrEmpty(feature["EGRIS_EGRID_PREFIX"].ValueString) &&
                           string.IsNullOrEmpty(feature["EGRIS_EGRID_COUNTER"].ValueString))
                        {                            
                            DialogPlugInEGRIDInput p = new DialogPlugInEGRIDInput();                            
                            // Cancel only refreshes; nothing is written.
                            if (p.ShowDialog() == DialogResult.OK)
                            {
                                // True whenever the dialog was closed with OK, because only
                                // btn_OK_Click sets DialogResult.OK and EgridIsOk together.
                                if (p.EgridIsOk)
                                {
                                    // Only the E-GRID text is stored; prefix and counter stay
                                    // empty.
                                    feature["EGRIS_EGRID"].Value = p.Egrid;
                                    featureClass.UpdateFeature(ref feature);                                    
                                    this.Application.MessageBox("E-GRID erfolgreich eingetragen!", "Erfolgreich", MessageBoxIcon.Information);
                                }
                                else
                                {                                    
                                    this.Dialog.Refresh();
                                }
                                this.Dialog.Refresh();
                            }
                            else
                            {                                
                                this.Dialog.Refresh();
                            }
                        }
                        else
                        {                            
                            this.Application.MessageBox("Nicht genug Angaben für die Funktion!", "E-GRID Meldung", MessageBoxIcon.Error);                            
                        }
                                                
                        this.Dialog.Refresh();
                        // Brings the dialog back to the front after the input window or message
                        // box.
                        this.Dialog.Activate();
                    }
                    catch (Autodesk.Map.IM.Exception.DbException.RootJobIsReadOnlyException RootException)
                    {
                        this.Application.MessageBox(RootException.Message, "Hopperla...", MessageBoxIcon.Error);
                    }
                    catch (Autodesk.Map.IM.Exception.DbException.JobIsReadOnlyException JobException)
                    {
                        this.Application.MessageBox(JobException.Message, "Hopperla...", MessageBoxIcon.Error);
                    }
                    catch 
                    {
                        this.Application.MessageBox("Aktuallisierung ist fehlgeschlagen", "Hopperla...", MessageBoxIcon.Error);
                    }
                }
                catch 
                {                    
                    this.Application.MessageBox("Vorgang ist fehlgeschlagen", "Hopperla...", MessageBoxIcon.Error);
                }                
            }
        }        
    }
}
