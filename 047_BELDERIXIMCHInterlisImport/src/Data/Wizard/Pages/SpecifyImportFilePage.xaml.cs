/*
 * Code-behind of the page where the INTERLIS data file is chosen. Validation reads the file's
 * header for its model name, then looks for a matching INTERLIS structure and mapping among the
 * files stored with the intermediate document. When none of a kind is stored, the user picks one,
 * which is written to the store before it is checked. Matches go into DataObject.InterlisStructure
 * and DataObject.Mapping, and recognised exceptions become validation errors. While shown, the
 * page listens to the data object so that choosing another file clears these results and disables
 * later pages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Antlr.Runtime;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Exception;
using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;
using BELDERIX.IM.CH.InterlisImport.ITF;
using BELDERIX.IM.CH.InterlisImport.Properties;
using BELDERIX.IM.CH.InterlisImport.Structure;
using static BELDERIX.IM.CH.InterlisImport.Structure.TableFileStorageStream;
using BELDERIX.IM.CH.InterlisImport.ILI;
using BELDERIX.IM.CH.InterlisImport.Mapper;

namespace BELDERIX.IM.CH.InterlisImport.Data.Wizard.Pages
{
    public partial class SpecifyImportFilePage : BasePage
    {
        public InterlisDataImportDataObject DataObject => (InterlisDataImportDataObject)DataContext;

        public override void InitUI()
        {
            Controller.HideButton("HelpButton");

            // Opens the advanced options on entry only when a batch file is already set, for
            // example one loaded from an existing project.
            AdvancedOptionsExpander.IsExpanded = DataObject.BatchfileBeforeImport != null || DataObject.BatchfileAfterImport != null;

            // Removed again in CleanUpUI, so the handler runs only while this page is active.
            DataObject.PropertyChanged += DataObject_PropertyChanged;
        }

        public override void CleanUpUI()
        {
            DataObject.PropertyChanged -= DataObject_PropertyChanged;

            base.CleanUpUI();
        }

        protected override void OnValidateSemanticalErrorsAndWarnings(
            ref System.Collections.Generic.IList<string> validationErrors,
            ref System.Collections.Generic.IList<string> validationWarnings)
        {
            // Without a file nothing else can be checked, so validation stops here.
            if (DataObject.InterlisFile == null)
            {
                validationErrors.Add(Properties.Resources.NoInterlisDataFileSelected);
                return;
            }

            try
            {
                // The data file is read through a 4 KiB buffer with one token of lookahead;
                // disposing the buffered stream closes the file.
                using (var inputStream =
                    new BufferedStream(DataObject.InterlisFile.OpenRead(), 4 * 1024))
                {
                    var charStream = new LazyCharStream(inputStream);
                    var lexer = new ITFLexer(charStream);
                    const int lookahead = 1;
                    var tokenStream = new LazyTokenStream(lexer, lookahead);

                    var parser = new ITFParser(tokenStream);
                    parser.parseTransferDescription();

                    // A null model name is reported as an unparseable data file.
                    var modelName = parser.detectModelName();
                    if (modelName == null)
                    {
                        validationErrors.Add(Properties.Resources.CouldNotParseInterlisDataFile);
                        return;
                    }

                    var alreadyLoadedStructures = TableFileStorageStream.FindFiles(
                        DataObject.IntermediateDocumentConnection, FileType.InterlisStructure);
                    // With no stored structure the user picks an .ili file, which is written to
                    // the store and added as the only candidate; cancelling ends validation with
                    // an error.
                    if (alreadyLoadedStructures.Count == 0)
                    {
                        var newStructure = BrowseForIliFile();
                        if (newStructure == null)
                        {
                            validationErrors.Add(Properties.Resources.NoInterlisStructureSelected);
                            return;
                        }

                        alreadyLoadedStructures.Add(newStructure);
                    }

                    // Each candidate is read and fully parsed until one declares the data file's
                    // model; case is ignored, so MODEL_A matches Model_A, and the first match
                    // wins.
                    foreach (var structure in alreadyLoadedStructures)
                    {
                        var transfer = ParseIliFile(ReadFile(structure));
                        if (modelName.Equals(transfer.Model.Name, StringComparison.InvariantCultureIgnoreCase))
                        {
                            DataObject.InterlisStructure = transfer;
                            break;
                        }
                    }

                    // The structure starts null and is cleared whenever the data file changes, so
                    // null here means no candidate matched.
                    if (DataObject.InterlisStructure == null)
                    {
                        validationErrors.Add(string.Format(Properties.Resources.NoMatchingIliFileFound, modelName));
                        return;
                    }

                    var alreadyLoadedMappings = TableFileStorageStream.FindFiles(
                        DataObject.IntermediateDocumentConnection, FileType.TopobaseMapping);
                    // Same steps as for structures, matching a mapping's source model name
                    // instead.
                    if (alreadyLoadedMappings.Count == 0)
                    {
                        var newMapping = BrowseForTbmFile();
                        if (newMapping == null)
                        {
                            validationErrors.Add(Properties.Resources.NoMappingFileSelected);
                            return;
                        }

                        alreadyLoadedMappings.Add(newMapping);
                    }

                    foreach (var mapping in alreadyLoadedMappings)
                    {
                        var mappingToCheck = Mapping.Load(new StringReader(ReadFile(mapping)));
                        if (modelName.Equals(mappingToCheck.Source.Name, StringComparison.InvariantCultureIgnoreCase))
                        {
                            DataObject.Mapping = mappingToCheck;
                            break;
                        }
                    }

                    if (DataObject.Mapping == null)
                    {
                        validationErrors.Add(string.Format(Properties.Resources.NoMatchingTbmFileFound, modelName));
                    }
                }
            }
            catch (Exception ex)
            {
                // Searches the exception and its inner chain for a known cause: file access and
                // argument errors give a load error, a ParsingException a parse error. The shown
                // message is the outermost one; example: a wrapper around an IOException yields
                // UnableToLoadFile with the wrapper's message. If nothing in the chain matches,
                // the original is rethrown.
                Exception currentWalkingException = ex;
                while (true)
                {
                    if (currentWalkingException is IOException ||
                        currentWalkingException is System.Security.SecurityException ||
                        currentWalkingException is UnauthorizedAccessException ||
                        currentWalkingException is ArgumentException)
                    {
                        validationErrors.Add(string.Format(Properties.Resources.UnableToLoadFile, ex.Message));
                        break;
                    }
                    else if (currentWalkingException is ParsingException)
                    {
                        validationErrors.Add(string.Format(Properties.Resources.UnableToParseFile, ex.Message));
                        break;
                    }

                    if (currentWalkingException.InnerException == null)
                    {
                        throw;
                    }

                    currentWalkingException = currentWalkingException.InnerException;
                }
            }
        }

        /// <summary>
        /// Returns null on cancel; otherwise reads the chosen file as UTF-8 and stores its content
        /// under the bare file name as a TopobaseMapping entry, returning WriteFile's handler.
        /// </summary>
        private FileHandler BrowseForTbmFile()
        {
            string filename;
            string content;

            using (var dialog = new System.Windows.Forms.OpenFileDialog
                   {
                       Title = Properties.Resources.TitleOpenIliFile,
                       ReadOnlyChecked = true,
                       CheckFileExists = true,
                       CheckPathExists = true,
                       Filter = string.Format(
                           "{0}|*.tbm|{1}|*.*",
                           Properties.Resources.TBMFilesDescription,
                           Properties.Resources.AllFilesDescription)
                   })
            {
                if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return null;
                }

                var fileInfo = new FileInfo(dialog.FileName);
                filename = fileInfo.Name;

                using (var fileStream = fileInfo.Open(FileMode.Open, FileAccess.Read, FileShare.Read))
                using (var fileReader = new StreamReader(fileStream, System.Text.Encoding.UTF8))
                {
                    content = fileReader.ReadToEnd();
                }
            }

            return WriteFile(DataObject.IntermediateDocumentConnection, filename, FileType.TopobaseMapping, content, true);
        }

        /// <summary>
        /// Like BrowseForTbmFile for INTERLIS structure files, stored as InterlisStructure and read
        /// with StreamReader's default encoding detection.
        /// </summary>
        private FileHandler BrowseForIliFile()
        {
            string filename;
            string content;

            using (var dialog = new System.Windows.Forms.OpenFileDialog
                   {
                       Title = Properties.Resources.TitleOpenIliFile,
                       ReadOnlyChecked = true,
                       CheckFileExists = true,
                       CheckPathExists = true,
                       Filter = string.Format(
                           "{0}|*.ili|{1}|*.*",
                           Properties.Resources.ILIFilesDescription,
                           Properties.Resources.AllFilesDescription)
                   })
            {
                if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return null;
                }

                var fileInfo = new FileInfo(dialog.FileName);
                filename = fileInfo.Name;

                using (var fileStream = fileInfo.Open(FileMode.Open, FileAccess.Read, FileShare.Read))
                using (var fileReader = new StreamReader(fileStream))
                {
                    content = fileReader.ReadToEnd();
                }
            }

            return WriteFile(DataObject.IntermediateDocumentConnection, filename, FileType.InterlisStructure, content, true);
        }

        /// <summary>
        /// Parses structure text held in memory; any parse failure propagates to the catch block in
        /// OnValidateSemanticalErrorsAndWarnings.
        /// </summary>
        private ILI.Transfer ParseIliFile(string iliData)
        {
            var inputStream = new ANTLRStringStream(iliData);
            var lexer = new ILILexer(inputStream);
            const int lookahead = 1;
            var tokenStream = new LazyTokenStream(lexer, lookahead);
            var parser = new ILIParser(tokenStream);
            return parser.transfer();
        }

        private void DataObject_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Read before the InterlisFile branch disables the following links, so the dialog
            // reflects whether later pages were reachable before this change.
            var isLinkingEnabled = Controller.AreFollowingLinksEnabled();
            if (string.Equals("InterlisFile", e.PropertyName, StringComparison.Ordinal))
            {
                // A new data file invalidates later pages: only Next stays enabled, and the filter,
                // structure and mapping are cleared so they are rebuilt for the new file.
                Controller.DisableFollowingNavigationLinks();
                Controller.EnableNextLink();

                DataObject.Filter.Reset();
                DataObject.InterlisStructure = null;
                DataObject.Mapping = null;
            }

            // Any data object property change, not only InterlisFile, shows the data-changed
            // dialog while later pages were reachable.
            if (isLinkingEnabled)
            {
                TaskDialogs.GetTaskDialog(TaskDialogs.Data_DataHasChanged).Show();
            }
        }
    }
}
