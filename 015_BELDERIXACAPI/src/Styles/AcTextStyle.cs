using System;
using System.Reflection;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;

using BELDERIX.AC.API.AcUtils;


namespace BELDERIX.AC.API.Styles
{
    /// <summary>
    /// Describes a text style by name and font and creates, finds or checks it in the drawing's
    /// text style table.
    /// </summary>
    public class AcTextStyle
    {

        public const string DUMMYTEXTSTYLENAME = "NORLAVANStandardText";

        public string Name { get; private set; }
        public string FontName { get; private set; }
        public bool Bold { get; private set; }
        public bool Italic { get; private set; }

        /// <summary>
        /// AcTextStyle constructs a Text Style
        /// </summary>
        /// <param name="styleName">the new Style name</param>
        public AcTextStyle(string styleName)
        {
            Name = styleName;
            FontName = "";
            Bold = false;
            Italic = false;
        }

        /// <summary>
        /// AcTextStyle constructs a Text Style with some font preperties
        /// </summary>
        /// <param name="name">name of the new Style</param>
        /// <param name="bold"> is it bold</param>
        /// <param name="italic">is it italic</param>
        public AcTextStyle(string name, bool bold, bool italic)
        {
            Name = name;
            FontName = string.Empty;
            Bold = bold;
            Italic = italic;
        }

        /// <summary>
        /// SetFont(), Sets the fonts values for the Text Style
        /// </summary>
        /// <param name="fontName">Name of the font, i.e. Arial</param>
        /// <param name="bold">Bold, yes or no</param>
        /// <param name="italic">Italic yes or no</param>
        public void SetFont(string fontName, bool bold, bool italic)
        {
                FontName = fontName;
                Bold = bold;
                // Only stores the values; an existing record in the drawing is not changed.
                Italic = italic;
        }

        /// <summary>
        /// Has(), if the Text style has the Name''
        /// </summary>
        /// <returns></returns>
        public bool Has()
        {
            bool isCreated = false;

            Transaction tr = AcHelper.TM().StartTransaction();
            try
            {
                //Check the text style table for the current style name
                TextStyleTable textStyleTable = (TextStyleTable)AcHelper.TM().GetObject(
                                             AcHelper.DB().TextStyleTableId, OpenMode.ForRead);

                isCreated = textStyleTable.Has(Name);
                // The transaction is read-only, so it is aborted rather than committed.
                tr.Abort();
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                AcHelper.WriteMessage(string.Format("\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}",
                                   System.Reflection.MethodBase.GetCurrentMethod().ToString(), 
                                   ex.Message, ex.StackTrace));
            }
            finally
            {
                tr.Dispose();
            }

            return isCreated;
        }

