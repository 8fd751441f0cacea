/*
 * Splits each segment of list A into the stretches that segments of list B lie on and the gaps
 * they leave open, and can draw the analysis into the drawing. For every A segment, the public
 * method scans B for pieces touching A's start or end point and for pieces lying wholly on A. It
 * passes the touching ones to the private overload, which copies or rebuilds them into a per-A
 * piece list and removes them from B. It then chains and walks those pieces along A to report the
 * uncovered gaps. Because the overload removes candidates from the caller's B list through ref, a
 * B segment taken by one A segment is not matched by later ones. Drawing only happens when a
 * non-null layer id is given.
 */
using System;
using System.Collections.Generic;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Colors;

namespace BELDERIX.IM.CH.AcadUtil
{
    /// <summary>
    /// Only static methods; no state is kept between calls, and every list is either created per
    /// call or passed in.
    /// </summary>
    public static class AcOverlapedLineSegments
    {
        // ------------------------------------------------------------------    
        public static void search_Overlaped_LineSegments(
            ref List<LineSegment2d> lineSegments_A,
            ref List<LineSegment2d> lineSegments_B,
            out List<LineSegment2d> lineSegments_overlaped,
            out List<LineSegment2d> lineSegments_not_overlaped,
            ObjectId layerId
            )
        {
            // Both output lists are created new on each call, so they hold only this call's
            // results. lineSegments_A is only read, while lineSegments_B loses every start or end
            // candidate the private overload consumes.
            lineSegments_overlaped = new List<LineSegment2d>();
            lineSegments_not_overlaped = new List<LineSegment2d>();
            // Pieces of B found on the current A segment only; it is cleared at the top of each A
            // iteration and shrinks as pieces are chained or walked below.
            List<LineSegment2d> linesInSegment = new List<LineSegment2d>();


            Point2d From_A, To_A, From_B, To_B;

            bool bDrawTheAnalysis = true;
            // A null layer id switches off all drawing, including the candidate highlights in the
            // private overload, which receives this flag.
            if (layerId == ObjectId.Null) { bDrawTheAnalysis = false; }

            AcPolyline plineAnalyse_A = null;
            AcPolyline plineAnalyse_B = null;
            AcPolyline plineAnalyse_NotOverlaped = null;
            AcPolyline plineAnalyse_Overlaped = null;


            if (bDrawTheAnalysis)
            {
                // Each kind of outline gets its own color index and constant width (input A 100,
                // input B 60, gaps 12, overlaps 3), so outlines stacked on the same spot can be
                // told apart on the layer.
                plineAnalyse_A = new AcPolyline();
                plineAnalyse_A.setLayerId(layerId);
                plineAnalyse_A.setColorIndex(1);
                plineAnalyse_A.setConstantWidth(100);

                plineAnalyse_B = new AcPolyline();
                plineAnalyse_B.setLayerId(layerId);
                plineAnalyse_B.setColorIndex(2);
                plineAnalyse_B.setConstantWidth(60);

                plineAnalyse_NotOverlaped = new AcPolyline();
                plineAnalyse_NotOverlaped.setLayerId(layerId);
                plineAnalyse_NotOverlaped.setColorIndex(5);
                plineAnalyse_NotOverlaped.setConstantWidth(12);

                plineAnalyse_Overlaped = new AcPolyline();
                plineAnalyse_Overlaped.setLayerId(layerId);
                plineAnalyse_Overlaped.setColorIndex(6);
                plineAnalyse_Overlaped.setConstantWidth(3);

                // Every input segment of A and B is drawn before the analysis as its own entity:
                // the shared polyline object is emptied before each segment is added and appended.
                foreach (LineSegment2d lineSegment_A in lineSegments_A)
                {
                    From_A = lineSegment_A.StartPoint;
                    plineAnalyse_A.empty();
                    plineAnalyse_A.addLine(lineSegment_A);
                    plineAnalyse_A.CreateAndAppendToDatabase();
                }

                foreach (LineSegment2d lineSegment_B in lineSegments_B)
                {
                    plineAnalyse_B.empty();
                    plineAnalyse_B.addLine(lineSegment_B);
                    plineAnalyse_B.CreateAndAppendToDatabase();
                }
            }



            // Each A segment is handled on its own; every branch below either reports gaps and
            // moves on with continue or falls through to the next A.
            foreach (LineSegment2d lineSegment_A in lineSegments_A)
            {
                linesInSegment.Clear();

                From_A = lineSegment_A.StartPoint;
                To_A = lineSegment_A.EndPoint;

                // The start flags record whether A's start point matched B's start or B's end; the
                // end flags do the same for A's end point. They are handed to the private overload
                // to pick the candidate's far endpoint.
                bool bFoundStartOnStart = false;
                bool bFoundStartOnEnd = false;
                bool bFoundEndOnStart = false;
                bool bFoundEndOnEnd = false;

                // -1 means no candidate yet; because the tests are guarded by < 0, only the first
                // matching B index is kept for each end of A.
                int indexOfStartCandidat = -1;
                int indexOfEndCandidat = -1;

                // B is not changed during this scan, so the recorded indices stay valid until the
                // private call removes the candidates.
                for (int i = 0; i < lineSegments_B.Count; i++)
                {

                    LineSegment2d lineSegment_B = lineSegments_B[i];
                    From_B = lineSegment_B.StartPoint;
                    To_B = lineSegment_B.EndPoint;

                    if (indexOfStartCandidat < 0)
                    {
                        // A start candidate shares A's start point and has its other endpoint on
                        // A, so it runs from A's start into A. Example with A (0,0)-(10,0): B
                        // (0,0)-(4,0) matches start-on-start, and B (4,0)-(0,0) matches
                        // start-on-end.
                        if (From_A == From_B)
                        {
                            if (lineSegment_A.IsOn(To_B))
                            {
                                bFoundStartOnStart = true;
                                indexOfStartCandidat = i;
                            }
                        }
                        else if (From_A == To_B)
                        {
                            if (lineSegment_A.IsOn(From_B))
                            {
                                bFoundStartOnEnd = true;
                                indexOfStartCandidat = i;
                            }
                        }
                    }

                    if (indexOfEndCandidat < 0)
                    {
                        // The end candidate is found the same way at A's end point; one B segment
                        // can be both candidates when it covers A from end to end.
                        if (To_A == From_B)
                        {
                            if (lineSegment_A.IsOn(To_B))
                            {
                                bFoundEndOnStart = true;
                                indexOfEndCandidat = i;
                            }
                        }
                        else if (To_A == To_B)
                        {
                            if (lineSegment_A.IsOn(From_B))
                            {
                                bFoundEndOnEnd = true;
                                indexOfEndCandidat = i;
                            }
                        }
                    }

                    // A B segment that has just become an end candidate is not also collected as
                    // lying inside A.
                    if (indexOfStartCandidat == i || indexOfEndCandidat == i) { continue; }

                    // gleich hier alle Linien zurückmelden, die ebenfalls auf diesem lineSegment liegen
                    if (lineSegment_A.IsOn(From_B) && lineSegment_A.IsOn(To_B))
                    {
                        // While no start candidate is known yet, a piece on A that touches A's end
                        // point is skipped here, and while no end candidate is known, one touching
                        // A's start is skipped. A piece touching neither endpoint, such as
                        // (3,0)-(6,0) on A (0,0)-(10,0), is always collected.
                        if (indexOfStartCandidat < 0)
                        {
                            if (To_A == From_B || To_A == To_B) { continue; }
                        }
                        if (indexOfEndCandidat < 0)
                        {
                            if (From_A == From_B || From_A == To_B) { continue; }
                        }
                        linesInSegment.Add(lineSegment_B);
                    }
                }

                // Runs after the whole B scan, so both candidate indices are final. It appends the
                // candidates, or a piece rebuilt from A's start or to A's end, to linesInSegment
                // and removes them from lineSegments_B. Pieces lying wholly inside A are not
                // removed from B.
                search_Overlaped_LineSegments(
                    indexOfStartCandidat,
                    indexOfEndCandidat,
                    lineSegment_A,
                    ref lineSegments_B,
                    layerId,
                    bDrawTheAnalysis,
                    bFoundStartOnStart,
                    bFoundStartOnEnd,
                    bFoundEndOnStart,
                    bFoundEndOnEnd,
                    ref linesInSegment
                );

                // Every collected piece is reported as overlapped before the list is used up by
                // the chaining and walking below; the rest of this branch only works out the
                // uncovered gaps of A.
                if (linesInSegment.Count > 0)
                {
                    lineSegments_overlaped.AddRange(linesInSegment);

                    // Vevollständige ein zurückgemeldetes linesInSegment
                    bool bAddLineToSegments = false;
                    // lineStart and lineEnd become the last pieces of the chains grown from A's
                    // start and from A's end. bStartOnStart and bEndOnStart record which endpoint
                    // of those pieces was matched, so their free end can be chosen later.
                    LineSegment2d lineStart = null;
                    LineSegment2d lineEnd = null;

                    bool bStartOnStart = false;
                    bool bEndOnStart = false;

                    //  Wenn der Start oder das Ende Eckpunkte (lineSegment_A) verwenden
                    bool bA_hasEnd = true;
                    // The hasEnd flags stay true while a chain is only the single piece at A's
                    // start or end, and turn false once a further piece has been linked to it.
                    bool bB_hasEnd = true;

                    // Finds the piece sharing A's start point, takes it out of linesInSegment as
                    // lineStart, and sets bStartOnStart when its start point was the shared one.
                    if (indexOfStartCandidat >= 0)
                    {
                        bool bStartOnEnd = false;
                        bool bEndOnEnd = false;
                        for (int i = 0; i < linesInSegment.Count; i++)
                        {
                            bStartOnEnd = false;
                            bEndOnEnd = false;

                            LineSegment2d line = linesInSegment[i];
                            if (line.StartPoint == lineSegment_A.StartPoint)
                            {
                                bStartOnEnd = true;
                            }
                            else if (line.EndPoint == lineSegment_A.StartPoint)
                            {
                                bEndOnEnd = true;
                            }
                            if (bStartOnEnd || bEndOnEnd)
                            {
                                lineStart = linesInSegment[i];
                                linesInSegment.RemoveAt(i);
                                if (bStartOnEnd)
                                {
                                    bStartOnStart = true;
                                }
                                break;
                            }
                        }

                        if (lineStart != null)
                        {
                            bAddLineToSegments = true;
                            // Grows the chain: any remaining piece sharing an endpoint with the
                            // current lineStart becomes the new lineStart and is removed. The loop
                            // ends when a full pass links nothing or the list is empty.
                            while (linesInSegment.Count > 0 & bAddLineToSegments)
                            {
                                bAddLineToSegments = false;
                                for (int i = 0; i < linesInSegment.Count; i++)
                                {
                                    bStartOnEnd = false;
                                    bEndOnEnd = false;

                                    LineSegment2d line = linesInSegment[i];
                                    if (line.StartPoint == lineStart.StartPoint)
                                    {
                                        bEndOnEnd = true;
                                    }
                                    else if (line.StartPoint == lineStart.EndPoint)
                                    {
                                        bEndOnEnd = true;
                                    }
                                    else if (line.EndPoint == lineStart.StartPoint)
                                    {
                                        bStartOnEnd = true;
                                    }
                                    else if (line.EndPoint == lineStart.EndPoint)
                                    {
                                        bStartOnEnd = true;
                                    }

                                    if (bStartOnEnd || bEndOnEnd)
                                    {
                                        lineStart = linesInSegment[i];
                                        linesInSegment.RemoveAt(i);
                                        bA_hasEnd = false;
                                        bAddLineToSegments = true;
                                        // True when the new link's end point touched the previous
                                        // link, which makes its start point the far end of the
                                        // chain.
                                        bStartOnStart = bStartOnEnd;
                                        break;
                                    }
                                }
                            }
                        }
                    }


                    // Mirror of the start chain for A's end point; bEndOnStart is set when the
                    // matched piece starts at A's end point.
                    if (indexOfEndCandidat >= 0)
                    {
                        bool bStartOnEnd = false;
                        bool bEndOnEnd = false;
                        for (int i = 0; i < linesInSegment.Count; i++)
                        {
                            bStartOnEnd = false;
                            bEndOnEnd = false;

                            LineSegment2d line = linesInSegment[i];
                            if (line.StartPoint == lineSegment_A.EndPoint)
                            {
                                bStartOnEnd = true;
                            }
                            else if (line.EndPoint == lineSegment_A.EndPoint)
                            {
                                bEndOnEnd = true;
                            }
                            if (bStartOnEnd || bEndOnEnd)
                            {
                                lineEnd = linesInSegment[i];
                                linesInSegment.RemoveAt(i);
                                // When the piece's start point is at A's end, its end point is the
                                // one facing into A.
                                bEndOnStart = bStartOnEnd;
                                break;
                            }
                        }

                        if (lineEnd != null)
                        {
                            bAddLineToSegments = true;
                            while (linesInSegment.Count > 0 & bAddLineToSegments)
                            {
                                bAddLineToSegments = false;
                                for (int i = 0; i < linesInSegment.Count; i++)
                                {
                                    bStartOnEnd = false;
                                    bEndOnEnd = false;

                                    LineSegment2d line = linesInSegment[i];
                                    if (line.StartPoint == lineEnd.StartPoint)
                                    {
                                        bEndOnEnd = true;
                                    }
                                    else if (line.StartPoint == lineEnd.EndPoint)
                                    {
                                        bEndOnEnd = true;
                                    }
                                    else if (line.EndPoint == lineEnd.StartPoint)
                                    {
                                        bStartOnEnd = true;
                                    }
                                    else if (line.EndPoint == lineEnd.EndPoint)
                                    {
                                        bStartOnEnd = true;
                                    }

                                    if (bStartOnEnd || bEndOnEnd)
                                    {
                                        lineEnd = linesInSegment[i];
                                        linesInSegment.RemoveAt(i);
                                        bB_hasEnd = false;
                                        bAddLineToSegments = true;
                                        bEndOnStart = bStartOnEnd;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // With no B segment touching A's start, the gap from A's start to the nearest
                    // piece endpoint is reported as not overlapped. That piece, rebuilt to run
                    // from the reached endpoint to its other end, becomes lineStart. Example: A
                    // (0,0)-(10,0) with only (3,0)-(6,0) found adds the gap (0,0)-(3,0) and makes
                    // lineStart (3,0)-(6,0).
                    if ((indexOfStartCandidat < 0) && (linesInSegment.Count > 0))
                    {
                        //  Anfang und Ende des lineSegmentA noch frei
                        Point2d actPoint = Point2d.Origin;
                        Point2d otherPoint = Point2d.Origin;

                        actPoint = lineSegment_A.StartPoint;
                        //  damit endet die Linie auch auf der Kante Anfangspunkt
                        bool bStartOnEnd = false;
                        int index = -1;
                        double dist;
                        // An endpoint is only chosen when it lies nearer than 99999999.9;
                        // otherwise index stays -1 and no piece is taken.
                        double minDist = 99999999.9;
                        for (int i = 0; i < linesInSegment.Count; i++)
                        {
                            LineSegment2d line = linesInSegment[i];
                            dist = (actPoint).GetDistanceTo(line.StartPoint);
                            if (dist < minDist)
                            {
                                minDist = dist;
                                otherPoint = line.StartPoint;
                                index = i;
                                bStartOnEnd = true;
                            }
                            dist = (actPoint).GetDistanceTo(line.EndPoint);
                            if (dist < minDist)
                            {
                                minDist = dist;
                                otherPoint = line.EndPoint;
                                index = i;
                                bStartOnEnd = false;
                            }
                        }

                        if (index >= 0)
                        {
                            // Analyse
                            LineSegment2d lineSegmentForDrawCorrection = new LineSegment2d(actPoint, otherPoint);
                            lineSegments_not_overlaped.Add(lineSegmentForDrawCorrection);
                            // Fortsetzung des Algorithmus
                            LineSegment2d line = linesInSegment[index];
                            actPoint = otherPoint;
                            if (bStartOnEnd)
                            {
                                otherPoint = line.EndPoint;
                            }
                            else
                            {
                                otherPoint = line.StartPoint;
                            }
                            // lineStart runs from the reached endpoint to the piece's other end,
                            // so its free end is its end point.
                            lineStart = new LineSegment2d(actPoint, otherPoint);
                            // Removed so the walks below do not visit this piece again.
                            linesInSegment.RemoveAt(index);

                            bStartOnStart = true;
                        }
                    }

                    // The same is done for A's end point when no end candidate exists. lineEnd
                    // then runs from the reached endpoint to the piece's other end, and
                    // bEndOnStart keeps its false value, so the closing step below ends the last
                    // gap at lineEnd's end point, the one facing into A.
                    if ((indexOfEndCandidat < 0) && (linesInSegment.Count > 0))
                    {
                        //  Anfang und Ende des lineSegmentA noch frei
                        Point2d actPoint = Point2d.Origin;
                        Point2d otherPoint = Point2d.Origin;

                        actPoint = lineSegment_A.EndPoint;
                        bool bStartOnEnd = false;
                        int index = -1;
                        double dist;
                        double minDist = 99999999.9;
                        for (int i = 0; i < linesInSegment.Count; i++)
                        {
                            LineSegment2d line = linesInSegment[i];
                            dist = (actPoint).GetDistanceTo(line.StartPoint);
                            if (dist < minDist)
                            {
                                minDist = dist;
                                otherPoint = line.StartPoint;
                                index = i;
                                bStartOnEnd = true;
                            }
                            dist = (actPoint).GetDistanceTo(line.EndPoint);
                            if (dist < minDist)
                            {
                                minDist = dist;
                                otherPoint = line.EndPoint;
                                index = i;
                                bStartOnEnd = false;
                            }
                        }

                        if (index >= 0)
                        {
                            // Analyse
                            LineSegment2d lineSegmentForDrawCorrection = new LineSegment2d(actPoint, otherPoint);
                            lineSegments_not_overlaped.Add(lineSegmentForDrawCorrection);
                            // Fortsetzung des Algorithmus
                            LineSegment2d line = linesInSegment[index];
                            actPoint = otherPoint;
                            //  damit endet die Linie auch auf der Kante Endpunkt
                            if (bStartOnEnd)
                            {
                                otherPoint = line.EndPoint;
                            }
                            else
                            {
                                otherPoint = line.StartPoint;
                            }
                            lineEnd = new LineSegment2d(actPoint, otherPoint);
                            linesInSegment.RemoveAt(index);
                        }
                    }

                    if (lineStart != null)
                    {
                        // Runs when a start chain exists and either an end chain exists or no end
                        // candidate was found. It walks from lineStart's free end toward A's end,
                        // reporting each gap, and then finishes this A segment.
                        if (lineEnd != null || (lineEnd == null && indexOfEndCandidat < 0))
                        {
                            //  Wenn nur der Start (oder Start+Ende) gefunden wurde,
                            Point2d actPoint = Point2d.Origin;
                            Point2d nextPoint = Point2d.Origin;

                            // A lone start piece matched by its start point has its end point
                            // free, and one matched by its end point has its start point free.
                            // Once more links are chained, bStartOnStart describes the newest link
                            // instead. For it, the start point is free when its end point touched
                            // the previous link.
                            if (bStartOnStart)
                            {
                                if (bA_hasEnd)
                                {
                                    actPoint = lineStart.EndPoint;
                                }
                                else
                                {
                                    actPoint = lineStart.StartPoint;
                                }
                            }
                            else
                            {
                                if (bA_hasEnd)
                                {
                                    actPoint = lineStart.StartPoint;
                                }
                                else
                                {
                                    actPoint = lineStart.EndPoint;
                                }
                            }

                            bool bStartOnEnd = false;
                            // Greedy walk: each pass takes the remaining piece with an endpoint
                            // closest to actPoint, reports the gap up to that endpoint and moves
                            // actPoint to the piece's other end. Example: actPoint (4,0) with
                            // pieces (7,0)-(8,0) and (5,0)-(6,0) gives gap (4,0)-(5,0), then
                            // actPoint (6,0), then gap (6,0)-(7,0), then actPoint (8,0).
                            while (linesInSegment.Count > 0)
                            {
                                int index = -1;
                                double dist;
                                double minDist = 99999999.9;
                                bStartOnEnd = false;
                                for (int i = 0; i < linesInSegment.Count; i++)
                                {
                                    LineSegment2d line = linesInSegment[i];
                                    dist = (actPoint).GetDistanceTo(line.StartPoint);
                                    if (dist < minDist)
                                    {
                                        minDist = dist;
                                        nextPoint = line.StartPoint;
                                        index = i;
                                        bStartOnEnd = true;
                                    }
                                    dist = (actPoint).GetDistanceTo(line.EndPoint);
                                    if (dist < minDist)
                                    {
                                        minDist = dist;
                                        nextPoint = line.EndPoint;
                                        index = i;
                                        bStartOnEnd = false;
                                    }
                                }
                                // index stays -1 only when every remaining endpoint is at least
                                // 99999999.9 away from actPoint.
                                if (index >= 0)
                                {
                                    LineSegment2d lineSegmentForDrawCorrection = null;

                                    // Touching pieces leave no gap, so no zero-length segment is
                                    // reported.
                                    if (actPoint != nextPoint)
                                    {
                                        // Analyse
                                        lineSegmentForDrawCorrection = new LineSegment2d(actPoint, nextPoint);
                                        lineSegments_not_overlaped.Add(lineSegmentForDrawCorrection);
                                    }
                                    // Vorbereitung Fortsetzung des Algorithmus
                                    LineSegment2d line = linesInSegment[index];
                                    if (bStartOnEnd)
                                    {
                                        actPoint = line.EndPoint;
                                    }
                                    else
                                    {
                                        actPoint = line.StartPoint;
                                    }

                                    linesInSegment.RemoveAt(index);
                                }
                                else
                                {
                                    //  Um Endlosschleife zu verhindern
                                    linesInSegment.RemoveAt(0);
                                }
                            }

                            // The last gap closes at A's end when there is no end chain. Otherwise
                            // it closes at lineEnd's end facing into A: for a lone end candidate,
                            // the endpoint opposite the one that matched. For a chained or
                            // nearest-piece lineEnd, it is the end given by bEndOnStart.
                            if (lineEnd == null)
                            {
                                nextPoint = lineSegment_A.EndPoint;
                            }
                            else
                            {
                                if (bB_hasEnd && indexOfEndCandidat >= 0)
                                {
                                    if (bEndOnStart)
                                    {
                                        nextPoint = lineEnd.EndPoint;
                                    }
                                    else
                                    {
                                        nextPoint = lineEnd.StartPoint;
                                    }
                                }
                                else
                                {
                                    if (bEndOnStart)
                                    {
                                        nextPoint = lineEnd.StartPoint;
                                    }
                                    else
                                    {
                                        nextPoint = lineEnd.EndPoint;
                                    }
                                }
                            }
                            // Continuing here keeps the end-side block below from running a second
                            // walk for this A segment.
                            lineSegments_not_overlaped.Add(new LineSegment2d(actPoint, nextPoint));
                            continue;
                        }

                    }




                    // A non-null lineStart together with a non-null lineEnd always ends in the
                    // block above. This walk therefore only runs when lineStart is null and no
                    // start candidate was found, and it moves from lineEnd's free end toward A's
                    // start.
                    if (lineEnd != null && (lineStart != null || (lineStart == null && indexOfStartCandidat < 0)))
                    {
                        // lineEnd's free end is chosen as in the closing step above: for a lone
                        // end piece, the end opposite the one matched at A's end. For a chained
                        // piece, it is the far end of the newest link.
                        Point2d actPoint = Point2d.Origin;
                        Point2d nextPoint = Point2d.Origin;
                        //  Wenn nur der ende (oder Start+Ende) am Ende gefunden wurde,
                        if (bB_hasEnd)
                        {
                            if (bEndOnStart)
                            {
                                actPoint = lineEnd.EndPoint;
                            }
                            else
                            {
                                actPoint = lineEnd.StartPoint;
                            }
                        }
                        else
                        {
                            if (bEndOnStart)
                            {
                                actPoint = lineEnd.StartPoint;
                            }
                            else
                            {
                                actPoint = lineEnd.EndPoint;
                            }
                        }

                        bool bStartOnEnd = false;
                        // Same greedy nearest-endpoint walk as above, now moving from A's end side
                        // toward A's start.
                        while (linesInSegment.Count > 0)
                        {
                            int index = -1;
                            double dist;
                            double minDist = 99999999.9;
                            bStartOnEnd = false;
                            for (int i = 0; i < linesInSegment.Count; i++)
                            {
                                LineSegment2d line = linesInSegment[i];
                                dist = (actPoint).GetDistanceTo(line.StartPoint);
                                if (dist < minDist)
                                {
                                    minDist = dist;
                                    nextPoint = line.StartPoint;
                                    index = i;
                                    bStartOnEnd = true;
                                }
                                dist = (actPoint).GetDistanceTo(line.EndPoint);
                                if (dist < minDist)
                                {
                                    minDist = dist;
                                    nextPoint = line.EndPoint;
                                    index = i;
                                    bStartOnEnd = false;
                                }
                            }
                            if (index >= 0)
                            {
                                // Analyse
                                LineSegment2d lineSegmentForDrawCorrection = new LineSegment2d(actPoint, nextPoint);
                                lineSegments_not_overlaped.Add(lineSegmentForDrawCorrection);
                                // Fortsetzung des Algorithmus
                                LineSegment2d line = linesInSegment[index];
                                if (bStartOnEnd)
                                {
                                    actPoint = line.EndPoint;
                                }
                                else
                                {
                                    actPoint = line.StartPoint;
                                }

                                linesInSegment.RemoveAt(index);
                            }
                            else
                            {
                                //  Um Endlosschleife zu verhindern
                                linesInSegment.RemoveAt(0);
                            }
                        }

                        // With no lineStart, the final gap reaches back to A's start point.
                        if (lineStart == null)
                        {
                            nextPoint = lineSegment_A.StartPoint;
                        }
                        else if (bStartOnStart)
                        {
                            nextPoint = lineStart.EndPoint;
                        }
                        else
                        {
                            nextPoint = lineStart.StartPoint;
                        }
                        lineSegments_not_overlaped.Add(new LineSegment2d(actPoint, nextPoint));
                        continue;
                    }


                }
                else
                {
                    // No piece of B lies on this A segment, so the whole segment is reported as
                    // not overlapped.
                    lineSegments_not_overlaped.Add(lineSegment_A);
                    continue;
                }


            }

            // Each result piece is drawn as its own entity on the layer: gaps in the
            // not-overlapped style and covered pieces in the overlapped style.
            if (bDrawTheAnalysis)
            {
                //  Zugfehler Analyse
                if (lineSegments_not_overlaped.Count > 0)
                {
                    foreach (LineSegment2d lineSegment_A in lineSegments_not_overlaped)
                    {
                        plineAnalyse_NotOverlaped.empty();
                        plineAnalyse_NotOverlaped.addLine(lineSegment_A);
                        plineAnalyse_NotOverlaped.CreateAndAppendToDatabase();
                    }
                }

                if (lineSegments_overlaped.Count > 0)
                {
                    foreach (LineSegment2d lineSegment_A in lineSegments_overlaped)
                    {
                        plineAnalyse_Overlaped.empty();
                        plineAnalyse_Overlaped.addLine(lineSegment_A);
                        plineAnalyse_Overlaped.CreateAndAppendToDatabase();
                    }
                }
            }

        }

        // ------------------------------------------------------------------    
        private static void search_Overlaped_LineSegments(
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
            // Turns the caller's candidates into pieces on A and consumes them. Both candidates
            // together are copied into linesInSegment unchanged, while a lone start or end
            // candidate is rebuilt to run from A's start or to A's end. Each used candidate is
            // removed from the caller's B list. With no candidate it returns at once and leaves
            // the scanned pieces as they are.
            AcPolyline plineAnalyse_A = null;
            AcPolyline plineAnalyse_B = null;

            if (indexOfStartCandidat < 0 && indexOfEndCandidat < 0)
            {
                //  Segment_A liegt allein auf der Segment_B
                return;
            }

            // The start and end candidates are highlighted with their own color index at width 30,
            // apart from the general input outlines.
            if (bDrawTheAnalysis)
            {
                plineAnalyse_A = new AcPolyline();
                plineAnalyse_A.setLayerId(layerId);
                plineAnalyse_A.setColorIndex(3);
                plineAnalyse_A.setConstantWidth(30);

                plineAnalyse_B = new AcPolyline();
                plineAnalyse_B.setLayerId(layerId);
                plineAnalyse_B.setColorIndex(4);
                plineAnalyse_B.setConstantWidth(30);
            }

            // Both candidates are added as they are. When they are the same B segment, it is added
            // once.
            if (indexOfStartCandidat >= 0 && indexOfEndCandidat >= 0)
            {
                //  Segment_B liegt allein auf der Segment_A
                linesInSegment.Add(lineSegments_B[indexOfStartCandidat]);
                if (indexOfEndCandidat != indexOfStartCandidat)
                {
                    linesInSegment.Add(lineSegments_B[indexOfEndCandidat]);
                }

                if (bDrawTheAnalysis)
                {
                    plineAnalyse_A.empty();
                    plineAnalyse_A.addLine(lineSegments_B[indexOfStartCandidat]);
                    plineAnalyse_A.CreateAndAppendToDatabase();

                    plineAnalyse_B.empty();
                    plineAnalyse_B.addLine(lineSegments_B[indexOfEndCandidat]);
                    plineAnalyse_B.CreateAndAppendToDatabase();
                }

                // The higher index is removed first so the lower index still points at the same
                // element. When both indices are equal, that one segment is removed.
                if (indexOfEndCandidat > indexOfStartCandidat)
                {
                    // The Count checks only guard RemoveAt. The indices come from the caller's
                    // scan of this same list, which has not changed since.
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
                    if (indexOfStartCandidat < lineSegments_B.Count)
                    {
                        lineSegments_B.RemoveAt(indexOfStartCandidat);
                    }
                }
                return;
            }

            // A lone start candidate is rebuilt from A's start to its own far endpoint, so the
            // piece starts at A's start point, which the caller's start-chain search matches
            // against. Example: B (4,0)-(0,0) on A (0,0)-(10,0), found by its end point, gives the
            // piece (0,0)-(4,0).
            if (indexOfStartCandidat >= 0 && indexOfEndCandidat < 0)
            {
                //  Segment_B liegt teilweise auf der Segment_A
                LineSegment2d lineStart = lineSegments_B[indexOfStartCandidat];

                Point2d actStart = Point2d.Origin;

                if (bDrawTheAnalysis)
                {
                    plineAnalyse_A.empty();
                    plineAnalyse_A.addLine(lineSegments_B[indexOfStartCandidat]);
                    plineAnalyse_A.CreateAndAppendToDatabase();
                }

                if (bFoundStartByStart)
                {
                    actStart = lineStart.EndPoint;

                }
                else if (bFoundStartByEnd)
                {
                    actStart = lineStart.StartPoint;

                }

                LineSegment2d segment = new LineSegment2d(segment_A.StartPoint, actStart);
                linesInSegment.Add(segment);

                // Removing the used candidate from B keeps later A segments from matching it
                // again.
                if (indexOfStartCandidat < lineSegments_B.Count)
                {
                    lineSegments_B.RemoveAt(indexOfStartCandidat);
                }
                return;
            }

            // Mirror for a lone end candidate: the piece runs from the candidate's far endpoint to
            // A's end. Example: B (10,0)-(7,0) on A (0,0)-(10,0), found by its start point, gives
            // (7,0)-(10,0).
            if (indexOfStartCandidat < 0 && indexOfEndCandidat >= 0)
            {
                //  Segment_B liegt teilweise auf der Segment_A
                LineSegment2d lineEnd = lineSegments_B[indexOfEndCandidat];

                Point2d actEnd = Point2d.Origin;


                if (bDrawTheAnalysis)
                {
                    plineAnalyse_B.empty();
                    plineAnalyse_B.addLine(lineSegments_B[indexOfEndCandidat]);
                    plineAnalyse_B.CreateAndAppendToDatabase();
                }

                if (bFoundEndByStart)
                {
                    actEnd = lineEnd.EndPoint;

                }
                else if (bFoundEndByEnd)
                {
                    actEnd = lineEnd.StartPoint;

                }

                LineSegment2d segment = new LineSegment2d(actEnd, segment_A.EndPoint);
                linesInSegment.Add(segment);

                if (indexOfEndCandidat < lineSegments_B.Count)
                {
                    lineSegments_B.RemoveAt(indexOfEndCandidat);
                }

                return;
            }
        }
     }

}
