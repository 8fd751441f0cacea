using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using BELDERIX.AC.API.AcUtils;
using BELDERIX.AC.API.Entities;
using BELDERIX.AC.API.Styles;
using System.Reflection;

namespace BELDERIX.AC.API.Entities
{

    /// <summary>
    /// AcMText class which represents a representation of a text. Text can contain AutoCAD specific formatting characters. 
    /// </summary>
    public class AcMText : AcEntity, IEntity
    {
        private Point3d location;
        private double rotation;
        private string contents;
        /// <summary>
        /// The default constructor sets a fresh LabelStyle; the other constructor stores the
        /// caller's instance as given, so later changes to it affect Create.
        /// </summary>
        private Styles.LabelStyle style;

        /// <summary>
        /// Defaul AcMText
        /// </summary>
        /// <returns>AcMText</returns>
        public AcMText()
        {
            location = Point3d.Origin;
            contents = "";
            // Rotation goes straight to MText.Rotation, which takes radians.
            rotation = 0;
            style = new LabelStyle();
        }

        /// <summary>
        /// AcMText with parameters for location, contens, rotation and other characteristics
        /// </summary>
        /// <param name="location">Insertion point of the text</param>
        /// <param name="rotation">Rotation angle in degrees</param>
        /// <param name="contents">Displayed text</param>
        /// <param name="style">Text characteristics</param>
        /// <returns>AcMText</returns>
        public AcMText(
            Point3d location,
            double rotation,
            string contents,
            Styles.LabelStyle style)
        {
            this.location = location;
            this.rotation = rotation;
            this.contents = contents;
            this.style = style;
        }

        /// <summary>
        /// Create an MText object
        /// </summary>
        /// <returns>Autodesk.AutoCAD.DatabaseServices.MText</returns>
        public MText Create()
        {
            MText acMText = null;
            try
            {
                // A null contents throws NullReferenceException, which the System.Exception
                // handler below catches and turns into a null result.
                if (contents.Length == 0) return acMText; //there is no reason to create an empty text entity and there are problems viewing an empty entity through autoCAD properties view
                if (style.TextHeight <= 0) return acMText; //there is no reason to create an invisible text entity

                acMText = new MText();
                //set default values defined in AcEntity
                SetDefaults(acMText);
                //and set specific Layer 
                if (style.LayerId.IsValid)
                {
                    acMText.LayerId = style.LayerId;
                }

                //set specific TextStyle
                if (style.TextStyleId.IsValid)
                {
                    acMText.TextStyleId = style.TextStyleId;
                }

                acMText.Location = location;
                acMText.Contents = contents;
                acMText.Attachment = style.AttachmentPoint;
                acMText.TextHeight = style.TextHeight;
                acMText.Rotation = rotation;
                acMText.Color = style.Color;

                if (style.FrameFillColorUsed)
                {
                    acMText.BackgroundFillColor = style.FrameFillColor;
                    // UseBackgroundColor false makes the explicit FrameFillColor apply instead of
                    // the drawing background colour.
                    acMText.UseBackgroundColor = false;
                    acMText.BackgroundFill = true;
                    // The scale factor sets the fill margin around the text as a multiple of text
                    // height, e.g. 1.5 leaves a border half a text height wide.
                    acMText.BackgroundScaleFactor = style.BackgroundScaleFactor;
                }
                    return acMText;
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                AcHelper.WriteMessage(
                    string.Format("\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}",
                    MethodBase.GetCurrentMethod().ToString(),
                    ex.Message,
                    ex.StackTrace)
                    );

                return acMText;
            }
            catch (System.Exception ex1)
            {
                string mes = string.Format("Method failed:{0} \r\n{1} \r\n{2}",
                     MethodBase.GetCurrentMethod().ToString(),
                     ex1.Message,
                     ex1.StackTrace);
                AcHelper.Editor().WriteMessage(mes);
                return acMText;
            }
        }

        /// <summary>
        /// Create and then append to the provided transaction
        /// </summary>
        /// <param name="tr">Transaction</param>
        /// <returns>ObjectId of the created and appended MText object</returns>
        public ObjectId CreateAndAppendToDB(Transaction tr)
        {
            ObjectId textId = ObjectId.Null;
            Autodesk.AutoCAD.DatabaseServices.Entity acMText = Create();
            if (acMText != null)
            {
                //append it to the database
                textId = AppendToDatabase(acMText, tr);
            }

            return textId;
        }
    }

}
