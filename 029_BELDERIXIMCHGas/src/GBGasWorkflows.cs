/*
 * Registers the gas workflows under three parent nodes (acquisition, analysis, report) through
 * method attributes. Each public wf method checks the license and then calls an internal method
 * that does the work. The network workflows pair each GA_LINE or GA_POINT geometry digitized in
 * the map with a newly inserted attribute feature. The site, pressure-zone removal and report
 * workflows open a wizard in the workflow explorer and finish in its Closed handler, which acts
 * only on an OK result. The removal wizard's data is kept in a field between opening the wizard
 * and its close.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Map.MapLogic;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Workflows.Forms;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Gas.Properties;
using BELDERIX.IM.CH.Gas.Workflows.Forms;
using static Autodesk.Map.IM.Data.Workflow;

namespace BELDERIX.IM.CH.Gas
{
    /// <summary>
    /// The gas workflows of the explorer: the acquisition workflows digitize network features
    /// (utility geometries in GA_LINE/GA_POINT linked to their attribute feature by FID_ATTR and
    /// F_CLASS_ID_ATTR), sites, loggers, damages and pressure zones, and remove pressure zones.
    /// </summary>
    public class GBGasWorkflows : WorkflowPlugIn
    {
        /// <summary>
        /// Parent node names used as ParentWorkflowName in the attributes. The number after
        /// PictureName starts again at 1 under each node.
        /// </summary>
        internal const string WorkflowNameParentNodeAC = "BELLARIO_ACQUISITION";
        internal const string WorkflowNameParentNodeAN = "BELLARIO_ANALYSIS";
        internal const string WorkflowNameParentNodeRP = "BELLARIO_REPORT";
        private const string PictureName = "Workflow";

        /// <summary>
        /// Set by RemovePressurezone and read by wfRemovePressurezone_Closed; the handler relies on
        /// it holding the data of the wizard just closed.
        /// </summary>
        private RemovePressureZoneData removePressureZoneData;

        public bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            // An assembly without a product attribute gives a null product name here, which is
            // then passed to the product manager.
            var productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault()?.Product;
            var productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            // Every public workflow method calls this first and returns without a message when
            // activation fails.
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Resources.genModulName, false, false);
        }

        [WorkflowMethodDescription("gaCreateNetworkPipe", nameof(Resources.wfCreateNetworkPipe), PictureName, 1, ParentWorkflowName = WorkflowNameParentNodeAC, IsSystem = true, Target = ExecutionTarget.Client)]
        public void wfCreateNetworkPipe()
        {
            if (!LicenseAvailable()) return;
            CreateNetworkPipe();
        }

        internal void CreateNetworkPipe()
        {
            // Pipes are GA_LINE geometries, each with its own new GA_PI_PIPE attribute feature.
            DigitizeUtilityFeatures("GA_LINE", "GA_PI_PIPE");
        }

        /// <summary>The attribute class of the points (GA_PO_*) is asked first.</summary>
        [WorkflowMethodDescription("gaCreateNetworkPoints", nameof(Resources.wfCreateNetworkPoints), PictureName, 2, ParentWorkflowName = WorkflowNameParentNodeAC, IsSystem = true, Target = ExecutionTarget.Client)]
        public void wfCreateNetworkPoints()
        {
            if (!LicenseAvailable()) return;
            CreateNetworkPoints();
        }

        internal void CreateNetworkPoints()
        {
            // The candidates are the classes named GA_PO_* except those ending in _TBL. They are
            // sorted by name so that the keyword index maps back into this array.
            var pointClasses = Document.Connection.FeatureClasses.Cast<FeatureClass>()
                .Where(c => c.Name.StartsWith("GA_PO_") && !c.Name.EndsWith("_TBL")).Select(c => c.Name).OrderBy(n => n).ToArray();
            // The chosen index selects the attribute class; a negative index ends the workflow
            // without digitizing.
            var index = Document.Map.GetKeyword(string.Format(Resources.wfMsgChooseReferenceOf, "GA_POINT"), pointClasses);
            if (index < 0) return;
            DigitizeUtilityFeatures("GA_POINT", pointClasses[index]);
        }

        /// <summary>A new site (GA_SI_SITE), then the geometries ticked in the wizard (area, line, point) with its FID_SITE.</summary>
        [WorkflowMethodDescription("gaCreateSite", nameof(Resources.wfCreateSite), PictureName, 3, ParentWorkflowName = WorkflowNameParentNodeAC, IsSystem = true, Target = ExecutionTarget.Client)]
        public void wfCreateSite()
        {
            if (!LicenseAvailable()) return;
            CreateSite();
        }

        internal void CreateSite()
        {
            // A wizard without container buttons. Its only page is the additional-geometry
            // control, whose data the Closed handler reads back under the key "additionalGeom".
            var wizard = WorkflowContainerFactory.Create(WorkflowSupport, ContainerButtons.None, Resources.genModulName, false);
            wizard.Closed += wfCreateSite_Closed;
            wizard.AddUserControl(WorkflowUserControlFactory.Create(new wfCSadditionalGeom(WorkflowSupport, "additionalGeom", Resources.wfCreateSite, Resources.genSettingsThema, "wfCreateSite")));
            WorkflowSupport.WorkflowExplorerFlyIn.ShowWorkflowContainer(wizard);
        }

        private void wfCreateSite_Closed(object sender, EventArgs e)
        {
            var wizard = (IWorkflowContainer)sender;
            WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
            // The controls are hidden before the result is checked, so a wizard closed any other
            // way also disappears. Nothing is created unless the result is OK.
            if (wizard.DialogResult != DialogResult.OK) return;

            var geometries = (wfCSadditionalGeom)wizard.DataList["additionalGeom"];
            var siteClass = Document.Connection.FeatureClasses["GA_SI_SITE"];
            // The site is inserted before any geometry is digitized, so its FID exists for the
            // links.
            var site = siteClass.CreateFeature();
            siteClass.InsertFeature(ref site);
            // Each tuple pairs a wizard check box with the geometry class it controls. Unchecked
            // kinds are skipped; checked ones are digitized in the order area, line, point.
            foreach (var (item, className) in new[] { (geometries.SurfaceItem, "GA_SI_SITE_CA"), (geometries.LineItem, "GA_SI_SITE_L"), (geometries.PointItem, "GA_SI_SITE_P") })
            {
                if (!item.Checked) continue;
                var featureClass = Document.Connection.FeatureClasses[className];
                foreach (Feature feature in Document.Map.DigitizeFeatures(featureClass, featureClass.Type, string.Format(Resources.wfMsgDigitizeESC, featureClass.Caption), null, false))
                {
                    var geometry = feature;
                    // Each digitized geometry is written again with FID_SITE set to the new site.
                    geometry.Attributes["FID_SITE"].Value = site.FID;
                    featureClass.UpdateFeature(ref geometry);
                }
            }
            // The site opens in its form even when no geometry was ticked or digitized.
            Document.OpenDialog(site);
        }

        [WorkflowMethodDescription("gaCreateLogger", nameof(Resources.wfCreateLogger), PictureName, 4, ParentWorkflowName = WorkflowNameParentNodeAC, IsSystem = true, Target = ExecutionTarget.Client)]
        public void wfCreateLogger()
        {
            if (!LicenseAvailable()) return;
            CreateLogger();
        }

        internal void CreateLogger()
        {
            // Loggers are digitized as plain features with no link written here.
            DigitizeFeatures("GA_MI_LOGGER", Resources.wfMsgDigitizeLoggerESC);
        }

        /// <summary>Each damage digitized gets the pipe it lies on (FID_PIPE); one on no pipe is removed again.</summary>
        [WorkflowMethodDescription("gaCreateDamage", nameof(Resources.wfCreateDamage), PictureName, 5, ParentWorkflowName = WorkflowNameParentNodeAC, IsSystem = true, Target = ExecutionTarget.Client)]
        public void wfCreateDamage()
        {
            if (!LicenseAvailable()) return;
            CreateDamage();
        }

        internal void CreateDamage()
        {
            var damageClass = Document.Connection.FeatureClasses["GA_PI_DAMAGE"];
            var lineClass = Document.Connection.FeatureClasses["GA_LINE"];
            foreach (Feature damage in DigitizeFeatures("GA_PI_DAMAGE", Resources.wfMsgDigitizeDamageESC))
            {
                // Searches GA_LINE within the class tolerance around the damage, whose geometry is
                // taken as a point. It keeps the first line that has an attribute feature, so
                // lines without FID_ATTR never count as a pipe.
                var line = lineClass.GetFeatures(true, (Autodesk.Map.IM.Graphic.Point)damage.Geometry, lineClass.Tolerance).FirstOrDefault(l => !l.Attributes["FID_ATTR"].IsDBNull);
                if (line == null)
                {
                    // A damage without such a line is deleted again and the user is told; the loop
                    // then goes on with the next damage.
                    damageClass.DeleteFeature(damage.FID);
                    WorkflowSupport.Application.MessageBox(Resources.wfMsgDamageNotOnAPipe, Resources.genModulName);
                    continue;
                }
                var feature = damage;
                // FID_PIPE gets the line's FID_ATTR, that is the pipe attribute feature, not the
                // FID of the GA_LINE geometry.
                feature.Attributes["FID_PIPE"].Value = line.Attributes["FID_ATTR"].ValueLong;
                damageClass.UpdateFeature(ref feature);
            }
        }

        [WorkflowMethodDescription("gaCreatePressurezone", nameof(Resources.wfCreatePressurezone), PictureName, 6, ParentWorkflowName = WorkflowNameParentNodeAC, IsSystem = true, Target = ExecutionTarget.Client)]
        public void wfCreatePressurezone()
        {
            if (!LicenseAvailable()) return;
            CreatePressurezone();
        }

        internal void CreatePressurezone()
        {
            DigitizeFeatures("GA_AD_PRESSUREZONE", Resources.wfMsgDigitizePressurezoneESC);
        }

        /// <summary>The zone picked in the wizard is deleted; with the box ticked its labels (FID_PARENT) go too and the features in it lose their FID_PRESSUREZONE.</summary>
        [WorkflowMethodDescription("gaRemovePressurezone", nameof(Resources.wfRemovePressurezone), PictureName, 7, ParentWorkflowName = WorkflowNameParentNodeAC, IsSystem = true, Target = ExecutionTarget.Client)]
        public void wfRemovePressurezone()
        {
            if (!LicenseAvailable()) return;
            RemovePressurezone();
        }

        internal void RemovePressurezone()
        {
            var wizard = WorkflowContainerFactory.Create(WorkflowSupport, ContainerButtons.None, Resources.genModulName, false);
            // New data for each run; the user control and the Closed handler share this object.
            removePressureZoneData = new RemovePressureZoneData(WorkflowSupport, "removePressureZone", Resources.genSettingsThema, "wfRemovePressurezone");
            wizard.Closed += wfRemovePressurezone_Closed;
            wizard.AddUserControl(new RemovePressureZone(removePressureZoneData, Document.Connection));
            WorkflowSupport.WorkflowExplorerFlyIn.ShowWorkflowContainer(wizard);
        }

        private void wfRemovePressurezone_Closed(object sender, EventArgs e)
        {
            var wizard = (IWorkflowContainer)sender;
            WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
            // The chosen zone is read before the result is checked. A cancelled wizard, or one
            // closed with no zone chosen, deletes nothing.
            var zone = removePressureZoneData.SelectedFeature;
            if (wizard.DialogResult != DialogResult.OK || zone == null) return;

            // Linked items are cleared before the zone is deleted. If any step throws, the error
            // is shown and the zone stays, though links already cleared stay cleared.
            if (removePressureZoneData.deleteLinkedItems)
            {
                try
                {
                    // One parameter serves both the label query and each class's FID_PRESSUREZONE
                    // query.
                    var parameters = new[] { new DataParameter("fid", DbDataType.Int64, zone.FID, ParameterDirection.Input) };
                    var labelClass = zone.FeatureClass.LabelFeatureClass;
                    // Labels are found by FID_PARENT in the zone class's label class; when the
                    // class has no label class, this step is skipped.
                    labelClass?.DeleteFeatures(labelClass.GetFeatures("FID_PARENT = :fid", parameters).Select(f => f.FID));
                    foreach (FeatureClass featureClass in Document.Connection.FeatureClasses)
                    {
                        // The zone class itself and classes without FID_PRESSUREZONE are skipped.
                        // In the others, each linked feature gets DBNull and is written back one
                        // at a time.
                        if (featureClass.Name == zone.FeatureClass.Name || !featureClass.Attributes.Contains("FID_PRESSUREZONE")) continue;
                        foreach (Feature linked in featureClass.GetFeatures("FID_PRESSUREZONE = :fid", parameters))
                        {
                            var feature = linked;
                            feature.Attributes["FID_PRESSUREZONE"].Value = DBNull.Value;
                            featureClass.UpdateFeature(ref feature);
                        }
                    }
                }
                catch (Exception exception)
                {
                    WorkflowSupport.Application.MessageBox(string.Format(Resources.wfRemovePressurezoneErrorDeletingChild, exception.Message), Resources.genModulName);
                    return;
                }
            }
            // Without the box ticked, only the zone is deleted; its labels and the features' links
            // stay as they are.
            zone.FeatureClass.DeleteFeature(zone.FID);
        }

        /// <summary>
        /// Gives each network point (GA_POINT) of the plan asked for (WP or UeP) its generalised symbol
        /// (GA_GEN_WP_P / GA_GEN_UP_P, keyed by the point's attribute feature) where it has none: at the
        /// point, with its orientation.
        /// </summary>
        [WorkflowMethodDescription("gaCreateGeneralization", nameof(Resources.wfCreateGeneralization), PictureName, 8, ParentWorkflowName = WorkflowNameParentNodeAC, IsSystem = true, Target = ExecutionTarget.Client)]
        public void wfCreateGeneralization()
        {
            if (!LicenseAvailable()) return;
            CreateGeneralization();
        }

        internal void CreateGeneralization()
        {
            // Index 0 (WP) writes to GA_GEN_WP_P, index 1 (UeP) to GA_GEN_UP_P; a negative index
            // ends the workflow.
            var plan = Document.Map.GetKeyword(Resources.wfSelectWorldView, new[] { "WP", "UeP" });
            if (plan < 0) return;
            var genClass = Document.Connection.FeatureClasses[plan == 0 ? "GA_GEN_WP_P" : "GA_GEN_UP_P"];
            var pointClass = Document.Connection.FeatureClasses["GA_POINT"];
            WorkflowSupport.WorkflowExplorerFlyIn.SetWorkflowTitle(Resources.WorkflowGeneralization_GeneralizationsAreBeingCreated);
            var created = 0;
            // Only points linked to an attribute feature are read. Each is matched to existing
            // symbols by attribute FID and class ID, so a second point of the same attribute
            // feature, or a second run, adds no duplicate.
            foreach (Feature point in pointClass.GetFeatures("FID_ATTR IS NOT NULL"))
            {
                var attrFid = point.Attributes["FID_ATTR"].ValueLong;
                var attrClassId = point.Attributes["F_CLASS_ID_ATTR"].ValueLong;
                var parameters = new[]
                {
                    new DataParameter("attrFid", DbDataType.Int64, attrFid, ParameterDirection.Input),
                    new DataParameter("attrClassId", DbDataType.Int64, attrClassId, ParameterDirection.Input),
                };
                // Points without geometry are skipped as well and are not counted.
                if (point.Geometry == null || genClass.GetFeatureCount("FID_ATTR = :attrFid and F_CLASS_ID_ATTR = :attrClassId", parameters) > 0) continue;
                var gen = genClass.CreateFeature();
                gen.Geometry = point.Geometry;
                gen.Attributes["FID_ATTR"].Value = attrFid;
                gen.Attributes["F_CLASS_ID_ATTR"].Value = attrClassId;
                // FID_GEOM and F_CLASS_ID_GEOM point back to the GA_POINT the symbol was made
                // from.
                gen.Attributes["FID_GEOM"].Value = point.FID;
                gen.Attributes["F_CLASS_ID_GEOM"].Value = pointClass.ID;
                gen.Attributes["ORIENTATION"].Value = point.Attributes["ORIENTATION"].Value;
                genClass.InsertFeature(ref gen);
                created++;
            }
            // Reports how many symbols were inserted, e.g. 0 when every point already had one.
            WorkflowSupport.Application.MessageBox(string.Format(Resources.wfCreateGeneralization_Message, created), Resources.genModulName);
        }

        /// <summary>Highlights the network points that lie on a pipe line (GA_LINE) without the line being split there (not at its ends).</summary>
        [WorkflowMethodDescription("gaFindNonSplitPointOnPipe", nameof(Resources.wfFindNonSplitPointOnPipe), PictureName, 1, ParentWorkflowName = WorkflowNameParentNodeAN, IsSystem = true, Target = ExecutionTarget.Client)]
        public void wfFindNonSplitPointOnPipe()
        {
            if (!LicenseAvailable()) return;
            FindNonSplitPointOnPipe();
        }

        internal void FindNonSplitPointOnPipe()
        {
            var lineClass = Document.Connection.FeatureClasses["GA_LINE"];
            // A class tolerance of 0 or less is replaced by 0.001, which is then used both for the
            // search and for the end comparisons.
            var tolerance = lineClass.Tolerance > 0 ? lineClass.Tolerance : 0.001;
            var found = new FeatureList();
            foreach (Feature point in Document.Connection.FeatureClasses["GA_POINT"].GetFeatures())
            {
                // Features whose geometry is not a point are skipped.
                if (!(point.Geometry is Point position)) continue;
                // A point counts when some nearby line has neither its first nor its last vertex
                // at the point. For example, a point in the middle of an unsplit pipe matches, but
                // a point only at pipe ends does not.
                var onLine = lineClass.GetFeatures(true, position, tolerance).Cast<Feature>().Select(l => l.Geometry as LineString)
                    .Any(l => l != null && !l.First().Tolerance2DEquals(position, tolerance) && !l.Last().Tolerance2DEquals(position, tolerance));
                if (onLine) found.Add(point);
            }
            if (found.Count == 0)
            {
                WorkflowSupport.Application.MessageBox(Resources.wfMsgFinishedNoPointFeature, Resources.genModulName);
                return;
            }
            // The found points replace whatever was highlighted before.
            Document.Map.HighlightFeatures(found, HighlightModes.Replace, true);
        }

        /// <summary>The armature picked in the map (its network point) opens in its form, whose menu spreads the symbols around it.</summary>
        [WorkflowMethodDescription("gaSpreadNetworkPoints", nameof(Resources.wfSpreadNetworkPoints), PictureName, 2, ParentWorkflowName = WorkflowNameParentNodeAN, IsSystem = true, Target = ExecutionTarget.Client)]
        public void wfSpreadNetworkPoints()
        {
            if (!LicenseAvailable()) return;
            SpreadNetworkPoints();
        }

        internal void SpreadNetworkPoints()
        {
            if (!Document.Map.ChooseFeature(Resources.wfSPMsgSelectArmatureESC, out var feature, out _, out _, out _)) return;
            // A picked armature is used as it is. Otherwise its parent features are searched for a
            // GA_PO_AR_ARMATURE, so picking the network point geometry also works.
            var armature = feature.FeatureClass.Name == "GA_PO_AR_ARMATURE" ? feature
                : feature.ParentFeatures.Cast<Feature>().FirstOrDefault(f => f.FeatureClass.Name == "GA_PO_AR_ARMATURE");
            if (armature == null)
            {
                WorkflowSupport.Application.MessageBox(Resources.wfSPMsgSelectArmature, Resources.genModulName);
                return;
            }
            Document.OpenDialog(armature);
        }

        /// <summary>The report chosen in the wizard (OK or a double click) is previewed.</summary>
        [WorkflowMethodDescription("gaGenerateReport", nameof(Resources.wfGenerateReport), PictureName, 1, ParentWorkflowName = WorkflowNameParentNodeRP, IsSystem = true, Target = ExecutionTarget.Client)]
        public void wfGenerateReport()
        {
            if (!LicenseAvailable()) return;
            GenerateReport();
        }

        internal void GenerateReport()
        {
            var wizard = WorkflowContainerFactory.Create(WorkflowSupport, ContainerButtons.None, Resources.genModulName, false);
            wizard.Closed += wfGenerateReport_Closed;
            // The page offers all reports of the document's report engine, and its data is stored
            // under "reportData".
            var reportControl = WorkflowUserControlFactory.Create(new ChooseReportData(WorkflowSupport, "reportData", Document.ReportEngine.Reports(), Resources.genSettingsThema, "GenerateReportData"));
            if (reportControl is IChooseReportControl chooseReport)
            {
                // A double click previews the selected report at once, through the same ShowReport
                // path as OK.
                chooseReport.DoubleClick += (sender, e) => ShowReport((ChooseReportData)((IChooseReportControl)sender).Data);
            }
            wizard.AddUserControl(reportControl);
            WorkflowSupport.WorkflowExplorerFlyIn.ShowWorkflowContainer(wizard);
        }

        private void wfGenerateReport_Closed(object sender, EventArgs e)
        {
            var wizard = (IWorkflowContainer)sender;
            // On any result but OK, the controls are hidden and no report is shown.
            if (wizard.DialogResult != DialogResult.OK)
            {
                WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
                return;
            }
            ShowReport((ChooseReportData)wizard.DataList["reportData"]);
        }

        private void ShowReport(ChooseReportData reportData)
        {
            // With no report selected, nothing is previewed and the controls stay shown.
            if (reportData.SelectedReport == null) return;
            WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
            reportData.SelectedReport.PreView();
        }

        /// <summary>Digitizes features of the class until the user stops; answers them.</summary>
        private FeatureList DigitizeFeatures(string featureClassName, string prompt)
        {
            var featureClass = Document.Connection.FeatureClasses[featureClassName];
            if (featureClass == null)
            {
                // A missing class is reported as an invalid data model and an empty list is
                // returned, so callers such as CreateDamage loop over nothing.
                WorkflowSupport.Application.MessageBox(Resources.wfMsgErrorDataModelInvalid, Resources.genModulName);
                return new FeatureList();
            }
            return Document.Map.DigitizeFeatures(featureClass, featureClass.Type, prompt, null, false);
        }

        /// <summary>Digitizes utility geometries, each with a new attribute feature of the attribute class.</summary>
        private void DigitizeUtilityFeatures(string geometryClassName, string attributeClassName)
        {
            var attributeClass = Document.Connection.FeatureClasses[attributeClassName];
            var geometryClass = Document.Connection.FeatureClasses[geometryClassName];
            if (attributeClass == null || geometryClass == null)
            {
                WorkflowSupport.Application.MessageBox(Resources.wfMsgErrorDataModelInvalid, Resources.genModulName);
                return;
            }
            foreach (Feature digitized in Document.Map.DigitizeFeatures(geometryClass, geometryClass.Type, string.Format(Resources.wfMsgDigitizeESC, attributeClass.Caption), null, false))
            {
                var geometry = digitized;
                // The attribute feature is inserted first, so its FID is known before the geometry
                // is linked; no attributes of its own are set here.
                var attribute = attributeClass.CreateFeature();
                attributeClass.InsertFeature(ref attribute);
                geometry.Attributes["FID_ATTR"].Value = attribute.FID;
                // F_CLASS_ID_ATTR records which attribute class FID_ATTR refers to, because one
                // geometry class serves several attribute classes.
                geometry.Attributes["F_CLASS_ID_ATTR"].Value = attributeClass.ID;
                geometryClass.UpdateFeature(ref geometry);
            }
        }
    }
}
