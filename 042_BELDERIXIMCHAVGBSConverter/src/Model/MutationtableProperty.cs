/*
 * Models one row of a mutation table together with the area sections that flow into and out of it.
 * MutationtableProperty sums the incoming and outgoing sections and derives the former area from
 * the new one, while flags set by the caller mark the property as deleted or as part of the
 * mutation. Validate turns these flags and the collected check entries into an overall state and
 * icon for display. MutationtablePropertyAreaInfo holds one section as a property number and an
 * area, and every bindable value raises PropertyChanged from its setter.
 */
using BELDERIX.IM.CH.AVGBS.Converter.Functions;
using BELDERIX.IM.CH.AVGBS.Converter.Logging;
using BELDERIX.IM.CH.AVGBS.Converter.Properties;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;

namespace BELDERIX.IM.CH.AVGBS.Converter.Model
{
    /// <summary>
    /// A single area section: the number of the other property and the area moved. Both values
    /// raise change notifications, so bound list rows update.
    /// </summary>
    public class MutationtablePropertyAreaInfo : INotifyPropertyChanged, System.IDisposable
    {

        private string propertyNumber = string.Empty;
        private double sectionArea = 0.0;

        public string PropertyNumber
        {
            get => propertyNumber;
            set { propertyNumber = value; OnPropertyChanged(nameof(PropertyNumber)); }
        }

        public double SectionArea
        {
            get => sectionArea;
            set { sectionArea = value; OnPropertyChanged(nameof(SectionArea)); }
        }

        public MutationtablePropertyAreaInfo(string property, double area)
        {
            PropertyNumber = property;
            SectionArea = area;
        }

        #region INotifyPropertyChanged-Implementation

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// trigger an NotifyPropertyChanged on custom property setters!
        /// </summary>
        /// <param name="propertyName"></param>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region IDisposable Support

        private bool disposedValue = false;

        /// <summary>
        /// Only records that it ran, since there are no resources to release.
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
            Dispose(true);
        }