        /// <summary>
        /// Create() this instance
        /// </summary>
        public ObjectId Create()
        {
            ObjectId id = ObjectId.Null;
            Transaction tr = AcHelper.TM().StartTransaction();
            // The lock is needed because the table may be upgraded to write mode below.
            DocumentLock docLock = AcHelper.Doc().LockDocument();

            try
            {
                //Check the text style table for the current style name
                TextStyleTable textStyleTable = (TextStyleTable)AcHelper.TM().GetObject(
                                             AcHelper.DB().TextStyleTableId, OpenMode.ForRead);

                if (!textStyleTable.Has(Name))
                {
                    //If not, create database resident instance (TextStyleTableRecord)
                    //for this text style
                    TextStyleTableRecord newTableRecord = new TextStyleTableRecord();
                    newTableRecord.Name = Name;


                    //Add elements to the TextStyleTableRecord
                    Autodesk.AutoCAD.GraphicsInterface.FontDescriptor fd = newTableRecord.Font;
                    if (string.IsNullOrEmpty(FontName))
                        FontName = "Arial";

                    // The file name is derived from the font name, so a font whose file is not
                    // <name>.ttf needs the fallback below.
                    newTableRecord.FileName = FontName + ".ttf";

                    try
                    {
                        Autodesk.AutoCAD.GraphicsInterface.FontDescriptor fd2 = new Autodesk.AutoCAD.GraphicsInterface.FontDescriptor(
                                                                                                   FontName, Bold, Italic,
                                                                                                   fd.CharacterSet, fd.PitchAndFamily);

                        newTableRecord.Font = fd2;
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        AcHelper.WriteMessage(string.Format("\r\nErrorStatus: {0}",
                                               ex.Message));
                        // If building the descriptor fails, the style is retried with Arial,
                        // keeping the requested bold and italic flags.
                        AcHelper.WriteMessage(string.Format("\r\nFontdescriptor failed: {0} for Style {1}\r\nArial will be used",
                                               FontName, Name));
                        FontName = "Arial";

                        newTableRecord.FileName = FontName + ".ttf";

                        Autodesk.AutoCAD.GraphicsInterface.FontDescriptor fd2 = new Autodesk.AutoCAD.GraphicsInterface.FontDescriptor(
                                                                                          FontName, Bold, Italic,
                                                                                          fd.CharacterSet, fd.PitchAndFamily);

                        newTableRecord.Font = fd2;
                    }

                    // The table becomes writable only after the record is fully set up.
                    textStyleTable.UpgradeOpen();
                    // Add TextStyleTableRecord to database
                    id = (((SymbolTable)textStyleTable)).Add(newTableRecord);
                    if (id.IsValid)
                    {
                        tr.AddNewlyCreatedDBObject(newTableRecord, true);
                        tr.Commit();
                    }
                    else
                    {
                        // With an invalid id nothing is committed, and Name switches to Standard
                        // so later lookups on this instance find the built-in style.
                        Name = "Standard"; //due to ttf
                    }
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                AcHelper.WriteMessage(string.Format("\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}",
                                   System.Reflection.MethodBase.GetCurrentMethod().ToString(), 
                                   ex.Message, ex.StackTrace));
            }
            finally
            {
                tr.Dispose();
                docLock.Dispose();
            }

            // Returns Null when the style already exists or the add failed.
            return id;
        }

        /// <summary>
        /// GetObjectId(), sets the ObjectId of the new Text style
        /// </summary>
        /// <param name="textStyleId"></param>
        public ErrorStatus GetObjectId(ref ObjectId textStyleId)
        {
            ErrorStatus retApiCode = ErrorStatus.DuplicateKey;

            textStyleId = ObjectId.Null;

            Transaction tr = AcHelper.TM().StartTransaction();

            try
            {
                //Check the text style table for the current style name
                TextStyleTable textStyleTable = (TextStyleTable)AcHelper.TM().GetObject(
                                             AcHelper.DB().TextStyleTableId, OpenMode.ForRead);
                // InvalidInput signals a missing name; DuplicateKey remains only if Has reports
                // the name but no record in the scan matches exactly.
                if (!textStyleTable.Has(Name))
                    return ErrorStatus.InvalidInput;

                // Cycle through the Text Styles table to
                // the Text Style by name - tough job.
                SymbolTableEnumerator tes = textStyleTable.GetEnumerator();
                while (tes.MoveNext())
                {
                    ObjectId id = tes.Current;
                    TextStyleTableRecord ltr = (TextStyleTableRecord)tr.GetObject(id, OpenMode.ForRead);
                    // The match is exact and case-sensitive, unlike the table's Has check.
                    if (Name == ltr.Name)
                    {
                        retApiCode = ErrorStatus.OK;
                        textStyleId = id;
                        break;
                    }
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                AcHelper.WriteMessage(string.Format("\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}",
                                   System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                                   ex.Message, ex.StackTrace));
            }
            finally
            {
                tr.Dispose();
            }

            return retApiCode;
        }

        /// <summary>
        /// GetObjectId(), sets the ObjectId of the new Text style
        /// </summary>
        /// <returns>ObjectId  of Text Style with Name</returns>
        public ObjectId GetObjectId()
        {
            ObjectId textStyleId = ObjectId.Null;

            Transaction tr = AcHelper.TM().StartTransaction();

            try
            {
                //Check the text style table for the current style name
                TextStyleTable textStyleTable = (TextStyleTable)AcHelper.TM().GetObject(
                                             AcHelper.DB().TextStyleTableId, OpenMode.ForRead);

                if (!textStyleTable.Has(Name))
                    return textStyleId;

                // Cycle through the Text Styles table to
                // the Text Style by name - tough job.
                SymbolTableEnumerator tes = textStyleTable.GetEnumerator();
                while (tes.MoveNext())
                {
                    ObjectId id = tes.Current;
                    TextStyleTableRecord ltr = (TextStyleTableRecord)tr.GetObject(id, OpenMode.ForRead);
                    if (Name == ltr.Name)
                    {
                        textStyleId = id;
                        break;
                    }
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                AcHelper.WriteMessage(string.Format("\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}",
                                   System.Reflection.MethodBase.GetCurrentMethod().ToString(),
                                   ex.Message, ex.StackTrace));
            }
            finally
            {
                tr.Dispose();
            }

            return textStyleId;
        }

        /// <summary>
        /// Returns the existing default Arial style if present; otherwise creates it with plain
        /// regular Arial.
        /// </summary>
        public static ObjectId CreateDummyStyle()
        {
            AcTextStyle gbTextStyle = new AcTextStyle(DUMMYTEXTSTYLENAME);
            if (gbTextStyle.Has())
                return gbTextStyle.GetObjectId();

            gbTextStyle.FontName = "Arial";
            gbTextStyle.Italic = false;
            gbTextStyle.Bold = false;
            return gbTextStyle.Create();
        }
    }
}
