/*
 * Finds and creates block definitions in the current drawing's block table. An instance holds one
 * name, and has and getObjectId each open their own read-only transaction to test for that name or
 * locate it. The static create methods first use such an instance to return an existing definition
 * of the requested name. Otherwise they build the marker geometry, add a new block table record
 * inside a transaction while the document is locked, and commit. AutoCAD runtime errors are
 * written as messages instead of being thrown, so callers get false or ObjectId.Null.
 */
using System;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Runtime;
using System.Reflection;

namespace BELDERIX.IM.CH.AcadUtil
{
    public class AcBlock
    {
        /// <summary>
        /// Block name that has and getObjectId search for; the constructor sets it once and does
        /// not check it for null or empty.
        /// </summary>
        private string m_Name;

        public AcBlock(string name)
        {
            m_Name = name;
        }

        /// <summary>
        /// Returns true when the block table holds an entry of this name. Nothing is written, so
        /// the transaction is disposed without a commit; on an AutoCAD error the message is written
        /// and false is returned.
        /// </summary>
        public bool has()
        {
            bool blockExists = false;
            try
            {
                using (Transaction tr = Ac.TM().StartTransaction())
                {
                    BlockTable bt = (BlockTable)tr.GetObject(Ac.DB().BlockTableId, OpenMode.ForRead);
                    if (bt.Has(m_Name))
                    {
                        blockExists = true;
                    }
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                Ac.WriteMessage(string.Format("\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}", MethodBase.GetCurrentMethod().ToString(), ex.Message, ex.StackTrace));
            }

            return blockExists;
        }

        /// <summary>
        /// Resolves the name to the record's id. bt.Has filters out unknown names before the walk;
        /// then every record is opened and its Name compared with ==, which is an exact,
        /// case-sensitive match. If no record compares equal, or an AutoCAD error occurs,
        /// ObjectId.Null is returned.
        /// </summary>
        public ObjectId getObjectId()
        {
            ObjectId id = ObjectId.Null;
            try
            {
                using (Transaction tr = Ac.TM().StartTransaction())
                {
                    BlockTable bt = (BlockTable)tr.GetObject(Ac.DB().BlockTableId, OpenMode.ForRead);
                    if (bt.Has(m_Name))
                    {
                        foreach (ObjectId btrId in bt)
                        {
                            BlockTableRecord btr = (BlockTableRecord)tr.GetObject(btrId, OpenMode.ForRead);

                            if (m_Name == btr.Name)
                            {
                                id = btrId;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                Ac.WriteMessage(string.Format("\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}", MethodBase.GetCurrentMethod().ToString(), ex.Message, ex.StackTrace));
            }

            return id;
        }

        /// <summary>
        /// Returns the id of the direction marker definition and creates it only once. A null or
        /// empty name falls back to the default, and a second call with the same name returns the
        /// existing definition instead of adding a duplicate.
        /// </summary>
        public static ObjectId createAcDirectionMarker(string blockName)
        {
            if (string.IsNullOrEmpty(blockName))
            {
                blockName = "AcDirectionMarker";
            }

            AcBlock oBlock = new AcBlock(blockName);
            if (oBlock.has())
            {
                return oBlock.getObjectId();
            }

            // The document lock is held while the block table is opened for write and the new
            // record is added.
            using (Transaction tr = Ac.TM().StartTransaction())
            using (DocumentLock dlo = Ac.Doc().LockDocument())
            {
                Autodesk.AutoCAD.Colors.Color col = new Autodesk.AutoCAD.Colors.Color();
                // ByBlock colour makes the marker take the colour of each block reference that
                // inserts it.
                col = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByBlock, 0);

                ObjectId blockId = ObjectId.Null;

                // coordinates in Autodesk units
                Autodesk.AutoCAD.Geometry.Point2d p1 = new Autodesk.AutoCAD.Geometry.Point2d(-2.00, 1.00);
                Autodesk.AutoCAD.Geometry.Point2d p2 = new Autodesk.AutoCAD.Geometry.Point2d(0.00, 1.00);
                Autodesk.AutoCAD.Geometry.Point2d p3 = new Autodesk.AutoCAD.Geometry.Point2d(2.00, 1.00);
                Polyline oPolyline = null;

                // Create a AcDirectionMarker block
                oPolyline = new Polyline();
                oPolyline.SetDatabaseDefaults();
                oPolyline.Color = col;
                // The widths shape the marker: the segment from x = -2 to x = 0 is a constant
                // 0.3-wide bar, and the segment from x = 0 to x = 2 narrows from 2.0 to 0, forming
                // an arrowhead pointing along +X. The last vertex's widths start no segment
                // because the polyline is open.
                oPolyline.AddVertexAt(0, p1, 0.0, 0.3, 0.3);
                oPolyline.AddVertexAt(1, p2, 0.0, 2.0, 0.0);
                oPolyline.AddVertexAt(2, p3, 0.0, 0.0, 0.0);

                try
                {
                    // Open the block table for write.
                    BlockTable bt = (BlockTable)tr.GetObject(Ac.DB().BlockTableId, OpenMode.ForWrite);

                    BlockTableRecord blockTableRecord = new BlockTableRecord();
                    blockTableRecord.Name = blockName;
                    // The polyline is appended to the record before the record is added to the
                    // table.
                    blockTableRecord.AppendEntity(oPolyline);

                    blockId = bt.Add(blockTableRecord);
                    Ac.TM().AddNewlyCreatedDBObject(blockTableRecord, true);

                    // Without this commit the transaction is aborted on dispose and the new
                    // definition is discarded.
                    tr.Commit();
                }
                catch (Autodesk.AutoCAD.Runtime.Exception ex)
                {
                    Ac.WriteMessage(string.Format("\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}", MethodBase.GetCurrentMethod().ToString(), ex.Message, ex.StackTrace));
                }

                // Stays ObjectId.Null when an AutoCAD error is raised before bt.Add.
                return blockId;
            }
        }

        /// <summary>
        /// Like the direction marker, this returns the existing definition if one with this name
        /// already exists, so a second call does not fail on the duplicate name.
        /// </summary>
        public static ObjectId createAcErasedMarkerPoints(string blockName)
        {
            if (string.IsNullOrEmpty(blockName))
            {
                blockName = "AcErasedMarkerPoints";
            }

            AcBlock oBlock = new AcBlock(blockName);
            if (oBlock.has())
            {
                return oBlock.getObjectId();
            }

            ObjectId blockId = ObjectId.Null;
            Autodesk.AutoCAD.Colors.Color col = new Autodesk.AutoCAD.Colors.Color();
            col = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByBlock, 0);

            using (Transaction tr = Ac.TM().StartTransaction())
            using (DocumentLock dlo = Ac.Doc().LockDocument())
            {
                // coordinates in Autodesk units
                Autodesk.AutoCAD.Geometry.Point2d p1 = new Autodesk.AutoCAD.Geometry.Point2d(-0.05910, 0.05910);
                Autodesk.AutoCAD.Geometry.Point2d p2 = new Autodesk.AutoCAD.Geometry.Point2d(0.05910, -0.05910);
                Autodesk.AutoCAD.DatabaseServices.Polyline oPolyline = null;

                oPolyline = new Autodesk.AutoCAD.DatabaseServices.Polyline();
                oPolyline.SetDatabaseDefaults();
                oPolyline.Color = col;
                // This is a single 0.008-wide stroke from (-0.0591, 0.0591) to (0.0591, -0.0591),
                // so the definition is one diagonal crossing the insertion point at 45 degrees.
                oPolyline.AddVertexAt(0, p1, 0.0, 0.008, 0.008);
                oPolyline.AddVertexAt(1, p2, 0.0, 0.0, 0.0);

                try
                {
                    // Open the block table for write.
                    BlockTable bt = (BlockTable)tr.GetObject(Ac.DB().BlockTableId, OpenMode.ForWrite);

                    BlockTableRecord blockTableRecord = new BlockTableRecord();
                    blockTableRecord.Name = blockName;
                    // Only this one polyline goes into the record.
                    blockTableRecord.AppendEntity(oPolyline);

                    blockId = bt.Add(blockTableRecord);
                    Ac.TM().AddNewlyCreatedDBObject(blockTableRecord, true);

                    // The commit makes the definition part of the drawing; an AutoCAD error raised
                    // before bt.Add leaves blockId as ObjectId.Null.
                    tr.Commit();
                }
                catch (Autodesk.AutoCAD.Runtime.Exception ex)
                {
                    Ac.WriteMessage(string.Format("\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}", MethodBase.GetCurrentMethod().ToString(), ex.Message, ex.StackTrace));
                }

                return blockId;
            }
        }

        /// <summary>
        /// Adds two parallel diagonal strokes under one name; like the points marker, it returns an
        /// existing definition first.
        /// </summary>
        public static ObjectId createAcErasedMarkerLines(string blockName)
        {
            if (string.IsNullOrEmpty(blockName))
            {
                blockName = "AcErasedMarkerLines";
            }

            AcBlock oBlock = new AcBlock(blockName);
            if (oBlock.has())
            {
                return oBlock.getObjectId();
            }

            ObjectId blockId = ObjectId.Null;
            Autodesk.AutoCAD.Colors.Color col = new Autodesk.AutoCAD.Colors.Color();
            col = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByBlock, 0);

            using (Transaction tr = Ac.TM().StartTransaction())
            using (DocumentLock dlo = Ac.Doc().LockDocument())
            {
                // coordinates in Autodesk units
                Autodesk.AutoCAD.Geometry.Point2d p1 = new Autodesk.AutoCAD.Geometry.Point2d(-0.07310, 0.04810);
                Autodesk.AutoCAD.Geometry.Point2d p2 = new Autodesk.AutoCAD.Geometry.Point2d(0.02310, -0.04810);
                Autodesk.AutoCAD.DatabaseServices.Polyline oPolyline = null;

                oPolyline = new Autodesk.AutoCAD.DatabaseServices.Polyline();
                oPolyline.SetDatabaseDefaults();
                oPolyline.Color = col;
                // The first stroke runs from (-0.0731, 0.0481) to (0.0231, -0.0481), centred at
                // (-0.025, 0).
                oPolyline.AddVertexAt(0, p1, 0.0, 0.008, 0.008);
                oPolyline.AddVertexAt(1, p2, 0.0, 0.0, 0.0);

                Autodesk.AutoCAD.Geometry.Point2d p3 = new Autodesk.AutoCAD.Geometry.Point2d(-0.02310, 0.04810);
                Autodesk.AutoCAD.Geometry.Point2d p4 = new Autodesk.AutoCAD.Geometry.Point2d(0.07310, -0.04810);
                Autodesk.AutoCAD.DatabaseServices.Polyline oPolyline2 = null;

                oPolyline2 = new Autodesk.AutoCAD.DatabaseServices.Polyline();
                oPolyline2.SetDatabaseDefaults();
                oPolyline2.Color = col;
                // The second stroke has the same run of 0.0962 in X and -0.0962 in Y as the first
                // but is centred at (0.025, 0). The two strokes are therefore parallel and 0.05
                // apart along X.
                oPolyline2.AddVertexAt(0, p3, 0.0, 0.008, 0.008);
                oPolyline2.AddVertexAt(1, p4, 0.0, 0.0, 0.0);

                try
                {
                    // Open the block table for write.
                    BlockTable bt = (BlockTable)tr.GetObject(Ac.DB().BlockTableId, OpenMode.ForWrite);

                    BlockTableRecord blockTableRecord = new BlockTableRecord();
                    blockTableRecord.Name = blockName;
                    blockTableRecord.AppendEntity(oPolyline);
                    // Both strokes go into the same record, so one insert draws the pair.
                    blockTableRecord.AppendEntity(oPolyline2);

                    blockId = bt.Add(blockTableRecord);
                    Ac.TM().AddNewlyCreatedDBObject(blockTableRecord, true);

                    // Without this commit the transaction is aborted on dispose and neither stroke
                    // is kept.
                    tr.Commit();
                }
                catch (Autodesk.AutoCAD.Runtime.Exception ex)
                {
                    Ac.WriteMessage(string.Format("\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}", MethodBase.GetCurrentMethod().ToString(), ex.Message, ex.StackTrace));
                }

                return blockId;
            }
        }

        /// <summary>
        /// No default name is applied here, so a null or empty blockName reaches the block table as
        /// given; an existing definition of that name is returned.
        /// </summary>
        public static ObjectId createAcEmptyBlock(string blockName)
        {
            AcBlock oBlock = new AcBlock(blockName);
            if (oBlock.has())
            {
                return oBlock.getObjectId();
            }

            ObjectId blockId = ObjectId.Null;

            using (Transaction tr = Ac.TM().StartTransaction())
            using (DocumentLock dlo = Ac.Doc().LockDocument())
            {
                try
                {
                    // creating empty block
                    double l = 0.5;
                    // A bulge is the tangent of a quarter of the arc's included angle; tan(90° /
                    // 4) ≈ 0.41421356 gives a quarter circle of radius l between two neighbouring
                    // points on the axes.
                    double bulgeValue = 0.41421356;
                    Point2d p1 = new Point2d(-l, 0d);
                    Point2d p2 = new Point2d(0d, l);
                    Point2d p3 = new Point2d(l, 0d);
                    Point2d p4 = new Point2d(0d, -l);
                    Point2d p5 = new Point2d(0d, 0d);

                    AcPolyline oAcPolyline = new AcPolyline();

                    Autodesk.AutoCAD.Colors.Color col = new Autodesk.AutoCAD.Colors.Color();
                    col = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByBlock, 0);
                    oAcPolyline.setColor(col);

                    Point2dCollection pts = new Point2dCollection();
                    DoubleCollection b = new DoubleCollection();
                    // Read as bulges on the segment leaving each point, the path starts with a
                    // clockwise half circle (bulge -1) from (0, 0.5) down to the origin. A
                    // counterclockwise half circle (bulge 1) continues to (0, -0.5), then four
                    // counterclockwise quarter arcs run round the circle of radius 0.5 back to (0,
                    // -0.5). The bulge on that last point starts no segment because the polyline
                    // is left open.
                    pts.Add(p2);
                    b.Add(-1.0);
                    pts.Add(p5);
                    b.Add(1.0);
                    pts.Add(p4);
                    b.Add(bulgeValue);
                    pts.Add(p3);
                    b.Add(bulgeValue);
                    pts.Add(p2);
                    b.Add(bulgeValue);
                    pts.Add(p1);
                    b.Add(bulgeValue);
                    pts.Add(p4);
                    b.Add(bulgeValue);
                    oAcPolyline.setPoints(pts);
                    oAcPolyline.setBulges(b);
                    oAcPolyline.setClosed(false);

                    // Create builds the entity from the collected points, bulges, colour and
                    // closed flag.
                    Polyline oPolyline = oAcPolyline.Create();

                    // If Create returns null, nothing is added or committed and ObjectId.Null is
                    // returned.
                    if (oPolyline != null)
                    {
                        BlockTable blockTable = (BlockTable)tr.GetObject(Ac.DB().BlockTableId, OpenMode.ForWrite);

                        BlockTableRecord blockTableRecord = new BlockTableRecord();
                        blockTableRecord.Name = blockName;
                        blockTableRecord.AppendEntity(oPolyline);

                        blockId = blockTable.Add(blockTableRecord);
                        Ac.TM().AddNewlyCreatedDBObject(blockTableRecord, true);

                        tr.Commit();
                    }
                }
                catch (Autodesk.AutoCAD.Runtime.Exception ex)
                {
                    Ac.WriteMessage(string.Format("\r\nMethod failed:{0} \r\nErrorStatus: {1} \r\n{2}", MethodBase.GetCurrentMethod().ToString(), ex.Message, ex.StackTrace));
                }

                return blockId;
            }
        }
    }
}
