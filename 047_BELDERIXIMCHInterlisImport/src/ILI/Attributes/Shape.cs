/*
 * One segment form of a line, built from a SegmentType and, for a form of its own, a name. ToILI
 * writes STRAIGHTS or ARCS for the two built-in kinds and the stored name for any other.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update.Xml;

namespace BELDERIX.IM.CH.InterlisImport.ILI.Attributes
{
    /// <summary>One segment form a line may have: STRAIGHTS, ARCS or a named form of its own.</summary>
    public class Shape : ILIBase
    {
        public enum SegmentType
        {
            Straight,
            Arc,
            Custom,
        }

        private readonly SegmentType type;
        private readonly string name;

        /// <summary>
        /// For Straight and Arc the name is left null; ToILI never writes it for those kinds.
        /// </summary>
        public Shape(SegmentType type)
            : this(type, null)
        { }

        public Shape(SegmentType type, string name)
        {
            this.type = type;
            this.name = name;
        }

        public SegmentType Type { get { return type; } }
        public string Name { get { return name; } }

        protected internal override void ToILI(StringBuilder sb, string indention, int level, bool withComments)
        {
            // A Custom shape without a name appends nothing, since StringBuilder.Append of a null
            // string adds no text.
            sb.Append(type == SegmentType.Straight ? "STRAIGHTS" : type == SegmentType.Arc ? "ARCS" : name);
        }
    }
}
