/*
 * Resolves block definition ObjectIds for the export and caches them by name in the inherited
 * availableStyles dictionary. GetOrImport looks in the cache first, then in the active drawing,
 * then in the template DWG at templateFilePath. If all three fail, it returns the dummy block
 * entry that CreateDefault has to add beforehand. An import opens the template as a side database,
 * clones the matching record into the current block table, and reads the new id back through Get.
 * Blocks with attribute definitions, anonymous blocks and layouts are refused and resolve to the
 * dummy.
 */
using Autodesk.AutoCAD.DatabaseServices;
using BELDERIX.AC.API.AcUtils;
using BELDERIX.AC.API.Entities;
using BELDERIX.API.Core.Logging;
using BELDERIX.IM.DWG.Export.PlugIn.Properties;

namespace BELDERIX.IM.DWG.Export.PlugIn.StyleController
{
    /// <summary>
    /// Resolves block definitions by name, importing them from the template when needed, with
    /// "NORLAVANDummyBlock" as the fallback.
    /// </summary>
    public class BlockStyleController : BaseStyleController, IStyleImportController
    {
        public BlockStyleController(ILogger logger)
            : base(logger)
        { }

        /// <summary>
        /// Must succeed before GetOrImport, because every failure path returns the
        /// "NORLAVANDummyBlock" entry.
        /// </summary>
        public bool CreateDefault()
        {
            // ObjectId.Null means the dummy block could not be made. isReadyForImport is then
            // cleared, so GetOrImport stops searching and goes straight to the fallback entry.
            var blockId = AcBlock.CreateDummyBlock();
            if (blockId == ObjectId.Null)
            {
                logger.WriteError(Resources.BlockStyleControllerCouldNotCreateDummy);
                isReadyForImport = false;
                return false;
            }
            availableStyles.Add("NORLAVANDummyBlock", blockId);
            return true;
        }

        public ObjectId GetOrImport(string blockName)
        {
            if (!isReadyForImport)
            {
                // When not ready, no drawing or template access happens at all.
                return availableStyles["NORLAVANDummyBlock"];
            }

            //check dictionary
            if (availableStyles.ContainsKey(blockName))
            {
                return availableStyles[blockName];
            }

            //check if block already exists in CAD
            if (CheckAndAddToDictionary(blockName))
            {
                // The block already existed in the drawing, so CheckAndAddToDictionary has just
                // cached it.
                return availableStyles[blockName];
            }

            //import new style
            if (ImportBlockFromDrawing(blockName))
            {
                return availableStyles[blockName];
            }

            // Example: a name found neither in the drawing nor in the template. The import logs
            // BlockNotFound and returns false, so the caller gets the dummy block's id.
            return availableStyles["NORLAVANDummyBlock"];
        }

