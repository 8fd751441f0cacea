/*
 * Converts MapGuide coordinates and points to AutoCAD Point2d and Point3d values, evaluates FDO
 * expression text to a double, and renders a feature reader's current data property as text.
 * ConvertDoubleExpressionFDO is the entry point for expressions. It parses the text and sends
 * binary expressions to ConvertBinaryExpressionFDO, which recurses through nested operands; it
 * sends single literals to ConvertDoubleExpressionText. Unsupported data types and operations give
 * double.NaN, and exceptions are caught only in ConvertDoubleExpressionFDO. The class holds no
 * state.
 */
using System;
using System.Text;

using OSGeo.FDO.Expression;
using OSGeo.FDO.Schema;

using OSGeo.MapGuide;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using BELDERIX.IM.CH.AcadUtil;



namespace BELDERIX.IM.CH.AcFdoUtil
{
    public static class AcFdoConvert
    {

        #region method


        #region MgCoordinate
        public static Point2d MgCoordinate_Point2d(MgCoordinate mgCoordi)
        {
            Point2d pt = new Point2d(mgCoordi.X, mgCoordi.Y);
            return pt;
        }

        /// <summary>
        /// A Z that is NaN or ±Infinity is replaced by 0.0, so the returned point always has a
        /// finite Z. X and Y are passed through unchecked.
        /// </summary>
        public static Point3d MgCoordinate_Point3d(MgCoordinate mgCoordi)
        {
            if (Double.IsNaN(mgCoordi.Z) || Double.IsInfinity(mgCoordi.Z))
            {
                return new Point3d(mgCoordi.X, mgCoordi.Y, 0.0);
            }
            else
            {
                Point3d pt = new Point3d(mgCoordi.X, mgCoordi.Y, mgCoordi.Z);
                return pt;
            }
        }
        #endregion


        #region MgPoint
        public static Point2d MgPoint_Point2d(MgPoint mgPoint)
        {
            // A null argument fails this type test and falls through to the default Point2d, the
            // origin (0,0). Any non-null MgPoint takes the coordinate path.
            if( mgPoint is  MgPoint)
            { 
                return MgCoordinate_Point2d(mgPoint.Coordinate);
            }
            Point2d pt = new Point2d();
            return pt;
        }

        /// <summary>
        /// The argument must be non-null, because Coordinate is read directly without the type test
        /// used in MgPoint_Point2d.
        /// </summary>
        public static Point3d MgPoint_Point3d(MgPoint mgPoint)
        {
            return MgCoordinate_Point3d(mgPoint.Coordinate);
        }
        #endregion





        /// <summary>
        /// Parses the text as a single FDO literal and widens it to double according to its data
        /// type. For example, "12" parsed as an Int32 gives 12.0. Any other data type, such as
        /// string, boolean or date, leaves the result at NaN. Text that parses to something other
        /// than a DataValue makes the cast throw, so callers must catch.
        /// </summary>
        public static double ConvertDoubleExpressionText(string expressionText)
        {
            double value = double.NaN;

            DataValue dataVal = (DataValue)Expression.Parse(expressionText);

            OSGeo.FDO.Schema.DataType dataType = dataVal.DataType;

            switch (dataType)
            {
                case OSGeo.FDO.Schema.DataType.DataType_Decimal:
                    value = ((DecimalValue)dataVal).Decimal;
                    break;
                case OSGeo.FDO.Schema.DataType.DataType_Double:
                    value = ((DoubleValue)dataVal).Double;
                    break;
                case OSGeo.FDO.Schema.DataType.DataType_Int16:
                    value = ((Int16Value)dataVal).Int16;
                    break;
                case OSGeo.FDO.Schema.DataType.DataType_Int32:
                    value = ((Int32Value)dataVal).Int32;
                    break;
                case OSGeo.FDO.Schema.DataType.DataType_Int64:
                    value = ((Int64Value)dataVal).Int64;
                    break;

                default:
                    break;
            }

            return value;
        }




        /// <summary>
        /// Evaluates an FDO binary expression tree bottom-up: each side is either evaluated
        /// recursively or converted from its literal text, then the operation is applied. For (2 +
        /// 3) * 4, the left side recurses to 5, the right side converts to 4, and Multiply gives
        /// 20.
        /// </summary>
        public static double ConvertBinaryExpressionFDO(BinaryExpression binaryExp)
        {

            // Operands default to 0.0, so a side of any other kind, such as an identifier or a
            // function call, counts as zero. The result starts as NaN and stays NaN for any
            // operation outside the four handled below.
            double values1 = 0.0;
            double values2 = 0.0;
            double valResult = double.NaN;

            ExpressionItemType itemType1 = binaryExp.LeftExpression.ExpressionType;

            switch (itemType1)
            {
                case ExpressionItemType.ExpressionItemType_BinaryExpression:
                    values1 = ConvertBinaryExpressionFDO((BinaryExpression)binaryExp.LeftExpression);
                    break;

                case ExpressionItemType.ExpressionItemType_DataValue:
                    // The literal is turned back into text and reparsed by
                    // ConvertDoubleExpressionText rather than read from the node directly.
                    values1 = ConvertDoubleExpressionText(binaryExp.LeftExpression.ToString());
                    break;
                default:
                    break;
            }

            ExpressionItemType itemType2 = binaryExp.RightExpression.ExpressionType;

            switch (itemType2)
            {
                case ExpressionItemType.ExpressionItemType_BinaryExpression:
                    values2 = ConvertBinaryExpressionFDO((BinaryExpression)binaryExp.RightExpression);
                    break;

                case ExpressionItemType.ExpressionItemType_DataValue:
                    values2 = ConvertDoubleExpressionText(binaryExp.RightExpression.ToString());
                    break;
                default:
                    break;
            }

            BinaryOperations operations = binaryExp.Operation;

            switch (operations)
            {
                case BinaryOperations.BinaryOperations_Add:
                    valResult = values1 + values2;
                    break;
                case BinaryOperations.BinaryOperations_Divide:
                    // This is plain double division, so x / 0 gives ±Infinity and 0 / 0 gives NaN
                    // without an exception.
                    valResult = values1 / values2;
                    break;
                case BinaryOperations.BinaryOperations_Multiply:
                    valResult = values1 * values2;
                    break;
                case BinaryOperations.BinaryOperations_Subtract:
                    valResult = values1 - values2;
                    break;
                default:
                    break;
            }

            return valResult;
        }




