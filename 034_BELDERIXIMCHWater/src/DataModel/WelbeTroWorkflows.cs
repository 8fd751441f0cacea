/*
 * Registers the water module's workflows. Each public wf method carries a
 * WorkflowMethodDescription that places it under the acquisition, analysis or report node at a
 * given position. It first checks the licence through LicenseAvailable and returns quietly without
 * one, then calls an internal method that works on the plug-in's Document. Most acquisition steps
 * go through DigitizeUntilEscape, which keeps digitizing until the map returns no feature and, for
 * utility classes, links each geometry to a newly inserted attribute feature. The analysis works
 * on WKT copies of the geometries in NetTopologySuite, with 0.001 as the tolerance for "on a
 * line". The wizards do their work in the handler of their Closed event.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Map.MapLogic;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Workflows.Forms;
using BELDERIX.IM.API.Functions;
using BELDERIX.IM.API.Workflows;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Water.Functions;
using BELDERIX.IM.CH.Water.Properties;
using static Autodesk.Map.IM.Data.Workflow;

namespace BELDERIX.IM.CH.Water.DataModel
{
    /// <summary>
    /// The workflows of the water module, started from the workflow explorer: acquisition of the
    /// network, its sites, loggers, damages and pressure zones, and the analysis of the network.
    /// </summary>
    public class WelbeTroWorkflows : WorkflowPlugIn
    {
        /// <summary>
        /// Parent node names that group the workflows in the explorer; the number after the picture
        /// name in each attribute orders a workflow within its node.
        /// </summary>
        internal const string WorkflowNameParentNodeAC = "GBWA_ACQUISITION";
        internal const string WorkflowNameParentNodeAN = "GBWA_ANALYSIS";
        internal const string WorkflowNameParentNodeRP = "GBWA_REPORT";
        private const string Picture = "WorkflowNORLAVANGeneral_16.png";

        /// <summary>The classes that refer to a pressure zone (FID_PRESSUREZONE).</summary>
        private static readonly string[] PressureZoneChildren =
        {
            "WA_PI_PIPE", "WA_PO_VA_VALVE", "WA_PO_HY_HYDRANT", "WA_PO_FI_FITTING", "WA_PO_PU_PUMP", "WA_PO_RE_RESERVOIR",
            "WA_PO_SO_SOURCE", "WA_PO_SA_SAMPLE", "WA_PO_HC_HOUSE_CONN", "WA_PO_AR_ARMATURE", "WA_MI_LOGGER", "WA_PI_DAMAGE",
        };

        /// <summary>
        /// Looks up the product by this assembly's AssemblyProduct name and passes its title to the
        /// licence activation as the version; the result decides whether a workflow runs.
        /// </summary>
        public bool LicenseAvailable()
        {
            Assembly assembly = this.GetType().Assembly;
            string productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            // The ?. leaves the version null when no product of that name is known.
            string version = BELDERIX.API.Core.Products.ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, version, Resources.genModulName, false, false);
        }

        [WorkflowMethodDescription("waCreateNetworkPipe", nameof(Resources.wfCreateNetworkPipe), Picture, 1, ParentWorkflowName = WorkflowNameParentNodeAC, IsSystem = true, Target = ExecutionTarget.Client)]
        public void wfCreateNetworkPipe()
        {
            // Without a licence the workflow ends with no message; every wf method starts this
            // way.
            if (!LicenseAvailable()) return;
            CreateNetworkPipe();
        }

        /// <summary>
        /// Each digitized WA_LINE becomes the geometry of a new WA_PI_PIPE attribute feature.
        /// </summary>
        internal void CreateNetworkPipe() => DigitizeUntilEscape("WA_LINE", Resources.wfMsgDigitizeESC, "WA_PI_PIPE");

        /// <summary>The attribute class of the points (WA_PO_*) is asked first.</summary>
        [WorkflowMethodDescription("waCreateNetworkPoints", nameof(Resources.wfCreateNetworkPoints), Picture, 2, ParentWorkflowName = WorkflowNameParentNodeAC, IsSystem = true, Target = ExecutionTarget.Client)]
        public void wfCreateNetworkPoints()
        {
            if (!LicenseAvailable()) return;
            CreateNetworkPoints();
        }

        internal void CreateNetworkPoints()
        {
            // Offers the attribute tables whose names start with WA_PO_, sorted by name, so the
            // keyword list and the returned index refer to the same order.
            string[] pointClasses = Document.Connection.FeatureClasses.Cast<FeatureClass>()
                .Where(c => c.Name.StartsWith("WA_PO_") && c.IsAttributeTable).Select(c => c.Name).OrderBy(n => n).ToArray();
            int index = Document.Map.GetKeyword(string.Format(Resources.wfMsgChooseReferenceOf, "WA_POINT"), pointClasses);
            // A negative index, meaning no choice was made, digitizes nothing.
            if (index >= 0)
            {
                DigitizeUntilEscape("WA_POINT", Resources.wfMsgDigitizeESC, pointClasses[index]);
            }
        }

        /// <summary>Creates a site and digitizes its area, which refers to it (FID_SITE).</summary>
        [WorkflowMethodDescription("waCreateSite", nameof(Resources.wfCreateSite), Picture, 3, ParentWorkflowName = WorkflowNameParentNodeAC, IsSystem = true, Target = ExecutionTarget.Client)]
        public void wfCreateSite()
        {
            if (!LicenseAvailable()) return;
            CreateSite();
        }

        internal void CreateSite()
        {
            FeatureClass siteClass = Document.Connection.FeatureClasses["WA_SI_SITE"];
            FeatureClass areaClass = Document.Connection.FeatureClasses["WA_SI_SITE_CA"];
            if (siteClass == null || areaClass == null)
            {
                Document.Map.WriteMessage(Resources.wfMsgErrorDataModelInvalid);
                return;
            }
            // The area is digitized first, so the site is created only when at least one area was
            // drawn.
            FeatureList areas = Document.Map.DigitizeFeatures(areaClass, areaClass.Type, Resources.wfMsgDigitize, null, true);
            if (areas.Count == 0)
            {
                return;
            }
            // Inserting the site gives it the FID that the area's FID_SITE then takes; only the
            // first digitized area is linked.
            Feature site = siteClass.CreateFeature();
            siteClass.InsertFeature(ref site);
            Feature area = areas[0];
            area.Attributes["FID_SITE"].Value = site.FID;
            areaClass.UpdateFeature(ref area);
            Document.OpenDialog(site);
        }

        [WorkflowMethodDescription("waCreateLogger", nameof(Resources.wfCreateLogger), Picture, 4, ParentWorkflowName = WorkflowNameParentNodeAC, IsSystem = true, Target = ExecutionTarget.Client)]
        public void wfCreateLogger()
        {
            if (!LicenseAvailable()) return;
            DigitizeUntilEscape("WA_MI_LOGGER", Resources.wfMsgDigitizeLoggerESC);
        }

        /// <summary>Digitizes damages; a damage that lies on no pipe is refused (deleted again).</summary>
        [WorkflowMethodDescription("waCreateDamage", nameof(Resources.wfCreateDamage), Picture, 5, ParentWorkflowName = WorkflowNameParentNodeAC, IsSystem = true, Target = ExecutionTarget.Client)]
        public void wfCreateDamage()
        {
            if (!LicenseAvailable()) return;
            CreateDamages();
        }

        internal void CreateDamages()
        {
            FeatureClass damageClass = Document.Connection.FeatureClasses["WA_PI_DAMAGE"];
            FeatureClass lineClass = Document.Connection.FeatureClasses["WA_LINE"];
            if (damageClass == null || lineClass == null)
            {
                Document.Map.WriteMessage(Resources.wfMsgErrorDataModelInvalid);
                return;
            }
            FeatureList damages;
            // Each pass digitizes one damage; the loop ends when the map returns no feature.
            while ((damages = Document.Map.DigitizeFeatures(damageClass, damageClass.Type, Resources.wfMsgDigitizeDamageESC, null, true)).Count > 0)
            {
                Feature damage = damages[0];
                // Searches all WA_LINE features for the first one closer than 0.001 to the damage;
                // where lines overlap, the first one found wins.
                Feature line = lineClass.GetFeatures().FirstOrDefault(l => l.Geometry != null && Distance(l.Geometry, damage.Geometry) < 0.001);
                if (line == null)
                {
                    // The damage is already stored by digitizing, so refusing it means deleting it
                    // by its FID.
                    damageClass.DeleteFeature(damage.FID);
                    Document.Map.WriteMessage(Resources.wfMsgDamageNotOnAPipe);
                    continue;
                }
                // FID_PIPE takes the line's FID_ATTR, which is the attribute feature the line is
                // the geometry of, not the line's own FID.
                damage.Attributes["FID_PIPE"].Value = line.Attributes["FID_ATTR"].Value;
                damageClass.UpdateFeature(ref damage);
            }
        }

        [WorkflowMethodDescription("waCreatePressurezone", nameof(Resources.wfCreatePressurezone), Picture, 6, ParentWorkflowName = WorkflowNameParentNodeAC, IsSystem = true, Target = ExecutionTarget.Client)]
        public void wfCreatePressurezone()
        {
            if (!LicenseAvailable()) return;
            DigitizeUntilEscape("WA_AD_PRESSUREZONE", Resources.wfMsgDigitizePressurezoneESC);
        }

        /// <summary>Removes the pressure zone picked on the map; the features in it lose their zone.</summary>
        [WorkflowMethodDescription("waRemovePressurezone", nameof(Resources.wfRemovePressurezone), Picture, 7, ParentWorkflowName = WorkflowNameParentNodeAC, IsSystem = true, Target = ExecutionTarget.Client)]
        public void wfRemovePressurezone()
        {
            if (!LicenseAvailable()) return;
            RemovePressurezone();
        }

        internal void RemovePressurezone()
        {
            // Ends without a change when the user picks nothing or picks a feature of another
            // class.
            if (!Document.Map.ChooseFeature(Resources.wfRemovePressureZoneMessage, out Feature zone, out FeatureClass zoneClass, out int _, out int _)
                || zoneClass.Name != "WA_AD_PRESSUREZONE")
            {
                return;
            }
            foreach (string name in PressureZoneChildren)
            {
                FeatureClass childClass = Document.Connection.FeatureClasses[name];
                // Classes the document lacks, or that have no FID_PRESSUREZONE, are passed over.
                if (childClass == null || childClass.Attributes["FID_PRESSUREZONE"] == null)
                {
                    continue;
                }
                var parameters = new[] { new DataParameter("fid", DbDataType.Int64, zone.FID, ParameterDirection.Input) };
                // All matches are read into a list before any is updated, so the updates do not
                // run while the filtered query is still being read.
                foreach (Feature child in childClass.GetFeatures("FID_PRESSUREZONE = :fid", parameters).ToList())
                {
                    Feature feature = child;
                    feature.Attributes["FID_PRESSUREZONE"].Value = null;
                    childClass.UpdateFeature(ref feature);
                }
            }
            // The zone is deleted only after every reference to it in these classes has been
            // cleared.
            zoneClass.DeleteFeature(zone.FID);
        }

        /// <summary>Draws the help line of a complex label picked on the map.</summary>
        [WorkflowMethodDescription("waCreateCustomHelpLine", nameof(Resources.wfCreateCustomHelpLine), Picture, 8, ParentWorkflowName = WorkflowNameParentNodeAC, IsSystem = true, Target = ExecutionTarget.Client)]
        public void wfCreateCustomHelpLine()
        {
            if (!LicenseAvailable()) return;
            CreateCustomHelpLine();
        }

        internal void CreateCustomHelpLine()
        {
            // Only a picked feature is passed on; this step accepts a feature of any class.
            if (Document.Map.ChooseFeature(Resources.MapSelectLabel, out Feature label, out FeatureClass _, out int _, out int _))
            {
                ComplexLableLineHelper.CreateCustomHelpLine(Document, label);
            }
        }

        /// <summary>
        /// Generalizes the features selected in the wizard onto the generalization plan chosen there
        /// (GEN UeP or GEN WP), with their own geometry or one digitized for each.
        /// </summary>
        [WorkflowMethodDescription("waCreateGeneralization", nameof(Resources.wfCreateGeneralization), Picture, 9, ParentWorkflowName = WorkflowNameParentNodeAC, IsSystem = true, Target = ExecutionTarget.Client)]
        public void wfCreateGeneralization()
        {
            if (!LicenseAvailable()) return;
            CreateGeneralization();
        }

        internal void CreateGeneralization()
        {
            // The wizard has no buttons of its own; the helper adds the controls, and the Closed
            // handler does the work once the container closes.
            IWorkflowContainer wizard = WorkflowContainerFactory.Create(WorkflowSupport, ContainerButtons.None, Resources.wfCreateGeneralization, false);
            new WorkflowGeneralisationHelper().AddControlsToWorkflowContainer(wizard, WorkflowSupport, Resources.genSettingsThema);
            wizard.Closed += (sender, e) =>
            {
                var container = (IWorkflowContainer)sender;
                WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
                // The controls are hidden in either case; any result other than OK ends without
                // generalizing.
                if (container.DialogResult != DialogResult.OK) return;
                WorkflowSupport.WorkflowExplorerFlyIn.ShowMessage(Resources.WorkflowGeneralization_GeneralizationsAreBeingCreated);
                // The wizard's DataList carries the user's choices into the generalization.
                new Generalization(Document, container.DataList).GeneralizeFeatures();
            };
            WorkflowSupport.WorkflowExplorerFlyIn.ShowWorkflowContainer(wizard);
        }

        /// <summary>Highlights the network points that lie on a pipe between its ends (the pipe is not split there).</summary>
        [WorkflowMethodDescription("waFindNonSplitPointOnPipe", nameof(Resources.wfFindNonSplitPointOnPipe), Picture, 1, ParentWorkflowName = WorkflowNameParentNodeAN, IsSystem = true, Target = ExecutionTarget.Client)]
        public void wfFindNonSplitPointOnPipe()
        {
            if (!LicenseAvailable()) return;
            HighlightNonSplitPoints();
        }

        internal void HighlightNonSplitPoints()
        {
            // The result holds WA_POINT FIDs, which replace the current highlight.
            List<long> found = FindNonSplitPoints(Document.Connection);
            if (found.Count == 0)
            {
                Document.Map.WriteMessage(Resources.wfMsgFinishedNoPointFeature);
                return;
            }
            Document.Map.HighlightFeatures(found.ToArray(), HighlightModes.Replace, true);
        }

        [WorkflowMethodDescription("waSpreadNetworkPoints", nameof(Resources.wfSpreadNetworkPoints), Picture, 2, ParentWorkflowName = WorkflowNameParentNodeAN, IsSystem = true, Target = ExecutionTarget.Client)]
        public void wfSpreadNetworkPoints()
        {
            if (!LicenseAvailable()) return;
            SpreadNetworkPoints();
        }

        /// <summary>Previews the report of the document chosen in the wizard.</summary>
        [WorkflowMethodDescription("waGenerateReport", nameof(Resources.wfGenerateReport), Picture, 1, ParentWorkflowName = WorkflowNameParentNodeRP, IsSystem = true, Target = ExecutionTarget.Client)]
        public void wfGenerateReport()
        {
            if (!LicenseAvailable()) return;
            GenerateReport();
        }

        internal void GenerateReport()
        {
            IWorkflowContainer wizard = WorkflowContainerFactory.Create(WorkflowSupport, ContainerButtons.None, Resources.wfGenerateReport, false);
            // The choice control is stored under the key reportData, which the Closed handler
            // reads back.
            wizard.AddUserControl(WorkflowUserControlFactory.Create(new ChooseReportData(WorkflowSupport, "reportData", Document.ReportEngine.Reports(), Resources.genSettingsThema, "GenerateReportData")));
            wizard.Closed += (sender, e) =>
            {
                var container = (IWorkflowContainer)sender;
                WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
                var report = ((ChooseReportData)container.DataList["reportData"]).SelectedReport;
                // Previews only when the wizard closed with OK and a report was chosen.
                if (container.DialogResult == DialogResult.OK && report != null)
                {
                    report.PreView();
                }
            };
            WorkflowSupport.WorkflowExplorerFlyIn.ShowWorkflowContainer(wizard);
        }

        /// <summary>The WA_POINT features that lie on a WA_LINE but at none of its ends.</summary>
        internal static List<long> FindNonSplitPoints(TBConnection connection)
        {
            // Each geometry is copied through its WKT into a NetTopologySuite geometry so that its
            // distance methods can be used; every WA_LINE geometry must read as a LineString, or
            // the cast throws.
            var reader = new NetTopologySuite.IO.WKTReader();
            // The lines are converted once and kept, because every point is tested against all of
            // them.
            var lines = connection.FeatureClasses["WA_LINE"].GetFeatures().Where(l => l.Geometry != null)
                .Select(l => (NetTopologySuite.Geometries.LineString)reader.Read(l.Geometry.ToWkt())).ToList();
            var found = new List<long>();
            foreach (Feature point in connection.FeatureClasses["WA_POINT"].GetFeatures().Where(p => p.Geometry != null))
            {
                var geometry = reader.Read(point.Geometry.ToWkt());
                // A point is found when it lies within 0.001 of a line and at least 0.001 from
                // both of its ends: on a line from (0,0) to (10,0), the point (5,0) is found and
                // the point (10,0) is not.
                if (lines.Any(l => l.Distance(geometry) < 0.001 && l.StartPoint.Distance(geometry) >= 0.001 && l.EndPoint.Distance(geometry) >= 0.001))
                {
                    found.Add(point.FID);
                }
            }
            return found;
        }

        private static double Distance(Autodesk.Map.IM.Graphic.Geometry first, Autodesk.Map.IM.Graphic.Geometry second)
        {
            // Used by CreateDamages: the distance between the two geometries is measured in
            // NetTopologySuite after a round trip through WKT.
            var reader = new NetTopologySuite.IO.WKTReader();
            return reader.Read(first.ToWkt()).Distance(reader.Read(second.ToWkt()));
        }

        /// <summary>
        /// Digitizes features of the class until the user stops; with an attribute class each is the
        /// geometry of a new attribute feature (FID_ATTR, F_CLASS_ID_ATTR).
        /// </summary>
        internal void DigitizeUntilEscape(string featureClassName, string message, string attributeClassName = null)
        {
            FeatureClass featureClass = Document.Connection.FeatureClasses[featureClassName];
            FeatureClass attributeClass = attributeClassName == null ? null : Document.Connection.FeatureClasses[attributeClassName];
            // A missing feature class, or a named attribute class the document lacks, stops the
            // method before any digitizing.
            if (featureClass == null || attributeClassName != null && attributeClass == null)
            {
                Document.Map.WriteMessage(Resources.wfMsgErrorDataModelInvalid);
                return;
            }
            FeatureList digitized;
            while ((digitized = Document.Map.DigitizeFeatures(featureClass, featureClass.Type, message, null, true)).Count > 0)
            {
                // Without an attribute class, the digitized feature is kept as it is.
                if (attributeClass == null) continue;
                Feature geometry = digitized[0];
                Feature attribute = attributeClass.CreateFeature();
                // The attribute feature is inserted first so that its FID exists when the geometry
                // is linked to it through FID_ATTR and the class ID.
                attributeClass.InsertFeature(ref attribute);
                geometry.Attributes["FID_ATTR"].Value = attribute.FID;
                geometry.Attributes["F_CLASS_ID_ATTR"].Value = attributeClass.ID;
                featureClass.UpdateFeature(ref geometry);
            }
        }

        /// <summary>Opens the form of the armature picked on the map, whose menu spreads the points around it onto the generalization plans.</summary>
        internal void SpreadNetworkPoints()
        {
            if (Document.Map.ChooseFeature(Resources.wfSPMsgSelectArmatureESC, out Feature feature, out FeatureClass _, out int _, out int _))
            {
                // A picked geometry of a utility feature is replaced by its attribute feature; any
                // other feature opens its own form.
                Feature attrFeature = BELDERIX.IM.API.Data.FeatureExtensions.GetUtilityFeatureFromGeomFeature(feature)?.AttrFeature ?? feature;
                Document.OpenDialog(attrFeature);
            }
        }
    }
}
