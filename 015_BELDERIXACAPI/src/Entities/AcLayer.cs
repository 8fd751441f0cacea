/*
 * Keeps a layer's name, color and description in memory and uses the name to find, create or
 * change the matching layer record in the drawing's layer table. Only Create writes the color and
 * description to the drawing. Every other method looks the layer up by name again on each call and
 * opens its own transaction. The record-changing methods commit only when a record with that exact
 * name is found, so calling them before the layer exists changes nothing. AutoCAD runtime
 * exceptions are logged through AcHelper.WriteMessage and not rethrown, so callers see only a
 * default result.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using BELDERIX.AC.API.AcUtils;
using System.Reflection;

namespace BELDERIX.AC.API.Entities
{
    public class AcLayer
    {
        public const string DEFAULTBLOCKBGLAYERNAME = "PFGBX";
        public const short DEFAULTBLOCKBGLAYERCOLOR = 255;


        /// <summary>
        /// The name is the only lookup key. Changing Name after Create makes later calls target a
        /// different layer, which may not exist.
        /// </summary>
        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Stays null after the one-argument constructor until a SetColor overload is called.
        /// Create tests for that null.
        /// </summary>
        private Color color;
        public Color Color
        {
            get { return color; }
            set { color = value; }
        }

        /// <summary>
        /// Starts empty so that Create's IsNullOrEmpty test skips writing a description unless one
        /// was set.
        /// </summary>
        private string description = string.Empty;
        public string Description
        {
            get { return description; }
            set { description = value; }
        }



        /// <summary>
        /// Color stays null here, so a layer created from this instance keeps the record's default
        /// color.
        /// </summary>
        public AcLayer(string layerName)
        {
            name = layerName;
        }

        public AcLayer(string layerName, Color layerColor)
        {
            name = layerName;
            color = layerColor;
        }

        public void SetColor(Color color)
        {
            this.color = color;
        }

        /// <summary>
        /// Builds the color with ColorMethod.ByPen and the given index. This method does no range
        /// check on the index.
        /// </summary>
        public void SetColor(short colorIndex)
        {
            color = Color.FromColorIndex(ColorMethod.ByPen, colorIndex);
        }

        /// <summary>
        /// Parsing is left to AcHelper.ConvertColor, and its result is stored without any check.
        /// </summary>
        public void SetColor(string colorString)
        {
            color = AcHelper.ConvertColor(colorString);

        }

        public void SetDescription(string description)
        {
            this.description = description;
        }

        /// <summary>
        /// Returns false both when no layer has this name and when a runtime exception is caught
        /// and logged, so a false result can mean either.
        /// </summary>
        public bool Exists()
        {
            bool res = false;
            using (Transaction tr = AcHelper.TM().StartTransaction())
            {
                try
                {
                    LayerTable acLyrTbl = (LayerTable)AcHelper.TM().GetObject(AcHelper.DB().LayerTableId, OpenMode.ForRead);
                    if (acLyrTbl.Has(name))
                    {
                        res = true;
                    }
                    // Nothing was modified, so the transaction is aborted instead of committed.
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

            return res;
        }
        /// <summary>
        /// Adds a layer record only if none with this name exists. Returns the new id, or
        /// ObjectId.Null in two cases: when the layer already existed (the commit still runs with
        /// no change) or when an exception was caught. Use GetObjectId to get the id of a layer
        /// that already exists.
        /// </summary>
        public ObjectId Create()
        {
            using (Transaction tr = AcHelper.TM().StartTransaction())
            {
                // The document stays locked while the layer table is written, and the lock is
                // released before the transaction is disposed.
                using (DocumentLock loc = AcHelper.Doc().LockDocument())
                {
                    ObjectId layerId = ObjectId.Null;

                    try
                    {
                        LayerTable acLyrTbl;
                        acLyrTbl = (LayerTable)AcHelper.TM().GetObject(AcHelper.DB().LayerTableId, OpenMode.ForRead);
                        if (!acLyrTbl.Has(name))
                        {
                            LayerTableRecord acLyrTblRec;
                            acLyrTblRec = new LayerTableRecord();
                            acLyrTblRec.Name = name;
                            // Null when the one-argument constructor was used and SetColor was
                            // never called. The new record then keeps its default color.
                            if (color != null)
                            {
                                acLyrTblRec.Color = this.color;
                            }

                            // The table is opened for read for the Has test and upgraded to write
                            // only when a record is actually added.
                            acLyrTbl.UpgradeOpen();
                            layerId = acLyrTbl.Add(acLyrTblRec);

                            // The description is set after Add and before the record is registered
                            // with the transaction.
                            if (!string.IsNullOrEmpty(description))
                            {
                                acLyrTblRec.Description = description;
                            }

                            // Registers the new record with the transaction, so the commit keeps
                            // it and an uncommitted dispose discards it.
                            AcHelper.TM().AddNewlyCreatedDBObject(acLyrTblRec, true);
                        }

                        tr.Commit();

                        
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        AcHelper.WriteMessage(
                            string.Format("\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}",
                            MethodBase.GetCurrentMethod().ToString(),
                            ex.Message,
                            ex.StackTrace)
                        );

                        // The exception skips the commit, so disposing the transaction discards
                        // any record that was added.
                        return ObjectId.Null;
                    }

                    return layerId;
                }
            }
        }


        /// <summary>
        /// Scans the layer records for one whose Name equals this name exactly (the == operator).
        /// Returns its id, or ObjectId.Null when there is no match or an exception was caught. The
        /// transaction is never committed, so disposing it leaves the drawing unchanged.
        /// </summary>
        public ObjectId GetObjectId()
        {
            ObjectId res = ObjectId.Null;
            using (Transaction tr = AcHelper.TM().StartTransaction())
            {
                try
                {
                    LayerTable acLyrTbl = (LayerTable)AcHelper.TM().GetObject(AcHelper.DB().LayerTableId, OpenMode.ForRead);
                    // Has guards the scan, so an absent name costs one lookup instead of opening
                    // every record.
                    if (acLyrTbl.Has(name))
                    {
                        foreach (ObjectId layerId in acLyrTbl)
                        {
                            LayerTableRecord acLyrTblRec;
                            acLyrTblRec = (LayerTableRecord)tr.GetObject(layerId, OpenMode.ForRead);
                            if (name == acLyrTblRec.Name)
                            {
                                res = layerId;
                                break;
                            }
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
            }

            return res;
        }

        /// <summary>
        /// Sets IsOff to the inverse of visible: true turns the layer on and false turns it off.
        /// The frozen state is not touched. If no record matches, the transaction is disposed
        /// uncommitted and nothing changes.
        /// </summary>
        public void SetVisibility(bool visible)
        {
            using (DocumentLock loc = AcHelper.Doc().LockDocument())
            using (Transaction tr = AcHelper.TM().StartTransaction())
            {
                try
                {
                    LayerTable acLyrTbl = (LayerTable)AcHelper.TM().GetObject(AcHelper.DB().LayerTableId, OpenMode.ForRead);
                    if (acLyrTbl.Has(name))
                    {
                        foreach (ObjectId layerId in acLyrTbl)
                        {
                            LayerTableRecord acLyrTblRec;
                            acLyrTblRec = (LayerTableRecord)tr.GetObject(layerId, OpenMode.ForRead);
                            if (name == (acLyrTblRec).Name)
                            {
                                // Each record is opened for read for the name comparison, and only
                                // the matching one is upgraded to write.
                                acLyrTblRec.UpgradeOpen();
                                acLyrTblRec.IsOff = !visible;
                                // The commit sits inside the loop but is followed by break, so it
                                // runs at most once.
                                tr.Commit();
                                break;
                            }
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
            }

        }

        /// <summary>
        /// Toggles IsOff, so a layer that is off becomes on and the reverse; two calls restore the
        /// first state. It uses the same lookup and single commit as SetVisibility.
        /// </summary>
        public void ChangeVisibility()
        {
            using (DocumentLock loc = AcHelper.Doc().LockDocument())
            using (Transaction tr = AcHelper.TM().StartTransaction())
            {
                try
                {
                    LayerTable acLyrTbl = (LayerTable)AcHelper.TM().GetObject(AcHelper.DB().LayerTableId, OpenMode.ForRead);
                    if (acLyrTbl.Has(name))
                    {
                        foreach (ObjectId layerId in acLyrTbl)
                        {
                            LayerTableRecord acLyrTblRec;
                            acLyrTblRec = (LayerTableRecord)tr.GetObject(layerId, OpenMode.ForRead);
                            if (name == (acLyrTblRec).Name)
                            {
                                acLyrTblRec.UpgradeOpen();
                                acLyrTblRec.IsOff = !acLyrTblRec.IsOff;
                                tr.Commit();
                                break;
                            }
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
            }
        }

        /// <summary>
        /// Sets IsLocked on the matching record through the same lookup. The document lock is taken
        /// before the transaction and released in finally, so the lock outlives the transaction
        /// even when an exception that is not caught here propagates.
        /// </summary>
        public void SetLocked(bool isLocked)
        {
            DocumentLock loc = AcHelper.Doc().LockDocument();
            try
            {
                using (Transaction tr = AcHelper.TM().StartTransaction())
                {
                    try
                    {
                        LayerTable acLyrTbl = (LayerTable)AcHelper.TM().GetObject(AcHelper.DB().LayerTableId, OpenMode.ForRead);
                        if (acLyrTbl.Has(name))
                        {
                            foreach (ObjectId layerId in acLyrTbl)
                            {
                                LayerTableRecord acLyrTblRec;
                                acLyrTblRec = (LayerTableRecord)tr.GetObject(layerId, OpenMode.ForRead);
                                if (name == (acLyrTblRec).Name)
                                {
                                    acLyrTblRec.UpgradeOpen();
                                    acLyrTblRec.IsLocked = isLocked;
                                    tr.Commit();
                                    break;
                                }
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
                }
            }
            finally
            {
                loc.Dispose();
            }

        }
    }
}
