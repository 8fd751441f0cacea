/*
 * Holds the settings for drawing one text label into an AutoCAD drawing: the layer, text style,
 * font, colour, height, attachment point and optional decorations (over-, mid- and underline,
 * frame, circumscribed circle or ellipse). The setters resolve layer and text style names to
 * database ids, creating missing records. They cache the last resolved name and id in the "last…"
 * fields so that repeated calls with the same value skip the lookup. DrawLabel builds an MText
 * from this style and appends it through a transaction, then uses the text's four bounding points
 * to add the chosen decorations on LayerId. LayerId stays ObjectId.Null until SetLayer or
 * SetLayerAndTextStyle has run.
 */
using System;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System.Reflection;
using Autodesk.AutoCAD.ApplicationServices;
using System.Text;

namespace BELDERIX.IM.CH.AcadUtil
{
	/// <summary>
	/// The constructor calls InitValues, so every field except lastBaseTextStyleName starts from a
	/// known default; the "last…" fields only serve as caches for the setters below.
	/// </summary>
	[Serializable]
	public class LabelStyle
	{
		//Layer stuff
		private string layerName;
		/// <summary>
		/// These hold the name and id resolved by the latest SetLayer; the lookup is repeated only
		/// when the name differs or no id has been cached yet.
		/// </summary>
		private string lastLayerName;
		private ObjectId layerId;
		private ObjectId lastLayerId;
		private Color layerColor;
		//Textstyle stuff
		private string textStyleName;
		private string lastTextStyleName;
		/// <summary>
		/// This is the name as given before the _Bold/_Italic suffixes were appended. InitValues
		/// never sets it, so it is null until the first SetTextStyle call.
		/// </summary>
		private string lastBaseTextStyleName;
		private string fontName;
		private bool bold;
		private bool italic;
		private ObjectId textStyleId;
		private ObjectId lastTextStyleId;
		//Text Alignment
		private AttachmentPoint attachmentPoint;
		/// <summary>
		/// These hold the alignment pair last mapped by SetStyleAlignment, so an unchanged pair
		/// skips the mapping.
		/// </summary>
		private String lastHAlignmentString;
		private String lastVAlignmentString;
		private double textHeight;

		/// <summary>
		/// A value of 256 is the ByLayer index, as InitValues notes for the colour. DrawLabel
		/// passes the over- and midline indices through unchanged, but an underline index of 256
		/// makes it use Color instead.
		/// </summary>
		private short overLineColorIndex = 256;
		private short midLineColorIndex = 256;
		private short underLineColorIndex = 256;

		private bool overline;
		private bool midline;
		private bool underline;
		private Color color;

		/// <summary>
		/// This is the cache for SetColor(string): the last non-empty colour string and the Color
		/// converted from it.
		/// </summary>
		private Color lastColor;
		private string lastTextColor;

		private bool frameFillColorUsed;
		private Color frameFillColor;
		private bool frameLineColorUsed;
		private Color frameLineColor;
		private bool circumscribedCircleUsed;
		private bool circumscribedEllipseUsed;
		private Color circumscribedColor;
		/// <summary>
		/// The map scale is replaced by SetHeight with a size context, and DrawLabel uses it to
		/// pick the spacing factor for decorations.
		/// </summary>
		private int iscale;
		//iscale for labelsizecontext

