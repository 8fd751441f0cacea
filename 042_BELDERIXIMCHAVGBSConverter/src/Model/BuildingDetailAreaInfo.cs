/*
 * Holds one section of a building that lies on a single property: the property number, the
 * property type and the area of that section. Each setter raises PropertyChanged so bound views
 * refresh. BuildingDetail.SetPropertyArea adds SectionArea to the building's running total when
 * the section is added.
 */
using System;
using System.Runtime.CompilerServices;

namespace BELDERIX.IM.CH.AVGBS.Converter.Model
{
    public class BuildingDetailAreaInfo : System.ComponentModel.INotifyPropertyChanged, IDisposable
    {
        #region fields

        double sectionArea;
        #endregion

        #region properties
        public string PropertyNumber
        {
            get => propertyNumber;
            set
            {
                propertyNumber = value;
                OnPropertyChanged();
            }
        }

        public string PropertyType
        {
            get => propertyType;
            set
            {
                propertyType = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Changing this after the section was added to a BuildingDetail leaves that building's
        /// TotalAreaFromPropertys as it was, since the value was summed when the section was added.
        /// </summary>
        public double SectionArea
        {
            get => sectionArea;
            set
            {
                sectionArea = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Fields

        private string propertyNumber = string.Empty;
        private string propertyType = string.Empty;
        #endregion

        #region ctor
        /// <summary>
        /// Assigns through the properties; the string fields start empty, but a null argument is
        /// stored as null.
        /// </summary>
        public BuildingDetailAreaInfo(string property, string type, double area)
        {
            this.PropertyNumber = property;
            this.PropertyType = type;
            this.SectionArea = area;
        }
        #endregion

        #region Implementations


        #region IDisposable Support
        private bool disposedValue = false;

        /// <summary>
        /// Only records that disposal happened; nothing is released here.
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
        #endregion
        #region INotifyPropertyChanged

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
            handler?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
