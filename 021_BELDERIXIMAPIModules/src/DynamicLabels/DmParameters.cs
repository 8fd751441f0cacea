/*
 * Plain holder for one label's display-model settings (content, font, text decorations, alignment,
 * rotation and colours), filled with fixed defaults on construction and read by
 * LabelStyleMap.SetStyle.
 */
using Autodesk.Map.IM.Display.DisplayModelManagement.Schema;

namespace BELDERIX.IM.API.Modules.DynamicLabels
{
	/// <summary>
	/// Label parameters from the display model (some String-/Double-Parameters).
	/// </summary>
	//*-------------------------------------------------------------------------------------------------
	public class DmParameters
	{
		public string CONTENT;
		public string FONTNAME;
		public double FONTHEIGHT;
		/// <summary>
		/// Only DeviceUnits is treated specially by LabelStyleMap.SetStyle; every other value is
		/// passed on as mapping units.
		/// </summary>
		public SizeContextType sizeContext;

		public bool BOLD;
		public bool ITALIC;
		public bool UNDERLINED;
		public bool MIDLINED;
		public bool OVERLINED;
		public string JUSTIFICATION;
		public string TEXTCOLOR;
		public string HORIZONTALALIGNMENT;
		public string VERTICALALIGNMENT;
		public double ROTATION;
		public string FRAMEFILLCOLOR;
		public string FRAMELINECOLOR;


		//*-------------------------------------------------------------------------------------
		public DmParameters()
		{
			// Every field starts from DefaultValues, so an instance is usable before any
			// display-model value is copied in.
			DefaultValues();
		}


		//*-------------------------------------------------------------------------------------
		/// <summary>
		/// Setting the default values for label style.
		/// </summary>
		//*-------------------------------------------------------------------------------------
		public void DefaultValues()
		{
			CONTENT = "LABEL_TEXT";
			FONTNAME = "Arial";
			FONTHEIGHT = 1;
			sizeContext = default(SizeContextType);
			BOLD = false;
			ITALIC = false;
			UNDERLINED = false;
			MIDLINED = false;
			OVERLINED = false;
			// Empty colour strings mean "not set": LabelStyleMap skips an empty text colour and
			// turns the frame line or fill off when their colour is empty.
			JUSTIFICATION = "";
			TEXTCOLOR = "";
			HORIZONTALALIGNMENT = "Center";
			VERTICALALIGNMENT = "Bottom";
			ROTATION = 0;
			FRAMEFILLCOLOR = "";
			FRAMELINECOLOR = "";
		}
	}
}