        private bool ImportBlockFromDrawing(string blockName)
        {
            Database templateDB = null;
            // The active document is locked because WblockCloneObjects writes into its block
            // table. The finally block releases the lock on every path, including the early
            // returns inside the transaction.
            Autodesk.AutoCAD.ApplicationServices.DocumentLock templateDbLock = AcHelper.Doc().LockDocument();
            try
            {
                // An empty database with no document attached. ReadDwgFile in
                // OpenForReadAndAllShare mode lets other readers keep the template open.
                templateDB = new Database(false, true);
                templateDB.ReadDwgFile(templateFilePath, FileOpenMode.OpenForReadAndAllShare, true, string.Empty);

                var sourceBlocks = new ObjectIdCollection();
                using (var trans = templateDB.TransactionManager.StartTransaction())
                {
                    var blockTemplateTable = trans.GetObject(templateDB.BlockTableId, OpenMode.ForRead, false) as BlockTable;

                    //Check
                    if (!blockTemplateTable.Has(blockName))
                    {
                        logger.WriteError(string.Format(Resources.BlockStyleControllerBlockNotFound, blockName, templateFilePath));
                        // Returning here still runs the finally block, so the side database and
                        // the lock are disposed.
                        return false;
                    }

                    // The whole table is scanned so that the matching record can be vetted before
                    // anything is cloned. Any record that fails a check aborts the whole import.
                    foreach (ObjectId blockID in blockTemplateTable)
                    {
                        BlockTableRecord blockTableRec = (BlockTableRecord)trans.GetObject(blockID, OpenMode.ForRead, false);
                        if (blockTableRec.Name == blockName)
                        {
                            if (blockTableRec.HasAttributeDefinitions)
                            {
                                logger.WriteError(string.Format(Resources.BlockStyleControllerAttributesNotSupported, blockName));
                                // The record is disposed before returning, because this path skips
                                // the dispose at the end of the loop.
                                blockTableRec.Dispose();
                                return false;
                            }

                            if (blockTableRec.IsAnonymous || blockTableRec.IsLayout)
                            {
                                logger.WriteError(string.Format(Resources.BlockStyleControllerNotSupported, blockName));
                                blockTableRec.Dispose();
                                return false;
                            }
                            sourceBlocks.Add(blockID);
                        }
                        blockTableRec.Dispose();
                    }

                    IdMapping mapping = new IdMapping();
                    // DuplicateRecordCloning.Ignore keeps an existing block of the same name in
                    // the target instead of replacing it.
                    templateDB.WblockCloneObjects(sourceBlocks, AcHelper.Database.BlockTableId, mapping, DuplicateRecordCloning.Ignore, false);

                    //Update dictionary
                    var objId = Get(blockName);
                    // Get looks the cloned block up by name in the active drawing. If that lookup
                    // fails, Get returns ObjectId.Null, and that value is cached under the name.
                    availableStyles.Add(blockName, objId);
                    return true;
                }
            }
            catch (System.Exception ex)
            {
                // Any failure is logged and echoed to the command line, and the method returns
                // false, which makes the caller fall back to the dummy.
                logger.WriteError(string.Format(Resources.BlockStyleControllerUnknownError, blockName, ex.Message));
                AcHelper.ErrorToCmdLine(ex);
            }
            finally
            {
                templateDB?.Dispose();
                templateDbLock.Dispose();
            }
            return false;
        }

        /// <summary>
        /// Asks AcBlock whether the name exists. GetOrImport uses CheckAndAddToDictionary instead
        /// of this method.
        /// </summary>
        public bool Has(string name)
        {
            AcBlock block = new AcBlock(name);
            return block.Has();
        }

        public ObjectId Get(string name)
        {
            ObjectId id = ObjectId.Null;
            // The transaction is disposed in the finally block. Nothing is written, so it is never
            // committed.
            var trans = AcHelper.TM().StartTransaction();
            try
            {
                BlockTable blockTable = (BlockTable)AcHelper.TM().GetObject(AcHelper.DB().BlockTableId, OpenMode.ForRead);
                if (blockTable.Has(name))
                {
                    // Has has already confirmed the name exists. The scan then compares names with
                    // ordinal string equality and stops at the first match.
                    SymbolTableEnumerator enumerator = blockTable.GetEnumerator();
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
                logger.WriteError(string.Format(Resources.BlockStyleControllerErrorReadingBlock, name, ex.Message));
                AcHelper.ErrorToCmdLine(ex);
            }
            finally
            {
                trans.Dispose();
            }

            // ObjectId.Null is returned if the name is absent or an AutoCAD exception was caught.
            return id;
        }

        private bool CheckAndAddToDictionary(string blockName)
        {
            AcBlock block = new AcBlock(blockName);
            if (block.Has())
            {
                // The key is added only when missing, because Dictionary.Add throws on a
                // duplicate. The method still returns true when the block was already cached.
                if (!availableStyles.ContainsKey(blockName))
                {
                    availableStyles.Add(blockName, block.GetObjectId());
                }
                return true;
            }
            return false;
        }
    }
}
