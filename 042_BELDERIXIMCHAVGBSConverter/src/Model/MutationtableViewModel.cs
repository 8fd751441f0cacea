/*
 * Represents one mutation table for a bound view: its header values, a keyed set of affected
 * properties with incoming and outgoing areas, running totals of those areas, and a list of check
 * results. Properties are registered with AddPropertyInMutation and then receive areas through
 * AddAreaInToProperty and AddAreaOutToProperty, which also add to TotalAreaIn and TotalAreaOut.
 * Validate runs four checks that append CheckResultEntry items, derives the area difference from
 * the two totals, and picks the icon names for the overall and area states.
 * CreateMutationtableDetailsPropertyList builds the view list from at most 50 registered
 * properties.
 */
using BELDERIX.IM.CH.AVGBS.Converter.Logging;
using BELDERIX.IM.CH.AVGBS.Converter.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

using BELDERIX.IM.CH.AVGBS.Converter.Functions;
using BELDERIX.IM.CH.AVGBS.Converter.Properties;

namespace BELDERIX.IM.CH.AVGBS.Converter.Model
{
	public class MutationtableViewModel : INotifyPropertyChanged, IDisposable
	{
		#region Members

		/// <summary>
		/// Keyed by the propertyKey that callers pass in; both area methods find properties by the
		/// same key.
		/// </summary>
		private Dictionary<string, MutationtableProperty> propertyInMutationList = new Dictionary<string, MutationtableProperty>();
		private string counterMessage = string.Empty;
		private string mutNummer = string.Empty;
		private string nbIdent = string.Empty;
		private string beschrieb = string.Empty;
		private string planName = string.Empty;
		private string endeTechBereit = string.Empty;
		private string istProjektMutation = string.Empty;
		private double totalAreaIn;
		private double totalAreaOut;
		private double totalAreaDifference;
		/// <summary>
		/// Both icon fields hold the default icon name until Validate assigns a state.
		/// </summary>
		private string validateOverallImage = ValidateStateIcon.GetDefaultIconName();
		private string validateAreaDifferenceImage = ValidateStateIcon.GetDefaultIconName();

		#endregion

		#region Properties
		
		/// <summary>
		/// Each read builds a new collection from the dictionary values, so adding to or removing
		/// from the returned collection leaves the dictionary unchanged, and this property raises
		/// no PropertyChanged.
		/// </summary>
		public ObservableCollection<MutationtableProperty> PropertyInMutationList
		{
			get
			{
				return new ObservableCollection<MutationtableProperty>(this.propertyInMutationList.Values);
			}
		}

		public ObservableCollection<MutationtableDetailsProperty> PropertyListToView { get; private set; }

		public string CounterMessage
		{
			get
			{
				return this.counterMessage;
			}
			set
			{
				this.counterMessage = value;
				this.OnPropertyChanged("CounterMessage");
			}
		}

		/// <summary>
		/// Caps the view list at 50 properties. With 120 registered, CounterMessage reports 50 of
		/// 120 and the loop stops after 50 views; with 30, all 30 are wrapped and CounterMessage
		/// keeps its previous value. The fromCount argument is not read.
		/// </summary>
		internal void CreateMutationtableDetailsPropertyList(int fromCount)
		{
			if (this.propertyInMutationList.Count > 50)
			{
				this.CounterMessage = string.Format("Es wurden nur die ersten {0} von {1} GS geladen.", 50, this.propertyInMutationList.Count);
			}
			// A new collection replaces the old one on each call, and because the auto-property
			// does not notify, PropertyChanged is raised by hand at the end.
			this.PropertyListToView = new System.Collections.ObjectModel.ObservableCollection<BELDERIX.IM.CH.AVGBS.Converter.Views.MutationtableDetailsProperty>();
			int counter = 0;
			
			foreach (MutationtableProperty property in this.propertyInMutationList.Values)
			{
				// Checked before the increment, so exactly 50 items pass when more are present.
				if (counter >= 50)
				{
					break;
				}
				counter++;
				MutationtableDetailsProperty detailProperty = new MutationtableDetailsProperty(property);
				this.PropertyListToView.Add(detailProperty);
			}

			this.OnPropertyChanged("PropertyListToView");
		}

		/// <summary>
		/// Filled by the validation methods; nothing in this class removes entries, so each
		/// Validate call adds its findings to those of earlier calls.
		/// </summary>
		public List<CheckResultEntry> CheckResultEntrys { get; private set; }
        
		public string ID { get; private set; }
        