        /// <summary>
        /// Returns the numeric value of an expression text, or NaN when it cannot be evaluated.
        /// </summary>
        public static double ConvertDoubleExpressionFDO(string expressionText)
        {
            double dblResult = double.NaN;
            

            try
            {
                Expression exp = Expression.Parse(expressionText);

                if (exp is BinaryExpression)
                {
                    dblResult = ConvertBinaryExpressionFDO((BinaryExpression)exp);
                    return dblResult;
                }
                else
                {
                    // Non-binary expressions are reparsed from the original text. A result that is
                    // not a DataValue makes the cast in ConvertDoubleExpressionText throw, and the
                    // general catch below handles it.
                    dblResult = ConvertDoubleExpressionText(expressionText);
                }
            }
            catch (OSGeo.FDO.Common.Exception ) //FDO ERROR
            {
                // FDO exceptions produce no message and give NaN.
                dblResult = double.NaN;
            }
            catch (System.Exception exc) //General ERROR
            {
                // Other exceptions are reported on the AutoCAD command line together with the
                // expression text, and dblResult keeps its initial NaN.
                Ac.ErrorToCmdLine(exc);
                Ac.WriteMessageToCmdLine("Expression: " + expressionText);
            }

        
            return dblResult;
        }




        /// <summary>
        /// Writes the current feature's value for the given data property into propertyValue and
        /// returns true. The reader must already be positioned on a row by ReadNext. It returns
        /// false with an empty string when propDef is null, is not a data property, or when reading
        /// raises MgException. Blob, Clob, feature, geometry and raster types return true with an
        /// empty string.
        /// </summary>
        public static bool MgDataPropertyDefinition_ToString(ref MgFeatureReader featureReader, ref MgPropertyDefinition propDef, out string propertyValue)
        {
            propertyValue = "";

            if (propDef == null || propDef.PropertyType != MgFeaturePropertyType.DataProperty)
            {
                return false;
            }

            try
            {
                int dataType = ((MgDataPropertyDefinition)propDef).DataType;
                switch (dataType)
                {
                    // The value finally stored is the text of bool.ToString, that is True or
                    // False.
                    case MgPropertyType.Boolean:
                        propertyValue = (featureReader.GetBoolean(propDef.Name)) ? "1" : "0";
                        bool bln1 = featureReader.GetBoolean(propDef.Name);
                        propertyValue = bln1.ToString();
                        break;
                    case MgPropertyType.Byte:
                        propertyValue = featureReader.GetByte(propDef.Name).ToString();
                        break;
                    case MgPropertyType.DateTime:
                        MgDateTime dt = featureReader.GetDateTime(propDef.Name);
                        propertyValue = dt.ToString();
                        break;
                    case MgPropertyType.Single:
                        propertyValue = featureReader.GetSingle(propDef.Name).ToString();
                        break;
                    case MgPropertyType.Double:
                        propertyValue = featureReader.GetDouble(propDef.Name).ToString();
                        break;
                    case MgPropertyType.Int16:
                        propertyValue = featureReader.GetInt16(propDef.Name).ToString();
                        break;
                    case MgPropertyType.Int32:
                        int int32 = featureReader.GetInt32(propDef.Name);
                        propertyValue = int32.ToString();
                        break;
                    case MgPropertyType.Int64:
                        propertyValue = featureReader.GetInt64(propDef.Name).ToString();
                        break;
                    case MgPropertyType.String:
                        // String values are used as returned, with no conversion.
                        propertyValue = featureReader.GetString(propDef.Name);
                        break;
                    case MgPropertyType.Blob: //BLOB
                        break;
                    case MgPropertyType.Clob: //CLOB
                        break;
                    case MgPropertyType.Feature: //Feature
                        break;
                    case MgPropertyType.Geometry: //Geometry
                        break;
                    case MgPropertyType.Raster: //RASTER
                        break;
                    default:
                        break;
                }

                return true;
            }
            catch (MgException mgExc)
            {
                mgExc.GetType();
            }

            return false;
        }
        #endregion
    }
}
