/*
 * Connects a cadastral data model to the host map application as a document plug-in. On load it
 * checks the module license, subscribes to the map's digitize events, registers an extra job
 * attribute for a new enough data model, and supplies plan extents to point numbering. When menus
 * are built it adds workflow entries to feature-class context menus, and each click runs an
 * acquisition workflow through CallWorkflow with one lazily created WorkflowSupport. While lines
 * of three real-estate line classes are digitized, it puts a ClassicDigitize service in place if
 * needed so each picked point can be checked against boundary points and PCPs, then restores the
 * earlier service. Map_BeforeDigitizeFeatures and Map_AfterDigitizeFeatures must run as a pair,
 * because they share previouslyRegisteredService.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Autodesk.Map.IM.BaseFeatureRules.PointNumbering.Administrator;
using Autodesk.Map.IM.BaseFeatureRules.PointNumbering.Layer;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Doc.Topologies;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Map.MapLogic;
using Autodesk.Map.IM.Map.MapServices.DigitizeService;
using Autodesk.Map.IM.MapConnector.ClassicDigitizeService;
using Autodesk.Map.IM.Workflows;
using log4net;
using BELDERIX.API.Licensing;
using BELDERIX.IM.CH.LandCH.API;
using BELDERIX.IM.CH.LandCH.Constants;
using BELDERIX.IM.CH.LandCH.Workflows;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.AreaTopology.Analysis;
using Autodesk.Map.IM.PlaneGeometry;

using Resources = BELDERIX.IM.CH.LandCH.Properties.Resources;

namespace BELDERIX.IM.CH.LandCH
{
    /// <summary>
    /// Subclasses the host DocumentPlugIn. The host drives it through OnLoad, OnUnload, the
    /// InitMenus event and the map digitize events wired up below.
    /// </summary>
    public class DocumentPlugIn : Autodesk.Map.IM.Forms.DocumentPlugIn
    {
        /// <summary>
        /// One static logger is shared by every instance. It records menus that could not be found
        /// while menus are built.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(DocumentPlugIn));
        /// <summary>
        /// Used as the caption of mi1stSeparator wherever that item is added to a context menu.
        /// </summary>
        private const string MenuItemSeparatorString = "-";

        /// <summary>
        /// CallWorkflow reads Target from this delegate, so it must be bound to an instance method
        /// of a WorkflowPlugIn object rather than a static method or lambda.
        /// </summary>
        private delegate void WorkflowCallee();

        /// <summary>
        /// Created on the first CallWorkflow and then handed to every later workflow, so all
        /// workflows launched from this plug-in share one instance.
        /// </summary>
        private WorkflowSupport workflowSupport;
        /// <summary>
        /// Holds the digitize service that Map_BeforeDigitizeFeatures removed, so
        /// Map_AfterDigitizeFeatures can register it again. It stays null when a ClassicDigitize
        /// was already registered, which tells the after-handler there is nothing to restore.
        /// </summary>
        private Autodesk.Map.IM.Services.IService previouslyRegisteredService;
        /// <summary>
        /// Holds the IDs of the feature classes whose digitizing needs the point check. It stays
        /// null until IsDigitizeCheckNeeded first succeeds and is then reused for the life of the
        /// plug-in.
        /// </summary>
        private HashSet<long> digitizeCheckFeatureClassId;

        /// <summary>
        /// These menu items are fields so that one instance, with one Click handler, can be added
        /// to several context menus. For example, miBuildingCreation goes into six different menus.
        /// </summary>
        public MenuItem mi1stSeparator = new MenuItem();
        public MenuItem miCreateProperty = new MenuItem();
        public MenuItem miCreateLandCover = new MenuItem();
        public MenuItem miCreateSingleObject = new MenuItem();
        public MenuItem miCreateName = new MenuItem();
        public MenuItem miCreateServitude = new MenuItem();
        public MenuItem miCreateLocation = new MenuItem();
        public MenuItem miSplitRealEstate = new MenuItem();
        public MenuItem miMergeRealEstate = new MenuItem();
        public MenuItem miBuildingCreation = new MenuItem();

        public DocumentPlugIn()
        {
            // Subscribing in the constructor means the menu handler is attached before any host
            // event that follows construction.
            this.InitMenus += new Autodesk.Map.IM.Forms.Events.MenusEventHandler(this.DocumentPlugIn_InitMenus);
        }

        #region Plug Events overriden

        /// <summary>
        /// Calls the base first, then validates the license. The remaining setup runs only when a
        /// document exists and its connection is open; otherwise the plug-in loads without hooks.
        /// </summary>
        public override void OnLoad(object sender, EventArgs e)
        {
            base.OnLoad(sender, e);

            // License errors reported to the callback are logged under the runtime type of the
            // plug-in rather than thrown from here.
            new LicenseManager(Resources.genModulName,
                licenseError => { LogManager.GetLogger(GetType()).Error(licenseError.ToString()); })
                .ActivateAndValidateV3(GetType().Assembly);

            if (Document != null && Connection != null && Connection.IsOpen)
            {
                // The digitize hooks need a map. Registering the job attribute and the
                // point-numbering callback does not depend on a map.
                if (Document.Map != null)
                {
                    Document.Map.BeforeDigitizeFeatures += new EventHandler<BeforeDigitizeFeaturesEventArgs>(this.Map_BeforeDigitizeFeatures);
                    Document.Map.AfterDigitizeFeatures += new EventHandler<AfterDigitizeFeaturesEventArgs>(this.Map_AfterDigitizeFeatures);
                }

                // The data model version is looked up by its code. The extra attribute is
                // registered only from version 1.0.0 upward, so older models get no IS_MAINTENANCE
                // job attribute.
                if (Connection.Versions[DataModelConstant.LANDCHDATAMODELCODE].VersionNumber >= new VersionNumber(1, 0, 0))
                {
                    // Declares a boolean attribute named IS_MAINTENANCE, flagged as extended, for
                    // registration on jobs.
                    FieldAttribute isMaintenance = new FieldAttribute("IS_MAINTENANCE", typeof(Boolean)) { IsExtendedAttribute = true };
                    Document.Connection.Jobs.TryRegisterAdditionalAttribute(isMaintenance);
                }

                // Point-numbering administration will call GetPointNumberRasterPlanDefinitions to
                // get plan extents. OnUnload deregisters the same method group with the same
                // connection.
                PointNumberAdminPage.RegisterRasterPlanDefinitionEvent(Document.Connection, GetPointNumberRasterPlanDefinitions);
            }
        }

        /// <summary>
        /// Undoes the subscriptions made in OnLoad after calling the base. All three removals are
        /// guarded by the document and its map being present.
        /// </summary>
        public override void OnUnload(object sender, EventArgs e)
        {
            base.OnUnload(sender, e);

            if (Document != null && Document.Map != null)
            {
                // Removing a newly built delegate works because delegates compare equal when their
                // target and method match, so the handlers added in OnLoad are detached.
                Document.Map.BeforeDigitizeFeatures -= new EventHandler<BeforeDigitizeFeaturesEventArgs>(this.Map_BeforeDigitizeFeatures);
                Document.Map.AfterDigitizeFeatures -= new EventHandler<AfterDigitizeFeaturesEventArgs>(this.Map_AfterDigitizeFeatures);

                PointNumberAdminPage.DeRegisterRasterPlanDefinitionEvent(Document.Connection, GetPointNumberRasterPlanDefinitions);
            }
        }

        #endregion // Plug Events overriden

        /// <summary>
        /// Shorthand for the document's connection, used by OnLoad's open-connection check.
        /// </summary>
        internal TBConnection Connection
        {
            get
            {
                return Document.Connection;
            }
        }

        #region Init of context menritems

        /// <summary>
        /// Builds the context menus only when the running product is Application or Desktop. Each
        /// target menu is looked up by name; when found it receives the shared separator and one or
        /// more workflow items. A missing menu is only logged, so one absent menu never blocks the
        /// others.
        /// </summary>
        private void DocumentPlugIn_InitMenus(object sender, Autodesk.Map.IM.Forms.Events.MenusEventArgs e)
        {
            if ((Autodesk.Map.IM.Config.Product)Autodesk.Map.IM.Config.ProductInfo.Application == Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning
                || (Autodesk.Map.IM.Config.Product)Autodesk.Map.IM.Config.ProductInfo.Desktop == Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning)
            {
                // Each kind of object is tried under two menu names, for example LM_OW_PROPERTY
                // and LM_OWNERSHIP, and each lookup is handled on its own.
                Menu mOwnerProperty = e.Menus.Item("LM_OW_PROPERTY");
                if (mOwnerProperty != null)
                {
                    MenuItems miCol = mOwnerProperty.MenuItems;
                    miCol.Add(mi1stSeparator, MenuItemSeparatorString);
                    // The caption is the WorkflowContextMenuName template filled with the
                    // workflow's own caption resource, so every workflow entry shares one wording
                    // pattern.
                    miCol.Add(miCreateProperty, String.Format(Properties.Resources.WorkflowContextMenuName, Properties.Resources.WorkflowCaptionCreateProperty));
                }
                else
                {
                    Log.ErrorFormat("Failed to add context menu '{0}'", "LM_OW_PROPERTY");
                }

                Menu mOwnership = e.Menus.Item("LM_OWNERSHIP");
                if (mOwnership != null)
                {
                    MenuItems miCol = mOwnership.MenuItems;
                    miCol.Add(mi1stSeparator, MenuItemSeparatorString);
                    miCol.Add(miCreateProperty, String.Format(Properties.Resources.WorkflowContextMenuName, Properties.Resources.WorkflowCaptionCreateProperty));
                }
                else
                {
                    Log.ErrorFormat("Failed to add context menu '{0}'", "LM_OWNERSHIP");
                }

                Menu mLcSurface = e.Menus.Item("LM_LC_SURFACE");
                if (mLcSurface != null)
                {
                    MenuItems miCol = mLcSurface.MenuItems;
                    miCol.Add(mi1stSeparator, MenuItemSeparatorString);
                    // Land-cover surfaces get two entries: creating land cover and creating a
                    // building.
                    miCol.Add(miCreateLandCover, String.Format(Properties.Resources.WorkflowContextMenuName, Properties.Resources.WorkflowCaptionCreateLandCover));
                    miCol.Add(miBuildingCreation, String.Format(Properties.Resources.WorkflowContextMenuName, Properties.Resources.WorkflowCaptionBuilding));
                }
                else
                {
                    Log.ErrorFormat("Failed to add context menu '{0}'", "LM_LC_SURFACE");
                }

                Menu mLandCover = e.Menus.Item("LM_LAND_COVER");
                if (mLandCover != null)
                {
                    MenuItems miCol = mLandCover.MenuItems;
                    miCol.Add(mi1stSeparator, MenuItemSeparatorString);
                    miCol.Add(miCreateLandCover, String.Format(Properties.Resources.WorkflowContextMenuName, Properties.Resources.WorkflowCaptionCreateLandCover));
                    miCol.Add(miBuildingCreation, String.Format(Properties.Resources.WorkflowContextMenuName, Properties.Resources.WorkflowCaptionBuilding));
                }
                else
                {
                    Log.ErrorFormat("Failed to add context menu '{0}'", "LM_LAND_COVER");
                }

                Menu mSoSingleObject = e.Menus.Item("LM_SO_SINGLE_OBJECT");
                if (mSoSingleObject != null)
                {
                    MenuItems miCol = mSoSingleObject.MenuItems;
                    miCol.Add(mi1stSeparator, MenuItemSeparatorString);
                    miCol.Add(miCreateSingleObject, String.Format(Properties.Resources.WorkflowContextMenuName, Properties.Resources.WorkflowCaptionCreateSingleObject));
                    miCol.Add(miBuildingCreation, String.Format(Properties.Resources.WorkflowContextMenuName, Properties.Resources.WorkflowCaptionBuilding));
                }
                else
                {
                    Log.ErrorFormat("Failed to add context menu '{0}'", "LM_SO_SINGLE_OBJECT");
                }

                // Reuses the variable for the second menu name of single objects. The same
                // separator and item instances are added again.
                mSoSingleObject = e.Menus.Item("LM_SINGLE_OBJECTS");
                if (mSoSingleObject != null)
                {
                    MenuItems miCol = mSoSingleObject.MenuItems;
                    miCol.Add(mi1stSeparator, MenuItemSeparatorString);
                    miCol.Add(miCreateSingleObject, String.Format(Properties.Resources.WorkflowContextMenuName, Properties.Resources.WorkflowCaptionCreateSingleObject));
                    miCol.Add(miBuildingCreation, String.Format(Properties.Resources.WorkflowContextMenuName, Properties.Resources.WorkflowCaptionBuilding));
                }
                else
                {
                    Log.ErrorFormat("Failed to add context menu '{0}'", "LM_SINGLE_OBJECTS");
                }

                Menu mNaLocalName = e.Menus.Item("LM_NA_LOCAL_NAME");
                if (mNaLocalName != null)
                {
                    MenuItems miCol = mNaLocalName.MenuItems;
                    miCol.Add(mi1stSeparator, MenuItemSeparatorString);
                    miCol.Add(miCreateName, String.Format(Properties.Resources.WorkflowContextMenuName, Properties.Resources.WorkflowCaptionCreateName));
                }
                else
                {
                    Log.ErrorFormat("Failed to add context menu '{0}'", "LM_NA_LOCAL_NAME");
                }

                // Names are offered under four menu names (local name, place name, named locality
                // and names). Each one receives the same miCreateName item.
                mNaLocalName = e.Menus.Item("LM_NA_PLACE_NAME");
                if (mNaLocalName != null)
                {
                    MenuItems miCol = mNaLocalName.MenuItems;
                    miCol.Add(mi1stSeparator, MenuItemSeparatorString);
                    miCol.Add(miCreateName, String.Format(Properties.Resources.WorkflowContextMenuName, Properties.Resources.WorkflowCaptionCreateName));
                }
                else
                {
                    Log.ErrorFormat("Failed to add context menu '{0}'", "LM_NA_PLACE_NAME");
                }

                mNaLocalName = e.Menus.Item("LM_NA_NAMED_LOCALITY");
                if (mNaLocalName != null)
                {
                    MenuItems miCol = mNaLocalName.MenuItems;
                    miCol.Add(mi1stSeparator, MenuItemSeparatorString);
                    miCol.Add(miCreateName, String.Format(Properties.Resources.WorkflowContextMenuName, Properties.Resources.WorkflowCaptionCreateName));
                }
                else
                {
                    Log.ErrorFormat("Failed to add context menu '{0}'", "LM_NA_NAMED_LOCALITY");
                }

                mNaLocalName = e.Menus.Item("LM_NAMES");
                if (mNaLocalName != null)
                {
                    MenuItems miCol = mNaLocalName.MenuItems;
                    miCol.Add(mi1stSeparator, MenuItemSeparatorString);
                    miCol.Add(miCreateName, String.Format(Properties.Resources.WorkflowContextMenuName, Properties.Resources.WorkflowCaptionCreateName));
                }
                else
                {
                    Log.ErrorFormat("Failed to add context menu '{0}'", "LM_NAMES");
                }

                Menu mSeServitude = e.Menus.Item("LM_SE_SERVITUDE");
                if (mSeServitude != null)
                {
                    MenuItems miCol = mSeServitude.MenuItems;
                    miCol.Add(mi1stSeparator, MenuItemSeparatorString);
                    miCol.Add(miCreateServitude, String.Format(Properties.Resources.WorkflowContextMenuName, Properties.Resources.WorkflowCaptionCreateServitude));
                }
                else
                {
                    Log.ErrorFormat("Failed to add context menu '{0}'", "LM_SE_SERVITUDE");
                }

                mSeServitude = e.Menus.Item("LM_SERVITUDES");
                if (mSeServitude != null)
                {
                    MenuItems miCol = mSeServitude.MenuItems;
                    miCol.Add(mi1stSeparator, MenuItemSeparatorString);
                    miCol.Add(miCreateServitude, String.Format(Properties.Resources.WorkflowContextMenuName, Properties.Resources.WorkflowCaptionCreateServitude));
                }
                else
                {
                    Log.ErrorFormat("Failed to add context menu '{0}'", "LM_SERVITUDES");
                }

                Menu mLoLocation = e.Menus.Item("LM_LO_LOCATION");
                if (mLoLocation != null)
                {
                    MenuItems miCol = mLoLocation.MenuItems;
                    miCol.Add(mi1stSeparator, MenuItemSeparatorString);
                    miCol.Add(miCreateLocation, String.Format(Properties.Resources.WorkflowContextMenuName, Properties.Resources.WorkflowCaptionCreateLocation));
                }
                else
                {
                    Log.ErrorFormat("Failed to add context menu '{0}'", "LM_LO_LOCATION");
                }

                mLoLocation = e.Menus.Item("LM_LOCATION");
                if (mLoLocation != null)
                {
                    MenuItems miCol = mLoLocation.MenuItems;
                    miCol.Add(mi1stSeparator, MenuItemSeparatorString);
                    miCol.Add(miCreateLocation, String.Format(Properties.Resources.WorkflowContextMenuName, Properties.Resources.WorkflowCaptionCreateLocation));
                }
                else
                {
                    Log.ErrorFormat("Failed to add context menu '{0}'", "LM_LOCATION");
                }

                Menu mOwnRealEstate = e.Menus.Item("LM_OW_REAL_ESTATE");
                if (mOwnRealEstate != null)
                {
                    MenuItems miCol = mOwnRealEstate.MenuItems;
                    miCol.Add(mi1stSeparator, MenuItemSeparatorString);
                    // Real estates get split and merge entries instead of a create entry.
                    miCol.Add(miSplitRealEstate, String.Format(Properties.Resources.WorkflowContextMenuName, Properties.Resources.WorkflowCaptionSplitRealEstate));
                    miCol.Add(miMergeRealEstate, String.Format(Properties.Resources.WorkflowContextMenuName, Properties.Resources.WorkflowCaptionMergeRealEstates));
                }
                else
                {
                    Log.ErrorFormat("Failed to add context menu '{0}'", "LM_OW_REAL_ESTATE");
                }

                Menu mbuBuilding = e.Menus.Item("LM_BU_BUILDING");
                if (mbuBuilding != null)
                {
                    MenuItems miCol = mbuBuilding.MenuItems;
                    miCol.Add(mi1stSeparator, MenuItemSeparatorString);
                    miCol.Add(miBuildingCreation, String.Format(Properties.Resources.WorkflowContextMenuName, Properties.Resources.WorkflowCaptionBuilding));
                }
                else
                {
                    Log.ErrorFormat("Failed to add context menu '{0}'", "LM_BU_BUILDING");
                }

                mbuBuilding = e.Menus.Item("LM_BUILDING");
                if (mbuBuilding != null)
                {
                    MenuItems miCol = mbuBuilding.MenuItems;
                    miCol.Add(mi1stSeparator, MenuItemSeparatorString);
                    miCol.Add(miBuildingCreation, String.Format(Properties.Resources.WorkflowContextMenuName, Properties.Resources.WorkflowCaptionBuilding));
                }
                else
                {
                    Log.ErrorFormat("Failed to add context menu '{0}'", "LM_BUILDING");
                }

                // Click handlers are attached once after all menus are filled. Since each item is
                // one shared instance, the same handler fires from whichever menu the user clicked
                // it in.
                miCreateProperty.Click += new MenuItemClickEventHandler(this.miCreateProperty_Click);
                miCreateLandCover.Click += new MenuItemClickEventHandler(this.miCreateLandCover_Click);
                miCreateSingleObject.Click += new MenuItemClickEventHandler(this.miCreateSingleObject_Click);
                miCreateName.Click += new MenuItemClickEventHandler(this.miCreateName_Click);
                miCreateServitude.Click += new MenuItemClickEventHandler(this.miCreateServitude_Click);
                miCreateLocation.Click += new MenuItemClickEventHandler(this.miCreateLocation_Click);
                miSplitRealEstate.Click += new MenuItemClickEventHandler(this.miSplitRealEstate_Click);
                miMergeRealEstate.Click += new MenuItemClickEventHandler(this.miMergeRealEstate_Click);
                miBuildingCreation.Click += new MenuItemClickEventHandler(this.miBuildingCreation_Click);
            }
        }
        #endregion

        #region digitize (boundarypoint or pcp)

        /// <summary>
        /// Runs before digitizing starts. For feature classes that need the check, it makes sure a
        /// ClassicDigitize service is registered and hooks its AfterGetPoint event, so each picked
        /// point can be vetoed.
        /// </summary>
        private void Map_BeforeDigitizeFeatures(object sender, BeforeDigitizeFeaturesEventArgs e)
        {
            FeatureClass currFc = e.FeatureClass;
            if (currFc != null && IsDigitizeCheckNeeded(currFc))
            {
                // Cleared on every checked digitize, so a value left from an earlier run is not
                // restored twice.
                this.previouslyRegisteredService = null;
                IDigitizeService ds = Document.ApplicationObject.Services.GetService(typeof(IDigitizeService)) as IDigitizeService;
                if (ds != null)
                {
                    ClassicDigitize cds = ds as ClassicDigitize;
                    // When the current service is not a ClassicDigitize, it is deregistered and
                    // remembered, and a new ClassicDigitize is registered in its place for the
                    // length of this digitize.
                    if (cds == null)
                    {
                        previouslyRegisteredService = ds;
                        Document.ApplicationObject.Services.DeregisterService(ds);
                        cds = new ClassicDigitize(Document.ApplicationObject);
                        Document.ApplicationObject.Services.RegisterService(cds);
                    }
                    // Attached on every checked digitize. Map_AfterDigitizeFeatures removes it
                    // again so the handlers do not pile up.
                    cds.AfterGetPoint += new EventHandler<ClassicDigitize.AfterGetPointCancelEventArgs>(this.ClassicDigitize_AfterGetPoint);
                }
            }
        }

        /// <summary>
        /// Runs after digitizing ends for the same set of feature classes. It detaches the point
        /// check, and if Before swapped the service, it removes the ClassicDigitize and registers
        /// the remembered service again.
        /// </summary>
        private void Map_AfterDigitizeFeatures(object sender, AfterDigitizeFeaturesEventArgs e)
        {
            FeatureClass currFc = e.FeatureClass;
            if (currFc != null && IsDigitizeCheckNeeded(currFc))
            {
                ClassicDigitize cd = Document.ApplicationObject.Services.GetService(typeof(ClassicDigitize)) as ClassicDigitize;
                if (cd != null)
                {
                    cd.AfterGetPoint -= new EventHandler<ClassicDigitize.AfterGetPointCancelEventArgs>(this.ClassicDigitize_AfterGetPoint);
                }
                // Only a service that Before swapped out is restored. When ClassicDigitize was
                // already registered, it is left in place.
                if (this.previouslyRegisteredService != null)
                {
                    if (cd != null)
                    {
                        Document.ApplicationObject.Services.DeregisterService(cd);
                    }
                    Document.ApplicationObject.Services.RegisterService(this.previouslyRegisteredService);
                    this.previouslyRegisteredService = null;
                }
            }
        }

        /// <summary>
        /// Accepts a picked point when it lies within the connection's default spatial tolerance of
        /// any boundary point, checking PCPs only if no boundary point is found. Otherwise it
        /// cancels the point with a message naming both classes. A null point leaves the event
        /// arguments unchanged.
        /// </summary>
        private void ClassicDigitize_AfterGetPoint(object sender, ClassicDigitize.AfterGetPointCancelEventArgs e)
        {
            Point gp = e.GetPoint;
            if (gp != null)
            {
                FeatureClass bPointFC = Document.Connection.FeatureClasses["LM_OW_BOUNDARYPOINT"];
                // Missing feature classes are treated as a data-model error and thrown, not
                // skipped.
                if (bPointFC == null)
                {
                    throw new InvalidDataModelException("LM_OW_BOUNDARYPOINT");
                }
                double spatialTolerance = Document.Connection.DefaultSpatialTolerance;
                FeatureList boundaryPoints = bPointFC.GetFeatures(false, gp, spatialTolerance);
                if (boundaryPoints != null && boundaryPoints.Count >= 1)
                {
                    // One hit is enough. Setting Cancel to false explicitly accepts the point, and
                    // returning skips the PCP lookup.
                    e.Cancel = false;
                    return;
                }
                FeatureClass pcpFC = Document.Connection.FeatureClasses["LM_CP_PCP"];
                if (pcpFC == null)
                {
                    throw new InvalidDataModelException("LM_CP_PCP");
                }
                boundaryPoints = pcpFC.GetFeatures(false, gp, spatialTolerance);
                if (boundaryPoints != null && boundaryPoints.Count >= 1)
                {
                    e.Cancel = false;
                    return;
                }
                // The message template receives the captions of the boundary-point class and the
                // PCP class in that order.
                e.Message = System.String.Format(Properties.Resources.CommandMessageRealEstateBoundaryIsNotOnBoundaryPoint,
                    bPointFC.Caption,
                    pcpFC.Caption);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Returns true only when the class being digitized is one of LM_OW_REAL_ESTATE_L,
        /// LM_OW_DPR_L or LM_OW_MINE_L. The lookup runs once; if any class is missing it throws
        /// before the cache is set, so the next call tries again.
        /// </summary>
        private bool IsDigitizeCheckNeeded(FeatureClass fcToDigitize)
        {
            if (digitizeCheckFeatureClassId == null)
            {
                FeatureClass fc = Document.Connection.FeatureClasses["LM_OW_REAL_ESTATE_L"];
                if (fc == null)
                {
                    throw new InvalidDataModelException("LM_OW_REAL_ESTATE_L");
                }
                FeatureClass dprLineClass = Document.Connection.FeatureClasses["LM_OW_DPR_L"];
                if (dprLineClass == null)
                {
                    throw new InvalidDataModelException("LM_OW_DPR_L");
                }
                FeatureClass mineLineClass = Document.Connection.FeatureClasses["LM_OW_MINE_L"];
                if (mineLineClass == null)
                {
                    throw new InvalidDataModelException("LM_OW_MINE_L");
                }
                // The set is built only after all three classes are found, so a partly filled set
                // is never cached.
                digitizeCheckFeatureClassId = new HashSet<long> { fc.ID, dprLineClass.ID, mineLineClass.ID};
            }
            return digitizeCheckFeatureClassId.Contains(fcToDigitize.ID);
        }

        #endregion

        #region workflow methods

        /// <summary>
        /// Default form: on Desktop the web fly-in is always prepared before the workflow runs.
        /// </summary>
        private void CallWorkflow(WorkflowCallee callee)
        {
            CallWorkflow(callee, true);
        }

        /// <summary>
        /// Hands the shared WorkflowSupport to the callee's target before running it. If that
        /// target is not a WorkflowPlugIn, the cast gives null and the assignment throws before the
        /// try block. The feature register of the explorer fly-in is cleared first, so each
        /// workflow starts with an empty register.
        /// </summary>
        private void CallWorkflow(WorkflowCallee callee, bool prepareForExternalWebCall)
        {
            if (workflowSupport == null)
            {
                workflowSupport = new WorkflowSupport(Document);
            }

            workflowSupport.WorkflowExplorerFlyIn.ClearFeatureRegister();

            (callee.Target as Autodesk.Map.IM.Workflows.WorkflowPlugIn).WorkflowSupport = this.workflowSupport;

            try
            {
                // Preparing the web fly-in happens only when the running product is Desktop and
                // the caller asked for it. Other products skip this step.
                if ((Autodesk.Map.IM.Config.Product)Autodesk.Map.IM.Config.ProductInfo.Desktop
                    == Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning && prepareForExternalWebCall)
                {
                    WorkflowExplorerWebFlyIn.GetInstance(workflowSupport.Document).PrepareForExternalWorkflowCall(Document);
                }

                // Runs the workflow synchronously. Any exception it raises reaches the catch
                // below.
                callee();
            }
            catch
            {
                // On any failure the fly-in user controls are hidden so no half-filled workflow UI
                // stays visible. The bare throw then re-raises the exception with its original
                // stack trace.
                if (workflowSupport.WorkflowExplorerFlyIn != null)
                {
                    workflowSupport.WorkflowExplorerFlyIn.HideUserControls();
                }
                throw;
            }
        }

        #endregion workflow methods

        #region Registration of menues

        /// <summary>
        /// Returns true after showing a message box when the document is an admin preview. Each
        /// click handler then returns without starting a workflow.
        /// </summary>
        private bool CheckAdminPreview()
        {
            if (Document.IsAdminPreview)
            {
                Application.MessageBox(Properties.Resources.NoRealFunctionForAdminPreview);
                return true;
            }
            return false;
        }


        /// <summary>
        /// Each click handler follows the same pattern: stop in admin preview, create a new
        /// AcquisitionWorkflows object for this click, and pass one of its instance methods to
        /// CallWorkflow, which needs that method's object as a WorkflowPlugIn.
        /// </summary>
        private void miCreateProperty_Click(object sender, MenuItemClickEventArgs e)
        {
            if (CheckAdminPreview()) return;
            AcquisitionWorkflows acquisitionWorkflows = new AcquisitionWorkflows();
            CallWorkflow(acquisitionWorkflows.CreateProperty);
        }

        private void miCreateLandCover_Click(object sender, MenuItemClickEventArgs e)
        {
            if (CheckAdminPreview()) return;
            AcquisitionWorkflows acquisitionWorkflows = new AcquisitionWorkflows();
            CallWorkflow(acquisitionWorkflows.CreateLandCover);
        }

        private void miCreateSingleObject_Click(object sender, MenuItemClickEventArgs e)
        {
            if (CheckAdminPreview()) return;
            AcquisitionWorkflows acquisitionWorkflows = new AcquisitionWorkflows();
            CallWorkflow(acquisitionWorkflows.CreateSingleObject);
        }

        private void miCreateName_Click(object sender, MenuItemClickEventArgs e)
        {
            if (CheckAdminPreview()) return;
            AcquisitionWorkflows acquisitionWorkflows = new AcquisitionWorkflows();
            CallWorkflow(acquisitionWorkflows.CreateName);
        }

        private void miCreateServitude_Click(object sender, MenuItemClickEventArgs e)
        {
            if (CheckAdminPreview()) return;
            AcquisitionWorkflows acquisitionWorkflows = new AcquisitionWorkflows();
            CallWorkflow(acquisitionWorkflows.CreateServitude);
        }

        private void miCreateLocation_Click(object sender, MenuItemClickEventArgs e)
        {
            if (CheckAdminPreview()) return;
            AcquisitionWorkflows acquisitionWorkflows = new AcquisitionWorkflows();
            CallWorkflow(acquisitionWorkflows.CreateLocation);
        }

        private void miSplitRealEstate_Click(object sender, MenuItemClickEventArgs e)
        {
            if (CheckAdminPreview()) return;
            AcquisitionWorkflows acquisitionWorkflows = new AcquisitionWorkflows();
            CallWorkflow(acquisitionWorkflows.SplitRealEstate);
        }

        private void miMergeRealEstate_Click(object sender, MenuItemClickEventArgs e)
        {
            if (CheckAdminPreview()) return;
            AcquisitionWorkflows acquisitionWorkflows = new AcquisitionWorkflows();
            CallWorkflow(acquisitionWorkflows.MergeRealEstates);
        }

        private void miBuildingCreation_Click(object sender, MenuItemClickEventArgs e)
        {
            if (CheckAdminPreview()) return;
            AcquisitionWorkflows acquisitionWorkflows = new AcquisitionWorkflows();
            CallWorkflow(acquisitionWorkflows.CreateBuilding);
        }

        #endregion


        /// <summary>
        /// Builds one definition per polygon-shaped feature of the LM_PLAN area topology. The
        /// definition's easting and northing limits are that polygon's bounding box. Its prefix is
        /// the plan number, when the first centroid inside the area links to a plan. Features whose
        /// geometry is not a Polygon are skipped.
        /// </summary>
        private ICollection<IPointNumberingRasterPlanDefinition> GetPointNumberRasterPlanDefinitions(object sender, EventArgs e)
        {
            try
            {
                // The topology must exist and be an AreaTopology. Otherwise an
                // InvalidDataModelException is thrown with the Topology type.
                AreaTopology layerAreaTopology = Document.Connection.Topologies["LM_PLAN"] as AreaTopology;
                if (layerAreaTopology == null)
                {
                    throw new InvalidDataModelException("LM_PLAN", InvalidDataModelException.Types.Topology);
                }

                List<IPointNumberingRasterPlanDefinition> defs = new List<IPointNumberingRasterPlanDefinition>();

                // Created once and reused for every plan feature below.
                ElementFinder elementFinder = new ElementFinder(layerAreaTopology.Connection, layerAreaTopology);

                foreach (Autodesk.Map.IM.Data.Feature planFeature in layerAreaTopology.PolygonClass.GetFeatures(true))
                {
                    Polygon planPolygon = planFeature.Geometry as Polygon;
                    if (planPolygon != null)
                    {
                        // The extent is the 2D bounding box of the plan polygon. For a square from
                        // (100, 200) to (300, 400), easting runs from 100 to 300 and northing from
                        // 200 to 400.
                        BoundingBox<Polygon2D> bounding = planPolygon.ToPolygon2D().CalculateBoundingBox();

                        PointNumberingRasterPlanDefinition pointNumberingPlanDefinition = new PointNumberingRasterPlanDefinition();
                        pointNumberingPlanDefinition.EastingMinimum = bounding.MinX;
                        pointNumberingPlanDefinition.NorthingMinimum = bounding.MinY;
                        pointNumberingPlanDefinition.EastingMaximum = bounding.MaxX;
                        pointNumberingPlanDefinition.NorthingMaximum = bounding.MaxY;

                        // Only the first centroid found inside the area is used to find the plan.
                        // Any further centroids are ignored.
                        FeatureList plArea = elementFinder.CentroidsInside(planFeature.FID);
                        if (plArea != null && plArea.Count > 0)
                        {
                            PlPlanGeometry g = new PlPlanGeometry(plArea[0]);
                            // The prefix is set only when the centroid carries a plan FID and that
                            // plan can be loaded. Otherwise the definition keeps whatever prefix
                            // its constructor gives.
                            if (g.PlPlanFID.HasValue)
                            {
                                PlPlan plan = PlPlan.Get(Document.Connection, g.PlPlanFID.Value);
                                if (plan != null)
                                {
                                    pointNumberingPlanDefinition.Prefix = plan.PlanNumber;
                                }
                            }
                        }
                        // Added whether or not a prefix was found, so every polygon plan area
                        // yields exactly one definition.
                        defs.Add(pointNumberingPlanDefinition);
                    }
                }
                return defs;
            }
            catch (LandCHDataException ex)
            {
                Document.Connection.GetLandCHHelper().ShowExceptionMessageToUser(ex.Message);
                return null;
            }
        }
    }
}
