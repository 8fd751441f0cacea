/*
 * Exports one feature class as shapefiles through the FDO SHP provider. Write resets the progress
 * counters to the feature count and removes earlier output files of the same name. It then
 * converts the feature class to an FDO schema class stored on the SchemaConverterObject, and only
 * after that opens a connection on the export directory for SchemaController to create the schema
 * and insert the features. A failed delete or conversion ends the export before any connection
 * opens.
 */
using Autodesk.Map.IM.Data;
using OSGeo.FDO.ClientServices;
using OSGeo.FDO.Connections;
using BELDERIX.IM.API.ProgressBar;
using BELDERIX.IM.Data.Export.SDF.Converters;
using BELDERIX.IM.Data.Export.SDF.Enums;
using BELDERIX.IM.Data.Export.SDF.Export;
using BELDERIX.IM.Data.Export.SDF.FDO;
using BELDERIX.IM.Data.Export.SDF.Logging;
using BELDERIX.IM.Data.Export.SDF.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace BELDERIX.IM.Data.Export.SDF.Shape
{
    internal class ShapeController : IWriteController
    {
        private ExportFormats exportFormat = ExportFormats.SHP;

        public void Write(IProgressData statusDisplay, ExportLogger logger, string exportDirectory, SchemaConverterObject schemaFeatureClass)
        {
            statusDisplay.ResetCounters();
            statusDisplay.MaxFeatureCounter = (int)schemaFeatureClass.FeatureClass.GetFeatureCount();
            var fileName = schemaFeatureClass.GetFileName();

            // Deletion runs before conversion; a false result means at least one old file
            // remained, and the export stops.
            if (!DeleteExistingsFiles(exportDirectory, fileName, logger))
            {
                logger.Error(Resources.LoggerStopExportError);
                return;
            }

            if (!ConvertFeatureClass(schemaFeatureClass, logger))
            {
                return;
            }

            using (IConnection conn = FeatureAccessManager.GetConnectionManager().CreateConnection("OSGeo.SHP"))
            {
                // The SHP provider is pointed at the export directory rather than at a single
                // file.
                conn.ConnectionInfo.ConnectionProperties.SetProperty("DefaultFileLocation", exportDirectory);
                conn.Open();
                var converter = new SchemaController(logger, exportFormat);
                converter.CreateSchemaAndInsertFeatures(conn, schemaFeatureClass, statusDisplay);
            }
        }

        /// <summary>
        /// Deletes all files with the given fileName.* inside the export directory if the file exists.
        /// </summary>
        /// <param name="exportDirectory"></param>
        /// <param name="fileName"></param>
        private bool DeleteExistingsFiles(string exportDirectory, string fileName, ExportLogger logger)
        {
            bool deletedAllFiles = true;
            // Only these six extensions are removed; other files with the same base name are left
            // alone.
            List<string> fileExtensions = new List<string> { ".shp", ".cpg", ".dbf", ".idx", ".prj", ".shx" };

            foreach (var fileExtension in fileExtensions)
            {
                string fileNameExtended = fileName + fileExtension;
                string fileToDeletePath = Path.Combine(exportDirectory, fileNameExtended);

                if (File.Exists(fileToDeletePath))
                {
                    try
                    {
                        File.Delete(fileToDeletePath);
                    }
                    catch (Exception)
                    {
                        // A failure does not stop the loop: every remaining extension is still
                        // tried and each failure is logged, so the result is false if any single
                        // file could not be deleted.
                        deletedAllFiles = false;
                        logger.Error(string.Format(Resources.LoggerFileNotDeletedError, fileNameExtended));
                    }
                }
            }
            return deletedAllFiles;
        }

        private bool ConvertFeatureClass(SchemaConverterObject schemaConverterObject, ExportLogger logger)
        {
            // The second argument is true here and false in the SDF export; the result is stored
            // on the shared object only when it is not null.
            var schemaFeatureClass = new FeatureClassConverter(logger, exportFormat).ConvertToSchemaFeatureClass(schemaConverterObject.FeatureClass, true);
            if (schemaFeatureClass == null)
            {
                return false;
            }

            schemaConverterObject.SchemaFeatureClass = schemaFeatureClass;
            return true;
        }

        private void LogFeatureClassNames(SchemaConverterObject featureClass, ExportLogger logger)
        {
            var currentNameList = featureClass.FeatureClass.Attributes.Select(item => item.Name);
            // Pairs each original attribute name with its form shortened to 11 characters; Zip
            // relies on LimitedNames yielding one name per input, in the same order.
            var changedNameList = currentNameList.Zip(LimitedNames(currentNameList.ToList(), 11), (first, second) => new { first, second });
            var properties = changedNameList.ToDictionary(key => key.first, element => element.second);
            foreach (var property in properties)
            {
                // Only names that actually change are logged.
                if (property.Key != property.Value)
                {
                    logger.Info(string.Format(Resources.ShapeExporter_PropertyWillBeRenamed, property.Key, property.Value));
                }
            }
        }

        /// <summary>
        /// Method to get list of names up to length maxLength. Saves index within name if Names are duplicate.
        /// </summary>
        /// <param name="names">list of names</param>
        /// <param name="maxLength">max length of name</param>
        /// <returns></returns>
        private IEnumerable<string> LimitedNames(IEnumerable<string> names, int maxLength)
        {
            // create lookup list with the shortened name as key and all names that shorten to it as values.
            var lookupNames = names.ToLookup(key => LimitNameToMaxLength(key, maxLength), name => name);

            // The lookup is built from the whole list first, so each name's group already holds
            // every name sharing its shortened form, in input order.
            foreach (var name in names)
            {
                var sameNamePos = lookupNames[LimitNameToMaxLength(name, maxLength)];

                // if length of list with same names is 1, no duplicates of name exist
                if (sameNamePos.Count() == 1)
                {
                    yield return LimitNameToMaxLength(name, maxLength);
                    continue;
                }

                // position of sameName in names
                var namePosition = sameNamePos.Select((namePos, index) => new { Name = namePos, Index = index }).First(nameIndex => nameIndex.Name == name).Index;
                // if index is zero, then a still unused name is taken
                if (namePosition == 0)
                {
                    // The first name in a group keeps the plain shortened form.
                    yield return LimitNameToMaxLength(name, maxLength);
                    continue;
                }
                // convert index to string
                string indexString = namePosition.ToString();
                // With maxLength 11, STREET_NAME_A and STREET_NAME_B both shorten to STREET_NAME.
                // A comes first and keeps STREET_NAME, while B has index 1 and is cut to 10
                // characters plus "1", giving STREET_NAM1 within the limit.
                yield return LimitNameToMaxLength(name, maxLength - indexString.Length) + indexString;
            }
        }

        private string LimitNameToMaxLength(string name, int maxLength)
        {
            // Names at or under the limit are returned unchanged; longer ones keep their first
            // maxLength characters.
            return name.Length <= maxLength ? name : name.Substring(0, maxLength);
        }
    }
}
