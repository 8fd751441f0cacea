/*
 * Runs the maintenance dialog's extra buttons and admin menu. On load it looks up six optional
 * buttons by name, gives each an icon and a click handler, and records which ones exist in flags
 * that every later handler checks before touching a button field. Mode changes use those flags to
 * enable the buttons only in Browse mode, and the map-pick buttons only in the map product. Record
 * checking fills a device-file tree view from the current feature's ILI2_OID. System users also
 * get an admin menu that creates damage geometries in bulk through MultiExecutionHelper.
 */
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.ImageResources.Tiff;
using BELDERIX.API.Core;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.MultiExecution;
using BELDERIX.IM.CH.Wastewater.Controllers;
using BELDERIX.IM.CH.Wastewater.Functions;
using BELDERIX.IM.CH.Wastewater.Logging;
using log4net;
using System;
using System.Linq;
using System.Reflection;
using PROP = BELDERIX.IM.CH.Wastewater.Properties;
using RES = BELDERIX.IM.CH.Wastewater.Properties.Resources;

namespace BELDERIX.IM.CH.Wastewater.DialogPlugIns
{
    /// <summary>
    /// PlugIn Dialogclass of DA_MAINTENANCE
    /// </summary>
    public class MaMaintenanceDialogPlugIn : DialogPlugIn
    {
        /// <summary>
        /// Assigned in DialogPlugIn_Load and not before, so the record-checking, click and bulk-run
        /// handlers all expect the dialog to have loaded first.
        /// </summary>
        private ILog logger;
        /// <summary>
        /// Set once in the constructor and read only by DialogPlugIn_ModeChanged.
        /// </summary>
        private bool isMapConnect = false;
        /// <summary>
        /// Each name constant is looked up in Dialog.Controls; the matching isExist flag records
        /// whether the control was found, and the button field is only assigned when it was.
        /// </summary>
        private const string btnMapSelectFeatureFromName = "$WWMAPSELECTFEATUREFROM";
        private Button btnMapSelectFeatureFrom;
        private bool isExistBtnMapSelectFeatureFrom;

        private const string btnShowFormFeatureFromName = "$WWSHOWFORMFEATUREFROM";
        private Button btnShowFormFeatureFrom;
        private bool isExistBtnShowFormFeatureFrom;

        private const string btnMapSelectFeatureToName = "$WWMAPSELECTFEATURETO";
        private Button btnMapSelectFeatureTo;
        private bool isExistBtnMapSelectFeatureTo;

        private const string btnShowFormFeatureToName = "$WWSHOWFORMFEATURETO";
        private Button btnShowFormFeatureTo;
        private bool isExistBtnShowFormFeatureTo;

        private const string btnMapSelectFeatureSecPointName = "$WWMAPSELECTFEATURESECP";
        private Button btnMapSelectFeatureSecPoint;
        private bool isExistBtnMapSelectFeatureSecPoint;

        private const string btnShowFormFeatureSecPointName = "$WWSHOWFORMFEATURESECP";
        private Button btnShowFormFeatureSecPoint;
        private bool isExistBtnShowFormFeatureSecPoint;
        #region RootMenus

        /// <summary>
        /// RootMenu Wastewater
        /// </summary>
        public MenuItem mnuAdminRoot = new MenuItem();

        /// <summary>
        /// SubRootMenu CreateDamageSectionGeoms
        /// </summary>
        public MenuItem mnuAdminCreateDamageSectionGeoms = new MenuItem();

        /// <summary>
        /// SubRootMenu CreateDamageManholeGeoms
        /// </summary>
        public MenuItem mnuAdminCreateDamageManholeGeoms = new MenuItem();
        #endregion

        public MaMaintenanceDialogPlugIn()
            : base()
        {
            //Zuordnen des Events EventHandler für das Laden des Dialoges
            this.Load += new EventHandler(DialogPlugIn_Load);
            //Zuordnung der DialogPlugIns auf die Menueintraege in der Dialogtoolbar 
            this.InitMenu += new MenuEventHandler(DialogPlugIn_InitMenu);
            //Zuordnen des Events eines Dialogchecks
            this.RecordChecking += new RecordCheckingEventHandler(DialogPlugIn_RecordChecking);
            this.ModeChanged += new EventHandler(DialogPlugIn_ModeChanging);

            // Map selection is only offered in the map product; ModeChanged reads this flag to
            // decide whether the map-select buttons may ever be enabled in Browse mode.
            if (ProductInfo.CurrentlyRunning == Product.MapInfo)
            {
                isMapConnect = true;
            }
        }


