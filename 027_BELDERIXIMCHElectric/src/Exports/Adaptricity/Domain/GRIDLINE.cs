using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace BELDERIX.IM.CH.Electric.Exports.Adaptricity.Domain
{
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	public class GRIDLINE
	{
		private GRIDLINELine[] itemsField;

		public GRIDLINE()
		{

		}

		public void AddLine(GRIDLINELine line) 
		{

			var modifiedList = new List<GRIDLINELine>();
			if (itemsField != null)
			{
				modifiedList = this.itemsField.ToList();
			}
			modifiedList.Add(line);

			this.itemsField = modifiedList.ToArray();
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("Line", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public GRIDLINELine[] Items
		{
			get
			{
				return this.itemsField;
			}
			set
			{
				this.itemsField = value;
			}
		}
	}
}
