/*
 * Exports the features of configured feature classes to CSV or XLSX files, one export entry at a
 * time. The constructor checks the connection, picks the export directory and coordinate
 * dimension, and opens a timestamped log file; the log path needs the directory, so that order
 * matters. For each entry, WriteFiles resolves the feature class and orders its attributes with
 * geometry last. It then builds headers and rows, converts geometry through a format-specific
 * converter, and hands the result to a CSV or Excel writer. Errors are logged per entry, so the
 * remaining entries still run.
 */
using Autodesk.Map.IM.Data;
using BELDERIX.IM.API.ProgressBar;
using BELDERIX.IM.Data.Export.Excel.Converters;
using BELDERIX.IM.Data.Export.Excel.CSV;
using BELDERIX.IM.Data.Export.Excel.Data;
using BELDERIX.IM.Data.Export.Excel.DbTables;
using BELDERIX.IM.Data.Export.Excel.Enums;
using BELDERIX.IM.Data.Export.Excel.Excel;
using BELDERIX.IM.Data.Export.Excel.Export;
using BELDERIX.IM.Data.Export.Excel.Logging;
using BELDERIX.IM.Data.Export.Excel.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BELDERIX.IM.API.Data;

namespace BELDERIX.IM.Data.Export.Excel.Export
{
    public sealed class ExportController
    {
        /// <summary>
        /// Created only by InitLogger and disposed at the end of WriteFiles.
        /// </summary>
        private ExportLogger logger { get; set; }
        private TBConnection connection;
        private string exportDirectory;
        /// <summary>
        /// Coordinate count passed to the geometry converters; SetDimension replaces this default
        /// only with a connection dimension of 2 or 3.
        /// </summary>
        private int coordDimension = 2;
        /// <summary>
        /// Starts true and is cleared by the constructor for a null connection, an empty export
        /// path or a dimension outside 2 to 3; WriteFiles does not read it.
        /// </summary>
        public bool IsReadyForExport { get; private set; } = true;

        public ExportController(TBConnection tbConnection, string exportPath)
        {
            if (tbConnection == null)
            {
                // With no connection nothing else is initialised, including the logger and the
                // export directory.
                this.IsReadyForExport = false;
                return;
            }

            this.connection = tbConnection;

            if (string.IsNullOrEmpty(exportPath))
            {
               // An empty path marks the controller not ready, but setup continues and
               // SetExportDirectory falls back to the default folder.
               this.IsReadyForExport = false;
            }

            // SetExportDirectory must run before InitLogger, because the log file is placed in the
            // chosen directory.
            this.SetExportDirectory(exportPath);
            this.SetDimension();
            this.InitLogger();
        }

        public string WriteFiles(IEnumerable<OiExcelExport> objectListToExport, IProgressData statusDisplay, ExportFormats format)
        {
            string endMessage = string.Empty;

            statusDisplay.WriteStatus();
            statusDisplay.TaskName = this.GetStatusDisplayTaskName(format);

            foreach (var entry in objectListToExport)
            {
                statusDisplay.TaskStepName = entry.ExportName;
                this.logger.InfoExportNameBegin(entry.ExportName);

                // The resulting enum value selects the geometry converter in GetContent; a value
                // without a converter yields no data rows.
                GeomDataFormats geomDataFormat = GeomFormats.GetGeomDataFormat(entry.GeomDataFormat);

                var featureClass = this.GetFeatureClass(entry.FClassName);

                // A missing or unnamed feature class is logged by GetFeatureClass and only this
                // entry is skipped.
                if (featureClass == null)
                {
                    continue;
                }

                var exportDataRows = new ExportDataRows(featureClass, logger);
                // The attribute order must be set before headers and rows are built, because both
                // walk it.
                exportDataRows.SetAttributeOrder(GetAttributeOrder(featureClass));
                GetHeader(exportDataRows.AttributeOrder).ToList().ForEach(exportDataRows.AddHeader);

                // The headers added above cover only non-geometry attributes; GetContent appends
                // the geometry headers once the rows exist, since the number of point columns
                // depends on the widest row.
                var rows = GetContent(featureClass, exportDataRows, geomDataFormat, coordDimension);

                rows.ForEach(exportDataRows.AddRow);

                try
                {
                    Action<IProgressData, string, OiExcelExport, ExportDataRows> writeAction = GetWriterAction(format);

                    if (writeAction == null)
                    {
                        this.logger.Error(BELDERIX.IM.Data.Export.Excel.Properties.Resources.ExportControllerNotValidConfig);
                    }

                    // Any exception from the writer is caught below and logged, and the loop moves
                    // on to the next entry.
                    writeAction(statusDisplay, exportDirectory, entry, exportDataRows);
                }
                catch (Exception e)
                {
                    this.logger.Error("Datei konnte nicht geschrieben werden.");
                    this.logger.Error(e.Message);
                }

                this.logger.InfoExportNameEnd(statusDisplay.CurrentFeatureCounter);
                // Forcing the counter to its maximum shows the entry as complete, however far the
                // writer advanced it.
                statusDisplay.CurrentFeatureCounter = statusDisplay.MaxFeatureCounter;
                statusDisplay.WriteStatus();
            }

            // The end message is read before the logger is disposed; only the constructor creates
            // a logger.
            endMessage = this.logger.GetTaskEndMessageToDisplay();

            this.logger.Dispose();
            return endMessage;
        }

