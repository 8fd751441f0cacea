/*
 * Builds an in-memory GRID model of an electric network from conductor features and the point
 * features at their ends, then writes it as one XML file. Run drives a fixed sequence. It opens
 * the export logger, then maps every conductor to a grid line while collecting its start and end
 * point features into the shared AdaptricityExporterData. It then merges any additional points and
 * turns each collected point class into nodes or devices by class name. Finally it serializes the
 * grid and reads the logger's end message before closing the logger. Devices joined to one or two
 * buses also get generated bus-bar nodes carrying those bus ids, and transformers get a feeder as
 * well.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Util;
using BELDERIX.IM.API.ProgressBar;
using BELDERIX.IM.CH.Electric.Exports.Adaptricity.Domain;
using BELDERIX.IM.CH.Electric.Exports.Adaptricity.IO;
using BELDERIX.IM.CH.Electric.Exports.Adaptricity.Mapper;
using BELDERIX.IM.CH.Electric.Functions;
using BELDERIX.IM.CH.Electric.Logging;
using log4net;
using Properties = BELDERIX.IM.CH.Electric.Properties;

namespace BELDERIX.IM.CH.Electric.Exports.Adaptricity
{
    internal class AdaptricityExporter
    {
        /// <summary>
        /// Format version handed to the GRID constructor together with the grid description; it is
        /// a static field shared by every exporter instance.
        /// </summary>
        private static string DPGXMLVERSION = "2.20";

        /// <summary>
        /// The one grid that every Add method appends to and WriteXML serializes; it is only
        /// created in the constructor, so a second Run on the same instance keeps adding to it.
        /// </summary>
        private GRID gridToExport;
        private AdaptricityExporterData exportData;


        /// <summary>
        /// The grid takes exportData.GridDescription as it stands at this moment, so SetGridInfos
        /// must be called on the data before the exporter is built; a later change does not reach
        /// the grid.
        /// </summary>
        internal AdaptricityExporter(AdaptricityExporterData data)
        {
            exportData = data;
            CreateNewGrid();
        }


        private void CreateNewGrid()
        {
            gridToExport = new GRID(exportData.GridDescription, DPGXMLVERSION);
        }


        /// <summary>
        /// Returns the logger's end-of-task message to show the user. The data must already have
        /// its file and logger paths from CreateFileForExport and a non-empty conductor list,
        /// because AddGridLines reads the first conductor and throws on an empty list; IsValidData
        /// checks both.
        /// </summary>
        internal string Run(IProgressData exportProgressBarData)
        {
            string lastExportError = string.Empty;

            
            // Logger creation is shown as a one-step task: counters reset, maximum set to 1, then
            // a single step once the logger exists.
            exportProgressBarData.TaskName = Properties.Resources.AdaptricityCreateLogger;
            exportProgressBarData.TaskStepName = Properties.Resources.AdaptricityLoggerCreated;
            exportProgressBarData.ResetCounters();
            exportProgressBarData.MaxFeatureCounter = 1;
            // Must come before the conductor step, since every Add method writes to
            // exportData.ExportLogger.
            exportData.IntiLogger();
            exportProgressBarData.FeatureCounterSetStep();
            exportProgressBarData.PerformStep();


            // add grid lines (conductors) to gird
            exportData.ResetPointsToExport();
            // The point dictionary was emptied just above, so only the ends of these conductors,
            // plus the merged additional points, are exported.
            exportProgressBarData.TaskName = Properties.Resources.AdaptricitySearchAndAddPipes;
            AddGridLines(exportData.ConductorsFeatures, exportProgressBarData);
            exportProgressBarData.PerformStep();

            // add point to export and gird
            exportProgressBarData.TaskName = Properties.Resources.AdaptricitySearchAndAddPoints;
            // Runs after the conductors because it exports the points that AddGridLines collected.
            AddPointsToGrid(exportProgressBarData);
            exportProgressBarData.PerformStep();


            exportProgressBarData.TaskName = Properties.Resources.AdaptricityCollectAndPrepareElements;
            exportProgressBarData.TaskStepName = Properties.Resources.AdaptricityWriteXML;
            exportProgressBarData.ResetCounters();
            exportProgressBarData.MaxFeatureCounter = 1;
            // WriteXML catches and logs its own failures, so a file that cannot be written still
            // lets Run reach the end message and close the logger.
            WriteXML();
            exportProgressBarData.FeatureCounterSetStep();
            exportProgressBarData.PerformStep();


            // Read before CloseLogger disposes the logger.
            lastExportError = exportData.ExportLogger.GetTaskEndMessageToDisplay();

            exportData.CloseLogger();

            return lastExportError;
        }


        /// <summary>
        /// Merges the additional points into the collected set first, so they are dispatched in the
        /// same pass, and an FID already collected from a conductor end in the same class is not
        /// exported twice.
        /// </summary>
        private void AddPointsToGrid(IProgressData exportProgressBarData)
        {
            exportData.MergeAdditionalPointsForExport();

            foreach (KeyValuePair<FeatureClass, List<AdaptricityExporterPointFeature>> element in exportData.PointExportFeatures)
            {
                ExportNode(element.Key.Name, element.Value, exportProgressBarData);
            }
        }


        /// <summary>
        /// Chooses the mapping by an exact, case-sensitive match on the feature class name; a class
        /// not listed here falls through the switch, which has no default, so its points are
        /// neither exported nor logged.
        /// </summary>
        private void ExportNode(string featureClassName, List<AdaptricityExporterPointFeature> pointFeatures, IProgressData exportProgressBarData)
        {
            switch (featureClassName)
            {
                // These classes become plain bus-bar nodes with no generated extra nodes.
                case "EL_CAPACITOR"://Capacitors
                case "EL_GROUND"://Earthings
                case "EL_SLEEVE"://Joints
                case "EL_JUNCTION"://Junction
                case "EL_RECLOSER"://Recloser
                case "EL_LIGHTNING_ARRESTER"://Lightning_Arresters
                case "EL_METER"://Meters
                case "EL_RISER"://Riser
                case "EL_SECTIONALIZER"://Sectionalizer
                case "EL_TERMINATION"://Terminations
                    AddNodes(pointFeatures, exportProgressBarData);
                    break;

                // The switch, breaker, isolator and transformer cases go to methods that set two
                // bus ids and generate a node for each; the load classes and generators set one.
                case "EL_SWITCH"://Discscwitchs
                    AddDiscScwitchs(pointFeatures, exportProgressBarData);
                    break;

                case "EL_BREAKER"://LoadSwitchs
                    AddLoadSwitchs(pointFeatures, exportProgressBarData);
                    break;

                case "EL_ISOLATOR"://CircuitBreakers
                    AddCircuitBreakers(pointFeatures, exportProgressBarData);
                    break;

                case "EL_MOTOR"://Loads
                case "EL_LIGHT"://Loads
                case "EL_SERVICE_POINT"://Loads
                case "EL_ATTACHMENT_DEVICE"://Loads
                case "EL_MINOR_CONSUMER"://Loads
                    AddLoads(pointFeatures, exportProgressBarData);
                    break;

                case "EL_GENERATOR"://Generators
                    AddGenerators(pointFeatures, exportProgressBarData);
                    break;

                case "EL_TRANSFORMER"://Transformers
                    AddTransformers(pointFeatures, exportProgressBarData);
                    break;
            }
        }


        /// <summary>
        /// Turns each conductor into a GRIDLINELine and registers its end point features for the
        /// later point pass. ConductorHandler finds the ends, and LineMapper fills the line
        /// attributes and receives the bus ids: the start end supplies bus id 1 and the end end
        /// supplies bus id 2. A missing end is logged as an error with the conductor FID, yet the
        /// line is still added without that bus id.
        /// </summary>
        private void AddGridLines(List<Feature> features, IProgressData exportProgressBarData)
        {
            // The class name for logging and progress comes from the first feature only; an empty
            // list throws InvalidOperationException here.
            exportData.ExportLogger.InfoExportNameBegin(features.First().FeatureClass.Name);

            exportProgressBarData.TaskStepName = string.Format(Properties.Resources.ProgressBarDialogFeatureClassTaskStepName, features.First().FeatureClass.Name);
            exportProgressBarData.ResetCounters();
            exportProgressBarData.MaxFeatureCounter = features.Count();

            foreach (Feature element in features)
            {
                GRIDLINELine gridLinieLine = new GRIDLINELine();
                // The handler gets a log4net logger for this exporter type, separate from the
                // export logger that the mapper uses.
                ConductorHandler ch = new ConductorHandler(element, LogManager.GetLogger(this.GetType()));
                LineMapper lineMapper = new LineMapper(element, gridLinieLine, exportData.Connection, exportData.ExportLogger);
                // The handler is given to the mapper before MapFeature runs.
                lineMapper.SetConductorHandler(ch);
                lineMapper.MapFeature();

                // point 1
                if (ch.HasStartPoint())
                {
                    AdaptricityExporterPointFeature exportFeature = new AdaptricityExporterPointFeature(ch.GetStartPointAttributFeature(), ch.GetStartPointGeometry());
                    // Registration drops a point whose FID is already listed under its class, so
                    // an end shared by two conductors is exported once, from the first conductor
                    // that reached it.
                    exportData.AddPointToExport(exportFeature);

                    // The line's bus id comes from the wrapper built here, even when the
                    // registration above dropped that wrapper as a duplicate.
                    lineMapper.SetBusId1(exportFeature.GetBusId1());
                }
                else
                {
                    exportData.ExportLogger.Error(string.Format(Properties.Resources.AdaptricityErrorNoStartpoint, element.FID));
                }

                // point 2
                if (ch.HasEndPoint())
                {
                    AdaptricityExporterPointFeature exportFeature = new AdaptricityExporterPointFeature(ch.GetEndPointAttributFeature(), ch.GetEndPointGeometry());
                    exportData.AddPointToExport(exportFeature);

                    lineMapper.SetBusId2(exportFeature.GetBusId2());
                }
                else
                {
                    exportData.ExportLogger.Error(string.Format(Properties.Resources.AdaptricityErrorNoEndpoint, element.FID));
                }

                // Added whether or not both ends were found.
                gridToExport.AddGridLine(gridLinieLine);

                // Advances the progress counter once per conductor; its final value is what
                // InfoExportNameEnd logs as the exported count.
                exportProgressBarData.FeatureCounterSetStep();
            }

            exportData.ExportLogger.InfoExportNameEnd(exportProgressBarData.CurrentFeatureCounter);
        }


        /// <summary>
        /// Exports each point as a single GRIDNode: attributes first, then the stored point
        /// geometry, then the node is added to the grid's bus-bar nodes. Like every Add method
        /// here, it takes the class name from the first feature, so an empty list would throw.
        /// </summary>
        private void AddNodes(List<AdaptricityExporterPointFeature> features, IProgressData exportProgressBarData)
        {
            exportData.ExportLogger.InfoExportNameBegin(features.First().AttributFeature.FeatureClass.Name);

            exportProgressBarData.TaskStepName = string.Format(Properties.Resources.ProgressBarDialogFeatureClassTaskStepName, features.First().AttributFeature.FeatureClass.Name);
            exportProgressBarData.ResetCounters();
            exportProgressBarData.MaxFeatureCounter = features.Count();

            foreach (AdaptricityExporterPointFeature element in features)
            {
                GRIDNode gridNode = new GRIDNode();
                NodeMapper nodeMapper = new NodeMapper(element.AttributFeature, gridNode, exportData.Connection, exportData.ExportLogger);
                nodeMapper.MapFeature();
                nodeMapper.AddGeometry(element.PointGeometry);
                gridToExport.AddBusBarNode(gridNode);

                exportProgressBarData.FeatureCounterSetStep();
            }

            exportData.ExportLogger.InfoExportNameEnd(exportProgressBarData.CurrentFeatureCounter);
        }


        /// <summary>
        /// Maps each point into a GRIDDiscSwitch with both of the point's bus ids, then creates one
        /// bus-bar node per bus so each side of the switch has a node. GenerateNode reads Bus1ID
        /// and Bus2ID from the grid element, so it must run after the SetBusId calls.
        /// </summary>
        private void AddDiscScwitchs(List<AdaptricityExporterPointFeature> features, IProgressData exportProgressBarData)
        {
            exportData.ExportLogger.InfoExportNameBegin(features.First().AttributFeature.FeatureClass.Name);

            exportProgressBarData.TaskStepName = string.Format(Properties.Resources.ProgressBarDialogFeatureClassTaskStepName, features.First().AttributFeature.FeatureClass.Name);
            exportProgressBarData.ResetCounters();
            exportProgressBarData.MaxFeatureCounter = features.Count();

            foreach (AdaptricityExporterPointFeature element in features)
            {
                GRIDDiscSwitch gridElement = new GRIDDiscSwitch();
                DiscSwitchMapper mapper = new DiscSwitchMapper(element.AttributFeature, gridElement, exportData.Connection, exportData.ExportLogger);
                mapper.MapFeature();
                mapper.AddGeometry(element.PointGeometry);
                mapper.SetBusId1(element.GetBusId1());
                mapper.SetBusId2(element.GetBusId2());
                gridToExport.AddDiscSwitch(gridElement);

                GenerateNode(element, gridElement.Bus1ID);
                GenerateNode(element, gridElement.Bus2ID);

                exportProgressBarData.FeatureCounterSetStep();
            }

            exportData.ExportLogger.InfoExportNameEnd(exportProgressBarData.CurrentFeatureCounter);
        }


        /// <summary>
        /// Same sequence as AddDiscScwitchs, producing GRIDLoadSwitch elements through
        /// LoadSwitchMapper.
        /// </summary>
        private void AddLoadSwitchs(List<AdaptricityExporterPointFeature> features, IProgressData exportProgressBarData)
        {
            exportData.ExportLogger.InfoExportNameBegin(features.First().AttributFeature.FeatureClass.Name);

            exportProgressBarData.TaskStepName = string.Format(Properties.Resources.ProgressBarDialogFeatureClassTaskStepName, features.First().AttributFeature.FeatureClass.Name);
            exportProgressBarData.ResetCounters();
            exportProgressBarData.MaxFeatureCounter = features.Count();

            foreach (AdaptricityExporterPointFeature element in features)
            {
                GRIDLoadSwitch gridElement = new GRIDLoadSwitch();
                LoadSwitchMapper mapper = new LoadSwitchMapper(element.AttributFeature, gridElement, exportData.Connection, exportData.ExportLogger);
                mapper.MapFeature();
                mapper.AddGeometry(element.PointGeometry);
                mapper.SetBusId1(element.GetBusId1());
                mapper.SetBusId2(element.GetBusId2());
                gridToExport.AddLoadSwitch(gridElement);

                GenerateNode(element, gridElement.Bus1ID);
                GenerateNode(element, gridElement.Bus2ID);

                exportProgressBarData.FeatureCounterSetStep();
            }

            exportData.ExportLogger.InfoExportNameEnd(exportProgressBarData.CurrentFeatureCounter);
        }


        /// <summary>
        /// Same sequence as AddDiscScwitchs, producing GRIDCircuitBreaker elements through
        /// CircuitBreakerMapper.
        /// </summary>
        private void AddCircuitBreakers(List<AdaptricityExporterPointFeature> features, IProgressData exportProgressBarData)
        {
            exportData.ExportLogger.InfoExportNameBegin(features.First().AttributFeature.FeatureClass.Name);

            exportProgressBarData.TaskStepName = string.Format(Properties.Resources.ProgressBarDialogFeatureClassTaskStepName, features.First().AttributFeature.FeatureClass.Name);
            exportProgressBarData.ResetCounters();
            exportProgressBarData.MaxFeatureCounter = features.Count();

            foreach (AdaptricityExporterPointFeature element in features)
            {
                GRIDCircuitBreaker gridElement = new GRIDCircuitBreaker();
                CircuitBreakerMapper mapper = new CircuitBreakerMapper(element.AttributFeature, gridElement, exportData.Connection, exportData.ExportLogger);
                mapper.MapFeature();
                mapper.AddGeometry(element.PointGeometry);
                mapper.SetBusId1(element.GetBusId1());
                mapper.SetBusId2(element.GetBusId2());
                gridToExport.AddCircuitBreaker(gridElement);

                GenerateNode(element, gridElement.Bus1ID);
                GenerateNode(element, gridElement.Bus2ID);

                exportProgressBarData.FeatureCounterSetStep();
            }

            exportData.ExportLogger.InfoExportNameEnd(exportProgressBarData.CurrentFeatureCounter);
        }


        /// <summary>
        /// One-bus device: only bus id 1 is set, so only one generated node is added per load.
        /// </summary>
        private void AddLoads(List<AdaptricityExporterPointFeature> features, IProgressData exportProgressBarData)
        {
            exportData.ExportLogger.InfoExportNameBegin(features.First().AttributFeature.FeatureClass.Name);

            exportProgressBarData.TaskStepName = string.Format(Properties.Resources.ProgressBarDialogFeatureClassTaskStepName, features.First().AttributFeature.FeatureClass.Name);
            exportProgressBarData.ResetCounters();
            exportProgressBarData.MaxFeatureCounter = features.Count();

            foreach (AdaptricityExporterPointFeature element in features)
            {
                GRIDLoad gridElement = new GRIDLoad();
                LoadMapper mapper = new LoadMapper(element.AttributFeature, gridElement, exportData.Connection, exportData.ExportLogger);
                mapper.MapFeature();
                mapper.AddGeometry(element.PointGeometry);
                mapper.SetBusId1(element.GetBusId1());
                gridToExport.AddLoad(gridElement);

                GenerateNode(element, gridElement.Bus1ID);

                exportProgressBarData.FeatureCounterSetStep();
            }

            exportData.ExportLogger.InfoExportNameEnd(exportProgressBarData.CurrentFeatureCounter);
        }


        /// <summary>
        /// One-bus device like AddLoads, producing GRIDGenerator elements and one generated node
        /// each.
        /// </summary>
        private void AddGenerators(List<AdaptricityExporterPointFeature> features, IProgressData exportProgressBarData)
        {
            exportData.ExportLogger.InfoExportNameBegin(features.First().AttributFeature.FeatureClass.Name);

            exportProgressBarData.TaskStepName = string.Format(Properties.Resources.ProgressBarDialogFeatureClassTaskStepName, features.First().AttributFeature.FeatureClass.Name);
            exportProgressBarData.ResetCounters();
            exportProgressBarData.MaxFeatureCounter = features.Count();

            foreach (AdaptricityExporterPointFeature element in features)
            {
                GRIDGenerator gridElement = new GRIDGenerator();
                GeneratorMapper mapper = new GeneratorMapper(element.AttributFeature, gridElement, exportData.Connection, exportData.ExportLogger);
                mapper.MapFeature();
                mapper.AddGeometry(element.PointGeometry);
                mapper.SetBusId1(element.GetBusId1());
                gridToExport.AddGenerator(gridElement);

                GenerateNode(element, gridElement.Bus1ID);

                exportProgressBarData.FeatureCounterSetStep();
            }

            exportData.ExportLogger.InfoExportNameEnd(exportProgressBarData.CurrentFeatureCounter);
        }


        /// <summary>
        /// Two-bus device like AddDiscScwitchs; in addition, one feeder is generated on bus 1 of
        /// each transformer.
        /// </summary>
        private void AddTransformers(List<AdaptricityExporterPointFeature> features, IProgressData exportProgressBarData)
        {
            exportData.ExportLogger.InfoExportNameBegin(features.First().AttributFeature.FeatureClass.Name);

            exportProgressBarData.TaskStepName = string.Format(Properties.Resources.ProgressBarDialogFeatureClassTaskStepName, features.First().AttributFeature.FeatureClass.Name);
            exportProgressBarData.ResetCounters();
            exportProgressBarData.MaxFeatureCounter = features.Count();

            foreach (AdaptricityExporterPointFeature element in features)
            {
                GRIDTRANSFORMERTransformer gridElement = new GRIDTRANSFORMERTransformer();
                TransformerMapper mapper = new TransformerMapper(element.AttributFeature, gridElement, exportData.Connection, exportData.ExportLogger);
                mapper.MapFeature();
                mapper.AddGeometry(element.PointGeometry);
                mapper.SetBusId1(element.GetBusId1());
                mapper.SetBusId2(element.GetBusId2());
                gridToExport.AddTransformer(gridElement);

                GenerateNode(element, gridElement.Bus1ID);
                GenerateNode(element, gridElement.Bus2ID);
                // The feeder gets Bus1ID, the same id as the first generated node above.
                GenerateFeeder(element, gridElement.Bus1ID);

                exportProgressBarData.FeatureCounterSetStep();
            }

            exportData.ExportLogger.InfoExportNameEnd(exportProgressBarData.CurrentFeatureCounter);
        }


        /// <summary>
        /// Builds a bus-bar node from the device's own feature and point geometry, then gives it
        /// the supplied bus id, so the node and the device refer to the same bus. SetNewId comes
        /// after mapping, so the bus id passed in is applied last.
        /// </summary>
        private void GenerateNode(AdaptricityExporterPointFeature feature, string newBusId)
        {
            GRIDNode gridNode = new GRIDNode();
            NodeMapper nodeMapper = new NodeMapper(feature.AttributFeature, gridNode, exportData.Connection, exportData.ExportLogger);
            nodeMapper.MapFeature();
            nodeMapper.AddGeometry(feature.PointGeometry);
            nodeMapper.SetNewId(newBusId);
            gridToExport.AddBusBarNode(gridNode);
        }


        /// <summary>
        /// Builds a feeder from the transformer's feature, assigns the supplied bus id after
        /// mapping, then adds the point geometry.
        /// </summary>
        private void GenerateFeeder(AdaptricityExporterPointFeature feature, string newBusId)
        {
            GRIDFeeder feeder = new GRIDFeeder();
            FeederMapper mapper = new FeederMapper(feature.AttributFeature, feeder, exportData.Connection, exportData.ExportLogger);
            mapper.MapFeature();
            mapper.SetNewBusId(newBusId);
            mapper.AddGeometry(feature.PointGeometry);
            gridToExport.AddFeeder(feeder);
        }


        /// <summary>
        /// Serializes the whole grid to ExportFilePathAndName. Any exception is printed to the
        /// console, logged as an error naming the path, and then swallowed, so callers get no
        /// exception and must read the logger to learn of a failure. The export logger must already
        /// exist, as Run ensures.
        /// </summary>
        internal void WriteXML()
        {
            try
            {
                AdaptricityXmlSerializer serializer = new AdaptricityXmlSerializer();
                serializer.Serialize(exportData.ExportFilePathAndName, gridToExport);
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                exportData.ExportLogger.Error(string.Format(Properties.Resources.AdaptricityErrorUnableToWriteFile, exportData.ExportFilePathAndName));
            }
        }
    }
}
