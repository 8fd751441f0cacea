/*
 * Holds one building's address for data binding: the street, number, zip and city parts, the two
 * building identifiers, and two display strings built from the parts. Each setter stores its value
 * and raises PropertyChanged with the property name. The constructor sets only the identifiers.
 * SetAdressData then writes the five address parts and rebuilds both display strings, so the
 * display strings match the parts only after that call and not after setting parts one by one.
 * AddressDisplayComplete joins the two display strings on each read.
 */
using System;
using System.ComponentModel;

namespace BELDERIX.IM.CH.AVGBS.Converter.Model
{
	public class BuildingDetailBuildingAddress : INotifyPropertyChanged, IDisposable
	{
		#region Members

		private string streetName = string.Empty;
		private string houseNumber = string.Empty;
		private string buildingDescription = string.Empty;
		private string namedArea = string.Empty;
		private string zipCode = string.Empty;
		private string zipCodeAdditional = string.Empty;
		private string city = string.Empty;
		private string gwrEgid = string.Empty;
		private string gwrEdid = string.Empty;
		private string addressDisplayStreet = string.Empty;
		private string addressDisplayCity = string.Empty;
		
		
		#endregion

		#region Properties

		public string StreetName
		{
			get
			{
				return this.streetName;
			}
			set
			{
				this.streetName = value;
				this.OnPropertyChanged("StreetName");
			}
		}
        
		public string HouseNumber
		{
			get
			{
				return this.houseNumber;
			}
			set
			{
				this.houseNumber = value;
				this.OnPropertyChanged("HouseNumber");
			}
		}
        
		public string BuildingDescription
		{
			get
			{
				return this.buildingDescription;
			}
			set
			{
				this.buildingDescription = value;
				this.OnPropertyChanged("BuildingDescription");
			}
		}
        
		public string NamedArea
		{
			get
			{
				return this.namedArea;
			}
			set
			{
				this.namedArea = value;
				this.OnPropertyChanged("NamedArea");
			}
		}
        
		public string ZipCode
		{
			get
			{
				return this.zipCode;
			}
			set
			{
				this.zipCode = value;
				this.OnPropertyChanged("ZipCode");
			}
		}
        
		public string ZipCodeAdditional
		{
			get
			{
				return this.zipCodeAdditional;
			}
			set
			{
				this.zipCodeAdditional = value;
				this.OnPropertyChanged("ZipCodeAdditional");
			}
		}
        
		public string City
		{
			get
			{
				return this.city;
			}
			set
			{
				this.city = value;
				this.OnPropertyChanged("City");
			}
		}
        
		public string GwrEgid
		{
			get
			{
				return this.gwrEgid;
			}
			set
			{
				this.gwrEgid = value;
				this.OnPropertyChanged("GwrEgid");
			}
		}
        
		public string GwrEdid
		{
			get
			{
				return this.gwrEdid;
			}
			set
			{
				this.gwrEdid = value;
				this.OnPropertyChanged("GwrEdid");
			}
		}
		
		
		
		
		
		public string AddressDisplayStreet
		{
			get
			{
				return this.addressDisplayStreet;
			}
			set
			{
				this.addressDisplayStreet = value;
				this.OnPropertyChanged("AddressDisplayStreet");
			}
		}
        
		public string AddressDisplayCity
		{
			get
			{
				return this.addressDisplayCity;
			}
			set
			{
				this.addressDisplayCity = value;
				this.OnPropertyChanged("AddressDisplayCity");
			}
		}
        
		/// <summary>
		/// Computed on each read and raises no PropertyChanged of its own, so a bound view sees a
		/// new value only when it reads again; a street display of "-" and a city display of "3000
		/// Bern" give "-, 3000 Bern".
		/// </summary>
		public string AddressDisplayComplete
		{
			get
			{
				return string.Format("{0}, {1}", this.AddressDisplayStreet, this.AddressDisplayCity);
			}
		}

		#endregion

		#region Constructor

		#endregion
        
		#region Delegates and Eents

		public event PropertyChangedEventHandler PropertyChanged;
        
		protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
		{
			// Copying the delegate to a local keeps the null check and the call on the same
			// delegate, so a subscriber removed between them cannot cause a
			// NullReferenceException.
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}
        
		#endregion
        
		#region Methods

		/// <summary>
		/// Only the two identifiers are set here; all address parts and both display strings keep
		/// their empty-string defaults until SetAdressData runs.
		/// </summary>
		public BuildingDetailBuildingAddress(string gwrEGID, string gwrEDID)
		{
			this.GwrEgid = gwrEGID;
			this.GwrEdid = gwrEDID;
		}

		/// <summary>
		/// The five parts are assigned first because both display builders read them back through
		/// the properties; ZipCodeAdditional is stored, but neither display string uses it.
		/// </summary>
		internal void SetAdressData(string street, string number, string zip, string zipAdditional, string cityName)
		{
			this.StreetName = street;
			this.HouseNumber = number;
			this.ZipCode = zip;
			this.ZipCodeAdditional = zipAdditional;
			this.City = cityName;
			
			this.CreateStreeNameForDisplay();
			this.CreateCityNameForDisplay();
		}

		/// <summary>
		/// Falls back to "-" only when both parts are null or empty; otherwise it joins them with
		/// one space, so "Hauptstrasse" and "5" give "Hauptstrasse 5", while an empty street with
		/// number "5" gives " 5".
		/// </summary>
		private void CreateStreeNameForDisplay()
		{
			if (string.IsNullOrEmpty(this.StreetName) && string.IsNullOrEmpty(this.HouseNumber))
			{
				this.AddressDisplayStreet = "-";
			}
			else
			{
				this.AddressDisplayStreet = string.Format("{0} {1}", this.StreetName, this.HouseNumber);
			}
		}

		/// <summary>
		/// Three cases: no city and no zip gives "-"; no zip gives the city alone; otherwise the
		/// zip comes first, then a space, then the city, so zip "3000" and city "Bern" give "3000
		/// Bern", and zip "3000" with an empty city gives "3000 ".
		/// </summary>
		private void CreateCityNameForDisplay()
		{
			if (string.IsNullOrEmpty(this.City) && string.IsNullOrEmpty(this.ZipCode))
			{
				this.AddressDisplayCity = "-";
			}
			else
			{
				if (string.IsNullOrEmpty(this.ZipCode))
				{
					this.AddressDisplayCity = this.City;
				}
				else
				{
					this.AddressDisplayCity = string.Format("{0} {1}", this.ZipCode, this.City);
				}
			}
		}
		
		#region IDisposable Support

		private bool disposedValue = false; // So ermitteln Sie überflüssige Aufrufe

		/// <summary>
		/// Only marks the instance as disposed: the flag is set on the first call and later calls
		/// do nothing, and disposing is not read because the class holds no resources to free.
		/// </summary>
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