        #region LicenseAvailable


        /// <summary>
        /// Licence check for the plug-in, based on the product named in the plug-in's own assembly.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            // The executing plug-in's assembly supplies both the product name and the assembly
            // passed to licence activation.
            Assembly assembly = this.GetType().Assembly;
            // Reads the product name from the assembly's AssemblyProductAttribute.
            string productname = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;

            //Ermitteln der Lizenzvariante anhand des Registrierung
            string licenseTitle = BELDERIX.API.Core.Products.ProductManager.GetInstance().GetProductByName(productname)?.Title;
            // The licence manager's answer is returned unchanged, so the plug-in is available
            // exactly when activation succeeds.
            bool licenseavailable = LicenseManager.GetInstance().ActivateLicenseV4(assembly, licenseTitle, RES.genModulName, false, false);
            return licenseavailable;
        }
        #endregion

        #region Eventhandler

        /// <summary>
        /// EventHandler fuer das Laden des Dialoges 
        /// </summary>
        private void DialogPlugIn_Load(object sender, System.EventArgs e)
        {
            // The logger is typed to the runtime class of the plug-in, so its log entries carry
            // that class name.
            logger = LogManager.GetLogger(this.GetType());

            //BtnMapSelectFeatureFrom zuordnen und Bild laden
            if (!Dialog.Controls.Contains(btnMapSelectFeatureFromName))
            {
                // An absent button is not an error, because the same plug-in serves dialog layouts
                // with or without it; the false flag makes every later handler skip this button.
                isExistBtnMapSelectFeatureFrom = false;
            }
            else
            {
                // The flag is set before the button is assigned, and together they ensure later
                // code reads btnMapSelectFeatureFrom only when the control exists on this dialog.
                isExistBtnMapSelectFeatureFrom = true;
                btnMapSelectFeatureFrom = (Dialog.Controls.ApiItem(btnMapSelectFeatureFromName) as Button);
                // The three map-pick buttons get the arrow-head icon, while the three show-form
                // buttons further down get the IwhObjects icon.
                btnMapSelectFeatureFrom.Desktop.Image = TiffFactory.GetImage(TiffNames.MapTabButtonArrowHead, true);

                // Clicks are wired here, once per load, so a button that is missing from the
                // layout never gets a handler.
                btnMapSelectFeatureFrom.Click += new EventHandler(BtnMapSelectFeatureFrom_Click);
            }

            //BtnMapSelectFeatureTo zuordnen und Bild laden
            if (!Dialog.Controls.Contains(btnMapSelectFeatureToName))
            {
                isExistBtnMapSelectFeatureTo = false;
            }
            else
            {
                isExistBtnMapSelectFeatureTo = true;
                btnMapSelectFeatureTo = (Dialog.Controls.ApiItem(btnMapSelectFeatureToName) as Button);
                btnMapSelectFeatureTo.Desktop.Image = TiffFactory.GetImage(TiffNames.MapTabButtonArrowHead, true);

                btnMapSelectFeatureTo.Click += new EventHandler(BtnMapSelectFeatureTo_Click);
            }

            //BtnMapSelectFeatureSecPoint zuordnen und Bild laden
            if (!Dialog.Controls.Contains(btnMapSelectFeatureSecPointName))
            {
                isExistBtnMapSelectFeatureSecPoint = false;
            }
            else
            {
                isExistBtnMapSelectFeatureSecPoint = true;
                btnMapSelectFeatureSecPoint = (Dialog.Controls.ApiItem(btnMapSelectFeatureSecPointName) as Button);
                btnMapSelectFeatureSecPoint.Desktop.Image = TiffFactory.GetImage(TiffNames.MapTabButtonArrowHead, true);

                btnMapSelectFeatureSecPoint.Click += new EventHandler(btnMapSelectFeatureSecPoint_Click);
            }



            //BtnShowFormFeatureFrom zuordnen und Bild laden
            if (!Dialog.Controls.Contains(btnShowFormFeatureFromName))
            {
                isExistBtnShowFormFeatureFrom = false;
            }
            else
            {
                isExistBtnShowFormFeatureFrom = true;
                btnShowFormFeatureFrom = (Dialog.Controls.ApiItem(btnShowFormFeatureFromName) as Button);
                btnShowFormFeatureFrom.Desktop.Image = TiffFactory.GetImage(TiffNames.IwhObjects, true);

                btnShowFormFeatureFrom.Click += new EventHandler(btnShowFormFeatureFrom_Click);
            }

            //BtnShowFormFeatureTo zuordnen und Bild laden
            if (!Dialog.Controls.Contains(btnShowFormFeatureToName))
            {
                isExistBtnShowFormFeatureTo = false;
            }
            else
            {
                isExistBtnShowFormFeatureTo = true;
                btnShowFormFeatureTo = (Dialog.Controls.ApiItem(btnShowFormFeatureToName) as Button);
                btnShowFormFeatureTo.Desktop.Image = TiffFactory.GetImage(TiffNames.IwhObjects, true);

                btnShowFormFeatureTo.Click += new EventHandler(btnShowFormFeatureTo_Click);
            }

            //BtnShowFormFeatureSecPoint zuordnen und Bild laden
            if (!Dialog.Controls.Contains(btnShowFormFeatureSecPointName))
            {
                isExistBtnShowFormFeatureSecPoint = false;
            }
            else
            {
                isExistBtnShowFormFeatureSecPoint = true;
                btnShowFormFeatureSecPoint = (Dialog.Controls.ApiItem(btnShowFormFeatureSecPointName) as Button);
                btnShowFormFeatureSecPoint.Desktop.Image = TiffFactory.GetImage(TiffNames.IwhObjects, true);

                btnShowFormFeatureSecPoint.Click += new EventHandler(btnShowFormFeatureSecPoint_Click);
            }
        }