        /// <summary>
        /// Holt die FClasse anhand des gewünschen FClass-Name aus der DB.
        /// </summary>
        /// <param name="fClassName">Der FClass Name.</param>
        /// <returns>Die eigentliche FClasse.</returns>
        private FeatureClass GetFeatureClass(string fClassName)
        {
            // An empty name is reported as invalid configuration instead of being looked up.
            if (string.IsNullOrEmpty(fClassName))
            {
                this.logger.Error(BELDERIX.IM.Data.Export.Excel.Properties.Resources.ExportControllerNotValidConfig);
                return null;
            }

            try
            {
                var featureClass = this.connection.FeatureClasses[fClassName];
                if (featureClass != null)
                {
                    return featureClass;
                }

                this.logger.Error(string.Format(Resources.ExportContollerErrorFeatureClassNotFound, fClassName));
                return null;
            }
            catch (System.Exception tbException)
            {
                // A lookup that throws is logged with its message and treated like a missing
                // class.
                this.logger.Error(tbException.Message);
                return null;
            }
        }

        /// <summary>
        /// Setzt das Export Verzeichnis. Dieses wird vom Konfigurationsformular befüllt oder ist der default gesetzt werden.
        /// </summary>
        /// <param name="exportPath">Das Exportverzeichnis.</param>
        private void SetExportDirectory(string exportPath)
        {
            // An existing directory is used as given; a missing or empty path falls back to a
            // folder under the user's application data, which is not created here.
            if (Directory.Exists(exportPath))
            {
                this.exportDirectory = exportPath;
                return;
            }

            this.exportDirectory = this.GetDefaultExportFolder();
        }

        /// <summary>
        /// Setzt die Dimension auf 2D/3D anhand der Standarddimension der Verbindung.
        /// </summary>
        private void SetDimension()
        {
            // Only 2 or 3 are accepted; for example, a default dimension of 4 marks the controller
            // not ready and leaves coordDimension at 2.
            if (this.connection.DefaultDimension > 3
                || this.connection.DefaultDimension < 2)
            {
                this.IsReadyForExport = false;
                return;
            }

            this.coordDimension = this.connection.DefaultDimension;
        }

        /// <summary>
        /// Initiert den Export Logger. Logt in Datei.
        /// </summary>
        private void InitLogger()
        {
            // The name starts with the current local time formatted as yyyyMMddHHmmss, so each
            // controller writes a new log file in the export directory.
            string logfileName = $"{DateTime.Now:yyyyMMddHHmmss}_OIExcelExport.log";
            this.logger = new ExportLogger(Path.Combine(this.exportDirectory, logfileName), this.connection.GetBatchSaveDocumentName());
        }

        /// <summary>
        /// Holt den Default-Export-Ordner.
        /// </summary>
        /// <returns>Der Pfad zum Default-Export-Ordner</returns>
        private string GetDefaultExportFolder()
        {
            var appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            return Path.Combine(appData, "BELDERIX_AG");
        }

        /// <summary>
        /// Gibt eine Liste der Attributnamen, geordnet nach der Reihenfolge, die in der Datenbank hinterlegt ist, zurück.
        /// </summary>
        /// <param name="featureClass">Die Featureklasse, in denen die Attribute liegen.</param>
        /// <returns>Die Liste der Attributnamen.</returns>
        private Dictionary<int, string> GetAttributeOrder(Autodesk.Map.IM.Data.FeatureClass featureClass)
        {
            // Keys are zero-based positions after sorting. OrderBy on the boolean "is geom" puts
            // geom last, since false sorts before true, and because the sort is stable the other
            // attributes keep the class's own order: fid, geom, name becomes {0: fid, 1: name, 2:
            // geom}.
            var attributeOrder = new Dictionary<int, string>();

            foreach (var entry in featureClass.Attributes
                .OrderBy(attribute => attribute.Name.Equals("geom", StringComparison.InvariantCultureIgnoreCase))
                .Select((item, index) => new { Item = item, Index = index }))
            {
                attributeOrder.Add(entry.Index, entry.Item.Name);
            }

            return attributeOrder;
        }

        private IEnumerable<string> GetHeader(Dictionary<int, string> attrOrder)
        {
            // Yields one header per non-geometry attribute in attribute order; the geometry
            // headers are added later by WriteGeomHeader.
            foreach (KeyValuePair<int, string> attrHeader in attrOrder)
            {
                // A name starting with "null" yields an empty header in place of its own name,
                // so such attributes get one header cell.
                if (attrHeader.Value.StartsWith("null", StringComparison.InvariantCultureIgnoreCase))
                {
                    yield return string.Empty;
                    continue;
                }

                if (!attrHeader.Value.Equals("geom", StringComparison.InvariantCultureIgnoreCase))
                {
                    yield return attrHeader.Value;
                }
            }
        }

