/*
 * The INTERLIS DATE type, checked as yyyyMMdd text and stored in a date column.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update.Xml;

namespace BELDERIX.IM.CH.InterlisImport.ILI.Attributes
{
    /// <summary>DATE: a date, written yyyymmdd in the transfer.</summary>
    public class Date : AttributeType
    {
        internal override bool ValidateValue(ref string value)
        {
            DateTime date;
            // Unlike ValidateNumber, this leaves the value unchanged; null, text with separators
            // or a day that does not exist fails.
            return DateTime.TryParseExact(value, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
        }

        internal override void DescribeColumn(TableAttributeNode column)
        {
            column.Type = DataType.Date;
        }

        protected internal override void ToILI(StringBuilder sb, string indention, int level, bool withComments)
        {
            Inline(sb, indention, level);
            sb.Append("DATE");
        }
    }
}
