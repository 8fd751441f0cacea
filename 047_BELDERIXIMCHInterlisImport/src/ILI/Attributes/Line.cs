/*
 * Polyline attribute type holding the allowed segment forms, an optional vertex point type, an
 * optional base and an optional overlap limit. It reports line geometry and gives the vertex type
 * as its point type. ToILI takes the keyword from the virtual Keyword property, so a subclass can
 * reuse the same layout with another keyword.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update.Xml;

namespace BELDERIX.IM.CH.InterlisImport.ILI.Attributes
{
    /// <summary>
    /// POLYLINE WITH (forms) VERTEX pointType [BASE base] [WITHOUT OVERLAPS &gt; cutDef]: a line.
    /// </summary>
    public class Line : AttributeType
    {
        private readonly List<Shape> shapes;
        private readonly AttributeType pointType;
        private readonly string @base;
        private readonly double? overlap;

        public Line(List<Shape> shapes, AttributeType pointType, string @base, double? overlap)
        {
            // A null list becomes an empty one, so Shapes and ToILI never see null; ToILI then
            // writes "WITH ()".
            this.shapes = shapes ?? new List<Shape>();
            this.pointType = pointType;
            this.@base = @base;
            this.overlap = overlap;
        }

        public IList<Shape> Shapes { get { return shapes; } }
        public string Base { get { return @base; } }
        public double? Overlap { get { return overlap; } }

        public override FeatureClassType GeometryType
        {
            get { return FeatureClassType.Line; }
        }

        public override AttributeType PointType
        {
            get { return pointType; }
        }

        protected virtual string Keyword
        {
            get { return "POLYLINE"; }
        }

        protected internal override void ToILI(StringBuilder sb, string indention, int level, bool withComments)
        {
            Inline(sb, indention, level);
            sb.Append(Keyword);
            sb.Append(" WITH (");
            // Forms are separated by ", ", e.g. a straight and an arc shape give "WITH (STRAIGHTS,
            // ARCS)".
            for (int i = 0; i < shapes.Count; ++i)
            {
                if (i != 0)
                    sb.Append(", ");
                shapes[i].ToILI(sb, indention, level, withComments);
            }
            sb.Append(")");
            if (pointType != null)
            {
                sb.Append(" VERTEX ");
                // The vertex type is written on the same line and gets the level as a negative
                // number; Surface applies Math.Abs to the level before indenting, so the depth
                // itself is kept.
                pointType.ToILI(sb, indention, -Math.Abs(level), withComments);
            }
            if (@base != null)
            {
                sb.Append(" BASE ");
                sb.Append(@base);
            }
            // Only written when a cut value was given, e.g. 0.002 gives " WITHOUT OVERLAPS > "
            // followed by Number(0.002).
            if (overlap.HasValue)
            {
                sb.Append(" WITHOUT OVERLAPS > ");
                sb.Append(Number(overlap.Value));
            }
        }
    }
}
