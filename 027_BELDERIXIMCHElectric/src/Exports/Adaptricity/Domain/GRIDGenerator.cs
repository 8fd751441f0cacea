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
    public class GRIDGenerator :  IAdaptricityObject
	{
		public GRIDGenerator()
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
			this.Connected = true;
			this.ConnectedSpecified = true;
		}
		
		public void SetBusId2(string value)
		{
			
		}
		
		public void AddGis(GISType gis)
		{
			this.GIS = gis;
		}

		private ConnectionPortsTypePort[] connectionPortsField;

		private GISType gISField;

		private string idField;

		private string nameField;

		private string descriptionField;

		private GenerationCategoryEnum generationCategoryField;

		private bool generationCategoryFieldSpecified;

		private double activeGenerationInMegawattField;

		private double reactiveGenerationInMegavarField;

		private double minReactiveGenerationInMegavarField;

		private bool minReactiveGenerationInMegavarFieldSpecified;

		private double maxReactiveGenerationInMegavarField;

		private bool maxReactiveGenerationInMegavarFieldSpecified;

		private double minActiveGenerationInMegawattField;

		private bool minActiveGenerationInMegawattFieldSpecified;

		private double maxActiveGenerationInMegawattField;

		private bool maxActiveGenerationInMegawattFieldSpecified;

		private double voltageSetpointInKilovoltField;

		private bool voltageSetpointInKilovoltFieldSpecified;

		private double phaseField;

		private bool phaseFieldSpecified;

		private string bus1IDField;

		private bool connectedField;

		private bool connectedFieldSpecified;

		private double graphicalCoord_xLeftField;

		private bool graphicalCoord_xLeftFieldSpecified;

		private double graphicalCoord_xRightField;

		private bool graphicalCoord_xRightFieldSpecified;

		private double graphicalCoord_yTopField;

		private bool graphicalCoord_yTopFieldSpecified;

		private double graphicalCoord_yBottomField;

		private bool graphicalCoord_yBottomFieldSpecified;

		/// <remarks/>
		[System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		[System.Xml.Serialization.XmlArrayItemAttribute("Port", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
		public ConnectionPortsTypePort[] ConnectionPorts
		{
			get
			{
				return this.connectionPortsField;
			}
			set
			{
				this.connectionPortsField = value;
			}
		}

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
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public GenerationCategoryEnum GenerationCategory
		{
			get
			{
				return this.generationCategoryField;
			}
			set
			{
				this.generationCategoryField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool GenerationCategorySpecified
		{
			get
			{
				return this.generationCategoryFieldSpecified;
			}
			set
			{
				this.generationCategoryFieldSpecified = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double ActiveGenerationInMegawatt
		{
			get
			{
				return this.activeGenerationInMegawattField;
			}
			set
			{
				this.activeGenerationInMegawattField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double ReactiveGenerationInMegavar
		{
			get
			{
				return this.reactiveGenerationInMegavarField;
			}
			set
			{
				this.reactiveGenerationInMegavarField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double MinReactiveGenerationInMegavar
		{
			get
			{
				return this.minReactiveGenerationInMegavarField;
			}
			set
			{
				this.minReactiveGenerationInMegavarField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool MinReactiveGenerationInMegavarSpecified
		{
			get
			{
				return this.minReactiveGenerationInMegavarFieldSpecified;
			}
			set
			{
				this.minReactiveGenerationInMegavarFieldSpecified = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double MaxReactiveGenerationInMegavar
		{
			get
			{
				return this.maxReactiveGenerationInMegavarField;
			}
			set
			{
				this.maxReactiveGenerationInMegavarField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool MaxReactiveGenerationInMegavarSpecified
		{
			get
			{
				return this.maxReactiveGenerationInMegavarFieldSpecified;
			}
			set
			{
				this.maxReactiveGenerationInMegavarFieldSpecified = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double MinActiveGenerationInMegawatt
		{
			get
			{
				return this.minActiveGenerationInMegawattField;
			}
			set
			{
				this.minActiveGenerationInMegawattField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool MinActiveGenerationInMegawattSpecified
		{
			get
			{
				return this.minActiveGenerationInMegawattFieldSpecified;
			}
			set
			{
				this.minActiveGenerationInMegawattFieldSpecified = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double MaxActiveGenerationInMegawatt
		{
			get
			{
				return this.maxActiveGenerationInMegawattField;
			}
			set
			{
				this.maxActiveGenerationInMegawattField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool MaxActiveGenerationInMegawattSpecified
		{
			get
			{
				return this.maxActiveGenerationInMegawattFieldSpecified;
			}
			set
			{
				this.maxActiveGenerationInMegawattFieldSpecified = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double VoltageSetpointInKilovolt
		{
			get
			{
				return this.voltageSetpointInKilovoltField;
			}
			set
			{
				this.voltageSetpointInKilovoltField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool VoltageSetpointInKilovoltSpecified
		{
			get
			{
				return this.voltageSetpointInKilovoltFieldSpecified;
			}
			set
			{
				this.voltageSetpointInKilovoltFieldSpecified = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double Phase
		{
			get
			{
				return this.phaseField;
			}
			set
			{
				this.phaseField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool PhaseSpecified
		{
			get
			{
				return this.phaseFieldSpecified;
			}
			set
			{
				this.phaseFieldSpecified = value;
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
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool Connected
		{
			get
			{
				return this.connectedField;
			}
			set
			{
				this.connectedField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ConnectedSpecified
		{
			get
			{
				return this.connectedFieldSpecified;
			}
			set
			{
				this.connectedFieldSpecified = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double GraphicalCoord_xLeft
		{
			get
			{
				return this.graphicalCoord_xLeftField;
			}
			set
			{
				this.graphicalCoord_xLeftField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool GraphicalCoord_xLeftSpecified
		{
			get
			{
				return this.graphicalCoord_xLeftFieldSpecified;
			}
			set
			{
				this.graphicalCoord_xLeftFieldSpecified = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double GraphicalCoord_xRight
		{
			get
			{
				return this.graphicalCoord_xRightField;
			}
			set
			{
				this.graphicalCoord_xRightField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool GraphicalCoord_xRightSpecified
		{
			get
			{
				return this.graphicalCoord_xRightFieldSpecified;
			}
			set
			{
				this.graphicalCoord_xRightFieldSpecified = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double GraphicalCoord_yTop
		{
			get
			{
				return this.graphicalCoord_yTopField;
			}
			set
			{
				this.graphicalCoord_yTopField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool GraphicalCoord_yTopSpecified
		{
			get
			{
				return this.graphicalCoord_yTopFieldSpecified;
			}
			set
			{
				this.graphicalCoord_yTopFieldSpecified = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double GraphicalCoord_yBottom
		{
			get
			{
				return this.graphicalCoord_yBottomField;
			}
			set
			{
				this.graphicalCoord_yBottomField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool GraphicalCoord_yBottomSpecified
		{
			get
			{
				return this.graphicalCoord_yBottomFieldSpecified;
			}
			set
			{
				this.graphicalCoord_yBottomFieldSpecified = value;
			}
		}
	}
}
