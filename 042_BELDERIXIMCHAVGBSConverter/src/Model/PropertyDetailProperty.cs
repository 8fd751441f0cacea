using BELDERIX.IM.CH.AVGBS.Converter.Functions;
using BELDERIX.IM.CH.AVGBS.Converter.Logging;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace BELDERIX.IM.CH.AVGBS.Converter.Model
{
    /// <summary>
    /// Class PropertyDetailProperty
    /// </summary>
    /// <seealso cref="System.IDisposable" />
    /// <seealso cref="System.ComponentModel.INotifyPropertyChanged" />
    public class PropertyDetailProperty : INotifyPropertyChanged, IDisposable
    {
        private string propertyNumber = string.Empty;
        private string propertyNumberAddition = string.Empty;
        private string propertyNumberDepartment = string.Empty;
        private string propertyNumberSubDistrict = string.Empty;
        private string propertyNumberLot = string.Empty;
        private string egridString = string.Empty;
        private string propertyType = string.Empty;
        private string propertyShortType = string.Empty;
        /// <summary>
        /// Set only through SetPropertyTypeAndShortType. When true, Validate skips the land cover
        /// and building area checks.
        /// </summary>
        private bool propertyTypeIsServitude = false;
        private double propertyArea = 0.0;
        private string municipality = string.Empty;
        private string fosNumber = string.Empty;
        /// <summary>
        /// The four totals are running sums. Only the Add* methods below increase them, and nothing
        /// in this class decreases them. Items added to or removed from the public collections
        /// directly do not change the totals.
        /// </summary>
        private double totalLandCoverArea = 0.0;
        private double totalLandCoverBuildingArea = 0.0;
        private double totalBuildingArea = 0.0;
        private double totalBaseSurfaceArea = 0.0;
        /// <summary>
        /// Every status icon starts at the default icon, and the state text starts as the Success
        /// description. A record that has not been validated therefore shows the default icon next
        /// to a "Success" text. Building an instance requires CheckLevel.Success to carry a
        /// DescriptionAttribute.
        /// </summary>
        private string validateOverallImage = ValidateStateIcon.GetDefaultIconName();
        private string validateOverallState = CheckLevel.Success.GetDescription();
        private string validateLandCoverAreaImage = ValidateStateIcon.GetDefaultIconName();
        /// <summary>
        /// Only ValidateLandCoverArea sets this flag, and nothing in this class sets it back to
        /// false.
        /// </summary>
        private bool isReadyForRerangeArea = false;
        private string validateBuildingAreaImage = ValidateStateIcon.GetDefaultIconName();
        private string validateEGRIDImage = ValidateStateIcon.GetDefaultIconName();
        private string validateBaseSurfaceAreaImage = ValidateStateIcon.GetDefaultIconName();

        /// <summary>
        /// Gets or sets the remark list.
        /// </summary>
        /// <value>The remark list.</value>
        public ObservableCollection<PropertyDetailRemark> RemarkList { get; set; }
        /// <summary>
        /// Gets or sets the land cover model list.
        /// </summary>
        /// <value>The land cover model list.</value>
        public ObservableCollection<PropertyDetailLandCover> LandCoverModelList { get; set; }
        /// <summary>
        /// Gets or sets the plan model list.
        /// </summary>
        /// <value>The plan model list.</value>
        public ObservableCollection<PropertyDetailPlan> PlanModelList { get; set; }
        /// <summary>
        /// Gets or sets the named area model list.
        /// </summary>
        /// <value>The named area model list.</value>
        public ObservableCollection<PropertyDetailNamedArea> NamedAreaModelList { get; set; }
        /// <summary>
        /// Gets or sets the building model list.
        /// </summary>
        /// <value>The building model list.</value>
        public ObservableCollection<BuildingDetail> BuildingModelList { get; set; }
        /// <summary>
        /// Gets or sets the base surface list.
        /// </summary>
        /// <value>The base surface list.</value>
        public ObservableCollection<PropertyDetailBaseSurface> BaseSurfaceList { get; set; }
        /// <summary>
        /// Gets the check result entrys.
        /// </summary>
        /// <value>The check result entrys.</value>
        public List<CheckResultEntry> CheckResultEntrys { get; private set; }
        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public string ID { get; private set; }
        /// <summary>
        /// Gets or sets the property number.
        /// </summary>
        /// <value>The property number.</value>
        public string PropertyNumber
        {
            get
            {
                return propertyNumber;
            }
            set
            {
                // Raises PropertyChanged on every assignment, even when the value is unchanged.
                // The other plain setters in this class do the same.
                propertyNumber = value;
                OnPropertyChanged(nameof(PropertyNumber));
            }
        }
        /// <summary>
        /// Gets or sets the property number addition.
        /// </summary>
        /// <value>The property number addition.</value>
        public string PropertyNumberAddition
        {
            get
            {
                return propertyNumberAddition;
            }
            set
            {
                propertyNumberAddition = value;
                OnPropertyChanged(nameof(PropertyNumberAddition));
            }
        }
        /// <summary>
        /// Gets or sets the property number department.
        /// </summary>
        /// <value>The property number department.</value>
        public string PropertyNumberDepartment
        {
            get
            {
                return propertyNumberDepartment;
            }
            set
            {
                propertyNumberDepartment = value;
                OnPropertyChanged(nameof(PropertyNumberDepartment));
            }
        }
        /// <summary>
        /// Gets or sets the property number sub district.
        /// </summary>
        /// <value>The property number sub district.</value>
        public string PropertyNumberSubDistrict
        {
            get
            {
                return propertyNumberSubDistrict;
            }
            set
            {
                propertyNumberSubDistrict = value;
                OnPropertyChanged(nameof(PropertyNumberSubDistrict));
            }
        }
        /// <summary>
        /// Gets or sets the property number lot.
        /// </summary>
        /// <value>The property number lot.</value>
        public string PropertyNumberLot
        {
            get
            {
                return propertyNumberLot;
            }
            set
            {
                propertyNumberLot = value;
                OnPropertyChanged(nameof(PropertyNumberLot));
            }
        }
        /// <summary>
        /// Gets or sets the egrid string.
        /// </summary>
        /// <value>The egrid string.</value>
        public string EgridString
        {
            get
            {
                return egridString;
            }
            set
            {
                egridString = value;
                OnPropertyChanged(nameof(EgridString));
            }
        }
        /// <summary>
        /// Gets or sets the type of the property.
        /// </summary>
        /// <value>The type of the property.</value>
        public string PropertyType
        {
            get
            {
                return propertyType;
            }
            set
            {
                propertyType = value;
                OnPropertyChanged(nameof(PropertyType));
            }
        }
        /// <summary>
        /// Gets or sets the type of the property short.
        /// </summary>
        /// <value>The type of the property short.</value>
        public string PropertyShortType
        {
            get
            {
                return propertyShortType;
            }
            set
            {
                propertyShortType = value;
                OnPropertyChanged(nameof(PropertyShortType));
            }
        }
        /// <summary>
        /// Gets or sets the property area.
        /// </summary>
        /// <value>The property area.</value>
        public double PropertyArea
        {
            get
            {
                return propertyArea;
            }
            set
            {
                // Compared as-is against TotalLandCoverArea and TotalBaseSurfaceArea during
                // validation.
                propertyArea = value;
                OnPropertyChanged(nameof(PropertyArea));
            }
        }
        /// <summary>
        /// Gets or sets the municipality.
        /// </summary>
        /// <value>The municipality.</value>
        public string Municipality
        {
            get
            {
                return municipality;
            }
            set
            {
                municipality = value;
                OnPropertyChanged(nameof(Municipality));
            }
        }
        /// <summary>
        /// Gets or sets the fos number.
        /// </summary>
        /// <value>The fos number.</value>
        public string FOSNumber
        {
            get
            {
                return fosNumber;
            }
            set
            {
                fosNumber = value;
                OnPropertyChanged(nameof(FOSNumber));
            }
        }
        /// <summary>
        /// Gets or sets the total land cover area.
        /// </summary>
        /// <value>The total land cover area.</value>
        public double TotalLandCoverArea
        {
            get
            {
                return totalLandCoverArea;
            }
            set
            {
                // AddLandcoverDetails also writes through this setter with +=, so each added item
                // raises a change notification.
                totalLandCoverArea = value;
                OnPropertyChanged(nameof(TotalLandCoverArea));
            }
        }

        /// <summary>
        /// Gets or sets the total land cover building area.
        /// </summary>
        /// <value>The total land cover building area.</value>
        public double TotalLandCoverBuildingArea
        {
            get
            {
                return totalLandCoverBuildingArea;
            }
            set
            {
                totalLandCoverBuildingArea = value;
                OnPropertyChanged(nameof(TotalLandCoverBuildingArea));
            }
        }
        /// <summary>
        /// Gets or sets the total building area.
        /// </summary>
        /// <value>The total building area.</value>
        public double TotalBuildingArea
        {
            get
            {
                return totalBuildingArea;
            }
            set
            {
                totalBuildingArea = value;
                OnPropertyChanged(nameof(TotalBuildingArea));
            }
        }

        /// <summary>
        /// Gets or sets the total base surface area.
        /// </summary>
        /// <value>The total base surface area.</value>
        public double TotalBaseSurfaceArea
        {
            get
            {
                return totalBaseSurfaceArea;
            }
            set
            {
                totalBaseSurfaceArea = value;
                OnPropertyChanged(nameof(TotalBaseSurfaceArea));
            }
        }

        /// <summary>
        /// Gets or sets the validate overall image.
        /// </summary>
        /// <value>The validate overall image.</value>
        public object ValidateOverallImage
        {
            get
            {
                // An empty or null path returns UnsetValue, so a WPF binding falls back to its
                // FallbackValue or default instead of receiving an empty image source.
                if (string.IsNullOrEmpty(validateOverallImage))
                {
                    return System.Windows.DependencyProperty.UnsetValue;
                }
                return validateOverallImage;
            }
            set
            {
                // Any non-string value, including null, is ignored without raising
                // PropertyChanged, and the previous path is kept. The other image setters behave
                // the same way.
                if (!(value is string))
                { return; }
                validateOverallImage = value.ToString();
                OnPropertyChanged(nameof(ValidateOverallImage));
            }
        }
        /// <summary>
        /// Gets or sets the state of the validate overall.
        /// </summary>
        /// <value>The state of the validate overall.</value>
        public string ValidateOverallState
        {
            get
            {
                return validateOverallState;
            }
            set
            {
                validateOverallState = value;
                OnPropertyChanged(nameof(ValidateOverallState));
            }
        }
        /// <summary>
        /// Gets or sets the validate land cover area image.
        /// </summary>
        /// <value>The validate land cover area image.</value>
        public object ValidateLandCoverAreaImage
        {
            get
            {
                if (string.IsNullOrEmpty(validateLandCoverAreaImage))
                {
                    return System.Windows.DependencyProperty.UnsetValue;
                }
                return validateLandCoverAreaImage;
            }
            set
            {
                if (!(value is string))
                { return; }
                validateLandCoverAreaImage = value.ToString();
                OnPropertyChanged(nameof(ValidateLandCoverAreaImage));
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is ready for rerange area.
        /// </summary>
        /// <value><c>true</c> if this instance is ready for rerange area; otherwise, <c>false</c>.</value>
        public bool IsReadyForRerangeArea
        {
            get
            {
                // Read-only from outside. It becomes true when land cover items exist and their
                // summed area differs from PropertyArea.
                return isReadyForRerangeArea;
            }
        }
        /// <summary>
        /// Gets or sets the validate building area image.
        /// </summary>
        /// <value>The validate building area image.</value>
        public object ValidateBuildingAreaImage
        {
            get
            {
                if (string.IsNullOrEmpty(validateBuildingAreaImage))
                {
                    return System.Windows.DependencyProperty.UnsetValue;
                }
                return validateBuildingAreaImage;
            }
            set
            {
                if (!(value is string))
                { return; }
                validateBuildingAreaImage = value.ToString();
                OnPropertyChanged(nameof(ValidateBuildingAreaImage));
            }
        }
        /// <summary>
        /// Gets or sets the validate egrid image.
        /// </summary>
        /// <value>The validate egrid image.</value>
        public object ValidateEGRIDImage
        {
            get
            {
                if (string.IsNullOrEmpty(validateEGRIDImage))
                {
                    return System.Windows.DependencyProperty.UnsetValue;
                }
                return validateEGRIDImage;
            }
            set
            {
                if (!(value is string))
                { return; }
                validateEGRIDImage = value.ToString();
                OnPropertyChanged(nameof(ValidateEGRIDImage));
            }
        }
        /// <summary>
        /// Gets or sets the validate base surface area image.
        /// </summary>
        /// <value>The validate base surface area image.</value>
        public object ValidateBaseSurfaceAreaImage
        {
            get
            {
                if (string.IsNullOrEmpty(validateBaseSurfaceAreaImage))
                {
                    return System.Windows.DependencyProperty.UnsetValue;
                }
                return validateBaseSurfaceAreaImage;
            }
            set
            {
                if (!(value is string))
                { return; }
                validateBaseSurfaceAreaImage = value.ToString();
                OnPropertyChanged(nameof(ValidateBaseSurfaceAreaImage));
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyDetailProperty" /> class.
        /// </summary>
        /// <param name="propertyId">The property identifier.</param>
        /// <param name="propertyNumber">The property number.</param>
        /// <param name="egrid">The egrid.</param>
        public PropertyDetailProperty(string propertyId, string propertyNumber, string egrid)
        {
            // ID has a private setter and is assigned only here.
            ID = propertyId;
            PropertyNumber = propertyNumber;
            EgridString = egrid;
            // The collections must exist before any Add* method runs, because each Add* method
            // calls Add on them without a null check.
            InitDetailDataLists();
            // Validate appends to this list, so it must be created before Validate is called.
            CheckResultEntrys = new List<CheckResultEntry>();
        }
        /// <summary>
        /// Initializes the detail data lists.
        /// </summary>
        private void InitDetailDataLists()
        {
            RemarkList = new ObservableCollection<PropertyDetailRemark>();
            LandCoverModelList = new ObservableCollection<PropertyDetailLandCover>();
            PlanModelList = new ObservableCollection<PropertyDetailPlan>();
            NamedAreaModelList = new ObservableCollection<PropertyDetailNamedArea>();
            BuildingModelList = new ObservableCollection<BuildingDetail>();
            BaseSurfaceList = new ObservableCollection<PropertyDetailBaseSurface>();
        }
        /// <summary>
        /// Sets the type of the property and short type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="shortType">Short type.</param>
        /// <param name="isServitude">if set to <c>true</c> [is servitude].</param>
        internal void SetPropertyTypeAndShortType(string type, string shortType, bool isServitude)
        {
            PropertyType = type;
            PropertyShortType = shortType;
            // The servitude flag has no public property. This method is the only place it is set.
            propertyTypeIsServitude = isServitude;
        }
        /// <summary>
        /// Adds the remark detail.
        /// </summary>
        /// <param name="detailRemark">The detail remark.</param>
        internal void AddRemarkDetail(PropertyDetailRemark detailRemark)
        {
            RemarkList.Add(detailRemark);
        }
        /// <summary>
        /// Adds the landcover details.
        /// </summary>
        /// <param name="detailLandCover">The detail land cover.</param>
        internal void AddLandcoverDetails(PropertyDetailLandCover detailLandCover)
        {
            // Every land cover item counts toward TotalLandCoverArea. Items flagged IsBuildingArea
            // also count toward TotalLandCoverBuildingArea. For example, 600 building plus 400
            // garden gives totals of 1000 and 600.
            LandCoverModelList.Add(detailLandCover);
            TotalLandCoverArea += detailLandCover.Area;
            if (detailLandCover.IsBuildingArea)
            {
                TotalLandCoverBuildingArea += detailLandCover.Area;
            }
        }
        /// <summary>
        /// Adds the plan number.
        /// </summary>
        /// <param name="planNumber">The plan number.</param>
        /// <param name="NBIdent">The nb ident.</param>
        internal void AddPlanNumber(string planNumber, string NBIdent)
        {
            PropertyDetailPlan plan = new PropertyDetailPlan(planNumber, NBIdent);
            PlanModelList.Add(plan);
        }
        /// <summary>
        /// Adds the named area.
        /// </summary>
        /// <param name="flurname">The flurname.</param>
        internal void AddNamedArea(string flurname)
        {
            PropertyDetailNamedArea namedArea = new PropertyDetailNamedArea(flurname);
            NamedAreaModelList.Add(namedArea);
        }
        /// <summary>
        /// Adds the building.
        /// </summary>
        /// <param name="buildingDetail">The building detail.</param>
        internal void AddBuilding(BuildingDetail buildingDetail)
        {
            BuildingModelList.Add(buildingDetail);
            // Only buildings that are neither a project nor underground add their AreaOnProperty
            // to TotalBuildingArea, but every building is still listed.
            if (!buildingDetail.IsProject && !buildingDetail.IsUnderground)
            {
                TotalBuildingArea += buildingDetail.AreaOnProperty;
            }
        }
        /// <summary>
        /// Adds the property base surface information.
        /// </summary>
        /// <param name="basePropertyNumber">Base property number.</param>
        /// <param name="basePropertyEgrid">Base property egrid.</param>
        /// <param name="area">The area.</param>
        internal void AddPropertyBaseSurfaceInfo(string basePropertyNumber, string basePropertyEgrid, double area)
        {
            PropertyDetailBaseSurface basicSurface = new PropertyDetailBaseSurface(basePropertyNumber, basePropertyEgrid, area);
            BaseSurfaceList.Add(basicSurface);
            // Each base surface adds its area. ValidateBaseSurfaceArea later compares this sum
            // with PropertyArea.
            TotalBaseSurfaceArea += area;
        }
        /// <summary>
        /// Validates this instance.
        /// </summary>
        internal void Validate()
        {
            // Entries are appended in the order of these calls. Validate never clears
            // CheckResultEntrys, so a second call appends the same findings again.
            ValidatePropertyNumber();
            ValidatePropertyEgrid();
            ValidateMunicipality();
            ValidatePlan();
            // For servitudes the land cover and building icons are never set here, so they keep
            // their previous value, initially the default icon.
            if (!propertyTypeIsServitude)
            {
                ValidateLandCoverArea();
                ValidateBuildingArea();
            }
            ValidateArea();
            ValidateNamedArea();
            ValidateBaseSurfaceArea();
            // Any Error entry gives the error icon and state. Warnings alone give the warning
            // icon. An empty list gives success.
            if (CheckResultEntrys.Count > 0)
            {
                bool onlyWarning = true;
                foreach (CheckResultEntry entry in CheckResultEntrys)
                {
                    if (entry.CheckLevel == CheckLevel.Error)
                    {
                        onlyWarning = false;
                    }
                }
                if (onlyWarning)
                {
                    ValidateOverallImage = ValidateStateIcon.GetWarningIconName();
                    ValidateOverallState = CheckLevel.Warning.GetDescription();
                }
                else
                {
                    // GetIconName(false) returns the error icon path.
                    ValidateOverallImage = ValidateStateIcon.GetIconName(false);
                    ValidateOverallState = CheckLevel.Error.GetDescription();
                }
            }
            else
            {
                ValidateOverallImage = ValidateStateIcon.GetIconName(true);
                ValidateOverallState = CheckLevel.Success.GetDescription();
            }
        }
        /// <summary>
        /// Validates the property number.
        /// </summary>
        private void ValidatePropertyNumber()
        {
            // Only null or empty fails this check. A whitespace-only number passes.
            if (string.IsNullOrEmpty(PropertyNumber))
            {
                CheckResultEntrys.Add(new CheckResultEntry(CheckLevel.Error, string.Format(Properties.Resources.ValidateErrorValueIsEmpty, Properties.Resources.PropertyValueTitlePropertyNumber)));
            }
        }
        /// <summary>
        /// Validates the property egrid.
        /// </summary>
        private void ValidatePropertyEgrid()
        {
            // A missing E-GRID is only a Warning. A present but invalid one takes its level and
            // message from EgridCheckFunction.
            if (string.IsNullOrEmpty(EgridString))
            {
                CheckResultEntrys.Add(new CheckResultEntry(CheckLevel.Warning, string.Format(Properties.Resources.ValidateErrorValueIsEmpty, Properties.Resources.PropertyValueTitleEgrid)));
                ValidateEGRIDImage = ValidateStateIcon.GetWarningIconName();
            }
            else
            {
                EgridCheckFunction egridChecker = new EgridCheckFunction(EgridString);
                // CheckEGRID returns false only after setting Level to Error.
                if (!egridChecker.CheckEGRID())
                {
                    CheckResultEntrys.Add(new CheckResultEntry(egridChecker.Level, egridChecker.Message));
                    ValidateEGRIDImage = ValidateStateIcon.GetIconName(false);
                }
                else
                {
                    ValidateEGRIDImage = ValidateStateIcon.GetIconName(true);
                }
            }
        }

        /// <summary>
        /// Validates the municipality.
        /// </summary>
        private void ValidateMunicipality()
        {
            // Both the municipality name and the FOS number are required, and each missing value
            // adds its own Error entry.
            if (string.IsNullOrEmpty(Municipality))
            {
                CheckResultEntrys.Add(new CheckResultEntry(CheckLevel.Error, string.Format(Properties.Resources.ValidateErrorValueIsEmpty, Properties.Resources.PropertyValueTitleMunicipality)));
            }
            if (string.IsNullOrEmpty(FOSNumber))
            {
                CheckResultEntrys.Add(new CheckResultEntry(CheckLevel.Error, string.Format(Properties.Resources.ValidateErrorValueIsEmpty, Properties.Resources.PropertyValueTitleFosNumber)));
            }
        }
        /// <summary>
        /// Validates the plan.
        /// </summary>
        private void ValidatePlan()
        {
            // Having no plan is a Warning, not an Error.
            if (PlanModelList.Count == 0)
            {
                CheckResultEntrys.Add(new CheckResultEntry(CheckLevel.Warning, Properties.Resources.ValidateErrorPlanIsEmpty));
            }
        }
        /// <summary>
        /// Validates the name of the named.
        /// </summary>
        private void ValidateNamedArea()
        {
            if (NamedAreaModelList.Count == 0)
            {
                CheckResultEntrys.Add(new CheckResultEntry(CheckLevel.Warning, Properties.Resources.ValidateWarningNamedAreaIsEmpty));
            }
        }
        /// <summary>
        /// Validates the area.
        /// </summary>
        private void ValidateArea()
        {
            if (this.PropertyArea == double.MinValue)
            {
                CheckResultEntrys.Add(new CheckResultEntry(CheckLevel.Warning, string.Format(Properties.Resources.ValidateErrorValueIsEmpty, Properties.Resources.PropertyValueTitleArea)));
            }
        }
        /// <summary>
        /// Validates the land cover area.
        /// </summary>
        private void ValidateLandCoverArea()
        {
            // Having no land cover items is a Warning, and PropertyArea is not compared in that
            // case.
            if (LandCoverModelList.Count == 0)
            {
                CheckResultEntrys.Add(new CheckResultEntry(CheckLevel.Warning, Properties.Resources.ValidateWarningPropertyAreaLandCoverArea));
                ValidateLandCoverAreaImage = ValidateStateIcon.GetWarningIconName();
            }
            else
            {
                ValidateLandCoverAreaImage = ValidateStateIcon.GetIconName(true);
                // Exact double comparison with no tolerance. For example, a land cover total of
                // 999.99 against a parcel area of 1000.0 adds an Error and sets
                // isReadyForRerangeArea.
                if (this.TotalLandCoverArea != this.PropertyArea)
                {
                    CheckResultEntrys.Add(new CheckResultEntry(CheckLevel.Error, Properties.Resources.ValidateErrorPropertyAreaLandCoverArea));
                    ValidateLandCoverAreaImage = ValidateStateIcon.GetIconName(false);
                    isReadyForRerangeArea = true;
                }
            }
        }
        /// <summary>
        /// Validates the building area.
        /// </summary>
        private void ValidateBuildingArea()
        {
            // Without buildings, no entry is added and the building icon keeps its previous value.
            if (BuildingModelList.Count == 0)
            {
                return;
            }
            ValidateBuildingAreaImage = ValidateStateIcon.GetIconName(true);
            // The tolerance is relative to the building total. For example, 2000 m² gives a
            // tolerance of 0.02 m², so totals of 2000.00 and 2000.03 add a Warning.
            double tolerance = Math.Abs(this.TotalBuildingArea * 1e-05);
            if (Math.Abs(this.TotalBuildingArea - this.TotalLandCoverBuildingArea) >= tolerance)
            {
                CheckResultEntrys.Add(new CheckResultEntry(CheckLevel.Warning, Properties.Resources.ValidateErrorPropertyAreaLandCoverBuildingArea));
                ValidateBuildingAreaImage = ValidateStateIcon.GetWarningIconName();
            }
        }
        /// <summary>
        /// Validates the base surface area.
        /// </summary>
        private void ValidateBaseSurfaceArea()
        {
            // Without base surfaces, no entry is added and the icon keeps its previous value.
            if (BaseSurfaceList.Count == 0)
            {
                return;
            }
            ValidateBaseSurfaceAreaImage = ValidateStateIcon.GetIconName(true);
            // Exact comparison. Any difference from PropertyArea is only a Warning.
            if (this.TotalBaseSurfaceArea != this.PropertyArea)
            {
                CheckResultEntrys.Add(new CheckResultEntry(CheckLevel.Warning, Properties.Resources.ValidateWarningPropertyAreaBaseSurfaceArea));
                ValidateBaseSurfaceAreaImage = ValidateStateIcon.GetWarningIconName();
            }
        }

        #region IDisposable Support
        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            // The class holds no resources to release. Repeated calls only set the flag again.
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }
        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called when [property changed].
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // The handler is copied to a local first, so a subscriber detaching between the null
            // check and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
