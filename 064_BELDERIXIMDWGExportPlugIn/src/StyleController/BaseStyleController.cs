/*
 * Holds a template drawing path and checks that it names an existing .dwt file, storing the
 * outcome in a readiness flag that callers query before importing styles. The style dictionary and
 * logger are protected fields; nothing in this class fills the dictionary.
 */
using Autodesk.AutoCAD.DatabaseServices;
using BELDERIX.API.Core.Logging;
using BELDERIX.IM.DWG.Export.PlugIn.Properties;
using System.Collections.Generic;
using System.IO;

namespace BELDERIX.IM.DWG.Export.PlugIn.StyleController
{
    public class BaseStyleController
    {
        protected string templateFilePath;
        protected Dictionary<string, ObjectId> availableStyles;
        /// <summary>
        /// False until SetAndValidateTemplateDrawing runs, so a fresh instance reports not ready.
        /// </summary>
        protected bool isReadyForImport;
        protected ILogger logger;
        
        public BaseStyleController(ILogger logger)
        {
            availableStyles = new Dictionary<string, ObjectId>();
            this.logger = logger;
        }

        /// <summary>
        /// Sets and validates the template file for styles.
        /// </summary>
        /// <param name="templateDrwaingPath">Path to template drawing</param>
        /// <returns>True if valid, else false.</returns>
        public bool SetAndValidateTemplateDrawing(string templateDrwaingPath)
        {
            templateFilePath = templateDrwaingPath;
            ValidateTemplateFile();
            return isReadyForImport;
        }

        public bool IsReadyForImport()
        {
            return isReadyForImport;
        }

        private void ValidateTemplateFile()
        {
            // A missing file fails before the extension is examined.
            if (!File.Exists(templateFilePath))
            {
                logger.WriteError(string.Format(Resources.BaseStyleControllerCouldNotFindTemplateDrawing, templateFilePath));
                isReadyForImport = false;
                return;
            }

            var templateExtension = Path.GetExtension(templateFilePath);

            // Only an extension of exactly ".dwt" passes, compared case-sensitively: "a.dwt" is
            // accepted, while "a.DWT", "a.dwg" and a name without extension are rejected.
            if (string.IsNullOrEmpty(templateExtension) || templateExtension == ".dwg" || templateExtension != ".dwt")
            {
                logger.WriteError(string.Format(Resources.BaseStyleControllerInvalidTemplateDrawing, templateFilePath));
                isReadyForImport = false;
                return;
            }
            isReadyForImport = true;
            return;
        }
    }
}
