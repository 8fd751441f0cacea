/*
 * Adds an administration submenu for system users, with three batch actions that
 * MultiExecutionHelper runs over the dialog's features. Two items align label geometry through
 * CsOriginLabelHelper: one only touches labels still at their automatic geometry location, the
 * other touches all labels. The third rebuilds the cross section of each feature's segment through
 * FeatureRulesHelper. UpdateCrossSection builds its helpers and loads user-level explorer settings
 * once, then shares them across every per-feature call. It also shares a set of segment FIDs, so
 * each segment is handled at most once per run. The class also holds routines that insert a
 * segment's cross-section template at an origin point and place a new cross section on a segment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.API.Functions;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.MultiExecution;
using BELDERIX.IM.CH.Electric.Functions;
using BELDERIX.IM.CH.Electric.Properties;
using log4net;
using Autodesk.Map.IM.Data.UnitSupport;
using Autodesk.Map.IM.Forms.Events;
using MathOrientation = Autodesk.Map.IM.Data.UnitSupport.MathOrientation;
using AttributesChangedEventArgs = Autodesk.Map.IM.Forms.Events.AttributesChangedEventArgs;
using AttributesChangedEventHandler = Autodesk.Map.IM.Forms.Events.AttributesChangedEventHandler;
using Autodesk.Map.IM.Map;
using Autodesk.Map.IM.Modules.Common.API;
using Autodesk.Map.IM.Modules.Electric.Common;
using Autodesk.Map.IM.Modules.Electric.Common.API;
using Autodesk.Map.IM.Modules.Electric.Common.Forms;
using Autodesk.Map.IM.PlaneGeometry;
using Point = Autodesk.Map.IM.Graphic.Point;
using Autodesk.Map.IM.Templates;
using Autodesk.Map.IM.Templates.Data;
using BELDERIX.IM.API.Forms;

namespace BELDERIX.IM.CH.Electric.DialogPlugins
{
    public sealed class CsOriginDialogPlugIn : DialogPlugIn
    {
        /// <summary>
        /// Created once per plug-in instance and passed to every MultiExecutionHelper run for
        /// progress and error logging.
        /// </summary>
        private readonly ILog logger;

        /// <summary>
        /// The menu items are fields rather than locals, so the same instances are reused each time
        /// InitMenu fires.
        /// </summary>
        private readonly MenuItem mnuAdminRoot = new MenuItem();
        private readonly MenuItem mnuAdminAlignLabel = new MenuItem();
        private readonly MenuItem mnuAdminAlignStartPosLabel = new MenuItem();
        private readonly MenuItem mnuAdminUpdateCrossSection = new MenuItem();

        public CsOriginDialogPlugIn()
        {
            logger = LogManager.GetLogger(GetType());

            Load += CsOrigin_Load;
            InitMenu += CsOrigin_InitMenu;
        }

        public sealed override bool LicenseAvailable()
        {
#pragma warning disable 162
            var assembly = GetType().Assembly;
            var productNameAttribute = assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false).FirstOrDefault() as System.Reflection.AssemblyProductAttribute;
            var productFallbackName = productNameAttribute?.Product;
            var productDisplayName = ProductManager.GetInstance().GetProductByName(productFallbackName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productDisplayName, Resources.genModulName);
#pragma warning restore 162
        }

        private void CsOrigin_InitMenu(object sender, MenuEventArgs e)
        {
            InitializeAdministrationMenuItems(e);

        }

        private void InitializeAdministrationMenuItems(MenuEventArgs menuEventArgs)
        {
            // Users who are not Topobase system users get no administration submenu at all.
            if (!Application.Connection.IsTopobaseSystemUser)
                return;

            // Handlers are removed before they are attached to the same MenuItem fields, so a menu
            // built more than once keeps one handler each.
            mnuAdminAlignLabel.Click -= MenuAdminAlignLabelClick;
            mnuAdminAlignLabel.Click += MenuAdminAlignLabelClick;
            mnuAdminRoot.MenuItems.Add(mnuAdminAlignLabel, Resources.CsOriginDialogPlugIn_MenuAdminAlignLabel_Text);

            mnuAdminAlignStartPosLabel.Click -= MenuAdminAlignStartPosLabelClick;
            mnuAdminAlignStartPosLabel.Click += MenuAdminAlignStartPosLabelClick;
            mnuAdminRoot.MenuItems.Add(mnuAdminAlignStartPosLabel, Resources.CsOriginDialogPlugIn_MenuAdminAlignStartPosLabel_Text);

            mnuAdminUpdateCrossSection.Click -= MenuAdminUpdatCrossSectionClick;
            mnuAdminUpdateCrossSection.Click += MenuAdminUpdatCrossSectionClick;
            mnuAdminRoot.MenuItems.Add(mnuAdminUpdateCrossSection, Resources.CsOriginDialogPlugIn_MenuAdminUpdateCrossSection_Text);

            // The submenu is attached last, after it holds all three items.
            menuEventArgs.Menu.MenuItems.Add(mnuAdminRoot, Resources.CsOriginDialogPlugIn_AdminMenu_Text);
        }

        private void MenuAdminAlignLabelClick(object sender, MenuItemClickEventArgs e)
        {
            // true limits the alignment to labels still at their automatic geometry location.
            AlignLabelGeometry(onlyApplyForLabelAtAutoGeomLocation: true);
        }

        private void MenuAdminAlignStartPosLabelClick(object sender, MenuItemClickEventArgs e)
        {
            // false realigns every label, including ones that were moved from their automatic
            // location.
            AlignLabelGeometry(onlyApplyForLabelAtAutoGeomLocation: false);
        }
        private void MenuAdminUpdatCrossSectionClick(object sender, MenuItemClickEventArgs e)
        {
            UpdateCrossSection();
        }

        private void AlignLabelGeometry(bool onlyApplyForLabelAtAutoGeomLocation)
        {
            // One helper for the whole run, built on the document connection and reused for every
            // feature MultiExecutionHelper passes in.
            var csOriginLabelHelper = new CsOriginLabelHelper(Document.Connection);

            MultiExecutionHelper.Execute(Dialog, logger, Resources.CsOriginDialogPlugIn_AlignLabelGeometry_ProgressTitle, Resources.CsOriginDialogPlugIn_AlignLabelGeometry_ProgressText, Dialog.FeatureClass.Name, Resources.genModulName, (feature, multiExecutionHandler, multiExecutionSettings) =>
                {
                    return AlignLabelGeometry(csOriginLabelHelper, feature, onlyApplyForLabelAtAutoGeomLocation);
                }
            );
        }


        /// <summary>
        /// Aligns one feature by wrapping it in a one-element array. The result pairs the feature
        /// with itself, which reports it back to MultiExecutionHelper unchanged.
        /// </summary>
        private MultiExecutionResult AlignLabelGeometry(CsOriginLabelHelper csOriginLabelHelper, Feature feature, bool onlyApplyForLabelAtAutoGeomLocation)
        {
            csOriginLabelHelper.AlignLabelGeometry(new[] { feature }, onlyApplyForLabelAtAutoGeomLocation);

            return new MultiExecutionResult(feature, feature);
        }

        private void UpdateCrossSection()
        {
            // The fetcher is requested by the instance name "ElectricFeatureFetcher", so the same
            // fetcher serves every feature in the run.
            var featureItemFetcher = FeatureItemFetcher.GetInstance(Document.Connection, "ElectricFeatureFetcher");
            // Uses the connection's map logic if there is one; otherwise a new one is created for
            // this connection.
            var mapLogic = Document.Connection.GetMapLogic() ?? MapLogicService.GetInstance().CreateMapLogic(null, Document.Connection);
            var featureRulesHelper = new FeatureRulesHelper(Document.Connection, mapLogic);
            var electricHelper = ElectricHelper.GetInstance(Document.Connection);
            var electricExplorerSettings = ElectricExplorerSettings.GetInstance(electricHelper.ElectricExplorer);
            // Loads the User-level settings before the run, so thresholds, offsets, scale and
            // mirroring all come from the current user's explorer settings.
            electricExplorerSettings.LoadSettings(Autodesk.Map.IM.Settings.Dependency.User);
            // Lives only for this run and is shared by every per-feature call, so several origins
            // on one segment cause a single rebuild.
            var processedSegments = new HashSet<long>();

            // ShowMessage is set on the settings object, unlike the label alignment, which uses
            // the plain Execute overload.
            MultiExecutionHelper.Execute(new MultiExecutionSettings(Dialog, logger, Resources.CsOriginDialogPlugIn_UpdateCrossSection_ProgressTitle, Resources.CsOriginDialogPlugIn_UpdateCrossSection_ProgressText, Dialog.FeatureClass.Name, Resources.genModulName, (feature, multiExecutionHandler, multiExecutionSettings) =>
                {
                    return UpdateCrossSection(feature, featureItemFetcher, featureRulesHelper, electricExplorerSettings, processedSegments);
                }
            )
            { ShowMessage = true }
            );
        }

        /// <summary>
        /// Takes the feature's segment, skips it when there is none or it was already handled,
        /// loads it as an ISegment item and lets FeatureRulesHelper recreate its cross section
        /// using the user's explorer settings. Every path returns the feature as its own result.
        /// </summary>
        private MultiExecutionResult UpdateCrossSection(Feature feature, IFeatureItemFetcher featureItemFetcher, FeatureRulesHelper featureRulesHelper, ElectricExplorerSettings electricExplorerSettings, HashSet<long> processedSegments)
        {
            var segmentAttribute = feature.Attributes["FID_SEGMENT"];
            // An origin without a segment link has nothing to rebuild and is passed through.
            if (segmentAttribute.IsDBNull)
            {
                return new MultiExecutionResult(feature, feature);
            }

            // Example: origins A and B both hold FID_SEGMENT 42. A adds 42 to the set and rebuilds
            // that segment; for B, Add returns false and B returns at once.
            var fidSegment = segmentAttribute.ValueLong;
            // only proceed cross sections with same segment fid
            if (!processedSegments.Add(fidSegment))
            {
                return new MultiExecutionResult(feature, feature);
            }
            // The FID is already in the set at this point, so a segment that no longer exists is
            // also skipped for later origins without another lookup.
            var segmentFeature = Document.Connection.FeatureClasses["EL_SEGMENT"].GetFeature(fidSegment);
            if (segmentFeature == null)
            {
                return new MultiExecutionResult(feature, feature);
            }

            var segment = featureItemFetcher.GetFeatureItem<ISegment>(segmentFeature);
            // this will insert / update AND delete / move to segment inactive.
            featureRulesHelper.CreateSegmentCrossSection(segment,
                electricExplorerSettings.AutoCreateCrossSection,
                electricExplorerSettings.AutoCreateCrossSectionConfirmNeeded,
                electricExplorerSettings.AutoCreateCrossSectionThreshold,
                electricExplorerSettings.CrossSectionOffset,
                electricExplorerSettings.AutoMirrorCrossSection,
                electricExplorerSettings.DefaultCSScaleFactor,
                electricExplorerSettings.ConsiderSegmentWhenInsertingCrossSection,
                electricExplorerSettings.InsertDefaultCsOnRightSide);

            return new MultiExecutionResult(feature, feature);
        }


        /// <summary>
        /// Inserts the segment's template at the origin's point. In the new feature group it swaps
        /// the template's own origin for the existing origin feature, and drops the template's
        /// default EL_CS_DUCT features. Finally it links a CrossSection item to the segment and
        /// updates it.
        /// </summary>
        private void CreateCrossSection(Feature csOriginFeature, ISegment segment)
        {
            var csOriginPoint = (Point)csOriginFeature.Geometry;
            var templateInstance = new TemplateInstance(Document.Connection.GetTemplatePlugIn(), segment.Template.ID.Value);
            // A null ORIENTATION falls back to 0.
            templateInstance.Insert(csOriginPoint, new MathOrientation(csOriginFeature.Attributes["ORIENTATION"].ValueNullableDouble ?? 0, false));
            var csDuctFeatureClass = Document.Connection.FeatureClasses.Get("EL_CS_DUCT");
            long? csOriginFid = null;
            var ductFeatureGroupFeatures = new List<FeatureGroupFeature>();
            FeatureGroupFeature featureGroupFeatureToBeReplaced = null;
            foreach (var featureGroupFeature in templateInstance.FeatureGroup.Features)
            {
                // If several group features match the origin's class, the last one seen is the one
                // replaced.
                if (featureGroupFeature.FeatureClassId == csOriginFeature.FeatureClass.ID)
                {
                    csOriginFid = featureGroupFeature.TemplateFeatureId;
                    featureGroupFeatureToBeReplaced = featureGroupFeature;
                }
                if (featureGroupFeature.FeatureClassId == csDuctFeatureClass.ID)
                {
                    ductFeatureGroupFeatures.Add(featureGroupFeature);
                }
            }

            // delete old CsOrigin
            templateInstance.FeatureGroup.Features.Remove(featureGroupFeatureToBeReplaced);
            // Both the group entry and the stored feature are removed, so the template's own
            // origin does not remain beside the existing one.
            csOriginFeature.FeatureClass.DeleteFeature(featureGroupFeatureToBeReplaced.FeatureFid);

            // delete default cs_ducts
            foreach (var duct in ductFeatureGroupFeatures)
            {
                templateInstance.FeatureGroup.Features.Remove(duct);
                csDuctFeatureClass.DeleteFeature(duct.FeatureFid);
            }

            // create new CsOrigin
            var newOriginGroupFeature = new FeatureGroupFeature(csOriginFeature, csOriginFid);
            templateInstance.FeatureGroup.Features.Add(newOriginGroupFeature);

            // The item is loaded by the FID of the newly added group entry; SegmentFID must be set
            // before InitializeSubItems and Update run on it.
            var csFeatureItem = CrossSection.Get(Document.Connection, newOriginGroupFeature.FeatureFid);
            csFeatureItem.SegmentFID = segment.FID;
            csFeatureItem.InitializeSubItems();
            csFeatureItem.Update();
        }

        /// <summary>
        /// Starts from the transformation of the point's geometry under the given orientation. It
        /// adds a scale transform only when DefaultCSScaleFactor is not exactly 1: scale 1.5
        /// combines the two transforms, while scale 1.0 returns the orientation transform alone.
        /// </summary>
        private static AffineTransformation GetAffineTransformation(ISegment segment, Point point, MathOrientation orientation, IElectricHelper electricHelper)
        {
            var isMirrored = electricHelper.ExplorerSettings.AutoMirrorCrossSection;
            var scale = electricHelper.ExplorerSettings.DefaultCSScaleFactor;
            var isHorizontalOrientated = electricHelper.ExplorerSettings.ConsiderSegmentWhenInsertingCrossSection;

            var affineTransformation = point.ToFeatureGeometry(orientation).AffineTransformation;

            if (Math.Abs(scale - 1) > double.Epsilon)
                affineTransformation.CombineWith(point.Scale(scale).AffineTransformation);

            return affineTransformation;
        }

        /// <summary>
        /// Projects the point onto the segment and takes the segment's orientation at the projected
        /// point. Mirroring, scale and the horizontal-orientation option come from the explorer
        /// settings.
        /// </summary>
        public void CreateCrossSectionNew(Point point, ISegment segment, IElectricHelper electricHelper)
        {
            var logicalCrossSection = segment.GetLogicalCrossSection();
            var isMirrored = electricHelper.ExplorerSettings.AutoMirrorCrossSection;

            Point pointOnSegment;
            var isOnSegment = segment.IsPointOnSegment(point, out pointOnSegment);
            var orientationAtPointOnSegment = segment.GetOrientationAtPoint(pointOnSegment);

            // A point on the segment gets its cross section at the projected point. Otherwise the
            // cross section stays at the given point, with that orientation, and a legend is drawn
            // to the closest point on the segment.
            if (isOnSegment)
            {
                logicalCrossSection.CreateNewCrossSection(pointOnSegment,
                orientationAtPointOnSegment, isMirrored, electricHelper.ExplorerSettings.DefaultCSScaleFactor, electricHelper.ExplorerSettings.ConsiderSegmentWhenInsertingCrossSection);
            }
            else
            {
                var crossSection = logicalCrossSection.CreateNewCrossSection(point, orientationAtPointOnSegment, isMirrored, electricHelper.ExplorerSettings.DefaultCSScaleFactor, electricHelper.ExplorerSettings.ConsiderSegmentWhenInsertingCrossSection);
                var closestPointOnSegment = segment.GetClosestPoint(point);
                crossSection.CreateCSLegend(closestPointOnSegment);
            }
        }

        /// <summary>
        /// Attached in the constructor but does nothing; all menu setup happens in the InitMenu
        /// handler.
        /// </summary>
        private void CsOrigin_Load(object sender, EventArgs e)
        {

        }
    }
}
