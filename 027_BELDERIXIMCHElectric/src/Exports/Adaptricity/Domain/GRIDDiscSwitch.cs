using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using BELDERIX.IM.CH.Electric.Exports.Adaptricity.Mapper;

namespace BELDERIX.IM.CH.Electric.Exports.Adaptricity.Domain
{
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class GRIDDiscSwitch : IAdaptricityObject
	{
		public GRIDDiscSwitch()
		{

		}
		
		public void SetId(long value)
		{
			this.ID = value.ToString();
		}
		
		public void SetName(string value)
		{
			this.Name = value;
		}
		
		public void SetDescription(string value)
		{
			this.Description = value;
		}

		public void SetBusId1(string value)
		{
			this.Bus1ID = value;
			this.ConnectedAtBus1 = true;
			this.ConnectedAtBus1Specified = true;
		}
		
		public void SetBusId2(string value)
		{
			this.Bus2ID = value;
			this.ConnectedAtBus2 = true;
			this.ConnectedAtBus2Specified = true;
		}
		
		public void AddGis(GISType gis)
		{
			this.GIS = gis;
		}

		private GISType gISField;

		private string idField;

		private string nameField;

		private string descriptionField;

		private string constructionYearField;

		private double resistanceInMilliOhmField;

		private bool resistanceInMilliOhmFieldSpecified;

		private double reactanceInMilliOhmField;

		private bool reactanceInMilliOhmFieldSpecified;

		private double ratedCurrentInAmpereField;

		private bool ratedCurrentInAmpereFieldSpecified;

		private double maxBreakingCurrentInAmpereField;

		private bool maxBreakingCurrentInAmpereFieldSpecified;

		private double ratedVoltageInKilovoltField;

		private bool ratedVoltageInKilovoltFieldSpecified;

		private double maximumIkTwoField;

		private bool maximumIkTwoFieldSpecified;

		private string bus1IDField;

		private string bus2IDField;

		private bool connectedAtBus1Field;

		private bool connectedAtBus1FieldSpecified;

		private bool connectedAtBus2Field;

		private bool connectedAtBus2FieldSpecified;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public GISType GIS
		{
			get
			{
				return this.gISField;
			}
			set
			{
				this.gISField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
		public string ID
		{
			get
			{
				return this.idField;
			}
			set
			{
				this.idField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Name
		{
			get
			{
				return this.nameField;
			}
			set
			{
				this.nameField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Description
		{
			get
			{
				return this.descriptionField;
			}
			set
			{
				this.descriptionField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
		public string ConstructionYear
		{
			get
			{
				return this.constructionYearField;
			}
			set
			{
				this.constructionYearField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double ResistanceInMilliOhm
		{
			get
			{
				return this.resistanceInMilliOhmField;
			}
			set
			{
				this.resistanceInMilliOhmField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ResistanceInMilliOhmSpecified
		{
			get
			{
				return this.resistanceInMilliOhmFieldSpecified;
			}
			set
			{
				this.resistanceInMilliOhmFieldSpecified = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double ReactanceInMilliOhm
		{
			get
			{
				return this.reactanceInMilliOhmField;
			}
			set
			{
				this.reactanceInMilliOhmField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ReactanceInMilliOhmSpecified
		{
			get
			{
				return this.reactanceInMilliOhmFieldSpecified;
			}
			set
			{
				this.reactanceInMilliOhmFieldSpecified = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double RatedCurrentInAmpere
		{
			get
			{
				return this.ratedCurrentInAmpereField;
			}
			set
			{
				this.ratedCurrentInAmpereField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RatedCurrentInAmpereSpecified
		{
			get
			{
				return this.ratedCurrentInAmpereFieldSpecified;
			}
			set
			{
				this.ratedCurrentInAmpereFieldSpecified = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double MaxBreakingCurrentInAmpere
		{
			get
			{
				return this.maxBreakingCurrentInAmpereField;
			}
			set
			{
				this.maxBreakingCurrentInAmpereField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool MaxBreakingCurrentInAmpereSpecified
		{
			get
			{
				return this.maxBreakingCurrentInAmpereFieldSpecified;
			}
			set
			{
				this.maxBreakingCurrentInAmpereFieldSpecified = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double RatedVoltageInKilovolt
		{
			get
			{
				return this.ratedVoltageInKilovoltField;
			}
			set
			{
				this.ratedVoltageInKilovoltField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RatedVoltageInKilovoltSpecified
		{
			get
			{
				return this.ratedVoltageInKilovoltFieldSpecified;
			}
			set
			{
				this.ratedVoltageInKilovoltFieldSpecified = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double MaximumIkTwo
		{
			get
			{
				return this.maximumIkTwoField;
			}
			set
			{
				this.maximumIkTwoField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool MaximumIkTwoSpecified
		{
			get
			{
				return this.maximumIkTwoFieldSpecified;
			}
			set
			{
				this.maximumIkTwoFieldSpecified = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
		public string Bus1ID
		{
			get
			{
				return this.bus1IDField;
			}
			set
			{
				this.bus1IDField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
		public string Bus2ID
		{
			get
			{
				return this.bus2IDField;
			}
			set
			{
				this.bus2IDField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool ConnectedAtBus1
		{
			get
			{
				return this.connectedAtBus1Field;
			}
			set
			{
				this.connectedAtBus1Field = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ConnectedAtBus1Specified
		{
			get
			{
				return this.connectedAtBus1FieldSpecified;
			}
			set
			{
				this.connectedAtBus1FieldSpecified = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool ConnectedAtBus2
		{
			get
			{
				return this.connectedAtBus2Field;
			}
			set
			{
				this.connectedAtBus2Field = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ConnectedAtBus2Specified
		{
			get
			{
				return this.connectedAtBus2FieldSpecified;
			}
			set
			{
				this.connectedAtBus2FieldSpecified = value;
			}
		}
	}
}
