/*
 * Workflow plug-in whose public methods appear as explorer entries under an acquisition, analysis
 * or report parent node. Each entry first checks the licence and, for the ones that digitize, that
 * the map is connected, then either digitizes directly or opens a wizard container whose Closed
 * handler does the work when the dialog result is OK. Digitizing runs in loops that repeat until
 * the user cancels; each new feature is registered for later display and handed to an optional
 * callback. The site and manhole entries use that callback to add linked detail geometries or
 * cover records.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using static Autodesk.Map.IM.Data.Workflow;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Report;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Utilities;
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Workflows.Forms;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Functions;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.Workflows;
using BELDERIX.IM.CH.Wastewater.Functions;
using BELDERIX.IM.CH.Wastewater.Workflows;
using BELDERIX.IM.CH.Wastewater.Workflows.Forms;

namespace BELDERIX.IM.CH.Wastewater
{
    /// <summary>
    /// The wastewater workflows of the explorer: acquisition (sections, network points, sites,
    /// manholes with their parts, generalizations), analysis (points on a section that do not split
    /// it) and reports.
    /// </summary>
    public class GBWastewaterWorkflows : WorkflowPlugIn
    {
        /// <summary>
        /// Parent node names under which the entries are grouped through each attribute's
        /// ParentWorkflowName.
        /// </summary>
        internal const string WorkflowNameParentNodeAC = "MIMERA_ACQUISITION";
        internal const string WorkflowNameParentNodeAN = "MIMERA_ANALYSIS";
        internal const string WorkflowNameParentNodeRP = "MIMERA_REPORT";

        /// <summary>The structures a network point workflow digitizes.</summary>
        private static readonly string[] NetworkPointClasses = { LayerConstants.WwPoMaManhole, LayerConstants.WwPoScSpecConstr, LayerConstants.WwPoSiSeepageInst, LayerConstants.WwPoSwSewageWorks, LayerConstants.WwPoDiDischarge };

        [WorkflowMethodDescription("wwCreateNetworkSection", "wfCreateNetworkSection", "WorkflowNORLAVANGeneral_16.png", 1, ParentWorkflowName = WorkflowNameParentNodeAC, IsSystem = true, Target = ExecutionTarget.Client)]
        public void wfCreateNetworkSection()
        {
            // The start condition is evaluated only when a licence is available; passing true
            // requires a connected map, since this entry digitizes.
            if (!LicenseAvailable() || !CheckWorkflowStartConditions(Document, true)) return;
            // No callback is passed, so each section is only registered for later display.
            DigitizeUtilityObjects(LayerConstants.WwPiSection, null);
        }

        [WorkflowMethodDescription("wwCreateNetworkPoints", "wfCreateNetworkPoints", "WorkflowNORLAVANGeneral_16.png", 2, ParentWorkflowName = WorkflowNameParentNodeAC, IsSystem = true, Target = ExecutionTarget.Client)]
        public void wfCreateNetworkPoints()
        {
            if (!LicenseAvailable() || !CheckWorkflowStartConditions(Document, true)) return;
            CreateNetworkPoints();
        }

        /// <summary>The choice of the structure and, when confirmed, its digitizing (past the licence check).</summary>
        internal void CreateNetworkPoints()
        {
            IWorkflowContainer wizard = WorkflowContainerFactory.Create(WorkflowSupport, ContainerButtons.None, Properties.Resources.genModulName, false);
            ComboBoxData classData = new ComboBoxData(WorkflowSupport, "pointClass", Properties.Resources.wfCreateNetworkPoints, Properties.Resources.genSettingsThema, "wfCreateNetworkPoints");
            // Offers only the structure classes present in the connection, shown by caption and
            // tagged with the class name that the Closed handler reads back.
            classData.AvailableItems = NetworkPointClasses.Where(name => Document.Connection.FeatureClasses[name] != null)
                .Select(name => new ComboBoxData.DataItem(Document.Connection.FeatureClasses[name].Caption, name)).ToArray();
            wizard.AddUserControl(WorkflowUserControlFactory.Create(classData));
            wizard.Closed += (sender, e) =>
            {
                var container = (IWorkflowContainer)sender;
                // The tag holds the class name set above; a missing control, no selection or a
                // non-string tag all give null and end the workflow like a cancel.
                var chosen = (container.DataList["pointClass"] as ComboBoxData)?.SelectedItem?.Tag as string;
                if (container.DialogResult != DialogResult.OK || chosen == null)
                {
                    WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
                    return;
                }
                // Zero comes back both when the user cancels before the first point and when the
                // class has no utility wrapper, so the no-point message follows either case.
                if (DigitizeUtilityObjects(chosen, null) == 0)
                {
                    WorkflowSupport.WorkflowExplorerFlyIn.ShowMessage(Properties.Resources.wfCreateNetworPointsMsgFinishedNoPointFeature);
                }
            };
            WorkflowSupport.WorkflowExplorerFlyIn.ShowWorkflowContainer(wizard);
        }

        [WorkflowMethodDescription("wwCreateSite", "wfCreateSite", "WorkflowNORLAVANGeneral_16.png", 3, ParentWorkflowName = WorkflowNameParentNodeAC, IsSystem = true, Target = ExecutionTarget.Client)]
        public void wfCreateSite()
        {
            if (!LicenseAvailable() || !CheckWorkflowStartConditions(Document, true)) return;
            // Plain site digitizing, with no linked detail geometry.
            DigitizeSites(null);
        }

        /// <summary>Digitizes sites; after each, the ticked detail geometries (area, line) linked to it by FID_PARENT.</summary>
        [WorkflowMethodDescription("wwCreateSiteExtended", "wfCreateSiteExtended", "WorkflowNORLAVANGeneral_16.png", 4, ParentWorkflowName = WorkflowNameParentNodeAC, IsSystem = true, Target = ExecutionTarget.Client)]
        public void wfCreateSiteExtended()
        {
            if (!LicenseAvailable() || !CheckWorkflowStartConditions(Document, true)) return;
            IWorkflowContainer wizard = WorkflowContainerFactory.Create(WorkflowSupport, ContainerButtons.None, Properties.Resources.genModulName, false);
            wizard.AddUserControl(WorkflowUserControlFactory.Create(new wfSiteAdditionalGeomForm(WorkflowSupport, "additionalGeomData", Properties.Resources.wfCreateSiteExtended, Properties.Resources.genSettingsThema, "wfSiteAdditionalGeomForm")));
            wizard.Closed += (sender, e) =>
            {
                var container = (IWorkflowContainer)sender;
                if (container.DialogResult != DialogResult.OK)
                {
                    WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
                    return;
                }
                // The form control is read back under the key it was created with; its check boxes
                // decide, for every site, which details to digitize.
                var additionalGeom = (wfSiteAdditionalGeomForm)container.DataList["additionalGeomData"];
                DigitizeSites(site =>
                {
                    // Each ticked detail is digitized right after its site, the area before the
                    // line, with the site's FID written as parent.
                    if (additionalGeom.SurfaceItem.Checked) DigitizeLinked("WW_SI_SITE_DETAIL_CA", site.FID);
                    if (additionalGeom.LineItem.Checked) DigitizeLinked("WW_SI_SITE_L", site.FID);
                });
            };
            WorkflowSupport.WorkflowExplorerFlyIn.ShowWorkflowContainer(wizard);
        }

        /// <summary>Digitizes manholes, each with its cover (FID_FEATURE of the cover = the manhole).</summary>
        [WorkflowMethodDescription("wwManholeCreationWithParts", "wfManholeCreationWithParts", "WorkflowNORLAVANGeneral_16.png", 5, ParentWorkflowName = WorkflowNameParentNodeAC, IsSystem = true, Target = ExecutionTarget.Client)]
        public void wfManholeCreationWithParts()
        {
            if (!LicenseAvailable() || !CheckWorkflowStartConditions(Document, true)) return;
            CreateManholesWithParts();
        }

        /// <summary>The manholes the user digitizes, each with its cover (past the licence check).</summary>
        internal void CreateManholesWithParts()
        {
            // Each manhole goes to CreateCover before the next one is digitized, so every manhole
            // gets its own cover record.
            DigitizeUtilityObjects(LayerConstants.WwPoMaManhole, manhole => CreateCover(new ManholeCreationWithPartsContext { Manhole = manhole }));
        }

        /// <summary>As the manhole workflow; the cover also takes the manhole's position when it is not digitized.</summary>
        [WorkflowMethodDescription("wwManholeCreationWithPartsExtended", "wfManholeCreationWithPartsExtended", "WorkflowNORLAVANGeneral_16.png", 6, ParentWorkflowName = WorkflowNameParentNodeAC, IsSystem = true, Target = ExecutionTarget.Client)]
        public void wfManholeCreationWithPartsExtended()
        {
            if (!LicenseAvailable() || !CheckWorkflowStartConditions(Document, true)) return;
            DigitizeUtilityObjects(LayerConstants.WwPoMaManhole, manhole =>
            {
                var context = new ManholeCreationWithPartsContext { Manhole = manhole };
                CreateCover(context);
                // UtilityCover is null with CoverFeature set when the cover was inserted as a bare
                // record; if the manhole geometry is a point, a geometry feature is then made at
                // that point and tied to the cover record through FID_ATTR.
                if (context.UtilityCover == null && context.CoverFeature != null && manhole.GeomFeature.Geometry is Autodesk.Map.IM.Graphic.Point point)
                {
                    var coverClass = UtilityFeatureClassFactory.GetInstance(context.CoverFeature.FeatureClass);
                    var geom = coverClass.GeomFeatureClass.CreateFeature();
                    geom.Geometry = point;
                    geom.Attributes["FID_ATTR"].Value = context.CoverFeature.FID;
                    coverClass.GeomFeatureClass.InsertFeature(ref geom);
                }
            });
        }

        [WorkflowMethodDescription("wwCreateGeneralization", "wfCreateGeneralization", "WorkflowNORLAVANGeneral_16.png", 7, ParentWorkflowName = WorkflowNameParentNodeAC, IsSystem = true, Target = ExecutionTarget.Client)]
        public void wfCreateGeneralization()
        {
            if (!LicenseAvailable() || !CheckWorkflowStartConditions(Document, true)) return;
            CreateGeneralization();
        }

        /// <summary>The generalization wizard and, when confirmed, the generalizations (past the licence check).</summary>
        internal void CreateGeneralization()
        {
            IWorkflowContainer wizard = WorkflowContainerFactory.Create(WorkflowSupport, ContainerButtons.None, Properties.Resources.wfCreateGeneralization, false);
            new WorkflowGeneralisationHelper().AddControlsToWorkflowContainer(wizard, WorkflowSupport, Properties.Resources.genSettingsThema);
            wizard.Closed += (sender, e) =>
            {
                var container = (IWorkflowContainer)sender;
                // The controls are hidden whatever the result; on OK a message is shown before the
                // generalization runs with the data the wizard collected.
                WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
                if (container.DialogResult != DialogResult.OK) return;
                WorkflowSupport.WorkflowExplorerFlyIn.ShowMessage(Properties.Resources.wfGeneralizationsAreBeingCreated);
                new Generalization(Document, container.DataList).GeneralizeFeatures();
            };
            WorkflowSupport.WorkflowExplorerFlyIn.ShowWorkflowContainer(wizard);
        }

        /// <summary>
        /// Finds the network points that lie on a section's line between its ends: points the
        /// section passes without being split there. They are shown for later display.
        /// </summary>
        [WorkflowMethodDescription("wwFindNonSplitPointOnPipe", "wfFindNonSplitPointOnPipe", "WorkflowNORLAVANGeneral_16.png", 1, ParentWorkflowName = WorkflowNameParentNodeAN, IsSystem = true, Target = ExecutionTarget.Client)]
        public void wfFindNonSplitPointOnPipe()
        {
            if (!LicenseAvailable() || !CheckWorkflowStartConditions(Document, false)) return;
            foreach (var point in FindNonSplitPoints(Document.Connection))
            {
                WorkflowSupport.WorkflowExplorerFlyIn.RegisterFeatureForLaterDisplay(point);
            }
        }

        /// <summary>The attribute features of the network points lying inside (not at an end of) a section line.</summary>
        internal static Feature[] FindNonSplitPoints(TBConnection connection)
        {
            var sectionClass = UtilityFeatureClassFactory.GetInstance(connection.FeatureClasses[LayerConstants.WwPiSection]);
            // Only section geometries that are line strings are kept; other geometry types are
            // dropped by OfType.
            var lines = sectionClass.GeomFeatureClass.GetFeatures().Select(f => f.Geometry).OfType<Autodesk.Map.IM.Graphic.LineString>().ToList();
            // The section geometry class's tolerance is used for every point test below.
            double tolerance = sectionClass.GeomFeatureClass.Tolerance;
            // Takes the listed point classes present in the connection, wraps them (null wrappers
            // skipped), builds a utility feature from each geometry feature, keeps those whose
            // geometry is a point inside any section line and returns their attribute features;
            // with no sections the result is empty.
            return NetworkPointClasses.Where(name => connection.FeatureClasses[name] != null)
                .Select(name => UtilityFeatureClassFactory.GetInstance(connection.FeatureClasses[name]))
                .Where(utility => utility != null)
                .SelectMany(utility => utility.GetUtilityFeaturesFromGeomFeatures(utility.GeomFeatureClass.GetFeatures()))
                .Where(point => point.GeomFeature.Geometry is Autodesk.Map.IM.Graphic.Point p && lines.Any(line => IsInside(line, p, tolerance)))
                .Select(point => point.AttrFeature).ToArray();
        }

        private static bool IsInside(Autodesk.Map.IM.Graphic.LineString line, Autodesk.Map.IM.Graphic.Point p, double tolerance)
        {
            // Near tests a square window per axis, not a circle: with tolerance 0.05 a point 0.04
            // off in both X and Y counts as near.
            bool Near(Autodesk.Map.IM.Graphic.Point q) => Math.Abs(q.X - p.X) <= tolerance && Math.Abs(q.Y - p.Y) <= tolerance;
            // A point at either end of the line is excluded, since the section already ends there;
            // a line with fewer than two vertices has no segment to test.
            if (line.Points.Count < 2 || Near(line.StartPoint) || Near(line.EndPoint)) return false;
            // Pairs each vertex with the next to walk the segments: vertices A, B, C give segments
            // AB and BC.
            return line.Points.Zip(line.Points.Skip(1), (a, b) => (a, b)).Any(s =>
            {
                double dx = s.b.X - s.a.X, dy = s.b.Y - s.a.Y, length2 = dx * dx + dy * dy;
                // t is the point's projection onto the segment as a fraction of its length,
                // clamped to 0..1 so the nearest point stays on the segment; a zero-length segment
                // uses its start. Segment (0,0)-(10,0) and point (4,3) give t = 40/100 = 0.4,
                // nearest point (4,0).
                double t = length2 == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - s.a.X) * dx + (p.Y - s.a.Y) * dy) / length2));
                double ex = s.a.X + t * dx - p.X, ey = s.a.Y + t * dy - p.Y;
                // Unlike Near, this test uses the Euclidean distance; in the example above it is
                // 3, so the point is inside only for a tolerance of at least 3.
                return Math.Sqrt(ex * ex + ey * ey) <= tolerance;
            });
        }

        [WorkflowMethodDescription("wwGenerateReport", "wfGenerateReport", "WorkflowNORLAVANGeneral_16.png", 1, ParentWorkflowName = WorkflowNameParentNodeRP, IsSystem = true, Target = ExecutionTarget.Client)]
        public void wfGenerateReport()
        {
            // Passing false skips the map check, so only the licence decides whether reports can
            // run.
            if (!LicenseAvailable() || !CheckWorkflowStartConditions(Document, false)) return;
            GenerateReport();
        }

        /// <summary>The report choice and the preview of the chosen report (past the licence check).</summary>
        internal void GenerateReport()
        {
            IWorkflowContainer wizard = WorkflowContainerFactory.Create(WorkflowSupport, ContainerButtons.None, Properties.Resources.genModulName, false);
            Reports reports = Document.ReportEngine.Reports();
            IChooseReportControl reportControl = WorkflowUserControlFactory.Create((WorkflowData)new ChooseReportData(WorkflowSupport, "reportData", reports, "BELDERIX.IM.CH.Wastewater", "GenerateReportData")) as IChooseReportControl;
            // Double-clicking a report previews it directly, the same as confirming with OK.
            reportControl.DoubleClick += (sender, e) => ShowReport(((IChooseReportControl)sender).Data as ChooseReportData);
            wizard.AddUserControl(reportControl);
            wizard.Closed += (sender, e) =>
            {
                var container = (IWorkflowContainer)sender;
                if (container.DialogResult != DialogResult.OK)
                {
                    WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
                    return;
                }
                ShowReport(container.DataList["reportData"] as ChooseReportData);
            };
            WorkflowSupport.WorkflowExplorerFlyIn.ShowWorkflowContainer(wizard);
        }

        private void ShowReport(ChooseReportData reportData)
        {
            // Null data or no selected report returns without hiding the controls or previewing
            // anything.
            Report report = reportData?.SelectedReport;
            if (report != null)
            {
                WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
                report.PreView();
            }
        }

        /// <summary>
        /// Digitizes utility objects of the class until the user cancels; each new one is shown
        /// later and handed to the action. Answers how many were made.
        /// </summary>
        internal int DigitizeUtilityObjects(string featureClassName, Action<UtilityFeature> afterEach)
        {
            // A missing class and a class the factory gives no utility wrapper for are treated
            // alike: an error message and a count of 0.
            var featureClass = Document.Connection.FeatureClasses[featureClassName];
            var utilityClass = featureClass == null ? null : UtilityFeatureClassFactory.GetInstance(featureClass);
            if (utilityClass == null)
            {
                WorkflowSupport.WorkflowExplorerFlyIn.ShowMessage(Properties.Resources.wfMsgErrorDataModelInvalid);
                return 0;
            }
            int count = 0;
            try
            {
                // Each round prompts with the class caption and digitizes one object; a null
                // result is the cancel that ends the loop, and any exception leaves through the
                // finally.
                while (true)
                {
                    WorkflowSupport.WorkflowExplorerFlyIn.ShowMessage(string.Format(Properties.Resources.wfMsgDigitizeESC, featureClass.Caption));
                    var created = utilityClass.Digitize(Document);
                    if (created == null) return count;
                    count++;
                    WorkflowSupport.WorkflowExplorerFlyIn.RegisterFeatureForLaterDisplay(created.AttrFeature);
                    // The callback runs after the feature is registered, so features it creates,
                    // such as covers, are registered after their owner.
                    afterEach?.Invoke(created);
                }
            }
            finally
            {
                // The controls are hidden whether the loop ends by cancel or by an exception from
                // digitizing or the callback.
                WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
            }
        }

        /// <summary>
        /// Digitizes sites (a class with its own geometry) until the user cancels; each new one is
        /// shown later and handed to the action. Answers how many were made.
        /// </summary>
        internal int DigitizeSites(Action<Feature> afterEach)
        {
            // Sites are digitized as a plain feature class through the map, without a utility
            // wrapper.
            var featureClass = Document.Connection.FeatureClasses[LayerConstants.WwSiSite];
            if (featureClass == null)
            {
                WorkflowSupport.WorkflowExplorerFlyIn.ShowMessage(Properties.Resources.wfMsgErrorDataModelInvalid);
                return 0;
            }
            int count = 0;
            try
            {
                while (true)
                {
                    WorkflowSupport.WorkflowExplorerFlyIn.ShowMessage(string.Format(Properties.Resources.wfMsgDigitizeESC, featureClass.Caption));
                    var created = Document.Map.DigitizeFeatures(featureClass, featureClass.Type, string.Format(Properties.Resources.wfMsgDigitize, featureClass.Caption), null, true);
                    // Null or an empty collection is read as cancel.
                    if (created == null || created.Count == 0) return count;
                    // One round may return several features; each is counted and handed to the
                    // callback, so the count can grow by more than one per round.
                    foreach (Feature site in created)
                    {
                        count++;
                        WorkflowSupport.WorkflowExplorerFlyIn.RegisterFeatureForLaterDisplay(site);
                        afterEach?.Invoke(site);
                    }
                }
            }
            finally
            {
                WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
            }
        }

        /// <summary>Digitizes one feature of the class and links it to the owner by FID_PARENT (as the site form's tool bar).</summary>
        private void DigitizeLinked(string featureClassName, long ownerFid)
        {
            var featureClass = Document.Connection.FeatureClasses[featureClassName];
            // A missing detail class returns quietly, without a message, and the site workflow
            // goes on.
            if (featureClass == null) return;
            WorkflowSupport.WorkflowExplorerFlyIn.ShowMessage(string.Format(Properties.Resources.wfMsgDigitizeESC, featureClass.Caption));
            foreach (Feature feature in Document.Map.DigitizeFeatures(featureClass, featureClass.Type, string.Format(Properties.Resources.wfMsgDigitize, featureClass.Caption), null, true))
            {
                var linked = feature;
                // Each returned feature gets the owner's FID in FID_PARENT and is written back
                // through UpdateFeature.
                linked.Attributes["FID_PARENT"].Value = ownerFid;
                featureClass.UpdateFeature(ref linked);
            }
        }

        /// <summary>Creates the manhole's cover record (WW_SI_CO_COVER) and digitizes its point where the cover is a utility class.</summary>
        private void CreateCover(ManholeCreationWithPartsContext context)
        {
            var coverClass = Document.Connection.FeatureClasses["WW_SI_CO_COVER"];
            // Without the cover class no cover is made and the context stays empty, which the
            // extended manhole workflow then skips.
            if (coverClass == null) return;
            var utilityCover = UtilityFeatureClassFactory.GetInstance(coverClass);
            // Digitizing is used only when the utility wrapper's attribute class is the cover
            // class itself; otherwise, or when the user cancels and CoverFeature stays null, a
            // record without geometry is inserted below.
            if (utilityCover != null && utilityCover.AttrFeatureClass == coverClass)
            {
                WorkflowSupport.WorkflowExplorerFlyIn.ShowMessage(string.Format(Properties.Resources.wfMsgDigitizeESC, coverClass.Caption));
                context.UtilityCover = utilityCover.Digitize(Document);
                context.CoverFeature = context.UtilityCover?.AttrFeature;
            }
            if (context.CoverFeature == null)
            {
                var cover = coverClass.CreateFeature();
                coverClass.InsertFeature(ref cover);
                context.CoverFeature = cover;
            }
            var coverFeature = context.CoverFeature;
            // Both paths meet here: the cover's FID_FEATURE is set to the manhole's attribute FID
            // and stored, then the cover is registered after its manhole.
            coverFeature.Attributes["FID_FEATURE"].Value = context.Manhole.AttrFeature.FID;
            coverClass.UpdateFeature(ref coverFeature);
            WorkflowSupport.WorkflowExplorerFlyIn.RegisterFeatureForLaterDisplay(coverFeature);
        }

        /// <summary>
        /// True when no graphic check is asked for; otherwise the map's connection state decides.
        /// </summary>
        internal static bool CheckWorkflowStartConditions(Document document, bool checkGraphic) => !checkGraphic || document.Map.IsConnected(true);

        private bool LicenseAvailable()
        {
            Assembly pluginAssembly = GetType().Assembly;
            // The product name comes from the assembly's AssemblyProduct attribute and is mapped
            // to a product title; an unknown product leaves the title null, which is passed on as
            // it is.
            string productName = pluginAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            // The licence is activated for this assembly under the module name, and the workflow
            // proceeds only when this returns true.
            return LicenseManager.GetInstance().ActivateLicenseV4(pluginAssembly, productTitle, Properties.Resources.genModulName, true, false);
        }
    }
}
