/*
 * Holds the list of BuildingDetail items shown in a view, with two counters: the total number of
 * buildings and a count passed in by the caller. Buildings are added through AddBuilding and
 * validated together through ValidateAll. They are looked up by their ID either to hand back a
 * clone or to attach an area record. Both counter setters skip the assignment when the value is
 * unchanged, so PropertyChanged fires only on a real change.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace BELDERIX.IM.CH.AVGBS.Converter.Model
{
	public class BuildingDetailViewModel : INotifyPropertyChanged, IDisposable
	{
		#region Members

		private int countAllBuildings = 0;
		private int countListBuildings = 0;
		
		#endregion

		#region Properties

		public ObservableCollection<BuildingDetail> BuildingDetailsModelList { get; set; }
        
		public int CountAllBuildings
		{
			get
			{
				return this.countAllBuildings;
			}
			set
			{
				this.countAllBuildings = value;
				this.OnPropertyChanged("CountAllBuildings");
			}
		}

		public int CountListBuildings
		{
			get
			{
				return this.countListBuildings;
			}
			set
			{
				this.countListBuildings = value;
				this.OnPropertyChanged("CountListBuildings");
			}
		}
        
		#endregion

		#region Constructor

		public BuildingDetailViewModel()
		{
			this.BuildingDetailsModelList = new ObservableCollection<BuildingDetail>();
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

		/// <summary>
		/// Hands each check to BuildingDetail.Validate in list order; an empty list does nothing.
		/// </summary>
		public void ValidateAll()
		{
			foreach (BuildingDetail building in this.BuildingDetailsModelList)
			{
				building.Validate();
			}
		}

		/// <summary>
		/// Reads the count from the collection at call time, so it must run again after buildings
		/// are added for the total to stay current.
		/// </summary>
		internal void SetAllCounter()
		{
			if (this.CountAllBuildings != this.BuildingDetailsModelList.Count)
			{
				this.CountAllBuildings = this.BuildingDetailsModelList.Count;
			}
		}

		internal void SetListCounter(int counts)
		{
			if (this.CountListBuildings != counts)
			{
				this.CountListBuildings = counts;
			}
		}

		internal void AddBuilding(BuildingDetail buildingDetail)
		{
			this.BuildingDetailsModelList.Add(buildingDetail);
		}

		/// <summary>
		/// Single throws InvalidOperationException when no building or more than one building has
		/// this ID, so a result comes back only for exactly one match, and the caller receives what
		/// Clone returns rather than the stored item.
		/// </summary>
		internal BuildingDetail GetBuildingForProperty(string tidBuilding)
		{
			BuildingDetail foundBuilding = null;
			
			foundBuilding = this.BuildingDetailsModelList.Single(b => b.ID == tidBuilding);
			if (foundBuilding != null)
			{
				return (BuildingDetail)foundBuilding.Clone();
			}
			
			return null;
		}

		/// <summary>
		/// The area record is built before the lookup; under the same Single rule, exactly one
		/// building must match tidBuilding, and that building receives the record through
		/// SetPropertyArea.
		/// </summary>
		internal void AddPropertyArea(string tidBuilding, string propertyNumber, string propertyType, double sectionArea)
		{
			BuildingDetailAreaInfo areaInfo = new BuildingDetailAreaInfo(propertyNumber, propertyType, sectionArea);
			BuildingDetail foundBuilding = null;
			
			foundBuilding = this.BuildingDetailsModelList.Single(b => b.ID == tidBuilding);
			if (foundBuilding != null)
			{
				foundBuilding.SetPropertyArea(areaInfo);
			}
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
