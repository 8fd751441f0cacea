/*
 * Holds one base surface entry for binding: a property number, its EGRID text and an area, all set
 * by the constructor. Each setter stores the value and raises PropertyChanged with its own name.
 * This includes the three assignments in the constructor, which run before any handler can
 * subscribe and so reach no one.
 */
using System;
using System.ComponentModel;

namespace BELDERIX.IM.CH.AVGBS.Converter.Model
{
	public class PropertyDetailBaseSurface : INotifyPropertyChanged, IDisposable
	{
		#region Members

		private string propertyNumber = string.Empty;
		private string egridString = string.Empty;
		private double area;

		#endregion

		#region Properties

		public string PropertyNumber
		{
			get
			{
				return this.propertyNumber;
			}
			set
			{
				this.propertyNumber = value;
				this.OnPropertyChanged("PropertyNumber");
			}
		}

		public string EgridString
		{
			get
			{
				return this.egridString;
			}
			set
			{
				this.egridString = value;
				this.OnPropertyChanged("EgridString");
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
		
		#endregion

		#region Constructor

		public PropertyDetailBaseSurface(string basePropertyNumber, string basePropertyEgrid, double area)
		{
			this.PropertyNumber = basePropertyNumber;
			this.EgridString = basePropertyEgrid;
			this.Area = area;
		}

		#endregion

		#region Delegates and Eents

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
		{
			// The local copy makes the null check and the call use the same delegate, so
			// unsubscribing in between cannot cause a NullReferenceException.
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
		/// Marks the instance disposed on the first call; there are no resources, so later calls
		/// and the disposing flag have no effect.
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
