/*
 * Extends the car-park dialog with two tree views listing the fees and openings linked to the
 * current car park, each with a delete context menu and an add button. Load finds whichever of
 * these controls exist on the form and wires them, and the tree views are filled on RecordChecking
 * so they follow the record being shown. An add button opens the fee or opening dialog in Add mode
 * with FID_CAR_PARK and ORDERING prefilled, and an UnDoer held in a shared field ties a refresh
 * handler to that dialog's Closing event. Deleting goes through RemoveSelectedNodeFromTreeView
 * with the matching CsCarParkHandler remove method.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Streetmanagement.Functions;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.DialogControls;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.IM.CH.Streetmanagement.Forms;
using BELDERIX.IM.CH.Streetmanagement.Properties;
using log4net;
using Control = Autodesk.Map.IM.Forms.DialogControls.Control;

namespace BELDERIX.IM.CH.Streetmanagement.DialogPlugins
{
    public class SmCsCarParkDialogPlugIn : DialogPlugIn
    {
        private ILog logger;

        /// <summary>
        /// Holds the link between an add dialog's Closing event and its refresh handler; the fee
        /// and opening buttons share this one field, so it is disposed before being replaced and
        /// again after the refresh runs.
        /// </summary>
        UnDoer<EventHandler> undoer;

        TreeView tvFees = null;
        Autodesk.Map.IM.Forms.Button btnAddFee = null;

        private const string tvFeesName = "$APITVFEES";
        private const string btnAddFeeName = "$APIBTNADDFEE";

        /// <summary>
        /// Passed to the fees tree view on every fill; its single delete item is added once, in
        /// Load.
        /// </summary>
        Menu contextMenuFees = new Menu();
        MenuItem contextMenuItemFees = new MenuItem();

        TreeView tvOpenings = null;
        Autodesk.Map.IM.Forms.Button btnAddOpening = null;

        private const string tvOpeningsName = "$APITVOPENING";
        private const string btnAddOpeningName = "$APIBTNADDOPENING";

        Menu contextMenuOpening = new Menu();
        MenuItem contextMenuItemOpening = new MenuItem();

        public SmCsCarParkDialogPlugIn()
        {
            this.Load += SmCsCarParkDialogPlugIn_Load;
            this.RecordChecking += SmCsCarParkDialogPlugIn_RecordChecking;
        }

        public sealed override bool LicenseAvailable()
        {
            Assembly assembly = this.GetType().Assembly;
            string productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Resources.genModulName, false, false);
        }

        private void SmCsCarParkDialogPlugIn_Load(object sender, EventArgs e)
        {
            logger = LogManager.GetLogger(this.GetType());

            // Each tree view is set up only if it is present, and its add button only inside that
            // branch, so a form with the button but no tree view leaves the button unwired.
            if (this.CheckIsControlOnForm(tvFeesName))
            {
                tvFees = this.Dialog.Controls.ApiItem(tvFeesName) as TreeView;
                tvFees.CheckBoxes = false;

                contextMenuFees.MenuItems.Add(contextMenuItemFees, Resources.ContextMenuItemDelete);
                contextMenuItemFees.Click += ContextMenuItemFees_Click;

                if (this.CheckIsControlOnForm(btnAddFeeName))
                {
                    btnAddFee = this.Dialog.Controls.ApiItem(btnAddFeeName) as Autodesk.Map.IM.Forms.Button;
                    btnAddFee.Text = "+";

                    btnAddFee.Click += BtnAddFee_Click;
                }
            }

            if (this.CheckIsControlOnForm(tvOpeningsName))
            {
                tvOpenings = this.Dialog.Controls.ApiItem(tvOpeningsName) as TreeView;
                tvOpenings.CheckBoxes = false;

                contextMenuOpening.MenuItems.Add(contextMenuItemOpening, Resources.ContextMenuItemDelete);
                contextMenuItemOpening.Click += ContextMenuItemOpening_Click;

                if (this.CheckIsControlOnForm(btnAddOpeningName))
                {
                    btnAddOpening = this.Dialog.Controls.ApiItem(btnAddOpeningName) as Autodesk.Map.IM.Forms.Button;
                    btnAddOpening.Text = "+";

                    btnAddOpening.Click += BtnAddOpening_Click;
                }
            }
        }

        /// <summary>
        /// Refills both tree views whenever a record is checked; any failure is only logged as a
        /// warning with the record's FID, so the dialog stays usable.
        /// </summary>
        private void SmCsCarParkDialogPlugIn_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            try
            {
                //Fees unter einem Parkplatz
                if (this.CheckIsControlOnForm(tvFeesName))
                {
                    this.FillTreeViewFees();
                }

                //Zugänge zum einem Parkplatz
                if (this.CheckIsControlOnForm(tvOpeningsName))
                {
                    this.FillTreeViewOpenings();
                }
            }
            catch (Exception ex)
            {
                logger.WarnFormat(Resources.norlavan12002msg, this.Dialog.Record.Fid());
            }
        }

        /// <summary>
        /// Collects the fee entries for the current record's FID and hands them, with the fees
        /// feature class, the root label and the context menu, to the shared FillTreeView helper.
        /// </summary>
        private void FillTreeViewFees()
        {
            var dictionary = CsCarParkHandler.GetFeesDictionary(this.Document, this.Dialog.Record.Fid());

            string text = Resources.SmCsCarParkDialogPlugIn_FillTreeViewFees_LinkedCosts;

            tvFees.FillTreeView(CsCarParkHandler.GetFeesFC(this.Document), dictionary, text, this.Document, contextMenuFees);
        }

        /// <summary>
        /// Same steps as FillTreeViewFees, applied to openings.
        /// </summary>
        private void FillTreeViewOpenings()
        {
            var dictionary = CsCarParkHandler.GetOpeningsDictionary(this.Document, this.Dialog.Record.Fid());

            string text = Resources.SmCsCarParkDialogPlugIn_FillTreeViewOpenings_LinkedOpenings;

            tvOpenings.FillTreeView(CsCarParkHandler.GetOpeningFC(this.Document), dictionary, text, this.Document, contextMenuOpening);
        }

        /// <summary>
        /// A failed removal shows a message box instead of letting the exception leave the menu
        /// handler.
        /// </summary>
        private void ContextMenuItemFees_Click(object sender, MenuItemClickEventArgs e)
        {
            try
            {
                RemoveSelectedNodeFromTreeView(tvFees, CsCarParkHandler.RemoveFees);
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show(Resources.ContextMenuItem_Remove_ElementCouldNotBeRemoved);
            }
        }

        private void ContextMenuItemOpening_Click(object sender, MenuItemClickEventArgs e)
        {
            try
            {
                RemoveSelectedNodeFromTreeView(tvOpenings, CsCarParkHandler.RemoveOpenings);
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show(Resources.ContextMenuItem_Remove_ElementCouldNotBeRemoved);
            }
        }

        /// <summary>
        /// Needs a selected node whose Tag is a long array holding the feature FID at index 0; a
        /// Tag of {42} calls remove(Document, 42) and then refreshes the document. With no
        /// selection nothing happens.
        /// </summary>
        private void RemoveSelectedNodeFromTreeView(TreeView tv, Action<Document, long> remove)
        {
            if (tv.SelectedNode != null)
            {
                long fid = ((long[])tv.SelectedNode.Tag)[0];
                remove(this.Document, fid);
                this.Document.Refresh();
            }
        }

        /// <summary>
        /// Opens the fees dialog in Add mode for a new fee of this car park, with FID_CAR_PARK set
        /// to the current record's FID and ORDERING derived from the fees already linked to it. Any
        /// error is only traced.
        /// </summary>
        private void BtnAddFee_Click(object sender, EventArgs e)
        {
            try
            {
                FeatureClass fc = this.Document.Connection.FeatureClasses.Get("SM_CS_CAR_PARK_FEES");
                Dialog dialog = this.Document.Dialogs.Item(fc);
                dialog.Mode = DialogMode.Add;

                SortedList sortedList = dialog.Controls.GetSortedList();
                // SortedList returns null for a missing key, so a form without either control
                // makes the value assignment below throw into the catch.
                Control ctrlFidCarPark = (Control)sortedList["FID_CAR_PARK"];
                Control ctrlOrdering = (Control)sortedList["ORDERING"];

                ctrlFidCarPark.Value = this.Dialog.Record.Fid().ToString();
                ctrlOrdering.Value = CsCarParkHandler.GetOrderNumber(CsCarParkHandler.GetFeesFeatures(this.Document, this.Dialog.Record.Fid())).ToString();

                // Releases the previously held UnDoer before the field is overwritten.
                undoer?.Dispose();

                // The three lambdas give UnDoer a way to attach to this dialog's Closing event,
                // the refresh handler to attach, and a way to detach it again.
                undoer = new UnDoer<EventHandler>
                (
                    (toAddFunc) => dialog.Closing += toAddFunc,
                    () => RefreshTreeviewOnClosingFees_Event,
                    (removeFunc) => dialog.Closing -= removeFunc
                );

                dialog.Show();
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.Message);
            }
        }

        /// <summary>
        /// Mirrors BtnAddFee_Click for openings, using the opening feature class and the car park's
        /// existing openings for the ORDERING value.
        /// </summary>
        private void BtnAddOpening_Click(object sender, EventArgs e)
        {
            try
            {
                FeatureClass fc = this.Document.Connection.FeatureClasses.Get("SM_CS_CAR_PARK_OPENING");
                Dialog dialog = this.Document.Dialogs.Item(fc);
                dialog.Mode = DialogMode.Add;

                SortedList sortedList = dialog.Controls.GetSortedList();
                Control ctrlFidCarPark = (Control)sortedList["FID_CAR_PARK"];
                Control ctrlOrdering = (Control)sortedList["ORDERING"];

                ctrlFidCarPark.Value = this.Dialog.Record.Fid().ToString();
                ctrlOrdering.Value = CsCarParkHandler.GetOrderNumber(CsCarParkHandler.GetOpeningFeatures(this.Document, this.Dialog.Record.Fid())).ToString();

                undoer?.Dispose();

                undoer = new UnDoer<EventHandler>
                (
                    (toAddFunc) => dialog.Closing += toAddFunc,
                    () => RefreshTreeviewOnClosingOpenings_Event,
                    (removeFunc) => dialog.Closing -= removeFunc
                );

                dialog.Show();
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.Message);
            }
        }

        /// <summary>
        /// Runs when the add dialog closes: it refills the fee tree view for the current record,
        /// then disposes the UnDoer held in the shared field.
        /// </summary>
        private void RefreshTreeviewOnClosingFees_Event(object sender, EventArgs e)
        {
            this.FillTreeViewFees();

            undoer?.Dispose();
        }

        /// <summary>
        /// Same as the fee handler, for the openings tree view.
        /// </summary>
        private void RefreshTreeviewOnClosingOpenings_Event(object sender, EventArgs e)
        {
            this.FillTreeViewOpenings();

            undoer?.Dispose();
        }
    }
}
