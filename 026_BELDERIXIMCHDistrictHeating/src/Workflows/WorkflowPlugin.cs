/*
 * Provides the district heating workflows: segment creation, site creation, generalization and the
 * search for non-split points on pipes. Each public entry point first checks the licence and then,
 * except for segment creation, calls CheckWorkflowStartConditions. It then shows a control or a
 * container in the workflow fly-in. For site creation and generalization, the real work runs in
 * the container's Closed handler, and only when the dialog result is OK. Site creation runs a
 * loop, one site per pass. Each pass digitizes the geometries, inserts a DH_SITE feature, links
 * the geometries through FID_SITE and places a label. The DH utility is cached and is looked up
 * again after the meta tables reload.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Workflows;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Functions;
using BELDERIX.IM.API.Licensing;
using System;
using System.IO;
using System.Reflection;
using Autodesk.Map.IM.Workflows.Forms;
using BELDERIX.IM.API.Workflows;
using BELDERIX.IM.CH.DistrictHeating.Properties;
using Autodesk.Map.IM.Data.Doc.Topologies;
using Autodesk.Map.IM.Data.ObjectModel.Configurations;
using Autodesk.Map.IM.Data.Transactions;
using Autodesk.Map.IM.Workflows.Forms.Builder;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.API.Utility;
using BELDERIX.IM.CH.DistrictHeating.Workflows.Forms;
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.ImageResources.Tiff;
using System.Linq;
using Attribute = System.Attribute;
using Autodesk.Map.IM.Data.Calc;
using Autodesk.Map.IM.LogicalTopology;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.DistrictHeating.Workflows
{
    internal class WorkflowPlugin : WorkflowPlugIn
    {
        #region Fields

        /// <summary>
        /// Parent nodes for the workflows below. SegmentCreation, SiteCreation and
        /// wfCreateGeneralization sit under the acquisition node, and wfFindNonSplitPointOnPipe
        /// sits under the analysis node.
        /// </summary>
        internal const string WorkflowNameParentNodeAC = "GBDH_ACQUISITION";
        internal const string WorkflowNameParentNodeAN = "GBDH_ANALYSIS";
        internal const string WorkflowNameParentNodeRP = "GBDH_REPORT";
        /// <summary>
        /// Key into Connection.Utilities, read by the Utility property.
        /// </summary>
        internal const string UtilityName = "DH";

        /// <summary>
        /// Cache behind the Utility property. Connection_MetaTablesLoaded sets it to null so that
        /// the next read fetches the utility again.
        /// </summary>
        private Autodesk.Map.IM.Data.Utility _utility;
        /// <summary>
        /// Holds the MetaTablesLoaded handler once it is attached. Utility checks this field for
        /// null so that it subscribes only once.
        /// </summary>
        private EventHandler _metaTablesLoaded;
        /// <summary>
        /// Data keys passed to FindNonSplitPointOnSectionContainerBuilder. The search container is
        /// configured entirely by these three static values.
        /// </summary>
        private static readonly FindNonSplitPointOnSectionContainerBuilder.DataIdentifiers FindNonSplitPointsDataIdentifiers
            = new FindNonSplitPointOnSectionContainerBuilder.DataIdentifiers("ChosenFeatureClassData", "ChosenFeatureData");

        /// <summary>
        /// Module name and the acquisition parent node, passed to the builder as its resources.
        /// </summary>
        private static readonly FindNonSplitPointOnSectionContainerBuilder.ResourcesData FindNonSplitPointsResourcesData
            = new FindNonSplitPointOnSectionContainerBuilder.ResourcesData(
                Resources.genModulName, WorkflowNameParentNodeAC);

        /// <summary>
        /// Settings section and key that the builder uses for its stored setting.
        /// </summary>
        private static readonly FindNonSplitPointOnSectionContainerBuilder.SettingsData FindNonSplitPointsSettingsData
            = new FindNonSplitPointOnSectionContainerBuilder.SettingsData(
                "BELDERIX.IM.CH.DistrictHeating", "LastFClassPointSplitOnPipe");
        #endregion Fields

        #region Methods (Public)

        /// <summary>
        /// Unlike the other entry points, this workflow shows a control directly. It skips
        /// CheckWorkflowStartConditions and attaches no Closed handler.
        /// </summary>
        [WorkflowMethodDescription("SegmentCreation", "wfSegmentCreation",
                               "WorkflowNORLAVANGeneral_16.png",
                               1, ParentWorkflowName = WorkflowNameParentNodeAC, IsSystem = true,
                               Target = Autodesk.Map.IM.Data.Workflow.ExecutionTarget.Windows)]
        public void SegmentCreation()
        {

            // ####### start: check license #########
            if (!LicenseAvailable())
            {
                // The workflow ends here with no message of its own.
                return;
            }
           
            // ####### end: check license #########
            var control = new WfSegmentCreation(WorkflowSupport);
            // The control goes straight into the fly-in, not into a workflow container.
            WorkflowSupport.WorkflowExplorerFlyIn.ShowControl(control);
            WorkflowSupport.WorkflowExplorerFlyIn.SetWorkflowTitle(Properties.Resources.wfSegmentCreation);
        }

        [WorkflowMethodDescription("SiteCreation", "wfSiteCreation",
                                   "WorkflowNORLAVANGeneral_16.png",
                                   2, ParentWorkflowName = WorkflowNameParentNodeAC, IsSystem = true,
                                   Target = Autodesk.Map.IM.Data.Workflow.ExecutionTarget.Windows)]
        public void SiteCreation()
        {
            // ####### start: check license #########
            if (!LicenseAvailable())
            {
                return;
            }
            // ####### end: check license #########
            CreateSite();
        }

        /// <summary>The site creation past the licence check.</summary>
        internal void CreateSite()
        {
            // The graphic check is on and the topology check is off. The map must be connected,
            // and the user may be asked to connect, but an uninitialized topology does not block
            // site creation.
            if (CheckWorkflowStartConditions(base.Document, Utility, SiteCreation, true, false))
            {
                // The container has no buttons of its own. All digitizing happens later, in
                // Container_Closed.
                var workflowContainer = WorkflowContainerFactory.Create(
                   base.WorkflowSupport,
                   ContainerButtons.None,
                   Properties.Resources.genModulName);
                // Container_Closed runs the site digitizing loop after the container closes.
                workflowContainer.Closed += Container_Closed;

                // control
                var fcRefSite = Document.Connection.FeatureClasses["DH_SITE"];
                var userControlSite = WorkflowUserControlFactory.Create(
                    new RefFeatureData(WorkflowSupport,
                                       "refData",
                                       fcRefSite,
                                       $"{fcRefSite.Caption}"));

                // additional geoms
                var userControlAdditionalGeom = WorkflowUserControlFactory.Create(new WorkflowControlCSadditionalGeom(
                                                                                      WorkflowSupport,
                                                                                      "additionalGeomData",
                                                                                      Properties.Resources.WorkflowPlugin_SiteCreation_Prompt,
                                                                                      Resources.genSettingsThema,
                                                                                      "wfCSadditionalGeom"));
                // add to container
                workflowContainer.AddUserControl(userControlSite);
                workflowContainer.AddUserControl(userControlAdditionalGeom);

                base.WorkflowSupport.WorkflowExplorerFlyIn.ShowWorkflowContainer(workflowContainer);
            }
        }
        /// <summary>
        /// Each pass of the loop creates one site. It digitizes the master polygon, inserts a
        /// DH_SITE feature, writes that FID to FID_SITE, flags IS_MAIN_SURFACE, adds the checked
        /// optional geometries and places a label. The loop ends only through a break, when any
        /// digitizing step returns null. A site inserted in that pass keeps its master polygon and
        /// any geometries drawn before the break.
        /// </summary>
        private void Container_Closed(object sender, EventArgs e)
        {
            var workflowContainer = sender as IWorkflowContainer;

            // Any result other than OK clears the fly-in and creates no feature.
            if (workflowContainer.DialogResult != System.Windows.Forms.DialogResult.OK)
            {
                base.WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
                return;
            }

            // get the data
            var userParamRefSite = workflowContainer.DataList[base.WorkflowHelper.RefFeatureKeyName];
            // The checked state of the three items decides which optional geometries are
            // requested, and the same choice applies in every pass of the loop.
            var userParamAdditionalGeom = workflowContainer.DataList["additionalGeomData"] as WorkflowControlCSadditionalGeom;

            var fcSite = Document.Connection.FeatureClasses["DH_SITE"];
            // Both the master surface and the optional areas go into DH_SITE_POLYGON. Only the
            // master list gets IS_MAIN_SURFACE set.
            var fcSurface = Document.Connection.FeatureClasses["DH_SITE_POLYGON"];
            var fcLine = Document.Connection.FeatureClasses["DH_SITE_LINE"];
            var fcPoint = Document.Connection.FeatureClasses["DH_SITE_POINT"];

            // The finally block hides the fly-in controls whether the loop ends by a break or by
            // an exception.
            try
            {
                // digitize master polygon
                var digiMaster = true;
                // digiMaster is never set to false, so the user creates site after site until a
                // digitizing step returns null.
                while (digiMaster)
                {

                    // digitize master polygon
                    var wkbMaster = DigitizeSiteGeom(fcSurface, Properties.Resources.WorkflowPlugin_MainSurface, digitizeMultiple: false);

                    // Nothing was drawn, so the loop ends before a site is inserted for this pass.
                    if (wkbMaster == null)
                    {
                        break;
                    }

                    // create FclassSite
                    var fSite = fcSite.CreateFeature();
                    fcSite.InsertFeature(ref fSite);

                    // show on map and get FID
                    base.WorkflowSupport.WorkflowExplorerFlyIn.RegisterFeatureForLaterDisplay(fSite);

                    // Update Fclass FID Site        
                    wfSiteUpdateFIDSite(wkbMaster, fcSurface, fSite.FID);

                    // Update Fclass IS_MAIN_SURFACE
                    wfSiteUpdateIsMainSurface(wkbMaster, fcSurface);

                    // digitize the Option Area / Line / Point
                    if (userParamAdditionalGeom.SurfaceItem.Checked)
                    {
                        // Optional geometries may be digitized as several parts.
                        var wkbArea = DigitizeSiteGeom(fcSurface, Properties.Resources.WorkflowPlugin_Option_Area, true);
                        if (wkbArea == null)
                        {
                            // Escaping an optional step ends the whole loop, not only this step.
                            // The inserted site keeps its master polygon but gets no label in this
                            // pass.
                            break;
                        }

                        // Update Fclass FID Site
                        wfSiteUpdateFIDSite(wkbArea, fcSurface, fSite.FID);
                    }

                    // Same pattern for lines. If nothing is drawn, the loop also ends, and the
                    // point step and the label are skipped.
                    if (userParamAdditionalGeom.LineItem.Checked)
                    {
                        var wkbLine = DigitizeSiteGeom(fcLine, Properties.Resources.WorkflowPlugin_Option_Line, digitizeMultiple: true);
                        if (wkbLine == null)
                        {
                            break;
                        }

                        // Update Fclass FID Site
                        wfSiteUpdateFIDSite(wkbLine, fcLine, fSite.FID);

                    }
                    if (userParamAdditionalGeom.PointItem.Checked)
                    {
                        var wkbPoint = DigitizeSiteGeom(fcPoint, Properties.Resources.WorkflowPlugin_Option_Point, digitizeMultiple: true);
                        if (wkbPoint == null)
                        {
                            break;
                        }

                        // Update Fclass FID Site
                        wfSiteUpdateFIDSite(wkbPoint, fcPoint, fSite.FID);
                    }

                    // place label
                    var labelDef = fcSite.LabelDefinitions.FirstOrDefault(item => item.ID == 9018);
                    if (labelDef != null)
                    {
                        fcSite.InsertLabelFeature(fSite.FID, labelDef);
                    }
                }
            }
            finally
            {
                base.WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
            }
        }

        /// <summary>
        /// Shows the escape prompt and delegates to wfSiteDigiFeature, which shows the same
        /// formatted message again before digitizing. Returns null when nothing was drawn.
        /// </summary>
        private FeatureList DigitizeSiteGeom(FeatureClass featureClass, string prompt, bool digitizeMultiple)
        {
            base.WorkflowSupport.WorkflowExplorerFlyIn.ShowMessage(string.Format(Resources.wfMsgDigitizeESC, prompt));
            var wkb = wfSiteDigiFeature(featureClass, prompt, digitizeMultiple);

            return wkb;
        }

        private FeatureList wfSiteDigiFeature(FeatureClass featureClass, String MsgTitle, bool digitizeMultiple)
        {
            base.WorkflowSupport.WorkflowExplorerFlyIn.ShowMessage(string.Format(Resources.wfMsgDigitizeESC,
                                                                                 MsgTitle));
            // digitizeSinglePart is the inverse of digitizeMultiple. The prompt given to the map
            // is built from the feature class caption, not from MsgTitle.
            var wkb = base.WorkflowSupport.Document.Map.DigitizeFeatures(featureClass,
                                                                         featureClass.Type,
                                                                         string.Format(string.Format(Resources.wfMsgDigitize, featureClass.Caption)),
                                                                         null,
                                                                         digitizeSinglePart: !digitizeMultiple);
            // An empty list is turned into null, so callers detect a cancelled step with a single
            // null test.
            if (wkb.Count > 0)
            {
                return wkb;
            }
            return null;
        }
        /// <summary>
        /// Writes fidSite into FID_SITE of each feature in the list that belongs to fcFeature, and
        /// saves it with UpdateFeature. For example, three lines drawn in DH_SITE_LINE with site
        /// FID 42 give three updates, each setting FID_SITE to 42. A class without the FID_SITE
        /// attribute is left untouched.
        /// </summary>
        private void wfSiteUpdateFIDSite(FeatureList featureList, FeatureClass fcFeature, long fidSite)
        {
            if (fcFeature.Attributes.IndexOf("FID_SITE") == -1)
            {
                return;
            }

            // Update
            for (var iCount = 0; iCount < featureList.Count; iCount++)
            {
                var feature = featureList[iCount];
                // Features of any other class in the list are skipped.
                if (feature.FeatureClass.Equals(fcFeature))
                {
                    feature.Attributes["FID_SITE"].Value = fidSite;
                    fcFeature.UpdateFeature(ref feature);
                }
            }
        }
        /// <summary>
        /// Sets IS_MAIN_SURFACE to 1 on the first feature of the list only, and only if that
        /// feature belongs to fcFeature. It returns without changes when the attribute is missing
        /// or the list is empty.
        /// </summary>
        private void wfSiteUpdateIsMainSurface(FeatureList mainSurface, FeatureClass fcFeature)
        {
            if (fcFeature.Attributes.IndexOf("IS_MAIN_SURFACE") == -1 || mainSurface.Count < 1)
            {
                return;
            }

            // Update
            var feature = mainSurface[0];
            if (feature.FeatureClass.Equals(fcFeature))
            {
                feature.Attributes["IS_MAIN_SURFACE"].Value = 1;
                fcFeature.UpdateFeature(ref feature);
            }
        }
        #endregion

        #region Methods (Public)

        [WorkflowMethodDescription("dhCreateGeneralization", "wfCreateGeneralization", "WorkflowNORLAVANGeneral_16.png",
                                   15, ParentWorkflowName = WorkflowNameParentNodeAC, IsSystem = true,
                                   Target = Autodesk.Map.IM.Data.Workflow.ExecutionTarget.Windows)]
        public void wfCreateGeneralization()
        {
            // ####### start: check license #########
            if (!LicenseAvailable())
            {
                return;
            }
            // ####### end: check license #########
            CreateGeneralization();
        }

        /// <summary>The generalization past the licence check.</summary>
        internal void CreateGeneralization()
        {
            // Same start conditions as site creation: a connected map is required, and the
            // topology is not checked.
            if (CheckWorkflowStartConditions(base.Document, Utility, wfCreateGeneralization, true, false))
            {
                var workflowContainer = WorkflowContainerFactory.Create(
                   base.WorkflowSupport,
                   ContainerButtons.None,
                   Properties.Resources.genModulName);

                // The helper adds the generalization controls to the container. The container it
                // returns is the one shown, and Closed was already subscribed on the container
                // passed in.
                var generalizationHelper = new WorkflowGeneralisationHelper();

                workflowContainer.Closed += this.WorkflowContainer_Closed;

                // Add the Generalization Controls...
                workflowContainer = generalizationHelper.AddControlsToWorkflowContainer(workflowContainer, WorkflowSupport, Properties.Resources.genSettingsThema);

                base.WorkflowSupport.WorkflowExplorerFlyIn.ShowWorkflowContainer(workflowContainer);
            }
        }
        /// <summary>
        /// On OK, Generalization runs on the container's DataList, and the fly-in controls are
        /// hidden afterwards. On any other result, UserCancelledDialog hides them and the method
        /// returns.
        /// </summary>
        private void WorkflowContainer_Closed(object sender, EventArgs e)
        {
            var workflowContainer = (IWorkflowContainer)sender;

            if (UserCancelledDialog(workflowContainer))
            {
                return;
            }

            new Generalization(Document, workflowContainer.DataList).GeneralizeFeatures();

            base.WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
        }

        /// <summary>
        /// Returns true for any result other than OK and hides the fly-in controls as it does so,
        /// so callers only need to return.
        /// </summary>
        private bool UserCancelledDialog(IWorkflowContainer workflowContainer)
        {
            if (workflowContainer.DialogResult != System.Windows.Forms.DialogResult.OK)
            {
                base.WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();

                return true;
            }

            return false;
        }

        /// <summary>
        /// Runs the checks in order: the utility exists, then the topology is initialized, then the
        /// map is connected. The first failure returns false. The first two failures show a message
        /// box with the module name as its title. The map check may instead ask the user to
        /// connect.
        /// </summary>
        internal static bool CheckWorkflowStartConditions(Autodesk.Map.IM.Forms.Document document, Autodesk.Map.IM.Data.Utility utilityToCheck,
            GenericDelegate workflowMethod, bool checkGraphic, bool checkTopology)
        {
            if (utilityToCheck == null)
            {
                document.ApplicationObject.MessageBox(Resources.wfMsgErrorDataModelInvalid, Resources.genModulName);
                return false;
            }
            // A utility without a topology passes even when checkTopology is true.
            if (checkTopology && utilityToCheck.Topology != null && !utilityToCheck.Topology.Initialized)
            {
                document.ApplicationObject.MessageBox(string.Format(Resources.wfMsgErrorTopologyNotInitialized, utilityToCheck.Topology.Name), Resources.genModulName);
                return false;
            }
            // The user may connect now. If they don't, the method returns false without a further
            // message.
            if (checkGraphic && !document.Map.IsConnected(askToConnect: true))
            {
                return false;
            }

            return true;
        }

        [WorkflowMethodDescription("waFindNonSplitPointOnPipe", "wfFindNonSplitPointOnPipe",
                                  "WorkflowNORLAVANGeneral_16.png", 1,
                                  ParentWorkflowName = WorkflowNameParentNodeAN, IsSystem = true,
                                  Target = Autodesk.Map.IM.Data.Workflow.ExecutionTarget.Windows)]
        public void wfFindNonSplitPointOnPipe()
        {
            // ####### start: check license #########
            if (!LicenseAvailable())
            {
                return;
            }
            // ####### end: check license #########

            if (CheckWorkflowStartConditions(base.Document, Utility, wfFindNonSplitPointOnPipe, checkGraphic: true, checkTopology: true))
            {
                // The builder creates the whole container from the three static configuration
                // values. No Closed handler is attached here.
                var builder = new FindNonSplitPointOnSectionContainerBuilder(
                    base.WorkflowSupport, Utility, FindNonSplitPointsDataIdentifiers, FindNonSplitPointsResourcesData,
                    FindNonSplitPointsSettingsData);

                var workflowContainer = builder.BuildContainer();

                base.WorkflowSupport.WorkflowExplorerFlyIn.ShowWorkflowContainer(workflowContainer);
            }
        }
        /// <summary>
        /// Hides the fly-in controls when the container closes with a result other than OK, and
        /// does nothing on OK.
        /// </summary>
        public void waFindNonSplitPointOnPipe_Closed(object sender, EventArgs e)
        {
            var workflowContainer = sender as IWorkflowContainer;

            if (workflowContainer.DialogResult != System.Windows.Forms.DialogResult.OK)
            {
                base.WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
                return;
            }
        }
        #endregion Methods (Public)

        #region Methods (Private)

        /// <summary>
        /// Drops the cached utility after the meta tables reload, so the next Utility read fetches
        /// it again.
        /// </summary>
        private void Connection_MetaTablesLoaded(object sender, EventArgs e)
        {
            _utility = null;
        }

        /// <summary>
        /// Looks up the DH utility lazily. The first read also subscribes to MetaTablesLoaded, and
        /// later reads reuse the cache until that event clears it.
        /// </summary>
        private Autodesk.Map.IM.Data.Utility Utility
        {
            get
            {
                if (_metaTablesLoaded == null)
                {
                    _metaTablesLoaded = Connection_MetaTablesLoaded;
                    Document.Connection.MetaTablesLoaded += _metaTablesLoaded;
                }

                if (_utility == null)
                {
                    _utility = base.Document.Connection.Utilities[UtilityName];
                }

                return _utility;
            }
        }

        /// <summary>
        /// Finds the product by the assembly's product name and uses its title, which is null if no
        /// product matches. It then asks the license manager to activate the licence for this
        /// assembly. The result decides whether each public workflow entry point continues.
        /// </summary>
        private bool LicenseAvailable()
        {
            var currAssembly = this.GetType().Assembly;
            var assemblyProductAttribute = Attribute.GetCustomAttributes(currAssembly, typeof(AssemblyProductAttribute));
            // The product name comes from the first AssemblyProductAttribute on this assembly.
            var assemblyProductName = ((AssemblyProductAttribute)assemblyProductAttribute.FirstOrDefault()).Product;

            var product = ProductManager.GetInstance().GetProductByName(assemblyProductName);
            string licProductTitle = product?.Title;

            // A missing licence is reported and the workflow just ends; the application stays.
            return LicenseManager.GetInstance().ActivateLicenseV4(currAssembly, licProductTitle, Resources.genModulName, true, false);
        }
        #endregion
    }
}
