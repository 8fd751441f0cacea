/*
 * Imports the metadata dialog forms from an XML file during a structure update. The forms
 * directory is read through a registry helper for this module, and the file is checked to exist.
 * Its dialog definitions are then imported without overwriting existing ones. Failures are sent to
 * the update process as an error message and logged, but not rethrown, so the update step itself
 * ends normally.
 */
using System;
using System.IO;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.API.DataModel;
using log4net;

namespace BELDERIX.IM.Metadata.DataModel
{
    internal static class ImportForms
    {
        private const string FILENAME = "BT_Metadata_Forms.xml";
        internal static void Import(DocumentStructure updateHelper)
        {
            if (updateHelper is null)
            {
                throw new ArgumentNullException(nameof(updateHelper));
            }

            ILog logger = LogManager.GetLogger(updateHelper.GetType());
            // Declared outside the try so the file-not-found handler can report the path; it stays
            // empty if that exception comes before the path is built.
            var path = string.Empty;

            try
            {
                var dataModelRegHelper = new DataModelRegHelper(Properties.Resources.genModulNameRegistry);

                if (!dataModelRegHelper.IsInit)
                {
                    throw new ArgumentNullException(nameof(DataModelRegHelper));
                }

                var formsPath = dataModelRegHelper.GetFormsPath();
                path = System.IO.Path.Combine(formsPath, FILENAME);

                if (!File.Exists(path))
                {
                    throw new FileNotFoundException("File not found: " + path);
                }

                // With overwrite false, dialog definitions already in the document are left as
                // they are.
                Extensions.ImportDialogDefinition(
                    updateHelper: updateHelper,
                    baseDir: formsPath,
                    filename: FILENAME,
                    overwrite: false
                );
            }
            catch (FileNotFoundException ex)
            {
                var msg = string.Format(Properties.Resources.VersionImportFormsErrorFileNotFound, path);
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Error, msg);
                logger.Error(string.Format(Properties.Resources.ErrorCode_NORLAVAN09003, updateHelper.TBConnection.DocumentName), ex);
            }
            catch (Exception ex)
            {
                // Any other failure, including an uninitialised registry helper, produces a
                // generic message without the path.
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Error, Properties.Resources.VersionImportFormsErrorImportForms);
                logger.Error(string.Format(Properties.Resources.ErrorCode_NORLAVAN09002, updateHelper.TBConnection.DocumentName, "of forms"), ex);
            }
        }
    }
}
