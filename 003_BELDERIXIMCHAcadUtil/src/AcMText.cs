/*
 * Builds an AutoCAD MText entity from a stored location, rotation, contents and LabelStyle. Create
 * returns null when there is nothing to show, and otherwise copies the style's layer, text style,
 * attachment, height and color onto a new object. It adds a background fill when the style asks
 * for one, with a scale taken from a static factor shared by all instances.
 */
namespace BELDERIX.IM.CH.AcadUtil
{
    using System;
    using System.Reflection;

    using Autodesk.AutoCAD.ApplicationServices;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Geometry;
    using Autodesk.AutoCAD.Runtime;

    public class AcMText
    {
        /// <summary>
        /// Der Faktor fuer den verwendeten Hintergrund.
        /// </summary>
        public static double BackgroundScaleFactor
        {
            get { return m_backgroundScaleFactor; }
            set { m_backgroundScaleFactor = value; }
        }

        /// <summary>
        /// Static, so changing it affects every later Create call on any instance.
        /// </summary>
        private static double m_backgroundScaleFactor = 1.1;


		private Point3d m_location;
		private double m_rotation;
		private string m_contents;
		private LabelStyle m_style;

        /// <summary>
        /// Konstruktor ohne Attribute.
        /// </summary>
		public AcMText()
		{
			m_location = Point3d.Origin;
			m_contents = "";
			m_rotation = 0.0;
			m_style = new LabelStyle();
        }

        /// <summary>
        /// Konstruktor mit allen zugehörigen Attributen.
        /// </summary>
        /// <param name="location">Punkt des Erscheinens.</param>
        /// <param name="rotation">Winkel, in radiant.</param>
        /// <param name="contents">Inhalt.</param>
        /// <param name="style">Style mit allen notwendigen Parametern.</param>
		public AcMText(Point3d location, double rotation, 
            string contents, LabelStyle style)
		{
			m_location = location;
			m_rotation = rotation;
			m_contents = contents;
			m_style = style;
		}

        /// <summary>
        /// Erzeugt die Textgrafik.
        /// </summary>
        /// <returns>Textgrafik vom Typ MText.</returns>
		public MText Create()
		{		
			MText mText = null;
			try
			{
				// Empty contents or a height of zero or less yields null and creates no entity; a
				// null contents string throws and also ends in null.
				if (m_contents.Length == 0)
					return mText;

				if (m_style.TextHeight <= 0.0)
					return mText;

				mText = new MText();

				// Layer and text style are set only for valid ids, so an unset id leaves the
				// MText's own default.
				if (m_style.LayerId.IsValid)
					mText.LayerId = m_style.LayerId;

				if (m_style.TextStyleId.IsValid)
					mText.TextStyleId = m_style.TextStyleId;

				mText.Location = m_location;
				mText.Contents = m_contents;
				mText.Attachment = m_style.AttachmentPoint;
				mText.TextHeight = m_style.TextHeight;
				mText.Rotation = m_rotation;
				mText.Color = m_style.Color;

				if (m_style.FrameFillColorUsed)
				{
					mText.BackgroundFillColor = m_style.FrameFillColor;
					// False makes the fill use FrameFillColor rather than the drawing background
					// color.
					mText.UseBackgroundColor = false;
					mText.BackgroundFill = true;
					mText.BackgroundScaleFactor = BackgroundScaleFactor;
				}

				return mText;
			}
			catch (Autodesk.AutoCAD.Runtime.Exception ex)
			{
                Ac.WriteMessage(
                    String.Format("\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}",
                    MethodBase.GetCurrentMethod().ToString(), ex.Message, ex.StackTrace));
				// If the failure comes after the MText is constructed, the partly configured
				// object is returned rather than null.
				return mText;
			}
			catch (System.Exception ex)
			{
				string msg = String.Format("Method failed:{0} \r\n{1} \r\n{2}",
					MethodBase.GetCurrentMethod().ToString(), ex.Message, ex.StackTrace);
				Ac.Editor().WriteMessage(msg);
				return mText;
			}
		}

	}
}