		public string LayerName
		{
			get { return this.layerName; }
			set { this.layerName = value; }
		}
		public ObjectId LayerId
		{
			get { return this.layerId; }
			set { this.layerId = value; }
		}
		public ObjectId TextStyleId
		{
			get { return this.textStyleId; }
			set { this.textStyleId = value; }
		}
		public Color LayerColor
		{
			get { return this.layerColor; }
			set { this.layerColor = value; }
		}
		public Color Color
		{
			get { return this.color; }
			set { this.color = value; }
		}
		public string FontName
		{
			get { return this.fontName; }
			set { this.fontName = value; }
		}
		public string TextStyleName
		{
			get { return this.textStyleName; }
			set { this.textStyleName = value; }
		}
		public bool Bold
		{
			get { return this.bold; }
			set { this.bold = value; }
		}
		public bool Italic
		{
			get { return this.italic; }
			set { this.italic = value; }
		}
		public AttachmentPoint AttachmentPoint
		{
			get { return this.attachmentPoint; }
			set { this.attachmentPoint = value; }
		}
		public bool Overline
		{
			get { return this.overline; }
			set { this.overline = value; }
		}
		public bool Midline
		{
			get { return this.midline; }
			set { this.midline = value; }
		}
		public bool Underline
		{
			get { return this.underline; }
			set { this.underline = value; }
		}
		public short OverLineColorIndex
		{
			get { return this.overLineColorIndex; }
			set { this.overLineColorIndex = value; }
		}
		public short MidLineColorIndex
		{
			get { return this.midLineColorIndex; }
			set { this.midLineColorIndex = value; }
		}
		public short UnderLineColorIndex
		{
			get { return this.underLineColorIndex; }
			set { this.underLineColorIndex = value; }
		}

		public bool FrameFillColorUsed
		{
			get { return this.frameFillColorUsed; }
			set { this.frameFillColorUsed = value; }
		}

		public Color FrameFillColor
		{
			get { return this.frameFillColor; }
			set { this.frameFillColor = value; }
		}

		public bool FrameLineColorUsed
		{
			get { return this.frameLineColorUsed; }
			set { this.frameLineColorUsed = value; }
		}

		public Color FrameLineColor
		{
			get { return this.frameLineColor; }
			set { this.frameLineColor = value; }
		}

		public bool CircumscribedCircleUsed
		{
			get { return this.circumscribedCircleUsed; }
			set { this.circumscribedCircleUsed = value; }
		}

		public bool CircumscribedEllipseUsed
		{
			get { return this.circumscribedEllipseUsed; }
			set { this.circumscribedEllipseUsed = value; }
		}

		public Color CircumscribedColor
		{
			get { return this.circumscribedColor; }
			set { this.circumscribedColor = value; }
		}

		public double TextHeight
		{
			get { return this.textHeight; }
			set { this.textHeight = value; }
		}

		public Color LastColor
		{
			get { return this.lastColor; }
			set { this.lastColor = value; }
		}

		public string LastTextColor
		{
			get { return this.lastTextColor; }
			set { this.lastTextColor = value; }
		}

