/*
 * Writes one IM feature class into an FDO connection. It first makes sure the target schema holds
 * the FDO class definition, then inserts each source feature with its matching attributes and
 * converted geometry. CreateSchemaAndInsertFeatures runs these two steps in order and stops at the
 * first failure. Both steps catch exceptions, log them through the shared ExportLogger and return
 * false instead of throwing. The export format passed to the constructor decides which line and
 * area geometry converters SchemaGeometryController supplies.
 */
using Autodesk.Map.IM.Data;
using DataType = OSGeo.FDO.Schema.DataType;
using Autodesk.Map.IM.GeometryConverter.API;
using BELDERIX.IM.API.ProgressBar;
using BELDERIX.IM.Data.Export.SDF.Logging;
using BELDERIX.IM.Data.Export.SDF.Properties;
using OSGeo.FDO.Connections;
using OSGeo.FDO.Expression;
using OSGeo.FDO.Schema;
using System;
using System.Linq;
using BELDERIX.IM.Data.Export.SDF.Enums;

namespace BELDERIX.IM.Data.Export.SDF.FDO
{
    internal class SchemaController
    {
        private ExportLogger logger;
        /// <summary>
        /// Names a newly created schema and prefixes the class name in every insert.
        /// </summary>
        private readonly string SchemaName = Resources.SchemaControllerDefaultSchemaName;
        private ExportFormats exportFormat = ExportFormats.NotSupported;

        public SchemaController(ExportLogger exportLogger, ExportFormats exportFormats)
        {
            this.logger = exportLogger;
            this.exportFormat = exportFormats;
        }

