/*
 * A 3D coordinate type: like Coord2D it maps to a point feature, with height bounds added.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update.Xml;

namespace BELDERIX.IM.CH.InterlisImport.ILI.Attributes
{
    /// <summary>COORD3 xMin yMin zMin xMax yMax zMax: a point with height.</summary>
    public class Coord3D : AttributeType
    {
        private readonly double xMin, xMax, yMin, yMax, zMin, zMax;

        /// <summary>
        /// The constructor takes min and max per axis (x, then y, then z), but ToILI writes all
        /// three minima before the three maxima.
        /// </summary>
        public Coord3D(double xMin, double xMax, double yMin, double yMax, double zMin, double zMax)
        {
            this.xMin = xMin;
            this.xMax = xMax;
            this.yMin = yMin;
            this.yMax = yMax;
            this.zMin = zMin;
            this.zMax = zMax;
        }

        /// <summary>
        /// The same Point type as Coord2D; the height does not change the feature class type chosen
        /// here.
        /// </summary>
        public override FeatureClassType GeometryType
        {
            get { return FeatureClassType.Point; }
        }

        protected internal override void ToILI(StringBuilder sb, string indention, int level, bool withComments)
        {
            Inline(sb, indention, level);
            sb.AppendFormat("COORD3 {0} {1} {2} {3} {4} {5}", Number(xMin), Number(yMin), Number(zMin), Number(xMax), Number(yMax), Number(zMax));
        }
    }
}
