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
    public class GRIDFeeder : IAdaptricityObject
	{
		public GRIDFeeder()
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
			this.HostBusID = value;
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

		private string hostBusIDField;

		private string descriptionField;

		private double operationalVoltageInPerUnitField;

		private double operationalAngleInRadiansField;

		private double voltageFactorMaxField;

		private bool voltageFactorMaxFieldSpecified;

		private double voltageFactorMinField;

		private bool voltageFactorMinFieldSpecified;

		private double maxSourceShortCircuitPowerInMegavoltampereField;

		private bool maxSourceShortCircuitPowerInMegavoltampereFieldSpecified;

		private double minSourceShortCircuitPowerInMegavoltampereField;

		private bool minSourceShortCircuitPowerInMegavoltampereFieldSpecified;

		private double reactanceToResistanceRatioField;

		private bool reactanceToResistanceRatioFieldSpecified;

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
		[System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
		public string HostBusID
		{
			get
			{
				return this.hostBusIDField;
			}
			set
			{
				this.hostBusIDField = value;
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
		public double OperationalVoltageInPerUnit
		{
			get
			{
				return this.operationalVoltageInPerUnitField;
			}
			set
			{
				this.operationalVoltageInPerUnitField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double OperationalAngleInRadians
		{
			get
			{
				return this.operationalAngleInRadiansField;
			}
			set
			{
				this.operationalAngleInRadiansField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double VoltageFactorMax
		{
			get
			{
				return this.voltageFactorMaxField;
			}
			set
			{
				this.voltageFactorMaxField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool VoltageFactorMaxSpecified
		{
			get
			{
				return this.voltageFactorMaxFieldSpecified;
			}
			set
			{
				this.voltageFactorMaxFieldSpecified = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double VoltageFactorMin
		{
			get
			{
				return this.voltageFactorMinField;
			}
			set
			{
				this.voltageFactorMinField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool VoltageFactorMinSpecified
		{
			get
			{
				return this.voltageFactorMinFieldSpecified;
			}
			set
			{
				this.voltageFactorMinFieldSpecified = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double MaxSourceShortCircuitPowerInMegavoltampere
		{
			get
			{
				return this.maxSourceShortCircuitPowerInMegavoltampereField;
			}
			set
			{
				this.maxSourceShortCircuitPowerInMegavoltampereField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool MaxSourceShortCircuitPowerInMegavoltampereSpecified
		{
			get
			{
				return this.maxSourceShortCircuitPowerInMegavoltampereFieldSpecified;
			}
			set
			{
				this.maxSourceShortCircuitPowerInMegavoltampereFieldSpecified = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double MinSourceShortCircuitPowerInMegavoltampere
		{
			get
			{
				return this.minSourceShortCircuitPowerInMegavoltampereField;
			}
			set
			{
				this.minSourceShortCircuitPowerInMegavoltampereField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool MinSourceShortCircuitPowerInMegavoltampereSpecified
		{
			get
			{
				return this.minSourceShortCircuitPowerInMegavoltampereFieldSpecified;
			}
			set
			{
				this.minSourceShortCircuitPowerInMegavoltampereFieldSpecified = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double ReactanceToResistanceRatio
		{
			get
			{
				return this.reactanceToResistanceRatioField;
			}
			set
			{
				this.reactanceToResistanceRatioField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ReactanceToResistanceRatioSpecified
		{
			get
			{
				return this.reactanceToResistanceRatioFieldSpecified;
			}
			set
			{
				this.reactanceToResistanceRatioFieldSpecified = value;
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
