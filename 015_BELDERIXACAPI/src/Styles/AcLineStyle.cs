/*
 * Wraps a named linetype in the active drawing's linetype table. A caller builds the definition in
 * memory (name and dash lengths), then Create writes it as a new LinetypeTableRecord, while Has
 * and the two GetObjectId overloads look it up by name. Each method starts its own transaction
 * through AcHelper and disposes it before returning, so no transaction outlives a call; only
 * Create locks the document and commits. AutoCAD runtime exceptions are caught and written as
 * messages rather than rethrown, so callers see failure as false, ObjectId.Null or a non-OK
 * ErrorStatus. CreateDummyLineStyle combines lookup and creation to get or create a fixed default
 * linetype.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

using BELDERIX.AC.API.AcUtils;

namespace BELDERIX.AC.API.Styles
{
    public class AcLineStyle
    {
        public const string DUMMYLINESTYLENAME = "NORLAVANStandardLine";

        /// <summary>
        /// Maps dash index to dash length; Create copies every entry into the new record with
        /// SetDashLengthAt, in dictionary enumeration order.
        /// </summary>
        private Dictionary<int, double> indexedDashLength;

        /// <summary>
        /// Setters are private, so outside this class only the constructor name and SetDashLengthAt
        /// shape the definition; PatternLength and AsciiDescription stay at their defaults unless
        /// set inside the class.
        /// </summary>
        public string Name { get; private set; }
        public string AsciiDescription { get; private set; }
        public double PatternLength { get; private set; }
        public int NumDashes { get; private set; }

        /// <summary>
        /// AcLineStyle constructs a Line Style
        /// </summary>
        /// <param name="styleName">the new Style name</param>
        public AcLineStyle(string styleName)
        {
            Name = styleName;
            AsciiDescription = string.Empty;
            PatternLength = 0.0;
            NumDashes = 0;
            indexedDashLength = new Dictionary<int, double>();
        }

        /// <summary>
        /// Each call counts one dash, so after three calls NumDashes is 3; repeating an index makes
        /// Dictionary.Add throw ArgumentException, which this method does not catch.
        /// </summary>
        public void SetDashLengthAt(int index, double length)
        {
            NumDashes++;
            indexedDashLength.Add(index, length);
        }

        /// <summary>
        /// Has(), if the Line style has the Name''
        /// </summary>
        /// <returns></returns>
        public bool Has()
        {
            bool isCreated = false;

            Transaction tr = AcHelper.TM().StartTransaction();
            try
            {
                //Check the linetype table for the current linetype name
                LinetypeTable lineTypeTable = (LinetypeTable)AcHelper.TM().GetObject(
                                             AcHelper.DB().LinetypeTableId, OpenMode.ForRead);

                isCreated = lineTypeTable.Has(Name);
                // The lookup only reads, so the transaction is aborted rather than committed.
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
            // The document is locked because Create writes to the database; the lock is released
            // after the transaction in the finally block.
            DocumentLock docLock = AcHelper.Doc().LockDocument();

            try
            {
                //Check the linetype table for the current linetype name
                LinetypeTable lineTypeTable = (LinetypeTable)AcHelper.TM().GetObject(
                                             AcHelper.DB().LinetypeTableId, OpenMode.ForRead);

                // If the name already exists nothing is written and the method returns
                // ObjectId.Null, not the existing id; use GetObjectId to fetch that.
                if (!lineTypeTable.Has(Name))
                {
                    //If not, create database resident instance (LinetypeTableRecord)
                    //for this linetype
                    LinetypeTableRecord newTableRecord = new LinetypeTableRecord();
                    newTableRecord.Name = Name;
                    newTableRecord.AsciiDescription = AsciiDescription;
                    newTableRecord.Comments = AsciiDescription;
                    newTableRecord.PatternLength = PatternLength;
                    newTableRecord.NumDashes = NumDashes;
                    //Add elements to the LinetypeTableRecord
                    foreach (KeyValuePair<int, double> kvp in indexedDashLength)
                    {
                        newTableRecord.SetDashLengthAt(kvp.Key, kvp.Value);
                    }
                    // The table was opened ForRead for the Has check and must be upgraded to write
                    // before Add can insert the record.
                    lineTypeTable.UpgradeOpen();
                    // Add LinetypeTableRecord to database
                    id = (((SymbolTable)lineTypeTable)).Add(newTableRecord);
                    if (id.IsValid) 
                    {
                        // Registering the new record with the transaction and then committing
                        // makes it persist; if the id is not valid, Commit is skipped and
                        // disposing the transaction aborts the change.
                        tr.AddNewlyCreatedDBObject(newTableRecord, true);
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
            finally
            {
                tr.Dispose();
                docLock.Dispose();
            }

            return id;
        }

        /// <summary>
        /// GetObjectId(), sets the ObjectId of the new Line style
        /// </summary>
        /// <param name="lineStyleId"></param>
        public ErrorStatus GetObjectId(ref ObjectId lineStyleId)
        {
            // Stays DuplicateKey when the name passes Has but no enumerated record's name equals
            // Name under the case-sensitive == comparison, or when an exception is caught.
            ErrorStatus retApiCode = ErrorStatus.DuplicateKey;

            lineStyleId = ObjectId.Null;

            Transaction tr = AcHelper.TM().StartTransaction();

            try
            {
                //Check the linetype table for the current linetype name
                LinetypeTable lineTypeTable = (LinetypeTable)AcHelper.TM().GetObject(
                                             AcHelper.DB().LinetypeTableId, OpenMode.ForRead);

                // The early return still runs the finally block, so the transaction is disposed.
                if (!lineTypeTable.Has(Name))
                    return ErrorStatus.InvalidInput;

                // Cycle through the linetype table to
                // find the line style by name.
                SymbolTableEnumerator lineTypeEnumerator = lineTypeTable.GetEnumerator();
                // Walks every record until an exact name match; the ref overload and this overload
                // differ only in reporting the outcome as an ErrorStatus or as a bare ObjectId.
                while (lineTypeEnumerator.MoveNext())
                {
                    ObjectId lineTypeId = lineTypeEnumerator.Current;
                    LinetypeTableRecord ltr = (LinetypeTableRecord)tr.GetObject(lineTypeId,OpenMode.ForRead);
                    if (Name == ltr.Name)
                    {
                        retApiCode = ErrorStatus.OK;
                        lineStyleId = lineTypeId;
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
        /// GetObjectId(), sets the ObjectId of the new Line style
        /// </summary>
        /// <returns>ObjectId  of Line Style with Name</returns>
        public ObjectId GetObjectId()
        {
            ObjectId lineTypeId = ObjectId.Null;

            Transaction tr = AcHelper.TM().StartTransaction();

            try
            {
                //Check the linetype table for the current linetype name
                LinetypeTable lineTypeTable = (LinetypeTable)AcHelper.TM().GetObject(
                                             AcHelper.DB().LinetypeTableId, OpenMode.ForRead);

                if (!lineTypeTable.Has(Name))
                    return lineTypeId;

                // Cycle through the linetype table to
                // find the line style by name.
                SymbolTableEnumerator lineTypeEnumerator = lineTypeTable.GetEnumerator();
                while (lineTypeEnumerator.MoveNext())
                {
                    ObjectId id = lineTypeEnumerator.Current;
                    LinetypeTableRecord ltr = (LinetypeTableRecord)tr.GetObject(id, OpenMode.ForRead);
                    if (Name == ltr.Name)
                    {
                        lineTypeId = id;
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

            return lineTypeId;
        }


        /// <summary>
        /// Returns the existing id if the default linetype is present, otherwise creates it with no
        /// dashes and zero pattern length, which describes a continuous line.
        /// </summary>
        public static ObjectId CreateDummyLineStyle()
        {
            AcLineStyle gbLineStyle = new AcLineStyle(DUMMYLINESTYLENAME);
            if (gbLineStyle.Has())
                return gbLineStyle.GetObjectId();

            gbLineStyle.Name = DUMMYLINESTYLENAME;
            gbLineStyle.AsciiDescription = "NORLAVAN SolidLine DEFAULT _____________";
            gbLineStyle.PatternLength = 0.0;
            gbLineStyle.NumDashes = 0;
            return gbLineStyle.Create();
        }
    }
}