        /// <summary>
        /// Returns true only when both steps succeed. The schema step must run first because the
        /// inserts target the class that it applies.
        /// </summary>
        public bool CreateSchemaAndInsertFeatures(IConnection fdoConnection, SchemaConverterObject schemaConverterObject, IProgressData statusDisplay)
        {
            if (!this.CreateSchema(fdoConnection, schemaConverterObject.SchemaFeatureClass))
            {
                return false;
            }

            if (!this.InsertFeaturesIntoSchema(fdoConnection, schemaConverterObject, statusDisplay))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reuses the first schema the connection describes, or builds a default one when there is
        /// none. It adds the class only if it is missing, then applies the schema. Any exception is
        /// logged and the method returns false.
        /// </summary>
        private bool CreateSchema(IConnection fdoConnection, OSGeo.FDO.Schema.FeatureClass schemaFeatureClass)
        {
            try
            {
                using (OSGeo.FDO.Commands.Schema.IDescribeSchema descXmlCmd = (OSGeo.FDO.Commands.Schema.IDescribeSchema)fdoConnection.CreateCommand(OSGeo.FDO.Commands.CommandType.CommandType_DescribeSchema))
                {
                    using (OSGeo.FDO.Schema.FeatureSchemaCollection schemas = descXmlCmd.Execute())
                    {
                        // Only the first described schema is considered. Any further schemas are
                        // ignored.
                        FeatureSchema schemaToApply = (schemas.Count > 0) ? schemas[0] : new FeatureSchema(SchemaName, Resources.SchemaControllerDefaultDescription);

                        // Skipping the add when the class is already present keeps it from being
                        // added twice to an existing schema.
                        if (!schemaToApply.Classes.Contains(schemaFeatureClass))
                        {
                            schemaToApply.Classes.Add(schemaFeatureClass);
                        }

                        using (OSGeo.FDO.Commands.Schema.IApplySchema applyCmd = (OSGeo.FDO.Commands.Schema.IApplySchema)fdoConnection.CreateCommand(OSGeo.FDO.Commands.CommandType.CommandType_ApplySchema))
                        {
                            applyCmd.FeatureSchema = schemaToApply;
                            applyCmd.Execute();
                        }
                    }
                }

                return true;
            }
            catch
            {
                this.logger.Error(Resources.SchemaControllerCreateSchemaError);
                return false;
            }
        }

        /// <summary>
        /// Creates one geometry controller per call and one insert command per feature. Features
        /// without geometry are logged and skipped. A failure for a single feature is logged and
        /// does not stop the loop.
        /// </summary>
        private bool InsertFeaturesIntoSchema(IConnection connection, SchemaConverterObject convertObject, IProgressData statusDisplay)
        {
            try
            {
                SchemaGeometryController controller = new SchemaGeometryController(exportFormat);

                foreach (Feature feature in convertObject.FeatureClass.GetFeatures())
                {
                    if (feature.Geometry == null)
                    {
                        this.logger.Error(feature.FID, Resources.LoggerFeatureWithoutGeometryError);
                        continue;
                    }

                    // The step is taken after the geometry check, so skipped features do not
                    // advance the progress counter.
                    statusDisplay.FeatureCounterSetStep();
                    // FDO Insert from the convertObject
                    using (OSGeo.FDO.Commands.Feature.IInsert insert = (OSGeo.FDO.Commands.Feature.IInsert)connection.CreateCommand(OSGeo.FDO.Commands.CommandType.CommandType_Insert))
                    {
                        // The class is addressed as "schema:class". For example, schema "S" and
                        // class "Pipes" give "S:Pipes".
                        insert.SetFeatureClassName($"{SchemaName}:{convertObject.FeatureClass.Name}");

                        // Insert Properties into FDO
                        foreach (DataPropertyDefinition propertyDefinition in convertObject.SchemaFeatureClass.Properties.OfType<DataPropertyDefinition>())
                        {
                            // A property is set only when it is both an FDO data property and an
                            // attribute of the feature. Any other property is left unset.
                            if (feature.Attributes.Select(item => item.Name).Contains(propertyDefinition.Name))
                            {
                                insert.PropertyValues.Add(new OSGeo.FDO.Commands.PropertyValue(propertyDefinition.Name, GetPropertyValue(feature, propertyDefinition)));
                            }
                        }

                        // Takes the first geometric property, or null when the class has none.
                        GeometricPropertyDefinition geometricPropertyDefinitions = convertObject.SchemaFeatureClass.Properties.OfType<GeometricPropertyDefinition>().FirstOrDefault();
                        // A failed geometry conversion or insert logs the FID and moves on to the
                        // next feature. It does not fail the whole class.
                        try
                        {
                            // The converter is chosen by the source class type. A type with no
                            // mapping gets the default converter, which has no geometry converter.
                            controller.Get(convertObject.FeatureClass.Type).InsertGeometry(insert, geometricPropertyDefinitions, convertObject.FeatureClass.Type, feature.Geometry);

                            // The reader returned by Execute is disposed straight away because
                            // nothing reads from it.
                            using (insert.Execute())
                            {
                            }
                        }
                        catch (Exception)
                        {
                            this.logger.Error(String.Format(Resources.SchemaControllerFeatureCouldNotBeAddedError, feature.FID));
                        }
                    }
                }

                // Returns true even when some features were logged as failed.
                return true;
            }
            catch (Exception e)
            {
                // Catches failures that happen outside the per-feature try, such as reading the
                // features.
                Console.WriteLine(e.Message);
                this.logger.Error(Resources.SchemaControllerInsertFeaturesError);
                return false;
            }
        }

        /// <summary>
        /// Maps four FDO data types to value expressions and returns null for any other type.
        /// Decimal values are built from the attribute's double value.
        /// </summary>
        private static ValueExpression GetPropertyValue(Feature feature, DataPropertyDefinition propertyDefinition)
        {
            switch (propertyDefinition.DataType)
            {
                case DataType.DataType_Int64:
                    return new Int64Value(feature.Attributes[propertyDefinition.Name].ValueLong);
                case DataType.DataType_Decimal:
                    return new DecimalValue(feature.Attributes[propertyDefinition.Name].ValueDouble);
                case DataType.DataType_String:
                    return new StringValue(feature.Attributes[propertyDefinition.Name].ValueString);
                case DataType.DataType_DateTime:
                    return new DateTimeValue(feature.Attributes[propertyDefinition.Name].ValueDateTime);
                default:
                    return null;
            }
        }
    }
}
