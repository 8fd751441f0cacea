using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using BELDERIX.IM.Data.Export.SDF.Enums;
using BELDERIX.IM.Data.Export.SDF.FDO;
using BELDERIX.IM.Data.Export.SDF.Logging;
using BELDERIX.IM.Data.Export.SDF.Properties;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using OSGeo.FDO.Schema;
using OSGeo.FDO.Xml;
using PdFeatureClass = OSGeo.FDO.Schema.FeatureClass;
using FeatureClass = Autodesk.Map.IM.Data.FeatureClass;
using Attribute = Autodesk.Map.IM.Data.Attribute;
using DataType = OSGeo.FDO.Schema.DataType;

namespace BELDERIX.IM.Data.Export.SDF.Converters
{
    /// <summary>
    /// Converter for Feature Classes to SDF Feature Classes
    /// </summary>
    internal class FeatureClassConverter
    {
        #region Private Vars

        /// <summary>
        /// A generated identity column is added to every exported class; a source attribute with
        /// the same name would collide with it.
        /// </summary>
        private const string ID = "OI_EXPORT_ID";
        private const string ID_DESCRIPTION = "Identificator";

        private SchemaGeometryController schemaGeometryController;
        private string context = "Default";

        private ExportLogger logger;
        private Dictionary<DbDataType, DataType> dataTypeMapping;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="exportLogger">logger</param>
        /// <param name="exportFormats">export file format</param>
        public FeatureClassConverter(ExportLogger exportLogger, ExportFormats exportFormats)
        {
            logger = exportLogger;
            schemaGeometryController = new SchemaGeometryController(exportFormats);
            CreateDataTypeMapping();
        }

        /// <summary>
        /// Converts an OI Feature class to an SDF Feature class
        /// </summary>
        /// <param name="featureClassToConvert">the feature class to convert</param>
        /// <param name="limitStringLength">should the length of a string (nvarchar) be limited</param>        
        public PdFeatureClass ConvertToSchemaFeatureClass(FeatureClass featureClassToConvert, bool limitStringLength)
        {
            // An unsupported type is logged and gives null, so callers must handle a missing
            // schema class.
            if (!FeatureClassChecker.IsTypeSupported(featureClassToConvert.Type))
            {
                logger.Error(string.Format(Resources.ConverterFeatureClassTypeIsNotSupportetError, featureClassToConvert.Type.ToString()));
                return null;
            }

            PdFeatureClass outputFeatureClass = new PdFeatureClass(featureClassToConvert.Name, featureClassToConvert.Caption);
            // The identity property is added before the attributes, so it is always the first
            // property.
            AddIDToFeatureClass(outputFeatureClass);

            foreach (Autodesk.Map.IM.Data.Attribute attribute in featureClassToConvert.Attributes)
            {
                // Geometry attributes become geometric properties; all other attributes become
                // data properties.
                if (attribute.DbDataType == DbDataType.GEOMETRY)
                {
                    AddGeomToFeatureClass(attribute, outputFeatureClass);
                    continue;
                }

                DataPropertyDefinition dataProperty = new DataPropertyDefinition();
                dataProperty.Name = attribute.Name;
                dataProperty.Description = attribute.Caption + " (" + attribute.Name + ")";
                // Throws KeyNotFoundException for any DbDataType that has no entry in the mapping.
                dataProperty.DataType = dataTypeMapping[attribute.DbDataType];
                dataProperty.Nullable = attribute.Nullable;
                dataProperty.Length = GetAttrLength(featureClassToConvert, attribute, limitStringLength);
                dataProperty.Precision = attribute.Precision;
                outputFeatureClass.Properties.Add(dataProperty);
            }
            return outputFeatureClass;
        }

        /// <summary>
        /// Limit string length to 255 characters
        /// </summary>
        /// <param name="featureClassToConvert">feature class from attribute</param>
        /// <param name="attr">attribute</param>
        /// <param name="limitLength">boolean to limit or not</param>
        /// <returns></returns>
        private int GetAttrLength(FeatureClass featureClassToConvert, Attribute attr, bool limitLength)
        {
            // With limiting switched on, a length of 300 is cut to 255 and a warning is logged; a
            // length of 255 or less passes through unchanged.
            if (limitLength && attr.Length > 255)
            {
                logger.Warning(String.Format(
                    Resources.ConverterAttributLengthWarning, featureClassToConvert.Name, attr.Name, attr.Length));
                return 255;
            }

            return attr.Length;
        }

        /// <summary>
        /// Creates a geometric property definition to a feature class
        /// </summary>
        /// <param name="attr">the geometric attribute</param>
        /// <param name="featureClass">the feature class to that the geometric property definition added</param>
        private void AddGeomToFeatureClass(Attribute attr, PdFeatureClass featureClass)
        {          
            GeometricPropertyDefinition geometricProperty = new GeometricPropertyDefinition(attr.Name,
                Resources.GeometryPropertyDescription);
            // When the attribute's table is not a FeatureClass, a null type is passed to the
            // geometry controller.
            geometricProperty.GeometryTypes = schemaGeometryController.Get(
                (attr.Table as FeatureClass)?.Type).SchemaGeomType;
            // Every geometry is tied to the single "Default" spatial context.
            geometricProperty.SpatialContextAssociation = context;

            featureClass.Properties.Add(geometricProperty);
        }

        /// <summary>
        /// Creates a new identity property to a feature class
        /// </summary>
        /// <param name="featureClass">the feature class to that the identity property should added</param>
        private void AddIDToFeatureClass(PdFeatureClass featureClass)
        {

            DataPropertyDefinition id = new DataPropertyDefinition(ID, ID_DESCRIPTION);
            id.DataType = DataType.DataType_Int32;
            // The id is generated automatically and is not nullable, so inserts never supply it.
            id.IsAutoGenerated = true;
            id.Nullable = false;

            featureClass.Properties.Add(id);
            featureClass.IdentityProperties.Add(id);
        }


        /// <summary>
        /// Creates a dictionary with the DbDataType, which is saved in the metadata,
        /// to the right schema DataType, which is needed for the class generierung
        /// </summary>
        private void CreateDataTypeMapping()
        {
            dataTypeMapping = new Dictionary<DbDataType, DataType>();
            dataTypeMapping.Add(DbDataType.BOOLEAN, DataType.DataType_Boolean);
            // BINARY maps to a single byte, while BLOB keeps the full binary data.
            dataTypeMapping.Add(DbDataType.BINARY, DataType.DataType_Byte);
            dataTypeMapping.Add(DbDataType.DATE, DataType.DataType_DateTime);
            dataTypeMapping.Add(DbDataType.DECIMAL, DataType.DataType_Decimal);
            dataTypeMapping.Add(DbDataType.SMALLINT, DataType.DataType_Int16);
            dataTypeMapping.Add(DbDataType.INT, DataType.DataType_Int32);
            dataTypeMapping.Add(DbDataType.INT64, DataType.DataType_Int64);
            dataTypeMapping.Add(DbDataType.FLOAT, DataType.DataType_Single);
            dataTypeMapping.Add(DbDataType.NVARCHAR, DataType.DataType_String);
            dataTypeMapping.Add(DbDataType.BLOB, DataType.DataType_BLOB);
            dataTypeMapping.Add(DbDataType.TEXT, DataType.DataType_CLOB);
        }
    }
}
