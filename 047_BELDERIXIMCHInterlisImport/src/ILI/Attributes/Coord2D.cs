/*
 * A 2D coordinate type that maps to point features. It overrides neither validation nor the column
 * type, so it keeps the base behaviour.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update.Xml;

namespace BELDERIX.IM.CH.InterlisImport.ILI.Attributes
{
    /// <summary>COORD2 xMin yMin xMax yMax: a point.</summary>
    public class Coord2D : AttributeType
    {
        private readonly double xMin, xMax, yMin, yMax;

        /// <summary>
        /// Arguments come in xMin, xMax, yMin, yMax order, while ToILI writes xMin yMin xMax yMax,
        /// so a caller must not pass them in written order.
        /// </summary>
        public Coord2D(double xMin, double xMax, double yMin, double yMax)
        {
            this.xMin = xMin;
            this.xMax = xMax;
            this.yMin = yMin;
            this.yMax = yMax;
        }

        public double XMin { get { return xMin; } }
        public double XMax { get { return xMax; } }
        public double YMin { get { return yMin; } }
        public double YMax { get { return yMax; } }

        /// <summary>
        /// Point makes IAttribute.Type report a geometry and turns off default values.
        /// </summary>
        public override FeatureClassType GeometryType
        {
            get { return FeatureClassType.Point; }
        }

        protected internal override void ToILI(StringBuilder sb, string indention, int level, bool withComments)
        {
            Inline(sb, indention, level);
            sb.AppendFormat("COORD2 {0} {1} {2} {3}", Number(xMin), Number(yMin), Number(xMax), Number(yMax));
        }
    }
}
