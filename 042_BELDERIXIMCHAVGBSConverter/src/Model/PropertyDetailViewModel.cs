/*
 * Holds the list of PropertyDetailProperty items shown in a view, two counters, and a flag telling
 * whether any property is ready for area rearrangement. ValidateAll validates each property and
 * sets the flag from the results. GetPropertyForRerange returns the ready properties as a new
 * list. The counter methods assign only on a real change, so PropertyChanged fires only then.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace BELDERIX.IM.CH.AVGBS.Converter.Model
{
	public class PropertyDetailViewModel : INotifyPropertyChanged, IDisposable
	{
		#region Members

		private int countAllPropertys = 0;
		private int countListPropertys = 0;

		#endregion

		#region Properties

		public ObservableCollection<PropertyDetailProperty> PropertyDetailsModelList { get; set; }

		public int CountAllPropertys
		{
			get
			{
				return this.countAllPropertys;
			}
			set
			{
				this.countAllPropertys = value;
				this.OnPropertyChanged("CountAllPropertys");
			}
		}

		public int CountListPropertys
		{
			get
			{
				return this.countListPropertys;
			}
			set
			{
				this.countListPropertys = value;
				this.OnPropertyChanged("CountListPropertys");
			}
		}

		/// <summary>
		/// Starts false and is only ever set to true, in ValidateAll; a later validation that finds
		/// no ready property does not reset it, and its changes raise no notification.
		/// </summary>
		public bool HasPropertysForRerange { get; private set; }

		#endregion

		#region Constructor

		public PropertyDetailViewModel()
		{
			this.PropertyDetailsModelList = new ObservableCollection<PropertyDetailProperty>();
			this.HasPropertysForRerange = false;
		}

		#endregion

		#region Delegates and Eents

		public event PropertyChangedEventHandler PropertyChanged;
        
		protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
		{
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		#endregion

		#region Methods

		public void ValidateAll()
		{
			foreach (PropertyDetailProperty property in this.PropertyDetailsModelList)
			{
				property.Validate();
				// Read after Validate, so it reflects that call's result for this property.
				if (property.IsReadyForRerangeArea == true)
				{
					this.HasPropertysForRerange = true;
				}
			}
		}

		/// <summary>
		/// Takes the count from the collection at call time; it must run again after properties are
		/// added to update the total.
		/// </summary>
		internal void SetAllCounter()
		{
			if (this.CountAllPropertys != this.PropertyDetailsModelList.Count)
			{
				this.CountAllPropertys = this.PropertyDetailsModelList.Count;
			}
		}

		internal void SetListCounter(int counts)
		{
			// Skipping equal values keeps PropertyChanged from firing when the caller passes the
			// same count again.
			if (this.CountListPropertys != counts)
			{
				this.CountListPropertys = counts;
			}
		}

		internal void AddProperty(PropertyDetailProperty propertyDetail)
		{
			this.PropertyDetailsModelList.Add(propertyDetail);
		}

		/// <summary>
		/// Filters on IsReadyForRerangeArea as it stands at call time. Both branches return a
		/// non-null list: the filtered list when it has items, and a new empty list otherwise.
		/// </summary>
		internal List<PropertyDetailProperty> GetPropertyForRerange()
		{
			List<PropertyDetailProperty> foundPropertys = null;

			foundPropertys = this.PropertyDetailsModelList.Where(p => p.IsReadyForRerangeArea == true).ToList<PropertyDetailProperty>();
			if (foundPropertys.Count > 0)
			{
				return foundPropertys;
			}

			return new List<PropertyDetailProperty>();
		}
		
		#region IDisposable Support

		private bool disposedValue = false; // So ermitteln Sie überflüssige Aufrufe

		protected virtual void Dispose(bool disposing)
		{
			if (!this.disposedValue)
			{
				this.disposedValue = true;
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
		}

		#endregion

		#endregion
	}
}
