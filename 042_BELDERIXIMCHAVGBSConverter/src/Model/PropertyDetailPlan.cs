/*
 * Holds a plan reference for binding, made of a plan number and its ident text, both taken from
 * the constructor. Each setter stores the value and raises PropertyChanged with its property name.
 * The assignments in the constructor run before any handler can subscribe, so they reach no one.
 */
using System;
using System.ComponentModel;

namespace BELDERIX.IM.CH.AVGBS.Converter.Model
{
	public class PropertyDetailPlan : INotifyPropertyChanged, IDisposable
	{
		#region Members

		private string planNumber = string.Empty;
		private string planIdentNd = string.Empty;
		
		#endregion

		#region Properties
        
		public string PlanNumber
		{
			get
			{
				return this.planNumber;
			}
			set
			{
				this.planNumber = value;
				this.OnPropertyChanged("PlanNumber");
			}
		}

		public string PlanIdentNd
		{
			get
			{
				return this.planIdentNd;
			}
			set
			{
				this.planIdentNd = value;
				this.OnPropertyChanged("PlanIdentNd");
			}
		}
		
		#endregion

		#region Constructor

		/// <summary>
		/// Neither argument is checked, so null or empty values are stored as given, replacing the
		/// empty-string defaults.
		/// </summary>
		public PropertyDetailPlan(string number, string identNd)
		{
			this.PlanNumber = number;
			this.PlanIdentNd = identNd;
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

		#region IDisposable Support

		private bool disposedValue = false; // So ermitteln Sie überflüssige Aufrufe

		/// <summary>
		/// Sets the flag on the first call only; there are no resources to free.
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
