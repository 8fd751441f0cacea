/*
 * Defines named block table records in the active drawing's database and looks them up by name. An
 * AcBlock instance holds one name and reports, each time in its own read-only transaction, whether
 * the block table has it and which record id carries it. The static creators share one pattern: a
 * throwaway AcBlock first checks whether the name already exists and, if so, its id is returned
 * with nothing changed. Otherwise the creator builds its entities in memory, opens the block table
 * for write under a document lock, appends them to a new record, adds the record and commits.
 * AutoCAD runtime failures are reported through AcHelper.WriteMessage rather than thrown, and the
 * transaction is then disposed without a commit.
 */
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using BELDERIX.AC.API.AcUtils;
using Autodesk.AutoCAD.Colors;
using System;
using System.Reflection;

namespace BELDERIX.AC.API.Entities
{
    /// <summary>
    /// Wraps a single block name; the instance methods only read the database, while the static
    /// methods create marker block definitions or reuse an existing one of the same name.
    /// </summary>
    public class AcBlock
    {
        /// <summary>
        /// Name used by CreateDummyBlock both for its existence check and for the record it adds,
        /// so repeated calls reuse one definition.
        /// </summary>
        public const string DUMMYBLOCKNAME = "NORLAVANDummyBlock";

        /// <summary>
        /// Set once by the constructor and compared against block table names; it is not checked
        /// for null or empty here.
        /// </summary>
        private string name;

        public AcBlock(string blockName)
        {
            name = blockName;
        }

        /// <summary>
        /// Returns true when the block table has an entry under the held name. The transaction is
        /// never committed, so disposing it leaves the database unchanged; if a runtime exception
        /// is logged, the result stays false.
        /// </summary>
        public bool Has()
        {
            bool ret = false;
            using (Transaction myT = AcHelper.TM().StartTransaction())
            {
                try
                {
                    BlockTable bt = AcHelper.TM().GetObject(AcHelper.DB().BlockTableId, OpenMode.ForRead) as BlockTable;

                    if (bt.Has(name))
                        ret = true;
                }
                catch (Autodesk.AutoCAD.Runtime.Exception ex)
                {
                    // Logs the failing method's signature obtained by reflection, the exception
                    // message and the stack trace; only Autodesk runtime exceptions are caught, so
                    // other exception types reach the caller.
                    AcHelper.WriteMessage(string.Format("\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}", MethodBase.GetCurrentMethod().ToString(),
                        ex.Message, ex.StackTrace));
                }
            }
            return ret;
        }

        /// <summary>
        /// Walks the block table only after bt.Has confirms the name, opening each record for read
        /// until one's Name matches. string.Equals is case-sensitive, so only a record whose Name
        /// equals the field exactly is matched; if none does, or an exception is logged,
        /// ObjectId.Null is returned.
        /// </summary>
        public ObjectId GetObjectId()
        {
            ObjectId id = ObjectId.Null;
            using (Transaction myT = AcHelper.TM().StartTransaction())
            {
                try
                {
                    BlockTable bt = myT.GetObject(AcHelper.DB().BlockTableId, OpenMode.ForRead) as BlockTable;

                    if (bt.Has(name))
                    {
                        foreach (ObjectId o in bt)
                        {
                            SymbolTableRecord btr = myT.GetObject(o, OpenMode.ForRead) as SymbolTableRecord;
                            if (name.Equals(btr.Name))
                            {
                                id = o;
                                break;
                            }
                        }
                    }
                }
                catch (Autodesk.AutoCAD.Runtime.Exception ex)
                {
                    AcHelper.WriteMessage(string.Format("\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}", MethodBase.GetCurrentMethod().ToString(),
                        ex.Message, ex.StackTrace));
                }
            }
            return id;
        }