        /// <summary>
        /// Handler fuer Menueintraege in der Dialogtoolbar
        /// </summary>
        private void DialogPlugIn_InitMenu(object sender, Autodesk.Map.IM.Forms.Events.MenuEventArgs e)
        {
            // The admin menu and its handlers are only added for the Topobase system user; other
            // users never see or trigger the bulk geometry runs.
            if (Application.Connection.IsTopobaseSystemUser)
            {
                // The root item is attached to the dialog toolbar menu under a localized caption,
                // and the two sub-items hang below it.
                e.Menu.MenuItems.Add(this.mnuAdminRoot, RES.DlgMenuAdminFunctions);

                this.mnuAdminRoot.MenuItems.Add(this.mnuAdminCreateDamageSectionGeoms, RES.DlgDaSeMenuAdminCreateDamageSectionGeom);
                this.mnuAdminRoot.MenuItems.Add(this.mnuAdminCreateDamageManholeGeoms, RES.DlgDaMaMenuAdminCreateDamageManholeGeom);


                // Handlers are attached inside the same branch as the menu items, so they exist
                // only when the items were added.
                this.mnuAdminCreateDamageSectionGeoms.Click += MnuAdminCreateDamageSectionGeoms_Click;
                this.mnuAdminCreateDamageManholeGeoms.Click += MnuAdminCreateDamageManholeGeoms_Click;
            }
           
        }

        /// <summary>
        /// Bulk run over the dialog's records (singleExecute false sets ExecuteCurrentRecordOnly to
        /// false), passing Overwrite.Never through to the section point helper.
        /// </summary>
        private void MnuAdminCreateDamageSectionGeoms_Click(object sender, Autodesk.Map.IM.Forms.Events.MenuItemClickEventArgs e)
        {
            CreateDamageSectionGeom(sender, e, DamageGeometries.Overwrite.Never, false);
        }

        /// <summary>
        /// Same bulk settings as the section menu item, but routed to the manhole point helper.
        /// </summary>
        private void MnuAdminCreateDamageManholeGeoms_Click(object sender, Autodesk.Map.IM.Forms.Events.MenuItemClickEventArgs e)
        {
            CreateDamageManholeGeom(sender, e, DamageGeometries.Overwrite.Never, false);
        }


