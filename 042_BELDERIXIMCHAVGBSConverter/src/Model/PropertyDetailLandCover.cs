/*
 * Holds one land cover entry for binding: a cover type and its area, both set by the constructor,
 * plus a description and a building-area flag that callers set afterwards. The two string
 * properties and the area notify on each assignment; IsBuildingArea does not.
 */
using System;
using System.ComponentModel;

namespace BELDERIX.IM.CH.AVGBS.Converter.Model
{
	public class PropertyDetailLandCover : INotifyPropertyChanged, IDisposable
	{
		#region Members

		private string landCoverType = string.Empty;
		private string descriptionType = string.Empty;
		private double area;

		#endregion

		#region Properties

		public string LandCoverType
		{
			get
			{
				return this.landCoverType;
			}
			set
			{
				this.landCoverType = value;
				this.OnPropertyChanged("LandCoverType");
			}
		}

		public string DescriptionType
		{
			get
			{
				return this.descriptionType;
			}
			set
			{
				this.descriptionType = value;
				this.OnPropertyChanged("DescriptionType");
			}
		}

		public double Area
		{
			get
			{
				return this.area;
			}
			set
			{
				this.area = value;
				this.OnPropertyChanged("Area");
			}
		}

		/// <summary>
		/// An auto-property without notification, so a bound view does not see changes made after
		/// it first reads the value; it starts as false.
		/// </summary>
		public bool IsBuildingArea { get; set; }

		#endregion

		#region Constructor

		/// <summary>
		/// DescriptionType is not set here and stays an empty string until assigned.
		/// </summary>
		public PropertyDetailLandCover(string landcoverType, double area)
		{
			this.LandCoverType = landcoverType;
			this.Area = area;
		}

		#endregion

		#region Delegates and Eents

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
		{
			// Copied to a local so the null check and the invocation see the same delegate.
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		#endregion

		#region Methods

		#region IDisposable Support

		private bool disposedValue = false; // So ermitteln Sie überflüssige Aufrufe

		/// <summary>
		/// Sets the flag once; nothing is released and disposing is not read.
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