        /// <summary>
        /// Creates a new block definition on the data base with a dummy marker layout.
        /// </summary>
        /// <returns>Object ID of the block that contains the dummy layout, if succeeds, and null otherwise.</returns>
        public static ObjectId CreateDummyBlock()
        {
            // An existing definition is returned as is, so the geometry built below never replaces
            // the contents of a block that a drawing already holds.
            AcBlock ac = new AcBlock(DUMMYBLOCKNAME);
            if (ac.Has())
                return ac.GetObjectId();

            // Writing to the block table needs the document lock; the entities built below are
            // unowned in-memory objects until AppendEntity hands them to the new record.
            using (var transaction = AcHelper.TM().StartTransaction())
            using (AcHelper.Doc().LockDocument())
            {
                var blockId = ObjectId.Null;

                // Fixed ACI index shared by the outline and the fill; the text uses a different
                // fixed index.
                Color color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, 132);

                // Corners of a 4 by 2 rectangle centred on the block origin: x runs from -2 to 2
                // and y from -1 to 1, listed counter-clockwise from bottom-left.
                Point2d pt1 = new Point2d(-2, -1);
                Point2d pt2 = new Point2d(2, -1);
                Point2d pt3 = new Point2d(2, 1);
                Point2d pt4 = new Point2d(-2, 1);
                // The outline repeats pt1 as a fifth vertex instead of setting Closed, so the last
                // segment runs from pt4 back to pt1. All bulges and widths are zero, which gives
                // straight, thin edges drawn with a 0.13 mm lineweight.
                var reg0 = new Polyline();
                reg0.AddVertexAt(0, pt1, 0, 0, 0);
                reg0.AddVertexAt(1, pt2, 0, 0, 0);
                reg0.AddVertexAt(2, pt3, 0, 0, 0);
                reg0.AddVertexAt(3, pt4, 0, 0, 0);
                reg0.AddVertexAt(4, pt1, 0, 0, 0);
                reg0.LineWeight = LineWeight.LineWeight013;
                reg0.Color = color;
                reg0.Layer = "0";

                // A Solid fills its third and fourth points crosswise, so passing pt4 before pt3
                // (bottom-left, bottom-right, top-left, top-right) fills the rectangle instead of
                // drawing a bow-tie.
                var solid0 = new Solid(new Point3d(pt1.X, pt1.Y, 0), new Point3d(pt2.X, pt2.Y, 0),
                    new Point3d(pt4.X, pt4.Y, 0), new Point3d(pt3.X, pt3.Y, 0))
                {
                    Color = color,
                    Layer = "0"
                };

                // The label is 1.25 units high, so it fits inside the 2-unit-high rectangle; it is
                // given middle-centre justification with its position at the origin.
                var dbText = new DBText();
                dbText.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, 255);
                dbText.TextString = "NORLAVAN";
                dbText.Height = 1.25;
                dbText.Position = new Point3d(0, 0, 0);
                dbText.Justify = AttachmentPoint.MiddleCenter;
                dbText.Layer = "0";

                try
                {
                    // The fill is appended first, then the outline and the text, so in the default
                    // draw order the fill lies beneath the other two.
                    var bt = AcHelper.TM().GetObject(AcHelper.DB().BlockTableId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.BlockTable;
                    var btr = new BlockTableRecord();
                    btr.Name = DUMMYBLOCKNAME;
                    btr.Origin = new Point3d(0, 0, 0);
                    btr.AppendEntity(solid0);
                    btr.AppendEntity(reg0);
                    btr.AppendEntity(dbText);
                    // bt.Add supplies the id that is returned. AddNewlyCreatedDBObject registers
                    // the record with the transaction, and Commit makes the record and the three
                    // entities it now owns permanent.
                    blockId = bt.Add(btr);
                    AcHelper.TM().AddNewlyCreatedDBObject(btr, true);

                    transaction.Commit();
                }
                catch (Autodesk.AutoCAD.Runtime.Exception ex)
                {
                    AcHelper.WriteMessage(string.Format("\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}", MethodBase.GetCurrentMethod().ToString(),
                        ex.Message, ex.StackTrace));
                }
                // Still ObjectId.Null if the exception path is taken before bt.Add runs.
                return blockId;
            }
        }

