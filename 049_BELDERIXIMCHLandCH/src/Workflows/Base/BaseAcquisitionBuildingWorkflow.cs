/*
 * Shared base for workflows that register buildings on the acquisition panel. It builds the panel
 * controls (building type combo, check boxes, insurance number text box, house entrance
 * location/number/EDID box) and keeps references to them so validation and enable/disable handlers
 * can reach them later. After the user confirms, a subclass calls the digitize methods in order:
 * DigitizeBuilding creates the building feature, and its result is passed as parent to
 * DigitizeBuildingInsurance, DigitizeBuildingEntrance and DigitizeBuildingGeometry. The building
 * type combo item's tag (topic plus domain entry) decides whether the geometry is drawn as a land
 * cover surface or as a single object.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Doc.Topologies;
using Autodesk.Map.IM.Data.UnitSupport;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.PlaneGeometry;
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Workflows.Forms;
using BELDERIX.IM.CH.LandCH.API;
using BELDERIX.IM.CH.LandCH.Workflows.Forms;
using FeatureClass = Autodesk.Map.IM.Data.FeatureClass;
using Autodesk.Map.IM.Tools;
using Autodesk.Map.IM.Tools.Localization;
using Autodesk.Map.IM.AreaTopology;
using Autodesk.Map.IM.AreaTopology.Analysis;
using Autodesk.Map.IM.Modules.Common.API;

namespace BELDERIX.IM.CH.LandCH.Workflows.Base
{
    /// <summary>
    /// Abstract base class with methods common for registrations of the Land Cover on the Acquisition Panel.
    /// </summary>
    internal abstract class BaseAcquisitionBuildingWorkflow : BaseAcquisitionWorkflow
    {
        #region Constants

        /// <summary>
        /// Tells which domain a building type entry came from, and so which geometry path
        /// DigitizeBuildingGeometry takes for it. GetBuildingTypes stores it in each combo item's
        /// tag.
        /// </summary>
        internal enum BuildingTopic
        {
            /// <summary>
            /// Entry from the land cover category domain; its geometry is drawn as a topology
            /// surface line plus centroid.
            /// </summary>
            LandCover,
            /// <summary>
            /// Entry from the single object category domain; its geometry is drawn as a simple
            /// surface, line or symbol.
            /// </summary>
            SingleObject
        }

        #endregion Constants

        #region Fields

        /// <summary>
        /// Set only by CreateBuildingTypeDataObject and null before that call; replaced if the
        /// method is called again.
        /// </summary>
        private ComboBoxGroupBoxData buildingTypeDataObject;
        /// <summary>
        /// Set by CreateInsuranceInformationDataObject. The validation and group box state methods
        /// check it for null, so they do nothing until the control exists.
        /// </summary>
        private GenericTextInputData insuranceInformationDataObject;
        /// <summary>
        /// Set by CreateHouseEntranceInformationDataObject. The button click handler and the EDID
        /// validation read it, and do nothing while it is null.
        /// </summary>
        private InformationButtonData houseEntranceInformationDataObject;

        /// <summary>
        /// The three check box fields are not filled by CreateCheckBoxDataObject; they change only
        /// through the protected setters below.
        /// </summary>
        private CheckBoxData checkBoxGeometryDataObject;
        private CheckBoxData checkBoxInsuranceDataObject;
        private CheckBoxData checkBoxEntranceDataObject;

        /// <summary>
        /// Re-entrancy guard for InsuranceInformationDataChanged. If resetting the error message
        /// raises DataChanged again, the nested call sees the flag and skips its body.
        /// </summary>
        private bool insuranceInformationDataIsChanging;
        /// <summary>
        /// Re-entrancy guard for HouseEntranceInformationDataChanged; it works the same way as the
        /// insurance flag while ErrorMessage2 is being written.
        /// </summary>
        private bool houseEntranceInformationDataIsChanging;
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseAcquisitionBuildingWorkflow"/> class.
        /// </summary>
        /// <param name="workflowSupport">The current workflow support.</param>
        protected BaseAcquisitionBuildingWorkflow(WorkflowSupport workflowSupport)
            : base(workflowSupport)
        {
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the building type data object.
        /// </summary>
        /// <value>The building type data object.</value>
        protected ComboBoxGroupBoxData BuildingTypeDataObject
        {
            // Null until CreateBuildingTypeDataObject has run.
            get { return this.buildingTypeDataObject; }
        }

        /// <summary>
        /// Gets the insurance information data object.
        /// </summary>
        /// <value>The insurance information data object.</value>
        protected GenericTextInputData InsuranceInformationDataObject
        {
            // Null until CreateInsuranceInformationDataObject has run.
            get { return this.insuranceInformationDataObject; }
        }

        /// <summary>
        /// Gets the street entrance information data object.
        /// </summary>
        /// <value>The street entrance information data object.</value>
        protected InformationButtonData HouseEntranceInformationDataObject
        {
            // Null until CreateHouseEntranceInformationDataObject has run.
            get { return this.houseEntranceInformationDataObject; }
        }

        /// <summary>
        /// Unlike the other data objects, the check box objects have setters, because this class
        /// never assigns them itself.
        /// </summary>
        protected CheckBoxData CheckBoxInsuranceDataObject
        {
            get { return this.checkBoxInsuranceDataObject; }
            set { this.checkBoxInsuranceDataObject = value; }
        }

        protected CheckBoxData CheckBoxEntranceDataObject
        {
            get { return this.checkBoxEntranceDataObject; }
            set { this.checkBoxEntranceDataObject = value; }
        }

        protected CheckBoxData CheckBoxGeometryDataObject
        {
            get { return this.checkBoxGeometryDataObject; }
            set { this.checkBoxGeometryDataObject = value; }
        }

        /// <summary>
        /// Gets the main feature class.
        /// </summary>
        /// <value>The main feature class.</value>
        internal FeatureClass MainFeatureClass
        {
            get
            {
                // The lookup runs on every get, and nothing is cached. A data model without this
                // class fails here with InvalidDataModelException instead of a null reference
                // later.
                FeatureClass mainFeatureClass = this.Document.Connection.FeatureClasses["LM_BU_BUILDING"];
                if (mainFeatureClass == null)
                {
                    throw new InvalidDataModelException("LM_BU_BUILDING");
                }
                return mainFeatureClass;
            }
        }

        /// <summary>
        /// Gets the main label feature class.
        /// </summary>
        /// <value>The main label feature class.</value>
        internal FeatureClass MainLabelFeatureClass
        {
            get
            {
                // Looked up on each access like MainFeatureClass, and it throws if the data model
                // lacks the class.
                FeatureClass mainLabelFeatureClass = this.Document.Connection.FeatureClasses["LM_BU_BUILDING_TBL"];
                if (mainLabelFeatureClass == null)
                {
                    throw new InvalidDataModelException("LM_BU_BUILDING_TBL");
                }
                return mainLabelFeatureClass;
            }
        }

        /// <summary>
        /// Gets the LM_LAND_COVER topology.
        /// </summary>
        /// <value>The LM_LAND_COVER topology.</value>
        protected AreaTopology LandCoverTopology
        {
            get
            {
                // The as-cast also turns a topology of another kind into null, so both a missing
                // topology and a wrong type end in the same exception.
                AreaTopology topology = this.Document.Connection.Topologies["LM_LAND_COVER"] as AreaTopology;
                if (topology == null)
                {
                    throw new InvalidDataModelException("LM_LAND_COVER", InvalidDataModelException.Types.Topology);
                }
                return topology;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Gets the building types.
        /// </summary>
        /// <returns></returns>
        protected ComboBoxData.DataItem[] GetBuildingTypes(bool loadBuildingPart)
        {
            // Both domains must exist, even when one of them would add no entries. A missing
            // domain throws before any item is built.
            Domain domainLandCoverCategory = this.Document.Connection.Domains["LM_LC_CATEGORY_TBD"];

            if (domainLandCoverCategory == null)
            {
                throw new InvalidDataModelException("LM_LC_CATEGORY_TBD", InvalidDataModelException.Types.Domain);
            }
            List<DomainEntry> landCoverCategories = GetBuildingTypesDomain(domainLandCoverCategory, loadBuildingPart);

            Domain domainObjectCategory = this.Document.Connection.Domains["LM_SO_OBJECT_CATEGORY_TBD"];

            if (domainObjectCategory == null)
            {
                throw new InvalidDataModelException("LM_SO_OBJECT_CATEGORY_TBD", InvalidDataModelException.Types.Domain);
            }
            List<DomainEntry> objectCategory = GetBuildingTypesDomain(domainObjectCategory, loadBuildingPart);

            // Land cover entries come first and single object entries after them, each in domain
            // order. For example, two matching land cover entries and one object entry give three
            // items, and the object entry is last.
            List<ComboBoxData.DataItem> list = new List<ComboBoxData.DataItem>(landCoverCategories.Count + objectCategory.Count);
            foreach (DomainEntry item in landCoverCategories)
            {
                // The display text is the entry's Value. The tag pairs the topic with the whole
                // entry, so the selected item is enough to choose the digitize path and the type.
                ComboBoxData.DataItem dataItem = new ComboBoxData.DataItem(item.Value, new KeyValuePair<BuildingTopic, DomainEntry>(BuildingTopic.LandCover, item));
                list.Add(dataItem);
            }
            foreach (DomainEntry item in objectCategory)
            {
                ComboBoxData.DataItem dataItem = new ComboBoxData.DataItem(item.Value, new KeyValuePair<BuildingTopic, DomainEntry>(BuildingTopic.SingleObject, item));
                list.Add(dataItem);
            }

            return list.ToArray();
        }

        /// <summary>
        /// Filters one domain down to active entries whose short value matches exactly and
        /// case-sensitively. The match is "B" alone, or also SHORTVALUEBUILDINGPART when
        /// loadBuildingPart is true. An empty domain, or one with no matches, gives an empty list
        /// and not null.
        /// </summary>
        private List<DomainEntry> GetBuildingTypesDomain(Domain domain, bool loadBuildingPart)
        {
            List<DomainEntry> buildingTypes = new List<DomainEntry>();
            foreach (DomainEntry domainEntry in domain.Entries)
            {
                if (domainEntry.Active)
                {
                    if (!loadBuildingPart)
                    {
                        // Ordinal, culture-invariant comparison: an entry with short value "b" is
                        // not matched.
                        if (string.Equals("B", domainEntry.ShortValue, StringComparison.InvariantCulture))
                        {
                            buildingTypes.Add(domainEntry);
                        }
                    }
                    else
                    {
                        if (string.Equals("B", domainEntry.ShortValue, StringComparison.InvariantCulture)
                            || string.Equals(SHORTVALUEBUILDINGPART, domainEntry.ShortValue, StringComparison.InvariantCulture)
                            )
                        {
                            buildingTypes.Add(domainEntry);
                        }
                    }
                }
            }
            return buildingTypes;
        }



        /// <summary>
        /// Gets the locations.
        /// </summary>
        /// <returns></returns>
        private ComboBoxData.DataItem[] GetLocations()
        {
            FeatureClass locationName = this.Document.Connection.FeatureClasses["LM_LO_LOCATION_NAME"];
            if (locationName == null)
            {
                throw new InvalidDataModelException("LM_LO_LOCATION_NAME");
            }

            // Every location name feature is read, so the combo is filled once from the whole
            // class when the entrance control is created.
            FeatureList locationNameList = locationName.GetFeatures();
            List<ComboBoxData.DataItem> locationItems = new List<ComboBoxData.DataItem>(locationNameList.Count);
            foreach (Feature feature in locationNameList)
            {
                LoLocationName loLocationName = new LoLocationName(feature);
                // Names that are not linked to a location are left out of the combo.
                if (loLocationName.LoLocationFID.HasValue)
                {
                    // The tag is a pair (location FID, location name FID). The button click
                    // handler matches picked features against the second part, Value.
                    ComboBoxData.DataItem locationItem = new ComboBoxData.DataItem(loLocationName.LocationName, new KeyValuePair<long, long>(loLocationName.LoLocationFID.Value, loLocationName.FID));
                    locationItems.Add(locationItem);
                }
            }
            return locationItems.ToArray();
        }

        /// <summary>
        /// Digitizes the building.
        /// </summary>
        /// <param name="stateID">The state ID.</param>
        /// <param name="buildingNumber">The building number.</param>
        /// <param name="egid">The egid.</param>
        /// <param name="numberingDomainFID">The numbering domain FID.</param>
        /// <param name="showForm">if set to <c>true</c> [show form].</param>
        /// <returns></returns>
        protected BuBuilding DigitizeBuilding(long stateID, long buildingNumber, long? egid, long? numberingDomainFID, bool showForm)
        {
            // Returns null if the user cancels digitizing. In that case no attributes are set and
            // no label is requested.
            HelperInstance.ShowMessageCommandlineToUser(Properties.Resources.CommandMessageCreateBuilding);

            FeatureClass buildingFeatureClass = MainFeatureClass;
            Feature digitizedBuilding = HelperInstance.DigitizeOneFeature(buildingFeatureClass, string.Format(Properties.Resources.DigitizeFeatureDigitizeObject,
                buildingFeatureClass.Caption,
                EnumLocalize.GetEnumDescription(buildingFeatureClass.Type)));
            if (digitizedBuilding == null)
            {
                return null;
            }

            // The attributes are written to the digitized feature after it has been created, so a
            // failed Update only shows a message. The feature still exists and is returned.
            BuBuilding building = new BuBuilding(digitizedBuilding);
            building.StateID = stateID;
            building.BuildingNumber = buildingNumber;
            building.RegblEgid = egid;
            // Null egid or numberingDomainFID values are written through as null.
            building.IdentndFID = numberingDomainFID;
            if (!building.Update())
            {
                HelperInstance.FeatureUpdateFailedMessage(null);
            }

            if (showForm)
            {
                // This only queues the feature for the explorer fly-in; the form is not opened
                // here.
                WorkflowSupport.WorkflowExplorerFlyIn.RegisterFeatureForLaterDisplay(digitizedBuilding);
            }

            // The label is placed after the attributes are saved, so it can show the building
            // number that has just been written.
            HelperInstance.DigitizeLabel(building.Feature, Properties.Resources.DigitizeLabelSelectTheBuildingNumberLabelPosition);

            return building;
        }

        /// <summary>
        /// Digitizes the building insurance.
        /// </summary>
        /// <param name="parentBuilding">The parent building.</param>
        /// <param name="insuranceNumber">The insurance number.</param>
        /// <param name="showForm">if set to <c>true</c> [show form].</param>
        /// <returns></returns>
        protected BuBuildingInsurance DigitizeBuildingInsurance(BuBuilding parentBuilding, string insuranceNumber, bool showForm)
        {
            // Declared outside the using block because both objects are still needed after the
            // draw burst ends, for label placement and the return value.
            BuBuildingInsurance insurance;
            BuBuildBuildInsurance label;

            // The two inserts run inside one draw burst. The label is placed after the burst has
            // been disposed, when the inserted features can be drawn.
            using (HelperInstance.InitiateDrawBurst())
            {
                // insert insurance
                insurance = BuBuildingInsurance.CreateNew(this.Document.Connection);
                // The number is stored as given. The uniqueness check in this class is not applied
                // here.
                insurance.InsuranceNumber = insuranceNumber;
                // A failed insert only shows a message. The label is still created using
                // insurance.FID, whatever that value is after a failed insert.
                if (!insurance.Insert())
                {
                    HelperInstance.FeatureInsertFailedMessage(null);
                }

                // insert label
                label = BuBuildBuildInsurance.CreateNew(this.Document.Connection);
                // This is a link record tying the building to its insurance. It is what the user
                // positions as the insurance number label.
                label.BuBuildingFID = parentBuilding.FID;
                label.BuBuildingInsuranceFID = insurance.FID;
                if (!label.Insert())
                {
                    HelperInstance.FeatureInsertFailedMessage(null);
                }
            }

            HelperInstance.ShowMessageCommandlineToUser(Properties.Resources.CommandMessageCreateBuildingInsuranceNumber);
            HelperInstance.DigitizeLabel(label.Feature, Properties.Resources.DigitizeLabelSelectTheInsuranceNumberLabelPosition);

            if (showForm)
            {
                WorkflowSupport.WorkflowExplorerFlyIn.RegisterFeatureForLaterDisplay(insurance.Feature);
            }

            return insurance;
        }

        /// <summary>
        /// Digitizes the building entrance.
        /// </summary>
        /// <param name="parentBuilding">The parent building.</param>
        /// <param name="entranceNumber">The entrance number.</param>
        /// <param name="edid">The edid.</param>
        /// <param name="locationFID">The location FID.</param>
        /// <param name="showForm">if set to <c>true</c> [show form].</param>
        /// <returns></returns>
        protected BuHouseEntrance DigitizeBuildingEntrance(BuBuilding parentBuilding, string entranceNumber, long? edid, long locationFID, bool showForm)
        {
            // The class is checked before any prompt is shown, so a bad data model fails before
            // the user starts digitizing.
            FeatureClass entranceFeatureClass = this.Document.Connection.FeatureClasses["LM_BU_HOUSE_ENTRANCE"];
            if (entranceFeatureClass == null)
            {
                throw new InvalidDataModelException("LM_BU_HOUSE_ENTRANCE");
            }

            HelperInstance.ShowMessageCommandlineToUser(Properties.Resources.CommandMessageCreateHouseEntrance);
            Feature digitizedEntrance = HelperInstance.DigitizeOneFeature(entranceFeatureClass, string.Format(Properties.Resources.DigitizeFeatureDigitizeObject,
                entranceFeatureClass.Caption,
                EnumLocalize.GetEnumDescription(entranceFeatureClass.Type)));
            if (digitizedEntrance == null)
            {
                // A cancelled digitize returns null and leaves the parent building untouched.
                return null;
            }

            BuHouseEntrance entrance = new BuHouseEntrance(digitizedEntrance);
            entrance.BuBuildingFID = parentBuilding.FID;
            entrance.HouseNumber = entranceNumber;
            entrance.RegblEdid = edid;
            // The location FID is the first value of the combo item's tag pair, not the location
            // name FID.
            entrance.LoLocationFID = locationFID;

            // find orientation of the entrance
            FeatureItemCollection<LcSurface> landCovers = parentBuilding.GetLcSurfaces();
            // Stays null if the building has no land cover surfaces or if the point is on none of
            // their boundaries. The entrance orientation is then left as it was after digitizing.
            double? orientation = null;
            if (landCovers.Count > 0)
            {
                List<Feature> landCoverFeatures = new List<Feature>(landCovers.Count);
                foreach (IFeatureItem landCover in landCovers)
                {
                    // The cast assumes every item in the land cover collection is a FeatureItem,
                    // which is needed to reach the underlying Feature.
                    FeatureItem surface = (FeatureItem)landCover;
                    landCoverFeatures.Add(surface.Feature);
                }

                // calculate the orientation of the point on the topology edge
                orientation = CalculateOrientationOfPointOnTopologyEdge(landCoverFeatures, digitizedEntrance, LandCoverTopology);
            }

            if (orientation != null)
            {
                entrance.Orientation = orientation.Value;
            }

            // A failed update only shows a message; label placement and the return go ahead.
            if (!entrance.Update())
            {
                HelperInstance.FeatureUpdateFailedMessage(null);
            }

            HelperInstance.DigitizeLabel(entrance.Feature, Properties.Resources.DigitizeLabelSelectTheHouseEntranceNumberLabelPosition);

            if (showForm)
            {
                WorkflowSupport.WorkflowExplorerFlyIn.RegisterFeatureForLaterDisplay(entrance.Feature);
            }

            return entrance;
        }

        /// <summary>
        /// Returns the result of the chosen digitize method. The command line message is shown
        /// before the method starts, so the user knows which kind of geometry to draw.
        /// </summary>
        protected bool DigitizeBuildingGeometry(BuBuilding parentBuilding, BuildingTopic buildingTopic, DomainEntry buildingType, bool showForm)
        {
            // start specific digitize geometry-method
            switch (buildingTopic)
            {
                case BuildingTopic.LandCover:
                    HelperInstance.ShowMessageCommandlineToUser(Properties.Resources.CommandMessageCreateBuildingLandCoverGeometry);
                    return DigitizeBuildingLandCover(parentBuilding, buildingType, showForm);
                case BuildingTopic.SingleObject:
                    HelperInstance.ShowMessageCommandlineToUser(Properties.Resources.CommandMessageCreateBuildingSingleObjectGeometry);
                    return DigitizeBuildingSingleObject(parentBuilding, buildingType, showForm);
                default:
                    // Only reachable with an undefined enum value cast into BuildingTopic.
                    throw new NotSupportedException("BuildingTopic not supported.");
            }
        }

        /// <summary>
        /// Digitizes the single object.
        /// </summary>
        private bool DigitizeBuildingSingleObject(BuBuilding parentBuilding, DomainEntry buildingType, bool showForm)
        {
            // The single object may be drawn as a simple surface, a line or a symbol. The user's
            // choice among these is made in DigitizeSingleObject.
            List<FeatureClassType> possibleSoTypes = new List<FeatureClassType>(3);
            possibleSoTypes.Add(FeatureClassType.SurfaceSimple);
            possibleSoTypes.Add(FeatureClassType.Line);
            possibleSoTypes.Add(FeatureClassType.Symbol);

            // The building FID is passed as the parent so the new single object is linked to the
            // building. The out result is discarded.
            return DigitizeSingleObject(buildingType, null, possibleSoTypes, null, null, parentBuilding.FID, showForm, out _);
        }

        /// <summary>
        /// Digitizes the building land cover.
        /// </summary>
        private bool DigitizeBuildingLandCover(BuBuilding parentBuilding, DomainEntry buildingType, bool showForm)
        {
            // first create surface line so it can be used as an snap source later
            DigitizeLandCoverSurfaceLine(false);

            // second the centroid will be created
            return DigitizeLandCoverSurfaceCentroid(buildingType.ID, null, null, parentBuilding.FID, showForm, out _);
        }

        /// <summary>
        /// Calculates the orientation of point on topology edge.
        /// </summary>
        /// <param name="centroidFeatures">The centroid features.</param>
        /// <param name="pointFeature">The point feature.</param>
        /// <param name="topology">The topology.</param>
        /// <returns></returns>
        private static double? CalculateOrientationOfPointOnTopologyEdge(IList<Feature> centroidFeatures, Feature pointFeature, AreaTopology topology)
        {
            // The arguments are checked before the try block, so these exceptions are not
            // swallowed by the InvalidGeometryException catch.
            if (topology == null) { throw new ArgumentNullException("topology"); }
            if (centroidFeatures == null) { throw new ArgumentNullException("centroidFeatures"); }
            if (pointFeature == null) { throw new ArgumentNullException("pointFeature"); }

            try
            {
                // A feature whose geometry is not a point has no orientation, and null is
                // returned.
                Point point = pointFeature.Geometry as Point;
                if (point == null)
                {
                    return null;
                }
                Point2D p2d = point.ToPoint2D();

                // get polygon
                ElementFinder elementFinder = new ElementFinder(topology.Connection, topology);
                // Uses a tolerance of 100 times the topology's spatial tolerance, so an entrance
                // digitized near the boundary, not exactly on it, still counts as lying on it.
                Tolerance t = Tolerance.CreateFromSDOTolerance(topology.SpatialTolerance * 100);
                MeasuringUnit unit = topology.Connection.GetUnit(MeasuringUnitType.PlaneCoordinate);

                // The polygons are tried in order and the first one whose outer ring passes
                // through the point decides the result. Later surfaces are not checked after that.
                foreach (Feature centroidFeature in centroidFeatures)
                {
                    // The centroid FID is used to find the enclosing topology polygon. If no
                    // polygon exists for a centroid, that centroid is skipped.
                    Feature polyFeature = elementFinder.PolygonContaining(centroidFeature.FID);

                    if (polyFeature != null)
                    {
                        Polygon poly = polyFeature.Geometry as Polygon;
                        if (poly != null)
                        {
                            // Only the outer ring is tested, so an entrance on an inner ring (a
                            // hole) does not match.
                            Line2D lineOfPoly = poly.ToPolygon2D().OuterRing;
                            // The abscissa is the position of the point along the ring. NaN means
                            // the point is not on the ring within the tolerance.
                            double param = lineOfPoly.AbscissaOf(p2d, t);

                            if (!Double.IsNaN(param))
                            {
                                // The ring direction at the point's position becomes the azimuth,
                                // converted in the connection's plane coordinate unit.
                                VectorOnPlane2D vector = lineOfPoly.VectorAt(param);
                                double orientation = Conversion.ToAzimuth(vector.Direction, unit, Math.PI / 2);
                                return orientation;
                            }
                        }
                    }
                }
            }
            catch (InvalidGeometryException) { }

            // Reached when no polygon matched or when InvalidGeometryException was raised while
            // finding one.
            return null;
        }

        /// <summary>
        /// Determines whether the specified value is numeric.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="numberStyle">A bitwise combination of enumeration values that indicates the acceptable style that value must be in order for the parse operation to succeed.</param>
        /// <returns>
        /// 	<c>true</c> if the specified value is numeric; otherwise, <c>false</c>.
        /// </returns>
        protected bool IsNumeric(string value, NumberStyles numberStyle)
        {
            // Parses as double with the current culture. With NumberStyles.Integer, "42" and " 42
            // " pass, while "4.2", "12a" and an empty string fail.
            return double.TryParse(value, numberStyle, CultureInfo.CurrentCulture, out _);
        }

        /// <summary>
        /// Returns true if a insurance number is unique
        /// </summary>
        /// <param name="insuranceNumber">The insurance number</param>
        /// <returns></returns>
        private bool IsInsuranceNumberUnique(string insuranceNumber)
        {
            // Returns true when no row matches. Only a count greater than zero makes the number
            // count as taken.
            bool result = true;
            FeatureClass insuranceFeatureClass = this.Document.Connection.FeatureClasses["LM_BU_BUILDING_INSURANCE"];

            if (insuranceFeatureClass == null)
            {
                throw new InvalidDataModelException("LM_BU_BUILDING_INSURANCE");
            }

            // UPPER on both sides makes the match case-insensitive: "ab1" finds an existing "AB1".
            string insuranceQuery = "UPPER({0}) = UPPER('{1}')";
            // Doubling apostrophes keeps a value such as O'Brien as one quoted literal. A null
            // number is formatted as an empty string, so it is compared with ''.
            string escapedInsuranceNumber = insuranceNumber == null ? null : insuranceNumber.Replace("'", "''");
            if (insuranceFeatureClass.GetFeatureCount(string.Format(insuranceQuery, "INSURANCE_NUMBER", escapedInsuranceNumber)) > 0)
            {
                result = false;
            }
            return result;
        }

        #endregion Methods

        #region Create DataObjects

        /// <summary>
        /// Creates the building type data object.
        /// </summary>
        /// <param name="dataObjectKey">The data object key.</param>
        /// <param name="titleGroupBox">The title group box.</param>
        /// <param name="settingsKey">The settings key.</param>
        /// <param name="items">The items.</param>
        /// <returns></returns>
        protected IWorkflowUserControl CreateBuildingTypeDataObject(string dataObjectKey, string titleGroupBox, string settingsKey, ComboBoxData.DataItem[] items, bool isGroupBoxVisible)
        {
            if (dataObjectKey == null)
            {
                throw new ArgumentNullException("dataObjectKey");
            }
            if (settingsKey == null)
            {
                throw new ArgumentNullException("settingsKey");
            }
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }

            // The control reads and writes its selection under SettingsThema and settingsKey. The
            // object is kept in the field so subclasses can read the selected type through
            // BuildingTypeDataObject.
            this.buildingTypeDataObject = new ComboBoxGroupBoxData(this.WorkflowSupport, dataObjectKey, titleGroupBox, Properties.Resources.BuildingType, SettingsThema, settingsKey, isGroupBoxVisible);
            this.buildingTypeDataObject.AvailableItems = items;

            // The caller gets only the control. The data object stays reachable through
            // BuildingTypeDataObject.
            return WorkflowUserControlFactory.Create(this.buildingTypeDataObject);
        }

        /// <summary>
        /// Creates the "Add building insurance" check box data object.
        /// </summary>
        /// <param name="dataObjectKey">The data object key.</param>
        /// <param name="title">The title.</param>
        /// <param name="settingsKey">The settings key.</param>
        /// <param name="items">The items.</param>
        /// <returns></returns>
        protected IWorkflowUserControl CreateCheckBoxDataObject(string dataObjectKey, string title, bool isGroupBoxVisible, string settingsKey, CheckBoxData.DataItem[] items, WorkflowData.DataChangedDelegate dataChangedDelegate)
        {
            if (dataObjectKey == null)
            {
                throw new ArgumentNullException("dataObjectKey");
            }
            if (title == null)
            {
                throw new ArgumentNullException("title");
            }
            if (settingsKey == null)
            {
                throw new ArgumentNullException("settingsKey");
            }
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }

            // Unlike the other factories, the new CheckBoxData is not stored in a field. A caller
            // that needs it later must set one of the check box properties or look it up in the
            // data list.
            CheckBoxData checkBoxData = new CheckBoxData(this.WorkflowSupport, dataObjectKey, title, isGroupBoxVisible, SettingsThema, settingsKey);
            checkBoxData.AvailableItems = items;
            // The delegate is subscribed before the control is created, so changes made through
            // the control reach the caller's handler.
            checkBoxData.DataChanged += dataChangedDelegate;

            return WorkflowUserControlFactory.Create(checkBoxData);
        }

        /// <summary>
        /// Creates the insurance information data object.
        /// </summary>
        /// <param name="dataObjectKey">The data object key.</param>
        /// <param name="settingsKey">The settings key.</param>
        /// <returns></returns>
        protected IWorkflowUserControl CreateInsuranceInformationDataObject(string dataObjectKey, string settingsKey, string textBoxContent)
        {
            if (dataObjectKey == null)
            {
                throw new ArgumentNullException("dataObjectKey");
            }
            if (settingsKey == null)
            {
                throw new ArgumentNullException("settingsKey");
            }
            List<GenericTextInputDefinition> inputDefinitions = new List<GenericTextInputDefinition>();

            // A single text input definition. InsuranceInformationDataChanged relies on this being
            // Items[0].
            GenericTextBoxDefinition input = new GenericTextBoxDefinition(Properties.Resources.BuildingInsuranceNumber);
            input.IsMandatory = true;
            // The number is not saved to settings, so a new workflow starts from textBoxContent
            // and not from the last value entered.
            input.IsInSettings = false;
            // The maximum length comes from the INSURANCE_NUMBER attribute, so the text box cannot
            // hold more than the column stores.
            input.ContentMaxlength = HelperInstance.GetAttributeLength("LM_BU_BUILDING_INSURANCE", "INSURANCE_NUMBER");
            input.ValueInitialize = textBoxContent;
            inputDefinitions.Add(input);

            this.insuranceInformationDataObject = new GenericTextInputData(this.WorkflowSupport, dataObjectKey,
                Properties.Resources.BuildingInsuranceInformation, SettingsThema, settingsKey, inputDefinitions);
            // Any edit clears the previous error message through InsuranceInformationDataChanged.
            this.insuranceInformationDataObject.DataChanged += this.OnInsuranceInformation_DataChanged;

            return WorkflowUserControlFactory.Create(this.insuranceInformationDataObject);
        }

        /// <summary>
        /// Creates the house entrance information data object.
        /// </summary>
        /// <param name="dataObjectKey">The data object key.</param>
        /// <param name="settingsKey">The settings key.</param>
        /// <returns></returns>
        protected IWorkflowUserControl CreateHouseEntranceInformationDataObject(string dataObjectKey, string settingsKey)
        {
            if (dataObjectKey == null)
            {
                throw new ArgumentNullException("dataObjectKey");
            }
            if (settingsKey == null)
            {
                throw new ArgumentNullException("settingsKey");
            }

            this.houseEntranceInformationDataObject = new InformationButtonData(this.WorkflowSupport,
                dataObjectKey, Properties.Resources.HouseEntranceInformation,
                Properties.Resources.HouseEntranceLocation, Properties.Resources.HouseEntranceNumber, Properties.Resources.HouseEntranceEDIDNumber,
                SettingsThema, settingsKey);

            this.houseEntranceInformationDataObject.DataChanged += this.OnHouseEntranceInformationDataObject_DataChanged;
            // The button lets the user pick a location on the map instead of choosing it from the
            // combo box.
            this.houseEntranceInformationDataObject.ButtonClick += this.OnHouseEntranceInformationDataObject_ButtonClick;

            // The combo is filled once here. Locations created later are not in it, and the button
            // handler then reports that the picked name is missing.
            this.houseEntranceInformationDataObject.AvailableComboBoxItems = this.GetLocations();
            // Both the house number and the EDID are optional. The EDID is only checked to be an
            // integer when it is filled in.
            this.houseEntranceInformationDataObject.IsTextBox1ContentMandatory = false;
            this.houseEntranceInformationDataObject.IsTextBox2ContentMandatory = false;
            // The max lengths follow the HOUSE_NUMBER and REGBL_EDID attribute lengths of the
            // entrance class.
            this.houseEntranceInformationDataObject.Content1MaxLenght = HelperInstance.GetAttributeLength("LM_BU_HOUSE_ENTRANCE", "HOUSE_NUMBER");
            this.houseEntranceInformationDataObject.Content2MaxLenght = HelperInstance.GetAttributeLength("LM_BU_HOUSE_ENTRANCE", "REGBL_EDID");
            return WorkflowUserControlFactory.Create(this.houseEntranceInformationDataObject);
        }

        #endregion Create DataObjects

        #region Control events

        /// <summary>
        /// Handles the DataChanged event of the OnInsuranceInformation control.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnInsuranceInformation_DataChanged(WorkflowData data, EventArgs e)
        {
            this.InsuranceInformationDataChanged();
        }

        /// <summary>
        /// Handles the DataChanged event of the OnHouseEntranceInformationDataObject control.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnHouseEntranceInformationDataObject_DataChanged(WorkflowData data, EventArgs e)
        {
            this.HouseEntranceInformationDataChanged();
        }

        /// <summary>
        /// Handles the ButtonClick event of the OnHouseEntranceInformationDataObject control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnHouseEntranceInformationDataObject_ButtonClick(object sender, EventArgs e)
        {
            // With no data object or an empty combo there is nothing a pick could select, so the
            // map is not entered.
            if (this.HouseEntranceInformationDataObject == null
                || this.HouseEntranceInformationDataObject.AvailableComboBoxItems == null
                || this.HouseEntranceInformationDataObject.AvailableComboBoxItems.Length == 0)
            {
                return;
            }

            // The panel container is disabled during map selection so the panel cannot be edited
            // meanwhile. The finally block turns it back on on every exit path, including cancel,
            // success and exceptions.
            IWorkflowContainer container = ((InformationButtonData)sender).DataList.Container;
            try
            {
                container.Enabled = false;

                // All five classes are checked before the first pick. A missing class throws from
                // inside the try block, and the container is re-enabled in finally.
                FeatureClass locationFc = this.Document.Connection.FeatureClasses["LM_LO_LOCATION"];
                if (locationFc == null)
                {
                    throw new InvalidDataModelException("LM_LO_LOCATION");
                }
                FeatureClass namedAreaFc = this.Document.Connection.FeatureClasses["LM_LO_NAMED_AREA"];
                if (namedAreaFc == null)
                {
                    throw new InvalidDataModelException("LM_LO_NAMED_AREA");
                }
                FeatureClass roadSectionFc = this.Document.Connection.FeatureClasses["LM_LO_ROAD_SECTION"];
                if (roadSectionFc == null)
                {
                    throw new InvalidDataModelException("LM_LO_ROAD_SECTION");
                }
                FeatureClass locationNameFc = this.Document.Connection.FeatureClasses["LM_LO_LOCATION_NAME"];
                if (locationNameFc == null)
                {
                    throw new InvalidDataModelException("LM_LO_LOCATION_NAME");
                }
                FeatureClass locationNameTableFc = this.Document.Connection.FeatureClasses["LM_LO_LOCATION_NAME_TBL"];
                if (locationNameTableFc == null)
                {
                    throw new InvalidDataModelException("LM_LO_LOCATION_NAME_TBL");
                }

                // The user may pick a named area, road section or location name label. The helper
                // returns the matching location or location name feature, which is checked below.
                List<FeatureClass> toSelectClasses = new List<FeatureClass>();
                toSelectClasses.Add(namedAreaFc);
                toSelectClasses.Add(roadSectionFc);
                toSelectClasses.Add(locationNameTableFc);

                List<FeatureClass> toReturnClasses = new List<FeatureClass>();
                toReturnClasses.Add(locationFc);
                toReturnClasses.Add(locationNameFc);

                // The loop repeats until the user cancels or picks a location whose name is in the
                // combo box. Each failed attempt shows a message and prompts again.
                while (true)
                {
                    Feature pickedFeature = HelperInstance.SelectParentFeatureFromMap(toSelectClasses, toReturnClasses, null, Properties.Resources.CommandMessageSelectExistingLocation);

                    if (pickedFeature == null)
                    {
                        // user has cancel map selection
                        return;
                    }

                    LoLocationName locationName;
                    if (pickedFeature.FeatureClass == locationFc)
                    {
                        // if the location has been picked, the first LoLocationName is shown.
                        FeatureItemCollection<LoLocationName> locationNames = new LoLocation(pickedFeature).GetLoLocationNames();
                        if (locationNames.Count == 0)
                        {
                            HelperInstance.ShowMessageCommandlineToUser(Properties.Resources.CommandMessageNoNameIsAvailableForLocation);
                            continue;
                        }
                        locationName = locationNames[0];
                    }
                    else
                    {
                        locationName = new LoLocationName(pickedFeature);
                    }

                    bool nameSet = false;
                    foreach (ComboBoxData.DataItem dataItem in this.HouseEntranceInformationDataObject.AvailableComboBoxItems)
                    {
                        // Compares the location name FID (the pair's Value from GetLocations) with
                        // the resolved name.
                        if (((KeyValuePair<long, long>)dataItem.Tag).Value == locationName.FID)
                        {
                            this.HouseEntranceInformationDataObject.SelectedItem = dataItem;
                            nameSet = true;
                            break;
                        }
                    }
                    if (nameSet)
                    {
                        // name is set, work is done
                        break;
                    }

                    // name is not available in the combo box, name can not be set
                    HelperInstance.ShowMessageCommandlineToUser(Properties.Resources.CommandMessageNameIsNotAvailableInTheLocationComboBox);
                }
            }
            finally
            {
                container.Enabled = true;
            }
        }

        #endregion Control events

        #region Event validation

        /// <summary>
        /// Validates the insurance information data object.
        /// </summary>
        protected void InsuranceInformationDataChanged()
        {
            if (this.InsuranceInformationDataObject != null && !this.insuranceInformationDataIsChanging)
            {
                // Clearing the error on each edit removes a stale message after the user corrects
                // the number.
                insuranceInformationDataIsChanging = true;

                // reset validation
                this.InsuranceInformationDataObject.Items[0].ErrorMessage = null;

                insuranceInformationDataIsChanging = false;
            }
        }

        /// <summary>
        /// Validates the house entrance information data object.
        /// </summary>
        protected void HouseEntranceInformationDataChanged()
        {
            if (this.HouseEntranceInformationDataObject != null && !this.houseEntranceInformationDataIsChanging)
            {
                houseEntranceInformationDataIsChanging = true;

                // An empty EDID is allowed, so any earlier error is cleared. Only non-empty text
                // is checked to be an integer.
                if (this.HouseEntranceInformationDataObject.Content2 == null || this.HouseEntranceInformationDataObject.Content2 == string.Empty)
                {
                    HouseEntranceInformationDataObject.ErrorMessage2 = null;
                }
                else if (!IsNumeric(HouseEntranceInformationDataObject.Content2, NumberStyles.Integer))
                {
                    HouseEntranceInformationDataObject.ErrorMessage2 = Properties.Resources.EDIDNumberNotNumeric;
                }
                else
                {
                    HouseEntranceInformationDataObject.ErrorMessage2 = null;
                }

                houseEntranceInformationDataIsChanging = false;
            }
        }

        /// <summary>
        /// Sets the insurance information group box colored/uncolored instead of enabled/disabled.
        /// If groupbox is disabled, errors are not displayed.
        /// </summary>
        /// <param name="dataList">Workflow Data List</param>
        /// <param name="dataObjectKey">Data Object Key</param>
        protected void SetInsuranceInformationGroupBoxState(WorkflowDataList dataList, string dataObjectKey)
        {
            // Does nothing if the key is missing or the item under it is not a CheckBoxData, so
            // the insurance box keeps its current state.
            if (dataList != null && dataList.ContainsKey(dataObjectKey) && this.InsuranceInformationDataObject != null)
            {
                CheckBoxData checkBoxData = dataList[dataObjectKey] as CheckBoxData;
                if (checkBoxData != null &&
                    checkBoxData.CheckedItems != null)
                {
                    // The box is enabled only when exactly one item is checked. With zero checked
                    // items it is disabled.
                    InsuranceInformationDataObject.ControlEnabled = checkBoxData.CheckedItems.Length == 1;
                }
            }
        }

        /// <summary>
        /// Sets the house entrance information group box color/uncolored instead of enabled/disabled.
        /// </summary>
        /// <param name="dataList">Workflow Data List</param>
        /// <param name="dataObjectKey">Data Object Key</param>
        protected void SetHouseEntranceInformationGroupBoxState(WorkflowDataList dataList, string dataObjectKey)
        {
            // Same rule as the insurance box: the entrance box is enabled only when exactly one
            // item is checked.
            if (dataList != null && dataList.ContainsKey(dataObjectKey) && this.HouseEntranceInformationDataObject != null)
            {
                CheckBoxData checkBoxData = dataList[dataObjectKey] as CheckBoxData;
                if (checkBoxData != null &&
                    checkBoxData.CheckedItems != null)
                {
                    // With two or more checked items the result is also false, because the test is
                    // equality with one.
                    HouseEntranceInformationDataObject.ControlEnabled = checkBoxData.CheckedItems.Length == 1;
                }
            }
        }

        #endregion Event validation
    }
}