		public string MutNummer
		{
			get
			{
				return this.mutNummer;
			}
			set
			{
				this.mutNummer = value;
				this.OnPropertyChanged("MutNummer");
			}
		}
        
		public string NBIdent
		{
			get
			{
				return this.nbIdent;
			}
			set
			{
				this.nbIdent = value;
				this.OnPropertyChanged("NBIdent");
			}
		}
        
		public string Beschrieb
		{
			get
			{
				return this.beschrieb;
			}
			set
			{
				this.beschrieb = value;
				this.OnPropertyChanged("Beschrieb");
			}
		}
        
		public string PlanName
		{
			get
			{
				return this.planName;
			}
			set
			{
				this.planName = value;
				this.OnPropertyChanged("PlanName");
			}
		}
        
		public string EndeTechBereit
		{
			get
			{
				return this.endeTechBereit;
			}
			set
			{
				this.endeTechBereit = value;
				this.OnPropertyChanged("EndeTechBereit");
			}
		}
        
		public string IstProjektMutation
		{
			get
			{
				return this.istProjektMutation;
			}
			set
			{
				this.istProjektMutation = value;
				this.OnPropertyChanged("IstProjektMutation");
			}
		}
        
		public double TotalAreaIn
		{
			get
			{
				return this.totalAreaIn;
			}
			set
			{
				this.totalAreaIn = value;
				this.OnPropertyChanged("TotalAreaIn");
			}
		}
        
		public double TotalAreaOut
		{
			get
			{
				return this.totalAreaOut;
			}
			set
			{
				this.totalAreaOut = value;
				this.OnPropertyChanged("TotalAreaOut");
			}
		}
        
		public double TotalAreaDifference
		{
			get
			{
				return this.totalAreaDifference;
			}
			set
			{
				this.totalAreaDifference = value;
				this.OnPropertyChanged("TotalAreaDifference");
			}
		}
        
		/// <summary>
		/// A null or empty icon name is returned as DependencyProperty.UnsetValue, which WPF
		/// bindings treat as no value, so the binding's fallback is used instead of an empty image
		/// path.
		/// </summary>
		public object ValidateOverallImage
		{
			get
			{
				if(string.IsNullOrEmpty(this.validateOverallImage)== true)
				{
					return System.Windows.DependencyProperty.UnsetValue;
				}
				return validateOverallImage;
			}
			set
			{
				// Non-string values, null included, are ignored and raise no notification, so the
				// field only ever receives strings here.
				if(! (value is string))
				{
					return;
				}
				this.validateOverallImage = value.ToString();
				this.OnPropertyChanged("ValidateOverallImage");
			}
		}
        
		public object ValidateAreaDifferenceImage
		{
			get
			{
				if(string.IsNullOrEmpty(this.validateAreaDifferenceImage)== true)
				{
					return System.Windows.DependencyProperty.UnsetValue;
				}
				return validateAreaDifferenceImage;
			}
			set
			{
				if(! (value is string))
				{
					return;
				}
				this.validateAreaDifferenceImage = value.ToString();
				this.OnPropertyChanged("ValidateAreaDifferenceImage");
			}
		}
        
		#endregion

		#region Constructor

		/// <summary>
		/// Leaves MutNummer and NBIdent empty, so Validate reports both as errors unless they are
		/// set before it runs.
		/// </summary>
		internal MutationtableViewModel(string mutationID)
		{
			this.ID = mutationID;
			this.CheckResultEntrys = new List<CheckResultEntry>();
		}

