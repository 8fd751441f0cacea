/*
 * Converts MapGuide geometry coordinates into AutoCAD 2D and 3D points, evaluates simple FDO
 * expression text into a double, and reads one data property of the current feature-reader row as
 * text. The point converters chain together: each point method hands the point's coordinate to the
 * matching coordinate method. The expression evaluator returns NaN whenever the text cannot be
 * reduced to a number. The property reader reports success with its return value and hands back
 * the text through an out parameter. It reads from whatever row the caller's reader is currently
 * positioned on.
 */
using System;
using System.Windows.Media;
using System.Text;
using System.Windows;

namespace BELDERIX.IM.CH.FdoUtil
{
    public static class AcFdoConvert
    {
        /// <summary>
        /// Converts an FDO (or MapGuide) coordinate to an AutoCAD 2D point
        /// </summary>
        /// <param name="mgCoordi"></param>
        /// <returns></returns>
        public static Autodesk.AutoCAD.Geometry.Point2d MgCoordinate_Point2d(OSGeo.MapGuide.MgCoordinate mgCoordi)
        {
            return new Autodesk.AutoCAD.Geometry.Point2d(mgCoordi.X, mgCoordi.Y);
        }
        public static  Autodesk.AutoCAD.Geometry.Point3d MgCoordinate_Point3d(OSGeo.MapGuide.MgCoordinate mgCoordi)
        {
            // A NaN or infinite Z would carry into AutoCAD geometry, so it is flattened to 0.0 and
            // X and Y are kept.
            if (Double.IsNaN(mgCoordi.Z) || Double.IsInfinity(mgCoordi.Z))
            {
                return new Autodesk.AutoCAD.Geometry.Point3d(mgCoordi.X, mgCoordi.Y, 0.0);
            }
            return new Autodesk.AutoCAD.Geometry.Point3d(mgCoordi.X, mgCoordi.Y, mgCoordi.Z);
        }
        public static Autodesk.AutoCAD.Geometry.Point2d MgPoint_Point2d(OSGeo.MapGuide.MgPoint mgPoint)
        {
            // A null point yields the default Point2d, which is the origin (0,0), instead of
            // throwing.
            return mgPoint != null
                ? MgCoordinate_Point2d(mgPoint.Coordinate)
                : new Autodesk.AutoCAD.Geometry.Point2d();
        }
        public static Autodesk.AutoCAD.Geometry.Point3d MgPoint_Point3d(OSGeo.MapGuide.MgPoint mgPoint)
        {
            return MgCoordinate_Point3d(mgPoint.Coordinate);
        }
        /// <summary>
        /// Convert mathematical expression of the form constNum * FeatProp
        /// </summary>
        /// <param name="expressionText"></param>
        /// <returns></returns>
        public static double ConvertDoubleExpressionFDO(string expressionText)
        {
            OSGeo.FDO.Expression.DataValue dataValue = null;
            // NaN is the "no result" value; any path that assigns nothing returns it unchanged.
            double d = double.NaN;
            try
            {
                OSGeo.FDO.Expression.Expression exp = OSGeo.FDO.Expression.Expression.Parse(expressionText);
                if (exp is OSGeo.FDO.Expression.BinaryExpression)
                {
                    OSGeo.FDO.Expression.BinaryExpression binaryExpression =((OSGeo.FDO.Expression.BinaryExpression)exp);
                    if (binaryExpression.Operation == OSGeo.FDO.Expression.BinaryOperations.Multiply)
                    {
                        d = Convert.ToDouble(binaryExpression.LeftExpression.ToString(), System.Globalization.CultureInfo.InvariantCulture) * Convert.ToDouble(binaryExpression.RightExpression.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                        return d;
                    }
                }
                // Expressions that are not a multiplication are parsed again and expected to be a
                // single literal. Any other expression kind fails this cast, and the general catch
                // handles it, leaving d as NaN.
                dataValue = (OSGeo.FDO.Expression.DataValue)OSGeo.FDO.Expression.Expression.Parse(expressionText);

                // Only the five numeric types are widened to double. Strings, booleans and other
                // literal types match no case and leave NaN.
                switch (dataValue.DataType)
                {
                    case OSGeo.FDO.Schema.DataType.DataType_Decimal:
                        d = ((OSGeo.FDO.Expression.DecimalValue) dataValue).Decimal;
                        break;
                    case OSGeo.FDO.Schema.DataType.DataType_Double:
                        d = ((OSGeo.FDO.Expression.DoubleValue)dataValue).Double;
                        break;
                    case OSGeo.FDO.Schema.DataType.DataType_Int16:
                       d = ((OSGeo.FDO.Expression.Int16Value)dataValue).Int16;
                        break;
                    case OSGeo.FDO.Schema.DataType.DataType_Int32:
                        d = ((OSGeo.FDO.Expression.Int32Value)dataValue).Int32;
                        break;
                    case OSGeo.FDO.Schema.DataType.DataType_Int64:
                        d = ((OSGeo.FDO.Expression.Int64Value)dataValue).Int64;
                        break;
                }
            }
            catch (OSGeo.FDO.Common.Exception)
            {
                // FDO parse errors are mapped to NaN, so callers test the result with double.IsNaN
                // rather than catching.
                return double.NaN;
            }
            catch (Exception exp)
            {
                var errorMessage=string.Format("Method failed:{0} \r\n{1} \r\n{2}",
                        System.Reflection.MethodBase.GetCurrentMethod().ToString(), exp.Message, exp.StackTrace);
            }
            return d;
        }
        public static bool MgDataPropertyDefinition_ToString(ref OSGeo.MapGuide.MgFeatureReader featureReader, ref OSGeo.MapGuide.MgPropertyDefinition propDef, out string propertyValue)
        {
            // The out value is set first so it is "" on every early return.
            propertyValue = "";

            if (propDef == null)
                return false;

            // Only data properties have a scalar value to read; geometry, object and association
            // properties are rejected with false.
            if (propDef.PropertyType != OSGeo.MapGuide.MgFeaturePropertyType.DataProperty)
                return false;
            try
            {
                // The value is read by the property's declared type, and each number is formatted
                // with the current culture's default ToString.
                switch (((OSGeo.MapGuide.MgDataPropertyDefinition)propDef).DataType)
                {
                    case OSGeo.MapGuide.MgPropertyType.Boolean:
                        propertyValue = featureReader.GetBoolean(propDef.Name) ? "1" : "0";
                        // The stored text is bool.ToString(), i.e. "True" or "False".
                        propertyValue = featureReader.GetBoolean(propDef.Name).ToString();
                        break;
                    case OSGeo.MapGuide.MgPropertyType.Byte:
                        propertyValue = featureReader.GetByte(propDef.Name).ToString();
                        break;
                    case OSGeo.MapGuide.MgPropertyType.DateTime:
                        OSGeo.MapGuide.MgDateTime mgDateTime = featureReader.GetDateTime(propDef.Name);
                        propertyValue = mgDateTime.ToString();
                        break;
                    case OSGeo.MapGuide.MgPropertyType.Single:
                        propertyValue = featureReader.GetSingle(propDef.Name).ToString();
                        break;
                    case OSGeo.MapGuide.MgPropertyType.Double:
                        propertyValue = featureReader.GetDouble(propDef.Name).ToString();
                        break;
                    case OSGeo.MapGuide.MgPropertyType.Int16:
                        propertyValue = featureReader.GetInt16(propDef.Name).ToString();
                        break;
                    case OSGeo.MapGuide.MgPropertyType.Int32:
                        Int32 i = featureReader.GetInt32(propDef.Name);
                        propertyValue = i.ToString();
                        break;
                    case OSGeo.MapGuide.MgPropertyType.Int64:
                        propertyValue = featureReader.GetInt64(propDef.Name).ToString();
                        break;
                    case OSGeo.MapGuide.MgPropertyType.String:
                        propertyValue = featureReader.GetString(propDef.Name);
                        break;
                    // Blob, Clob, Feature, Geometry and Raster values are not read. For these the
                    // method still returns true with an empty string.
                    case OSGeo.MapGuide.MgPropertyType.Blob:
                        break;
                    case OSGeo.MapGuide.MgPropertyType.Clob:
                        break;
                    case OSGeo.MapGuide.MgPropertyType.Feature:
                        break;
                    case OSGeo.MapGuide.MgPropertyType.Geometry:
                        break;
                    case OSGeo.MapGuide.MgPropertyType.Raster:
                        break;
                }
            }
            catch (OSGeo.MapGuide.MgException e)
            {
                e.GetType();
                return false;
            }
            return true;
        }
    }
}
