/*
 * Holds the text and frame settings of one display-model label as public fields, which the
 * constructor fills with defaults. LabelStyleMap.SetStyle reads them to build a label style.
 */
using ADS = Autodesk.Map.IM.Display.DisplayModelManagement.Schema;

namespace BELDERIX.IM.CH.DynamicLabels
{
    public class DmParameters
    {
        #region Variables

        public string CONTENT;
        public string FONTNAME;
        public double FONTHEIGHT;
        public ADS.SizeContextType sizeContext;
        public bool BOLD;
        public bool ITALIC;
        public bool UNDERLINED;
        public bool MIDLINED;
        public bool OVERLINED;
        public string JUSTIFICATION;
        public string TEXTCOLOR;
        public string HORIZONTALALIGNMENT;
        // None, Left, Center = default, Right
        public string VERTICALALIGNMENT;
        //None, Normal, Top, VCenter, Bottom = default
        public double ROTATION;

        public string FRAMEFILLCOLOR;
        public string FRAMELINECOLOR; 

        #endregion
        
        #region Constructor

        public DmParameters()
        {
            DefaultValues();
        }

        #endregion

        /// <summary>
        /// Resets every field. Empty colour and justification strings mean unset, and
        /// SetColorCompound and SetColorParameterValues skip empty colours instead of converting
        /// them.
        /// </summary>
        public void DefaultValues()
        {
            CONTENT = "LABEL_TEXT";
            FONTNAME = "Arial";
            FONTHEIGHT = 1.0;
            // default(...) gives the enum's zero value. SetStyle maps anything other than
            // DeviceUnits to mapping units.
            sizeContext = default(ADS.SizeContextType);
            BOLD = false;
            ITALIC = false;
            UNDERLINED = false;
            MIDLINED = false;
            OVERLINED = false;

            JUSTIFICATION = "";
            
            TEXTCOLOR = ""; // no exception
            HORIZONTALALIGNMENT = "Center";
            VERTICALALIGNMENT = "Bottom";
            // OPTIONAL
            ROTATION = 0.0;
            FRAMEFILLCOLOR = "";
            FRAMELINECOLOR = "";            
        }        
    }
}
