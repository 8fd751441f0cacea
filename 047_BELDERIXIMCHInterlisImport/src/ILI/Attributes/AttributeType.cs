using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update.Xml;

namespace BELDERIX.IM.CH.InterlisImport.ILI.Attributes
{
    /// <summary>
    /// The type of an attribute or domain. Geometry types (coordinates, lines, surfaces) answer their
    /// feature class type; the others are plain columns.
    /// </summary>
    public abstract class AttributeType : ILIBase
    {
        /// <summary>The geometry the type stands for; Attribute for a plain value.</summary>
        public virtual FeatureClassType GeometryType
        {
            get { return FeatureClassType.Attribute; }
        }

        /// <summary>The type of the vertices of a line or surface; null for other types.</summary>
        public virtual AttributeType PointType
        {
            get { return null; }
        }

        /// <summary>Checks (and may rewrite) a value given for this type as text.</summary>
        internal virtual bool ValidateValue(ref string value)
        {
            return true;
        }

        /// <summary>Sets the data type of the column that holds a value of this type.</summary>
        internal virtual void DescribeColumn(TableAttributeNode column)
        {
            column.Type = DataType.VarChar;
            column.Length = 255;
        }

        internal static string Number(double value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        internal static bool ValidateNumber(ref string value, double min, double max)
        {
            double d;
            if (!double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                return false;
            value = Number(d);
            return d >= Math.Min(min, max) && d <= Math.Max(min, max);
        }

        /// <summary>Plain types go inline: a negative level writes no indention.</summary>
        protected void Inline(StringBuilder sb, string indention, int level)
        {
            if (level > 0)
                Indent(sb, indention, level);
        }
    }
}