		/// <summary>
		/// Resets the style to layer "0", the Standard text style with Arial, a middle-centre
		/// attachment, height 1, no decorations, ByLayer colours and scale 1000.
		/// lastBaseTextStyleName is left as it is.
		/// </summary>
		public void InitValues()
		{
			//Layer
			this.layerName = "0";
			// Empty last names and null last ids make the next SetLayer and SetTextStyle calls
			// resolve their names instead of trusting the cache.
			this.lastLayerName = "";
			this.layerId = ObjectId.Null;
			this.lastLayerId = ObjectId.Null;
			// This layer colour is only applied when SetLayer has to create the layer.
			this.layerColor = Color.FromColorIndex(ColorMethod.ByPen, 150);

			//TextStyle
			this.textStyleName = "Standard";
			this.lastTextStyleName = "";
			this.fontName = "Arial";
			this.bold = false;
			this.italic = false;
			this.textStyleId = ObjectId.Null;
			this.lastTextStyleId = ObjectId.Null;

			//Attachment Point
			this.AttachmentPoint = AttachmentPoint.MiddleCenter;
			lastHAlignmentString = "";
			lastVAlignmentString = "";
			this.TextHeight = 1.0;

			//Overline, underline, midline
			overline = false;
			Midline = false;
			Underline = false;
			this.overLineColorIndex = 256;
			this.midLineColorIndex = 256;
			this.underLineColorIndex = 256;

			//Color
			this.color = Color.FromColorIndex(ColorMethod.ByLayer, 256); // 256 = ByLayer color
			this.lastColor = Color.FromRgb(0, 0, 0);
			this.lastTextColor = "";

			this.frameFillColorUsed = false;
			this.frameLineColorUsed = false;
			this.FrameLineColor = Color.FromColorIndex(ColorMethod.ByLayer, 256);
			this.FrameFillColor = Color.FromColorIndex(ColorMethod.ByLayer, 256);
			this.circumscribedCircleUsed = false;
			this.circumscribedEllipseUsed = false;
			this.circumscribedColor = Color.FromColorIndex(ColorMethod.ByLayer, 256);

			//labelSize
			iscale = 1000;//Mapscale 1000
		}
		public LabelStyle()
		{
			InitValues();
		}
		public void SetLayerColor(short colorIndex)
		{
			this.Color = Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByPen, colorIndex);
		}
		public void SetColor(short colorIndex)
		{
			this.Color = Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByPen, colorIndex);
		}
		public void SetHeight(double height)
		{
			this.TextHeight = height;
		}
		/// <summary>
		/// The height is scaled relative to 1:1000, e.g. height 2.0 at scale 500 gives 2.0 * 0.5 =
		/// 1.0.
		/// </summary>
		public void SetHeight(double height, double acLabelScale)
		{
			this.TextHeight = height * (acLabelScale / 1000.0);
		}

		/// <summary>
		/// Both names are stored first, then the layer and the text style are resolved in that
		/// order.
		/// </summary>
		public void SetLayerAndTextStyle(string layerName, string textStyleName)
		{
			this.layerName = layerName;
			this.textStyleName = textStyleName;
			SetLayerAndTextStyle();
		}
		public void SetLayerAndTextStyle()
		{
			SetLayer();
			SetTextStyle();
		}
		public void SetLayer(string layerName)
		{
			this.layerName = layerName;
			SetLayer();
		}
		public void SetLayer()
		{
			// An existing layer gives its id. Otherwise the layer is created with LayerColor, and
			// if creation yields a null or invalid id the style falls back to layer "0" and its
			// default id.
			if (lastLayerId == ObjectId.Null || lastLayerName != layerName)
			{
				AcLayer layer = new AcLayer(LayerName);
				if (layer.has())
				{
					LayerId = layer.getObjectId();
				}
				else
				{
					layer.Color = LayerColor;
					LayerId = layer.create();
					if (LayerId.IsNull || ((LayerId.IsValid == false)))
					{
						// Because LayerName becomes "0", lastLayerName records "0". A later call
						// with the same failing name therefore differs from the cache and tries to
						// create the layer again.
						LayerName = "0";
						LayerId = AcLayers.defaultLayerId();
					}
				}
				lastLayerName = layerName;
				lastLayerId = LayerId;
			}
		}

		public void SetTextStyle(string textStyleName)
		{
			this.textStyleName = textStyleName;
			SetTextStyle();
		}

		private void SetTextStyle()
		{
			// The suffixes are appended to the stored name itself. When the name is still the one
			// stored by the previous call, the base name of that call is restored first, so the
			// suffixes are not added twice. The overloads set the base name before each call.
			if (lastBaseTextStyleName != null && textStyleName == lastTextStyleName)
			{
				textStyleName = lastBaseTextStyleName;
			}
			lastBaseTextStyleName = textStyleName;

			// For example, base name "Label" with Bold and Italic becomes "Label_Bold_Italic". On
			// a repeated parameterless call it is first restored to "Label" and so ends up the
			// same again.
			if (Bold)
			{
				textStyleName += "_Bold";
			}

			if (Italic)
			{
				textStyleName += "_Italic";
			}

			// Lookup or creation only happens when the suffixed name differs from the one resolved
			// last time.
			if (lastTextStyleName != textStyleName)
			{
				ObjectId textStyleObjectId = ObjectId.Null;
				AcTextStyle style = null;

				style = new AcTextStyle(textStyleName, Bold, Italic);

				if (style.has() == false)
				{
					style.SetFont(FontName, Bold, Italic);

					textStyleObjectId = style.create();
					// When creating the style yields no id, the stored name falls back to
					// "Standard" carrying the same suffixes.
					if (textStyleObjectId == ObjectId.Null)
					{
						textStyleName = "Standard";

						if (Bold)
							textStyleName += "_Bold";
						if (Italic)
							textStyleName += "_Italic";

						if (style.has())
						{
							textStyleObjectId = style.getObjectId();
						}
						else
						{
							style.SetFont(FontName, Bold, Italic);
							textStyleObjectId = style.create();
						}
					}
				}
				else
				{
					textStyleObjectId = style.getObjectId();
				}

				// An invalid id leaves textStyleId at its previous value, yet lastTextStyleName
				// still records the new name, so the same name is not tried again until it
				// changes.
				if (textStyleObjectId.IsValid == true)
				{
					textStyleId = textStyleObjectId;
				}
				lastTextStyleName = textStyleName;
				lastTextStyleId = textStyleId;
			}
		}
		/// <summary>
		/// This selects how SetHeight reads its font height.
		/// </summary>
		public enum ISizeContextType
		{
			MappingUnits,
			DeviceUnits
		}

		/// <summary>
		/// In MappingUnits the height ignores the scale: 8 gives 8 / 1000 * 0.75 = 0.006. In
		/// DeviceUnits the height grows with the scale: 10 at 1000 gives 10 * 1000 / 1428 ≈ 7.0.
		/// Either way iscale keeps the scale truncated to an int.
		/// </summary>
		public void SetHeight(double FONTHEIGHT, ISizeContextType sizeContext, double mapViewScale)
		{
			iscale = (int)mapViewScale;//1000,500,250,200,500,100,...

			switch (sizeContext)
			{
				case ISizeContextType.MappingUnits:
					
					double osm_mu_factor = 0.75;
					//Wert in Mappingunits
					TextHeight = (FONTHEIGHT / ((double)1000)) * osm_mu_factor;
					break;
				case ISizeContextType.DeviceUnits:
					// Wert im Druck
					TextHeight = (FONTHEIGHT * mapViewScale) / 1428.0;
					break;
			}
		}


		/// <summary>
		/// A null or empty string keeps the current Color, and the same string as last time skips
		/// the conversion; otherwise Color and both caches are updated together.
		/// </summary>
		public void SetColor(string TEXTCOLOR)
		{
			if (lastTextColor != TEXTCOLOR && !string.IsNullOrEmpty(TEXTCOLOR))
			{
				Color = Ac.convertColor(TEXTCOLOR);
				lastColor = Color;
				lastTextColor = TEXTCOLOR;
			}
		}

		/// <summary>
		/// Only the three line flags are cleared; their colour indices stay as they are.
		/// </summary>
		public void SetDefaultLineValues()
		{
			Underline = false;
			Midline = false;
			Overline = false;
		}

		/// <summary>
		/// The name is matched case-insensitively, so "bottomleft" yields BottomLeft; a string that
		/// is no member name yields MiddleCenter.
		/// </summary>
		public static AttachmentPoint MapAttachmentPoint(string sAttachmentPoint)
		{
			AttachmentPoint ap = AttachmentPoint.MiddleCenter;

			try
			{
				ap = (AttachmentPoint)Enum.Parse(typeof(AttachmentPoint), sAttachmentPoint, true);
			}
			catch (ArgumentException)
			{
				string.Format("The constant {0} is not defined by the enum AttachmentPoint", sAttachmentPoint.ToString());
				ap = AttachmentPoint.MiddleCenter;
			}

			return ap;

		}

		/// <summary>
		/// The vertical word comes first and the horizontal word is appended, e.g. ("Left",
		/// "Baseline") gives "BottomLeft" and so BottomLeft. The horizontal string is used
		/// verbatim, so a value that does not complete a member name falls back to MiddleCenter.
		/// </summary>
		public static AttachmentPoint MapAttachmentPoint(string mdfHAlignmentString, string mdfVAlignmentString)
		{
			AttachmentPoint ap = AttachmentPoint.MiddleCenter;

			StringBuilder sb = new StringBuilder();

			//As of the AutoCad release 2008 there is no attachment point "BaseAuto" as in ArcGis
			//availablie, we have to cope with the existing attachment points. According to this
			//the vertival alignment "Halfline" is mapped to "Middle" , "Baseline" is mapped to "Bottom"
			//and "Capline" is mapped to "Top"
			if (string.IsNullOrEmpty(mdfVAlignmentString))
				sb.Append(DmMapConstants.MapVAlignmentMiddle);
			else if (mdfVAlignmentString.Equals("Halfline"))
				sb.Append("Middle");
			else if (mdfVAlignmentString.Equals("Baseline"))
				sb.Append("Bottom");
			else if (mdfVAlignmentString.Equals("Bottom"))
				sb.Append("Bottom");
			else if (mdfVAlignmentString.Equals("Capline"))
				sb.Append("Top");
			else if (mdfVAlignmentString.Equals("Top"))
				sb.Append("Top");
			else
				sb.Append(DmMapConstants.MapVAlignmentMiddle);

			// An empty horizontal alignment is replaced by the configured centre constant.
			if (string.IsNullOrEmpty(mdfHAlignmentString))
				sb.Append(DmMapConstants.MapHAlignmentCenter);
			else
				sb.Append(mdfHAlignmentString);

			try
			{
				ap = (AttachmentPoint)Enum.Parse(typeof(AttachmentPoint), sb.ToString(), true);
			}
			catch (ArgumentException)
			{
				string.Format("The constant {0} is not defined by the enum AttachmentPoint", sb.ToString());
				ap = AttachmentPoint.MiddleCenter;
			}

			return ap;

		}

		/// <summary>
		/// Both strings must be non-empty, otherwise AttachmentPoint stays unchanged. A pair equal
		/// to the cached pair is not mapped again.
		/// </summary>
		public void SetStyleAlignment(String mdfHAlignmentString, String mdfVAlignmentString)
		{
			if (string.IsNullOrEmpty(mdfHAlignmentString) || string.IsNullOrEmpty(mdfVAlignmentString))
				return;

			if ((mdfHAlignmentString != lastHAlignmentString) ||
				(mdfVAlignmentString != lastVAlignmentString))
			{

				AttachmentPoint = MapAttachmentPoint(mdfHAlignmentString, mdfVAlignmentString);

				lastHAlignmentString = mdfHAlignmentString;
				lastVAlignmentString = mdfVAlignmentString;
			}
		}
		/// <summary>
		/// The MText is created from this style and appended first; a null result returns without
		/// adding anything. Decorations follow only when at least one of the line, frame or
		/// circumscribed flags is set.
		/// </summary>
		public void DrawLabel(string contents, Point3d location, double angle, Transaction tr)
		{
			try
			{
				AcMText acMText = new AcMText(location, angle, contents, this);

				MText mtext = acMText.Create();
				if (mtext == null)
					return;

				AcEntityUtil.AppendToDatabase(mtext, tr);

				if (this.Underline || this.Midline || this.Overline ||
					this.FrameLineColorUsed || this.CircumscribedCircleUsed ||
					this.CircumscribedEllipseUsed)
				{

					//Muss man wohl als 4er Array bekommen
					Point3dCollection boundingPoints = mtext.GetBoundingPoints();
					// The decorations need exactly four bounding points; any other count returns
					// with only the text appended.
					if (boundingPoints.Count != 4)
						return;

					double bgScaleFactor = AcMText.BackgroundScaleFactor;

					// etwas anders als von esri so für 1000 generiert, scheints in ACAD aber zu passen
					double elevSpanFactor = 10.0;
					// Listed scales map directly to a factor. For example, at scale 1000 and
					// TextHeight 2 the spacing below becomes 2 * BackgroundScaleFactor / 5 = 0.4 *
					// BackgroundScaleFactor.
					switch (iscale)
					{
						case 1000:
							elevSpanFactor = 5.0;
							break;
						case 500:
							elevSpanFactor = 10.0;
							break;
						case 250:
							elevSpanFactor = 20.0;
							break;
						case 2000:
							elevSpanFactor = 2.5;
							break;
						default:
							// Unlisted scales fall into bands: below 250 gives 20, 250 to 499
							// gives 10, 500 to 999 gives 5, 1001 to 1999 gives 2.5, and above 2000
							// keeps the initial 10.
							if (iscale < 250)
								elevSpanFactor = 20.0;
							else if (iscale < 500)
								elevSpanFactor = 10.0;
							else if (iscale < 1000)
								elevSpanFactor = 5.0;
							else if (iscale < 2000)
								elevSpanFactor = 2.5;
							break;
					}


					// This spacing is the offset used for the under- and overline, the frame and
					// the circumscribed shapes, and one third of it is the under- and overline
					// width.
					double esri_elev_span = this.TextHeight * bgScaleFactor / elevSpanFactor;

					//Midline
					if (Midline)
					{
						Point3dCollection p3dColMLVertices = AcMath.GetMidlineFromBoundary(boundingPoints);
						AcPolyline acPolyline = new AcPolyline();
						acPolyline.setLayerId(LayerId);
						acPolyline.setColorIndex(MidLineColorIndex);
						// The midline width depends only on the text height, e.g. 0.1 for height
						// 1, regardless of the scale.
						acPolyline.setConstantWidth(TextHeight / 10.0);
						acPolyline.setPoints3d(p3dColMLVertices);
						Autodesk.AutoCAD.DatabaseServices.Polyline polyLine = acPolyline.Create();
						if (polyLine != null)
						{
							AcEntityUtil.AppendToDatabase(polyLine, tr);
						}
					}

					//Underline
					if (Underline)
					{
						Point3dCollection p3dColULVertices = AcMath.GetUnderlineFromBoundary(boundingPoints, esri_elev_span);
						AcPolyline acPolyline = new AcPolyline();
						acPolyline.setLayerId(LayerId);

						// The underline follows the label colour whenever its own index is left at
						// 256.
						if (this.UnderLineColorIndex != 256)
						{
							acPolyline.setColorIndex(UnderLineColorIndex);
						}
						else
						{
							acPolyline.setColor(Color);
						}

						acPolyline.setConstantWidth(esri_elev_span / 3.0);
						acPolyline.setPoints3d(p3dColULVertices);
						Autodesk.AutoCAD.DatabaseServices.Polyline polyLine = acPolyline.Create();
						if (polyLine != null)
						{
							AcEntityUtil.AppendToDatabase(polyLine, tr);
						}
					}

					//Overline
					if (Overline)
					{
						Point3dCollection p3dColOLVertices = AcMath.GetOverlineFromBoundary(boundingPoints, esri_elev_span);
						AcPolyline acPolyline = new AcPolyline();
						acPolyline.setLayerId(LayerId);
						acPolyline.setColorIndex(OverLineColorIndex);
						acPolyline.setConstantWidth(esri_elev_span / 3.0);
						acPolyline.setPoints3d(p3dColOLVertices);
						Autodesk.AutoCAD.DatabaseServices.Polyline polyLine = acPolyline.Create();
						if (polyLine != null)
						{
							AcEntityUtil.AppendToDatabase(polyLine, tr);
						}
					}

					//Framelines around the Label
					if (FrameLineColorUsed)
					{
						// The frame is a closed polyline offset from the text boundary by the
						// spacing and drawn in FrameLineColor with no width set.
						Point3dCollection p3dColLVertices = AcMath.GetOffsetlineFromBoundary(boundingPoints, esri_elev_span);
						AcPolyline acPolyline = new AcPolyline();
						acPolyline.setLayerId(LayerId);
						acPolyline.setColor(FrameLineColor);
						acPolyline.setPoints3d(p3dColLVertices);
						acPolyline.setClosed(true);
						Autodesk.AutoCAD.DatabaseServices.Polyline polyLine = acPolyline.Create();
						if (polyLine != null)
						{
							AcEntityUtil.AppendToDatabase(polyLine, tr);
						}
					}

					//Circumscribed Circle around the Label
					//Circumscribed Ellipse around the Label
					if (CircumscribedCircleUsed || CircumscribedEllipseUsed)
					{
						// Both radii are filled through the ref parameters of the call that
						// returns the centre; the circle uses the first radius.
						double circumscribedCircleRadius = 0.0;
						double circumscribedEllipseRadiusY = 0.0;
						Point3d circumscribedCircleCenter =
							AcMath.GetMidPointFromBoundary(ref circumscribedCircleRadius, ref circumscribedEllipseRadiusY, boundingPoints, esri_elev_span);

						//Circumscribed Circle around the Label
						if (CircumscribedCircleUsed)
						{
							Circle circumscribedCircle = new Circle();
							circumscribedCircle.Center = circumscribedCircleCenter;
							circumscribedCircle.Radius = circumscribedCircleRadius;

							circumscribedCircle.LayerId = LayerId;
							circumscribedCircle.Color = CircumscribedColor;
							AcEntityUtil.AppendToDatabase(circumscribedCircle, tr);
						}

						//Circumscribed Ellipse around the Label
						if (CircumscribedEllipseUsed)
						{
							Vector3d normal = Vector3d.ZAxis;
							Vector3d rotationalDirectionVector;
							// The ellipse's major axis follows the label angle in radians, with
							// length circumscribedCircleRadius; angle 0 takes the X axis directly.
							if (angle == 0.0)
							{
								rotationalDirectionVector = Vector3d.XAxis;
							}
							else
							{
								rotationalDirectionVector = new Vector3d(Math.Cos(angle), Math.Sin(angle), 0.0);
							}

							rotationalDirectionVector = rotationalDirectionVector * circumscribedCircleRadius;

							// The ratio is minor over major radius, e.g. 1 / 4 = 0.25. If either
							// radius is zero the ratio stays 1.
							double radiusRatio = 1.0;
							if (circumscribedEllipseRadiusY != 0 && circumscribedCircleRadius != 0)
								radiusRatio = circumscribedEllipseRadiusY / circumscribedCircleRadius;
							double startAngle = 0.0;
							double endAngle = Math.PI * 2.0;

							Ellipse circumscribedEllipse = new Ellipse(circumscribedCircleCenter,
													normal, rotationalDirectionVector, radiusRatio, startAngle, endAngle);

							circumscribedEllipse.LayerId = LayerId;
							circumscribedEllipse.Color = CircumscribedColor;

							AcEntityUtil.AppendToDatabase(circumscribedEllipse, tr);

						}
					}
				}
			}
			catch (Autodesk.AutoCAD.Runtime.Exception ex)
			{
				// AutoCAD runtime exceptions are caught before the general handler so the message
				// can show the ErrorStatus. Neither handler rethrows, so callers see no failure,
				// and entities appended before the error remain in the transaction.
				string s = string.Format("Method failed:{0} \r\nErrorStatus: {1} \r\n{2}", MethodInfo.GetCurrentMethod().ToString(), ex.Message, ex.StackTrace);
				Ac.Editor().WriteMessage(s);
			}
			catch (Exception ex)
			{
				string s = string.Format("Method failed:{0} \r\n{1} \r\n{2}", MethodInfo.GetCurrentMethod().ToString(), ex.Message, ex.StackTrace);
				Ac.Editor().WriteMessage(s);
			}

		}


		/// <summary>
		/// Because the inner overload swallows its own exceptions, Commit runs even after a failed
		/// draw and keeps whatever was already appended. Abort is reached only for exceptions
		/// raised here, such as from Commit, and Dispose runs in every case.
		/// </summary>
		public void DrawLabel(string contents, Point3d location, double angle)
		{
			Transaction tr = Ac.TM().StartTransaction();
			try
			{
				DrawLabel(contents, location, angle, tr);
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
