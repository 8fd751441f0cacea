/*
 * Label style that copies display-model settings onto the inherited LabelStyle and adds
 * per-feature colour lookup. SetStyle is the entry point: it sets layer and font values, frame
 * colours, height, alignment and finally the text colour, resetting any previous lookup on the
 * way. A TEXTCOLOR containing "Lookup" is parsed into a property name, a default colour and a
 * key-to-colour table; SetColorLookup is then called with a key to pick the colour, falling back
 * to the default.
 */
using BELDERIX.AC.API.AcUtils;
using BELDERIX.AC.API.Styles;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;


namespace BELDERIX.IM.API.Modules.DynamicLabels
{
    /// <summary>
    /// Label style filled from the display model parameters, with optional color lookup.
    /// </summary>
    //*--------------------------------------------------------------------------------------
    public sealed class LabelStyleMap : LabelStyle
    {
        /// <summary>
        /// Set once a lookup expression has been parsed; while true, SetColorCompound ignores
        /// further colours until SetColorParameterValues clears it.
        /// </summary>
        private bool colorLookup;
        private string colorLookupProperty = string.Empty;
        private string colorLookupDefault = string.Empty;
        /// <summary>
        /// Keys and colour values are the strings from the lookup expression with all spaces
        /// removed.
        /// </summary>
        private System.Collections.Hashtable colorLookupTable = new System.Collections.Hashtable();


//#########################################################################################################
        public bool ColorLookup
        { get { return colorLookup; } set { colorLookup = value; } }
        public string ColorLookupProperty
        { get { return colorLookupProperty; } set { colorLookupProperty = value; } }


//#########################################################################################################
        public System.Collections.Hashtable ColorLookupTable
        { get { return colorLookupTable; } set { colorLookupTable = value; } }

        //*--------------------------------------------------------------------------------------
        public LabelStyleMap()
      : base()
        {
            InitValues();
        }

        //*--------------------------------------------------------------------------------------
        public void SetColorCompound(string TEXTCOLOR)
        {
            // Repeated, empty or lookup-active colours are skipped; LastTextColor caches the last
            // plain colour string so the same string is not converted twice.
            if ( (LastTextColor != TEXTCOLOR) && (!string.IsNullOrEmpty(TEXTCOLOR)) && (!colorLookup))
            {
                if (!TEXTCOLOR.Contains("Lookup")) // Check if Text color contains text "Lookup"
                {
                    Color = AcHelper.ConvertColor(TEXTCOLOR);
                    LastColor = Color;
                    LastTextColor = TEXTCOLOR;
                }
                else
                {
                    colorLookup = true;
                    // Example: "Lookup(TYPE, c0, A, c1, B, c2)" becomes "TYPE,c0,A,c1,B,c2" after
                    // the steps below, giving property TYPE, default c0 and the pairs A→c1 and
                    // B→c2.
                    string text = TEXTCOLOR.Substring(TEXTCOLOR.IndexOf('(') + 1); // Take the text after the '('
                    text = text.Remove(text.Length - 1);    //Take out the trailing ')'
                    text = text.Trim();                     //Take out any spaces
                    while (true)
                    {
                        int count = text.IndexOf(' ');     //remove any spaces
                        if (count < 0) break;
                        text = text.Remove(count, 1);
                    }
                    // Fewer than two tokens, or a key without a following colour, makes the
                    // indexing below throw IndexOutOfRangeException.
                    string[] tokens = text.Split(new char[] { ',' });   //split on the commas
                    colorLookupProperty = tokens[0];          // The property keying lookup
                    colorLookupDefault = tokens[1];           // The default colors
                    SetColor(colorLookupDefault);

                    if (colorLookupTable == null)
                        colorLookupTable = new System.Collections.Hashtable(tokens.Length - 2);
                    for (int i = 2; i < tokens.Length; i++)
                    {
                        // Keys and values alternate, so ++i takes the colour and the loop's i++
                        // moves to the next key; a repeated key makes Hashtable.Add throw
                        // ArgumentException.
                        colorLookupTable.Add(tokens[i], tokens[++i]);
                    }
                }
            }
        }

        //*--------------------------------------------------------------------------------------
        public void SetColorLookup(string key)
        {
            bool colorFound = false;
            if (colorLookupTable != null)
            {
                // An unknown key or a null value falls back to the default colour from the lookup
                // expression; e.g. with only A→c1 stored, key "B" gives c0.
                if (colorLookupTable.ContainsKey(key))
                {
                    object value = colorLookupTable[key];
                    if (value != null)
                    {
                        string color = value.ToString();
                        SetColor(color);
                        colorFound = true;
                    }
                }
                if (!colorFound)
                    SetColor(colorLookupDefault);
                // The frame line takes the text colour chosen here, replacing any FRAMELINECOLOR
                // set from the display model.
                FrameLineColor = Color;
            }
        }

        //*--------------------------------------------------------------------------------------
        /// <summary>
        /// Set the label parameters in the style map
        /// </summary>             
        public void SetStyle(string layerName, DmParameters dmParams, double mapViewScale)
        {
            LayerName = layerName;
            SetTextStyleValues(dmParams);
            SetLayerAndTextStyle();
            SetColorParameterValues(dmParams);
            // Any size context other than DeviceUnits is passed as mapping units, together with
            // mapViewScale.
            SetHeight(dmParams.FONTHEIGHT, dmParams.sizeContext == Autodesk.Map.IM.Display.DisplayModelManagement.Schema.SizeContextType.DeviceUnits ? ISizeContextType.DeviceUnits : ISizeContextType.MappingUnits, mapViewScale);
            SetStyleAlignment(dmParams.HORIZONTALALIGNMENT, dmParams.VERTICALALIGNMENT);
            // Runs last, after SetColorParameterValues has reset the lookup, so a new lookup
            // expression is parsed again and its keys are not added twice; a plain colour equal to
            // LastTextColor is skipped and the previous Color stays.
            SetColorCompound(dmParams.TEXTCOLOR);
        }

        //*--------------------------------------------------------------------------------------
        private void SetTextStyleValues(DmParameters dmParams)
        {
            // TEXT (CHAR)STYLE
            TextStyleName = dmParams.FONTNAME;
            FontName = dmParams.FONTNAME;
            Bold = dmParams.BOLD;
            Italic = dmParams.ITALIC;
            Overline = dmParams.OVERLINED;
            Midline = dmParams.MIDLINED;
            Underline = dmParams.UNDERLINED;
        }

        //*--------------------------------------------------------------------------------------
        private void SetColorParameterValues(DmParameters dmParams)
        {
            // FRAMELINECOLOR (IF USED)
            FrameLineColorUsed = false;
            // An empty frame colour leaves the frame line off; otherwise the colour string is
            // converted here.
            if (!string.IsNullOrEmpty(dmParams.FRAMELINECOLOR))
            {
                FrameLineColorUsed = true;
                FrameLineColor = AcHelper.ConvertColor(dmParams.FRAMELINECOLOR);
            }
            // FRAMEFILLCOLOR (IF USED)
            FrameFillColorUsed = false;
            if (!string.IsNullOrEmpty(dmParams.FRAMEFILLCOLOR))
            {
                FrameFillColorUsed = true;
                FrameFillColor = AcHelper.ConvertColor(dmParams.FRAMEFILLCOLOR);
            }
            // Clearing the flag and the table lets the following SetColorCompound parse the next
            // layer's expression into an empty table.
            ColorLookup = false;
            if (ColorLookupTable != null) { ColorLookupTable.Clear(); }

        }
    }
}
