/*
 * Joins a list of geometries into one geometry. The first LineString is the start line, each later
 * LineString is concatenated onto it with reversal allowed where needed, and items that are not
 * LineStrings are ignored. Null comes back when there is no LineString, when the concatenation
 * yields null, or when building the result throws.
 */
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.PlaneGeometry;
using log4net;
using System;
using System.Collections.Generic;

namespace BELDERIX.IM.CH.Electric.Functions
{
    internal static class ConcatLineHelper
    {
        internal static Autodesk.Map.IM.Graphic.Geometry ConcatLines(List<Autodesk.Map.IM.Graphic.Geometry> geomList, ILog logger)
        {
            List<Autodesk.Map.IM.PlaneGeometry.Line2D> lines = new List<Autodesk.Map.IM.PlaneGeometry.Line2D>();
            Autodesk.Map.IM.PlaneGeometry.Line2D first = null;
            bool isFirst = true;
            foreach (Autodesk.Map.IM.Graphic.Geometry geom in geomList)
            {
                if (geom is Autodesk.Map.IM.Graphic.LineString)
                {
                    Autodesk.Map.IM.Graphic.LineString line = geom as Autodesk.Map.IM.Graphic.LineString;
                    // The first LineString is kept apart because the concatenation is called on
                    // it, with all later lines passed as arguments.
                    if (isFirst)
                    {
                        first = line.ToLine2D();
                        isFirst = false; continue;
                    }
                    lines.Add(line.ToLine2D());
                }
            }
            if (first == null) return null;

            Autodesk.Map.IM.PlaneGeometry.Line2D concatenatedLine = first.GetConcatenatedWith(lines, reverseIfNeeded: true);

            if (concatenatedLine == null) return null;

            try
            {
                return concatenatedLine.BuildGeometry();
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