        private List<ExportDataRow> GetContent(FeatureClass featureClass,
            ExportDataRows exportDataRows, GeomDataFormats geomDataFormat, int dimensions)
        {
            // Builds one row per feature by walking the attribute order. Each plain attribute adds
            // its ValueString as one column, and the geom attribute is handed to the converter,
            // which writes its columns into the same row. Because geom is sorted last, the
            // geometry columns follow all attribute columns.
            var rows = new List<ExportDataRow>();

            if (featureClass == null)
            {
                return rows;
            }

            var convertAction = GetConverterAction(geomDataFormat);
            // Without a converter no rows are produced at all, so the output keeps only the
            // attribute headers.
            if(convertAction == null)
            {
                return rows;
            }
            foreach (var feature in featureClass.GetFeatures().Select((item, index) => new { Item = item, Index = index }))
            {
                var row = new ExportDataRow();
                foreach (var entry in exportDataRows.AttributeOrder)
                {
                    Autodesk.Map.IM.Data.Attribute content = feature.Item.Attributes[entry.Value];

                    // content other then geomData
                    if (!entry.Value.Equals("geom", StringComparison.InvariantCultureIgnoreCase))
                    {
                        row.AddColumn(content.ValueString);
                        continue;
                    }

                    convertAction(exportDataRows.Logger, row, feature.Item, dimensions);
                }

                rows.Add(row);
            }

            // Geometry headers are added only now, because the point layouts are sized on the
            // widest row.
            this.WriteGeomHeader(exportDataRows, geomDataFormat, rows);

            return rows;
        }

        private void WriteGeomHeader(ExportDataRows exportDataRows, GeomDataFormats geomDataFormat, List<ExportDataRow> rows)
        {
            // With no rows there is nothing to size the point headers on, and Max over an empty
            // list would throw.
            if(rows.Count < 1)
            {
                return;
            }

            // WKT2D/WKT3D - Header
            if (geomDataFormat == GeomDataFormats.WKT2D || geomDataFormat == GeomDataFormats.WKT3D)
            {
                // For example, WKT2D gives the single header "GEOM WKT2D".
                exportDataRows.Headers.Add($"GEOM {geomDataFormat}");
                return;
            }

            if (geomDataFormat == GeomDataFormats.PunktXY)
            {
                // Columns beyond the attribute headers are coordinate pairs: 3 attribute headers
                // and a widest row of 9 columns give (9 - 3) / 2 = 3 points, headed X1, Y1 through
                // X3, Y3.
                var columnCount = (rows.Max(item => item.Columns.Count) - exportDataRows.Headers.Count) / 2;
                for (int i = 0; i < columnCount; i++)
                {
                    exportDataRows.Headers.Add($"X{i + 1}");
                    exportDataRows.Headers.Add($"Y{i + 1}");
                }
                return;
            }

            if (geomDataFormat == GeomDataFormats.PunktXYZ)
            {
                // The same with triples: 3 attribute headers and a widest row of 12 columns give
                // (12 - 3) / 3 = 3 points, headed X1, Y1, Z1 through X3, Y3, Z3.
                var columnCount = (rows.Max(item => item.Columns.Count) - exportDataRows.Headers.Count) / 3;
                for (int i = 0; i < columnCount; i++)
                {
                    exportDataRows.Headers.Add($"X{i + 1}");
                    exportDataRows.Headers.Add($"Y{i + 1}");
                    exportDataRows.Headers.Add($"Z{i + 1}");
                }
                return;
            }
        }

        private Action<ExportLogger, ExportDataRow, Autodesk.Map.IM.Data.Feature, int> GetConverterAction(GeomDataFormats geomDataFormat)
        {
            // A new converter is created on each call and its Convert method is returned as a
            // delegate; Invalid gets null.
            switch (geomDataFormat)
            {
                case GeomDataFormats.WKT2D:
                    return new Wkt2DConverter().Convert;
                case GeomDataFormats.WKT3D:
                    return new Wkt3DConverter().Convert;
                case GeomDataFormats.PunktXY:
                    return new PointXYConverter().Convert;
                case GeomDataFormats.PunktXYZ:
                    return new PointXYZConverter().Convert;
                default:
                    return null;
            }
        }

        private Action<IProgressData, string, OiExcelExport, ExportDataRows> GetWriterAction(ExportFormats format)
        {
            // NotSupported has no writer, so null is returned.
            switch (format)
            {
                case ExportFormats.CSV:
                    return new CSVController().Write;
                case ExportFormats.XLSX:
                    return new ExcelController().Write;
            }
            return null;
        }

        private string GetStatusDisplayTaskName(ExportFormats format)
        {
            switch (format)
            {
                case ExportFormats.CSV:
                    return Resources.WriteControllerTaskNameCSVExport;
                case ExportFormats.XLSX:
                    return Resources.WriteControllerTaskNameExcelExport;
            }

            // Fallback label for NotSupported.
            return "unknow Task";
        }
    }
}
