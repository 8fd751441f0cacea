/*
 * Numeric range type: the constructor rejects a lower bound above the upper one, values are
 * checked against both bounds by the base class's ValidateNumber, the column is a double, and the
 * ILI form is "[from .. to]" with both bounds formatted by Number.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update.Xml;

namespace BELDERIX.IM.CH.InterlisImport.ILI.Attributes
{
    /// <summary>[from .. to]: a number in a range.</summary>
    public class Interval : AttributeType
    {
        private readonly double from, to;

        public Interval(double from, double to)
        {
            // Equal bounds are allowed, giving a range of a single value, e.g. [5 .. 5].
            if (from > to)
                throw new MinLargerThanMaxException();
            this.from = from;
            this.to = to;
        }

        public double From { get { return from; } }
        public double To { get { return to; } }

        internal override bool ValidateValue(ref string value)
        {
            return ValidateNumber(ref value, from, to);
        }

        internal override void DescribeColumn(TableAttributeNode column)
        {
            column.Type = DataType.Double;
        }

        protected internal override void ToILI(StringBuilder sb, string indention, int level, bool withComments)
        {
            Inline(sb, indention, level);
            sb.AppendFormat("[{0} .. {1}]", Number(from), Number(to));
        }
    }
}
