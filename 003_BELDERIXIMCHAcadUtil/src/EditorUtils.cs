/*
 * Provides AutoCAD editor operations around a rectangular WExtents: zooming, building a map trim
 * script, picking a rectangle with two clicks, and erasing or clipping drawing objects relative to
 * that rectangle. The zoom and MapTrim methods build command strings with invariant-culture
 * numbers and pass them to Ac.SendStringToExecuteD. The erase and clip methods lock the document,
 * open one transaction, select objects through the Editor and commit at the end. Clipping starts
 * with a fence selection along the rectangle border and then walks each selected polyline's
 * vertices. It moves vertices onto the border using InterSections, and
 * addIntersectionInOtherExtentsLine inserts rectangle corners when the polyline re-enters through
 * a different side. The walker and that helper share the loop index and the last crossed side
 * through ref parameters.
 */
namespace BELDERIX.IM.CH.AcadUtil
{
    using Autodesk.AutoCAD.ApplicationServices;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.EditorInput;
    using Autodesk.AutoCAD.Geometry;
    using Autodesk.AutoCAD.Runtime;
    using BELDERIX.IM.CH.AcadUtil.Properties;
    using System;
    using System.Globalization;
    using System.Runtime.InteropServices;

    /// <summary>
    /// All members are static and the class holds no fields; each erase or clip call takes its own
    /// document lock and transaction, so the calls do not depend on each other's order.
    /// </summary>
    public static class EditorUtils
    {
        public static void ZoomWindow(WExtents extents)
        {
            // Delegates entirely to the extents object; no document lock or transaction is taken
            // here.
            extents.ZoomCommand();
        }

