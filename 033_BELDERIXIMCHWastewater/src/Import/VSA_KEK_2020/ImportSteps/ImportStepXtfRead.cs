/*
 * Deserializes the XTF file at importData.ImportDataFilePath with XmlSerializer. It stores in
 * importData.DataItems the IObjectToFeature items of the first VSA_KEK_2020_LV95KEK entry in the
 * data section. Each unknown element, attribute or node, and each unreferenced object reported
 * during deserialization, is logged as an error and turns the result into Error, while the data
 * read are still stored. Failures opening the file and exceptions while parsing abort the step.
 * RunAsync runs the same work as a thread-pool task.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using BELDERIX.API.Core.Logging;
using BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Models;
using BELDERIX.IM.CH.Wastewater.Properties;

namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.ImportSteps
{
    // Xtf einlesen
    internal class ImportStepXtfRead : IImportStep
    {
        public string Name => Resources.VSAKEKImport_StepNameXtfRead;

        public async System.Threading.Tasks.Task<ResultStatus> RunAsync(ImportData importData)
        {
            // Task.Run keeps the blocking file read and deserialization off the caller's thread.
            return await System.Threading.Tasks.Task.Run(() => Run(importData));
        }

        public ResultStatus Run(ImportData importData)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(Transfer));
            // A new instance per call keeps the error and warning flags from carrying over between
            // runs.
            DeserializationEvents deserializationEvents = new DeserializationEvents(importData.Logger);
            // The handlers log each problem and set a flag without throwing, so deserialization
            // continues and every problem in the file is reported.
            XmlDeserializationEvents xmlDeserializationEvents = new XmlDeserializationEvents
            {
                OnUnknownElement = deserializationEvents.OnLoadUnknownElements,
                OnUnknownAttribute = deserializationEvents.OnLoadUnknownAttributes,
                OnUnknownNode = deserializationEvents.OnLoadUnknownNode,
                OnUnreferencedObject = deserializationEvents.OnLoadUnreferencedObjects
            };
            try
            {
                using (FileStream fileStream = new FileStream(importData.ImportDataFilePath, FileMode.Open, FileAccess.Read))
                using (XmlReader xmlReader = XmlReader.Create(fileStream))
                {
                    // Every step is null-conditional: a missing data section, no matching entry or
                    // no Items makes DataItems null instead of throwing. Items that do not
                    // implement IObjectToFeature are dropped.
                    importData.DataItems = ((VSA_KEK_2020_LV95KEK)((Transfer)xmlSerializer.Deserialize(xmlReader, xmlDeserializationEvents))
                        ?.DATASECTION?.Items?.FirstOrDefault(item => item is VSA_KEK_2020_LV95KEK))
                        ?.Items?.Where(item => item is IObjectToFeature)?.Cast<IObjectToFeature>().ToList();
                }
            }
            catch (Exception ex) when (ex is FileNotFoundException || ex is DirectoryNotFoundException || ex is PathTooLongException || ex is IOException || ex is System.Security.SecurityException)
            {
                // Failures opening the file (missing file or folder, path too long, I/O or
                // permission errors) get their own message.
                importData.Logger.WriteError(string.Format(Resources.VSAKEKImport_LogErrorOpeningXtf, ex.Message));
                return ResultStatus.Abortion;
            }
            catch (Exception ex)
            {
                // Any other exception, such as the InvalidOperationException that XmlSerializer
                // throws for malformed XML, is reported as a parse error.
                importData.Logger.WriteError(string.Format(Resources.VSAKEKImport_LogErrorParingXtf, ex.Message));
                return ResultStatus.Abortion;
            }

            // Errors take precedence over warnings. Error still leaves DataItems filled, unlike
            // Abortion.
            if (deserializationEvents.AnyError)
            {
                return ResultStatus.Error;
            }
            else if (deserializationEvents.AnyWarning)
            {
                return ResultStatus.Warning;
            }

            importData.Logger.WriteInformation(Resources.VSAKEKImport_LogXtfReadSuccess);
            return ResultStatus.Success;
        }

        private class DeserializationEvents
        {
            internal bool AnyWarning { get; private set; }
            internal bool AnyError { get; private set; }
            ILogger logger;
            internal DeserializationEvents(ILogger logger)
            {
                this.logger = logger;
            }

            internal void OnLoadUnknownElements(object sender, XmlElementEventArgs e)
            {
                logger.WriteError(string.Format(Resources.VSAKEKImport_LogXtfUnknownElement, e.Element.Name, e.LineNumber));
                AnyError = true;
            }

            internal void OnLoadUnknownAttributes(object sender, XmlAttributeEventArgs e)
            {
                logger.WriteError(string.Format(Resources.VSAKEKImport_LogXtfUnknownAttribute, e.Attr.Name, e.LineNumber));
                AnyError = true;
            }

            internal void OnLoadUnknownNode(object sender, XmlNodeEventArgs e)
            {
                logger.WriteError(string.Format(Resources.VSAKEKImport_LogXtfUnknownNode, e.Name, e.LineNumber));
                AnyError = true;
            }

            internal void OnLoadUnreferencedObjects(object sender, UnreferencedObjectEventArgs e)
            {
                // The event args object itself is formatted into the message.
                logger.WriteError(string.Format(Resources.VSAKEKImport_LogXtfUnreferencedObject, e));
                AnyError = true;
            }
        }
    }
}
