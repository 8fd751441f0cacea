/*
 * Splits each segment of list A into the parts covered by segments of list B and the parts left
 * uncovered, using only shared endpoints and the IsOn test. For each A segment, the public method
 * finds B segments touching its start or end (candidates) and B segments lying wholly on it
 * (interior pieces). The private overload turns the candidates into pieces and removes them from
 * B, so later A segments cannot reuse them. Every piece is reported as overlapped, and the gaps
 * are collected by walking between pieces across the A segment. Given a layer, inputs and results
 * are also drawn.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace BELDERIX.AC.API.Entities
{
    public static class AcOverlapedLineSegments
    {
        /// <summary>
        /// This method search if two list of LineSegment contains elements with the same geometry:
        /// </summary>
        /// <param name="lineSegments_A">List of lines of type "Autodesk.AutoCAD.Geometry.LineSegment2d"</param>
        /// <param name="lineSegments_B">List of lines of type "Autodesk.AutoCAD.Geometry.LineSegment2d"</param>
        /// <param name="lineSegments_overlaped">
        /// Out Param: List of lines of the line list "A" that are overlaped by elements in the line list "B"
        /// </param>
        /// <param name="lineSegments_not_overlaped">
        /// Out Param: List of lines of the line list "A" that aren't overlaped by elements in the line list "B"
        /// </param>
        /// <param name="layerId">
        /// The AutoCAD Layer to draw analysis results. If not null, lines are drawn as a help to debug the output.
        /// </param>
        public static void Search_Overlaped_LineSegments(
            ref List<LineSegment2d> lineSegments_A,
            ref List<LineSegment2d> lineSegments_B,
            out List<LineSegment2d> lineSegments_overlaped,
            out List<LineSegment2d> lineSegments_not_overlaped,
            ObjectId layerId)
        {
            // Debug drawing is on exactly when a non-null layer id is passed.
            lineSegments_overlaped = new List<LineSegment2d>();
            lineSegments_not_overlaped = new List<LineSegment2d>();
            List<LineSegment2d> linesInSegment = new List<LineSegment2d>();
            Point2d start, end, start_B, end_B;
            bool isForDebuging = true;
            if (layerId == ObjectId.Null)
            {
                isForDebuging = false;
            }

            // These polylines stay null unless debug drawing is on, and every later use is guarded
            // by that flag.
            AcPolyline? line_a = null;
            AcPolyline? line_b = null;
            AcPolyline? lines_not_overlaped = null;
            AcPolyline? lines_overlaped = null;
            // Draws every A and B segment, each as its own polyline, before any matching. The B
            // list drawn here is the full input, before the helper removes candidates from it.
            // Each AcPolyline is reused by emptying and refilling it between appends.
            if (isForDebuging)
            {
                line_a = new AcPolyline();
                line_a.SetLayerId(layerId);
                line_a.SetColorIndex(1);
                line_a.SetConstantWidth(100);

                line_b = new AcPolyline();
                line_b.SetLayerId(layerId);
                line_b.SetColorIndex(2);
                line_b.SetConstantWidth(60);

                lines_not_overlaped = new AcPolyline();
                lines_not_overlaped.SetLayerId(layerId);
                lines_not_overlaped.SetColorIndex(5);
                lines_not_overlaped.SetConstantWidth(12);

                lines_overlaped = new AcPolyline();
                lines_overlaped.SetLayerId(layerId);
                lines_overlaped.SetColorIndex(6);
                lines_overlaped.SetConstantWidth(3);

                var enumerator = lineSegments_A.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    var item = enumerator.Current;
                    start = item.StartPoint;
                    line_a.Empty();
                    line_a.AddLine(item);
                    line_a.CreateAndAppendToDatabase();
                }
                foreach (var item in lineSegments_B)
                {
                    line_b.Empty();
                    line_b.AddLine(item);
                    line_b.CreateAndAppendToDatabase();
                }
            }

            // Each A segment is handled on its own. Only lineSegments_B carries state between
            // iterations, because candidates consumed for one A segment are removed from it.
            foreach (var seg_a in lineSegments_A)
            {
                linesInSegment.Clear();
                start = seg_a.StartPoint;
                end = seg_a.EndPoint;
                bool foundStartByStart = false;
                bool foundStartByEnd = false;
                bool foundEndByStart = false;
                bool foundEndByEnd = false;
                // Index in lineSegments_B of the first B segment found touching seg_a's start (or
                // end) point with its other end on seg_a, or -1 while none has been found. The
                // four flags record which end of that B segment was the shared one.
                int indexOfStartCandidat = -1;
                int indexOfEndCandidat = -1;
                // Scans lineSegments_B as it stands after earlier A segments have removed their
                // candidates.
                for (int i = 0; i < lineSegments_B.Count; i++)
                {
                    var seg_b = lineSegments_B[i];
                    start_B = seg_b.StartPoint;
                    end_B = seg_b.EndPoint;
                    // Only the first matching B segment becomes the start candidate. Later ones
                    // that also touch the start fall through to the interior test below.
                    if (indexOfStartCandidat < 0)
                    {
                        if (start == start_B)
                        {
                            if (seg_a.IsOn(end_B))
                            {
                                foundStartByStart = true;
                                indexOfStartCandidat = i;
                            }
                        }
                        else if (start == end_B)
                        {
                            if (seg_a.IsOn(start_B))
                            {
                                foundStartByEnd = true;
                                indexOfStartCandidat = i;
                            }
                        }
                    }
                    // The end candidate is chosen the same way at seg_a's end point. A B segment
                    // identical to seg_a is both start and end candidate, with the same index in
                    // both.
                    if (indexOfEndCandidat < 0)
                    {
                        if (end == start_B)
                        {
                            if (seg_a.IsOn(end_B))
                            {
                                foundEndByStart = true;
                                indexOfEndCandidat = i;
                            }
                        }
                        else if (end == end_B)
                        {
                            if (seg_a.IsOn(start_B))
                            {
                                foundEndByEnd = true;
                                indexOfEndCandidat = i;
                            }
                        }
                    }
                    // A B segment that has just become an end candidate is not also collected as
                    // an interior piece.
                    if (indexOfStartCandidat == i || indexOfEndCandidat == i)
                    {
                        continue;
                    }
                    // A B segment with both ends on seg_a is an interior piece, except in the two
                    // cases below.
                    if (seg_a.IsOn(start_B) && seg_a.IsOn(end_B))
                    {
                        // Skipped when it touches seg_a's end while no start candidate exists yet,
                        // or touches seg_a's start while no end candidate exists yet. A segment
                        // can reach this test while touching an end only if an earlier B segment
                        // already took that end's slot.
                        if (indexOfStartCandidat < 0 && (end == start_B || end == end_B))
                        {
                        }
                        else if (indexOfEndCandidat < 0 && (start == start_B || start == end_B))
                        {
                        }
                        else
                        {
                            linesInSegment.Add(seg_b);
                        }
                    }
                }
                // Turns the candidates into pieces in linesInSegment and removes them from
                // lineSegments_B.
                Search_Overlaped_LineSegments(
                    indexOfStartCandidat,
                    indexOfEndCandidat,
                    seg_a,
                    ref lineSegments_B,
                    layerId,
                    isForDebuging,
                    foundStartByStart,
                    foundStartByEnd,
                    foundEndByStart,
                    foundEndByEnd,
                    ref linesInSegment);
                // With pieces found, all of them are reported as overlapped. They are then
                // consumed from linesInSegment while the uncovered gaps between them go to
                // lineSegments_not_overlaped.
                if (linesInSegment.Count > 0)
                {
                    // These include the reoriented copies the helper builds for a single start or
                    // end candidate, not only B's own segments.
                    lineSegments_overlaped.AddRange(linesInSegment);
                    bool isOk = false;
                    LineSegment2d start_candidat = null;
                    LineSegment2d end_candidat = null;
                    bool foundStartCandidatPointByStart = false;
                    bool foundEndCandidatPointByStart = false;
                    // True while start_candidat is still the piece touching seg_a's start point.
                    // It is set false once the chain walk replaces that piece with a connected
                    // one, which flips which of its ends is free. The end-side flag works the same
                    // way.
                    bool segment_a_has_for_start_a_start_point = true;
                    bool segment_a_has_for_end_a_end_point = true;
                    // Takes out the piece containing seg_a's start point. isStart records that the
                    // piece begins there, so its free end is its EndPoint.
                    if (indexOfStartCandidat >= 0)
                    {
                        bool isStart = false;
                        bool isEnd = false;
                        for (int j = 0; j < linesInSegment.Count; j++)
                        {
                            isStart = false;
                            isEnd = false;
                            var seg_item = linesInSegment[j];
                            if (seg_item.StartPoint == seg_a.StartPoint)
                            {
                                isStart = true;
                            }
                            else if (seg_item.EndPoint == seg_a.StartPoint)
                            {
                                isEnd = true;
                            }
                            if (isStart || isEnd)
                            {
                                start_candidat = linesInSegment[j];
                                linesInSegment.RemoveAt(j);
                                foundStartCandidatPointByStart = isStart;
                                if (isStart)
                                {
                                    isOk = true;
                                }
                                break;
                            }
                        }
                        // Follows connected pieces: each pass finds a remaining piece sharing an
                        // endpoint with the current start_candidat, then makes it the new
                        // start_candidat and removes it. This stops when none connects or the list
                        // is empty. foundStartCandidatPointByStart then means the new piece's
                        // EndPoint was the shared one, so its StartPoint is free.
                        if (start_candidat != null)
                        {
                            isOk = true;
                            while (linesInSegment.Count > 0 & isOk)
                            {
                                isOk = false;
                                for (int j = 0; j < linesInSegment.Count; j++)
                                {
                                    isStart = false;
                                    isEnd = false;
                                    var seg_item = linesInSegment[j];
                                    if (seg_item.StartPoint == start_candidat.StartPoint)
                                    {
                                        isEnd = true;
                                    }
                                    else if (seg_item.StartPoint == start_candidat.EndPoint)
                                    {
                                        isEnd = true;
                                    }
                                    else if (seg_item.EndPoint == start_candidat.StartPoint)
                                    {
                                        isStart = true;
                                    }
                                    else if (seg_item.EndPoint == start_candidat.EndPoint)
                                    {
                                        isStart = true;
                                    }
                                    if (isStart || isEnd)
                                    {
                                        start_candidat = linesInSegment[j];
                                        linesInSegment.RemoveAt(j);
                                        segment_a_has_for_start_a_start_point = false;
                                        isOk = true;
                                        foundStartCandidatPointByStart = isStart;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // Same search and chain walk from seg_a's end point. It runs after the start
                    // side, so pieces already taken by the start chain are not available here.
                    if (indexOfEndCandidat >= 0)
                    {
                        bool isStart = false;
                        bool isEnd = false;
                        for (int j = 0; j < linesInSegment.Count; j++)
                        {
                            isStart = false;
                            isEnd = false;
                            var seg_item = linesInSegment[j];
                            if (seg_item.StartPoint == seg_a.EndPoint)
                            {
                                isStart = true;
                            }
                            else if (seg_item.EndPoint == seg_a.EndPoint)
                            {
                                isEnd = true;
                            }
                            if (isStart || isEnd)
                            {
                                end_candidat = linesInSegment[j];
                                linesInSegment.RemoveAt(j);
                                foundEndCandidatPointByStart = isStart;
                                break;
                            }
                        }
                        if (end_candidat != null)
                        {
                            isOk = true;
                            while (linesInSegment.Count > 0 & isOk)
                            {
                                isOk = false;
                                for (int j = 0; j < linesInSegment.Count; j++)
                                {
                                    isStart = false;
                                    isEnd = false;
                                    var seg_item = linesInSegment[j];
                                    if (seg_item.StartPoint == end_candidat.StartPoint)
                                    {
                                        isEnd = true;
                                    }
                                    else if (seg_item.StartPoint == end_candidat.EndPoint)
                                    {
                                        isEnd = true;
                                    }
                                    else if (seg_item.EndPoint == end_candidat.StartPoint)
                                    {
                                        isStart = true;
                                    }
                                    else if (seg_item.EndPoint == end_candidat.EndPoint)
                                    {
                                        isStart = true;
                                    }
                                    if (isStart || isEnd)
                                    {
                                        end_candidat = linesInSegment[j];
                                        linesInSegment.RemoveAt(j);
                                        segment_a_has_for_end_a_end_point = false;
                                        isOk = true;
                                        foundEndCandidatPointByStart = isStart;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // With no start candidate, the piece endpoint nearest seg_a's start marks
                    // where coverage begins. The stretch up to it is uncovered, and that piece
                    // becomes start_candidat, rebuilt to begin at that point.
                    if (indexOfStartCandidat < 0 && linesInSegment.Count > 0)
                    {
                        Point2d pt = Point2d.Origin;
                        Point2d pt_aux = Point2d.Origin;
                        pt = seg_a.StartPoint;
                        bool foundPoint_aux_by_start = false;
                        int indexOfcandidat = -1;
                        // Starting minimum: an endpoint 99999999.9 or more from pt is never
                        // chosen.
                        double minDist = 99999999.9;
                        double tempDist;
                        for (int i = 0; i < linesInSegment.Count; i++)
                        {
                            LineSegment2d seg_item = linesInSegment[i];
                            tempDist = pt.GetDistanceTo(seg_item.StartPoint);
                            if (tempDist < minDist)
                            {
                                minDist = tempDist;
                                pt_aux = seg_item.StartPoint;
                                indexOfcandidat = i;
                                foundPoint_aux_by_start = true;
                            }
                            tempDist = pt.GetDistanceTo(seg_item.EndPoint);
                            if (tempDist < minDist)
                            {
                                minDist = tempDist;
                                pt_aux = seg_item.EndPoint;
                                indexOfcandidat = i;
                                foundPoint_aux_by_start = false;
                            }
                        }
                        if (indexOfcandidat >= 0)
                        {
                            LineSegment2d seg_before = new LineSegment2d(pt, pt_aux);
                            lineSegments_not_overlaped.Add(seg_before);
                            LineSegment2d seg = linesInSegment[indexOfcandidat];
                            pt = pt_aux;
                            if (foundPoint_aux_by_start)
                            {
                                pt_aux = seg.EndPoint;
                            }
                            else
                            {
                                pt_aux = seg.StartPoint;
                            }
                            start_candidat = new LineSegment2d(pt, pt_aux);
                            // remove from the list of object of seg_b
                            linesInSegment.RemoveAt(indexOfcandidat);
                            // start_candidat starts at the point reached, so its free end is its
                            // end point.
                            foundStartCandidatPointByStart = true;
                        }
                    }
                    // Mirror of the block above for seg_a's end point.
                    // foundEndCandidatPointByStart is not assigned here and stays false, so the
                    // final gap test checks indexOfEndCandidat to pick this rebuilt piece's
                    // EndPoint.
                    if (indexOfEndCandidat < 0 && linesInSegment.Count > 0)
                    {
                        Point2d pt = Point2d.Origin;
                        Point2d pt_aux = Point2d.Origin;
                        pt = seg_a.EndPoint;
                        bool foundPoint_aux_by_end = false;
                        int indexOfcandidat = -1;
                        double minDist = 99999999.9;
                        double tempDist;
                        for (int i = 0; i < linesInSegment.Count; i++)
                        {
                            LineSegment2d seg_item = linesInSegment[i];
                            tempDist = pt.GetDistanceTo(seg_item.StartPoint);
                            if (tempDist < minDist)
                            {
                                minDist = tempDist;
                                pt_aux = seg_item.StartPoint;
                                indexOfcandidat = i;
                                foundPoint_aux_by_end = true;
                            }
                            tempDist = pt.GetDistanceTo(seg_item.EndPoint);
                            if (tempDist < minDist)
                            {
                                minDist = tempDist;
                                pt_aux = seg_item.EndPoint;
                                indexOfcandidat = i;
                                foundPoint_aux_by_end = false;
                            }
                        }
                        if (indexOfcandidat >= 0)
                        {
                            LineSegment2d seg_before = new LineSegment2d(pt, pt_aux);
                            lineSegments_not_overlaped.Add(seg_before);
                            LineSegment2d seg = linesInSegment[indexOfcandidat];
                            pt = pt_aux;
                            if (foundPoint_aux_by_end)
                            {
                                pt_aux = seg.EndPoint;
                            }
                            else
                            {
                                pt_aux = seg.StartPoint;
                            }
                            // Rebuilt to begin at the point nearest seg_a's end, so its EndPoint
                            // is the free end facing inward.
                            end_candidat = new LineSegment2d(pt, pt_aux);
                            // remove from the list of object of seg_b
                            linesInSegment.RemoveAt(indexOfcandidat);
                        }
                    }
                    // Walks from the start side toward the end side. This branch needs a start
                    // piece and either an end piece or no end candidate index; if neither branch
                    // applies, no gaps are written for seg_a. Example: seg_a (0,0)-(10,0) with B =
                    // (0,0)-(3,0) and (5,0)-(7,0). The end block writes gap (10,0)-(7,0) and sets
                    // end_candidat (7,0)-(5,0), then pt starts at (3,0) and the final gap is
                    // (3,0)-(5,0).
                    if (start_candidat != null &&
                        (end_candidat != null || (end_candidat == null && indexOfEndCandidat < 0)))
                    {
                        Point2d pt = Point2d.Origin;
                        Point2d pt_aux = Point2d.Origin;
                        // pt becomes start_candidat's free end, where coverage from the start side
                        // stops. That is its EndPoint when the piece begins at seg_a's start, and
                        // the reverse once the chain walk has replaced it.
                        if (segment_a_has_for_start_a_start_point)
                        {
                            if (foundStartCandidatPointByStart)
                            {
                                pt = start_candidat.EndPoint;
                            }
                            else
                            {
                                pt = start_candidat.StartPoint;
                            }
                        }
                        else
                        {
                            if (foundStartCandidatPointByStart)
                            {
                                pt = start_candidat.StartPoint;
                            }
                            else
                            {
                                pt = start_candidat.EndPoint;
                            }
                        }
                        bool isStart = false;
                        // Repeatedly jumps to the nearest endpoint of any remaining piece, records
                        // the gap from pt to it, and moves pt to that piece's other end. Pieces
                        // are thus visited by proximity to the current point.
                        while (linesInSegment.Count > 0)
                        {
                            int indexOfCandidat_aux = -1;
                            double minDist = 99999999.9;
                            double tempDist;
                            isStart = false;
                            for (int i = 0; i < linesInSegment.Count; i++)
                            {
                                LineSegment2d item = linesInSegment[i];
                                tempDist = pt.GetDistanceTo(item.StartPoint);
                                if (tempDist < minDist)
                                {
                                    minDist = tempDist;
                                    pt_aux = item.StartPoint;
                                    indexOfCandidat_aux = i;
                                    isStart = true;
                                }
                                tempDist = pt.GetDistanceTo(item.EndPoint);
                                if (tempDist < minDist)
                                {
                                    minDist = tempDist;
                                    pt_aux = item.EndPoint;
                                    indexOfCandidat_aux = i;
                                    isStart = false;
                                }
                            }
                            // If no endpoint is nearer than the starting minimum, the first piece
                            // is dropped without writing a gap.
                            if (indexOfCandidat_aux >= 0)
                            {
                                LineSegment2d seg = null;
                                // Pieces that touch leave no gap, so no zero-length segment is
                                // written here.
                                if (pt != pt_aux)
                                {
                                    seg = new LineSegment2d(pt, pt_aux);
                                    // Add rest lines to the list of unoverlaped
                                    lineSegments_not_overlaped.Add(seg);
                                }
                                seg = linesInSegment[indexOfCandidat_aux];
                                if (isStart)
                                {
                                    pt = seg.EndPoint;
                                }
                                else
                                {
                                    pt = seg.StartPoint;
                                }
                                // remove from the list of object of seg_b
                                linesInSegment.RemoveAt(indexOfCandidat_aux);
                            }
                            else
                            {
                                //just remove
                                linesInSegment.RemoveAt(0);
                            }
                        }
                        // The walk ends at end_candidat's inward-facing free end, or at seg_a's
                        // end point when there is no end piece.
                        if (end_candidat == null)
                        {
                            pt_aux = seg_a.EndPoint;
                        }
                        else
                        {
                            // For an end piece found by index and not replaced in the chain walk,
                            // foundEndCandidatPointByStart means it begins at seg_a's end, so its
                            // EndPoint faces inward. Otherwise the flag has its chain-walk
                            // meaning, or for a piece rebuilt from the nearest endpoint it is
                            // false and selects that piece's EndPoint.
                            if (segment_a_has_for_end_a_end_point && indexOfEndCandidat >= 0)
                            {
                                if (foundEndCandidatPointByStart)
                                {
                                    pt_aux = end_candidat.EndPoint;
                                }
                                else
                                {
                                    pt_aux = end_candidat.StartPoint;
                                }
                            }
                            else
                            {
                                if (foundEndCandidatPointByStart)
                                {
                                    pt_aux = end_candidat.StartPoint;
                                }
                                else
                                {
                                    pt_aux = end_candidat.EndPoint;
                                }
                            }
                        }
                        lineSegments_not_overlaped.Add(new LineSegment2d(pt, pt_aux));
                    }
                    else if (end_candidat != null && 
                        ((start_candidat != null || (start_candidat == null && indexOfStartCandidat < 0))))
                    {
                        // Reached only when start_candidat is null, end_candidat is set, and no
                        // start candidate index was found. It walks from end_candidat's free end
                        // toward seg_a's start. The first assignments to pt are replaced by the
                        // ones that follow.
                        Point2d pt = Point2d.Origin;
                        Point2d pt_aux = Point2d.Origin;
                        if (foundEndCandidatPointByStart)
                        {
                            pt = end_candidat.EndPoint;
                        }
                        else
                        {
                            pt = end_candidat.StartPoint;
                        }
                        if (segment_a_has_for_end_a_end_point)
                        {
                            if (foundEndCandidatPointByStart)
                            {
                                pt = end_candidat.EndPoint;
                            }
                            else
                            {
                                pt = end_candidat.StartPoint;
                            }
                        }
                        else
                        {
                            if (foundEndCandidatPointByStart)
                            {
                                pt = end_candidat.StartPoint;
                            }
                            else
                            {
                                pt = end_candidat.EndPoint;
                            }
                        }

                        bool isStart = false;
                        while (linesInSegment.Count > 0)
                        {
                            int indexOfCandidat_aux = -1;
                            double minDist = 99999999.9;
                            double tempDist;
                            isStart = false;
                            for (int i = 0; i < linesInSegment.Count; i++)
                            {
                                LineSegment2d item = linesInSegment[i];
                                tempDist = pt.GetDistanceTo(item.StartPoint);
                                if (tempDist < minDist)
                                {
                                    minDist = tempDist;
                                    pt_aux = item.StartPoint;
                                    indexOfCandidat_aux = i;
                                    isStart = true;
                                }
                                tempDist = pt.GetDistanceTo(item.EndPoint);
                                if (tempDist < minDist)
                                {
                                    minDist = tempDist;
                                    pt_aux = item.EndPoint;
                                    indexOfCandidat_aux = i;
                                    isStart = false;
                                }
                            }
                            if (indexOfCandidat_aux >= 0)
                            {
                                LineSegment2d seg = new LineSegment2d(pt, pt_aux);
                                // Add rest lines to the list of unoverlaped
                                lineSegments_not_overlaped.Add(seg);
                                seg = linesInSegment[indexOfCandidat_aux];
                                if (isStart)
                                {
                                    pt = seg.EndPoint;
                                }
                                else
                                {
                                    pt = seg.StartPoint;
                                }
                                // remove from the list of object of seg_b
                                linesInSegment.RemoveAt(indexOfCandidat_aux);
                            }
                            else
                            {
                                //just remove
                                linesInSegment.RemoveAt(0);
                            }
                        }
                        // The last gap ends at seg_a's start point, or at start_candidat's free
                        // end if one exists.
                        if (start_candidat == null)
                        {
                            pt_aux = seg_a.StartPoint;
                        }
                        else
                        {
                            if (foundStartCandidatPointByStart)
                            {
                                pt_aux = start_candidat.EndPoint;
                            }
                            else
                            {
                                pt_aux = start_candidat.StartPoint;
                            }
                        }
                        lineSegments_not_overlaped.Add(new LineSegment2d(pt, pt_aux));
                    }
                }
                else
                {
                    // No B segment lies on seg_a, so the whole segment is uncovered.
                    lineSegments_not_overlaped.Add(seg_a);
                }
            }
            // Results are drawn only after every A segment is processed, with uncovered parts and
            // overlapped pieces each as separate polylines.
            if (isForDebuging)
            {
                if (lineSegments_not_overlaped.Count > 0)
                {
                    foreach (var item in lineSegments_not_overlaped)
                    {
                        lines_not_overlaped.Empty();
                        lines_not_overlaped.AddLine(item);
                        lines_not_overlaped.CreateAndAppendToDatabase();
                    }
                }
                if (lineSegments_overlaped.Count > 0)
                {
                    foreach (var item in lineSegments_overlaped)
                    {
                        lines_overlaped.Empty();
                        lines_overlaped.AddLine(item);
                        lines_overlaped.CreateAndAppendToDatabase();
                    }
                }
            }
        } // Search_Overlaped_LineSegments
        /// <summary>
        /// Converts the start and end candidates found for segment_A into pieces in linesInSegment,
        /// and removes them from the caller's lineSegments_B so no later A segment matches them
        /// again. Interior pieces stay in B. With no candidate it returns before creating any debug
        /// polylines.
        /// </summary>
        private static void Search_Overlaped_LineSegments(
            int indexOfStartCandidat,
            int indexOfEndCandidat,
            LineSegment2d segment_A,
            ref List<LineSegment2d> lineSegments_B,
            ObjectId layerId,
            bool bDrawTheAnalysis,
            bool bFoundStartByStart,
            bool bFoundStartByEnd,
            bool bFoundEndByStart,
            bool bFoundEndByEnd,
            ref List<LineSegment2d> linesInSegment)
        {
            AcPolyline? candidat_01 = null;
            AcPolyline? candidat_02 = null;
            if (indexOfStartCandidat < 0 && indexOfEndCandidat < 0)
            {
                return;
            }
            // Candidate polylines are drawn before the candidates are removed from B.
            if (bDrawTheAnalysis)
            {
                candidat_01 = new AcPolyline();
                candidat_01.SetLayerId(layerId);
                candidat_01.SetColorIndex(3);
                candidat_01.SetConstantWidth(30);
                candidat_02 = new AcPolyline();
                candidat_02.SetLayerId(layerId);
                candidat_02.SetColorIndex(4);
                candidat_02.SetConstantWidth(30);
            }
            // Both ends covered: the B segments are added with their own orientation, and a single
            // segment that is both candidates is added once.
            if (indexOfStartCandidat >= 0 && indexOfEndCandidat >= 0)
            {
                // add the two linesegments that content these points to a list of
                // linesegments that are sureley overlaped in the original list
                linesInSegment.Add(lineSegments_B[indexOfStartCandidat]);
                if (indexOfEndCandidat != indexOfStartCandidat)
                {
                    linesInSegment.Add(lineSegments_B[indexOfEndCandidat]);
                }
                if (bDrawTheAnalysis)
                {
                    candidat_01.Empty();
                    candidat_01.AddLine(lineSegments_B[indexOfStartCandidat]);
                    candidat_01.CreateAndAppendToDatabase();
                    candidat_02.Empty();
                    candidat_02.AddLine(lineSegments_B[indexOfEndCandidat]);
                    candidat_02.CreateAndAppendToDatabase();
                }

                // remove those two members listed from the original list of linesegments
                if (indexOfEndCandidat > indexOfStartCandidat)
                {
                    // The larger index is removed first so the smaller one still refers to the
                    // same element. The bounds checks skip a removal whose index is no longer in
                    // range.
                    if (indexOfEndCandidat < lineSegments_B.Count)
                    {
                        lineSegments_B.RemoveAt(indexOfEndCandidat);
                    }
                    if (indexOfStartCandidat < lineSegments_B.Count)
                    {
                        lineSegments_B.RemoveAt(indexOfStartCandidat);
                    }
                }
                else if (indexOfStartCandidat > indexOfEndCandidat)
                {
                    if (indexOfStartCandidat < lineSegments_B.Count)
                    {
                        lineSegments_B.RemoveAt(indexOfStartCandidat);
                    }
                    if (indexOfEndCandidat < lineSegments_B.Count)
                    {
                        lineSegments_B.RemoveAt(indexOfEndCandidat);
                    }
                }
                else
                {
                    // Both candidates share one index, so one removal.
                    if (indexOfStartCandidat < lineSegments_B.Count)
                    {
                        lineSegments_B.RemoveAt(indexOfStartCandidat);
                    }
                }
            }
            else if (indexOfStartCandidat >= 0 && indexOfEndCandidat < 0)
            {
                // Only the start is covered: the piece is rebuilt from segment_A's start to the
                // candidate's other end, so it always begins at the shared point.
                LineSegment2d seg = lineSegments_B[indexOfStartCandidat];
                Point2d pt = Point2d.Origin;
                if (bDrawTheAnalysis)
                {
                    candidat_01.Empty();
                    candidat_01.AddLine(lineSegments_B[indexOfStartCandidat]);
                    candidat_01.CreateAndAppendToDatabase();
                }
                // Example: for segment_A starting at (0,0), candidate (3,0)-(0,0) was found by its
                // end, so pt = (3,0) and the piece becomes (0,0)-(3,0).
                if (bFoundStartByStart)
                {
                    pt = seg.EndPoint;
                }
                else if (bFoundStartByEnd)
                {
                    pt = seg.StartPoint;
                }
                LineSegment2d new_start = new LineSegment2d(segment_A.StartPoint, pt);
                linesInSegment.Add(new_start);
                if (indexOfStartCandidat < lineSegments_B.Count)
                {
                    lineSegments_B.RemoveAt(indexOfStartCandidat);
                }
            }
            else if (indexOfStartCandidat < 0 && indexOfEndCandidat >= 0)
            {
                // Only the end is covered: the piece is rebuilt from the candidate's far end to
                // segment_A's end, so it always ends at the shared point and its StartPoint is
                // free.
                LineSegment2d seg = lineSegments_B[indexOfEndCandidat];
                Point2d pt = Point2d.Origin;
                if (bDrawTheAnalysis)
                {
                    candidat_02.Empty();
                    candidat_02.AddLine(lineSegments_B[indexOfEndCandidat]);
                    candidat_02.CreateAndAppendToDatabase();
                }
                if (bFoundEndByStart)
                {
                    pt = seg.EndPoint;
                }
                else if (bFoundEndByEnd)
                {
                    pt = seg.StartPoint;
                }
                LineSegment2d new_start = new LineSegment2d(pt, segment_A.EndPoint);
                linesInSegment.Add(new_start);
                if (indexOfEndCandidat < lineSegments_B.Count)
                {
                    lineSegments_B.RemoveAt(indexOfEndCandidat);
                }
            }
        } // Search_Overlaped_LineSegments(startcandidat, endcandidat, seg_01...)
    }
}
