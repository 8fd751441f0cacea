/*
 * Validates the XTF file against an XSD embedded in the assembly. The whole file is loaded into an
 * XmlDocument whose schema set holds that XSD under the INTERLIS 2.3 namespace.
 * XmlDocument.Validate passes each issue to Validator, which logs it and records whether any
 * warning or error occurred. A schema error or any exception aborts the step, while warnings alone
 * give Warning. Success is logged only when neither occurs.
 */
using System.IO;
using System.Xml;
using BELDERIX.API.Core.Logging;
using BELDERIX.IM.CH.Wastewater.Properties;

namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.ImportSteps
{
    // Xtf einlesen & Validieren
    internal class ImportStepXtfValidate : IImportStep
    {
        /// <summary>
        /// Manifest resource name, built from the default namespace, the folder path and the file
        /// name. If it does not match, GetManifestResourceStream returns null, the StreamReader
        /// constructor throws, and ValidateXml ends in Abortion.
        /// </summary>
        private const string XSDPATH = "BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Models.VSA_KEK_2020_LV95.xsd";
        /// <summary>
        /// Must equal the XSD's targetNamespace, otherwise XmlSchemaSet.Add throws and the step
        /// aborts.
        /// </summary>
        private const string XSDNAMESPACE = "http://www.interlis.ch/INTERLIS2.3";

        public string Name => Resources.VSAKEKImport_StepNameXtfValidate;

        public async System.Threading.Tasks.Task<ResultStatus> RunAsync(ImportData importData)
        {
            return await System.Threading.Tasks.Task.Run(() => Run(importData));
        }

        public ResultStatus Run(ImportData importData)
        {
            try
            {
                using (FileStream fileStream = new FileStream(importData.ImportDataFilePath, FileMode.Open, FileAccess.Read))
                {
                    ResultStatus result = ValidateXml(importData.Logger, fileStream);
                    if (result == ResultStatus.Success)
                    {
                        importData.Logger.WriteInformation(Resources.VSAKEKImport_LogXtfValidateSuccess);
                    }
                    return result;
                }
            }
            catch (System.Exception ex) when (ex is FileNotFoundException || ex is DirectoryNotFoundException || ex is PathTooLongException || ex is IOException || ex is System.Security.SecurityException)
            {
                // Only failures opening the file reach here. Load, schema and validation
                // exceptions are handled inside ValidateXml.
                importData.Logger.WriteError(string.Format(Resources.VSAKEKImport_LogErrorOpeningXtf, ex.Message));
                return ResultStatus.Abortion;
            }
        }

        private ResultStatus ValidateXml(ILogger logger, FileStream fileStream)
        {
            XmlReader xmlReader = null;
            Validator validator = new Validator(logger);
            try
            {
                // The XSD text is read whole and parsed from a string, so the resource stream is
                // already closed when validation starts.
                xmlReader = XmlReader.Create(new StringReader(GetXsd()));
                System.Xml.Schema.XmlSchemaSet schemas = new System.Xml.Schema.XmlSchemaSet();
                schemas.Add(XSDNAMESPACE, xmlReader);

                XmlDocument xmlDocument = new XmlDocument { Schemas = schemas };
                // Load reads the whole file into memory. Malformed XML throws here and becomes
                // Abortion through the catch below.
                xmlDocument.Load(fileStream);
                xmlDocument.Validate(validator.ValidationEventHandler);
            }
            catch (System.Exception ex)
            {
                logger.WriteError(string.Format(Resources.VSAKEKImport_LogXtfValidateError, ex.Message));
                return ResultStatus.Abortion;
            }
            finally
            {
                xmlReader?.Dispose();
            }

            // Unlike the read step, schema errors yield Abortion rather than Error, so the import
            // stops before any data is read.
            if (validator.AnyError)
            {
                return ResultStatus.Abortion;
            }
            else if (validator.AnyWarning)
            {
                return ResultStatus.Warning;
            }
            return ResultStatus.Success;
        }

        private string GetXsd()
        {
            using (Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(XSDPATH))
            using (StreamReader reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }

        private class Validator
        {
            internal bool AnyWarning { get; private set; }
            internal bool AnyError { get; private set; }
            ILogger logger;
            internal Validator(ILogger logger)
            {
                this.logger = logger;
            }

            /// <summary>
            /// Each message is logged at the severity the validator assigned, and only the matching
            /// flag is set.
            /// </summary>
            internal void ValidationEventHandler(object sender, System.Xml.Schema.ValidationEventArgs e)
            {
                if (e.Severity == System.Xml.Schema.XmlSeverityType.Warning)
                {
                    logger.WriteWarning(e.Message);
                    AnyWarning = true;
                }
                else if (e.Severity == System.Xml.Schema.XmlSeverityType.Error)
                {
                    logger.WriteError(e.Message);
                    AnyError = true;
                }
            }
        }
    }
}
