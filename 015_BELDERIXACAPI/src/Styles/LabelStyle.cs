/*
 * Holds the text, layer, color and adornment settings for a map label and draws labels from them.
 * Setters take input such as color strings, alignment strings and heights with a map scale,
 * convert it, and cache the last input so repeated identical values skip the conversion. SetLayer
 * and SetTextStyle look up or create the layer and text style in the drawing and cache the
 * resolved name and ObjectId. Call them, or SetLayerAndTextStyle, before DrawLabel; otherwise
 * LayerId and TextStyleId stay ObjectId.Null unless assigned directly. DrawLabel builds an MText
 * through AcMText from this style, then adds midline, underline, overline, frame and circle or
 * ellipse entities around the text bounds in one transaction, with padding set by the map scale
 * stored by the scale-aware SetHeight.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;

using BELDERIX.AC.API.AcUtils;
using BELDERIX.AC.API.Calculations;
using BELDERIX.AC.API.Entities;
using BELDERIX.AC.API.MapConstants;

namespace BELDERIX.AC.API.Styles
{
    public class LabelStyle
    {
        /// <summary>
        /// Chooses how SetHeight(double, ISizeContextType, double) converts a font height:
        /// MappingUnits ignores the map scale, while DeviceUnits multiplies by it.
        /// </summary>
        public enum ISizeContextType
        {
            MappingUnits,
            DeviceUnits,
        }

        //Predefined fields
        private string layerName;
        /// <summary>
        /// Cache of the previous SetLayer result; SetLayer skips the drawing lookup while the name
        /// is unchanged and this id is not Null.
        /// </summary>
        private string lastLayerName;
        private ObjectId layerId;
        private ObjectId lastLayerId;
        private Color layerColor;
        /// <summary>
        /// After SetTextStyle runs, this holds the name with any "_Bold" and "_Italic" suffixes
        /// already appended.
        /// </summary>
        private string textStyleName;
        /// <summary>
        /// Suffixed name resolved by the previous SetTextStyle; it is used both to skip
        /// re-resolving and to detect that textStyleName still carries suffixes.
        /// </summary>
        private string lastTextStyleName;
        /// <summary>
        /// Name before suffixes from the previous SetTextStyle call; InitValues does not set it, so
        /// it stays null until the first call.
        /// </summary>
        private string lastBaseTextStyleName;
        private string fontName;
        private bool bold;
        private bool italic;
        private ObjectId textStyleId;
        private ObjectId lastTextStyleId;
        private AttachmentPoint attachmentPoint;
        /// <summary>
        /// Alignment strings last mapped by SetStyleAlignment; when the same pair arrives again,
        /// the AttachmentPoint is left as it is.
        /// </summary>
        private string lastHAlignmentString;
        private string lastVAlignmentString;
        private Double textHeight;
        private bool overline;
        private bool midline;
        private bool underline;
        /// <summary>
        /// 256 is the ByLayer color index; DrawLabel's underline treats 256 as "use the text Color"
        /// instead.
        /// </summary>
        private short overLineColorIndex = 256;
        private short midLineColorIndex = 256;
        private short underLineColorIndex = 256;
        private Color color;
        private Color lastColor;
        /// <summary>
        /// Last string accepted by SetColor(string); an identical string skips
        /// AcHelper.ConvertColor.
        /// </summary>
        private string lastTextColor;
        private bool frameFillColorUsed;
        private Color frameFillColor;
        private bool frameLineColorUsed;
        private Color frameLineColor;
        /// <summary>
        /// Multiplies TextHeight when DrawLabel computes the adornment padding.
        /// </summary>
        private Double backgroundScaleFactor = 1.1;
        private bool circumscribedCircleUsed;
        private bool circumscribedEllipseUsed;
        private Color circumscribedColor;
        /// <summary>
        /// Map scale stored as an int by SetHeight(double, ISizeContextType, double); DrawLabel
        /// turns it into the divisor for the padding.
        /// </summary>
        private int iscale;

        public LabelStyle()
        {
            InitValues();
        }
        /// <summary>
        /// Layer Name
        /// </summary>
        public String LayerName
        {
            get { return this.layerName; }
            set { this.layerName = value; }

        }
        /// <summary>
        /// Layer ObjectId
        /// </summary>
        public ObjectId LayerId
        {
            get { return this.layerId; }
            // Setting this directly does not touch lastLayerId, so a later SetLayer with an
            // unchanged name keeps this value.
            set { this.layerId = value; }
        }
        /// <summary>
        /// Style ObjectId
        /// </summary>
        public ObjectId TextStyleId
        {
            get { return this.textStyleId; }
            // Like LayerId, a direct assignment bypasses the SetTextStyle cache.
            set { this.textStyleId = value; }
        }
        /// <summary>
        /// Layer Color
        /// </summary>
        public Color LayerColor
        {
            get { return this.layerColor; }
            // Applied only when SetLayer has to create the layer; an existing layer keeps its own
            // color.
            set { this.layerColor = value; }
        }
        /// <summary>
        /// Text Color
        /// </summary>
        public Color Color
        {
            get { return this.color; }
            set { this.color = value; }
        }
        /// <summary>
        /// Font
        /// </summary>
        public String FontName
        {
            get { return this.fontName; }
            // Used only when SetTextStyle has to create a text style.
            set { this.fontName = value; }
        }
        /// <summary>
        /// Style Name
        /// </summary>
        public String TextStyleName
        {
            get { return this.textStyleName; }
            // After SetTextStyle this returns the suffixed name, e.g. "Standard_Bold".
            set { this.textStyleName = value; }
        }
        /// <summary>
        /// Bold or not
        /// </summary>
        public bool Bold
        {
            // Takes effect only when SetTextStyle or SetLayerAndTextStyle runs again, which adds
            // the "_Bold" suffix and resolves that style.
            get { return this.bold; }
            set { this.bold = value; }
        }
        /// <summary>
        /// Italic or not
        /// </summary>
        public bool Italic
        {
            get { return this.italic; }
            set { this.italic = value; }
        }
        /// <summary>
        /// Set directly or through SetStyleAlignment, which maps alignment strings to a value of
        /// the enum.
        /// </summary>
        public AttachmentPoint AttachmentPoint
        {
            get { return this.attachmentPoint; }
            set { this.attachmentPoint = value; }
        }
        /// <summary>
        /// Overline
        /// </summary>
        public bool Overline
        {
            get { return this.overline; }
            set { this.overline = value; }
        }
        /// <summary>
        /// Midline
        /// </summary>
        public bool Midline
        {
            get { return this.midline; }
            set { this.midline = value; }
        }
        /// <summary>
        /// Underline
        /// </summary>
        public bool Underline
        {
            get { return this.underline; }
            set { this.underline = value; }
        }
        /// <summary>
        /// Overline Color ColorIndex 
        /// </summary>
        public Int16 OverLineColorIndex
        {
            get { return this.overLineColorIndex; }
            set { this.overLineColorIndex = value; }
        }
        /// <summary>
        /// Midline Color ColorIndex 
        /// </summary>
        public Int16 MidLineColorIndex
        {
            get { return this.midLineColorIndex; }
            set { this.midLineColorIndex = value; }
        }
        /// <summary>
        /// Underline Color ColorIndex 
        /// </summary>
        public Int16 UnderLineColorIndex
        {
            // The default of 256 makes DrawLabel draw the underline in Color rather than by index.
            get { return this.underLineColorIndex; }
            set { this.underLineColorIndex = value; }
        }
        /// <summary>
        /// Background Fill Color 
        /// </summary>
        public bool FrameFillColorUsed
        {
            get { return this.frameFillColorUsed; }
            set { this.frameFillColorUsed = value; }
        }
        /// <summary>
        /// Background Fill Color 
        /// </summary>
        public Color FrameFillColor
        {
            get { return this.frameFillColor; }
            set { this.frameFillColor = value; }
        }
        /// <summary>
        /// Background Line Color
        /// </summary>
        public bool FrameLineColorUsed
        {
            get { return this.frameLineColorUsed; }
            set { this.frameLineColorUsed = value; }
        }
        /// <summary>
        /// Background Line Color
        /// </summary>
        public Color FrameLineColor
        {
            get { return this.frameLineColor; }
            set { this.frameLineColor = value; }
        }
        /// <summary>
        /// Background Scale Factor
        /// </summary>
        public Double BackgroundScaleFactor
        {
            get { return this.backgroundScaleFactor; }
            set { this.backgroundScaleFactor = value; }
        }
        /// <summary>
        /// Circle CircumscribedCircleStyle
        /// </summary>
        public bool CircumscribedCircleUsed
        {
            get { return this.circumscribedCircleUsed; }
            set { this.circumscribedCircleUsed = value; }
        }
        /// <summary>
        /// Ellipse CircumscribedCircleStyle
        /// </summary>
        public bool CircumscribedEllipseUsed
        {
            get { return this.circumscribedEllipseUsed; }
            set { this.circumscribedEllipseUsed = value; }
        }
        /// <summary>
        /// Circle & Ellipse CircumscribedCircleStyle
        /// </summary>
        public Color CircumscribedColor
        {
            get { return this.circumscribedColor; }
            set { this.circumscribedColor = value; }
        }
        /// <summary>
        /// Text Height Property
        /// </summary>
        public Double TextHeight
        {
            get { return this.textHeight; }
            set { this.textHeight = value; }
        }
        public Color LastColor
        {
            // Holds the color produced by the last accepted SetColor(string) call.
            get { return this.lastColor; }
            set { this.lastColor = value; }
        }
        public string LastTextColor
        {
            // Assigning this changes which string SetColor(string) treats as already applied.
            get { return this.lastTextColor; }
            set { this.lastTextColor = value; }
        }
        /// <summary>
        /// Initialize Label Values
        /// </summary>
        public void InitValues()
        {
            // Layer
            layerName = "0";
            // Empty last names and Null last ids force the next SetLayer and SetTextStyle to
            // resolve against the drawing rather than use a cached value.
            lastLayerName = "";
            layerId = ObjectId.Null;
            lastLayerId = ObjectId.Null;
            // Color given to a layer that SetLayer has to create.
            layerColor = Color.FromColorIndex(ColorMethod.ByPen, 150);
            // Style
            textStyleName = "Standard";
            lastTextStyleName = "";
            fontName = "Arial";
            bold = false;
            italic = false;
            textStyleId = ObjectId.Null;
            lastTextStyleId = ObjectId.Null;
            // AlignmentPoint
            AttachmentPoint = AttachmentPoint.MiddleCenter;
            // Empty strings make the first non-empty pair passed to SetStyleAlignment differ from
            // the cache.
            lastHAlignmentString = "";
            lastVAlignmentString = "";
            // Height
            TextHeight = 1.0;
            // All three line flags start off, so DrawLabel adds no lines until one is set.
            overline = false;
            Midline = false;
            Underline = false;
            overLineColorIndex = 256;
            midLineColorIndex = 256;
            underLineColorIndex = 256;
            // ByLayer text color until SetColor or the Color property changes it.
            color = Color.FromColorIndex(ColorMethod.ByLayer, 256);
            lastColor = Color.FromRgb(0, 0, 0);
            lastTextColor = "";
            frameFillColorUsed = false;
            frameLineColorUsed = false;
            FrameLineColor = Color.FromColorIndex(ColorMethod.ByLayer, 256);
            FrameFillColor = Color.FromColorIndex(ColorMethod.ByLayer, 256);
            circumscribedCircleUsed = false;
            circumscribedEllipseUsed = false;
            circumscribedColor = Color.FromColorIndex(ColorMethod.ByLayer, 256);

            // Until a scale-aware SetHeight runs, DrawLabel uses 1000, which gives a padding
            // divisor of 5.
            iscale = 1000;
        }

        /// <summary>
        /// Set Layer with ColorIndex
        /// </summary>
        /// <param name="colorIndex">Acad ColorIndex</param>
        public void SetLayerColor(Int16 colorIndex)
        {
            this.Color = Color.FromColorIndex(ColorMethod.ByPen, colorIndex);
        }
        /// <summary>
        /// Set Color with ColorIndex
        /// </summary>
        /// <param name="colorIndex"></param>
        public void SetColor(Int16 colorIndex)
        {
            this.Color = Color.FromColorIndex(ColorMethod.ByPen, colorIndex);
        }
        /// <summary>
        /// Set TextHeight
        /// </summary>
        /// <param name="height"></param>
        public void SetHeight(Double height)
        {
            this.TextHeight = height;
        }
        /// <summary>
        /// SetHeight for MapScale
        /// </summary>
        /// <param name="height"></param>
        public void SetHeight(Double height, Double acLabelScale)
        {
            // Example: height 2.5 at acLabelScale 500 gives 2.5 * (500 / 1000.0) = 1.25.
            this.TextHeight = height * (acLabelScale / 1000.0);
        }
        /// <summary>
        /// Set Layer and TextStyle
        /// </summary>
        /// <param name="layerName"></param>
        /// <param name="textStyleName"></param>
        public void SetLayerAndTextStyle(string layerName, string textStyleName)
        {
            // The fields are assigned before resolving, so SetLayer and SetTextStyle work with the
            // new names; SetTextStyle then appends suffixes to this name.
            this.layerName = layerName;
            this.textStyleName = textStyleName;
            this.SetLayerAndTextStyle();
        }
        /// <summary>
        /// Set Layer and TextStyle
        /// </summary>
        public void SetLayerAndTextStyle()
        {
            this.SetLayer();
            this.SetTextStyle();
        }
        /// <summary>
        /// Set Layer
        /// </summary>
        /// <param name="layerName"></param>
        public void SetLayer(string layerName)
        {
            this.layerName = layerName;
            this.SetLayer();
        }
        /// <summary>
        /// Set Layer
        /// </summary>
        public void SetLayer()
        {
            // Resolution runs on the first call after InitValues, when the cached id is Null, or
            // when the name differs from the cached one; otherwise LayerId is left untouched.
            if (this.lastLayerId == ObjectId.Null || this.lastLayerName != this.layerName)
            {
                AcLayer layer = new AcLayer(LayerName);
                // An existing layer's id is reused as it is; only a new layer receives LayerColor.
                if (layer.Exists())
                {
                    this.LayerId = layer.GetObjectId();
                }
                else
                {
                    layer.Color = this.LayerColor;
                    this.LayerId = layer.Create();
                    // If creation gives a Null or invalid id, the name falls back to "0", and that
                    // is also what lastLayerName records below.
                    if (LayerId.IsNull || !LayerId.IsValid)
                    {
                        this.LayerName = "0";
                    }

                }
                // The cache is updated after either branch, so the next call with the same name
                // skips the lookup.
                this.lastLayerName = this.layerName;
                this.lastLayerId = this.LayerId;
            }
        }
        /// <summary>
        /// Set Font
        /// </summary>
        /// <param name="textStyleName"></param>
        public void SetTextStyle(string textStyleName)
        {
            this.textStyleName = textStyleName;
            this.SetTextStyle();
        }
        /// <summary>
        /// Set Font
        /// </summary>
        private void SetTextStyle()
        {
            // The suffixes are appended to the field itself. When the name is still the one stored
            // by the previous call, the base name of that call is restored first, so the suffixes
            // are not added twice.
            // SetLayerAndTextStyle(string, string) and SetTextStyle(string) reset the name first.
            if (this.lastBaseTextStyleName != null && this.textStyleName == this.lastTextStyleName) { this.textStyleName = this.lastBaseTextStyleName; }
            // Example: a first call with "Standard" and Bold stores base "Standard" and name
            // "Standard_Bold". A repeat call sees the name equal to lastTextStyleName, restores
            // "Standard" and rebuilds "Standard_Bold", or "Standard" if Bold was cleared.
            this.lastBaseTextStyleName = this.textStyleName;
            if (this.Bold) { this.textStyleName += "_Bold"; }
            if (this.Italic) { this.textStyleName += "_Italic"; }

            // The first call after InitValues differs from the empty lastTextStyleName unless the
            // name itself is empty; later calls resolve only when the suffixed name changes.
            if (this.lastTextStyleName != this.textStyleName)
            {
                ObjectId id = ObjectId.Null;
                AcTextStyle ts = null;

                // An existing style with this name is reused as it is; otherwise a new one is
                // created with FontName and the Bold and Italic flags.
                ts = new AcTextStyle(textStyleName, Bold, Italic);
                if (!ts.Has())
                {
                    ts.SetFont(FontName, Bold, Italic);
                    id = ts.Create();
                    // When Create returns Null, the name falls back to "Standard" with the same
                    // suffixes, e.g. "Standard_Italic", and ts is queried or created again.
                    if (id == ObjectId.Null)
                    {
                        textStyleName = "Standard";
                        if (this.Bold) { this.textStyleName += "_Bold"; }
                        if (this.Italic) { this.textStyleName += "_Italic"; }
                        if (ts.Has())
                        {
                            id = ts.GetObjectId();
                        }
                        else
                        {
                            ts.SetFont(FontName, Bold, Italic);
                            id = ts.Create();
                        }
                    }
                }
                else
                    id = ts.GetObjectId();
                // textStyleId changes only for a valid id; otherwise the previous id stays and is
                // cached below under the new name.
                if (id.IsValid)
                    textStyleId = id;

                this.lastTextStyleName = this.textStyleName;
                this.lastTextStyleId = textStyleId;
            }
        }
        public void SetHeight(double FONTHEIGHT, ISizeContextType sizeContext, double mapViewScale)
        {
            // Truncated to int for DrawLabel's padding divisor in both cases, e.g. 1250.7 becomes
            // 1250.
            iscale = (int)mapViewScale;
            switch (sizeContext)
            {
                case ISizeContextType.MappingUnits:
                    {
                        double fSizeFactor = 0.75;
                        // Example: FONTHEIGHT 2000 gives 2000 / 1000 * 0.75 = 1.5, whatever the
                        // map scale.
                        this.TextHeight = FONTHEIGHT / 1000 * fSizeFactor;
                        break;
                    }
                case ISizeContextType.DeviceUnits:
                    {
                        // Example: FONTHEIGHT 10 at scale 1000 gives 10 * 1000 / 1428 ≈ 7.0.
                        this.TextHeight = FONTHEIGHT * mapViewScale / 1428;
                        break;
                    }

            }
        }
        /// <summary>
        /// Set Color
        /// </summary>
        /// <param name="TEXTCOLOR"></param>
        public void SetColor(string TEXTCOLOR)
        {
            // Null, empty, or the same string as last time leaves Color unchanged, so ConvertColor
            // runs once per distinct string.
            if (this.lastTextColor != TEXTCOLOR && !string.IsNullOrEmpty(TEXTCOLOR))
            {
                this.Color = AcHelper.ConvertColor(TEXTCOLOR);
                this.lastColor = this.Color;
                this.lastTextColor = TEXTCOLOR;
            }
        }
        /// <summary>
        /// SetDefaultLineValues
        /// </summary>
        public void SetDefaultLineValues()
        {
            // Clears only the three line flags; their color indexes, the frame and the
            // circumscribed settings are kept.
            this.Underline = false;
            this.Midline = false;
            this.Overline = false;
        }
        /// <summary>
        /// MapAttachmentPoint
        /// </summary>
        /// <param name="sAttachmentPoint"></param>
        /// <returns></returns>
        public static AttachmentPoint MapAttachmentPoint(string sAttachmentPoint)
        {
            // The name is parsed case-insensitively, so "bottomright" yields BottomRight; a name
            // the enum does not define falls back to MiddleCenter.
            AttachmentPoint attachmentPoint = AttachmentPoint.MiddleCenter;
            try
            {
                attachmentPoint = (AttachmentPoint)Enum.Parse(typeof(AttachmentPoint), sAttachmentPoint, true);
            }
            catch (ArgumentException e)
            {
                String.Format("The constant {0} is not defined by the enum AttachmentPoint", sAttachmentPoint.ToString());
                attachmentPoint = AttachmentPoint.MiddleCenter;
            }
            return attachmentPoint;
        }
        /// <summary>
        /// MapAttachmentPoint
        /// </summary>
        /// <param name="mdfHAlignmentString"></param>
        /// <param name="mdfVAlignmentString"></param>
        /// <returns></returns>
        public static AttachmentPoint MapAttachmentPoint(string mdfHAlignmentString, string mdfVAlignmentString)
        {
            AttachmentPoint attachmentPoint = AttachmentPoint.MiddleCenter;
            // The vertical word is appended first and the horizontal word after it, forming names
            // like "TopLeft". Example: H "Right" with V "Baseline" gives "BottomRight".
            StringBuilder sb = new StringBuilder();
            if (String.IsNullOrEmpty(mdfVAlignmentString))
            {
                sb.Append(MapAligment.MapVAlignmentMiddle);
            }
            else
            {
                // These comparisons are case-sensitive: "baseline" matches none of them and takes
                // the MapAligment.MapVAlignmentMiddle fallback.
                if (mdfVAlignmentString.Equals("Halfline"))
                {
                    sb.Append("Middle");
                }
                else if (mdfVAlignmentString.Equals("Baseline"))
                {
                    sb.Append("Bottom");
                }
                else if (mdfVAlignmentString.Equals("Bottom"))
                {
                    sb.Append("Bottom");
                }
                else if (mdfVAlignmentString.Equals("Capline"))
                {
                    sb.Append("Top");
                }
                else if (mdfVAlignmentString.Equals("Top"))
                {
                    sb.Append("Top");
                }
                else
                {
                    sb.Append(MapAligment.MapVAlignmentMiddle);
                }

            }

            // The horizontal word is appended as given; the parse below ignores case, and a
            // combination the enum does not define yields MiddleCenter.
            if (string.IsNullOrEmpty(mdfHAlignmentString))
            {
                sb.Append(MapAligment.MapHAlignmentCenter);
            }
            else { sb.Append(mdfHAlignmentString); }

            try
            {
                attachmentPoint = (AttachmentPoint)Enum.Parse(typeof(AttachmentPoint), sb.ToString(), true);
            }
            catch (ArgumentException e)
            {
                String.Format("The constant {0} is not defined by the enum AttachmentPoint", sb.ToString());
                attachmentPoint = AttachmentPoint.MiddleCenter;
            }
            return attachmentPoint;
        }
        /// <summary>
        /// SetStyleAlignment
        /// </summary>
        /// <param name="mdfHAlignmentString"></param>
        /// <param name="mdfVAlignmentString"></param>
        public void SetStyleAlignment(string mdfHAlignmentString, string mdfVAlignmentString)
        {
             // If either string is empty, the current AttachmentPoint and the cache both stay as
             // they are.
             if(string.IsNullOrEmpty(mdfHAlignmentString)||string.IsNullOrEmpty(mdfVAlignmentString))
            {
                return;
            }

            // The pair is remapped only when either string differs from the last one mapped.
            if (mdfHAlignmentString != this.lastHAlignmentString || mdfVAlignmentString != this.lastVAlignmentString)
            {
                this.AttachmentPoint = MapAttachmentPoint(mdfHAlignmentString, mdfVAlignmentString);
                this.lastHAlignmentString = mdfHAlignmentString;
                this.lastVAlignmentString = mdfVAlignmentString;

            }
        }
        /// <summary>
        /// DrawLabel
        /// </summary>
        /// <param name="contents"></param>
        /// <param name="location"></param>
        /// <param name="angle"></param>
        /// <param name="tr"></param>
        public void DrawLabel(String contents, Point3d location, double angle, Transaction tr)
        {
            try
            {
                // AcMText receives this style; the MText is appended through tr, so the caller
                // commits or aborts it.
                AcMText aclabel = new AcMText(location, angle, contents, this);
                MText label = aclabel.Create();
                // A null MText ends the call with nothing added.
                if (label == null) return;
                label.AppendToDatabase(tr);

                // The bounding box is only needed for adornments; without any flag set, only the
                // text is added.
                if (this.Underline || this.Midline || this.Overline || this.FrameLineColorUsed || this.CircumscribedCircleUsed || this.CircumscribedEllipseUsed)
                {
                    Point3dCollection col = label.GetBoundingPoints();
                    // Adornments need exactly four bounding corners; otherwise the text stays
                    // without them.
                    if (col.Count != 4) return;

                    double PX_MMSIZE = 10;
                    // Scales 250, 500, 1000 and 2000 map to 20, 10, 5 and 2.5. Other values take
                    // the bracket above them, e.g. 700 gives 5 and 0 gives 20; scales above 2000
                    // keep 10.
                    switch (iscale)
                    {
                        case 1000: PX_MMSIZE = 5.0; break;
                        case 500: PX_MMSIZE = 10.0; break;
                        case 250: PX_MMSIZE = 20.0; break;
                        case 2000: PX_MMSIZE = 2.5; break;
                        default:
                            if (iscale < 251)
                                PX_MMSIZE = 20;
                            else if (iscale < 501)
                                PX_MMSIZE = 10;
                            else if (iscale < 1001)
                                PX_MMSIZE = 5;
                            else if (iscale < 2001)
                                PX_MMSIZE = 2.5;
                            break;
                    }

                    // Example: TextHeight 2.5, factor 1.1 and scale 1000 give 2.5 * 1.1 / 5 =
                    // 0.55.
                    Double padding = this.TextHeight * this.BackgroundScaleFactor / PX_MMSIZE;


                    if (Midline)
                    {
                        // The midline uses no padding; its width is TextHeight / 10, and
                        // MidLineColorIndex is applied even when it is 256.
                        Point3dCollection midPoint = AcMath.GetMidlineFromBoundary(col);
                        AcPolyline midline = new AcPolyline();
                        midline.SetLayerId(this.LayerId);
                        midline.SetColorIndex(this.MidLineColorIndex);
                        midline.SetConstantWidth(this.TextHeight / 10);
                        midline.SetPoints3d(midPoint);
                        var mline = midline.Create();
                        if (mline != null) { mline.AppendToDatabase(tr); }
                    }
                    if (Underline)
                    {

                        Point3dCollection undPoint = AcMath.GetUnderlineFromBoundary(col, padding);
                        AcPolyline underline = new AcPolyline();
                        underline.SetLayerId(this.LayerId);
                        // An index of 256 here means the underline takes the text's Color.
                        if (UnderLineColorIndex != 256) { underline.SetColorIndex(UnderLineColorIndex); }
                        else
                        {
                            underline.SetColor(this.Color);
                        }

                        // Width is a third of the padding, e.g. 0.55 / 3 ≈ 0.18.
                        underline.SetConstantWidth(padding / 3);
                        underline.SetPoints3d(undPoint);
                        var uline = underline.Create();
                        if (uline != null) { uline.AppendToDatabase(tr); }
                    }
                    if (Overline)
                    {
                        // Unlike the underline, OverLineColorIndex is applied as given, including
                        // 256.
                        Point3dCollection undPoint = AcMath.GetOverlineFromBoundary(col, padding);
                        AcPolyline overline = new AcPolyline();
                        overline.SetLayerId(this.LayerId);
                        overline.SetColorIndex(this.OverLineColorIndex);
                        overline.SetConstantWidth(padding / 3);
                        overline.SetPoints3d(undPoint);
                        var oline = overline.Create();
                        if (oline != null) { oline.AppendToDatabase(tr); }
                    }

                    if (FrameLineColorUsed)
                    {
                        // The closed frame is built from the bounds offset by padding and drawn in
                        // FrameLineColor.
                        Point3dCollection framePoint = AcMath.GetOffsetlineFromBoundary(col, padding);
                        AcPolyline frame = new AcPolyline();
                        frame.SetLayerId(this.LayerId);
                        frame.SetColor(this.FrameLineColor);
                        frame.SetPoints3d(framePoint);
                        frame.SetClosed(true);
                        var fline = frame.Create();
                        if (fline != null) { fline.AppendToDatabase(tr); }

                    }
                    if (CircumscribedCircleUsed || CircumscribedEllipseUsed)
                    {

                        double twidth = 0;
                        double theight = 0;
                        // twidth and theight are filled by reference together with the center
                        // point used by both shapes.
                        Point3d mpp = AcMath.GetMidPointFromBoundary(ref twidth, ref theight, col, padding);

                        if (CircumscribedCircleUsed)
                        {
                            // The circle's radius is the twidth value returned above.
                            Circle circle = new Circle()
                            {
                                Center = mpp,
                                Radius = twidth
                            };
                            circle.LayerId = this.LayerId;
                            circle.Color = this.CircumscribedColor;
                            circle.AppendToDatabase(tr);
                        }
                        if (CircumscribedEllipseUsed)
                        {

                            Vector3d normal = Vector3d.ZAxis;
                            Vector3d majorAxis;
                            // angle is in radians; the major axis follows the text direction and
                            // is scaled to length twidth below.
                            if (angle == 0)
                            {
                                majorAxis = Vector3d.XAxis;
                            }
                            else
                            {
                                majorAxis = new Vector3d(Math.Cos(angle), Math.Sin(angle), 0);
                            }
                            majorAxis = majorAxis * twidth;
                            double ratio = 1.0;
                            // A zero width or height keeps the ratio at 1, so the ellipse
                            // degenerates to a circle rather than dividing by zero.
                            if (theight != 0 && twidth != 0)
                            {
                                ratio = theight / twidth;
                            }

                            double startAngle = 0.0;
                            double endAngle = 2 * Math.PI;
                            Ellipse ellipse = new Ellipse(mpp, normal,
                                       majorAxis, ratio, startAngle, endAngle);
                            ellipse.LayerId = this.LayerId;
                            ellipse.Color = this.CircumscribedColor;
                            ellipse.AppendToDatabase(tr);
                        }
                    }

                }

            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                // Errors are written to the editor and not rethrown, so entities appended before
                // the error stay in tr and the caller can still commit it.
                String message = String.Format("Method failed:{0} \r\nErrorStatus: {1} \r\n{2}", MethodBase.GetCurrentMethod(), ex.Message, ex.StackTrace);
                AcHelper.Editor().WriteMessage(message);
            }
            catch (System.Exception ex)
            {
                String message = String.Format("Method failed:{0} \r\n{1} \r\n{2}", MethodBase.GetCurrentMethod(), ex.Message, ex.StackTrace);
                AcHelper.Editor().WriteMessage(message);
            }
        }
        public void DrawLabel(String contents, Point3d location, double angle)
        {
            // This overload owns its transaction: it commits after drawing, aborts only if
            // DrawLabel or Commit throws, and always disposes.
            Transaction tr = AcUtils.AcHelper.TM().StartTransaction();
            try
            {
                this.DrawLabel(contents, location, angle, tr);

                tr.Commit();
            }
            catch
            {
                tr.Abort();
            }
            finally
            {
                tr.Dispose();
            }
        }

    }
}
