/*
 * Holds one remark for binding: a fixed ID, a type, a second type text and the remark text. The
 * constructor sets ID and Type, while TypeOther and Remark keep their empty-string defaults until
 * assigned. The three text properties notify on each assignment; ID has a private setter and does
 * not change after construction.
 */
using System;
using System.ComponentModel;

namespace BELDERIX.IM.CH.AVGBS.Converter.Model
{
	public class PropertyDetailRemark : INotifyPropertyChanged, IDisposable
	{
		#region Members

		private string type = string.Empty;
		private string typeOther = string.Empty;
		private string remark = string.Empty;
		
		#endregion

		#region Properties

		/// <summary>
		/// Set only in the constructor, and it raises no PropertyChanged.
		/// </summary>
		public string ID { get; private set; }
        
		public string Type
		{
			get
			{
				return this.type;
			}
			set
			{
				this.type = value;
				this.OnPropertyChanged("Type");
			}
		}
        
		public string TypeOther
		{
			get
			{
				return this.typeOther;
			}
			set
			{
				this.typeOther = value;
				this.OnPropertyChanged("TypeOther");
			}
		}
        
		public string Remark
		{
			get
			{
				return this.remark;
			}
			set
			{
				this.remark = value;
				this.OnPropertyChanged("Remark");
			}
		}
		
		#endregion

		#region Constructor

		public PropertyDetailRemark(string remarkId, string remarkType)
		{
			this.ID = remarkId;
			this.Type = remarkType;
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
		/// Records the first call only; the disposing argument is not used.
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
