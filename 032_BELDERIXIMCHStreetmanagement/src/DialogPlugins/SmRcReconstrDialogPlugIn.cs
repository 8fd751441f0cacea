/*
 * Runs a reconstruction-record dialog that binds whichever optional controls exist on the form: a
 * cost-copy button, a cost info label, and three tree views, each with an add button and a remove
 * context menu. On each record check for an existing record, it builds a fresh RcReconstrHandler
 * for the current feature. It then shows the handler's cost text, warns when the dialog's cost
 * differs from the calculated cost, and refills the tree views. The add buttons either open a new
 * detail dialog or let the user pick from an AddForm, and then write through the handler and
 * refresh the document. The remove menus delete the selected node's feature, and the copy button
 * writes the handler's cost into the record's COSTS attribute.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Exception.DbException;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.ImageResources.Desktop;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Streetmanagement.Forms;
using BELDERIX.IM.CH.Streetmanagement.Functions;
using DialogControls = Autodesk.Map.IM.Forms.DialogControls;
using BELDERIX.IM.CH.Streetmanagement.Properties;
using log4net;
using Button = Autodesk.Map.IM.Forms.Button;
using Label = Autodesk.Map.IM.Forms.Label;
using Menu = Autodesk.Map.IM.Forms.Menu;
using MenuItem = Autodesk.Map.IM.Forms.MenuItem;
using MessageBox = System.Windows.Forms.MessageBox;
using TreeView = Autodesk.Map.IM.Forms.TreeView;

namespace BELDERIX.IM.CH.Streetmanagement.DialogPlugins
{
    public class SmRcReconstrDialogPlugIn : DialogPlugIn
    {
        /// <summary>
        /// Set in the Load handler, so it is only available once the dialog has loaded.
        /// </summary>
        private ILog logger;
        /// <summary>
        /// Each name constant is first tested with CheckIsControlOnForm before its matching field
        /// is assigned, so a control field stays null when the form lacks that control.
        /// </summary>
        private const string btnCopyCostName = "$SMCOPYCOST";
        private Button btnCopyCost;
        private const string tvAllDetailsName = "$APINFODETAILLIST";
        private TreeView tvAllDetails;
        private const string tvStreetName = "$APISTREETDETAILLIST";
        private TreeView tvStreet;
        private const string btnAddStreet = "$APIBTNADDSTREET";
        private Button btnStreet;
        private const string tvSectionName = "$APISECTIONDETAILLIST";
        private TreeView tvSection;
        private const string btnAddSection = "$APIBTNADDSECTION";
        private Button btnSection;

        private const string btnAddDetail = "$APIBTNADDDETAIL";
        private Button btnDetail;

        /// <summary>
        /// The menus and items are created up front, but an item is added to its menu and wired
        /// only in Load, and only when the matching tree view is on the form.
        /// </summary>
        private Menu contextMenuDetail = new Menu();
        private MenuItem contextMenuItemDetail = new MenuItem();
        private Menu contextMenuStreet = new Menu();
        private MenuItem contextMenuItemStreet = new MenuItem();

        private Menu contextMenuSection = new Menu();
        private MenuItem contextMenuItemSection = new MenuItem();

        private const string lblInfoCostName = "$APILABELINFOCOST";
        private Label lblInfoCost;

        /// <summary>
        /// Rebuilt on every record check for an available record outside New mode and shared by all
        /// fill, add and remove handlers; it is null until the first such check, which the street
        /// and section add buttons test for.
        /// </summary>
        private RcReconstrHandler reconstrHandler;
        /// <summary>
        /// Holds the Closing-event registration for the detail dialog opened by the add-detail
        /// button; it is disposed before a new one is created and again when that dialog closes.
        /// </summary>
        private UnDoer<EventHandler> undoer;

        /// <summary>
        /// Load binds controls, ModeChanged toggles the copy button, and RecordChecking loads
        /// handler data into the controls.
        /// </summary>
        public SmRcReconstrDialogPlugIn()
        {
            Load += SmRcReconstrDialogPlugIn_Load;
            ModeChanged += SmRcReconstrDialogPlugIn_ModeChanging;
            RecordChecking += SmRcReconstrDialogPlugIn_RecordChecking;
        }


        /// <summary>
        /// Reads the product name from the assembly's AssemblyProductAttribute and looks up that
        /// product's title; the null-conditional yields a null title when no product matches, and
        /// that title is passed to the license activation call.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            Assembly asm = this.GetType().Assembly;
            string productName = asm.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string productVersionName = ProductManager.GetInstance().GetProductByName(productName)?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(asm, productVersionName, Resources.genModulName, false, false);
        }

        private void SmRcReconstrDialogPlugIn_Load(object sender, EventArgs e)
        {
            logger = LogManager.GetLogger(GetType());

            //Replace controls with ApiItems and set properties
            if (DialogExtensions.CheckIsControlOnForm(this, btnCopyCostName))
            {
                // The as cast leaves the field null if the item is not a Button; the icon is set
                // through the underlying WinForms button.
                btnCopyCost = Dialog.Controls.ApiItem(btnCopyCostName) as Autodesk.Map.IM.Forms.Button;
                ((System.Windows.Forms.ButtonBase)btnCopyCost.Desktop).Image = Icons.Copy16.ToBitmap();
                btnCopyCost.ToolTipText = Resources.DlgCoSecCopyLengthBtnToolTip;
                btnCopyCost.Click += BtnCopyCost_Click;
            }

            if (DialogExtensions.CheckIsControlOnForm(this, lblInfoCostName))
            {
                lblInfoCost = Dialog.Controls.ApiItem(lblInfoCostName) as Label;
                lblInfoCost.Text = Resources.DlgCoReconstrInfoLabelNoValue;
            }

            if (DialogExtensions.CheckIsControlOnForm(this, tvAllDetailsName))
            {
                tvAllDetails = Dialog.Controls.ApiItem(tvAllDetailsName) as TreeView;
                // Tree view setup follows the same pattern for details, streets and sections:
                // checkboxes off, a single context menu item wired to its remove handler, and the
                // add button looked up only inside this branch.
                tvAllDetails.CheckBoxes = false;
                contextMenuDetail.MenuItems.Add(contextMenuItemDetail, Resources.ContextMenuItemDelete);
                contextMenuItemDetail.Click += ContextMenuItemDetail_Click;

                // Because this lookup is nested, the add-detail button is not wired when the
                // detail tree view is missing, even if the button itself is on the form.
                if (DialogExtensions.CheckIsControlOnForm(this, btnAddDetail))
                {
                    btnDetail = Dialog.Controls.ApiItem(btnAddDetail) as Button;
                    btnDetail.Click += BtnDetail_Click;
                    btnDetail.Text = "+";
                }
            }

            if (DialogExtensions.CheckIsControlOnForm(this, tvStreetName))
            {
                tvStreet = Dialog.Controls.ApiItem(tvStreetName) as TreeView;
                tvStreet.CheckBoxes = false;
                contextMenuStreet.MenuItems.Add(contextMenuItemStreet, Resources.ContextMenuItemRemove);
                contextMenuItemStreet.Click += ContextMenuItemStreet_Click;

                if (DialogExtensions.CheckIsControlOnForm(this, btnAddStreet))
                {
                    btnStreet = Dialog.Controls.ApiItem(btnAddStreet) as Button;
                    btnStreet.Click += BtnStreet_Click;
                    btnStreet.Text = "+";
                }
            }

            if (DialogExtensions.CheckIsControlOnForm(this, tvSectionName))
            {
                tvSection = Dialog.Controls.ApiItem(tvSectionName) as TreeView;
                tvSection.CheckBoxes = false;
                contextMenuSection.MenuItems.Add(contextMenuItemSection, Resources.ContextMenuItemRemove);
                contextMenuItemSection.Click += ContextMenuItemSection_Click;

                if (DialogExtensions.CheckIsControlOnForm(this, btnAddSection))
                {
                    btnSection = Dialog.Controls.ApiItem(btnAddSection) as Button;
                    btnSection.Click += BtnSection_Click;
                    btnSection.Text = "+";
                }
            }
        }

        private void SmRcReconstrDialogPlugIn_ModeChanging(object sender, EventArgs e)
        {
            // The presence check keeps the Enabled assignments from touching an unassigned field;
            // the button is enabled only in Edit mode and disabled in every other mode.
            bool edit = DialogExtensions.CheckIsControlOnForm(this, btnCopyCostName);
            if (Dialog.Mode == global::Autodesk.Map.IM.Forms.DialogMode.Edit)
            {
                if (edit)
                {
                    btnCopyCost.Enabled = true;
                }
            }
            else
            {
                if (edit)
                {
                    btnCopyCost.Enabled = false;
                }
            }
        }

        private void SmRcReconstrDialogPlugIn_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            // New records have no stored feature to load yet, so handler creation and all control
            // filling happen only for an available record outside New mode.
            if (Dialog.Record.Available && Dialog.Mode != DialogMode.New)
            {
                try
                {
                    // Copied to a local because the handler constructor takes the connection by
                    // ref.
                    TBConnection connection = Document.Connection;
                    reconstrHandler = new RcReconstrHandler(ref connection,
                        Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()), logger);

                    // Cost validation runs only inside this branch, so no cost warning is raised
                    // on forms without the info label.
                    if (DialogExtensions.CheckIsControlOnForm(this, lblInfoCostName))
                    {
                        lblInfoCost.Text = reconstrHandler.GetCostString();
                        ValidateReconstrCosts(reconstrHandler, e);
                    }

                    if (DialogExtensions.CheckIsControlOnForm(this, tvAllDetailsName))
                    {
                        FillTreeViewAllDetails();
                    }

                    if (DialogExtensions.CheckIsControlOnForm(this, tvStreetName))
                    {
                        FillTreeViewStreet();
                    }

                    if (DialogExtensions.CheckIsControlOnForm(this, tvSectionName))
                    {
                        FillTreeViewSection();
                    }
                }
                catch
                {
                    // Any failure while building the handler or filling the views is swallowed,
                    // and only a warning with the record's FID is logged.
                    logger.WarnFormat(Resources.norlavan12002msg, Dialog.Record.Fid());
                }
            }
        }

        /// <summary>
        /// Passes the handler's detail feature class, its dictionary, a caption, the document and
        /// the detail context menu to the FillTreeView extension; this requires reconstrHandler to
        /// be set.
        /// </summary>
        private void FillTreeViewAllDetails()
        {
            var condictwithKeyvalue = reconstrHandler.GetDetailsDictionary();
            string text_for_linkDetailsStage = Resources.SmRcReconstrDialogPlugIn_FillTreeViewAllDetails_LinkedDetails;
            tvAllDetails.FillTreeView(
                reconstrHandler.GetReconstrDetailFC(), 
                condictwithKeyvalue,
                text_for_linkDetailsStage,
                Document,
                contextMenuDetail);
        }

        /// <summary>
        /// Opens the SM_RC_RECONSTR_DETAIL dialog in New mode and prefills its FID_RECONSTR control
        /// with this record's FID as a string, so the new detail refers to the current
        /// reconstruction.
        /// </summary>
        private void BtnDetail_Click(object sender, EventArgs e)
        {
            try
            {
                FeatureClass fc =
                    Document.Connection.FeatureClasses.Get("SM_RC_RECONSTR_DETAIL");
                Dialog dialog = Document.Dialogs.Item(fc);
                dialog.Mode = global::Autodesk.Map.IM.Forms.DialogMode.New;
                //Set the FID attribute
                ((DialogControls.Control)(dialog.Controls.GetSortedList()["FID_RECONSTR"])).Value =
                    Dialog.Record.Fid().ToString();
                // Any earlier registration is disposed before a new UnDoer is built from an add
                // lambda, a handler getter and a remove lambda for the new dialog's Closing event.
                undoer?.Dispose();
                undoer = new UnDoer<EventHandler>(
                    toAddFunc => { dialog.Closing += toAddFunc; },
                    () => { return RefreshTreeviewOnClosing_Event; },
                    removeFunc => { dialog.Closing -= removeFunc; });
                dialog.Show();
            }
            catch (System.Exception ex)
            {
                // Failures here are only traced; the user gets no message.
                Trace.TraceError(ex.Message);
            }
        }

        private void ContextMenuItemDetail_Click(object sender, MenuItemClickEventArgs e)
        {
            try
            {
                // Removal goes through the handler's RemoveReconstrDetail for the selected node's
                // FID; any exception, including a null handler, ends in the generic
                // could-not-be-removed message.
                RemoveSelectedNodeFromTreeView(tvAllDetails, reconstrHandler.RemoveReconstrDetail);
            }
            catch
            {
                MessageBox.Show(Resources.ContextMenuItem_Remove_ElementCouldNotBeRemoved);
            }
        }

        /// <summary>
        /// Refills the detail list once the detail dialog closes, so a newly saved detail appears,
        /// then disposes the registration.
        /// </summary>
        private void RefreshTreeviewOnClosing_Event(object sender, EventArgs e)
        {
            FillTreeViewAllDetails();
            undoer?.Dispose();
        }

        private void FillTreeViewStreet()
        {
            var condictwithKeyvalue = reconstrHandler.GetStreetsDictionary();
            string text_for_linkStreetsStage = Resources.SmRcReconstrDialogPlugIn_FillTreeViewStreet_LinkedStreets;
            tvStreet.FillTreeView(reconstrHandler.GetStreetFC(),
                condictwithKeyvalue,
                text_for_linkStreetsStage,
                Document,
                contextMenuStreet);
        }

        /// <summary>
        /// Returns quietly until a record check has created the handler.
        /// </summary>
        private void BtnStreet_Click(object sender, EventArgs e)
        {
            if (reconstrHandler == null)
                return;
            // Offers every street from the handler in a picker placed at the add button's
            // location; only an OK result adds the selected ID and refreshes the document.
            AddForm addForm = new AddForm(AddForm.Types.Street, reconstrHandler.GetAllStreets(), btnStreet.Location);
            addForm.ShowDialog();

            if (addForm.DialogResult == DialogResult.OK)
            {
                reconstrHandler.AddReconstrStreet(addForm.GetSelectedID());
                Document.Refresh();
            }
        }

        private void ContextMenuItemStreet_Click(object sender, MenuItemClickEventArgs e)
        {
            try
            {
                RemoveSelectedNodeFromTreeView(tvStreet, reconstrHandler.RemoveReconstrStreet);
            }
            catch
            {
                MessageBox.Show(Resources.ContextMenuItem_Remove_ElementCouldNotBeRemoved);
            }
        }

        /// <summary>
        /// Expects each node's Tag to be a long array whose first element is the feature FID; for
        /// example, a Tag of {42} removes FID 42. With no selection, nothing happens, and a Tag of
        /// another type throws into the caller's catch.
        /// </summary>
        private void RemoveSelectedNodeFromTreeView(TreeView treeView, Action<long> remove)
        {
            if (treeView.SelectedNode != null)
            {
                long fid = ((long[])treeView.SelectedNode.Tag)[0];
                remove(fid);
                Document.Refresh();
            }
        }

        private void FillTreeViewSection()
        {
            var condictwithKeyvalue = reconstrHandler.GetSectionsDictionary();
            string text_for_linkSectionsStage = Resources.SmRcReconstrDialogPlugIn_FillTreeViewSection_LinkedSections;
            tvSection.FillTreeView(reconstrHandler.GetSectionFC(),
                condictwithKeyvalue,
                text_for_linkSectionsStage,
                Document,
                contextMenuSection);
        }

        /// <summary>
        /// Returns quietly until a record check has created the handler.
        /// </summary>
        private void BtnSection_Click(object sender, EventArgs e)
        {
            if (reconstrHandler == null)
                return;
            try
            {
                long fid = Dialog.Record.Fid();
                // Streets already linked to this reconstruction narrow the section choices: each
                // linked feature's FID_STREET value selects that street's sections.
                List<Feature> streets = reconstrHandler.GetAddedReconstrStreets(fid).ToList();
                AddForm addForm;
                if (streets.Count > 0)
                {
                    // SelectMany flattens the per-street section lists; for example, two linked
                    // streets with 3 and 2 sections give 5 choices.
                    var sections = streets.SelectMany(feature =>
                    {
                        return reconstrHandler.GetAllSectionsFromStreet(
                            feature.Attributes["FID_STREET"].ValueLong);
                    });
                    addForm = new AddForm(AddForm.Types.Section, new FeatureList(sections), btnStreet.Location);
                }
                else
                {
                    // With no linked streets, the picker falls back to every section.
                    addForm = new AddForm(AddForm.Types.Section, reconstrHandler.GetAllSections(),
                        btnStreet.Location);
                }

                addForm.ShowDialog();

                if (addForm.DialogResult == DialogResult.OK)
                {
                    reconstrHandler.AddReconstrSection(addForm.GetSelectedID());
                    Document.Refresh();
                }
            }
            catch (System.Exception ex)
            {
                // Errors from loading streets or sections, or from adding a section, are only
                // traced.
                Trace.TraceError(ex.Message);
            }
        }

        private void ContextMenuItemSection_Click(object sender, MenuItemClickEventArgs e)
        {
            try
            {
                RemoveSelectedNodeFromTreeView(tvSection, reconstrHandler.RemoveReconstrSection);
            }
            catch
            {
                MessageBox.Show(Resources.ContextMenuItem_Remove_ElementCouldNotBeRemoved);
            }
        }

        /// <remarks>
        /// writes the calculated costs of the details into the costs of the reconstruction
        /// </remarks>
        private void BtnCopyCost_Click(object sender, EventArgs e)
        {
            // The cost is copied only when the handler's CheckDetails returns true; otherwise the
            // click does nothing.
            if (reconstrHandler.CheckDetails())
            {
                SaveNewValueToFeature("COSTS", reconstrHandler.GetCost());
            }
        }

        private void SaveNewValueToFeature(string attrSec, double newValue)
        {
            // Uses the application's active document rather than the plug-in's Document, and shows
            // a message and stops when there is none.
            Document document = Application.Documents.Active;

            if (document == null)
            {
                Application.MessageBox(Resources.norlavan00001msg, Resources.genModulName);
                return;
            }

            FeatureClass layer = document.Connection.FeatureClasses["SM_RC_RECONSTR"];
            // Reloads the reconstruction feature by the dialog's FID; if it is not found, the
            // method returns without any message.
            Feature feature = layer.GetFeature(Dialog.Record.Fid());

            if (feature != null)
            {
                try
                {
                    feature.Attributes[attrSec].Value = newValue;
                    layer.UpdateFeature(ref feature);
                    // Refreshing the dialog shows the stored value, and Activate brings the dialog
                    // back to the front.
                    Dialog.Refresh();
                    Dialog.Activate();
                }
                catch (RootJobIsReadOnlyException rojre)
                {
                    Application.MessageBox(rojre.Message, Resources.genModulName, MessageBoxIcon.Warning);
                }
                catch (JobIsReadOnlyException jre)
                {
                    Application.MessageBox(jre.Message, Resources.genModulName, MessageBoxIcon.Warning);
                }
                catch
                {
                    Application.MessageBox(Resources.norlavan00003msg, Resources.genModulName, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Compares the Costs control's value with the handler's calculated cost and only adds a
        /// warning to the record check on a mismatch.
        /// </summary>
        private void ValidateReconstrCosts(RcReconstrHandler handler, RecordCheckingEventArgs e)
        {
            try
            {
                //Check if CalculatedCost matches Dialog Cost
                DialogControls.Control controlToValidate = Dialog.Controls.Item("Costs");
                double calculatedCost = handler.GetCost();
                // The column value is cast to long and then to double, and compared with exact
                // equality: 1200 against 1200.0 passes, while any calculated cost with a fraction,
                // such as 1200.5, always warns. A value that is not a boxed long throws and is
                // only traced.
                if (!Convert.ToDouble((long)controlToValidate.ColumnValue).Equals(calculatedCost))
                {
                    e.AddWarning(controlToValidate,
                        Resources.SmRcReconstrCostValidationErrorToolTip);
                }
            }
            catch (System.Exception ex)
            {
                Trace.TraceError(ex.Message);
            }
        }
    }
}