        /// <summary>
        /// EventHandler fuer Dialogcheck
        /// </summary>
        private void DialogPlugIn_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            //Im BrowseMode bzw. im EditMode// EditAdd ist das Feld für Record.Count = 0 !!!
            if (Dialog.Record.Available == true && Dialog.Mode != DialogMode.Add)
            {
                // Add mode is excluded above because a new record has no stored fid yet, so the
                // lookup below would have nothing to find.
                try
                {
                    long fid = Dialog.Record.Fid();

                    // The feature is read fresh from the feature class by fid rather than from the
                    // dialog fields, so the tree view reflects stored data.
                    Feature feature = Dialog.FeatureClass.GetFeature(fid);
                    // Without a stored ILI2_OID there is no key for the device files, so the tree
                    // view is left as it was.
                    if (feature != null && !feature.Attributes["ILI2_OID"].IsDBNull)
                    {
                        DeviceFileTreeviewHelper.InitializeTreeview(Dialog, feature.Attributes["ILI2_OID"].ValueString);
                    }
                }
                catch
                {
                    // Any exception from the lookup or the tree view is swallowed and logged with
                    // the table name, so a failure never blocks the record check itself.
                    logger.ErrorFormat(RES.norlavan00100msg, "WW_MA_MAINTENANCE");
                }
            }
        }

        /// <summary>
        /// Runs on every mode change and sets all six buttons' Enabled state from the new mode,
        /// checking each isExist flag so buttons missing from the layout are skipped.
        /// </summary>
        private void DialogPlugIn_ModeChanging(object sender, EventArgs e)
        {
            if (Dialog.Mode == DialogMode.Browse)
            {
                // In Browse mode, map-pick buttons depend on the product: enabled in the map
                // product, otherwise forced off.
                if (isMapConnect == true)
                {
                    if (isExistBtnMapSelectFeatureFrom)
                    {
                        btnMapSelectFeatureFrom.Enabled = true;
                    }
                    if (isExistBtnMapSelectFeatureTo)
                    {
                        btnMapSelectFeatureTo.Enabled = true;
                    }
                    if (isExistBtnMapSelectFeatureSecPoint)
                    {
                        btnMapSelectFeatureSecPoint.Enabled = true;
                    }
                }
                else
                {
                    // Outside the map product there is no map to pick from, so these stay disabled
                    // even while browsing.
                    if (isExistBtnMapSelectFeatureFrom)
                    {
                        btnMapSelectFeatureFrom.Enabled = false;
                    }
                    if (isExistBtnMapSelectFeatureTo)
                    {
                        btnMapSelectFeatureTo.Enabled = false;
                    }
                    if (isExistBtnMapSelectFeatureSecPoint)
                    {
                        btnMapSelectFeatureSecPoint.Enabled = false;
                    }
                }

                // Show-form buttons only navigate to a related form, so they are enabled in Browse
                // mode whatever the product.
                if (isExistBtnShowFormFeatureFrom)
                {
                    btnShowFormFeatureFrom.Enabled = true;
                }
                if (isExistBtnShowFormFeatureTo)
                {
                    btnShowFormFeatureTo.Enabled = true;
                }
                if (isExistBtnShowFormFeatureSecPoint)
                {
                    btnShowFormFeatureSecPoint.Enabled = true;
                }
            }
            else
            {
                // In any other mode, such as edit or add, all six buttons are disabled, so picking
                // and navigating only start from a saved record that is not being edited.
                if (isExistBtnMapSelectFeatureFrom)
                {
                    btnMapSelectFeatureFrom.Enabled = false;
                }
                if(isExistBtnMapSelectFeatureTo)
                { 
                    btnMapSelectFeatureTo.Enabled = false;
                }
                if (isExistBtnMapSelectFeatureSecPoint)
                {
                    btnMapSelectFeatureSecPoint.Enabled = false;
                }

                if (isExistBtnShowFormFeatureFrom)
                {
                    btnShowFormFeatureFrom.Enabled = false;
                }
                if (isExistBtnShowFormFeatureTo)
                {
                    btnShowFormFeatureTo.Enabled = false;
                }
                if (isExistBtnShowFormFeatureSecPoint)
                {
                    btnShowFormFeatureSecPoint.Enabled = false;
                }
            }
        }

        #region Button Click
        /// <summary>
        /// Builds a map-selection helper for the current feature and names FID_FROM_POINT as the
        /// attribute that receives the picked site point; the refresh afterwards shows any value
        /// written, and Activate brings the dialog back in front of the map.
        /// </summary>
        private void BtnMapSelectFeatureFrom_Click(object sender, System.EventArgs e)
        {
            //Map above forms
            FormularMapSelectInteractions map = new FormularMapSelectInteractions(Application, logger, Dialog.FeatureClass, Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()));
            //Übergabe Attribut With geoMapSelectionForm öffnen
            map.MapChooseWastewaterSitePointsWithFitting("FID_FROM_POINT");

            //Navigate back to the Dialog
            Dialog.Refresh();
            // Without this the map would stay in the foreground after the pick.
            Dialog.Activate();

         }

        /// <summary>
        /// Same flow as the from-point pick, but the picked point is stored in FID_TO_POINT.
        /// </summary>
        private void BtnMapSelectFeatureTo_Click(object sender, System.EventArgs e)
        {
            //Map above forms
            FormularMapSelectInteractions map = new FormularMapSelectInteractions(Application, logger, Dialog.FeatureClass, Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()));
            //Übergabe Attribut With geoMapSelectionForm öffnen
            map.MapChooseWastewaterSitePointsWithFitting("FID_TO_POINT");

            //Navigate back to the Dialog
            Dialog.Refresh();
            Dialog.Activate();
        }

        /// <summary>
        /// Uses MapChooseOnlySectionPoint instead of the fitting-aware choice and writes to
        /// FID_SECTION_P.
        /// </summary>
        private void btnMapSelectFeatureSecPoint_Click(object sender, System.EventArgs e)
        {
            //Map above forms
            FormularMapSelectInteractions map = new FormularMapSelectInteractions(Application, logger, Dialog.FeatureClass, Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()));
            //Übergabe Attribut With geoMapSelectionForm öffnen
            map.MapChooseOnlySectionPoint("FID_SECTION_P");

            //Navigate back to the Dialog
            Dialog.Refresh();
            Dialog.Activate();
        }

        /// <summary>
        /// Each show-form button differs only in the attribute name passed on, here FID_FROM_POINT.
        /// </summary>
        private void btnShowFormFeatureFrom_Click(object sender, System.EventArgs e)
        {
            ShowForm(sender, e, "FID_FROM_POINT");
        }

        private void btnShowFormFeatureTo_Click(object sender, System.EventArgs e)
        {
            ShowForm(sender, e, "FID_TO_POINT");
        }

        private void btnShowFormFeatureSecPoint_Click(object sender, System.EventArgs e)
        {
            ShowForm(sender, e, "FID_SECTION_P");
        }

        /// <summary>
        /// Opens the form of the feature referenced by attrName on the current record;
        /// FormularShowFormInteractions resolves the target from the feature class name and the
        /// current fid.
        /// </summary>
        private void ShowForm(object sender, System.EventArgs e, string attrName)
        {
            // when there are no records in the dialog, do nothing
            if (Dialog.Record.Count == 0)
            {
                // With an empty dialog there is no fid to read, so the call ends before touching
                // the record.
                return;
            }

            // A new helper is created per click, with the shared application and logger, so no
            // state is carried between clicks.
            FormularShowFormInteractions showForm = new FormularShowFormInteractions(Application, logger);
            //Übergabe lokale Variablen um das Attribut fid_point_from und den Featureclassnamen zu ermitteln
            showForm.OpenForm(Dialog.FeatureClass.Name, Dialog.Record.Fid(), attrName);
        }
        #endregion

        #region CreateDamageSectionGeom

        /// <summary>
        /// One helper is created per run and captured by the lambda, which MultiExecutionHelper
        /// calls once for each feature it processes.
        /// </summary>
        private void CreateDamageSectionGeom(object sender, System.EventArgs e, DamageGeometries.Overwrite overwrite,
            bool singleExecute)
        {
            DamageSectionPointHelper damageSectionPointHelper =
                new DamageSectionPointHelper(new LogWrapper(logger), Dialog.Connection);

            MultiExecutionSettings settings = new MultiExecutionSettings(Dialog, logger,
                RES.DlgDaSeCreateDamageSectionPointDialogTitle, RES.DlgDaSeCreateDamageSectionPoint,
                "WW_MA_MAINTENANCE", RES.genModulName,
                (feature, multiExecutionHandler, multiExecutionSettings) =>
                {
                    // The try sits inside the lambda so one failing feature does not stop the run
                    // over the remaining features.
                    try
                    {
                        damageSectionPointHelper.CreateDamageSectionPointByMaintenance(feature, multiExecutionHandler, overwrite);
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex.Message);
                        // The error message names the feature by FID, so the report shows which
                        // records got no geometry.
                        multiExecutionHandler.AddError(string.Format(RES.DamagePointCouldNotCreateGeometry, feature.FID));
                    }
                    // A result is returned even after an error, with the same feature as both
                    // arguments.
                    return new MultiExecutionResult(feature, feature);
                })
            {
                // True limits the run to the current record; the menu handlers pass false.
                ExecuteCurrentRecordOnly = singleExecute,
                ShowMessage = true
            };

            // Execute drives the per-feature calls, and ShowMessage set to true lets it report the
            // outcome to the user.
            MultiExecutionHelper.Execute(settings);
        }

        /// <summary>
        /// Same structure as CreateDamageSectionGeom, with the manhole point helper and the manhole
        /// dialog title and caption.
        /// </summary>
        private void CreateDamageManholeGeom(object sender, System.EventArgs e, DamageGeometries.Overwrite overwrite,
            bool singleExecute)
        {
            DamageManholePointHelper damageManholePointHelper =
                new DamageManholePointHelper(new LogWrapper(logger), Dialog.Connection);

            MultiExecutionSettings settings = new MultiExecutionSettings(Dialog, logger,
                RES.DlgDaMaCreateDamageManholePointDialogTitle, RES.DlgDaMaCreateDamageManholePoint,
                "WW_MA_MAINTENANCE", RES.genModulName,
                (feature, multiExecutionHandler, multiExecutionSettings) =>
                {
                    try
                    {
                        // The overwrite mode chosen by the caller is passed through unchanged for
                        // each feature.
                        damageManholePointHelper.CreateDamageManholePointByMaintenance(feature, multiExecutionHandler, overwrite);
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex.Message);
                        multiExecutionHandler.AddError(string.Format(RES.DamagePointCouldNotCreateGeometry, feature.FID));
                    }
                    return new MultiExecutionResult(feature, feature);
                })
            {
                ExecuteCurrentRecordOnly = singleExecute,
                ShowMessage = true
            };

            MultiExecutionHelper.Execute(settings);
        }

        /// <summary>
        /// Builds the same settings and per-feature call as CreateDamageSectionGeom, using the
        /// section point helper and its titles.
        /// </summary>
        private void CreateMaConnection(object sender, System.EventArgs e, DamageGeometries.Overwrite overwrite,
            bool singleExecute)
        {
            DamageSectionPointHelper damageSectionPointHelper =
                new DamageSectionPointHelper(new LogWrapper(logger), Dialog.Connection);

            MultiExecutionSettings settings = new MultiExecutionSettings(Dialog, logger,
                RES.DlgDaSeCreateDamageSectionPointDialogTitle, RES.DlgDaSeCreateDamageSectionPoint,
                "WW_MA_MAINTENANCE", RES.genModulName,
                (feature, multiExecutionHandler, multiExecutionSettings) =>
                {
                    try
                    {
                        damageSectionPointHelper.CreateDamageSectionPointByMaintenance(feature, multiExecutionHandler, overwrite);
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex.Message);
                        multiExecutionHandler.AddError(string.Format(RES.DamagePointCouldNotCreateGeometry, feature.FID));
                    }
                    return new MultiExecutionResult(feature, feature);
                })
            {
                ExecuteCurrentRecordOnly = singleExecute,
                ShowMessage = true
            };

            MultiExecutionHelper.Execute(settings);
        }
        #endregion


        #endregion
    }
}
