/*
 * Static helpers that turn MapGuide coordinates and points into AutoCAD Point2d/Point3d values,
 * turn an FDO expression string into a double, and read one data property of the current feature
 * as text. The point helpers chain: the MgPoint variants delegate to the MgCoordinate variants, so
 * the Z clean-up in MgCoordinate_Point3d also applies to points. ConvertDoubleExpressionFDO and
 * MgDataPropertyDefinition_ToString report failure instead of throwing, the first with NaN and the
 * second with a false return. No state is kept between calls.
 */
using System;
using System.Globalization;
using OSGeo.MapGuide;
using Autodesk.AutoCAD.Geometry;
using OSGeo.FDO;
using OSGeo.FDO.Expression;
using System.Diagnostics;
using OSGeo.FDO.Common;
using OSGeo.FDO.Geometry;
using OSGeo.FDO.Schema;

namespace BELDERIX.IM.API.Modules.DynamicLabels
{
    //*--------------------------------------------------------------------------------------

    /// <summary>
    /// Provides conversions from FDO/MapGuide classes to AutoCAD classes (static).
    /// </summary>
    //*--------------------------------------------------------------------------------------
    public static class AcFdoConvert
    {
        //*--------------------------------------------------------------------------------------
        public static Point2d MgCoordinate_Point2d(MgCoordinate mgCoordi)
        {
            // Z is dropped; X and Y are copied as they are.
            return new Point2d(mgCoordi.X, mgCoordi.Y);
        }


        //*--------------------------------------------------------------------------------------
        public static Point3d MgCoordinate_Point3d(MgCoordinate mgCoordi)
        {
            // A missing or unbounded Z (NaN or ±Infinity) becomes 0, so the AutoCAD point gets a
            // finite elevation in both branches; e.g. (10, 20, NaN) gives (10, 20, 0).
            if ((double.IsNaN(mgCoordi.Z)) || double.IsInfinity(mgCoordi.Z))
            {
                return new Point3d(mgCoordi.X, mgCoordi.Y, 0);
            }
            else
            {
                return new Point3d(mgCoordi.X, mgCoordi.Y, mgCoordi.Z);
            }
        }


        //*--------------------------------------------------------------------------------------
        public static Point2d MgPoint_Point2d(MgPoint mgPoint)
        {
            if (mgPoint != null)
            {
                return AcFdoConvert.MgCoordinate_Point2d(mgPoint.Coordinate);
            }
            else
            {
                // A null point yields the default Point2d, the origin (0,0), rather than an
                // exception, so callers cannot tell it apart from a real point at the origin.
                return new Point2d();
            }
        }


        //*--------------------------------------------------------------------------------------
        public static Point3d MgPoint_Point3d(MgPoint mgPoint)
        {
            // Goes through MgCoordinate_Point3d, so a NaN or infinite Z is flattened to 0 here as
            // well.
            return AcFdoConvert.MgCoordinate_Point3d(mgPoint.Coordinate);
        }


        //*--------------------------------------------------------------------------------------
        public static double ConvertDoubleExpressionFDO(string expressionText)
        {
            DataValue dataValue = null;
            // NaN is the failure value: it stays unless a branch below assigns a number, so
            // callers should test the result with double.IsNaN.
            double retVal = double.NaN;

            try
            {
                // convert string to expression different types such as: int, double,...
                OSGeo.FDO.Expression.Expression expression = OSGeo.FDO.Expression.Expression.Parse(expressionText);
                // check if it's an expression
                if (expression is OSGeo.FDO.Expression.BinaryExpression)
                {
                    // Only a product is evaluated here: each operand's text is converted with the
                    // invariant culture (dot as decimal separator), so operands that print as 2
                    // and 3.5 give 7. Other operators fall through to the cast below.
                    BinaryExpression binaryExpression = (OSGeo.FDO.Expression.BinaryExpression)expression;
                    // check what operation 
                    if (binaryExpression.Operation == BinaryOperations.BinaryOperations_Multiply)
                    {
                        retVal = Convert.ToDouble(binaryExpression.LeftExpression.ToString(), CultureInfo.InvariantCulture) * Convert.ToDouble(binaryExpression.RightExpression.ToString(), CultureInfo.InvariantCulture);
                        return retVal;
                    }
                }
                // The text is parsed again and cast directly; anything that is not a literal value
                // (an identifier, a function call, a sum) fails the cast, the general catch takes
                // it, and the method returns NaN.
                dataValue = (DataValue)OSGeo.FDO.Expression.Expression.Parse(expressionText);
                // check if it's a valid number
                switch (dataValue.DataType)
                {
                    // Summary:
                    //    Represents the decimal number data type
                    case DataType.DataType_Decimal:
                        retVal = ((DecimalValue)dataValue).Decimal;
                        break;
                    // Summary:
                    //    Represents the double precision floating point number data type
                    case DataType.DataType_Double:
                        retVal = ((DoubleValue)dataValue).Double;
                        break;
                    // Summary:
                    //    Represents the 16-bit integer number data type
                    case DataType.DataType_Int16:
                        retVal = ((Int16Value)dataValue).Int16;
                        break;
                    // Summary:
                    //    Represents the 32-bit integer number data type
                    case DataType.DataType_Int32:
                        retVal = ((Int32Value)dataValue).Int32;
                        break;
                    // Summary:
                    //    Represents the 64-bit integer number data type
                    case DataType.DataType_Int64:
                        retVal = ((Int64Value)dataValue).Int64;
                        break;
                    // Other literal types, such as strings, booleans or dates, leave retVal at
                    // NaN.
                    default:
                        break;
                }
            }
            catch (OSGeo.FDO.Common.Exception)
            {
                // Parse errors raised by FDO map to NaN.
                retVal = double.NaN;
            }
            catch (System.Exception ex)
            {
                string message = string.Format("Method failed:{0} \r\n{1} \r\n{2}", System.Reflection.MethodBase.GetCurrentMethod().ToString(), ex.Message, ex.StackTrace);
            }
            // Reached after either catch; a failure before any assignment leaves NaN.
            return retVal;
        }