        /// <summary>
        /// Creates a new block definition on the data base with a ac grid direction layout.
        /// </summary>
        /// <param name="blockName">Block's name.</param>
        /// <returns>Block table record ID of the newly created direction marker block.</returns>
        public static ObjectId CreateAcDirectionMarker(string blockName)
        {
            // A null or empty name falls back to a fixed default, so calls made without a name
            // share one definition.
            if (string.IsNullOrEmpty(blockName))
                blockName = "AcDirectionMarker";
            
            AcBlock ac = new AcBlock(blockName);
            if (ac.Has())
                return ac.GetObjectId();

            // The transaction and the lock are released in the finally block below, the
            // transaction first. Commit is the last step of the try block, so a caught exception
            // leaves the database unchanged.
            var transaction = AcHelper.TM().StartTransaction();

            var docLock = AcHelper.Doc().LockDocument();

            var mapMarkerColor = new Autodesk.AutoCAD.Colors.Color();
            // With ByBlock colour, the marker geometry takes the colour of each block reference
            // that inserts it.
            mapMarkerColor = Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByBlock, 0);

            Autodesk.AutoCAD.Geometry.Point2d pt1, pt2, pt3;

            var newBlockTableId = ObjectId.Null;

            // All three vertices lie on y = 1, so the marker is a horizontal arrow pointing along
            // +X.
            pt1 = new Point2d(-2, 1);
            pt2 = new Point2d(0, 1);
            pt3 = new Point2d(2, 1);

            Polyline polyline0 = null;

            polyline0 = new Polyline();
            polyline0.SetDatabaseDefaults();
            polyline0.Color = mapMarkerColor;

            // Vertex widths give the shape. The first segment, from x = -2 to 0, is a shaft of
            // constant width 0.3. The second, from 0 to 2, tapers from width 2 to 0 and forms the
            // arrowhead.
            polyline0.AddVertexAt(0, pt1, 0, 0.3, 0.3);
            polyline0.AddVertexAt(1, pt2, 0, 2, 0);
            polyline0.AddVertexAt(2, pt3, 0, 0, 0);

            try
            {
                // No Origin is set on this record, so the arrow's shaft starts 2 units left of and
                // 1 unit above the record's default origin.
                var bt = AcHelper.TM().GetObject(AcHelper.DB().BlockTableId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.BlockTable;
                var btr = new BlockTableRecord();
                btr.Name = blockName;
                btr.AppendEntity(polyline0);
                newBlockTableId = bt.Add(btr);
                AcHelper.TM().AddNewlyCreatedDBObject(btr, true);
                transaction.Commit();
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                AcHelper.WriteMessage(string.Format("\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}", MethodBase.GetCurrentMethod().ToString(),
                    ex.Message, ex.StackTrace));
            }
            finally
            {
                // Disposing a transaction that was not committed aborts it, so on the error path
                // the new record is rolled back.
                transaction.Dispose();
                docLock.Dispose();
            }

            return newBlockTableId;
        }

        /// <summary>
        /// Creates a new block definition on the data base with a single slanted line marker layout.
        /// </summary>
        /// <param name="blockName">Block's name.</param>
        /// <returns>Block table record ID of the newly created marker style block.</returns>
        public static ObjectId CreateAcErasedMarkerPoints(string blockName)
        {
            // A null or empty name falls back to a fixed default, as in the other marker creators.
            if (string.IsNullOrEmpty(blockName))
                blockName = "AcErasedMarkerPoints";

            AcBlock ac = new AcBlock(blockName);
            if (ac.Has())
                return ac.GetObjectId();

            var newBlockTableId = ObjectId.Null;

            var mapMarkerColor = new Autodesk.AutoCAD.Colors.Color();
            mapMarkerColor = Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByBlock, 0);

            var transaction = AcHelper.TM().StartTransaction();

            var docLock = AcHelper.Doc().LockDocument();

            Autodesk.AutoCAD.Geometry.Point2d pt1, pt2;

            // A single diagonal stroke from top-left to bottom-right, centred on the origin,
            // spanning 0.1182 in each axis, so it is about 0.167 long.
            pt1 = new Point2d(-0.0591, 0.0591);
            pt2 = new Point2d(0.0591, -0.0591);

            Polyline polyline0 = null;

