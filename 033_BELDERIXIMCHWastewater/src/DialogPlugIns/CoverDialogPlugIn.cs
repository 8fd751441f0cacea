/*
 * Adds cover behaviour to a dialog plug-in for WW_SI_CO_COVER records. The constructor wires load,
 * mode-change, record-check and menu-init handlers. On load, each optional named control is looked
 * up and remembered through an isExist flag, and its click handler is attached. Mode changes then
 * enable those controls and the create-site menu only in read mode. Several handlers reload the
 * cover by the dialog's current FID, follow its FID_FEATURE link to exactly one related feature
 * through GetRelatedHeight or GetRelatedName, and write the result back. The create-site menu
 * inserts one new site per processed cover, copies geometry, height and designation to it, and
 * links the cover to that site.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.DialogControls;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.IM.API.Functions;
using BELDERIX.IM.API.Linq;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.MultiExecution;
using BELDERIX.IM.CH.Wastewater.Controllers;
using BELDERIX.IM.CH.Wastewater.DialogPlugins;
using BELDERIX.IM.CH.Wastewater.Properties;
using BELDERIX.API.Core.Products;
using log4net;
using Autodesk.Map.IM.Exception.DbException;
using System.Diagnostics;
using System.Windows.Forms;
using System.Reflection;
using Autodesk.Map.IM.ImageResources.Desktop;
using Autodesk.Map.IM.ImageResources.Tiff;
using Autodesk.Map.IM.Utilities;
using Button = Autodesk.Map.IM.Forms.Button;
using Label = Autodesk.Map.IM.Forms.Label;
using MenuItem = Autodesk.Map.IM.Forms.MenuItem;

namespace BELDERIX.IM.CH.Wastewater.DialogPlugIns
{
    /// <summary>
    /// Button and label fields are assigned only in the Load handler; all other code checks the
    /// matching isExist flag first, so controls missing from a dialog layout are skipped.
    /// </summary>
    public class CoverDialogPlugIn : DialogPlugIn
    {
        /// <summary>
        /// Assigned in the Load handler, not at construction, so code that logs or passes the
        /// logger on expects Load to have run first.
        /// </summary>
        private ILog logger;

        /// <summary>
        /// Created once per plug-in instance; InitCoverMenus fills it and attaches it, and
        /// EnableMenuCoverDialogSitesMain toggles it on mode changes.
        /// </summary>
        private readonly MenuItem mnuCoverDialogSitesMain = new MenuItem();

        public CoverDialogPlugIn()
        {
            // Decided once at construction; when the running product is not Map, the map-select
            // buttons stay disabled even in read mode.
            if (ProductInfo.CurrentlyRunning == Autodesk.Map.IM.Config.Product.Map)
            {
                isMapConnect = true;
            }

            // Load must fire before the other three handlers for them to see the control fields
            // and the logger set.
            Load += CoverDialogPlugIn_Load;
            ModeChanged += CoverDialogPlugIn_ModeChanging;
            RecordChecking += CoverDialogPlugIn_RecordChecking;
            InitMenu += InitCoverMenus;
        }

        /// <summary>
        ///     Checks the Availability of the license
        /// </summary>
        /// <returns>True if the licence is available</returns>
        public sealed override bool LicenseAvailable()
        {
            // The product name comes from the assembly's AssemblyProductAttribute; with no
            // attribute it is null, and an unknown product yields a null title.
            Assembly assembly = GetType().Assembly;
            var productName = (from attribute in assembly.GetCustomAttributes<AssemblyProductAttribute>()
                               select attribute.Product).FirstOrDefault();

            var product = ProductManager.GetInstance().GetProductByName(productName);

            var title = product == null
                ? null
                : product.Title;
            // Whatever ActivateLicenseV4 returns is the answer; this method adds no check of its
            // own.
            return LicenseManager.GetInstance()
                .ActivateLicenseV4(assembly, title, Resources.genModulName, false, false);
        }

        /// <summary>
        ///     Initializes menu items
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event data</param>
        #region private void InitCoverMenus(object sender, MenuEventArgs e)

        private void InitCoverMenus(object sender, MenuEventArgs e)
        {
            // Each entry pairs a menu caption, a caption put into the progress dialog title, and
            // the feature class a click will create.
            var createSiteItems = new List<CreateSiteItem>
            {
                CreateSiteItem(Resources.CoverDialogPluginMenuCoverCreateManhole, Resources.DmCaptionManhole, "WW_PO_MA_MANHOLE"),
                CreateSiteItem(Resources.CoverDialogPluginMenuCoverCreateSpecialConstruction, Resources.DmCaptionSpecialConstruction, "WW_PO_SC_SPEC_CONSTR"),
                CreateSiteItem(Resources.CoverDialogPluginMenuCoverCreateSeepageInst, Resources.DmCaptionSeepageInstallation, "WW_PO_SI_SEEPAGE_INST"),
                CreateSiteItem(Resources.CoverDialogPluginMenuCoverCreateSewageWorks, Resources.DmCaptionSewageWorks, "WW_PO_SW_SEWAGE_WORKS"),
                CreateSiteItem(Resources.CoverDialogPluginMenuCoverCreateDischarge, Resources.DmCaptionDischarge, "WW_PO_DI_DISCHARGE")
            };

            foreach (var createSite in createSiteItems)
            {
                MenuItem mnuNewItem = new MenuItem();
                // The lambda captures the foreach variable, which C# scopes per iteration, so each
                // menu item creates the site type of its own entry.
                mnuNewItem.Click += (clickSender, arguments) => MenuCreateSiteClick(createSite, clickSender, arguments);
                mnuCoverDialogSitesMain.MenuItems.Add(mnuNewItem, createSite.MenuCaption);
            }

            // All create items sit under one parent menu, so ModeChanged can switch them together
            // by enabling or disabling that parent.
            e.Menu.MenuItems.Add(mnuCoverDialogSitesMain, Resources.CoverDialogPluginMenuCreateSites);
        }

        /// <summary>
        /// Builds one menu entry; it only fills the three properties.
        /// </summary>
        private static CreateSiteItem CreateSiteItem(string menuText, string featureCaption, string featureClassName)
        {
            return new CreateSiteItem() { MenuCaption = menuText, FeatureCaption = featureCaption, FeatureClassName = featureClassName };
        }

        private void MenuCreateSiteClick(CreateSiteItem createSiteItem, object sender, MenuItemClickEventArgs arguments)
        {
            // Resolved by class name once per click, before any cover is processed, and shared by
            // every invocation of the callback below.
            var featureClass = Document.Connection.FeatureClasses[createSiteItem.FeatureClassName];
            var utilityFeatures = new List<UtilityFeature>();
            // MultiExecutionHelper calls the lambda once per feature and expects a
            // MultiExecutionResult back; problems are reported through AddError keyed by the
            // cover's FID instead of being thrown.
            MultiExecutionHelper.Execute(new MultiExecutionSettings(
                    Dialog,
                    logger,
                    string.Format(Resources.CoverDialogCreateSiteDialog, createSiteItem.FeatureCaption),
                    Resources.CoverDialogCreateSiteProgress,
                    "WW_SI_CO_COVER",
                    Resources.genModulName,
                    (feature, multiExecutionHandler, multiExecutionSettings) =>
                    {
                        // skip Features which already have an assignment
                        var result = feature;
                        // A cover whose FID_FEATURE is already filled gets an error and is
                        // returned unchanged, so it is never linked to a second new site.
                        if (HasFidFeatureAssigned(feature))
                        {
                            multiExecutionHandler.AddError(feature.FID,
                                Resources.CoverDialogPlugInSiteAlreadyAssignedError);
                        }
                        else
                        {
                            // Create Utility and Feature
                            var utilityFeatureClass = UtilityFeatureClassFactory.GetInstance(featureClass);
                            // featureAfterSave holds the new site's attribute feature; after a
                            // successful InsertFeature its FID is what gets written into the
                            // cover.
                            var newSite = utilityFeatureClass.Create();
                            var featureAfterSave = newSite.AttrFeature;
                            // Copying happens before InsertFeature so the inserted site already
                            // carries the cover's geometry, height and designation.
                            CopyCoverAttributesToNewSite(newSite, feature);
                            // The cover gets the new site's FID only after InsertFeature succeeds;
                            // a failed insert is reported for the cover and the site is not listed.
                            if (!utilityFeatureClass.InsertFeature(newSite))
                            {
                                // The failed assertion goes to the trace listeners; processing
                                // still continues with an error recorded for this cover.
                                Trace.Assert(false, "save in MenuCreateSiteClick failed.");
                                multiExecutionHandler.AddError(feature.FID, Resources.norlavan00003msg);
                            }
                            else
                            {
                                // The third argument is the cover itself (result still equals
                                // feature here), so the returned value is the cover after its link
                                // update.
                                result = AssignFeatureToCover(feature, featureAfterSave, result);
                                // Only sites that were inserted are collected; this list alone
                                // feeds the dialog opened after all covers are processed.
                                utilityFeatures.Add(newSite);
                            }
                        }

                        // For a skipped or failed cover the second value is the unchanged input
                        // cover.
                        return new MultiExecutionResult(feature, result);
                    }
                ));


            //Aktualisiert alle Documente, um die zuletzt gemachten Änderungen anzuzeigen
            Document.Refresh();
            // Öffne einen Dialog mit dem neu erstellten Feature
            DocumentExtensions.OpenDialogAndActivateFirst(Document, utilityFeatures.Select(utility => utility.AttrFeature).ToFeatureList());
        }

        /// <summary>
        ///     Kopiert Sachattribute von der Deckel in das neu erstellte Objekt
        /// </summary>
        /// <param name="utilityFeature">Neues erstelltes Objekt</param>
        /// <param name="feature">Zugrundeliegender Deckel</param>
        private static void CopyCoverAttributesToNewSite(UtilityFeature utilityFeature, Feature feature)
        {
            // The cover's Z becomes the site's REF_Z, so a cover with Z 412.35 gives a site with
            // REF_Z 412.35; GetRelatedHeight later reads that value back for the height check and
            // label.
            utilityFeature.GeomFeature.Geometry = feature.Geometry;
            utilityFeature.AttrFeature.Attributes["REF_Z"].Value = feature.Attributes["Z"].Value;
            utilityFeature.AttrFeature.Attributes["DESIGNATION"].Value = feature.Attributes["DESIGNATION"].Value;
        }

        /// <summary>
        ///     Verknüpft den Auswahlknopf mit dem neu eingefügten Feature
        /// </summary>
        /// <param name="feature">Bis jetzt unverknüpfte Feature</param>
        /// <param name="newSiteFeature">Neues Feature</param>
        private static Feature AssignFeatureToCover(Feature feature, Feature newSiteFeature, Feature afterSaveFeature)
        {

            // In MenuCreateSiteClick the same check has already passed, so the link is written
            // there; a cover that is already linked is left as it is and returned unchanged.
            if (!HasFidFeatureAssigned(feature))
            {
                // The new site's FID goes into the cover's FID_FEATURE, and UpdateFeature by ref
                // stores it; the possibly replaced reference is what the method returns.
                feature.Attributes["FID_FEATURE"].Value = newSiteFeature.FID;
                feature.FeatureClass.UpdateFeature(ref afterSaveFeature);
            }
            return afterSaveFeature;
        }

        private static bool HasFidFeatureAssigned(Feature feature)
        {
            // Only DBNull counts as unlinked; any stored value, 0 included, counts as an
            // assignment.
            return !feature.Attributes["FID_FEATURE"].IsDBNull;
        }
        #endregion

        /// <summary>
        ///     Event cover dialog is loaded
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Data for the event</param>
        #region private void CoverDialogPlugIn_Load(object sender, EventArgs e)

        private void CoverDialogPlugIn_Load(object sender, EventArgs e)
        {
            // Created here, so every later handler that logs depends on Load having fired.
            logger = LogManager.GetLogger(GetType());

            // Each control block below follows one pattern: test whether the named control exists,
            // set its flag, fetch it with ApiItem, set its icon and attach its click handler.
            if (!Dialog.Controls.Contains(btnMapSelectFeatureName))
                isExistBtnMapSelectFeature = false;
            else
            {
                isExistBtnMapSelectFeature = true;
                btnMapSelectFeature = Dialog.Controls.ApiItem(btnMapSelectFeatureName) as Button;

                // Both map-select buttons use the select icon; the two show-form buttons below use
                // the open icon.
                btnMapSelectFeature.Desktop.Image = TiffFactory.GetImage(TiffNames.icoSelect, true, false);
                // Knopf 'Verknüpfung anzeigen' mit onClick Methode verbinden
                btnMapSelectFeature.Click += btnMapSelectFeature_Click;
            }

            if (!Dialog.Controls.Contains(btnMapSelectFeatureAddName))
                   isExistBtnMapSelectFeatureAdd = false;
            else
            {
                isExistBtnMapSelectFeatureAdd = true;
                btnMapSelectFeatureAdd = Dialog.Controls.ApiItem(btnMapSelectFeatureAddName) as Button;

                btnMapSelectFeatureAdd.Desktop.Image = TiffFactory.GetImage(TiffNames.icoSelect, true, false);
                // Knopf 'Verknüpfung anzeigen' mit onClick Methode verbinden
                btnMapSelectFeatureAdd.Click += btnMapSelectFeatureAdd_Click;
            }


            if (!Dialog.Controls.Contains(btnShowFormFeatureName))
                isExistBtnShowFormFeature = false;
            else
            {
                isExistBtnShowFormFeature = true;
                btnShowFormFeature = Dialog.Controls.ApiItem(btnShowFormFeatureName) as Button;

                btnShowFormFeature.Desktop.Image = TiffFactory.GetImage(TiffNames.icoOpen, true, false);
                // Knopf 'Verknüpfung anzeigen' mit onClick Methode verbinden
                btnShowFormFeature.Click += btnShowFormFeature_Click;
            }

            if (!Dialog.Controls.Contains(btnShowFormFeatureAddName))
                isExistBtnShowFormFeatureAdd = false;
            else
            {
                isExistBtnShowFormFeatureAdd = true;
                btnShowFormFeatureAdd = Dialog.Controls.ApiItem(btnShowFormFeatureAddName) as Button;

                btnShowFormFeatureAdd.Desktop.Image = TiffFactory.GetImage(TiffNames.icoOpen, true, false);
                // Knopf 'Verknüpfung anzeigen' mit onClick Methode verbinden
                btnShowFormFeatureAdd.Click += btnShowFormFeatureAdd_Click;
            }

            // referenzhöhe von Objekt kopieren
            if (!Dialog.Controls.Contains(btnCopyRefZfromFeatureName))
                isExistsBtnCopyRefZfromFeature = false;
            else
            {
                isExistsBtnCopyRefZfromFeature = true;
                // Knopf 'Referenzhöhe von Objekt umnehmen' 
                btnCopyRefZfromFeature = Dialog.Controls.ApiItem(btnCopyRefZfromFeatureName) as Button;
                // Both copy buttons get the same Copy16 icon converted to a bitmap.
                btnCopyRefZfromFeature.Desktop.Image = Icons.Copy16.ToBitmap();
                // Knopf mit onClick Methode verbinden
                btnCopyRefZfromFeature.Click += btnCopyRefZfromFeature_Click;
            }

            if (!Dialog.Controls.Contains(lblCopyRefZInfoFeatureName))
                isExistsLblCopyRefZInfoFeature = false;
            else
            {
                isExistsLblCopyRefZInfoFeature = true;
                // Label 'Referenzhöhe' 
                lblCopyRefZInfoFeature = Dialog.Controls.ApiItem(lblCopyRefZInfoFeatureName) as Label;
                // The label is filled right at load, so it already shows the related height before
                // any record check runs.
                showRelatedRefZinLabel();
            }

            if (!Dialog.Controls.Contains(btnCopyNameFromFeatureName))
                isExistsBtnCopyNameFromFeature = false;
            else
            {
                isExistsBtnCopyNameFromFeature = true;
                btnCopyNameFromFeature = Dialog.Controls.ApiItem(btnCopyNameFromFeatureName) as Button;
                // Only this button gets a tooltip here; the other controls keep whatever the
                // dialog layout defines.
                btnCopyNameFromFeature.ToolTipText = Resources.DlgCoCopyNameFromFeatureToolTip;
                btnCopyNameFromFeature.Desktop.Image = Icons.Copy16.ToBitmap();
                // Knopf mit onClick Methode verbinden
                btnCopyNameFromFeature.Click += btnCopyNameFromFeature_Click;
            }
        }

        #endregion

        /// <summary>
        ///     Event cover dialog mode changes
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Data for the event</param>
        #region private void CoverDialogPlugIn_ModeChanging(object sender, EventArgs e)

        private void CoverDialogPlugIn_ModeChanging(object sender, EventArgs e)
        {
            // In read mode the show and copy buttons are enabled, and the map-select buttons only
            // when isMapConnect is true; any other mode disables all of them, e.g. switching to
            // edit turns off every button and the create menu.
            if (Dialog.Mode == DialogMode.Read)
            {
                if (isMapConnect)
                {
                    if (isExistBtnMapSelectFeature) btnMapSelectFeature.Enabled = true;
                    if (isExistBtnMapSelectFeatureAdd) btnMapSelectFeatureAdd.Enabled = true;
                }
                else
                {
                    if (isExistBtnMapSelectFeature) btnMapSelectFeature.Enabled = false;
                    if (isExistBtnMapSelectFeatureAdd) btnMapSelectFeatureAdd.Enabled = false;
                }

                if (isExistBtnShowFormFeature) btnShowFormFeature.Enabled = true;
                if (isExistBtnShowFormFeatureAdd) btnShowFormFeatureAdd.Enabled = true;
                if (isExistsBtnCopyRefZfromFeature) btnCopyRefZfromFeature.Enabled = true;
                if (isExistsBtnCopyNameFromFeature) btnCopyNameFromFeature.Enabled = true;

                // The create-site menu follows the same rule, so new sites can only be created
                // from a cover shown in read mode.
                EnableMenuCoverDialogSitesMain(true);
            }
            else
            {
                if (isExistBtnMapSelectFeature) btnMapSelectFeature.Enabled = false;
                if (isExistBtnMapSelectFeatureAdd) btnMapSelectFeatureAdd.Enabled = false;
                if (isExistBtnShowFormFeature) btnShowFormFeature.Enabled = false;
                if (isExistBtnShowFormFeatureAdd) btnShowFormFeatureAdd.Enabled = false;
                if (isExistsBtnCopyRefZfromFeature) btnCopyRefZfromFeature.Enabled = false;
                if (isExistsBtnCopyNameFromFeature) btnCopyNameFromFeature.Enabled = false;

                EnableMenuCoverDialogSitesMain(false);
            }
        }
        /// <summary>
        /// Changing the parent item's Enabled state switches all create entries at once.
        /// </summary>
        private void EnableMenuCoverDialogSitesMain(bool enable) => mnuCoverDialogSitesMain.Enabled = enable;


        #endregion

        /// <summary>
        ///     Event record is checking
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Data for the event</param>
        #region private void CoverDialogPlugIn_RecordChecking(object sender, RecordCheckingEventArgs e)

        private void CoverDialogPlugIn_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            // Without a record, or in search mode where the fields hold search values, the label
            // refresh and the field checks are both skipped.
            if (Dialog.Record.Available && Dialog.Mode != DialogMode.Search)
            {
                try
                {
                    if (isExistsLblCopyRefZInfoFeature)
                    {
                        showRelatedRefZinLabel();
                    }
                }
                catch
                {
                    // A failed label refresh is only logged as a warning with the record FID, so
                    // the field checks below still run.
                    logger.WarnFormat(Resources.norlavan10002msg, Dialog.Record.Fid());
                }
            }

            // Same condition as above; this block adds warnings through e and never blocks by
            // itself.
            if (Dialog.Record.Available && Dialog.Mode != DialogMode.Search)
            {
                try
                {
                        // Check Dialogfields
                        var coverHeightControl = Dialog.Controls.Item("Z");
                        // The is var pattern always matches, so in effect this is only a null
                        // check for a dialog that has no Z control.
                        if (coverHeightControl is var coverHeightInDialog && coverHeightInDialog != null)
                        {
                            // An empty Z warns and skips the comparison; otherwise Z is compared
                            // with the related REF_Z when one exists.
                            if (coverHeightInDialog.ColumnValue.Equals(DBNull.Value))
                            {
                                e.AddWarning(coverHeightInDialog, Resources.CoverDialogPluginCoverIsEmptyWarning);
                            }
                            else
                            {
                                double refZ = 0;
                                // When there is no link, no single related feature or no REF_Z,
                                // GetRelatedHeight returns false and no mismatch warning is added.
                                if (GetRelatedHeight(out refZ))
                                {
                                    // The comparison is exact: Equals on the boxed column value
                                    // needs the same type and value, so 412.35 against 412.350001
                                    // raises the warning.
                                    if (!coverHeightInDialog.ColumnValue.Equals(refZ))
                                    {
                                        e.AddWarning(coverHeightInDialog, Resources.CoverDialogPluginCoverDifferentHeightsWarning);
                                    }
                                }
                            }
                        }

                        var designationControl = Dialog.Controls.Item("DESIGNATION");
                        if (designationControl is var designationControlInDialog && designationControlInDialog != null)
                        {
                            var designationAlreadyExists = false;
                            // An empty designation warns, and the flag is set so the duplicate
                            // query below is skipped.
                            if (designationControlInDialog.ColumnValue.Equals(DBNull.Value))
                            {
                                e.AddWarning(designationControlInDialog, Resources.genDesignationIsEmptyWarning);
                                designationAlreadyExists = true;
                            }

                            if (!designationAlreadyExists) //Prüfe auf ob schon andere Objekte so benannt sind mit SQL Kommando
                            {
                                // Quotes are doubled so the value stays a literal, e.g. A'1
                                // becomes 'A''1'; the FID condition keeps the record from matching
                                // itself, e.g. DESIGNATION = 'S-12' and FID <> 57.
                                string sqlExp = $"DESIGNATION = '{designationControlInDialog.ColumnValue?.ToString().Replace("'", "''")}' and FID <> {Dialog.Record.Fid()}";
                                var features = Dialog.FeatureClass.GetFeatures(sqlExp);
                                // Any other cover with the same designation, one or many, gives
                                // one warning.
                                if (features.Count > 0)
                                {
                                    e.AddWarning(designationControlInDialog, Resources.genDesignationAlreadyExistsWarning);
                                    designationAlreadyExists = true;
                                }
                            }
                        }
                }
                catch
                {
                    // Any exception in the checks is logged as an error naming the cover class; no
                    // warning is added for it.
                    logger.ErrorFormat(Resources.norlavan00100msg, "WW_SI_CO_COVER");
                }
            }
        }

        #endregion

        /// <summary>
        ///     Event Map Select Feature button
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Data for the event</param>
        #region private void btnMapSelectFeature_Click(object sender, EventArgs e)

        private void btnMapSelectFeature_Click(object sender, EventArgs e)
        {
            // Indicates the controller.
            var mapSelectInteractions = new FormularMapSelectInteractions(Application, logger, Dialog.FeatureClass,
                                                                          Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()));
            // Out of the board picks a connection feature from the selection and sets it in the formular.
            mapSelectInteractions.MapChooseWastewaterSitePoints("FID_FEATURE");

            // Refresh reloads the record so values changed by the map selection show in the form.
            Dialog.Refresh();
            //Bringt die aktuelle Fenster wieder in den Vordergrund
            Dialog.Activate();
        }

        #endregion

                /// <summary>
        ///     Event Map Select additional Feature button
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Data for the event</param>
        #region private void btnMapSelectFeatureAdd_Click(object sender, EventArgs e)

        private void btnMapSelectFeatureAdd_Click(object sender, EventArgs e)
        {
            // Indicates the controller.
            var mapSelectInteractions = new FormularMapSelectInteractions(Application, logger, Dialog.FeatureClass,
                                                                          Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()));
            // Out of the board picks a connection feature from the selection and sets it in the formular.
            mapSelectInteractions.MapChooseWastewaterSitePoints("FID_FEATURE_ADDITIONAL");

            // Same flow as the FID_FEATURE button, but the selection targets
            // FID_FEATURE_ADDITIONAL.
            Dialog.Refresh();
            //Bringt die aktuelle Fenster wieder in den Vordergrund
            Dialog.Activate();
        }

        #endregion


        /// <summary>
        ///     Event show Feature button
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Data for the event</param>
        #region private void btnShowFormFeature_Click(object sender, EventArgs e)

        private void btnShowFormFeature_Click(object sender, EventArgs e)
        {
            // OpenForm gets the current class name, the record FID and the link column to follow;
            // the additional button below passes FID_FEATURE_ADDITIONAL instead.
            FormularShowFormInteractions showFormInteractions = new FormularShowFormInteractions(Application, logger);
            // open dialog from connected Feature/Utility
            showFormInteractions.OpenForm(Dialog.FeatureClass.Name, Dialog.Record.Fid(),
                                          "FID_FEATURE");
        }

        #endregion


        /// <summary>
        ///     Event show additional Feature button
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Data for the event</param>
        #region private void btnShowFormFeatureAdd_Click(object sender, EventArgs e)

        private void btnShowFormFeatureAdd_Click(object sender, EventArgs e)
        {
            // Differs from btnShowFormFeature_Click only in the link column passed.
            FormularShowFormInteractions showFormInteractions = new FormularShowFormInteractions(Application, logger);
            // open dialog from connected Feature/Utility
            showFormInteractions.OpenForm(Dialog.FeatureClass.Name, Dialog.Record.Fid(),
                                          "FID_FEATURE_ADDITIONAL");
        }

        #endregion

           /// <summary>
        ///   Shows the label with the related height beside the Cover.
        /// </summary>
        public void showRelatedRefZinLabel()
        {
            // With no record FIDs the label keeps its previous text; otherwise "#0.000" gives
            // three decimals, e.g. 412.3 shows as 412.300 and 0.5 as 0.500.
            if (Dialog.Record.Fids.Length != 0)
            {
                double refZ = 0;
                
                if (GetRelatedHeight(out refZ))
                {
                    lblCopyRefZInfoFeature.Text = refZ.ToString("#0.000");
                }
                else
                {
                    // Shown whenever no height could be found: no link, no single related feature,
                    // an empty REF_Z or a failed lookup.
                    lblCopyRefZInfoFeature.Text = Resources.genNoValue;
                }
            }
        }

        /// <summary>
        ///     Takes the contained Schachtdeckelhoehe
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Data for the event</param>
        #region public void btnCopyRefZfromFeature_Click(object sender, EventArgs e)

        public void btnCopyRefZfromFeature_Click(object sender, EventArgs e)
        {
            // Without an active document nothing can be read, so a message is shown and the click
            // ends.
            Document doc = Application.Documents.Active;
            if (doc == null)
            {
                Application.MessageBox(Resources.norlavan00001msg, Resources.genModulName);
                return;
            }
            // The cover is read again from the class by the dialog FID, so the update is made on
            // the stored feature rather than on the dialog's field values.
            FeatureClass coverFeatureClass = doc.Connection.FeatureClasses["WW_SI_CO_COVER"];
            Feature coverFeature = coverFeatureClass.GetFeature(Dialog.Record.Fid());
            if (coverFeature != null)
            {
                try
                {
                    // If link is not defined, do not show info
                    if (coverFeature.Attributes["FID_FEATURE"].IsDBNull) return;

                    // If height is defined ask to overwrite it
                    if (!coverFeature.Attributes["Z"].IsDBNull)
                    {
                        // Button2 (No) is the default, so pressing Enter keeps the existing
                        // height.
                        if (MessageBox.Show(Resources.CoverDialogPluginCoverHeightAlreadyDefinedWarning,
                            Resources.genModulName, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button2) == DialogResult.No)
                            return;
                    }
                    // GetRelatedHeight repeats the document and cover lookups; when it finds
                    // nothing, no value is written but the dialog is still refreshed.
                    double refZ;
                    
                    // Copy information from related Feature/Utility
                    if (GetRelatedHeight(out refZ))
                    {
                        coverFeature.Attributes["Z"].Value = refZ;
                        // UpdateFeature takes the feature by ref and may replace the reference.
                        coverFeatureClass.UpdateFeature(ref coverFeature);
                    }

                    // Refresh shows the stored Z; the label is not refreshed here but on the next
                    // record check.
                    Dialog.Refresh();
                }
                catch (RootJobIsReadOnlyException ex)
                {
                    // Read-only job errors show their own message; any other exception falls
                    // through to the generic message below.
                    Application.MessageBox(ex.Message, Resources.genModulName, MessageBoxIcon.Error);
                }
                catch (JobIsReadOnlyException ex)
                {
                    // Handled the same way as the root job case.
                    Application.MessageBox(ex.Message, Resources.genModulName, MessageBoxIcon.Error);
                }
                catch (Exception)
                {
                    // Any other failure shows only the generic message, without the exception
                    // text.
                    Application.MessageBox(Resources.norlavan00003msg, Resources.genModulName, MessageBoxIcon.Error);
                    return;
                }
            }
            else
            {
                return;
            }
        }

        #endregion



        /// <summary>
        ///     Takes the designation of the related feature
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Data for the event</param>
        #region public void btnCopyNameFromFeature_Click(object sender, EventArgs e)

        public void btnCopyNameFromFeature_Click(object sender, EventArgs e)
        {
            // Same flow as btnCopyRefZfromFeature_Click, with DESIGNATION in place of Z.
            Document doc = Application.Documents.Active;
            if (doc == null)
            {
                Application.MessageBox(Resources.norlavan00001msg, Resources.genModulName);
                return;
            }
            FeatureClass coverFeatureClass = doc.Connection.FeatureClasses["WW_SI_CO_COVER"];
            Feature coverFeature = coverFeatureClass.GetFeature(Dialog.Record.Fid());
            if (coverFeature != null)
            {
                try
                {
                    // If link is not defined, do not show info
                    if (coverFeature.Attributes["FID_FEATURE"].IsDBNull) return;

                    // If designation is defined ask to overwrite it
                    if (!coverFeature.Attributes["DESIGNATION"].IsDBNull)
                    {
                        // No is the default here as well, so an existing designation is kept
                        // unless Yes is chosen.
                        if (MessageBox.Show(Resources.CoverDialogPluginDesignationAlreadyDefinedOverwriteQuestion,
                            Resources.genModulName, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button2) == DialogResult.No)
                            return;
                    }
                    // GetRelatedName already adds the D- prefix and cuts the value to 20
                    // characters, so nothing is shaped here.
                    string refName;

                    // Copy information from related Feature/Utility
                    if (GetRelatedName(out refName))
                    {
                        // Written only when the related feature has a designation; otherwise the
                        // cover keeps its value.
                        coverFeature.Attributes["DESIGNATION"].Value = refName;
                        coverFeatureClass.UpdateFeature(ref coverFeature);
                    }

                    // Runs on both paths, so the form always shows the stored state after the
                    // click.
                    Dialog.Refresh();
                }
                catch (RootJobIsReadOnlyException ex)
                {
                    // Read-only job errors show the exception's own message.
                    Application.MessageBox(ex.Message, Resources.genModulName, MessageBoxIcon.Error);
                }
                catch (JobIsReadOnlyException ex)
                {
                    Application.MessageBox(ex.Message, Resources.genModulName, MessageBoxIcon.Error);
                }
                catch (Exception)
                {
                    // Any other failure shows only the generic message.
                    Application.MessageBox(Resources.norlavan00003msg, Resources.genModulName, MessageBoxIcon.Error);
                    return;
                }
            }
            else
            {
                return;
            }
        }
        #endregion

        /// <summary>
        ///   Takes the contained Schachtdeckelhoehe
        /// </summary>
        /// <param name="refZ">Output of the found reference height</param>
        /// <returns>True if a reference heigh was found in an assigned utility</returns>
        private bool GetRelatedHeight(out double refZ)
        {
            // refZ is 0 on every false return, so callers must check the return value rather than
            // the number.
            refZ = 0;

            Document doc = Application.Documents.Active;
            if (doc == null)
            {
                // Unlike GetRelatedName this path also logs; because RecordChecking calls this
                // method, a missing active document shows this message during a record check as
                // well.
                logger.Error(Resources.norlavan00001msg);
                Application.MessageBox(Resources.norlavan00001msg, Resources.genModulName);
                return false;
            }
            // The cover is reloaded by the dialog FID, so an unsaved FID_FEATURE value in the form
            // is not used.
            FeatureClass coverFeatureClass = doc.Connection.FeatureClasses["WW_SI_CO_COVER"];
            Feature coverFeature = coverFeatureClass.GetFeature(Dialog.Record.Fid());
            if (coverFeature != null)
            {
                try
                {
                    // If link is not defined, do not show info
                    if (coverFeature.Attributes["FID_FEATURE"].IsDBNull) return false;

                    // Read information from related Feature/Utility
                    long fidParent = coverFeature.Attributes["FID_FEATURE"].ValueLong;
                    // The FID is looked up across all of the connection's feature classes, since
                    // the link does not say which class holds the target.
                    IEnumerable<Feature> feats =
                        Document.Connection.FeatureClasses.GetFeatures(new long[] { fidParent }, false);
                    // Zero or several matches give false, so only a link that resolves to exactly
                    // one feature yields a height.
                    if (feats.Count() != 1) return false;
                    Feature manholeFeature = feats.First();

                    if (!manholeFeature.Attributes["REF_Z"].IsDBNull)
                    {
                        // For a site created from the menu this is the cover Z copied at creation.
                        refZ = manholeFeature.Attributes["REF_Z"].ValueDouble;
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception)
                {
                    // A lookup failure is logged as a warning and shown to the user, and then the
                    // method returns false.
                    logger.Warn(Resources.norlavan00003msg);
                    Application.MessageBox(Resources.norlavan00003msg, Resources.genModulName, MessageBoxIcon.Error);
                    return false;
                }
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        ///   Takes the designation contained in feature
        /// </summary>
        /// <param name="name">Output of the designation</param>
        /// <returns>True if a designation was found in an assigned utility</returns>
        private bool GetRelatedName(out string name)
        {
            // name stays empty on every false return.
            name = "";

            Document doc = Application.Documents.Active;
            if (doc == null)
            {
                Application.MessageBox(Resources.norlavan00001msg, Resources.genModulName);
                return false;
            }
            FeatureClass coverFeatureClass = doc.Connection.FeatureClasses["WW_SI_CO_COVER"];
            Feature coverFeature = coverFeatureClass.GetFeature(Dialog.Record.Fid());
            if (coverFeature != null)
            {
                try
                {
                    // If link is not defined, do not show info
                    if (coverFeature.Attributes["FID_FEATURE"].IsDBNull) return false;

                    // Read information from related Feature/Utility
                    long fidParent = coverFeature.Attributes["FID_FEATURE"].ValueLong;
                    IEnumerable<Feature> feats =
                        Document.Connection.FeatureClasses.GetFeatures(new long[] { fidParent }, false);
                    if (feats.Count() != 1) return false;
                    Feature siteFeature = feats.First();

                    if (!siteFeature.Attributes["DESIGNATION"].IsDBNull)
                    {
                        // Prefix plus designation, cut to 20 characters: MH-0815 becomes
                        // D-MH-0815, while KS-1234567890-NORTH-A becomes D-KS-1234567890-NORT.
                        name = "D-" + siteFeature.Attributes["DESIGNATION"].ValueString;
                        if (name.Length > 20)
                        {
                            name = name.Substring(0, 20);
                        }
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception)
                {
                    // Failures are shown in a message box but, unlike GetRelatedHeight, not
                    // logged.
                    Application.MessageBox(Resources.norlavan00003msg, Resources.genModulName, MessageBoxIcon.Error);
                    return false;
                }
            }
            else
            {
                return false;
            }
        }


        #region Implementation

        /// <summary>
        /// Set only in the constructor; it decides whether the map-select buttons are enabled in
        /// read mode.
        /// </summary>
        private bool isMapConnect;

        /// <summary>
        /// Each control has three members: the name looked up in Dialog.Controls, the control
        /// reference, and a flag; the reference stays null while the flag is false.
        /// </summary>
        private const string btnMapSelectFeatureName = "$WWMAPSELECTFEATURE";
        private Button btnMapSelectFeature;
        private bool isExistBtnMapSelectFeature;

        private const string btnMapSelectFeatureAddName = "$WWMAPSELECTFEATUREADD";
        private Button btnMapSelectFeatureAdd;
        private bool isExistBtnMapSelectFeatureAdd;

        private const string btnShowFormFeatureName = "$WWSHOWFORMFEATURE";
        private Button btnShowFormFeature;
        private bool isExistBtnShowFormFeature;

        private const string btnShowFormFeatureAddName = "$WWSHOWFORMFEATUREADD";
        private Button btnShowFormFeatureAdd;
        private bool isExistBtnShowFormFeatureAdd;

        private const string btnCopyRefZfromFeatureName = "$APICOPYREFZFROMFEATURE";
        private Button btnCopyRefZfromFeature;
        private bool isExistsBtnCopyRefZfromFeature;

        private const string lblCopyRefZInfoFeatureName = "$APILABELINFOFEATURE";
        private Label lblCopyRefZInfoFeature;
        private bool isExistsLblCopyRefZInfoFeature;

        private const string btnCopyNameFromFeatureName = "$APICOPYNAMEFROMRELFEATURE";
        private Button btnCopyNameFromFeature;
        private bool isExistsBtnCopyNameFromFeature;
        #endregion
    }
}
