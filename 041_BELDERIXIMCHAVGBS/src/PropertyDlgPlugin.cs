/*
 * Adds an AVGBS submenu to a property dialog for managing the export list of the connection's
 * AVGBSFactory instance. Its entries add or remove either the current record or every record in
 * the dialog's filtered set, and another entry opens the TB_AVGBS_PROP_EXPORT dialog to show the
 * list. The add and remove commands work only in view mode. Adding marks an entry as not yet
 * exported, so a property that was already exported is queued again. Errors are reported in
 * message boxes rather than passed to the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.IM.CH.AVGBS.DataModel;
using MenuItem = Autodesk.Map.IM.Forms.MenuItem;

namespace BELDERIX.IM.CH.AVGBS
{
    public sealed class PropertyDlgPlugin : DialogPlugIn
    {
        /// <summary>
        /// These items are created once per plugin, and OnInitMenu sets their text, order and
        /// handlers.
        /// </summary>
        public MenuItem mnuItmAvgbs = new MenuItem();
        public MenuItem mnuItmAddToLst = new MenuItem();
        public MenuItem mnuItmAddFilteredToLst = new MenuItem();
        public MenuItem mnuItmRemoveFromLst = new MenuItem();
        public MenuItem mnuItmRemoveFilteredFromLst = new MenuItem();
        public MenuItem mnuItmShowLst = new MenuItem();
        public MenuItem mnuItmSeparator1 = new MenuItem();
        public MenuItem mnuItmSeparator2 = new MenuItem();
        /// <summary>
        /// OnInitMenu takes this from the factory. The click handlers rely on it, which holds
        /// because they are wired in that same method.
        /// </summary>
        private AVGBS avgbs;

        /// <summary>
        /// Builds the submenu in a fixed order: two add items, a '-' item, two remove items,
        /// another '-' item, then the list viewer. The submenu is then attached to the dialog's
        /// menu.
        /// </summary>
        public override void OnInitMenu(object sender, MenuEventArgs e)
        {
            mnuItmAvgbs.Text = Properties.Resources.AVGBS;

            mnuItmAddToLst.Text = Properties.Resources.AddPropertyToLst;
            mnuItmAddFilteredToLst.Text = Properties.Resources.AddFilteredPropertiesToLst;
            mnuItmSeparator1.Text = @"-";

            mnuItmRemoveFromLst.Text = Properties.Resources.RemovePropertyFromLst;
            mnuItmRemoveFilteredFromLst.Text = Properties.Resources.RemoveFileteredPropertiesFromLst;
            mnuItmSeparator2.Text = @"-";

            mnuItmShowLst.Text = Properties.Resources.ShowPropertyLst;

            mnuItmAvgbs.MenuItems.Add(mnuItmAddToLst);
            mnuItmAvgbs.MenuItems.Add(mnuItmAddFilteredToLst);
            mnuItmAvgbs.MenuItems.Add(mnuItmSeparator1);
            mnuItmAvgbs.MenuItems.Add(mnuItmRemoveFromLst);
            mnuItmAvgbs.MenuItems.Add(mnuItmRemoveFilteredFromLst);
            mnuItmAvgbs.MenuItems.Add(mnuItmSeparator2);
            mnuItmAvgbs.MenuItems.Add(mnuItmShowLst);

            e.Menu.MenuItems.Add(mnuItmAvgbs);

            mnuItmAddToLst.Click += mnuItmAddToLst_Click;
            mnuItmAddFilteredToLst.Click += mnuItmAddFilteredToLst_Click;

            mnuItmRemoveFromLst.Click += mnuItmRemoveFromLst_Click;
            mnuItmRemoveFilteredFromLst.Click += mnuItmRemoveFilteredFromLst_Click;

            mnuItmShowLst.Click += mnuItmShowLst_Click;

            avgbs = AVGBSFactory.GetInstance(Document.Connection);
        }

        #region Menu Action methods

        /// <summary>
        /// Works only on the record currently shown. The confirmation appears only if no exception
        /// occurred.
        /// </summary>
        private void mnuItmAddToLst_Click(object sender, MenuItemClickEventArgs e)
        {
            try
            {
                if (!CheckCorrectViewMode())
                {
                    return;
                }

                AddPropertyToList(Dialog.Record.Fid());

                MessageBox.Show(Properties.Resources.PropertyAddedToLst, Properties.Resources.AVGBS, MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.AVGBS, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Goes through every fid in the dialog's filtered set. If one fails, the loop stops, the
        /// fids before it stay added, and the error message appears instead of the confirmation.
        /// </summary>
        private void mnuItmAddFilteredToLst_Click(object sender, MenuItemClickEventArgs e)
        {
            try
            {
                if (!CheckCorrectViewMode())
                {
                    return;
                }

                // Add all filtered properties to the list
                foreach (long fid in Dialog.Record.Fids)
                    AddPropertyToList(fid);

                MessageBox.Show(Properties.Resources.PropertiesAddedToLst, Properties.Resources.AVGBS, MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.AVGBS, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Removing a property that is not in the list changes nothing, but the confirmation still
        /// appears.
        /// </summary>
        private void mnuItmRemoveFromLst_Click(object sender, MenuItemClickEventArgs e)
        {
            try
            {
                if (!CheckCorrectViewMode())
                {
                    return;
                }

                RemovePropertyFromList(Dialog.Record.Fid());

                MessageBox.Show(Properties.Resources.PropertyRemovedFromLst, Properties.Resources.AVGBS, MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.AVGBS, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void mnuItmRemoveFilteredFromLst_Click(object sender, MenuItemClickEventArgs e)
        {
            try
            {
                if (!CheckCorrectViewMode())
                {
                    return;
                }

                // Remove all filtered properties from the list
                foreach (long fid in Dialog.Record.Fids)
                    RemovePropertyFromList(fid);

                MessageBox.Show(Properties.Resources.PropertiesRemovedFromLst, Properties.Resources.AVGBS, MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.AVGBS, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the export-list dialog by its name. No view-mode check applies here.
        /// </summary>
        private void mnuItmShowLst_Click(object sender, MenuItemClickEventArgs e)
        {
            try
            {
                Document.Dialogs["TB_AVGBS_PROP_EXPORT"].Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.AVGBS, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// In any other mode this shows a warning and returns false, so the callers return without
        /// changing the list.
        /// </summary>
        bool CheckCorrectViewMode()
        {
            if (Dialog.Mode != DialogMode.View)
            {
                MessageBox.Show(Properties.Resources.FunctionOnlyInViewMode, Properties.Resources.AVGBS, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// A property already in the list is reset to not exported and saved with Update. A
        /// property not in the list gets a new entry with Exported set to false.
        /// </summary>
        private void AddPropertyToList(long fid)
        {
            ExportProperty exPr;
            if (avgbs.ExportPropertyList.TryGetProperty(fid, out exPr))
            {
                exPr.Exported = false;
                exPr.Update();
            }
            else
            {
                exPr = new ExportProperty();
                exPr.FidProperty = fid;
                exPr.Exported = false;
                avgbs.ExportPropertyList.Add(exPr);
            }
        }

        /// <summary>
        /// The entry is looked up by fid first, so only properties in the list reach Remove.
        /// </summary>
        private void RemovePropertyFromList(long fid)
        {
            ExportProperty exPr;
            if (avgbs.ExportPropertyList.TryGetProperty(fid, out exPr))
            {
                avgbs.ExportPropertyList.Remove(exPr);
            }
        }
        #endregion
    }
}
