/*
 * Adds behaviour to the fitting data-entry form. It hosts a site selection control and a
 * coordinates extension, refreshing both on load, mode change and record checking, and adds a
 * spread menu with WP and UP entries. Each entry calls spreadPoint, which reads the settings
 * through SpreadFunctions and picks the generalization class for the plan type. For each allowed
 * fitting that has one point geometry, it finds the utility points within the snap radius. It then
 * makes sure each point has one generalization record keyed by its parent feature, and moves that
 * record by the spread distance. Records that cannot be handled are reported together at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.DataControls;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Forms.Report;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;

using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Utilities;
using BELDERIX.IM.API;
using BELDERIX.API.Core;
using BELDERIX.IM.API.CoordHelper;

namespace BELDERIX.IM.CH.Gas.DialogPlugIns
{
    public class ArmatureDialogPlugIn : Autodesk.Map.IM.Forms.DialogPlugIn
    {
        internal const string UtilityName = "GAS";

        /// <summary>
        /// True when the host product is Map; set in the constructor and set again in OnInitMenu.
        /// </summary>
        private bool isMapConnect = false;

        private CH.Gas.Controls.SiteSelectControl siteSelect;

        private BELDERIX.IM.API.Forms.DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;

        /// <summary>
        /// mnuGASpread is the parent entry; WP, a separator and UP are added below it in
        /// OnInitMenu.
        /// </summary>
        public Autodesk.Map.IM.Forms.MenuItem mnuGASpread = new Autodesk.Map.IM.Forms.MenuItem();
        public Autodesk.Map.IM.Forms.MenuItem mnuGASpreadWP = new Autodesk.Map.IM.Forms.MenuItem();
        public Autodesk.Map.IM.Forms.MenuItem mnuSeperator = new Autodesk.Map.IM.Forms.MenuItem();
        public Autodesk.Map.IM.Forms.MenuItem mnuGASpreadUP = new Autodesk.Map.IM.Forms.MenuItem();

        public ArmatureDialogPlugIn()
        {
            // The product check runs once, at construction, and only feeds isMapConnect.
            if (Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning == Autodesk.Map.IM.Config.Product.Map)
            {
                isMapConnect = true;
            }
            
            // Both helpers receive this plug-in; they are set up in Load and get their labels
            // reloaded in RecordChecking, and siteSelect also follows mode changes.
            siteSelect = new Controls.SiteSelectControl(this);

            //Allow filling of label before execution of the dialog.
            RecordChecking += new Autodesk.Map.IM.Forms.Events.RecordCheckingEventHandler(ArmatureDialogPlugIn_RecordChecking);
            Load += new EventHandler(ArmatureDialogPlugin_Load);
            ModeChanged += new EventHandler(ArmatureDialogPlugin_ModeChanging);

            dialogPlugInCoordinatesExtension = new BELDERIX.IM.API.Forms.DialogPlugInCoordinatesExtension(this, "GA_POINT", "FID_ATTR", "FID");
        }

        /// <summary>
        /// Check license
        /// </summary>
        /// <returns></returns>
        public sealed override bool LicenseAvailable()
        {
            // The product name from the assembly's product attribute is looked up in
            // ProductManager, and its Title (null when no product matches) goes to
            // ActivateLicenseV4 with the module name; that call's result is the answer.
            var myAssembly = this.GetType().Assembly;
            var productName = (((AssemblyProductAttribute)myAssembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false).FirstOrDefault()).Product);
            var dbProduct = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(myAssembly, dbProduct, CH.Gas.Properties.Resources.genModulName, false, false);
        }

        /// <summary>
        /// Occurs when the plugin for the data entry form is loaded.
        /// Use the event to set initial states for the plugin.
        /// </summary>
        private void ArmatureDialogPlugin_Load(object sender, EventArgs e)
        {
            siteSelect.InitControls();
            dialogPlugInCoordinatesExtension.InitControls();
        }

        private void ArmatureDialogPlugin_ModeChanging(object sender, EventArgs e)
        {
            siteSelect.ModeChange();
        }

        private void ArmatureDialogPlugIn_RecordChecking(object sender, Autodesk.Map.IM.Forms.Events.RecordCheckingEventArgs e)
        {
            siteSelect.ReloadLabel();
            dialogPlugInCoordinatesExtension.ReloadLabel();
        }

        /// <summary>
        ///     Occurs when the menu bar is being initialized.
        ///     Use the event to add menu items to the menu bar.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">The event data, including the menu bar.</param>
        public override void OnInitMenu(object sender, Autodesk.Map.IM.Forms.Events.MenuEventArgs e)
        {
            base.OnInitMenu(sender, e);

            // isMapConnect is set to true just before the test, so the spread menu is added in
            // every product, not only in Map.
            isMapConnect = true;
            if (isMapConnect)
            {
                // Builds a two-level menu: the spread entry holds WP, a separator and UP, and only
                // WP and UP get click handlers.
                e.Menu.MenuItems.Add(mnuGASpread, BELDERIX.IM.CH.Gas.Properties.Resources.DialogPlugin_AR_mnuSpread);
                mnuGASpread.MenuItems.Add(mnuGASpreadWP, BELDERIX.IM.CH.Gas.Properties.Resources.DialogPlugin_AR_mnuSpreadWP);
                mnuGASpread.MenuItems.Add(mnuSeperator, "-");
                mnuGASpread.MenuItems.Add(mnuGASpreadUP, BELDERIX.IM.CH.Gas.Properties.Resources.DialogPlugin_AR_mnuSpreadUP);

                mnuGASpreadWP.Click += new Autodesk.Map.IM.Forms.Events.MenuItemClickEventHandler(mnuWASpreadWP_Click);
                mnuGASpreadUP.Click += new Autodesk.Map.IM.Forms.Events.MenuItemClickEventHandler(mnuWASpreadUP_Click);
            }
        }

        /// <summary>
        /// Without an active document, a message is shown and spreadPoint is not called; the UP
        /// handler below has the same shape and differs only in the plan type.
        /// </summary>
        private void mnuWASpreadWP_Click(object sender, Autodesk.Map.IM.Forms.Events.MenuItemClickEventArgs e)
        {
            if (Application.Documents.Active == null)
            {
                Application.MessageBox(BELDERIX.IM.CH.Gas.Properties.Resources.GenOpenFeatureFirstMessage, BELDERIX.IM.CH.Gas.Properties.Resources.ArmatureDialogPluginOpenFeatureFirstTitle);
                return;
            }

            spreadPoint(GENplanType.WP);
        }

        private void mnuWASpreadUP_Click(object sender, Autodesk.Map.IM.Forms.Events.MenuItemClickEventArgs e)
        {
            if (Application.Documents.Active == null)
            {
                Application.MessageBox(BELDERIX.IM.CH.Gas.Properties.Resources.GenOpenFeatureFirstMessage, BELDERIX.IM.CH.Gas.Properties.Resources.ArmatureDialogPluginOpenFeatureFirstTitle);
                return;
            }

            spreadPoint(GENplanType.UP);
        }

        /// <summary>
        /// Returns true only when f is a utility feature whose class factory yields exactly one
        /// utility feature with non-null geometry; in every other case uFeat is null and the result
        /// is false. Example: a fitting mapped to two utility features returns false.
        /// </summary>
        private bool GetUtilityFeaturePoint(Feature f, out UtilityFeature uFeat)
        {
            uFeat = null;
            if (f.FeatureClass.Type != FeatureClassType.UtilityFeature) return false;
            var ufc = UtilityFeatureClassFactory.GetInstance(f);
            if (ufc == null) return false;
            var utilFeatures = ufc.GetUtilityFeatures(f);
            if (utilFeatures.Count() == 1)
            {
                uFeat = utilFeatures[0];
                if (uFeat.GeomFeature.Geometry == null)
                {
                    uFeat = null;
                    return false;
                }
                return true;
            }
            return false;
        }

        private void spreadPoint(GENplanType planType)
        {
            // Settings are read once per run; checkSettingsOK fails when spread distance or snap
            // radius is zero, which includes settings that could not be read, and then nothing is
            // changed.
            var functions = new BELDERIX.IM.CH.Gas.Functions.SpreadFunctions(this.Document);

            if (functions.checkSettingsOK() == false)
            {
                System.Windows.Forms.MessageBox.Show(BELDERIX.IM.CH.Gas.Properties.Resources.spreadSettingsNOK, BELDERIX.IM.CH.Gas.Properties.Resources.genModulName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            FeatureClass fcGenObjekt;

            // The plan type decides where generalized points go: UP to GA_GEN_UP_P and WP to
            // GA_GEN_WP_P; any other value leaves null, and the method returns without a message.
            if (planType.Equals(GENplanType.UP))
            {
                fcGenObjekt = this.Document.Connection.FeatureClasses["GA_GEN_UP_P"];
            }
            else if (planType.Equals(GENplanType.WP))
            {
                fcGenObjekt = this.Document.Connection.FeatureClasses["GA_GEN_WP_P"];
            }
            else
            {
                fcGenObjekt = null;
            }

            if (fcGenObjekt == null)
                return;


            // An exception outside the per-record block ends the run with a general failure
            // message; finally always refreshes and reactivates the dialog, also after the early
            // returns below.
            try
            {
                if (this.Dialog.Record.Count < 1)
                {
                    return;
                }

                long[] searchIDs;

                // Short-circuit: the question is asked only when the dialog holds more than one
                // record. Yes spreads every record, and No, the default button, spreads just the
                // current one. Example: 4 filtered records and No give searchIDs of length 1.
                if (this.Dialog.Record.Count > 1 && MessageBox.Show(BELDERIX.IM.CH.Gas.Properties.Resources.ArmatureDialogPluginFilterSpreadFilteredRecords, BELDERIX.IM.CH.Gas.Properties.Resources.genModulName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    searchIDs = this.Dialog.Record.Fids;
                }
                else
                {
                    searchIDs = new[] { this.Dialog.Record.Fid() };
                }

                FeatureClass fc = this.Document.Connection.FeatureClasses["GA_PO_AR_ARMATURE"];

                List<string> strFailList = new List<string>();

                foreach (Int64 fid in searchIDs)
                {
                    // FIDs that are not found, or whose ID_TYPE is not allowed, go into
                    // strFailList and the loop goes on; these are the only entries the final
                    // summary counts.
                    Feature f = fc.GetFeature(fid) as Feature;

                    if (f == null)
                    {
                        strFailList.Add(string.Format(BELDERIX.IM.CH.Gas.Properties.Resources.ArmatureDialogPluginErrorNoRecord, fid));
                        continue;
                    }

                    if (functions.checkAllowedArmature((int)f.Attributes["ID_TYPE"].ValueInt) == false)
                    {
                        strFailList.Add(string.Format(BELDERIX.IM.CH.Gas.Properties.Resources.ArmatureDialogPlugInWrongFIDError, fid));
                        continue;
                    }

                    // Errors in this block are shown right away and the loop moves to the next
                    // FID; they are not added to strFailList.
                    try
                    {
                        FeatureClass fcValve = this.Document.Connection.FeatureClasses["GA_PO_VA_VALVE"];
                        FeatureClass fcPoint = this.Document.Connection.FeatureClasses["GA_POINT"];
                        long fcClassID = fcValve.ID;
                        long fcClassID2 = fcPoint.ID;

                        UtilityFeature testUF;
                        // A fitting with no single point geometry is skipped, and the run goes on
                        // with the remaining ones.
                        if (GetUtilityFeaturePoint(f, out testUF) == false)
                            continue;

                        // Get Source Coordinates
                        var pt = testUF.GeomFeature.Geometry as Point;
                        // The source pair is the fitting's position; each snapped point below
                        // becomes the target pair from which its new position is computed.
                        var source = new CoordinatePair(1, pt.X, pt.Y);

                        FeatureList snapFeatures;
                        // Likewise, a fitting with no points within SnapRadius is skipped.
                        if (GetSnapRadiusPoints(pt, testUF.GeomFeature, functions.SnapRadius, out snapFeatures) == false)
                            continue;

                        foreach (Feature uf in snapFeatures)
                        {
                            // GEN_PO and WP_Feat must be moved

                            long gpFcID = uf.FeatureClass.ID;
                            Int64 gpFid = uf.FID;
                            // First() takes the first parent only; a point without parents throws,
                            // and the generic catch below reports a failed operation.
                            long wpFcID = uf.ParentFeatures.TIDs.First();
                            Int64 wpFid = uf.ParentFeatures.FIDs.First();
                            var tpt = uf.Geometry as Point;
                            var target = new CoordinatePair(2, tpt.X, tpt.Y);

                            var calculator = new CoordinatePairCalculator(source, target);
                            long foundFid = -1;
                            // SearchGenObject succeeds only on exactly one match. Otherwise a row
                            // is inserted with the parent as attribute key (FID_ATTR,
                            // F_CLASS_ID_ATTR) and the snapped point as geometry key (FID_GEOM,
                            // F_CLASS_ID_GEOM). The search is then repeated to get the new
                            // record's FID.
                            if (SearchGenObject(wpFid, wpFcID, fcGenObjekt, out foundFid) == false)
                            {
                                Command ed = new Command(string.Format("INSERT INTO {0} (FID_ATTR, F_CLASS_ID_ATTR, FID_GEOM, F_CLASS_ID_GEOM) values ({1}, {2}, {3}, {4})",
                                                                fcGenObjekt.Name.ToString(),
                                                                wpFid.ToString(),
                                                                wpFcID.ToString(),
                                                                gpFid.ToString(),
                                                                gpFcID.ToString()),
                                                                this.Document.Connection);
                                ed.ExecuteNonQuery();
                                SearchGenObject(wpFid, wpFcID, fcGenObjekt, out foundFid);

                            }

                            var newGen = fcGenObjekt.GetFeature(foundFid);
                            // This leaves the whole method, not just this point: the remaining
                            // points and records are skipped and no summary is shown, though
                            // finally still refreshes the dialog.
                            if (newGen == null)
                                return;
                            // Spreading
                            var newGP = calculator.CalculateNewPosition(target, functions.SpreadDistance);

                            newGen.Geometry = new Point(newGP.CoordX, newGP.CoordY);
                            // The snapped point's orientation is copied onto the generalized
                            // record, and UpdateFeature then writes the geometry and the attribute
                            // together.
                            newGen.Attributes["ORIENTATION"].Value = uf.Attributes["ORIENTATION"].Value;

                            fcGenObjekt.UpdateFeature(ref newGen);
                        }

                    }
                    catch (Autodesk.Map.IM.Exception.DbException.RootJobIsReadOnlyException roEx)
                    {
                        this.Application.MessageBox(string.Format(BELDERIX.IM.CH.Gas.Properties.Resources.ArmatureDialogPlugInError, roEx.Message.ToString()), BELDERIX.IM.CH.Gas.Properties.Resources.genModulName, MessageBoxIcon.Error);
                    }
                    catch (Autodesk.Map.IM.Exception.DbException.JobIsReadOnlyException jEx)
                    {
                        this.Application.MessageBox(string.Format(BELDERIX.IM.CH.Gas.Properties.Resources.ArmatureDialogPlugInError, jEx.Message.ToString()), BELDERIX.IM.CH.Gas.Properties.Resources.genModulName, MessageBoxIcon.Error);
                    }
                    catch
                    {
                        this.Application.MessageBox(BELDERIX.IM.CH.Gas.Properties.Resources.GenOperationFailed, BELDERIX.IM.CH.Gas.Properties.Resources.genModulName, MessageBoxIcon.Error);
                    }
                }

                // The summary depends on the failure count: 0 is success, 1 shows that single
                // message, 2 to 5 list each entry under a warning header, and above 5 only the
                // count is shown. Example: 3 failures give the header plus three lines.
                if (strFailList.Count() == 0)
                {
                    this.Application.MessageBox(BELDERIX.IM.CH.Gas.Properties.Resources.GenFunctionSuccess, BELDERIX.IM.CH.Gas.Properties.Resources.genModulName, MessageBoxIcon.Information);
                }
                else if (strFailList.Count() == 1)
                {
                    this.Application.MessageBox(string.Format(BELDERIX.IM.CH.Gas.Properties.Resources.GenFunctionWithError, strFailList.First()), BELDERIX.IM.CH.Gas.Properties.Resources.genModulName, MessageBoxIcon.Error);
                }
                else if (strFailList.Count() <= 5)
                {
                    string wrongList = BELDERIX.IM.CH.Gas.Properties.Resources.GenFunctionWithWarnings;
                    foreach (var item in strFailList)
                    {
                        wrongList += "\n" + item;
                    }
                    this.Application.MessageBox(wrongList, BELDERIX.IM.CH.Gas.Properties.Resources.genModulName, MessageBoxIcon.Error);
                }
                else
                {
                    this.Application.MessageBox(string.Format(BELDERIX.IM.CH.Gas.Properties.Resources.GenFunctionCompletedWithProblems, strFailList.Count().ToString()), BELDERIX.IM.CH.Gas.Properties.Resources.genModulName, MessageBoxIcon.Error);
                }
            }
            catch
            {
                this.Application.MessageBox(BELDERIX.IM.CH.Gas.Properties.Resources.GenOperationFailed, BELDERIX.IM.CH.Gas.Properties.Resources.genModulName, MessageBoxIcon.Error);
            }
            finally
            {
                this.Dialog.Refresh();
                this.Dialog.Activate();
            }
        }

        /// <summary>
        /// Looks up the generalization record by its attribute key. Returns true with newFID set
        /// only when exactly one record matches; none or several give false with newFID 0. Example:
        /// FID_ATTR = 42 and F_CLASS_ID_ATTR = 7 with one hit returns that record's FID.
        /// </summary>
        private bool SearchGenObject(long fAttrFID, long fAttrClassID, FeatureClass fcGen, out Int64 newFID)
        {
            newFID = 0;

            string sql = "FID_ATTR = " + fAttrFID.ToString() + " and F_CLASS_ID_ATTR = " + fAttrClassID.ToString();

            var features = fcGen.GetFeatures(sql);

            if (features.Count == 0)
            {
                // Not found
                return false;
            }
            else if (features.Count == 1)
            {
                // Found 1 Object
                newFID = features.First().FID;
                return true;
            }
            else
            {
                // Found multiply Objects
                return false;
            }
        }

        /// <summary>
        /// Gets the point features of the GAS utility within snapRadius of point, then drops
        /// featureToRemove, the fitting's own geometry. Returns false when the utility is missing
        /// or nothing lies within the radius. A hit list holding only the fitting still returns
        /// true, leaving an empty list that the caller's loop skips.
        /// </summary>
        private bool GetSnapRadiusPoints(Point point, Feature featureToRemove, double snapRadius, out FeatureList list)
        {
            list = null;
            var utility = Document.Connection.Utilities[UtilityName];
            if (utility == null)
                return false;
            list = utility.PointFeatureClass.GetFeatures(true, point, snapRadius);
            if (list.Count == 0)
            {
                return false;
            }
            list.Remove(featureToRemove);
            return true;
        }
    }
}