            polyline0 = new Polyline();
            polyline0.SetDatabaseDefaults();
            polyline0.Color = mapMarkerColor;

            // Constant width 0.008 on the only segment; the second vertex just ends the open
            // polyline.
            polyline0.AddVertexAt(0, pt1, 0, 0.008, 0.008);
            polyline0.AddVertexAt(1, pt2, 0, 0, 0);

            try
            {
                var bt = AcHelper.TM().GetObject(AcHelper.DB().BlockTableId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.BlockTable;
                var btr = new BlockTableRecord();
                btr.Name = blockName;

                btr.AppendEntity(polyline0);

                newBlockTableId = bt.Add(btr);
                AcHelper.TM().AddNewlyCreatedDBObject(btr, true);
                transaction.Commit();
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                AcHelper.WriteMessage(string.Format("\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}", MethodBase.GetCurrentMethod().ToString(),
                    ex.Message, ex.StackTrace));
            }
            finally
            {
                transaction.Dispose();
                docLock.Dispose();
            }

            return newBlockTableId;
        }

        /// <summary>
        /// Creates a new block definition on the data base with a marker layout of two parallel slanted lines.
        /// </summary>
        /// <param name="blockName">Block's name.</param>
        /// <returns>Block table record ID of the newly created marker style block.</returns>
        public static ObjectId CreateAcErasedMarkerLines(string blockName)
        {
            if (string.IsNullOrEmpty(blockName))
                blockName = "AcErasedMarkerLines";

            AcBlock ac = new AcBlock(blockName);
            if (ac.Has())
                return ac.GetObjectId();

            var newBlockTableId = ObjectId.Null;

            var mapMarkerColor = new Autodesk.AutoCAD.Colors.Color();
            mapMarkerColor = Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByBlock, 0);

            var transaction = AcHelper.TM().StartTransaction();

            var docLock = AcHelper.Doc().LockDocument();

            Autodesk.AutoCAD.Geometry.Point2d pt1, pt2, pt3, pt4;

            // Two parallel strokes of slope -1, each spanning 0.0962 in x and -0.0962 in y. The
            // second is the first shifted 0.05 to the right, e.g. pt1.X -0.0731 + 0.05 = pt3.X
            // -0.0231, so the pair is centred on the origin.
            pt1 = new Point2d(-0.0731, 0.0481);
            pt2 = new Point2d(0.0231, -0.0481);
            pt3 = new Point2d(-0.0231, 0.0481);
            pt4 = new Point2d(0.0731, -0.0481);

            Polyline polyline0 = null;

            polyline0 = new Polyline();
            polyline0.SetDatabaseDefaults();
            polyline0.Color = mapMarkerColor;

            polyline0.AddVertexAt(0, pt1, 0, 0.008, 0.008);
            polyline0.AddVertexAt(1, pt2, 0, 0, 0);

            // The second stroke is a separate polyline rather than extra vertices, so no
            // connecting segment is drawn between the two strokes.
            Polyline polyline1 = null;

            polyline1 = new Polyline();
            polyline1.SetDatabaseDefaults();
            polyline1.Color = mapMarkerColor;

            polyline1.AddVertexAt(0, pt3, 0, 0.008, 0.008);
            polyline1.AddVertexAt(1, pt4, 0, 0, 0);

            try
            {
                var bt = AcHelper.TM().GetObject(AcHelper.DB().BlockTableId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.BlockTable;
                var btr = new BlockTableRecord();
                btr.Name = blockName;

                btr.AppendEntity(polyline0);
                btr.AppendEntity(polyline1);

                newBlockTableId = bt.Add(btr);
                AcHelper.TM().AddNewlyCreatedDBObject(btr, true);
                transaction.Commit();
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                AcHelper.WriteMessage(string.Format("\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}", MethodBase.GetCurrentMethod().ToString(),
                    ex.Message, ex.StackTrace));
            }
            finally
            {
                transaction.Dispose();
                docLock.Dispose();
            }

            return newBlockTableId;
        }