		internal MutationtableViewModel(string mutationID, string mutationNumber, string mutationNBIdent)
		{
			this.ID = mutationID;
			this.MutNummer = mutationNumber;
			this.NBIdent = mutationNBIdent;
			this.CheckResultEntrys = new List<CheckResultEntry>();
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
		/// The four checks run first so that CheckResultEntrys is complete before the icon is
		/// chosen.
		/// </summary>
		internal void Validate()
		{
			this.ValidateMutNumber();
			this.ValidateMutEndTechDate();
			this.ValidateIsProjectMutation();
			this.ValidateSectionInAndOutArea();

			// Icon choice as the code stands: no entries gives GetIconName(true). If any entry has
			// CheckLevel.Error, errorFound becomes false and the icon is GetIconName(false). If
			// entries exist but none has the error level, the warning icon is set and the method
			// returns early.
			if (this.CheckResultEntrys.Count > 0)
			{
				bool errorFound = true;
				foreach (CheckResultEntry entry in this.CheckResultEntrys)
				{
					if (entry.CheckLevel == CheckLevel.Error)
					{
						errorFound = false;
					}
				}
				if (errorFound)
				{
					this.ValidateOverallImage = ValidateStateIcon.GetWarningIconName();
					return;
				}
				this.ValidateOverallImage = ValidateStateIcon.GetIconName(false);
			}
			else
			{
				this.ValidateOverallImage = ValidateStateIcon.GetIconName(true);
			}
		}

		/// <summary>
		/// The two fields are checked separately, so when both are empty two error entries are
		/// added.
		/// </summary>
		private void ValidateMutNumber()
		{
			if (string.IsNullOrEmpty(this.MutNummer) == true)
			{
				this.CheckResultEntrys.Add(new CheckResultEntry(
											CheckLevel.Error,
											string.Format(Resources.ValidateErrorValueIsEmpty,
														  Resources.MutTableValueTitleNumber)));

			}

			if (string.IsNullOrEmpty(this.NBIdent) == true)
			{
				this.CheckResultEntrys.Add(new CheckResultEntry(
											CheckLevel.Error,
											string.Format(Resources.ValidateErrorValueIsEmpty,
														  Resources.MutTableValueTitleIdentNd)));
			}
		}
        
		private void ValidateMutEndTechDate()
		{
			if (string.IsNullOrEmpty(this.EndeTechBereit) == true)
			{
				this.CheckResultEntrys.Add(new CheckResultEntry(
											CheckLevel.Error,
											string.Format(Resources.ValidateErrorValueIsEmpty,
														  Resources.MutTableValueTitleEndTechDate)));
			}
		}
        
		private void ValidateIsProjectMutation()
		{
			if (string.IsNullOrEmpty(this.IstProjektMutation) == true)
			{
				this.CheckResultEntrys.Add(new CheckResultEntry(
											CheckLevel.Error,
											string.Format(Resources.ValidateErrorValueIsEmpty,
														   Resources.MutTableValueTitleIsProject)));
			}
		}

		/// <summary>
		/// The area icon is first reset to the ok state, so a later call with matching totals
		/// clears the icon left by an earlier mismatch.
		/// </summary>
		private void ValidateSectionInAndOutArea()
		{
			this.ValidateAreaDifferenceImage = ValidateStateIcon.GetIconName(true);
			// Both totals pass through decimal, whose conversion from double keeps at most 15
			// significant digits. A TotalAreaIn summed as 0.1 + 0.2 (0.30000000000000004 as
			// double) against a TotalAreaOut of 0.3 therefore gives a difference of exactly 0 and
			// no error, where double subtraction would leave about 5.6e-17.
			this.TotalAreaDifference = (double)((decimal)this.TotalAreaIn - (decimal)this.TotalAreaOut);
			if (this.TotalAreaDifference != 0)
			{
				this.ValidateAreaDifferenceImage = ValidateStateIcon.GetIconName(false);
				this.CheckResultEntrys.Add(new CheckResultEntry(
											CheckLevel.Error,
											Resources.ValidateErrorMutTableSectionInAndOutArea));
			}
		}
		
		/// <summary>
		/// Dictionary.Add throws ArgumentException for a key already present and
		/// ArgumentNullException for a null key.
		/// </summary>
		internal void AddPropertyInMutation(string propertyKey, MutationtableProperty propertyInMutation)
		{
			this.propertyInMutationList.Add(propertyKey, propertyInMutation);
		}

		/// <summary>
		/// An unknown propertyKey is skipped without notice: neither the property nor TotalAreaIn
		/// changes, so only registered properties count toward the totals.
		/// </summary>
		internal void AddAreaInToProperty(string propertyKey, string propertyFrom, double areaIn)
		{
			MutationtableProperty foundProperty = null;

			if (this.propertyInMutationList.TryGetValue(propertyKey, out foundProperty) == true)
			{
				foundProperty.AddAreaIn(propertyFrom, areaIn);
				this.TotalAreaIn += areaIn;
			}
		}
        
		/// <summary>
		/// Mirrors AddAreaInToProperty for outgoing area; an unknown key leaves TotalAreaOut
		/// unchanged.
		/// </summary>
		internal void AddAreaOutToProperty(string propertyKey, string propertyFrom, double areaOut)
		{
			MutationtableProperty foundProperty = null;

			if (this.propertyInMutationList.TryGetValue(propertyKey, out foundProperty) == true)
			{
				foundProperty.AddAreaOut(propertyFrom, areaOut);
				this.TotalAreaOut += areaOut;
			}
		}
		
		#region IDisposable Support

		private bool disposedValue = false; // So ermitteln Sie überflüssige Aufrufe

		/// <summary>
		/// Only sets the flag on the first call; no resources are held, so disposing is not used.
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
