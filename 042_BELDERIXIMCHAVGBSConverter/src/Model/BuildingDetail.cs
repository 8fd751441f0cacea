/*
 * Holds one building's data for display and checking: number, type, GWR EGID, total area, project
 * and underground flags, addresses and the area sections on each property. Each setter raises
 * PropertyChanged so WPF bindings refresh. Callers fill it through the constructor and the
 * internal Set and Add methods, then call Validate, which collects CheckResultEntry items and
 * derives an overall state text and icon from them. The property-area check compares Area with
 * TotalAreaFromPropertys, which SetPropertyArea builds up section by section.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using BELDERIX.IM.CH.AVGBS.Converter.Functions;
using BELDERIX.IM.CH.AVGBS.Converter.Logging;
using BELDERIX.IM.CH.AVGBS.Converter.Properties;
using System.Collections.ObjectModel;

namespace BELDERIX.IM.CH.AVGBS.Converter.Model
{
    public class BuildingDetail : System.ComponentModel.INotifyPropertyChanged, IDisposable, ICloneable
    {
        private double area;
        private double totalAreaFromPropertys;
        private double areaOnProperty;

        /// <summary>
        /// Nullable so validation can tell a flag that was never set (null, reported as an Error)
        /// from one set to false.
        /// </summary>
        private bool? isProject;
        private bool? isUnderground;
        private bool disposedValue;

        /// <summary>
        /// Sections of the building on each property; add through SetPropertyArea so
        /// TotalAreaFromPropertys stays in step, because adding to this collection directly leaves
        /// the total unchanged.
        /// </summary>
        public ObservableCollection<BuildingDetailAreaInfo> AllPropertyAreaList { get; set; }

        /// <summary>
        /// Filled by Validate, which does not clear it, so each further call adds its findings to
        /// the earlier ones.
        /// </summary>
        public List<CheckResultEntry> CheckResultEntrys { get; private set; }

        public string ID { get; private set; }
        public string BuildingNumber
        {
            get => buildingNumber;
            set
            {
                buildingNumber = value;
                OnPropertyChanged();
            }
        }
        public string BuildingType
        {
            get => buildingType;
            set
            {
                buildingType = value;
                OnPropertyChanged();
            }
        }
        public string BuildingTypeCode
        {
            get => buildingTypeCode;
            set
            {
                buildingTypeCode = value;
                OnPropertyChanged();
            }
        }
        public double Area
        {
            get => area;
            set
            {
                area = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Running sum of the SectionArea values passed to SetPropertyArea; a section's area
        /// changed later is not reflected here.
        /// </summary>
        public double TotalAreaFromPropertys
        {
            get => totalAreaFromPropertys;
            set
            {
                totalAreaFromPropertys = value;
                OnPropertyChanged();
            }
        }
        public double AreaOnProperty
        {
            get => areaOnProperty;
            set
            {
                areaOnProperty = value;
                OnPropertyChanged();
            }
        }
        public string GwrEgid
        {
            get => gwrEgid;
            set
            {
                gwrEgid = value;
                OnPropertyChanged();
            }
        }

        public bool IsProject
        {
            // A flag that was never set reads as false here, while ValidateIsProject still reports
            // it as missing because it checks the backing field.
            get => isProject != null && isProject.Value;
            set
            {
                isProject = value;
                OnPropertyChanged();
            }
        }

        public bool IsUnderground
        {
            get => isUnderground != null && isUnderground.Value;
            set
            {
                isUnderground = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Typed as object so the getter can return DependencyProperty.UnsetValue when no icon name
        /// is set, which lets a WPF binding fall back to its fallback value.
        /// </summary>
        public object ValidateOverallImage
        {
            get
            {
                if (string.IsNullOrEmpty(validateOverallImage))
                    return DependencyProperty.UnsetValue;

                return validateOverallImage;
            }
            set
            {
                // Non-string values are ignored without raising an event, so the previous icon
                // name stays.
                if (!(value is string))
                    return;

                validateOverallImage = value.ToString();
                OnPropertyChanged();
            }
        }

        public string ValidateOverallState
        {
            get => validateOverallState;
            set
            {
                validateOverallState = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Same pattern as ValidateOverallImage, for the icon of the property-area check alone.
        /// </summary>
        public object ValidatePropoertyAreaImage
        {
            get
            {
                if (string.IsNullOrEmpty(validatePropoertyAreaImage))
                    return DependencyProperty.UnsetValue;

                return validatePropoertyAreaImage;
            }
            set
            {
                if (!(value is string))
                    return;

                validatePropoertyAreaImage = value.ToString();
                OnPropertyChanged();
            }
        }

        #region EdidialList

        /// <summary>
        /// Addresses appended by AddAddress; a plain List, so additions raise no collection-change
        /// notification.
        /// </summary>
        public List<BuildingDetailBuildingAddress> AddressModelList = new List<BuildingDetailBuildingAddress>();

        #endregion EdidialList

        #region Fields

        private string buildingNumber = string.Empty;
        private string buildingType = string.Empty;
        private string buildingTypeCode = string.Empty;
        private string gwrEgid = string.Empty;
        /// <summary>
        /// Before Validate runs, the overall state starts as success with the default icon.
        /// </summary>
        private string validateOverallImage = ValidateStateIcon.GetDefaultIconName();
        private string validateOverallState = CheckLevel.Success.GetDescription();
        private string validatePropoertyAreaImage = ValidateStateIcon.GetDefaultIconName();

        #endregion Fields

        #region ctor

        /// <summary>
        /// Assigns through the properties, so change events are raised, though no handler can be
        /// attached yet. Both collections are created here, so SetPropertyArea and Validate can
        /// rely on them being non-null.
        /// </summary>
        public BuildingDetail(string id, string number, string gwrEgid, double areaTotal)
        {
            ID = id;
            BuildingNumber = number;
            GwrEgid = gwrEgid;
            Area = areaTotal;

            AllPropertyAreaList = new ObservableCollection<BuildingDetailAreaInfo>();
            CheckResultEntrys = new List<CheckResultEntry>();
        }

        #endregion ctor

        #region Methods

        /// <summary>
        /// Adds the section and its SectionArea to the running total; for example, sections of 80
        /// and 40 give TotalAreaFromPropertys 120.
        /// </summary>
        internal void SetPropertyArea(BuildingDetailAreaInfo areaInfo)
        {
            AllPropertyAreaList.Add(areaInfo);

            TotalAreaFromPropertys += areaInfo.SectionArea;
        }

        internal void SetBuildingType(string type, string typeCode)
        {
            this.BuildingType = type;
            this.BuildingTypeCode = typeCode;
        }

        internal void SetIsProject(bool isValue)
        {
            this.IsProject = isValue;
        }

        internal void SetIsUnderground(bool isValue)
        {
            this.IsUnderground = isValue;
        }

        internal void AddAddress(BuildingDetailBuildingAddress addresse)
        {
            this.AddressModelList.Add(addresse);
        }

        /// <summary>
        /// Runs the checks in a fixed order, so entries appear in CheckResultEntrys in that order,
        /// then sets the overall state: any Error entry gives the error icon and text, entries with
        /// no Error give warning, and no entries give success. Example: only an empty building
        /// number yields one Warning entry and the warning state.
        /// </summary>
        internal void Validate()
        {
            this.ValidateIsProject();
            this.ValidateIsUnderground();
            this.ValidateArea();
            this.ValidateBuildingNumber();
            this.ValidateBuildingType();
            this.ValidateBuldingPropertyArea();

            if (CheckResultEntrys.Count > 0)
            {
                // Starts by assuming warning; a single Error entry among the results switches the
                // state to error.
                bool isWarning = true;

                foreach (var result in CheckResultEntrys)
                {
                    if (result.CheckLevel == CheckLevel.Error)
                        isWarning = false;
                }

                if (isWarning)
                {
                    this.ValidateOverallImage = ValidateStateIcon.GetWarningIconName();
                    this.ValidateOverallState = CheckLevel.Warning.GetDescription();
                }
                else
                {
                    this.ValidateOverallImage = ValidateStateIcon.GetIconName(false);
                    this.ValidateOverallState = CheckLevel.Error.GetDescription();
                }
            }
            else
            {
                this.ValidateOverallImage = ValidateStateIcon.GetIconName(true);
                this.ValidateOverallState = CheckLevel.Success.GetDescription();
            }
        }

        private void ValidateArea()
        {
            // double.MinValue marks an area that was never supplied and is reported as an Error;
            // an area of zero passes.
            if (this.Area == double.MinValue)
            {
                var response = new CheckResultEntry(CheckLevel.Error, string.Format(Resources.ValidateErrorValueIsEmpty, Resources.BuildingValueTitleArea));
                this.CheckResultEntrys.Add(response);
            }
        }

        private void ValidateBuildingNumber()
        {
            // An empty building number is only a Warning, while a missing area or flag is an
            // Error.
            if (string.IsNullOrEmpty(BuildingNumber))
            {
                var response = new CheckResultEntry(CheckLevel.Warning, string.Format(Resources.ValidateErrorValueIsEmpty, Resources.BuildingValueTitleBuildingNumber));
                this.CheckResultEntrys.Add(response);
            }
        }

        private void ValidateBuildingType()
        {
            if (string.IsNullOrEmpty(BuildingType))
            {
                var response = new CheckResultEntry(CheckLevel.Warning, string.Format(Resources.ValidateErrorValueIsEmpty, Resources.BuildingValueTitleBuildingType));
                this.CheckResultEntrys.Add(response);
            }
        }

        private void ValidateIsUnderground()
        {
            // Checks the backing field rather than the property, because the property reports null
            // as false.
            if (this.isUnderground == null)
            {
                var response = new CheckResultEntry(CheckLevel.Error, string.Format(Resources.ValidateErrorValueIsEmpty, Resources.BuildingValueTitleIsUnderground));
                this.CheckResultEntrys.Add(response);
            }
        }

        private void ValidateIsProject()
        {
            if (this.isProject == null)
            {
                var response = new CheckResultEntry(CheckLevel.Error, string.Format(Resources.ValidateErrorValueIsEmpty, Resources.BuildingValueTitleIsProject));
                this.CheckResultEntrys.Add(response);
            }
        }

        /// <summary>
        /// Sets the property-area icon to success first, so a warning icon from an earlier run is
        /// cleared when the areas now agree.
        /// </summary>
        private void ValidateBuldingPropertyArea()
        {
            // default
            this.ValidatePropoertyAreaImage = ValidateStateIcon.GetIconName(true);

            //The sum of the areas on all properties must be equal to the total area of the building.
            if (Area != TotalAreaFromPropertys)
            {
                // The two doubles are compared exactly: Area 120 with sections 80 and 40 passes,
                // while sections 80 and 39.5 add this Warning and switch the icon.
                this.CheckResultEntrys.Add(new CheckResultEntry(CheckLevel.Warning, Resources.ValidateWariningBuildingPropertyArea));
                this.ValidatePropoertyAreaImage = ValidateStateIcon.GetIconName(CheckLevel.Warning);
            }
        }

        #region IDisposable Support

        /// <summary>
        /// Only records that disposal happened; nothing is released here and the disposing argument
        /// is not used.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
        }

        #endregion IDisposable Support

        #endregion Methods

        #region INotifyPropertyChanged

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters pass no string; the
        /// handler is copied to a local first so an unsubscribe between the null check and the call
        /// cannot leave it null.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
            handler?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        #region ICloneable

        /// <summary>
        /// MemberwiseClone makes a shallow copy: the clone shares AllPropertyAreaList,
        /// CheckResultEntrys and AddressModelList with the original, so adding to or validating one
        /// changes those lists for both.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion ICloneable

        #endregion INotifyPropertyChanged
    }
}
