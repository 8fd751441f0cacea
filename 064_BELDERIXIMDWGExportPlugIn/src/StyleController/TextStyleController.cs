/*
 * Resolves text style ObjectIds for the export, caching them by name in the inherited
 * availableStyles dictionary. GetOrImport checks the cache, then the active drawing's text style
 * table, and then the template DWG at templateFilePath. When a name is found nowhere, it falls
 * back to the "NORLAVANStandardText" entry. Unlike the block and line controllers, it checks that
 * this entry exists before reading it and returns ObjectId.Null when it is missing. The import
 * clones the matching record from a side database into the current drawing and reads the new id
 * back through Get.
 */
using Autodesk.AutoCAD.DatabaseServices;
using BELDERIX.AC.API.AcUtils;
using BELDERIX.AC.API.Styles;
using BELDERIX.API.Core.Logging;
using BELDERIX.IM.DWG.Export.PlugIn.Properties;

namespace BELDERIX.IM.DWG.Export.PlugIn.StyleController
{
    /// <summary>
    /// Works like the line controller, but for text styles, with "NORLAVANStandardText" as the
    /// fallback key.
    /// </summary>
    public class TextStyleController : BaseStyleController, IStyleImportController
    {
        /// <summary>
        /// Logger and the shared state come from BaseStyleController.
        /// </summary>
        public TextStyleController(ILogger logger)
            : base(logger)
        { }

        public bool CreateDefault()
        {
            // The dummy style is created in the active drawing. ObjectId.Null means it could not
            // be created.
            var textId = AcTextStyle.CreateDummyStyle();
            if (textId == ObjectId.Null)
            {
                logger.WriteError(Resources.TextStyleControllerCouldNotCreateDummy);
                // Clearing the flag makes every later GetOrImport call skip the lookup.
                isReadyForImport = false;
                return false;
            }
            availableStyles.Add("NORLAVANStandardText", textId);
            return true;
        }

        public ObjectId GetOrImport(string textStyleName)
        {
            if (!isReadyForImport)
            {
                // This returns ObjectId.Null if the default style was never added.
                return availableStyles.ContainsKey("NORLAVANStandardText") ? availableStyles["NORLAVANStandardText"] : ObjectId.Null;
            }

            //check dictionary
            if (availableStyles.ContainsKey(textStyleName))
            {
                // A cache hit needs no database access.
                return availableStyles[textStyleName];
            }

            //check if text style already exists in CAD
            if (CheckAndAddToDictionary(textStyleName))
            {
                // The style was already in the drawing and has just been cached.
                return availableStyles[textStyleName];
            }

            //import new style
            if (ImportTextStyleFromDrawing(textStyleName))
            {
                // The import cached the cloned style under this name.
                return availableStyles[textStyleName];
            }

            // Reached when the name is neither cached, in the drawing, nor importable from the
            // template; ObjectId.Null if the default style was never added.
            return availableStyles.ContainsKey("NORLAVANStandardText") ? availableStyles["NORLAVANStandardText"] : ObjectId.Null;
        }

        private bool ImportTextStyleFromDrawing(string textStyleName)
        {
            Database templateDB = null;
            // The lock protects the clone into the active drawing. It is released in the finally
            // block, including after the early return below.
            Autodesk.AutoCAD.ApplicationServices.DocumentLock templateDbLock = AcHelper.Doc().LockDocument();
            try
            {
                // A document-less database is used to read the template for shared read. The
                // finally block disposes it.
                templateDB = new Database(false, true);
                templateDB.ReadDwgFile(templateFilePath, FileOpenMode.OpenForReadAndAllShare, true, string.Empty);

                var sourceStyles = new ObjectIdCollection();
                using (var trans = templateDB.TransactionManager.StartTransaction())
                {
                    var textStyleTemplateTable = trans.GetObject(templateDB.TextStyleTableId, OpenMode.ForRead, false) as TextStyleTable;

                    //Check
                    if (!textStyleTemplateTable.Has(textStyleName))
                    {
                        logger.WriteError(string.Format(Resources.TextStyleControllerStylesNotFound, templateFilePath));
                        return false;
                    }

                    // All records are scanned and each one matching the name is collected. Each
                    // record is disposed after its name check.
                    foreach (ObjectId lineStyleID in textStyleTemplateTable)
                    {
                        TextStyleTableRecord blockTableRec = (TextStyleTableRecord)trans.GetObject(lineStyleID, OpenMode.ForRead, false);
                        if (blockTableRec.Name == textStyleName)
                        {
                            sourceStyles.Add(lineStyleID);
                        }
                        blockTableRec.Dispose();
                    }

                    IdMapping mapping = new IdMapping();
                    // The style is cloned into the current drawing's text style table. Ignore
                    // keeps any existing style that has the same name.
                    templateDB.WblockCloneObjects(sourceStyles, AcHelper.Database.TextStyleTableId, mapping, DuplicateRecordCloning.Ignore, false);

                    //Update dictionary
                    var objId = Get(textStyleName);
                    // The id is looked up again by name in the active drawing. If that lookup
                    // fails, Get returns ObjectId.Null and that value is cached.
                    availableStyles.Add(textStyleName, objId);
                    return true;
                }
            }
            catch (System.Exception ex)
            {
                // Any exception is logged with the style name and echoed to the command line, and
                // the method ends by returning false.
                logger.WriteError(string.Format(Resources.TextStyleControllerUnknowError, textStyleName, ex.Message));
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
            AcTextStyle textStyle = new AcTextStyle(name);
            return textStyle.Has();
        }

        public ObjectId Get(string name)
        {
            ObjectId id = ObjectId.Null;
            // A read-only transaction on the active drawing, never committed and always disposed
            // in the finally block.
            var trans = AcHelper.TM().StartTransaction();
            try
            {
                TextStyleTable textStyleTable = (TextStyleTable)AcHelper.TM().GetObject(AcHelper.DB().TextStyleTableId, OpenMode.ForRead);
                if (textStyleTable.Has(name))
                {
                    // The enumeration runs only after Has confirms the name. It stops at the first
                    // record whose name is equal by ordinal comparison.
                    SymbolTableEnumerator enumerator = textStyleTable.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        ObjectId objId = enumerator.Current;
                        SymbolTableRecord tableRecord = (SymbolTableRecord)trans.GetObject(objId, OpenMode.ForRead);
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
                logger.WriteError(string.Format(Resources.TextStyleControllerErrorReadingStyles, name, ex.Message));
                AcHelper.ErrorToCmdLine(ex);
            }
            finally
            {
                trans.Dispose();
            }
            // ObjectId.Null is returned if the style is absent or reading it raised an AutoCAD
            // exception.
            return id;
        }

        private bool CheckAndAddToDictionary(string textStyleName)
        {
            AcTextStyle cadText = new AcTextStyle(textStyleName);
            if (cadText.Has())
            {
                // The guard prevents Dictionary.Add from throwing on a name that is already
                // cached. True means the style is in the drawing.
                if (!availableStyles.ContainsKey(textStyleName))
                {
                    availableStyles.Add(textStyleName, cadText.GetObjectId());
                }
                return true;
            }
            return false;
        }
    }
}
