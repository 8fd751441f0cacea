/*
 * Resolves linetype ObjectIds for the export, caching them by name in the inherited
 * availableStyles dictionary. A lookup goes to the cache first, then to the active drawing's
 * linetype table, and then to the template DWG at templateFilePath. Any name that cannot be
 * resolved gets the "NORLAVANStandardLine" entry, which CreateDefault creates. The import clones
 * the matching linetype record from a side database into the current drawing and reads its new id
 * back by name through Get.
 */
using Autodesk.AutoCAD.DatabaseServices;
using BELDERIX.AC.API.AcUtils;
using BELDERIX.AC.API.Styles;
using BELDERIX.API.Core.Logging;
using BELDERIX.IM.DWG.Export.PlugIn.Properties;

namespace BELDERIX.IM.DWG.Export.PlugIn.StyleController
{
    /// <summary>
    /// Unlike the block controller, this class applies no checks on the record before cloning it.
    /// </summary>
    public class LineStyleController : BaseStyleController, IStyleImportController
    {
        public LineStyleController(ILogger logger)
            : base(logger)
        { }

        /// <summary>
        /// Must run before GetOrImport, because every fallback path reads the "NORLAVANStandardLine"
        /// entry added here.
        /// </summary>
        public bool CreateDefault()
        {
            // A Null result leaves isReadyForImport false and adds no entry to the dictionary.
            var dummyLineId = AcLineStyle.CreateDummyLineStyle();
            if (dummyLineId == ObjectId.Null)
            {
                logger.WriteError(Resources.LineStyleControllerCouldNotCreateDummy);
                isReadyForImport = false;
                return false;
            }
            availableStyles.Add("NORLAVANStandardLine", dummyLineId);
            return true;
        }

        public ObjectId GetOrImport(string lineStyleName)
        {
            if (!isReadyForImport)
            {
                // When not ready, the fallback entry is returned directly and no drawing access
                // happens.
                return availableStyles["NORLAVANStandardLine"];
            }

            //check dictionary
            if (availableStyles.ContainsKey(lineStyleName))
            {
                return availableStyles[lineStyleName];
            }

            //check if line style already exists in CAD
            if (CheckAndAddToDictionary(lineStyleName))
            {
                // The linetype was found in the active drawing and has just been cached.
                return availableStyles[lineStyleName];
            }

            //import new style
            if (ImportLineStyleFromDrawing(lineStyleName))
            {
                return availableStyles[lineStyleName];
            }

            // Example: a name missing from both the drawing and the template. The import logs
            // CouldNotFindStyle and returns false, and the standard line's id comes back here.
            return availableStyles["NORLAVANStandardLine"];
        }

        private bool ImportLineStyleFromDrawing(string lineStyleName)
        {
            Database templateDB = null;
            // The lock covers the write into the active drawing's linetype table, and the finally
            // block releases it on every exit.
            Autodesk.AutoCAD.ApplicationServices.DocumentLock templateDbLock = AcHelper.Doc().LockDocument();
            try
            {
                // The template is read into a separate database that has no document. It is opened
                // for shared read and disposed in the finally block.
                templateDB = new Database(false, true);
                templateDB.ReadDwgFile(templateFilePath, FileOpenMode.OpenForReadAndAllShare, true, string.Empty);

                var sourceStyles = new ObjectIdCollection();
                using (var trans = templateDB.TransactionManager.StartTransaction())
                {
                    var lineStyleTemplateTable = trans.GetObject(templateDB.LinetypeTableId, OpenMode.ForRead, false) as LinetypeTable;

                    //Check
                    if (!lineStyleTemplateTable.Has(lineStyleName))
                    {
                        logger.WriteError(string.Format(Resources.LineStyleControllerCouldNotFindStyle, lineStyleName, templateFilePath));
                        // Returning from inside the using block still disposes the transaction and
                        // then runs the finally block.
                        return false;
                    }

                    // Every record is opened so its name can be compared. Each record is disposed
                    // right after the check, whether or not it matched.
                    foreach (ObjectId lineStyleID in lineStyleTemplateTable)
                    {
                        LinetypeTableRecord blockTableRec = (LinetypeTableRecord)trans.GetObject(lineStyleID, OpenMode.ForRead, false);
                        if (blockTableRec.Name == lineStyleName)
                        {
                            sourceStyles.Add(lineStyleID);
                        }
                        blockTableRec.Dispose();
                    }

                    IdMapping mapping = new IdMapping();
                    // The clone target is the current drawing's linetype table. If a linetype with
                    // the same name already exists there, Ignore keeps it.
                    templateDB.WblockCloneObjects(sourceStyles, AcHelper.Database.LinetypeTableId, mapping, DuplicateRecordCloning.Ignore, false);

                    //Update dictionary
                    var objId = Get(lineStyleName);
                    // Get returns ObjectId.Null if the name cannot be found after cloning, and
                    // that value is what gets cached.
                    availableStyles.Add(lineStyleName, objId);
                    return true;
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions are logged and echoed to the command line, and the method returns
                // false, so the caller uses the standard line.
                logger.WriteError(string.Format(Resources.LineStyleControllerUnknownError, lineStyleName, ex.Message));
                AcHelper.ErrorToCmdLine(ex);
            }
            finally
            {
                templateDB?.Dispose();
                templateDbLock.Dispose();
            }
            return false;
        }

        public bool Has(string name)
        {
            AcLineStyle line = new AcLineStyle(name);
            return line.Has();
        }

        public ObjectId Get(string name)
        {
            ObjectId id = ObjectId.Null;
            var trans = AcHelper.TM().StartTransaction();
            try
            {
                // The table is opened for read only. The transaction is never committed and is
                // disposed in the finally block.
                LinetypeTable lineStyleTable = (LinetypeTable)AcHelper.TM().GetObject(AcHelper.DB().LinetypeTableId, OpenMode.ForRead);
                if (lineStyleTable.Has(name))
                {
                    //search in user styles
                    SymbolTableEnumerator enumerator = lineStyleTable.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        ObjectId objId = enumerator.Current;
                        SymbolTableRecord tableRecord = (SymbolTableRecord)trans.GetObject(objId, OpenMode.ForRead);
                        // The comparison uses ordinal equality, so a name that differs only in
                        // case is not matched.
                        if (name == tableRecord.Name)
                        {
                            id = objId;
                            break;
                        }
                    }
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                logger.WriteError(string.Format(Resources.LineStyleControllerErrorReadingStyle, name, ex.Message));
                AcHelper.ErrorToCmdLine(ex);
            }
            finally
            {
                trans.Dispose();
            }
            return id;
        }

        private bool CheckAndAddToDictionary(string lineStyleName)
        {
            AcLineStyle cadLine = new AcLineStyle(lineStyleName);
            if (cadLine.Has())
            {
                // Add would throw on a key that already exists, so the entry is added only once.
                // The method returns true in either case.
                if (!availableStyles.ContainsKey(lineStyleName))
                {
                    availableStyles.Add(lineStyleName, cadLine.GetObjectId());
                }
                return true;
            }
            return false;
        }
    }
}