        /// <summary>
        /// Creates a new block definition on the data base with an arc-shaped marker layout.
        /// </summary>
        /// <param name="blockName">Block's name.</param>
        /// <returns>Block table record ID of the newly created block, if succeeds, and null otherwise.</returns>
        public static ObjectId CreateAcEmptyBlock(string blockName)
        {
            // Unlike the marker creators, no default is applied, so an empty blockName goes
            // straight to the lookup and to the new record's name.
            AcBlock ac = new AcBlock(blockName);
            if (ac.Has())
                return ac.GetObjectId();

            var newBlockTableId = ObjectId.Null;

            var transaction = AcHelper.TM().StartTransaction();

            var docLock = AcHelper.Doc().LockDocument();

            try
            {
                // r2 is about tan(22.5 degrees) = sqrt(2) - 1. Read as a polyline bulge (the
                // tangent of a quarter of the arc's included angle), it bends a segment into a
                // quarter circle, while 1 and -1 give half circles that turn in opposite
                // directions.
                double radius = 0.5;
                double r2 = 0.41421356;
                Autodesk.AutoCAD.Geometry.Point2d pt1 = new Autodesk.AutoCAD.Geometry.Point2d(-radius, 0);
                Autodesk.AutoCAD.Geometry.Point2d pt2 = new Autodesk.AutoCAD.Geometry.Point2d(0, radius);
                Autodesk.AutoCAD.Geometry.Point2d pt3 = new Autodesk.AutoCAD.Geometry.Point2d(radius, 0);
                Autodesk.AutoCAD.Geometry.Point2d pt4 = new Autodesk.AutoCAD.Geometry.Point2d(0, -radius);
                Autodesk.AutoCAD.Geometry.Point2d O = new Autodesk.AutoCAD.Geometry.Point2d(0, 0);
                AcPolyline acPl = new AcPolyline();

                Autodesk.AutoCAD.Colors.Color color = new Autodesk.AutoCAD.Colors.Color();
                color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByBlock, 0);
                acPl.SetColor(color);

                Autodesk.AutoCAD.Geometry.Point2dCollection pts = new Autodesk.AutoCAD.Geometry.Point2dCollection();
                Autodesk.AutoCAD.Geometry.DoubleCollection bulges = new Autodesk.AutoCAD.Geometry.DoubleCollection();
                // If each bulge applies to the segment starting at the point added with it, the
                // trace with radius 0.5 is as follows. From (0,0.5) to the centre with -1, then on
                // to (0,-0.5) with 1, two half circles of radius 0.25 form an S. Quarter arcs then
                // run (0,-0.5), (0.5,0), (0,0.5), (-0.5,0), (0,-0.5), drawing the outer circle
                // counter-clockwise.
                pts.Add(pt2);
                bulges.Add(-1);
                pts.Add(O);
                bulges.Add(1.0);
                pts.Add(pt4);
                bulges.Add(r2);
                pts.Add(pt3);
                bulges.Add(r2);
                pts.Add(pt2);
                bulges.Add(r2);
                pts.Add(pt1);
                bulges.Add(r2);
                pts.Add(pt4);
                bulges.Add(r2);
                acPl.SetPoints(pts);
                acPl.SetBulges(bulges);
                acPl.SetClosed(false);
                // When Create returns null, nothing is added or committed and ObjectId.Null is
                // returned.
                var poly = acPl.Create();
                if (poly != null)
                {
                    // The record is named and added only after the polyline exists, so a failed
                    // build leaves no empty definition under blockName.
                    var bt = AcHelper.TM().GetObject(AcHelper.DB().BlockTableId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.BlockTable;
                    var btr = new BlockTableRecord();
                    btr.Name = blockName;
                    btr.AppendEntity(poly);
                    newBlockTableId = bt.Add(btr);
                    AcHelper.TM().AddNewlyCreatedDBObject(btr, true);
                    transaction.Commit();
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                AcHelper.WriteMessage(string.Format("\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}", MethodBase.GetCurrentMethod().ToString(),
                    ex.Message, ex.StackTrace));
            }
            finally
            {
                transaction.Dispose();
                docLock.Dispose();
            }

            return newBlockTableId;
        }
    }
}
