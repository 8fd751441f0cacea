/*
 * Gets or creates a multiline style by name in the drawing's multiline style dictionary. Has and
 * GetObjectId read the dictionary in a transaction that is disposed without commit, while Create
 * locks the document, adds a new MlineStyle with two black lines at plus and minus Offset, and
 * commits. AutoCAD runtime exceptions are reported through AcHelper.WriteMessage and turn into
 * false or ObjectId.Null. CreateDummyStyle uses these methods to get or create a fixed default
 * style.
 */
using System;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Runtime;

using BELDERIX.AC.API.AcUtils;

namespace BELDERIX.AC.API.Styles
{
    public class AcMLineStyle
    {
        public const string DUMMYSTYLENAME = "NORLAVANStandardMultiline";
        public string Name { get; private set; }
        public string Description { get; set; } = string.Empty;
        /// <summary>
        /// EndAngle and StartAngle are fractions of pi, not radians: Create multiplies them by
        /// 3.14159, so the default 0.5 gives about 1.5708 radians.
        /// </summary>
        public double EndAngle { get; set; } = 0.5;
        public double StartAngle { get; set; } = 0.5;
        public double Offset { get; set; } = 0.5;

        public AcMLineStyle(string styleName)
        {
            Name = styleName;
        }

        public bool Has()
        {
            try
            {
                using (Transaction tr = AcHelper.TM().StartTransaction())
                {
                    DBDictionary mlStyleDictionary = (DBDictionary)(tr.GetObject(AcHelper.Database.MLStyleDictionaryId, OpenMode.ForRead));

                    if (mlStyleDictionary.Contains(Name))
                        return true;
                }
            }

            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                AcHelper.WriteMessage(string.Format("\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}",
                                   System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                                   ex.Message, ex.StackTrace));
            }

            return false;
        }

        public ObjectId Create()
        {
            ObjectId id = ObjectId.Null;
            try
            {
                using (Transaction tr = AcHelper.TM().StartTransaction())
                using (DocumentLock docLock = AcHelper.Doc().LockDocument())
                {
                    DBDictionary mlStyleDictionary = (DBDictionary)(tr.GetObject(AcHelper.Database.MLStyleDictionaryId, OpenMode.ForRead));

                    // When the name is already present nothing changes and Create returns
                    // ObjectId.Null.
                    if (!mlStyleDictionary.Contains(Name))
                    {
                        mlStyleDictionary.UpgradeOpen();

                        MlineStyle acMlStyle = new MlineStyle();
                        // The style is stored under Name in the dictionary and registered with the
                        // transaction before its properties are set; all of it only persists once
                        // Commit runs.
                        id = mlStyleDictionary.SetAt(Name, acMlStyle);

                        tr.AddNewlyCreatedDBObject(acMlStyle, true);

                        acMlStyle.Name = Name;
                        acMlStyle.Description = Description;
                        acMlStyle.EndAngle = 3.14159 * EndAngle;
                        acMlStyle.StartAngle = 3.14159 * StartAngle;

                        // Both elements use black and the database's current linetype; with the
                        // default Offset of 0.5 they sit at +0.5 and -0.5.
                        Color color = Color.FromRgb(0, 0, 0);
                        double offset = this.Offset;

                        MlineStyleElement styleElement = new MlineStyleElement(offset,
                                                         color, AcHelper.Database.Celtype);

                        acMlStyle.Elements.Add(styleElement, true);

                        styleElement = new MlineStyleElement(offset * -1.0, color,
                                       AcHelper.Database.Celtype);

                        acMlStyle.Elements.Add(styleElement, false);

                        tr.Commit();
                    }
                }
            }

            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                AcHelper.WriteMessage(string.Format("\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}",
                                   System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                                   ex.Message, ex.StackTrace));
            }

            return id;
        }

        /// <summary>
        /// GetObjectId()
        /// </summary>
        /// <returns>ObjectId  of Multi Line Style with Name</returns>
        public ObjectId GetObjectId()
        {

            try
            {
                using (Transaction transaction = AcHelper.TM().StartTransaction())
                {
                    DBDictionary dbDictionary = (DBDictionary)transaction.GetObject(AcHelper.Database.MLStyleDictionaryId, OpenMode.ForRead);

                    if (dbDictionary.Contains(Name))
                    {
                        // GetAt returns the id stored under Name; returning from inside the using
                        // block still disposes the transaction.
                        return dbDictionary.GetAt(Name);
                    }
                }
            }

            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                AcHelper.WriteMessage(string.Format("\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}",
                                   System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                                   ex.Message, ex.StackTrace));
            }

            return ObjectId.Null;
        }

        /// <summary>
        /// Returns the id of the existing default multiline style, or creates it with the default
        /// angles and offset.
        /// </summary>
        public static ObjectId CreateDummyStyle()
        {
            AcMLineStyle gbMLineStyle = new AcMLineStyle(DUMMYSTYLENAME);
            if (gbMLineStyle.Has())
                return gbMLineStyle.GetObjectId();

            gbMLineStyle.Name = DUMMYSTYLENAME;
            gbMLineStyle.Description = "NORLAVAN SolidMultiline DEFAULT _____________";
            return gbMLineStyle.Create();
        }
    }
}