        public static void ZoomScale(double scale)
        {
            // Invariant culture keeps a dot as the decimal separator on any system culture, so 0.5
            // gives "_zoom _scale 0.5x"; the trailing x makes the factor relative to the current
            // view.
            Ac.SendStringToExecuteD(string.Format("_zoom _scale {0}x", scale.ToString(CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// Clips the drawing
        /// </summary>
        public static void MapTrim(WExtents extents, bool openDocument)
        {
            // The whole sequence is built as one string, and each token is followed by a space or
            // newline so that consecutive commands and answers do not run together.
            string polCmd = "";
            // CMDDIA is switched off so the commands in the script run from the command line, and
            // it is switched back on after the trim.
            polCmd += "_cmddia 0 ";

            //Polyline With Coordenates
            var minX = Math.Round(extents.MinPoint.X, 3, MidpointRounding.ToEven);
            // Min coordinates round half to even and max coordinates round half away from zero,
            // both to three decimals; the modes differ only at an exact midpoint, so a min X of
            // 100.12345 becomes 100.123 and a max X of 200.98765 becomes 200.988.
            var minY = Math.Round(extents.MinPoint.Y, 3, MidpointRounding.ToEven);
            var maxX = Math.Round(extents.MaxPoint.X, 3, MidpointRounding.AwayFromZero);
            var maxY = Math.Round(extents.MaxPoint.Y, 3, MidpointRounding.AwayFromZero);

            // A comma joins X and Y into one point token; invariant culture prevents a comma
            // decimal separator from splitting the number.
            string clipPoint1 = minX.ToString(CultureInfo.InvariantCulture) + "," + minY.ToString(CultureInfo.InvariantCulture);
            string clipPoint2 = minX.ToString(CultureInfo.InvariantCulture) + "," + maxY.ToString(CultureInfo.InvariantCulture);
            string clipPoint3 = maxX.ToString(CultureInfo.InvariantCulture) + "," + maxY.ToString(CultureInfo.InvariantCulture);
            string clipPoint4 = maxX.ToString(CultureInfo.InvariantCulture) + "," + minY.ToString(CultureInfo.InvariantCulture);
            // The first corner is repeated at the end to close the boundary; for extents
            // (0,0)-(10,5) the text is "_maptrim _define 0,0 0,5 10,5 10,0 0,0".
            polCmd += string.Format("_maptrim _define {0} {1} {2} {3} {4}", clipPoint1, clipPoint2, clipPoint3, clipPoint4, clipPoint1);

            //MapTrim 
            polCmd += " \n _no _no _Outside _yes _yes _Ignore _yes ";

            // The preceding newline acts as Enter to end the point list, and the fixed answers
            // after it are consumed by the trim prompts in order, so their order must match the
            // prompt sequence.
            polCmd += "_cmddia 1 ";
            // _qsave saves the drawing under its current name once the trim has run.
            polCmd += "_qsave";

            // When the document is not to stay open, _close is appended, with _no passed as the
            // answer to its prompt.
            if (!openDocument)
            {
                polCmd += " _close _no";
            }

            // The full script is passed in a single call, and Ac.SendEscape follows it.
            Ac.SendStringToExecuteD(polCmd);
            Ac.SendEscape();
        }

        /// <summary>
        /// Imported from accore.dll by P/Invoke; in this class it is only called with a null name
        /// and mode 0.
        /// </summary>
        [DllImport("accore.dll", CharSet = CharSet.Auto)]
        static extern int acedRedraw(long[] name, int mode);

        public static void Redraw()
        {
            acedRedraw(null, 0);
        }

        /// <summary>
        /// Returns null when either pick does not end with an OK status, for example after Escape,
        /// so callers must check for null before using the result.
        /// </summary>
        public static WExtents SelectCorner()
        {
            Editor ed = Ac.Editor();
            acedRedraw(null, 0);

            // The transaction is never committed; nothing in the method writes to the database.
            using (Transaction tx = Ac.transactionManager.StartTransaction())
            {
                PromptPointOptions ppso = new PromptPointOptions(Environment.NewLine + Resources.SelectFirstCornerPoint);

                PromptPointResult pt = ed.GetPoint(ppso);

                if (pt.Status != PromptStatus.OK)
                {
                    return null;
                }

                // The first pick is the base of the corner prompt, so the second pick is made
                // against a rectangle drawn from it.
                PromptCornerOptions pco = new PromptCornerOptions(Environment.NewLine + Resources.SelectSecondCornerPoint, pt.Value);

                PromptPointResult pt2 = ed.GetCorner(pco);

                if (pt2.Status != PromptStatus.OK)
                {
                    return null;
                }

                // The first point moves down and left and the second moves up and right by 1e-8;
                // picks (10,20) and (30,40) give (9.99999999,19.99999999) and
                // (30.00000001,40.00000001).
                WExtents extents = new WExtents(
                    new Point2d(pt.Value.X - 0.00000001, pt.Value.Y - 0.00000001),
                    new Point2d(pt2.Value.X + 0.00000001, pt2.Value.Y + 0.00000001));

                extents.GetMinimumBoundingWCSExtents();
                Ac.AppendMessageToCmdLine(string.Format("{0}", pt.Value.ToString()));
                Ac.AppendMessageToCmdLine(string.Format("{0}{1}", pt2.Value.ToString(), Environment.NewLine));

                return extents;
            }
        }

        /// <summary>
        /// Erases the entities.
        /// </summary>
        public static void EraseEntitiesInside(WExtents extents)
        {
            Editor ed = Ac.Editor();
            // The document lock is held for the whole transaction so that selected objects can be
            // opened for write and erased.
            using (DocumentLock documentLock = Ac.Doc().LockDocument())
            using (Transaction tx = Ac.TM().StartTransaction())
            {
                // Both corners use Z = 0; a window selection returns only objects lying completely
                // inside the rectangle.
                PromptSelectionResult acSSPrompt = ed.SelectWindow(new Point3d(extents.MinPoint.X, extents.MinPoint.Y, 0), new Point3d(extents.MaxPoint.X, extents.MaxPoint.Y, 0));

                // When the selection status is not OK, nothing is erased and the transaction still
                // commits, with no change.
                if (acSSPrompt.Status == PromptStatus.OK)
                {
                    // Each selected object is opened for write in this transaction and erased; the
                    // erase becomes permanent only at Commit.
                    ObjectIdCollection acObjIds = new ObjectIdCollection(acSSPrompt.Value.GetObjectIds());

                    foreach (ObjectId acObjId in acObjIds)
                    {
                        DBObject dbObj = tx.GetObject(acObjId, OpenMode.ForWrite);
                        dbObj.Erase();
                    }
                }
                tx.Commit();
            }
        }

        /// <summary>
        /// Erases only objects whose bounds fail the overlapExtents test; objects that pass it are
        /// kept even if they reach outside the rectangle.
        /// </summary>
        public static void EraseEntitiesOutside(WExtents extents)
        {
            EraseEntitiesOutside(extents, false);
        }

        /// <summary>
        /// Also erases objects that pass the overlap test but whose bounds IsMinMaxInside rejects.
        /// </summary>
        public static void EraseEntitiesOutsideWithOverlapedExtents(WExtents extents)
        {
            EraseEntitiesOutside(extents, true);
        }

        /// <summary>
        /// Erases the entities.
        /// </summary>
        private static void EraseEntitiesOutside(WExtents extents, bool eraseOverlapedExtents)
        {
            Editor ed = Ac.Editor();
            using (DocumentLock documentLock = Ac.Doc().LockDocument())
            using (Transaction tx = Ac.TM().StartTransaction())
            {
                // The window selection first collects the objects that lie completely inside the
                // rectangle, and these are never erased.
                PromptSelectionResult acSSPrompt = ed.SelectWindow(new Point3d(extents.MinPoint.X, extents.MinPoint.Y, 0), new Point3d(extents.MaxPoint.X, extents.MaxPoint.Y, 0));

                // When nothing lies fully inside the window, the inside list is left empty and the
                // objects outside are still checked.
                if (acSSPrompt.Status == PromptStatus.OK || acSSPrompt.Status == PromptStatus.Error)
                {
                    ObjectIdCollection insideObjIds = acSSPrompt.Status == PromptStatus.OK ? new ObjectIdCollection(acSSPrompt.Value.GetObjectIds()) : new ObjectIdCollection();
                    // SelectAll overwrites acSSPrompt, so the inside ids must be copied out
                    // beforehand, as done above.
                    acSSPrompt = ed.SelectAll();
                    if (acSSPrompt.Status == PromptStatus.OK)
                    {
                        ObjectIdCollection acObjIds = new ObjectIdCollection(acSSPrompt.Value.GetObjectIds());
                        // Carries the matched id out of the search loop so it can be removed from
                        // the inside list.
                        ObjectId delete = ObjectId.Null;
                        foreach (ObjectId acObjId in acObjIds)
                        {
                            bool isInside = false;
                            // Linear search over the inside ids; each match is removed afterwards,
                            // so the list shrinks and each inside object is matched only once.
                            foreach (ObjectId insideId in insideObjIds)
                            {
                                if (insideId.Equals(acObjId))
                                {
                                    isInside = true;
                                    delete = insideId;
                                    break;
                                }
                            }
                            if (isInside)
                            {
                                insideObjIds.Remove(delete);
                                continue;
                            }

                            // Objects are opened for read and upgraded only when they are erased,
                            // so kept objects are never opened for write.
                            DBObject dbObj = tx.GetObject(acObjId, OpenMode.ForRead);
                            Extents3d? dbObjExtent = dbObj.Bounds;
                            // Objects without bounds are kept, since there is no box to test for
                            // them.
                            if (!dbObjExtent.HasValue)
                            {
                                continue;
                            }

                            //Tests if the minMax are Overlaped
                            if (!extents.overlapExtents(new WExtents(new Point2d(dbObjExtent.Value.MinPoint.X, dbObjExtent.Value.MinPoint.Y), new Point2d(dbObjExtent.Value.MaxPoint.X, dbObjExtent.Value.MaxPoint.Y))))
                            {
                                // The object's 3D bounds are flattened into a 2D WExtents; when
                                // the overlap test fails, the object is erased and the second test
                                // is skipped.
                                dbObj.UpgradeOpen();
                                dbObj.Erase();
                                continue;
                            }
                            // Only objects outside the window selection that passed the overlap
                            // test reach here; without the flag, they are all kept.
                            if (eraseOverlapedExtents)
                            {
                                //Tests if the minMax are inside of this Extents
                                if (!extents.IsMinMaxInside(new WExtents(new Point2d(dbObjExtent.Value.MinPoint.X, dbObjExtent.Value.MinPoint.Y), new Point2d(dbObjExtent.Value.MaxPoint.X, dbObjExtent.Value.MaxPoint.Y))))
                                {
                                    dbObj.UpgradeOpen();
                                    dbObj.Erase();
                                    continue;
                                }
                            }
                        }
                    }
                }
                // Commit runs even when no selection succeeded, which ends the transaction without
                // changes.
                tx.Commit();
            }
        }

        /// <summary>
        /// Erases every object the crossing selection did not return, which keeps objects that lie
        /// inside the rectangle or touch its border.
        /// </summary>
        public static void EraseEntitiesNotCrossed(WExtents extents)
        {
            Editor ed = Ac.Editor();
            using (DocumentLock documentLock = Ac.Doc().LockDocument())
            using (Transaction tx = Ac.TM().StartTransaction())
            {
                PromptSelectionResult acSSPrompt = ed.SelectCrossingWindow(new Point3d(extents.MinPoint.X, extents.MinPoint.Y, 0), new Point3d(extents.MaxPoint.X, extents.MaxPoint.Y, 0));

                // When nothing crosses the window, the crossed list is left empty and all objects are
                // erased.
                if (acSSPrompt.Status == PromptStatus.OK || acSSPrompt.Status == PromptStatus.Error)
                {
                    // The crossing ids are copied before SelectAll overwrites acSSPrompt.
                    ObjectIdCollection CrossedIds = acSSPrompt.Status == PromptStatus.OK ? new ObjectIdCollection(acSSPrompt.Value.GetObjectIds()) : new ObjectIdCollection();
                    acSSPrompt = ed.SelectAll();
                    if (acSSPrompt.Status == PromptStatus.OK)
                    {
                        ObjectIdCollection acObjIds = new ObjectIdCollection(acSSPrompt.Value.GetObjectIds());
                        ObjectId delete = ObjectId.Null;
                        foreach (ObjectId acObjId in acObjIds)
                        {
                            bool isInside = false;
                            // Linear search per object; a match marks the object as crossed, and
                            // it is kept.
                            foreach (ObjectId crossedId in CrossedIds)
                            {
                                if (acObjId.Equals(crossedId))
                                {
                                    isInside = true;
                                    delete = crossedId;
                                    break;
                                }
                            }
                            if (!isInside)
                            {
                                // Objects reaching here are always erased, so they are opened for
                                // write directly.
                                DBObject dbObj = tx.GetObject(acObjId, OpenMode.ForWrite);
                                dbObj.Erase();
                                CrossedIds.Remove(delete);
                                continue;
                            }
                        }
                    }
                }
                tx.Commit();
            }
        }

        public static void ClipFenceEntities(WExtents extents)
        {
            Editor ed = Ac.Editor();
            PromptSelectionResult pSelRes;
            var aP1 = new Point3d(extents.MinPoint.X, extents.MinPoint.Y, 0);
            var aP2 = new Point3d(extents.MaxPoint.X, extents.MinPoint.Y, 0);
            var aP3 = new Point3d(extents.MaxPoint.X, extents.MaxPoint.Y, 0);
            var aP4 = new Point3d(extents.MinPoint.X, extents.MaxPoint.Y, 0);

            // The fence runs along all four sides, with the first corner repeated to close it, so
            // only objects crossing the border are selected; objects wholly inside or outside are
            // left alone.
            Point3dCollection points = new Point3dCollection();

            points.Add(aP1);
            points.Add(aP2);
            points.Add(aP3);
            points.Add(aP4);
            points.Add(aP1);

            pSelRes = ed.SelectFence(points);

            // Clipping runs only when the fence selection succeeds; otherwise nothing changes.
            if (pSelRes.Status == PromptStatus.OK)
            {
                ClipFenceEntities(new ObjectIdCollection(pSelRes.Value.GetObjectIds()), extents);
            }
        }

        /// <summary>
        /// Clips each polyline in acObjIds to the rectangle by rewriting its vertices in place, and
        /// skips other object types. Segments are walked in order: lastIntersectedLine records the
        /// side the polyline last left through, and justCreated marks that the next segment starts
        /// on a point just moved onto the border.
        /// </summary>
        public static void ClipFenceEntities(ObjectIdCollection acObjIds, WExtents extents)
        {
            using (DocumentLock documentLock = Ac.Doc().LockDocument())
            using (Transaction tx = Ac.TM().StartTransaction())
            {
                // Corners of the rectangle in counterclockwise order, starting at the min-min
                // corner.
                Point2d b1P1 = new Point2d(extents.MinPoint.X, extents.MinPoint.Y);
                Point2d b1P2 = new Point2d(extents.MaxPoint.X, extents.MinPoint.Y);
                Point2d b1P3 = new Point2d(extents.MaxPoint.X, extents.MaxPoint.Y);
                Point2d b1P4 = new Point2d(extents.MinPoint.X, extents.MaxPoint.Y);

                // The sides are numbered 1 bottom, 2 right, 3 top, 4 left, and each ends where the
                // next starts; addIntersectionInOtherExtentsLine relies on this when picking
                // corners. For (0,0)-(10,10), side 2 runs from (10,0) to (10,10).
                LineSegment2d b1l1 = new LineSegment2d(b1P1, b1P2);
                LineSegment2d b1l2 = new LineSegment2d(b1P2, b1P3);
                LineSegment2d b1l3 = new LineSegment2d(b1P3, b1P4);
                LineSegment2d b1l4 = new LineSegment2d(b1P4, b1P1);

                // Counts passes over polylines; it is used only to identify the polyline in the
                // error message.
                int currentPolylineCounter = 0;
                foreach (ObjectId acObjId in acObjIds)
                {
                    // The as cast leaves pl null for other object types, which are skipped.
                    Polyline pl = tx.GetObject(acObjId, OpenMode.ForRead) as Polyline;
                    if (pl != null)
                    {
                        // Opened for write once, because vertices are moved, inserted and removed
                        // in place.
                        pl.UpgradeOpen();
                        bool restart = false;
                        bool justCreated = false;
                        while (true)
                        {
                            currentPolylineCounter++;
                            // Declared outside the try so the failing vertex index can be reported
                            // in the catch.
                            int i = 0;

                            try
                            {
                                // Zero means no exit has been seen yet on this polyline, so the
                                // first entry just moves its start vertex onto the border.
                                int lastIntersectedLine = 0;
                                // NumberOfVertices is re-read on each iteration because vertices
                                // are added and removed inside the loop; segment i runs from
                                // vertex i to the next vertex.
                                for (i = 0; i < pl.NumberOfVertices; i++)
                                {
                                    bool isArcSegment;

                                    CircularArc2d arcSegment = null;
                                    LineSegment2d lineSegm = null;

                                    bool startPointInside = false;
                                    bool endPointInside = false;

                                    // Only line and arc segments are clipped; isArcSegment is set
                                    // for both and marks the segment for the clipping logic below.
                                    switch (pl.GetSegmentType(i))
                                    {
                                        case SegmentType.Arc:
                                            arcSegment = pl.GetArcSegment2dAt(i);
                                            startPointInside = extents.IsPointInside(new Point2d(arcSegment.StartPoint.X, arcSegment.StartPoint.Y));
                                            endPointInside = extents.IsPointInside(new Point2d(arcSegment.EndPoint.X, arcSegment.EndPoint.Y));
                                            isArcSegment = true;
                                            break;
                                        case SegmentType.Coincident:
                                            isArcSegment = false;
                                            break;
                                        case SegmentType.Empty:
                                            isArcSegment = false;
                                            break;
                                        case SegmentType.Line:
                                            isArcSegment = true;
                                            lineSegm = pl.GetLineSegment2dAt(i);
                                            startPointInside = extents.IsPointInside(new Point2d(lineSegm.StartPoint.X, lineSegm.StartPoint.Y));
                                            endPointInside = extents.IsPointInside(new Point2d(lineSegm.EndPoint.X, lineSegm.EndPoint.Y));
                                            break;
                                        // For a Point segment, the vertex at i is removed when it
                                        // lies outside the rectangle.
                                        case SegmentType.Point:
                                            isArcSegment = false;
                                            Point2d point = pl.GetPoint2dAt(i);
                                            if (!extents.IsPointInside(new Point2d(point.X, point.Y)))
                                            {
                                                pl.RemoveVertexAt(i);
                                            }
                                            break;
                                        default:
                                            isArcSegment = false;
                                            break;
                                    }

                                    if (isArcSegment)
                                    {
                                        // Both ends lie outside, but the segment may still cross
                                        // the rectangle, entering through one side and leaving
                                        // through another.
                                        if (!startPointInside && !endPointInside)
                                        {
                                            // A segment starting on a point just placed on the
                                            // border is skipped once, and the flag is cleared.
                                            if (justCreated)
                                            {
                                                justCreated = false;
                                                continue;
                                            }
                                            // tempI advances once for each side hit, so hits
                                            // overwrite vertex i and then the next vertex,
                                            // wrapping by modulo for a closing segment; with four
                                            // vertices and i = 3, the second hit writes vertex 0.
                                            int tempI = i;
                                            // The original start is saved so the order of the two
                                            // hits can be checked after they overwrite it.
                                            Point2d segStart = pl.GetPoint2dAt(i);
                                            Point2d[] pts = null;

                                            // Sides are tested in the fixed order 1 to 4, so the
                                            // first hit written is not necessarily the one nearer
                                            // the segment start.
                                            pts = InterSections(lineSegm, arcSegment, b1l1);
                                            if (pts != null)
                                            {
                                                justCreated = true;
                                                lastIntersectedLine = 1;
                                                pl.SetPointAt(tempI++ % pl.NumberOfVertices, pts[0]);
                                            }
                                            pts = InterSections(lineSegm, arcSegment, b1l2);
                                            if (pts != null)
                                            {
                                                justCreated = true;
                                                lastIntersectedLine = 2;
                                                pl.SetPointAt(tempI++ % pl.NumberOfVertices, pts[0]);
                                            }
                                            pts = InterSections(lineSegm, arcSegment, b1l3);
                                            if (pts != null)
                                            {
                                                justCreated = true;
                                                lastIntersectedLine = 3;
                                                pl.SetPointAt(tempI++ % pl.NumberOfVertices, pts[0]);
                                            }
                                            pts = InterSections(lineSegm, arcSegment, b1l4);
                                            if (pts != null)
                                            {
                                                justCreated = true;
                                                lastIntersectedLine = 4;
                                                pl.SetPointAt(tempI++ % pl.NumberOfVertices, pts[0]);
                                            }
                                            // With exactly two hits, the point nearer the original
                                            // start is swapped into vertex i so the clipped piece
                                            // keeps the segment's direction, and
                                            // lastIntersectedLine becomes the side holding the
                                            // exit point. For (0,0)-(10,10) and segment (-5,5) to
                                            // (15,5), side 2 yields (10,5) and side 4 yields
                                            // (0,5); (0,5) is nearer the start, so they swap and
                                            // lastIntersectedLine becomes 2.
                                            if (tempI == i + 2 && segStart.GetDistanceTo(pl.GetPoint2dAt((i + 1) % pl.NumberOfVertices)) < segStart.GetDistanceTo(pl.GetPoint2dAt(i)))
                                            {
                                                Point2d exitPoint = pl.GetPoint2dAt(i);
                                                pl.SetPointAt(i, pl.GetPoint2dAt((i + 1) % pl.NumberOfVertices));
                                                pl.SetPointAt((i + 1) % pl.NumberOfVertices, exitPoint);
                                                // Falls back to side 4 when the exit point lies on
                                                // none of the first three sides.
                                                lastIntersectedLine = b1l1.IsOn(exitPoint) ? 1 : b1l2.IsOn(exitPoint) ? 2 : b1l3.IsOn(exitPoint) ? 3 : 4;
                                            }
                                            // No side was hit, so the whole segment lies outside;
                                            // vertex i is removed and i steps back so the loop
                                            // revisits the same index, which now holds the next
                                            // vertex.
                                            if (tempI == i && pts == null)
                                            {
                                                pl.RemoveVertexAt(i--);
                                            }
                                            continue;
                                        }
                                        else if (!startPointInside && endPointInside)
                                        {
                                            // Start outside, end inside: the segment enters the
                                            // rectangle, and only the first side hit, in order 1
                                            // to 4, is used.
                                            Point2d[] pts = null;

                                            pts = InterSections(lineSegm, arcSegment, b1l1);
                                            if (pts != null)
                                            {
                                                // Moves the start vertex to the entry point, first
                                                // inserting corners when the polyline last left
                                                // through another side; i is passed by ref so the
                                                // loop skips the inserted vertices.
                                                addIntersectionInOtherExtentsLine(b1l1, ref pl, ref i, pts[0], 1, ref lastIntersectedLine, b1l1, b1l2, b1l3, b1l4);
                                                continue;
                                            }
                                            pts = InterSections(lineSegm, arcSegment, b1l2);
                                            if (pts != null)
                                            {
                                                addIntersectionInOtherExtentsLine(b1l2, ref pl, ref i, pts[0], 2, ref lastIntersectedLine, b1l1, b1l2, b1l3, b1l4);
                                                continue;
                                            }
                                            pts = InterSections(lineSegm, arcSegment, b1l3);
                                            if (pts != null)
                                            {
                                                addIntersectionInOtherExtentsLine(b1l3, ref pl, ref i, pts[0], 3, ref lastIntersectedLine, b1l1, b1l2, b1l3, b1l4);
                                                continue;
                                            }
                                            pts = InterSections(lineSegm, arcSegment, b1l4);
                                            if (pts != null)
                                            {
                                                addIntersectionInOtherExtentsLine(b1l4, ref pl, ref i, pts[0], 4, ref lastIntersectedLine, b1l1, b1l2, b1l3, b1l4);
                                                continue;
                                            }
                                        }
                                        else if (startPointInside && !endPointInside)
                                        {
                                            // Start inside, end outside: the segment leaves the
                                            // rectangle; a segment starting on a point just placed
                                            // on the border is skipped once instead.
                                            if (justCreated)
                                            {
                                                justCreated = false;
                                                continue;
                                            }
                                            Point2d[] pts = null;

                                            pts = InterSections(lineSegm, arcSegment, b1l1);
                                            if (pts != null)
                                            {
                                                // The end vertex moves onto the exit point and its
                                                // bulge is set to 0, which makes the following
                                                // segment straight; justCreated then skips that next
                                                // segment.
                                                pl.SetPointAt((i + 1) % pl.NumberOfVertices, pts[0]);
                                                pl.SetBulgeAt((i + 1) % pl.NumberOfVertices, 0);
                                                justCreated = true;
                                                // The exit side is kept so the next entry can insert
                                                // the corners between the exit side and the entry
                                                // side.
                                                lastIntersectedLine = 1;
                                                continue;
                                            }
                                            pts = InterSections(lineSegm, arcSegment, b1l2);
                                            if (pts != null)
                                            {
                                                pl.SetPointAt((i + 1) % pl.NumberOfVertices, pts[0]);
                                                pl.SetBulgeAt((i + 1) % pl.NumberOfVertices, 0);
                                                justCreated = true;
                                                lastIntersectedLine = 2;
                                                continue;
                                            }
                                            pts = InterSections(lineSegm, arcSegment, b1l3);
                                            if (pts != null)
                                            {
                                                pl.SetPointAt((i + 1) % pl.NumberOfVertices, pts[0]);
                                                pl.SetBulgeAt((i + 1) % pl.NumberOfVertices, 0);
                                                justCreated = true;
                                                lastIntersectedLine = 3;
                                                continue;
                                            }
                                            pts = InterSections(lineSegm, arcSegment, b1l4);
                                            if (pts != null)
                                            {
                                                pl.SetPointAt((i + 1) % pl.NumberOfVertices, pts[0]);
                                                pl.SetBulgeAt((i + 1) % pl.NumberOfVertices, 0);
                                                justCreated = true;
                                                lastIntersectedLine = 4;
                                                continue;
                                            }
                                        }
                                    }
                                    if (restart)
                                    {
                                        break;
                                    }
                                }
                            }
                            catch (Autodesk.AutoCAD.Runtime.Exception e)
                            {
                                Ac.ErrorToCmdLine(e);
                                // Reports the pass count, the current vertex count and the index i
                                // at which the failure happened.
                                Ac.WriteMessageToCmdLine(string.Format("Polyline: {0}, NumberOfVertices: {1}, Vertex: {2}", currentPolylineCounter, pl.NumberOfVertices, i));
                                // Rethrown, so the transaction is not committed with a half-clipped polyline.
                                throw;
                            }

                            if (!restart)
                            {
                                break;
                            }
                            restart = false;
                        }
                        pl.Draw();
                    }
                }
                // All polylines are committed together, after every one has been processed.
                tx.Commit();
            }
        }

        /// <summary>
        /// Moves vertex i onto the entry point. When the polyline last left through a different
        /// side, it first inserts the rectangle corners linking the exit side to the entry side, so
        /// the clipped outline follows the border. Adjacent sides need one shared corner; opposite
        /// sides need two, taken along whichever neighbouring side is nearer the entry point.
        /// </summary>
        private static void addIntersectionInOtherExtentsLine(LineSegment2d line, ref Polyline poly, ref int i, Point2d intersectionPoint, int intersectedLine, ref int lastIntersectedLine, LineSegment2d line1, LineSegment2d line2, LineSegment2d line3, LineSegment2d line4)
        {
            // With no recorded exit, or with exit and entry on the same side, the join runs
            // straight along one side and needs no corner.
            if (lastIntersectedLine == intersectedLine || lastIntersectedLine == 0)
            {
                poly.SetPointAt(i, intersectionPoint);
                return;
            }
            Point2d newpoint = new Point2d();
            if (intersectedLine == 1)
            {
                // Entry on side 1 after leaving by side 4 needs the corner shared by sides 4 and
                // 1, which is the min-min corner.
                if (lastIntersectedLine == 4)
                {
                    newpoint = line4.EndPoint;
                }
                else if (lastIntersectedLine == 3)
                {
                    // Opposite sides: the path goes around via side 4 when the entry point is
                    // nearer the min-min corner, and via side 2 otherwise. For (0,0)-(10,10) and
                    // entry at (2,0), the distances are 2 and 8, so (0,10) and then (0,0) are
                    // inserted before the entry point.
                    double new1 = intersectionPoint.GetDistanceTo(line1.StartPoint);
                    double new2 = intersectionPoint.GetDistanceTo(line1.EndPoint);
                    if (new1 < new2)
                    {
                        newpoint = line4.StartPoint;
                        // AddVertexAt inserts before the current vertex i, and i++ moves past the
                        // new vertex, so the original vertex is pushed forward and stays at i.
                        poly.AddVertexAt(i++, newpoint, 0, 0, 0);
                        newpoint = line4.EndPoint;
                    }
                    else
                    {
                        newpoint = line2.EndPoint;
                        poly.AddVertexAt(i++, newpoint, 0, 0, 0);
                        newpoint = line2.StartPoint;
                    }
                }
                else if (lastIntersectedLine == 2)
                {
                    newpoint = line2.StartPoint;
                }
                // After the inserts, i points at the original start vertex, which becomes the
                // entry point with bulge 0, so the segment from the entry point onward is
                // straight.
                poly.AddVertexAt(i++, newpoint, 0, 0, 0);
                poly.SetPointAt(i, intersectionPoint);
                poly.SetBulgeAt(i, 0);
            }
            else if (intersectedLine == 2)
            {
                // The same scheme applies for side 2: after side 1 the shared corner is the start
                // of side 2, after side 3 it is the start of side 3, and after side 4 the path
                // goes around via side 1 or side 3.
                if (lastIntersectedLine == 1)
                {
                    newpoint = line2.StartPoint;
                }
                else if (lastIntersectedLine == 4)
                {
                    double new1 = intersectionPoint.GetDistanceTo(line2.StartPoint);
                    double new2 = intersectionPoint.GetDistanceTo(line2.EndPoint);
                    if (new1 < new2)
                    {
                        newpoint = line1.StartPoint;
                        poly.AddVertexAt(i++, newpoint, 0, 0, 0);
                        newpoint = line1.EndPoint;
                    }
                    else
                    {
                        newpoint = line3.EndPoint;
                        poly.AddVertexAt(i++, newpoint, 0, 0, 0);
                        newpoint = line3.StartPoint;
                    }
                }
                else if (lastIntersectedLine == 3)
                {
                    newpoint = line3.StartPoint;
                }
                poly.AddVertexAt(i++, newpoint, 0, 0, 0);
                poly.SetPointAt(i, intersectionPoint);
                poly.SetBulgeAt(i, 0);
            }
            else if (intersectedLine == 3)
            {
                // For side 3: after side 2 the corner is the start of side 3, after side 4 it is
                // the start of side 4, and after side 1 the path goes around via side 2 or side 4.
                if (lastIntersectedLine == 2)
                {
                    newpoint = line3.StartPoint;
                }
                else if (lastIntersectedLine == 1)
                {
                    double new1 = intersectionPoint.GetDistanceTo(line3.StartPoint);
                    double new2 = intersectionPoint.GetDistanceTo(line3.EndPoint);
                    if (new1 < new2)
                    {
                        newpoint = line2.StartPoint;
                        poly.AddVertexAt(i++, newpoint, 0, 0, 0);
                        newpoint = line2.EndPoint;
                    }
                    else
                    {
                        newpoint = line4.EndPoint;
                        poly.AddVertexAt(i++, newpoint, 0, 0, 0);
                        newpoint = line4.StartPoint;
                    }
                }
                else if (lastIntersectedLine == 4)
                {
                    newpoint = line4.StartPoint;
                }
                poly.AddVertexAt(i++, newpoint, 0, 0, 0);
                poly.SetPointAt(i, intersectionPoint);
                poly.SetBulgeAt(i, 0);
            }
            else if (intersectedLine == 4)
            {
                // For side 4: after side 3 the corner is the start of side 4, after side 1 it is
                // the start of side 1, and after side 2 the path goes around via side 3 or side 1.
                if (lastIntersectedLine == 3)
                {
                    newpoint = line4.StartPoint;
                }
                else if (lastIntersectedLine == 2)
                {
                    double new1 = intersectionPoint.GetDistanceTo(line4.StartPoint);
                    double new2 = intersectionPoint.GetDistanceTo(line4.EndPoint);
                    if (new1 < new2)
                    {
                        newpoint = line3.StartPoint;
                        poly.AddVertexAt(i++, newpoint, 0, 0, 0);
                        newpoint = line3.EndPoint;
                    }
                    else
                    {
                        newpoint = line1.EndPoint;
                        poly.AddVertexAt(i++, newpoint, 0, 0, 0);
                        newpoint = line1.StartPoint;
                    }
                }
                else if (lastIntersectedLine == 1)
                {
                    newpoint = line1.StartPoint;
                }
                poly.AddVertexAt(i++, newpoint, 0, 0, 0);
                poly.SetPointAt(i, intersectionPoint);
                poly.SetBulgeAt(i, 0);
            }
            // The entry side is recorded so the next corner decision starts from it.
            lastIntersectedLine = intersectedLine;
        }

        /// <summary>
        /// Intersects whichever of the line or the arc is set with one border side;
        /// Curve2d.IntersectWith returns null when there is no intersection, and null is also
        /// returned when neither segment is given.
        /// </summary>
        private static Point2d[] InterSections(LineSegment2d lineSegment, CircularArc2d arcSegment, LineSegment2d line)
        {
            Point2d[] pts = null;
            if (lineSegment != null)
            {
                pts = lineSegment.IntersectWith(line);
            }
            else if (arcSegment != null)
            {
                pts = arcSegment.IntersectWith(line);
            }
            return pts;
        }
    }
}
