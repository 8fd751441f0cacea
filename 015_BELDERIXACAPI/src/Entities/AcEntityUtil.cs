/*
 * Adds new entities to the model space of the current document or of a given database, and lets a
 * new object take over the identity of an existing one. The current-document path locks the
 * document and works in the caller's transaction, or in one it starts and commits itself. The
 * other-database path runs its own transaction and shows failure only through its return value,
 * while the current-document path throws.
 */
using System;
using System.Reflection;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using BELDERIX.AC.API.AcUtils;
namespace BELDERIX.AC.API.Entities
{
    public static class AcEntityUtil
    {
        /// <summary>
        /// Starts a transaction and stores it in the shared AcHelper.TR, appends through the
        /// overload below, then commits; the using block disposes the transaction afterwards.
        /// </summary>
        public static ObjectId AppendToDatabase(Entity ent)
        {
            using (AcHelper.TR = AcHelper.TM().StartTransaction())
            {
                var objectId = AppendToDatabase(ent, AcHelper.TR);
                AcHelper.TR.Commit();
                return objectId;
            }
        }

        /// <summary>
        /// Extension method; a null entity returns ObjectId.Null without locking or opening
        /// anything. The document lock is held only for this call. The entity becomes permanent
        /// only when the caller commits tr.
        /// </summary>
        public static ObjectId AppendToDatabase(this Entity ent, Transaction tr)
        {
            if (ent == null)
            {
                return ObjectId.Null;
            }
            var locks = AcHelper.Doc().LockDocument();
            try
            {
                // The block table is read through AcHelper.TM(), while model space is opened for
                // write through tr, which then takes ownership of the new entity.
                BlockTable bt = (BlockTable)AcHelper.TM().GetObject(AcHelper.DB().BlockTableId, OpenMode.ForRead, false);
                ObjectId entityId = ((BlockTableRecord)tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite, false)).AppendEntity(ent);
                tr.AddNewlyCreatedDBObject(ent, true);
                return entityId;
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                AcHelper.WriteMessage($"\r\nMethod failed:{MethodInfo.GetCurrentMethod()} \r\nErrorStatus: {ex.Message} \r\n{ex.StackTrace}");
                throw;
            }
            catch (Exception)
            {
                // Any non-AutoCAD exception is replaced by an ApplicationException with a fixed
                // message.
                throw new ApplicationException("Failed to add object to Drawing database");
            }
            finally
            {
                locks.Dispose();
            }
        }

        /// <summary>
        /// Uses its own transaction on db and commits it on success. On failure the transaction is
        /// aborted or disposed without commit, and the method returns instead of throwing.
        /// </summary>
        public static ObjectId AppendToOtherDatabase(Entity ent, Database db)
        {
            if (ent == null)
            {
                return ObjectId.Null;
            }

            var entityId = ObjectId.Null;
            var tm = db.TransactionManager;
            var tr = tm.StartTransaction();
            try
            {
                BlockTable bt = (BlockTable)tm.GetObject(db.BlockTableId, OpenMode.ForRead, false);
                entityId = ((BlockTableRecord)tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite, false)).AppendEntity(ent);
                tr.AddNewlyCreatedDBObject(ent, true);
                tr.Commit();
                return entityId;
            }
            catch (Autodesk.AutoCAD.Runtime.Exception)
            {
                tr.Abort();
            }
            catch (Exception)
            {
            }
            finally
            {
                tr.Dispose();
            }
            return entityId;
        }

        /// <summary>
        /// Lets newObject take over the ObjectId and handle of the object at oldObjectID through
        /// HandOverTo, so references to the old id reach the new object. It locks both
        /// AcHelper.Doc() and the active document and starts a transaction, giving
        /// ObjectId.GetObject a top transaction to open the old object in.
        /// </summary>
        public static void HandOverSlot(ObjectId oldObjectID, DBObject newObject)
        {
            Transaction myT = null;
            DocumentLock docLock2 = null;
            var docLock = AcHelper.Doc().LockDocument();
            try
            {
                Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                docLock2 = doc.LockDocument();
                myT = AcHelper.DB().TransactionManager.StartTransaction();
                DBObject deleteObject = null;
                try
                {
                    bool forceOpen = true;
                    bool openErased = true;
                    // With both flags true, the old object opens for write even when it is erased
                    // or on a locked layer.
                    deleteObject = oldObjectID.GetObject(OpenMode.ForWrite, forceOpen, openErased);
                    // An erased old object is unerased before the hand-over.
                    if (deleteObject.IsErased)
                    {
                        deleteObject.Erase(false);
                    }

                    bool transferId = false;
                    bool keepDxfData = false;
                    deleteObject.HandOverTo(newObject, transferId, keepDxfData);

                    var id = newObject.Id;
                }
                catch (Autodesk.AutoCAD.Runtime.Exception)
                {
                }
                finally
                {
                    // myT is assigned before this inner try, so the transaction is committed here
                    // even after an AutoCAD exception was swallowed above.
                    if (myT != null)
                    {
                        myT.Commit();
                    }
                    else
                    {
                        deleteObject.Dispose();
                        newObject.Dispose();
                    }
                    docLock.Dispose();
                }
            }
            catch (System.Exception e)
            {
                // Other exceptions, including those from locking or starting the transaction, are
                // written to the editor instead of being thrown.
                var message = "HandOverSlot: " + e.Message;
                AcHelper.Editor().WriteMessage(message);
            }
            finally
            {
                // Disposes the transaction and the second lock; the first lock was already
                // released in the inner finally.
                if (myT != null)
                {
                    myT.Dispose();
                }
                if (docLock2 != null)
                {
                    docLock2.Dispose();
                }
            }
        }
    }
}
