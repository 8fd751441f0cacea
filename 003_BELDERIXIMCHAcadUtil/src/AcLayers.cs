namespace BELDERIX.IM.CH.AcadUtil
{
    using System;
    using System.Reflection;
    using Autodesk.AutoCAD.ApplicationServices;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Geometry;
    using Autodesk.AutoCAD.Runtime;


    /// <summary>
    /// Diese Klasse implementiert mehrere statische Funktionen zum Arbeiten mit
    /// den im aktiven Dokument definierten Layern (LayerTableRecords).
    /// </summary>
    public static class AcLayers
    {
        /// <summary>
        /// Die Liste der Layer des aktiven Dokumentes.
        /// </summary>
        /// <returns>Liste der ObjektId's der Layer.</returns>
        public static ObjectIdCollection get()
        {
            ObjectIdCollection layers = new ObjectIdCollection();

            // The transaction is only used to read the layer table; it is aborted on success and
            // disposed in every case, so nothing is ever written.
            Transaction tr = Ac.TM().StartTransaction();
            try
            {
                SymbolTableEnumerator symTabRecEnum
                   = ((LayerTable)Ac.TM().GetObject(Ac.DB().LayerTableId, OpenMode.ForRead))
                   .GetEnumerator();

                // Every record in the layer table is collected, including layer "0" and any layers
                // marked as erased, because the enumerator does not filter them.
                while (symTabRecEnum.MoveNext())
                {
                    ObjectId layerId = symTabRecEnum.Current;

                    layers.Add(layerId);
                }
                // Aborting instead of committing is enough here, since the layer table was opened
                // for reading only.
                tr.Abort();
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                // On an AutoCAD error the ids gathered so far are still returned, so the caller
                // may receive a partial list without any other sign of failure.
                Ac.WriteMessage(
                   String.Format("\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}",
                   MethodBase.GetCurrentMethod().ToString(), ex.Message, ex.StackTrace));
            }
            finally
            {
                tr.Dispose();
            }
            return layers;
        }

        /// <summary>
        /// Der default Layer "0".
        /// </summary>
        /// <returns>Die ObjektId den default Layer.</returns>
        public static ObjectId defaultLayerId()
        {
            Transaction tr = Ac.TM().StartTransaction();
            ObjectId layer0Id = ObjectId.Null;

            try
            {
                SymbolTableEnumerator symTabRecEnum
                   = ((LayerTable)Ac.TM().GetObject(Ac.DB().LayerTableId, OpenMode.ForRead))
                   .GetEnumerator();

                while (symTabRecEnum.MoveNext())
                {
                    LayerTableRecord ltr
                       = (LayerTableRecord)tr.GetObject(symTabRecEnum.Current, OpenMode.ForRead);
                    // The layer is found by comparing its name, and the comparison is exact and
                    // case-sensitive.
                    if (ltr.Name == "0")
                    {
                        layer0Id = symTabRecEnum.Current;
                        break;
                    }
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                Ac.WriteMessage(
                    String.Format("\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}",
                    MethodBase.GetCurrentMethod().ToString(), ex.Message, ex.StackTrace));
            }
            finally
            {
                tr.Dispose();
            }

            // If no layer named "0" is found, or reading the table fails, ObjectId.Null is
            // returned, so callers must check for it before using the id.
            return layer0Id;
        }

        /// <summary>
        /// Listet zu den uebergebenen Layern die wichtigsten Layereigenschaften auf.
        /// </summary>
        /// <param name="layerIds">Listen mit den ObjektId's der Layer.</param>
        /// <returns>Autodesk.AutoCAD.Runtime.ErrorStatus</returns>
        public static ErrorStatus list(ObjectIdCollection layerIds)
        {
            // This value is never changed, so the method always reports OK, even when the catch
            // block has run.
            ErrorStatus es = ErrorStatus.OK;
            Transaction tr = Ac.TM().StartTransaction();
            try
            {
                // An empty collection writes nothing. An id that does not refer to a layer record
                // fails the cast, and that exception is not caught by the AutoCAD-only catch
                // clause.
                foreach (ObjectId layerTRId in layerIds)
                {
                    LayerTableRecord ltr = (LayerTableRecord)tr.GetObject(layerTRId, OpenMode.ForRead);
                    Ac.Editor().WriteMessage("\r\n{0}", ltr.Name);
                }
                tr.Abort();
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                Ac.WriteMessage(
                   String.Format("\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}",
                   MethodBase.GetCurrentMethod().ToString(), ex.Message, ex.StackTrace));
            }
            finally
            {
                tr.Dispose();
            }
            return es;
        }

        /// <summary>
        /// Löscht alle Objekte auf einem Layer aus der Zeichnung.
        /// </summary>
        /// <param name="layerId">ObjectId des Layers im LayerTable.</param>
        /// <returns>Autodesk.AutoCAD.Runtime.ErrorStatus</returns>
        public static ErrorStatus empty(ObjectId layerId)
        {
            ObjectIdCollection layerIds = new ObjectIdCollection();
            layerIds.Add(layerId);

            long erased = 0;

            // The count of erased objects is thrown away here; use the overload with the ref
            // parameter to get it.
            return empty(layerIds, ref erased);
        }

        /// <summary>
        /// Löscht alle Objekte auf den übergebenen Layern aus der Zeichnung.
        /// </summary>
        /// <param name="layerIds">Liste mit ObjectIds's der Layer im LayerTable.</param>
        /// <returns>Autodesk.AutoCAD.Runtime.ErrorStatus</returns>
        public static ErrorStatus empty(ObjectIdCollection layerIds)
        {
            long erased = 0;

            return empty(layerIds, ref erased);
        }

        /// <summary>
        /// Löscht alle Objekte auf den übergebenen Layern aus der Zeichnung.
        /// </summary>
        /// <param name="layerIds">Liste mit ObjectIds's der Layer im LayerTable.</param>
        /// <param name="erasedEntities">Anzahl der gelöschten Objekte.</param>
        /// <returns>Autodesk.AutoCAD.Runtime.ErrorStatus</returns>
        public static ErrorStatus empty(ObjectIdCollection layerIds, ref long erasedEntities)
        {
            ErrorStatus es = ErrorStatus.OK;
            Transaction tr = Ac.TM().StartTransaction();
            // The document is locked because objects are erased. The lock is released in the
            // finally block before the transaction is disposed.
            DocumentLock docLoc = Ac.Doc().LockDocument();
            // The counter is reset first, so its value on return covers only this call, even if
            // the call fails partway.
            erasedEntities = 0;

            try
            {
                BlockTable bt = (BlockTable)Ac.TM().GetObject(Ac.DB().BlockTableId, OpenMode.ForRead, false);

                BlockTableRecord btr = (BlockTableRecord)tr.GetObject(
                    bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite, false);

                // Only model space is searched, so objects on these layers in paper-space layouts
                // or block definitions are left in place.
                foreach (ObjectId id in btr)
                {
                    // Each object is first opened for reading and only upgraded to write when it
                    // lies on one of the given layers.
                    Entity ent = (Entity)tr.GetObject(id, OpenMode.ForRead);

                    // If the same layer id appears twice in the list, the second match would try
                    // to erase an object that is already erased.
                    foreach (ObjectId layId in layerIds)
                    {
                        if (layId == ent.LayerId)
                        {
                            ent.UpgradeOpen();
                            ent.Erase();
                            erasedEntities++;
                        }
                    }
                }
                // The erasures take effect only through this commit. If an exception is caught,
                // the transaction is disposed without a commit, so nothing is erased, but the
                // counter still holds the number reached before the error.
                tr.Commit();
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                es = ex.ErrorStatus;
                Ac.WriteMessage(
                   String.Format("\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}",
                   MethodBase.GetCurrentMethod().ToString(), ex.Message, ex.StackTrace));
            }
            finally
            {
                docLoc.Dispose();
                tr.Dispose();
            }
            // On an AutoCAD error the return value carries its ErrorStatus instead of OK.
            return es;
        }

    }
}