        #endregion

    }

    public class MutationtableProperty : INotifyPropertyChanged, System.IDisposable
    {

        private string propertyNumber = string.Empty;
        private string propertyType = string.Empty;
        private bool isInMutation = false;
        private bool isDeleted = false;
        private double propertyAreaNew = 0.0;
        private double propertyAreaOld = 0.0;
        private double totalAreaIn = 0.0;
        private double totalAreaOut = 0.0;
        /// <summary>
        /// Start as the default icon and the success description until Validate replaces them.
        /// </summary>
        private string validateOverallImage = ValidateStateIcon.GetDefaultIconName();
        private string validateOverallState = CheckLevel.Success.GetDescription();

        /// <summary>
        /// Validate derives the overall state from every entry in this list.
        /// </summary>
        public List<CheckResultEntry> CheckResultEntrys { get; private set; }
        public string ID { get; private set; }
        public string PropertyNumber
        {
            get => propertyNumber;
            set { propertyNumber = value; OnPropertyChanged(nameof(PropertyNumber)); }
        }

        public string PropertyType
        {
            get => propertyType;
            set { propertyType = value; OnPropertyChanged(nameof(PropertyType)); }
        }

        public bool IsInMutation
        {
            get => isInMutation;
            set { isInMutation = value; OnPropertyChanged(nameof(IsInMutation)); }
        }

        public bool IsDeleted
        {
            get => isDeleted;
            set { isDeleted = value; OnPropertyChanged(nameof(IsDeleted)); }
        }

        public double PropertyAreaNew
        {
            get => propertyAreaNew;
            set { propertyAreaNew = value; OnPropertyChanged(nameof(PropertyAreaNew)); }
        }

        public double PropertyAreaOld
        {
            get => propertyAreaOld;
            set { propertyAreaOld = value; OnPropertyChanged(nameof(PropertyAreaOld)); }
        }

        public double TotalAreaIn
        {
            get => totalAreaIn;
            set { totalAreaIn = value; OnPropertyChanged(nameof(TotalAreaIn)); }
        }

        public double TotalAreaOut
        {
            get => totalAreaOut;
            set { totalAreaOut = value; OnPropertyChanged(nameof(TotalAreaOut)); }
        }

        public ObservableCollection<MutationtablePropertyAreaInfo> AreaInList { get; set; }

        public ObservableCollection<MutationtablePropertyAreaInfo> AreaOutList { get; set; }

        /// <summary>
        /// The getter returns DependencyProperty.UnsetValue for a null or empty name, which makes a
        /// WPF binding use its fallback instead of an empty image source. The setter ignores any
        /// value that is not a string, null included.
        /// </summary>
        public object ValidateOverallImage
        {
            get
            {
                if (string.IsNullOrEmpty(this.validateOverallImage))
                {
                    return System.Windows.DependencyProperty.UnsetValue;
                }
                return this.validateOverallImage;
            }
            set
            {
                if(!(value is string))
                {
                    return;
                }
                this.validateOverallImage = value.ToString();
                OnPropertyChanged(nameof(ValidateOverallImage));
            }
        }

        /// <summary>
        /// Unlike the other properties, it raises no change notification when set.
        /// </summary>
        public string ValidateOverallState
        {
            get => validateOverallState;
            set => validateOverallState = value;
        }

        /// <summary>
        /// ID is fixed at construction, and both area lists are created before any section can be
        /// added.
        /// </summary>
        public MutationtableProperty(string id)
        {
            ID = id;
            InitData();
            CheckResultEntrys = new List<CheckResultEntry>();
        }

        private void InitData()
        {
            AreaInList = new ObservableCollection<MutationtablePropertyAreaInfo>();
            AreaOutList = new ObservableCollection<MutationtablePropertyAreaInfo>();
        }

        /// <summary>
        /// Each added section increases the matching total and recomputes the former area.
        /// </summary>
        internal void AddAreaIn(string number, double area)
        {
            AreaInList.Add(new MutationtablePropertyAreaInfo(number, area));
            TotalAreaIn += area;
            this.CalculateAreaOld();
        }

        internal void AddAreaOut(string number, double area)
        {
            AreaOutList.Add(new MutationtablePropertyAreaInfo(number, area));
            TotalAreaOut += area;
            this.CalculateAreaOld();
        }

        /// <summary>
        /// Former area = new area − incoming + outgoing. For example, new 500, in 120 and out 30
        /// give 500 − 120 + 30 = 410. PropertyAreaNew is read only when a section is added, so it
        /// must be set before the sections, or the former area keeps the earlier value.
        /// </summary>
        private void CalculateAreaOld()
        {
            this.PropertyAreaOld = this.PropertyAreaNew - this.TotalAreaIn + this.TotalAreaOut;
        }

        /// <summary>
        /// Marks the property as deleted and replaces its type text with the deleted label, which
        /// also exempts it from the not-in-mutation warning.
        /// </summary>
        internal void SetAsDeletedProperty()
        {
            this.IsDeleted = true;
            this.PropertyType = Resources.MutTablePropertyTypeDeleted;
        }

        internal void SetAsPropertyInMutation()
        {
            this.IsInMutation = true;
        }

        /// <summary>
        /// First adds a warning when the property is neither deleted nor in the mutation, then
        /// grades all entries. Any Error gives the error icon and state, entries with no Error give
        /// the warning icon and state, and an empty list gives success. Entries are never removed,
        /// so each call can add the same warning again.
        /// </summary>
        internal void Validate()
        {
            this.ValidateIsInMutation();
            if (this.CheckResultEntrys.Count > 0)
            {
                bool hasInfos = true;
                foreach (CheckResultEntry c in this.CheckResultEntrys)
                {
                    if (c.CheckLevel == CheckLevel.Error)
                    {
                        hasInfos = false;
                    }
                }
                if (hasInfos)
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

        /// <summary>
        /// Deleted properties and properties in the mutation pass; every other property gets a
        /// warning entry.
        /// </summary>
        private void ValidateIsInMutation()
        {
            if (this.isDeleted == true) { return; }
            if (this.isInMutation) { return; }
            // else
            CheckResultEntrys.Add(new CheckResultEntry(CheckLevel.Warning, Resources.ValidateWarningMutTablePropertyNotInMutation));
        }

        #region INotifyPropertyChanged-Implementation

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// trigger an NotifyPropertyChanged on custom property setters!
        /// </summary>
        /// <param name="propertyName"></param>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region IDisposable Support

        private bool disposedValue = false;

        /// <summary>
        /// Only records that it ran, since there are no resources to release.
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
            Dispose(true);
        }

        #endregion

    }
}
