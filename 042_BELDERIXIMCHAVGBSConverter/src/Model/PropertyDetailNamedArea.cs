/*
 * Wraps a single named-area name for binding; the constructor sets it, and the setter raises
 * PropertyChanged on every assignment, even when the value is the same.
 */
using System;
using System.ComponentModel;

namespace BELDERIX.IM.CH.AVGBS.Converter.Model
{
	public class PropertyDetailNamedArea : INotifyPropertyChanged, IDisposable
	{
		#region Members

		private string name = string.Empty;
		
		#endregion

		#region Properties

		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
				this.OnPropertyChanged("Name");
			}
		}

		#endregion

		#region Constructor

		public PropertyDetailNamedArea(string flurname)
		{
			this.Name = flurname;
		}

		#endregion
        
		#region Delegates and Eents

		public event PropertyChangedEventHandler PropertyChanged;
        
		/// <summary>
		/// The handler is copied to a local so the null check and the call see the same delegate.
		/// </summary>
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

		#region IDisposable Support

		private bool disposedValue = false; // So ermitteln Sie überflüssige Aufrufe

		/// <summary>
		/// Only records the first call; the class holds nothing to release.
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
