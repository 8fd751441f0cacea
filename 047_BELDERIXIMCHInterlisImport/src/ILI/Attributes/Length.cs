/*
 * Length type DIM1 with a lower and an upper bound, which values are checked against through
 * ValidateNumber; it is stored in a double column.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update.Xml;

namespace BELDERIX.IM.CH.InterlisImport.ILI.Attributes
{
    /// <summary>DIM1 min max: a length.</summary>
    public class Length : AttributeType
    {
        private readonly double min, max;

        public Length(double min, double max)
        {
            this.min = min;
            this.max = max;
        }

        internal override bool ValidateValue(ref string value)
        {
            return ValidateNumber(ref value, min, max);
        }

        internal override void DescribeColumn(TableAttributeNode column)
        {
            column.Type = DataType.Double;
        }

        protected internal override void ToILI(StringBuilder sb, string indention, int level, bool withComments)
        {
            Inline(sb, indention, level);
            // Written back as "DIM1 min max", e.g. min 0 and max 100 give DIM1 followed by
            // Number(0) and Number(100).
            sb.AppendFormat("DIM1 {0} {1}", Number(min), Number(max));
        }
    }
}
