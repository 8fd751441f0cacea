using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update.Xml;

namespace BELDERIX.IM.CH.InterlisImport.ILI.Attributes
{
    /// <summary>
    /// An angle between start and stop in radians (full circle 2*PI), grads (min 100, max -400) or
    /// degrees (min 90, max -360): the first two arguments tell the unit.
    /// </summary>
    public class Angle : AttributeType
    {
        private readonly double min, max, start, stop;

        public Angle(double min, double max, double start, double stop)
        {
            this.min = min;
            this.max = max;
            this.start = start;
            this.stop = stop;
        }

        public double Start { get { return start; } }
        public double Stop { get { return stop; } }

        internal override bool ValidateValue(ref string value)
        {
            return ValidateNumber(ref value, start, stop);
        }

        internal override void DescribeColumn(TableAttributeNode column)
        {
            column.Type = DataType.Double;
        }

        protected internal override void ToILI(StringBuilder sb, string indention, int level, bool withComments)
        {
            Inline(sb, indention, level);
            sb.Append(min == 100 ? "GRADS " : min == 90 ? "DEGREES " : "RADIANS ");
            sb.Append(Number(start));
            sb.Append(" ");
            sb.Append(Number(stop));
        }
    }
}
