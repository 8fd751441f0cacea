/*
 * Static helpers that work on the drawing's layer table and model space: collecting layer ids,
 * finding layer "0", printing layer names and erasing the model-space entities that sit on given
 * layers. Each method opens and ends its own transaction. The read-only methods abort or dispose
 * it without committing. Empty locks the document and commits all its erasures in one transaction,
 * so they either all persist or, after a caught exception, all roll back. Caught AutoCAD runtime
 * exceptions are logged through AcHelper.WriteMessage and are not rethrown.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using BELDERIX.AC.API.AcUtils;
using System.Reflection;


namespace BELDERIX.AC.API.Entities
{
    /// <summary>
    /// Methods related to layers of a document
    /// </summary>
    public static class AcLayers
    {
        /// <summary>
        /// Returns the ids of the layer table's records in enumeration order, without opening them.
        /// After a caught exception it returns whatever was gathered before the failure, possibly
        /// an empty collection.
        /// </summary>
        public static ObjectIdCollection Get()
        {
            ObjectIdCollection layerIds = new ObjectIdCollection();
            using (Transaction tr = AcHelper.TM().StartTransaction())
            {
                try
                {
                    SymbolTableEnumerator en1 = ((LayerTable)AcHelper.TM().GetObject(AcHelper.DB().LayerTableId, OpenMode.ForRead, false)).GetEnumerator();
                    while (en1.MoveNext())
                    {
                        ObjectId layerId = en1.Current;
                        layerIds.Add(layerId);
                    }
                    // Only ids were read, so the transaction is aborted.
                    tr.Abort();
                }
                catch (Autodesk.AutoCAD.Runtime.Exception ex)
                {
                    AcHelper.WriteMessage(
                        string.Format("\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}",
                        MethodBase.GetCurrentMethod().ToString(),
                        ex.Message,
                        ex.StackTrace)
                    );
                }
            }

            return layerIds;
        }

        /// <summary>
        /// Returns the id of the record whose Name is exactly "0", or ObjectId.Null if there is
        /// none or an exception was caught. The transaction is disposed in finally and never
        /// committed.
        /// </summary>
        public static ObjectId DefaultLayerId()
        {
            Transaction tr = AcHelper.TM().StartTransaction();
            ObjectId layerId = ObjectId.Null;

            try
            {
                SymbolTableEnumerator en1 = ((LayerTable)AcHelper.TM().GetObject(AcHelper.DB().LayerTableId, OpenMode.ForRead, false)).GetEnumerator();
                while (en1.MoveNext())
                {
                    if (((LayerTableRecord)tr.GetObject(en1.Current, OpenMode.ForRead)).Name == "0")
                    {
                        layerId = en1.Current;
                        break;
                    }
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                AcHelper.WriteMessage(
                    string.Format("\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}",
                    MethodBase.GetCurrentMethod().ToString(),
                    ex.Message,
                    ex.StackTrace)
                );
            }
            finally
            {
                tr.Dispose();
            }

            return layerId;
        }

        /// <summary>
        /// Writes each layer's name on its own line to the editor. Every id must refer to a layer
        /// record because each is cast to LayerTableRecord. Status is never reassigned, so the
        /// method returns OK even after logging a caught exception.
        /// </summary>
        public static ErrorStatus List(ObjectIdCollection layerIds)
        {
            ErrorStatus Status = ErrorStatus.OK;

            using (Transaction tr = AcHelper.TM().StartTransaction())
            {
                try
                {
                    foreach (ObjectId layerId in layerIds)
                    {
                        LayerTableRecord acLyrTblRec;
                        acLyrTblRec = (LayerTableRecord)tr.GetObject(layerId, OpenMode.ForRead, false);
                        AcHelper.Editor().WriteMessage("\r\n{0}", new object[] { acLyrTblRec.Name });
                    }

                    tr.Abort();
                }
                catch (Autodesk.AutoCAD.Runtime.Exception ex)
                {
                    AcHelper.WriteMessage(
                        string.Format("\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}",
                        MethodBase.GetCurrentMethod().ToString(),
                        ex.Message,
                        ex.StackTrace)
                    );
                }
            }

            return Status;
        }

        /// <summary>
        /// Wraps the single id in a collection and discards the erase count.
        /// </summary>
        public static ErrorStatus Empty(ObjectId layerId)
        {
            ObjectIdCollection layerIds = new ObjectIdCollection();
            layerIds.Add(layerId);
            long erasedEntities = 0;
            return Empty(layerIds, ref erasedEntities);
        }

        /// <summary>
        /// Delegates to the counting overload and discards its count.
        /// </summary>
        public static ErrorStatus Empty(ObjectIdCollection layerIds)
        {
            long erasedEntities = 0;
            return Empty(layerIds, ref erasedEntities);
        }

        /// <summary>
        /// Erases each model-space entity whose LayerId is in layerIds and counts the erasures.
        /// Paper space and block definitions are not scanned. For example, with 3 entities on layer
        /// A, 2 on layer B and layerIds {A, B}, erasedEntities ends at 5.
        /// </summary>
        public static ErrorStatus Empty(ObjectIdCollection layerIds, ref long erasedEntities)
        {
            ErrorStatus Status = ErrorStatus.OK;
            Transaction tr = AcHelper.TM().StartTransaction();
            DocumentLock loc = AcHelper.Doc().LockDocument();
            // Reset first, so the caller's earlier value never carries into the result.
            erasedEntities = 0;

            try
            {
                BlockTableRecord acModelSpace = (BlockTableRecord)tr.GetObject(
                   ((BlockTable)AcHelper.TM().GetObject(
                       AcHelper.DB().BlockTableId,
                       OpenMode.ForRead, false)
                   )[BlockTableRecord.ModelSpace],
                   OpenMode.ForWrite,
                   false
                );
                BlockTableRecordEnumerator en1 = acModelSpace.GetEnumerator();
                while (en1.MoveNext())
                {
                    ObjectId objectId = en1.Current;
                    // Each entity is opened for read and upgraded to write only when its layer
                    // matches, so unmatched entities are never opened for write.
                    Autodesk.AutoCAD.DatabaseServices.Entity ent1 = (Autodesk.AutoCAD.DatabaseServices.Entity)tr.GetObject(objectId, OpenMode.ForRead);
                    // Every entity is tested against every id, so the work grows with entities
                    // times ids.
                    foreach (ObjectId layerId in layerIds)
                    {
                        if (layerId == ent1.LayerId)
                        {
                            ent1.UpgradeOpen();
                            ent1.Erase();
                            erasedEntities++;
                        }
                    }


                }

                // A caught exception skips the commit, so disposing the transaction rolls back
                // every erase, and erasedEntities is set back to 0.
                tr.Commit();
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                Status = ex.ErrorStatus;
                erasedEntities = 0;
                AcHelper.WriteMessage(
                    string.Format("\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}",
                    MethodBase.GetCurrentMethod().ToString(),
                    ex.Message,
                    ex.StackTrace)
                );
            }
            finally
            {
                // The document lock is released before the transaction is disposed.
                loc.Dispose();
                tr.Dispose();
            }

            // OK, or the error status of a caught exception, which is also logged.
            return Status;
        }

    }
}
