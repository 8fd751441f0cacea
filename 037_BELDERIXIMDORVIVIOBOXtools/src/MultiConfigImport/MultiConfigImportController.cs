using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BELDERIX.IM.DORVIVIO.BOXtools.MultiConfigImport
{
    /// <summary>
    /// Holds the project list and the queued config files, and imports every queued list into each
    /// checked project.
    /// </summary>
    internal sealed class MultiConfigImportController
    {
        private Autodesk.Map.IM.Forms.Application application;
        private bool dmCodesLoaded;
        private ILog logger;

        /// <summary>
        /// Gets the list of Map projects.
        /// </summary>
        internal List<MapProject> MapProjects { get; private set; }

        /// <summary>
        /// Gets the list of file paths pointing to the XML forms files.
        /// </summary>
        internal List<string> FormsFiles { get; private set; }

        /// <summary>
        /// Gets the list of file paths pointing to the XML report files.
        /// </summary>
        internal List<string> ReportFiles { get; private set; }

        /// <summary>
        /// Gets the list of file paths pointing to the XML ili2 configuration files.
        /// </summary>
        internal List<string> Ili2ConfigFiles { get; private set; }

        /// <summary>
        /// Gets the list of file paths pointing to the XML data checker files.
        /// </summary>
        internal List<string> DataCheckerFiles { get; private set; }

        /// <summary>
        ///  Gets the list of file paths pointing to the reference row config files.
        /// </summary>
        internal List<string> ReferenceRowsFiles { get; private set; }

        /// <summary>
        /// Gets the list of messages collected during the import.
        /// </summary>
        internal List<string> ImportMessages { get; private set; }

        /// <summary>
        /// Create a controller object and initialize it.
        /// </summary>
        /// <param name="application">The application environment object.</param>
        /// <param name="logger">The logging object.</param>
        internal MultiConfigImportController(
            Autodesk.Map.IM.Forms.Application application,
            ILog logger)
        {
            this.application = application;
            this.logger = logger;
            // Set to true only after all projects have loaded their DM codes without a cancel, so
            // a cancelled load starts again from the first project.
            this.dmCodesLoaded = false;
            FormsFiles = new List<string>();
            ReportFiles = new List<string>();
            Ili2ConfigFiles = new List<string>();
            DataCheckerFiles = new List<string>();
            ImportMessages = new List<string>();
            ReferenceRowsFiles = new List<string>();
        }

        /// <summary>
        /// Loads the list of Map projects.
        /// </summary>
        /// <returns>Returns true when every project has a corresponding workspace.</returns>
        internal bool LoadProjects()
        {
            // Replaces the list, so any Checked state from an earlier load is lost.
            MapProjects = new List<MapProject>();
            this.dmCodesLoaded = false;
            // used to check if each project has a corresponding workspace
            bool useWorkspaces = true;

            // get all project databases
            Autodesk.Map.IM.Data.Sys.Documents documents = application.Connection.Documents;

            // get all workspace databases
            Autodesk.Map.IM.Data.Sys.Workspaces workspaces = application.Connection.Workspaces;

            // get for all already loaded documents the workspace name
            System.Collections.Generic.Dictionary<String, String> wspDict = new System.Collections.Generic.Dictionary<string, string>();
            // A document listed in several workspaces keeps the first workspace found; later
            // entries are skipped.
            foreach (Autodesk.Map.IM.Data.Sys.Workspace workspace in workspaces)
            {
                foreach (Autodesk.Map.IM.Forms.Document doc in workspace.Documents)
                {
                    // there could be double entries
                    if (!wspDict.ContainsKey(doc.Name))
                    {
                        wspDict.Add(doc.Name, workspace.Name);
                    }
                }
            }

            // create MapProject objects
            foreach (Autodesk.Map.IM.Forms.Document document in documents)
            {
                // A project without a workspace keeps an empty name, and Import then imports it
                // without opening any workspace.
                var wspName = string.Empty;
                if (wspDict.ContainsKey(document.Name))
                {
                    wspName = wspDict[document.Name];
                }
                else
                {
                    // The project is still added; only the return value reports the missing
                    // workspace.
                    useWorkspaces = false;
                }

                MapProjects.Add(new MapProject(document, wspName, this.logger));
            }

            return useWorkspaces;
        }

        /// <summary>
        /// Loads and adds the DM codes from a project database to a MapProject object.
        /// </summary>
        /// <returns>Returns true when all projects are successfully loaded.</returns>
        internal async Task<bool> LoadDmCodes()
        {
            // After one full load, later calls skip the dialog and reuse the codes.
            if (this.dmCodesLoaded)
            {
                return true;
            }

            ProgressDialog pd = new ProgressDialog();
            // One step per project, so for 12 projects the bar fills after the 12th PerformStep.
            pd.SetMaxProgress(MapProjects.Count);
            pd.Show();

            foreach (MapProject mapPrj in MapProjects)
            {
                // Projects load one after another, and Cancel is read only after each load
                // completes, so a click waits for the current project.
                await mapPrj.LoadDmCodes();

                // Increment the ProgressBar with each step
                pd.PerformStep();

                // Check if the Cancel button was clicked
                if (pd.Cancel)
                {
                    // Clean up and close the dialog
                    pd.Close();
                    // dmCodesLoaded stays false, so callers see false and leave the selection
                    // unchanged.
                    return false;
                }
            }

            this.dmCodesLoaded = true;
            pd.Close();
            return true;
        }

        /// <summary>
        /// Apply project selection by DM code. Only project with provided DM code will be selected.
        /// </summary>
        /// <param name="dmCode">Selecton criteria DM extension code.</param>
        internal async Task SelectProjectByDmCode(string dmCode)
        {
            // Every project is set: checked when its codes contain the code, cleared otherwise.
            if (await LoadDmCodes())
            {
                foreach (MapProject mapPrj in MapProjects)
                {
                    if (mapPrj.DmCodes.Contains(dmCode))
                    {
                        mapPrj.Checked = true;
                    }
                    else
                    {
                        mapPrj.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Apply project selection by DM codes. Only project with provided DM code will be selected.
        /// </summary>
        /// <param name="dmCodes">Selecton criteria DM extension code.</param>
        internal async Task SelectProjectByDmCodes(List<string> dmCodes)
        {
            if (await LoadDmCodes())
            {
                foreach (MapProject mapPrj in MapProjects)
                {
                    // A project is checked when any of its codes is in the list; an empty list
                    // clears every project.
                    if (mapPrj.DmCodes.Any(elem => dmCodes.Contains(elem)))
                    {
                        mapPrj.Checked = true;
                    }
                    else
                    {
                        mapPrj.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Adds a forms file chosen by the user.
        /// </summary>
        internal void AddFormsFile()
        {
            // used to identify the root node name in the selected forms XML file
            string rootNode = "TB_GN_DIALOG";

            // used to identify the forms schema version node in the selected forms XML file
            string packagingVersionNode = "Topobase";

            // Add forms XML files
            FormsFiles = XmlFilesHelper.AddXmlFiles(FormsFiles, "XML-File|*.xml", false, packagingVersionNode, rootNode, String.Empty);
        }

        /// <summary>
        /// Adds a reference row config file chosen by the user.
        /// </summary>
        internal void AddReferenceRowsFile()
        {
            // used to identify the root node name in the selected reference row file
            string rootNode = "ReferenceRow";

            // used to identify the reference row schema version node in the selected reference row file
            string packagingVersionNode = "ReferenceRowsConfigFile";

            // Add reference row files
            ReferenceRowsFiles = XmlFilesHelper.AddXmlFiles(ReferenceRowsFiles, "Referencerows File|*.rdc", false, packagingVersionNode, rootNode, String.Empty);

        }

        /// <summary>
        /// Adds a report file chosen by the user.
        /// </summary>
        internal void AddReportFiles()
        {
            // used to identify the root node name in the selected report XML file
            string rootNode = "TB_RPT_REPORT";

            // used to identify the report schema version node in the selected report XML file
            string packagingVersionNode = "Report";

            // Add report XML files
            ReportFiles = XmlFilesHelper.AddXmlFiles(ReportFiles, "XML-File|*.xml", true, packagingVersionNode, rootNode, String.Empty);
        }

        /// <summary>
        /// Adds a ili2 configuration file chosen by the user.
        /// </summary>
        internal void AddIli2ConfigFiles()
        {
            // used to identify the version of the selected IEC file
            string packagingVersionNode = "FileVersion";

            // Add IEC files
            Ili2ConfigFiles = XmlFilesHelper.AddXmlFiles(Ili2ConfigFiles, "IEC-File|*.iec", false, "ExportConfig", packagingVersionNode, "2.0.");
        }

        /// <summary>
        /// Adds a data checker file chosen by the user.
        /// </summary>
        internal void AddDataCheckerFiles()
        {
            // used to identify the selected data checker file
            string packagingVersionNode = "DataChecks";
            // reset the current references
            DataCheckerFiles.Clear();
            // Add data checker XML files
            DataCheckerFiles = XmlFilesHelper.AddXmlFiles(DataCheckerFiles, "XML-File|*.xml", false, packagingVersionNode, "DataCheck", String.Empty);
        }

        /// <summary>
        /// Imports all form, report and ili2 config files into all selected (checked) Map projects.
        /// </summary>
        /// <param name="overrideReports">A flag which indicates, wether existing reports should be overwritten or not.</param>
        /// <returns>Returns true, when the import has successfully finished (without errors).</returns>
        internal bool Import(bool overrideReports)
        {
            // A workspace is opened only when forms or ili2 files are queued; reports, data checks
            // and reference rows are imported without one.
            bool openWorkspace = ((FormsFiles.Count > 0)
                || (Ili2ConfigFiles.Count > 0));

            foreach (MapProject mapPrj in MapProjects)
            {
                if (mapPrj.Checked)
                {
                    try
                    {
                        // Projects with an empty workspace name are still imported, just without
                        // opening a workspace.
                        if (openWorkspace && !String.IsNullOrEmpty(mapPrj.WorkspaceName))
                        {
                            application.OpenWorkspace(mapPrj.WorkspaceName);
                        }

                        ImportIntoMapProject(mapPrj, overrideReports);
                    }
                    catch (Exception exc)
                    {
                        // An exception ends this project's import at the failing step, is
                        // recorded, and the loop goes on with the next project.
                        ImportMessages.Add(string.Format(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.MultiConfigImport_MessageErrorUnknown, mapPrj.Name));
                        logger.Error(exc.Message);
                    }
                    finally
                    {
                        // Runs even when no workspace was opened for this project, provided forms
                        // or ili2 files are queued and the application reports one can be closed.
                        if (openWorkspace && application.CanCloseWorkspace())
                        {
                            application.CloseWorkspace();
                        }
                    }
                }
            }

            // ImportMessages is only appended to, so a message left from an earlier call also
            // makes this return false.
            if (ImportMessages.Count > 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Imports all form, report and ili2 config files into a given Map project.
        /// </summary>
        /// <param name="mapProject">The Map project to import the configuration files.</param>
        /// <param name="overrideReports">A flag which indicates, wether existing reports should be overwritten or not.</param>
        private void ImportIntoMapProject(MapProject mapProject, bool overrideReports)
        {
            // Passed to the data check and reference row imports.
            bool silent = true;
            bool silentReferences = true;

            // Steps run in this order (forms, reports, ili2, data checks, reference rows); each
            // runs whatever the result of the previous one, and each failure adds its own message.
            if (!mapProject.ImportForms(FormsFiles))
            {
                ImportMessages.Add(string.Format(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.MultiConfigImport_MessageErrorsForms, mapProject.Name));
            }

            if (!mapProject.ImportReports(ReportFiles, overrideReports))
            {
                ImportMessages.Add(string.Format(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.MultiConfigImport_MessageErrorsReports, mapProject.Name));
            }

            if (!mapProject.ImportInterlisConfigurations(Ili2ConfigFiles))
            {
                ImportMessages.Add(string.Format(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.MultiConfigImport_MessageErrorsIli2, mapProject.Name));
            }
            
            if(!mapProject.ImportDataCheckers(DataCheckerFiles, silent))
            {
                ImportMessages.Add(string.Format(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.MultiConfigImport_MessageErrorsDataChecks, mapProject.Name));
            }
            
            if (!mapProject.ImportReferenceRows(ReferenceRowsFiles, silentReferences))
            {
                ImportMessages.Add(string.Format(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.MultiConfigImport_MessageErrorsReferenceRows, mapProject.Name));
            }
        }
    }
}
