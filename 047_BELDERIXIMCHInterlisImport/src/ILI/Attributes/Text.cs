/*
 * Text type TEXT*n: values of up to n characters pass, the column is a VarChar of length n, and
 * the ILI form is TEXT* followed by n.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update.Xml;

namespace BELDERIX.IM.CH.InterlisImport.ILI.Attributes
{
    /// <summary>TEXT*n: a text of at most n characters.</summary>
    public class Text : AttributeType
    {
        private readonly int length;

        public Text(int length)
        {
            this.length = length;
        }

        public int MaxLength { get { return length; } }

        internal override bool ValidateValue(ref string value)
        {
            // A value of exactly n characters still passes: with n = 10, ten characters pass and
            // eleven fail.
            return value.Length <= length;
        }

        internal override void DescribeColumn(TableAttributeNode column)
        {
            column.Type = DataType.VarChar;
            column.Length = length;
        }

        protected internal override void ToILI(StringBuilder sb, string indention, int level, bool withComments)
        {
            Inline(sb, indention, level);
            sb.Append("TEXT*");
            sb.Append(length);
        }
    }
}