        //*--------------------------------------------------------------------------------------
        public static bool MgDataPropertyDefinition_ToString(ref MgFeatureReader featureReader, ref MgPropertyDefinition propDef, out string propertyValue)
        {
            // Set first so the out value is defined on every return path; it stays empty for the
            // false returns and for the types that are not read.
            propertyValue = "";
            // Only data properties are handled; geometry, association or other property kinds
            // return false without touching the reader.
            if ((propDef == null) || (propDef.PropertyType != MgFeaturePropertyType.DataProperty))
            {
                return false;
            }

            try
            {
                // The check above ensures propDef is a data property before this cast; each case
                // reads the value from the reader's current feature by property name.
                switch (((MgDataPropertyDefinition)propDef).DataType)
                {
                    //*--------------------------------------------------------------------------------------
                    case MgPropertyType.Boolean:
                        propertyValue = featureReader.GetBoolean(propDef.Name) ? "1" : "0";
                        // The text finally kept comes from bool.ToString, i.e. "True" or "False".
                        bool propValBool = featureReader.GetBoolean(propDef.Name);
                        propertyValue = propValBool.ToString();
                        break;

                    //*--------------------------------------------------------------------------------------
                    case MgPropertyType.Byte:
                        propertyValue = featureReader.GetByte(propDef.Name).ToString();
                        break;

                    //*--------------------------------------------------------------------------------------
                    case MgPropertyType.DateTime:
                        MgDateTime propValDateTime = featureReader.GetDateTime(propDef.Name);
                        propertyValue = propValDateTime.ToString();
                        break;

                    //*--------------------------------------------------------------------------------------
                    case MgPropertyType.Single:
                        propertyValue = featureReader.GetSingle(propDef.Name).ToString();
                        break;

                    //*--------------------------------------------------------------------------------------
                    case MgPropertyType.Double:

                        // Numbers are formatted with the current culture, so a Double 1.5 comes
                        // out as "1,5" where the comma is the decimal separator.
                        propertyValue = featureReader.GetDouble(propDef.Name).ToString();
                        break;

                    //*--------------------------------------------------------------------------------------
                    case MgPropertyType.Int16:

                        propertyValue = featureReader.GetInt16(propDef.Name).ToString();
                        break;

                    //*--------------------------------------------------------------------------------------
                    case MgPropertyType.Int32:
                        propertyValue = featureReader.GetInt32(propDef.Name).ToString();
                        break;

                    //*--------------------------------------------------------------------------------------
                    case MgPropertyType.Int64:

                        propertyValue = featureReader.GetInt64(propDef.Name).ToString();
                        break;

                    //*--------------------------------------------------------------------------------------
                    case MgPropertyType.String:

                        propertyValue = featureReader.GetString(propDef.Name);
                        break;

                    //*--------------------------------------------------------------------------------------
                    case MgPropertyType.Blob:

                        // Large-object, feature, geometry and raster types are not read and keep
                        // the empty string.
                        break;

                    //*--------------------------------------------------------------------------------------
                    case MgPropertyType.Clob:

                        break;

                    //*--------------------------------------------------------------------------------------
                    case MgPropertyType.Feature:

                        break;

                    //*--------------------------------------------------------------------------------------
                    case MgPropertyType.Geometry:

                        break;

                    //*--------------------------------------------------------------------------------------
                    case MgPropertyType.Raster:

                        break;

                    //*--------------------------------------------------------------------------------------
                    default:
                        break;
                }

            }
            catch (MgException ex)
            {
                // Any MapGuide exception raised while reading returns false instead of
                // propagating; other exception types are not caught here.
                ex.GetType();
                return false;
            }

            // True means the property kind was accepted, not that text was produced: the skipped
            // types also return true with an empty string.
            return true;
        }


    }
}
