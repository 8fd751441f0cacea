/*
 * Builds the label style for one display-model layer from a DmParameters record, on top of
 * LabelStyle. SetStyle copies the font and decoration settings, frame colours, height and
 * alignment, and then the text colour. The text colour is either a fixed colour or a Lookup
 * expression that fills a key-to-colour table. SetColorLookup picks a colour for a key from that
 * table and falls back to the default. Each SetStyle resets the lookup flag and clears the table
 * before the colour is parsed again.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using BELDERIX.IM.CH.AcadUtil;
using ADS = Autodesk.Map.IM.Display.DisplayModelManagement.Schema;
using AcDb = Autodesk.AutoCAD.DatabaseServices;
using AcAp = Autodesk.AutoCAD.ApplicationServices;
using AcG = Autodesk.AutoCAD.Geometry;

namespace BELDERIX.IM.CH.DynamicLabels
{
    public sealed class LabelStyleMap : LabelStyle
    {
        /// <summary>
        /// SetColorCompound sets this to true once it has parsed a lookup expression. While it is
        /// true, further SetColorCompound calls do nothing.
        /// </summary>
        private bool colorLookup = false;
        private string colorLookupProperty = String.Empty;
        private string colorLookupDefault = String.Empty;  
        private Hashtable colorLookupTable =  new Hashtable();

        public LabelStyleMap()
        {
            InitValues();
        }

        #region Properties

        public bool ColorLookup
        {
            get { return colorLookup; }
            set { colorLookup = value; }
        }

        public string ColorLookupProperty
        {
            get { return colorLookupProperty; }
            set { colorLookupProperty = value; }
        }

        public Hashtable ColorLookupTable
        {
            get { return colorLookupTable; }
            set { colorLookupTable = value; }
        }

        #endregion

        // setting color with check.
        public void SetColorCompound(string TEXTCOLOR)
        {
            // TEXTCOLOR can be empty string - exception. Use optimization to prevent repetitive statements.  
            if (LastTextColor != TEXTCOLOR && !String.IsNullOrEmpty(TEXTCOLOR) && !colorLookup)
            {
                // A value without the word Lookup is passed to Ac.convertColor. LastTextColor
                // remembers the string so that the same value is not converted again on the next
                // call.
                if (!TEXTCOLOR.Contains("Lookup"))
                {
                    Color = Ac.convertColor(TEXTCOLOR);
                    LastColor = Color;
                    LastTextColor = TEXTCOLOR;
                }
                else
                {
                    colorLookup =  true;

                    // Takes the text after the first '(', drops its final character, removes every
                    // space, including spaces inside values, and splits the result on commas.
                    // Example: "Lookup(P, D, k1, c1, k2, c2)" gives property P, default D, and a
                    // table mapping k1 to c1 and k2 to c2.
                    string justOneColor = TEXTCOLOR.Substring(TEXTCOLOR.IndexOf('(')+ 1);
                    justOneColor = justOneColor.Remove(justOneColor.Length - 1);
                    justOneColor = justOneColor.Trim();

                    while(true)
                    {
                        int pos = justOneColor.IndexOf(' ');
                        if (pos < 0)
                            break;

                        justOneColor = justOneColor.Remove(pos, 1);
                    }
                    
                    // get keyword, default
                    string [] vals = justOneColor.Split(new char [] {','});

                    this.colorLookupProperty =  vals[0];
                    this.colorLookupDefault =  vals[1];
                    
                    SetColor(this.colorLookupDefault);
                    
                    // build hash table
                    if (this.colorLookupTable == null)
                        this.colorLookupTable = new Hashtable(vals.Length-2);
                    // Entries after the first two are read in pairs, key then colour, and
                    // Hashtable.Add throws if a key repeats.
                    for (int i=2;i < vals.Length;i++)
                        this.colorLookupTable.Add(vals[i], vals[++i]);                        
                        
                }
            }
        }

        /// <summary>
        /// A missing key or a null value falls back to the default colour. The frame line then
        /// takes the chosen colour, replacing any FRAMELINECOLOR set by SetColorParameterValues.
        /// </summary>
        public void SetColorLookup(string key)
        {
            // get color from hash table
            if (this.colorLookupTable != null)
            {
                bool done=false;
                if (this.colorLookupTable.ContainsKey(key))
                {
                    object value = this.colorLookupTable[key];
                    if (value != null)
                    {
                        string color =  value.ToString();
                        SetColor(color);
                        done=true;
                    }
                }
                if (!done)
                    SetColor(this.colorLookupDefault);
                
                this.FrameLineColor = this.Color;
            }
        }

        public void SetStyle(string layerName, DmParameters dmParams, double mapViewScale)
        {
            LayerName = layerName;
            
            SetTextStyleValues(dmParams);
            
            SetLayerAndTextStyle();
            
            SetColorParameterValues(dmParams);
            
            // The schema's DeviceUnits maps to ISizeContextType.DeviceUnits, and every other size
            // context is treated as mapping units.
            SetHeight(dmParams.FONTHEIGHT, dmParams.sizeContext == Autodesk.Map.IM.Display.DisplayModelManagement.Schema.SizeContextType.DeviceUnits ? ISizeContextType.DeviceUnits : ISizeContextType.MappingUnits, mapViewScale);
            
            SetStyleAlignment(dmParams.HORIZONTALALIGNMENT, dmParams.VERTICALALIGNMENT);

            // SetColorParameterValues has already reset ColorLookup to false, so this check passes
            // and SetColorCompound runs for the new parameters.
            if (false == this.ColorLookup)
                SetColorCompound(dmParams.TEXTCOLOR);
        }

        private void SetTextStyleValues(DmParameters dmParams)
        {
            TextStyleName = dmParams.FONTNAME;
            FontName = dmParams.FONTNAME;
            Bold = dmParams.BOLD;
            Italic = dmParams.ITALIC;
            Overline = dmParams.OVERLINED;
            Midline = dmParams.MIDLINED;
            Underline = dmParams.UNDERLINED;
        }

        private void SetColorParameterValues(DmParameters dmParams)
        {
            // use default frame line color (same as text color)
            FrameLineColorUsed = false;
            // Both flags start false, so a frame colour from an earlier SetStyle is not reused
            // when the new parameters leave it empty.
            FrameFillColorUsed = false;

            if (!String.IsNullOrEmpty(dmParams.FRAMELINECOLOR))
            {
                this.FrameLineColorUsed = true;
                this.FrameLineColor = Ac.convertColor(dmParams.FRAMELINECOLOR);
            }            
            if (!String.IsNullOrEmpty(dmParams.FRAMEFILLCOLOR))
            {
                this.FrameFillColorUsed = true;
                this.FrameFillColor = Ac.convertColor(dmParams.FRAMEFILLCOLOR);
            }

            // reset for each rendering - each rendering has new dm parameters, no lazy
            this.ColorLookup = false;
            if (this.ColorLookupTable != null)
                this.ColorLookupTable.Clear();
        }
    }
}
