/*
 * Wraps AutoCAD editor operations on a rectangular WExtents: zooming, redrawing, picking a window,
 * erasing objects by where they lie against the rectangle, and clipping lightweight polylines to
 * it. Zoom and map-trim build command strings and queue them through
 * AcHelper.SendStringToExecuteD. The erase and clip methods lock the active document, open a
 * transaction, select through the Editor and commit at the end. ClipFenceEntities(WExtents) finds
 * polylines crossing the border with a fence selection and passes their ids to the overload that
 * rewrites vertices, using InterSections and AddIntersectionInOtherExtentsLine while tracking
 * which rectangle side was last crossed.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using BELDERIX.AC.API.AcUtils;
using BELDERIX.AC.API.Area;
using BELDERIX.AC.API.Properties;

namespace BELDERIX.AC.API.Edit
{
    public static class AcEditorUtils
    {
        /// <summary>
        /// Imports the native acedRedraw entry from accore.dll; both callers in this class pass a
        /// null name and mode 0.
        /// </summary>
        [DllImport("accore.dll", EntryPoint = "acedRedraw", CharSet = CharSet.Auto)]
        private static extern int AcedRedraw(long[] name, int mode);

        public static void ZoomWindow(WExtents extents)
        {
            extents.ZoomCommand();
        }
        
        public static void ZoomScale(double scale)
        {
            // The scale is formatted with the invariant culture, so 2.5 always becomes "_zoom
            // _scale 2.5x" and never "2,5x" on locales that use a comma as the decimal separator.
            AcHelper.SendStringToExecuteD(string.Format(CultureInfo.InvariantCulture, "_zoom _scale {0}x",scale));
        }

        /// <summary>
        /// Builds one command string that turns dialogs off, runs _maptrim with a closed rectangle,
        /// answers its prompts, turns dialogs back on and quick-saves. When openDocument is false,
        /// _close is appended with _no as the answer to its prompt.
        /// </summary>
        public static void MapTrim(WExtents extents,bool openDocument)
        {
            // _cmddia 0 comes first so _maptrim takes its input from the command line; _cmddia 1
            // near the end switches it back.
            var command = "_cmddia 0 ";
            // Min coordinates use ToEven and max coordinates use AwayFromZero; both round to 3
            // decimals. ToString uses the invariant culture, so the decimal separator is always a
            // point and does not clash with the comma-separated point text.
            var o1 = Math.Round(extents.MinPoint.X, 3, MidpointRounding.ToEven).ToString(CultureInfo.InvariantCulture) + "," + Math.Round(extents.MinPoint.Y, 3, MidpointRounding.ToEven).ToString(CultureInfo.InvariantCulture);
            // Example: with MinPoint (10.12345, 20.5) and MaxPoint (30.98765, 40.25), o1 is
            // "10.123,20.5", o2 "10.123,40.25", o3 "30.988,40.25" and o4 "30.988,20.5", which
            // walks lower-left, upper-left, upper-right and lower-right.
            var o2 = Math.Round(extents.MinPoint.X, 3, MidpointRounding.ToEven).ToString(CultureInfo.InvariantCulture) + "," + Math.Round(extents.MaxPoint.Y, 3, MidpointRounding.AwayFromZero).ToString(CultureInfo.InvariantCulture);
            var o3 = Math.Round(extents.MaxPoint.X, 3, MidpointRounding.AwayFromZero).ToString(CultureInfo.InvariantCulture) + "," + Math.Round(extents.MaxPoint.Y, 3, MidpointRounding.AwayFromZero).ToString(CultureInfo.InvariantCulture);
            var o4 = Math.Round(extents.MaxPoint.X, 3, MidpointRounding.AwayFromZero).ToString(CultureInfo.InvariantCulture) + "," + Math.Round(extents.MinPoint.Y, 3, MidpointRounding.ToEven).ToString(CultureInfo.InvariantCulture);

            // Five points are passed, with o1 repeated at the end, so the boundary closes back at
            // its start.
            command += string.Format("_maptrim _define {0} {1} {2} {3} {4}", o1, o2, o3, o4, o1);
            
            // The newline ends the point input, and the tokens that follow answer the later
            // _maptrim prompts in order, so adding or removing one shifts every answer after it.
            command += " \n _no _no _Outside _yes _yes _Ignore _yes ";
            command += "_cmddia 1 ";
            command += "_qsave";

            if (!openDocument)
                command += " _close _no";

            // The whole sequence goes out as a single string, so the trim, save and optional close
            // keep their order.
            AcHelper.SendStringToExecuteD(command);
            AcHelper.SendEscape();
        }

        // 화면을 새고침 하는 기능
        public static void Redraw()
        {
            AcedRedraw(null, 0);
        }

        /// <summary>
        /// Prompts for a first point, then for an opposite corner drawn as a rectangle from that
        /// point. Returns null if either prompt does not end with OK; otherwise returns the padded
        /// extents and echoes both points to the command line.
        /// </summary>
        public static WExtents SelectCorner()
        {
            var editor = AcHelper.Editor();
            AcedRedraw(null, 0);
			using (var docTrans = AcHelper.TransactionManager.StartTransaction())
			{
				var prPointO = new PromptPointOptions(Environment.NewLine + Resources.AcEditorSelectFirstCornerPoint);
				var prPointR = editor.GetPoint(prPointO);

				if (prPointR.Status != PromptStatus.OK)
					return null;

				// The first point is the base of the corner prompt, so the rubber-band rectangle
				// is anchored there.
				var prCornerO = new PromptCornerOptions(Environment.NewLine + Resources.AcEditorSelectSecondCornerPoint, prPointR.Value);
				var prCornerR = editor.GetCorner(prCornerO);

				if (prCornerR.Status != PromptStatus.OK)
					return null;
                WExtents extents;
				// The first point is shifted by -0.00000001 and the corner by +0.00000001 on both
				// axes. For picks (0,0) and (5,5) the box becomes (-1e-8,-1e-8) to
				// (5.00000001,5.00000001); GetMinimumBoundingWCSExtents is then called on it.
				extents = new WExtents(new Point2d(prPointR.Value.X - 0.00000001, prPointR.Value.Y - 0.00000001), new Point2d(prCornerR.Value.X + 0.00000001, prCornerR.Value.Y + 0.00000001));
				extents.GetMinimumBoundingWCSExtents();
				// update cmd line
				AcHelper.AppendMessageToCmdLine(prPointR.Value.ToString() ?? "");
				AcHelper.AppendMessageToCmdLine(prCornerR.Value.ToString() + Environment.NewLine);

				return extents;
			}
        }

        /// <summary>
        /// Selected entities will be deleted
        /// </summary>
        public static void EraseEntitiesInside(WExtents extents)
        {

            // A window selection returns only objects fully enclosed by the rectangle, and each
            // one is erased. If the selection does not end with OK, the transaction is committed
            // without changes.
            var editor = AcHelper.Editor();
            // The document lock is taken before the transaction so the database can be written
            // while no command is active.
            using (var docLock = AcHelper.Doc().LockDocument())
			using (var docTransaction = AcHelper.TM().StartTransaction())
			{
				PromptSelectionResult psr;

				// Only X and Y of the extents are used; Z is fixed at 0 for both window corners.
				psr = editor.SelectWindow(new Point3d(extents.MinPoint.X, extents.MinPoint.Y, 0), new Point3d(extents.MaxPoint.X, extents.MaxPoint.Y, 0));

				if (psr.Status == PromptStatus.OK)
				{
					var idCol = new ObjectIdCollection(psr.Value.GetObjectIds());

					foreach (ObjectId objId in idCol)
					{
						// Each object is opened for write directly, because every selected object
						// is erased.
						var dbObj = docTransaction.GetObject(objId, OpenMode.ForWrite);
						dbObj.Erase();
					}
				}

				docTransaction.Commit();

			}
        }

        /// <summary>
        /// Entities outside of extents will be deleted
        /// </summary>
        public  static void EraseEntitiesOutside(WExtents extents)
        {
            // The false flag keeps every object whose bounding box overlaps the rectangle at all.
            EraseEntitiesOutside(extents, false);
        }

        /// <summary>
        /// Entities outside of extents will be deleted, except entities overlaped by extents
        /// </summary>
        public static void EraseEntitiesOutsideWithOverlapedExtents(WExtents extents)
        {
            // The true flag also erases objects whose box overlaps the border without lying fully
            // inside.
            EraseEntitiesOutside(extents, true);
        }

        /// <summary>
        /// Collects the ids fully inside a window selection, then walks every object from
        /// SelectAll. Inside ids are kept and dropped from the inside list; every other object is
        /// judged by its bounding box. A box that does not overlap the extents is erased. With
        /// eraseOverlapedExtents true, an overlapping box whose min and max are not both inside is
        /// erased too. Objects without bounds are kept.
        /// </summary>
        private static void EraseEntitiesOutside(WExtents extents, bool eraseOverlapedExtents)
        {
            var editor = AcHelper.Editor();
            using (var docLock = AcHelper.Doc().LockDocument())
			using (var docTransaction = AcHelper.TM().StartTransaction())
			{

				PromptSelectionResult psr;

				// select entities in extents.
				psr = editor.SelectWindow(new Point3d(extents.MinPoint.X, extents.MinPoint.Y, 0), new Point3d(extents.MaxPoint.X, extents.MaxPoint.Y, 0));

				// If nothing lies fully inside the window, the inside list is left empty and the
				// objects outside are still checked.
				if (psr.Status == PromptStatus.OK || psr.Status == PromptStatus.Error)
				{
					var idColIn = psr.Status == PromptStatus.OK ? new ObjectIdCollection(psr.Value.GetObjectIds()) : new ObjectIdCollection();

					// select all of entities.
					psr = editor.SelectAll();

					// If SelectAll does not return OK, nothing is erased even when the window
					// selection succeeded.
					if (psr.Status == PromptStatus.OK)
					{
						var idCol = new ObjectIdCollection(psr.Value.GetObjectIds());
						// matchedId carries the match out of the inner loop so it can be removed
						// after that loop ends, rather than changing idColIn while it is being
						// enumerated.
						ObjectId matchedId = ObjectId.Null;
						// check all of entities. if entity is equal to one of inside entities; remove from inside entities; remove from all entities.
						foreach (ObjectId id in idCol)
						{
							bool duplicated = false;
							foreach (ObjectId insideId in idColIn)
							{
								if (insideId.Equals(id))
								{
									duplicated = true;
									matchedId = insideId;
									break;
								}

							}
							if (duplicated == true)
							{
								// Each inside id is matched at most once, so removing it shortens
								// the lookups for the objects that follow.
								idColIn.Remove(matchedId);
								continue;

							}

							// The object is opened for read and upgraded only when it is erased,
							// so kept objects are never opened for write.
							var dbObj = (DBObject)docTransaction.GetObject(id, OpenMode.ForRead);
							// Bounds can be null for some objects; those are skipped.
							Extents3d? extents3d = dbObj.Bounds;
							if (extents3d == null)
								continue;

							// Example with extents (0,0)-(10,10): a box (20,20)-(30,30) does not
							// overlap and is erased, while a box (5,5)-(15,15) overlaps and is
							// kept unless eraseOverlapedExtents is set.
							if (extents.OverlapExtents(new WExtents(
								new Point2d(extents3d.Value.MinPoint.X, extents3d.Value.MinPoint.Y),
								new Point2d(extents3d.Value.MaxPoint.X, extents3d.Value.MaxPoint.Y))) == false)
							{
								dbObj.UpgradeOpen();
								dbObj.Erase();
							}
							else if (eraseOverlapedExtents)
							{
								// With the flag set, the box (5,5)-(15,15) is erased because its
								// max point lies outside; a box lying entirely within
								// (0,0)-(10,10) survives.
								if (extents.IsMinMaxInside(new WExtents(
									new Point2d(extents3d.Value.MinPoint.X, extents3d.Value.MinPoint.Y),
									new Point2d(extents3d.Value.MaxPoint.X, extents3d.Value.MaxPoint.Y))) == false)
								{
									dbObj.UpgradeOpen();
									dbObj.Erase();
								}
							}
						}
					}
				}

				// The commit runs whatever the selection results were, so every erase done above
				// is kept.
				docTransaction.Commit();
			}
        }

        /// <summary>
        /// gets list of entity
        /// erase all of selected. except entities crossed at given extents will be erased.
        /// </summary>
        public static void EraseEntitiesNotCrossed(WExtents extents)
        {
            // Keeps each object that the crossing window returns, meaning any object inside the
            // rectangle or crossing its border, and erases every other object returned by
            // SelectAll. If SelectAll does not return OK, the drawing is left unchanged.
            var editor = AcHelper.Editor();
            using (var docLock = AcHelper.Doc().LockDocument())
			using (var docTransaction = AcHelper.TM().StartTransaction())
			{
				PromptSelectionResult psr;

				// A crossing window also returns objects that are only partly inside, unlike the
				// SelectWindow call used by the erase-outside methods.
				psr = editor.SelectCrossingWindow(new Point3d(extents.MinPoint.X, extents.MinPoint.Y, 0), new Point3d(extents.MaxPoint.X, extents.MaxPoint.Y, 0));
				if (psr.Status == PromptStatus.OK || psr.Status == PromptStatus.Error)
				{
					// An Error status is treated as an empty crossing set; in that case every
					// object from SelectAll is erased.
					var idColIn = psr.Status == PromptStatus.OK ? new ObjectIdCollection(psr.Value.GetObjectIds()) : new ObjectIdCollection();
					psr = editor.SelectAll();

					if (psr.Status == PromptStatus.OK)
					{
						var idCol = new ObjectIdCollection(psr.Value.GetObjectIds());
						var matchedId = ObjectId.Null;

						foreach (ObjectId id in idCol)
						{
							var duplicated = false;
							foreach (ObjectId crossedId in idColIn)
							{
								if (id.Equals(crossedId))
								{
									duplicated = true;
									matchedId = crossedId;
									break;
								}

							}

							if (duplicated == false)
							{
								// Objects missing from the crossing set are opened for write and
								// erased.
								var dbObj = (DBObject)docTransaction.GetObject(id, OpenMode.ForWrite);
								dbObj.Erase();

								// matchedId still holds the last matched id, not this one; this call
								// removes an earlier match from idColIn.
								idColIn.Remove(matchedId);
							}
						}
					}
				}
				docTransaction.Commit();
			}
        }

        /// <summary>
        /// Trims all of polyline by extents. 
        /// searches polyline type entity out of window using all of entities but except polylines type.
        /// and gets intersection point ...
        /// </summary>
        public static void ClipFenceEntities(WExtents extents)
        {
			// Runs a fence selection along all four sides of the rectangle, so only objects that
			// cross the border are passed on; the overload skips any that are not polylines.
			var editor = AcHelper.Editor();
			PromptSelectionResult psr;
			// The corners go counter-clockwise from the minimum, and the fence is closed by adding
			// point1 again at the end.
			var point1 = new Point3d(extents.MinPoint.X, extents.MinPoint.Y, 0);
			var point2 = new Point3d(extents.MaxPoint.X, extents.MinPoint.Y, 0);
			var point3 = new Point3d(extents.MaxPoint.X, extents.MaxPoint.Y, 0);
			var point4 = new Point3d(extents.MinPoint.X, extents.MaxPoint.Y, 0);
			var pCol = new Point3dCollection();

			pCol.Add(point1);
			pCol.Add(point2);
			pCol.Add(point3);
			pCol.Add(point4);
			pCol.Add(point1);

			psr = editor.SelectFence(pCol);

			// When the fence finds nothing, no document lock or transaction is started.
			if (psr.Status == PromptStatus.OK)
			{
				ClipFenceEntities(new ObjectIdCollection(psr.Value.GetObjectIds()), extents);
			}
        }

        /// <summary>
        /// clips fenced polylines
        /// </summary>
        public static void ClipFenceEntities(ObjectIdCollection acObjIds, WExtents extents)
        {
			// For each lightweight Polyline among the ids, walks its segments and moves, inserts
			// or removes vertices. A segment leaving the rectangle ends at its crossing. A segment
			// entering starts at its crossing, with corner vertices added between different sides.
			// A segment with both ends outside has its crossings written onto its vertices, or its
			// vertex removed. Ids of other types are skipped, and one commit covers all polylines.
			using (var docLock = AcHelper.Doc().LockDocument())
			using (var tr = AcHelper.TM().StartTransaction())
			{


				// p0 to p3 are the corners counter-clockwise from the minimum, and l0 to l3 are
				// the bottom, right, top and left sides. intersectionPointSegment stores 1 to 4
				// for those same sides, with 0 meaning no side has been crossed yet.
				var p0 = new Point2d(extents.MinPoint.X, extents.MinPoint.Y);
				var p1 = new Point2d(extents.MaxPoint.X, extents.MinPoint.Y);
				var p2 = new Point2d(extents.MaxPoint.X, extents.MaxPoint.Y);
				var p3 = new Point2d(extents.MinPoint.X, extents.MaxPoint.Y);

				var l0 = new LineSegment2d(p0, p1);
				var l1 = new LineSegment2d(p1, p2);
				var l2 = new LineSegment2d(p2, p3);
				var l3 = new LineSegment2d(p3, p0);

				// numPolyline counts passes over polylines and appears only in the error message
				// below.
				var numPolyline = 0;

				foreach (ObjectId acObjId in acObjIds)
				{
			

					var pline = tr.GetObject(acObjId, OpenMode.ForRead) as Polyline;

					if (pline == null)
						continue;

					// The polyline is upgraded once here, and every later edit writes through this
					// same open object.
					pline.UpgradeOpen();
					// The while loop repeats only when instructLimit is true at the end of a pass;
					// it starts false.
					bool instructLimit = false;
					// Set after a vertex is moved onto the border so that the next segment, which
					// now starts on the border, is skipped once instead of being clipped again; it
					// is cleared when that skip happens.
					bool endNextSegmentIsNotHit = false;

					while (true)
					{
						numPolyline++;
						var numPolylineVertex1 = 0;
						try
						{

							var intersectionPointSegment = 0;
							// NumberOfVertices is read again on every iteration because vertices
							// are added and removed inside the loop, and the helpers move i to
							// keep it on the current vertex.
							for (int i = 0; i < pline.NumberOfVertices; i++)
							{
								bool lineSegmentOrArcSegment = false;

								CircularArc2d arcSegment = null;
								LineSegment2d lineSegment = null;

								bool startSegmentInsideExtents = false;
								bool endSegmentInsideExtents = false;

								// Only Line and Arc segments are clipped. A Point segment's vertex
								// is removed when it lies outside, and Coincident or Empty
								// segments are left as they are.
								switch (pline.GetSegmentType(i))
								{
									case SegmentType.Arc:
										arcSegment = pline.GetArcSegment2dAt(i);
										startSegmentInsideExtents = extents.IsPointInside(new Point2d(arcSegment.StartPoint.X, arcSegment.StartPoint.Y));
										endSegmentInsideExtents = extents.IsPointInside(new Point2d(arcSegment.EndPoint.X, arcSegment.EndPoint.Y));
										lineSegmentOrArcSegment = true;
										break;
									case SegmentType.Coincident:
										lineSegmentOrArcSegment = false;
										break;
									case SegmentType.Empty:
										lineSegmentOrArcSegment = false;
										break;
									case SegmentType.Line:
										lineSegmentOrArcSegment = true;
										lineSegment = pline.GetLineSegment2dAt(i);
										startSegmentInsideExtents = extents.IsPointInside(new Point2d(lineSegment.StartPoint.X, lineSegment.StartPoint.Y));
										endSegmentInsideExtents = extents.IsPointInside(new Point2d(lineSegment.EndPoint.X, lineSegment.EndPoint.Y));
										break;
									case SegmentType.Point:
										lineSegmentOrArcSegment = false;
										var p = pline.GetPoint2dAt(i);
										if (extents.IsPointInside(new Point2d(p.X, p.Y)) == false)
										{
											pline.RemoveVertexAt(i);
										}
										break;
									default:

										lineSegmentOrArcSegment = false;
										break;
								}

								if (lineSegmentOrArcSegment)
								{
									// Both ends are outside, but the segment may still pass
									// through the rectangle. Each side is tested in order, and
									// each hit overwrites the next vertex starting at i, wrapping
									// by modulo for the closing segment.
									if (startSegmentInsideExtents == false && endSegmentInsideExtents == false)
									{
										if (endNextSegmentIsNotHit)
										{
											endNextSegmentIsNotHit = false;
											continue;
										}

										// indexCurrentIteration advances once for each side that
										// was hit: afterwards i+2 means two crossings were written
										// to vertices i and i+1, and i means none.
										int indexCurrentIteration = i;

										Point2d[] intPts2d = null;

										intPts2d = InterSections(lineSegment, arcSegment, l0);
										if (intPts2d != null)
										{
											endNextSegmentIsNotHit = true;
											intersectionPointSegment = 1;
											pline.SetPointAt(indexCurrentIteration++ % pline.NumberOfVertices, intPts2d[0]);
										}

										intPts2d = InterSections(lineSegment, arcSegment, l1);
										if (intPts2d != null)
										{
											endNextSegmentIsNotHit = true;
											intersectionPointSegment = 2;
											pline.SetPointAt(indexCurrentIteration++ % pline.NumberOfVertices, intPts2d[0]);
										}

										intPts2d = InterSections(lineSegment, arcSegment, l2);
										if (intPts2d != null)
										{
											endNextSegmentIsNotHit = true;
											intersectionPointSegment = 3;
											pline.SetPointAt(indexCurrentIteration++ % pline.NumberOfVertices, intPts2d[0]);
										}

										intPts2d = InterSections(lineSegment, arcSegment, l3);
										if (intPts2d != null)
										{
											endNextSegmentIsNotHit = true;
											intersectionPointSegment = 4;
											pline.SetPointAt(indexCurrentIteration++ % pline.NumberOfVertices, intPts2d[0]);
										}

										// Two crossings are put into travel order, so the start
										// vertex holds the entry point and the exit side is kept.
										if (indexCurrentIteration == i + 2)
										{
											// Example with rectangle (0,0)-(10,10) and a line from
											// (-5,5) to (15,5): l1 writes (10,5) to vertex i and
											// l3 writes (0,5) to i+1. Since (10,5) is farther from
											// the start, they are swapped, and
											// intersectionPointSegment becomes 2 for the right
											// side.
											var segmentStart = lineSegment != null ? lineSegment.StartPoint : arcSegment.StartPoint;
											var firstHit = pline.GetPoint2dAt(i);
											var secondHit = pline.GetPoint2dAt((i + 1) % pline.NumberOfVertices);
											if (firstHit.GetDistanceTo(segmentStart) > secondHit.GetDistanceTo(segmentStart))
											{
												pline.SetPointAt(i, secondHit);
												pline.SetPointAt((i + 1) % pline.NumberOfVertices, firstHit);
												intersectionPointSegment = l0.IsOn(firstHit) ? 1 : l1.IsOn(firstHit) ? 2 : l2.IsOn(firstHit) ? 3 : 4;
											}
										}

										// With no side hit, vertex i is removed and i is stepped
										// back, so the loop increment revisits the same index,
										// which now holds the following vertex.
										if (indexCurrentIteration == i && intPts2d == null)
											pline.RemoveVertexAt(i--);
									}
									// start == 0 && end == 1
									else if (!startSegmentInsideExtents && endSegmentInsideExtents)
									{
										// A segment entering the rectangle: the first side found
										// to intersect decides the crossing, and
										// AddIntersectionInOtherExtentsLine writes it to vertex i,
										// inserting corners when the previous exit was on another
										// side.
										Point2d[] intPts2d = null;

										intPts2d = InterSections(lineSegment, arcSegment, l0);
										if (intPts2d != null)
										{
											AddIntersectionInOtherExtentsLine(l0, ref pline, ref i, intPts2d[0], 1, ref intersectionPointSegment, l0, l1, l2, l3);
											continue;
										}

										intPts2d = InterSections(lineSegment, arcSegment, l1);
										if (intPts2d != null)
										{
											AddIntersectionInOtherExtentsLine(l1, ref pline, ref i, intPts2d[0], 2, ref intersectionPointSegment, l0, l1, l2, l3);
											continue;
										}

										intPts2d = InterSections(lineSegment, arcSegment, l2);
										if (intPts2d != null)
										{
											AddIntersectionInOtherExtentsLine(l2, ref pline, ref i, intPts2d[0], 3, ref intersectionPointSegment, l0, l1, l2, l3);
											continue;
										}

										intPts2d = InterSections(lineSegment, arcSegment, l3);
										if (intPts2d != null)
										{
											AddIntersectionInOtherExtentsLine(l3, ref pline, ref i, intPts2d[0], 4, ref intersectionPointSegment, l0, l1, l2, l3);
											continue;
										}
									}
									// start == 1 && end == 0
									else if (startSegmentInsideExtents && !endSegmentInsideExtents)
									{
										// This skip covers a segment whose start the previous step
										// moved onto the border.
										if (endNextSegmentIsNotHit)
										{
											endNextSegmentIsNotHit = false;
											continue;
										}

										Point2d[] intPts2d = null;

										// Example with rectangle (0,0)-(10,10): a line from (5,5)
										// to (5,15) misses l0 and l1 and hits l2 at (5,10), so
										// vertex i+1 becomes (5,10) and intersectionPointSegment
										// becomes 3.
										intPts2d = InterSections(lineSegment, arcSegment, l0);
										if (intPts2d != null)
										{
											// The end vertex is moved to the crossing, and its
											// bulge is set to 0, so the segment that now starts on
											// the border is straight.
											pline.SetPointAt((i + 1) % pline.NumberOfVertices, intPts2d[0]);
											pline.SetBulgeAt((i + 1) % pline.NumberOfVertices, 0);
											endNextSegmentIsNotHit = true;
											intersectionPointSegment = 1;
											continue;
										}

										intPts2d = InterSections(lineSegment, arcSegment, l1);
										if (intPts2d != null)
										{
											pline.SetPointAt((i + 1) % pline.NumberOfVertices, intPts2d[0]);
											pline.SetBulgeAt((i + 1) % pline.NumberOfVertices, 0);
											endNextSegmentIsNotHit = true;
											intersectionPointSegment = 2;
											continue;
										}

										intPts2d = InterSections(lineSegment, arcSegment, l2);
										if (intPts2d != null)
										{
											pline.SetPointAt((i + 1) % pline.NumberOfVertices, intPts2d[0]);
											pline.SetBulgeAt((i + 1) % pline.NumberOfVertices, 0);
											endNextSegmentIsNotHit = true;
											intersectionPointSegment = 3;
											continue;
										}


										intPts2d = InterSections(lineSegment, arcSegment, l3);
										if (intPts2d != null)
										{
											pline.SetPointAt((i + 1) % pline.NumberOfVertices, intPts2d[0]);
											pline.SetBulgeAt((i + 1) % pline.NumberOfVertices, 0);
											endNextSegmentIsNotHit = true;
											intersectionPointSegment = 4;
											continue;
										}

									}
									else
										continue; // start 1 and end 1

								}

								if (instructLimit == true) // debuging
									break;
							}
						}
						catch (Autodesk.AutoCAD.Runtime.Exception exp)
						{
							// A runtime error is shown and rethrown, so the transaction is not
							// committed with a half-clipped polyline.
							AcHelper.ErrorToCmdLine(exp);
							// The message gives the polyline pass count and its current vertex
							// count to help locate the failure.
							AcHelper.WriteMessageToCmdLine(string.Format("Polyline: {0}, NumberOfVertices: {1}, Vertex: {2}", numPolyline, pline.NumberOfVertices, numPolylineVertex1));
							throw;
						}

						if (instructLimit == false)
							break;

						instructLimit = false;
					}
					pline.Draw();
				}
				// A single commit covers every polyline, so an exception rethrown above discards
				// the changes to all polylines in this call.
				tr.Commit();
			}
        }

        /// <summary>
        /// Handles the entry crossing of a segment coming back into the rectangle. If no side was
        /// crossed yet, or the entry is on the side of the last exit, vertex i simply moves to the
        /// crossing. Otherwise one corner vertex is inserted for adjacent sides, or two for
        /// opposite sides, going round whichever way lies nearer the entry point. The crossing then
        /// goes on the vertex after them with bulge 0, and i is advanced past the inserted vertices
        /// so the caller keeps its place.
        /// </summary>
        private static void AddIntersectionInOtherExtentsLine(LineSegment2d line, ref Polyline poly, ref int i, Point2d intersectionPoint,
            int intersectedLine, ref int lastIntersectedLine, 
            LineSegment2d line1, LineSegment2d line2, LineSegment2d line3, LineSegment2d line4)
        {
            if (lastIntersectedLine == intersectedLine || lastIntersectedLine == 0)
            {
                poly.SetPointAt(i, intersectionPoint);
                return;
            }

            var point = Point2d.Origin;

            // Sides are numbered 1 bottom, 2 right, 3 top and 4 left. Over (0,0)-(10,10), an exit
            // on the left followed by an entry on the bottom inserts line4.EndPoint, (0,0), the
            // corner the two sides share.
            if (intersectedLine == 1)
            {
                if (lastIntersectedLine == 4)
                {
                    point = line4.EndPoint;
                }
                else if (lastIntersectedLine == 3)
                {
                    // Opposite sides: after a top exit, an entry at (2,0) is nearer line1's start
                    // (0,0), so the path goes round the left: (0,10) is inserted, then (0,0),
                    // before the crossing.
                    var distance1 = intersectionPoint.GetDistanceTo(line1.StartPoint);
                    var distance2 = intersectionPoint.GetDistanceTo(line1.EndPoint);
                    if (distance1 < distance2)
                    {
                        point = line4.StartPoint;
                        poly.AddVertexAt(i++, point, 0, 0, 0);
                        point = line4.EndPoint;
                    }
                    else
                    {
                        point = line2.EndPoint;
                        poly.AddVertexAt(i++, point, 0, 0, 0);
                        point = line2.StartPoint;
                    }
                }
                else if (lastIntersectedLine == 2)
                {
                    // After an exit on the right, the shared corner (10,0), which is line2's
                    // start, is inserted.
                    point = line2.StartPoint;
                }

                // The corner is added at i; i then moves to the original vertex, which takes the
                // crossing point and a straight bulge.
                poly.AddVertexAt(i++, point, 0, 0, 0);
                poly.SetPointAt(i, intersectionPoint);
                poly.SetBulgeAt(i, 0);
            }
            else if (intersectedLine == 2)
            {
                // Same pattern for the right side: corner (10,0) after a bottom exit, (10,10)
                // after a top exit, and two corners round the bottom or the top after a left exit.
                if (lastIntersectedLine == 1)
                {
                    point = line2.StartPoint;
                }
                else if (lastIntersectedLine == 4)
                {
                    var distance1 = intersectionPoint.GetDistanceTo(line2.StartPoint);
                    var distance2 = intersectionPoint.GetDistanceTo(line2.EndPoint);
                    if (distance1 < distance2)
                    {
                        point = line1.StartPoint;
                        poly.AddVertexAt(i++, point, 0, 0, 0);
                        point = line1.EndPoint;
                    }
                    else
                    {
                        point = line3.EndPoint;
                        poly.AddVertexAt(i++, point, 0, 0, 0);
                        point = line3.StartPoint;
                    }
                }
                else if (lastIntersectedLine == 3)
                {
                    point = line3.StartPoint;
                }

                poly.AddVertexAt(i++, point, 0, 0, 0);
                poly.SetPointAt(i, intersectionPoint);
                poly.SetBulgeAt(i, 0);
            }
            else if (intersectedLine == 3)
            {
                // For the top side: (10,10) after a right exit, (0,10) after a left exit, and
                // after a bottom exit either (10,0) then (10,10), or (0,0) then (0,10).
                if (lastIntersectedLine == 2)
                {
                    point = line3.StartPoint;
                }
                else if (lastIntersectedLine == 1)
                {
                    var distance1 = intersectionPoint.GetDistanceTo(line3.StartPoint);
                    var distance2 = intersectionPoint.GetDistanceTo(line3.EndPoint);
                    if (distance1 < distance2)
                    {
                        point = line2.StartPoint;
                        poly.AddVertexAt(i++, point, 0, 0, 0);
                        point = line2.EndPoint;
                    }
                    else
                    {
                        point = line4.EndPoint;
                        poly.AddVertexAt(i++, point, 0, 0, 0);
                        point = line4.StartPoint;
                    }
                }
                else if (lastIntersectedLine == 4)
                {
                    point = line4.StartPoint;
                }

                poly.AddVertexAt(i++, point, 0, 0, 0);
                poly.SetPointAt(i, intersectionPoint);
                poly.SetBulgeAt(i, 0);
            }
            else if (intersectedLine == 4)
            {
                // For the left side: (0,10) after a top exit, (0,0) after a bottom exit, and after
                // a right exit either (10,10) then (0,10), or (10,0) then (0,0).
                if (lastIntersectedLine == 3)
                {
                    point = line4.StartPoint;
                }
                else if (lastIntersectedLine == 2)
                {
                    var distance1 = intersectionPoint.GetDistanceTo(line4.StartPoint);
                    var distance2 = intersectionPoint.GetDistanceTo(line4.EndPoint);
                    if (distance1 < distance2)
                    {
                        point = line3.StartPoint;
                        poly.AddVertexAt(i++, point, 0, 0, 0);
                        point = line3.EndPoint;
                    }
                    else
                    {
                        point = line1.EndPoint;
                        poly.AddVertexAt(i++, point, 0, 0, 0);
                        point = line1.StartPoint;
                    }
                }
                else if (lastIntersectedLine == 1)
                {
                    point = line1.StartPoint;
                }

                poly.AddVertexAt(i++, point, 0, 0, 0);
                poly.SetPointAt(i, intersectionPoint);
                poly.SetBulgeAt(i, 0);
            }

            // This is reached only after corners were inserted; the early return above leaves
            // lastIntersectedLine unchanged.
            lastIntersectedLine = intersectedLine;
        }

        /// <summary>
        /// Tests whichever of the two segments is non-null against one rectangle side, and returns
        /// null when both are null. Callers treat null as no crossing and use only the first point,
        /// so for an arc crossing a side twice the second crossing is ignored.
        /// </summary>
        private static Point2d[] InterSections(LineSegment2d lineSegment, CircularArc2d arcSegment, LineSegment2d line)
        {
            Point2d[] intPts2d = null;

            if (lineSegment != null)
            {
                intPts2d = lineSegment.IntersectWith(line);
            }
            else if (arcSegment != null)
            {
                intPts2d = (arcSegment.IntersectWith(line));
            }

            return intPts2d;
        }
    }
}
