/*
 * The final wizard page, which summarizes the INTERLIS-to-Topobase name mapping and produces the
 * mapping file. InitUI relabels the Next button as import and gathers counts from the model and
 * from DataObject.Mapping. It puts any name-conflict messages from ValidateNames in front of them
 * and formats everything into the summary text box; CleanUpUI restores the old button label.
 * During validation the mapping is serialized to UTF-8 bytes in mappingFile and parsed back, so
 * that parse errors show up as validation errors. The Save As button writes whatever bytes
 * validation last stored, letting the user pick another path or retry when writing fails.
 */
namespace BELDERIX.IM.CH.InterlisImport.Structure.Wizard.Pages
{
    using Autodesk.Map.IM;
    using Autodesk.Map.IM.Collections.Generic;
    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Data.Util;
    using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;
    using BELDERIX.IM.CH.InterlisImport.ILI;
    using BELDERIX.IM.CH.InterlisImport.ILI.Attributes;
    using BELDERIX.IM.CH.InterlisImport.Mapper;
    using BELDERIX.IM.CH.InterlisImport.Properties;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;
    using Attribute = BELDERIX.IM.CH.InterlisImport.ILI.Attribute;
    using Table = BELDERIX.IM.CH.InterlisImport.ILI.Table;
    using Topic = BELDERIX.IM.CH.InterlisImport.ILI.Topic;
    using Forms = System.Windows.Forms;
    using Domain = BELDERIX.IM.CH.InterlisImport.ILI.Domain;
    using Encoding = System.Text.Encoding;

    public partial class SaveMappingFilePage : BasePage
    {
        /// <summary>
        /// Whatever RenameButton returned for the Next button, put back by CleanUpUI so the page's
        /// relabeling does not outlive it.
        /// </summary>
        private object savedNextButtonContent;
        /// <summary>
        /// The serialized mapping, made in OnValidateSemanticalErrorsAndWarnings and written out
        /// unchanged by btnSaveAs_Click.
        /// </summary>
        private byte[] mappingFile;

        public SaveMappingFilePage()
        {
            this.InitializeComponent();
        }

        public InterlisStructureDataObject DataObject
        {
            get { return (InterlisStructureDataObject)DataContext; }
        }

        public override void InitUI()
        {
            this.Controller.HideButton("HelpButton");
            this.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;

            this.savedNextButtonContent = this.Controller.RenameButton("NextButton", Properties.Resources.ImportButton);

            // Each Count method returns one figure and delivers a second through its out
            // parameter. Together they feed the positional placeholders of MappingFileStatistics
            // below.
            int attributesInTables;
            int tablesRenamedCount = CountTables(out attributesInTables);

            int eliminatedTables;
            int renamedTables = CountRenamedTables(out eliminatedTables);

            int renamedAttributesInTables;
            int attributesRenamed = CountRenamedAttributes(out renamedAttributesInTables);

            int impliedDomains;
            int domainsRenamed = CountDomains(out impliedDomains);

            int eliminatedDomains;
            int renamedDomains = CountRenamedDomains(out eliminatedDomains);

            // Check for name conflicts (non unique names)
            var validationList = DataObject.InterlisStructure.ValidateNames(DataObject.Mapping);
            string warningText = null;
            // Messages are joined one per line, with a blank line before the statistics. With no
            // conflicts, warningText stays null, and string concatenation treats it as empty.
            if (validationList != null && validationList.Count > 0)
            {
                foreach (var text in validationList)
                {
                    warningText += text;
                    warningText += "\n";
                }
                warningText += "\n";
            }

            // Arguments are positional, so their order must match the placeholders in the
            // MappingFileStatistics resource; reordering either side mislabels the figures.
            this.tbxMappingFileSummary.Text = warningText +
                string.Format(Properties.Resources.MappingFileStatistics,
                this.DataObject.Mapping.Source.Name,
                CountTopics(),
                CountRenamedTopics(),
                tablesRenamedCount,
                renamedTables,
                eliminatedTables,
                CountLabelFeatureClasses(),
                attributesInTables,
                attributesRenamed,
                renamedAttributesInTables,
                domainsRenamed,
                impliedDomains,
                renamedDomains,
                eliminatedDomains);

            // Queued at Loaded priority, so IsPageComplete runs after the page has been laid out
            // rather than inside InitUI.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new GenericDelegate(delegate { IsPageComplete(); }));
        }

        private int CountTopics()
        {
            return DataObject.InterlisStructure.Model.Topics.Count;
        }


        /// <summary>
        /// Counts only non-virtual tables. The out total adds one per table for its geometry
        /// attribute: two tables with 3 and 5 attributes give 2 tables and 10 attributes.
        /// </summary>
        private int CountTables(out int attributesInTables)
        {
            int count = 0;
            attributesInTables = 0;
            foreach (Topic topic in DataObject.InterlisStructure.Model.Topics)
            {
                foreach (Table table in topic.Tables)
                {
                    if (!table.IsVirtual)
                    {
                        ++count;
                        attributesInTables += table.Attributes.Count + 1; // plus geometry attribute
                    }
                }
            }

            return count;
        }

        /// <summary>
        /// Adds up global, model and topic domains, plus one implicit domain for each
        /// enumeration-typed attribute; the implicit ones are also counted in impliedDomains. For
        /// example, 2 global, 1 model, 1 topic domain and 3 enumeration attributes give 7 and 3.
        /// </summary>
        private int CountDomains(out int impliedDomains)
        {
            int count = 0;
            impliedDomains = 0;

            foreach (Domain domain in this.DataObject.InterlisStructure.Domains)
            {
                ++count;
            }

            foreach (Domain domain in this.DataObject.InterlisStructure.Model.Domains)
            {
                ++count;
            }

            foreach (Topic topic in this.DataObject.InterlisStructure.Model.Topics)
            {
                foreach (Domain domain in topic.Domains)
                {
                    ++count;
                }

                foreach (Table table in topic.Tables)
                {
                    foreach (Attribute attribute in table.Attributes)
                    {
                        if (attribute.Type is Enumeration)
                        {
                            ++count;
                            ++impliedDomains;
                        }
                    }
                }
            }

            return count;
        }

        /// <summary>
        /// Counts topic entries in the mapping that do not keep their original name, not topics in
        /// the model.
        /// </summary>
        private int CountRenamedTopics()
        {
            int count = 0;
            foreach (TopicMapping topicMapping in this.DataObject.Mapping.Topics)
            {
                if (!topicMapping.KeepOriginalName)
                {
                    ++count;
                }
            }
            return count;
        }


        /// <summary>
        /// allNames records each Topobase name once, case-insensitively. The first table to reach a
        /// name is added to mappedNames if its own name differs. Any later table reaching the same
        /// name counts as eliminated, and removes the name again if its own name equals it. With
        /// A→X and B→X: A records X, B is eliminated, X stays, and the result is 1. With X unmapped
        /// and then A→X: X is not marked, A is eliminated, and the result is 0.
        /// </summary>
        private int CountRenamedTables(out int eliminatedTables)
        {
            // Count number of tables with different name than their Topobase name,
            // while eliminating duplicated tables.
            eliminatedTables = 0;
            Autodesk.Map.IM.Collections.Generic.HashSet<string> mappedNames = new Autodesk.Map.IM.Collections.Generic.HashSet<string>(StringComparer.OrdinalIgnoreCase);
            Autodesk.Map.IM.Collections.Generic.HashSet<string> allNames = new Autodesk.Map.IM.Collections.Generic.HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (Topic topic in DataObject.InterlisStructure.Model.Topics)
            {
                foreach (Table table in topic.Tables)
                {
                    if (!table.IsVirtual)
                    {
                        string topobaseName = GetTopobaseTableName(topic, table);
                        if (allNames.Put(topobaseName))
                        {
                            if (!string.Equals(table.Name, topobaseName, StringComparison.OrdinalIgnoreCase))
                            {
                                mappedNames.Put(topobaseName);
                            }
                        }
                        else
                        {
                            ++eliminatedTables;
                            if (string.Equals(table.Name, topobaseName, StringComparison.OrdinalIgnoreCase))
                            {
                                mappedNames.Remove(topobaseName);
                            }
                        }
                    }
                }
            }

            return mappedNames.Count;
        }

        /// <summary>
        /// Returns the mapped name only when both the topic and table mappings exist and
        /// KeepOriginalName is false; otherwise it returns the INTERLIS table name.
        /// </summary>
        private string GetTopobaseTableName(Topic topic, Table table)
        {
            TopicMapping topicMapping;
            TableMapping tableMapping;
            if (this.DataObject.Mapping.TryGetValue(topic.Name, out topicMapping) &&
                topicMapping.TryGetValue(table.Name, out tableMapping) &&
                !tableMapping.KeepOriginalName)
            {
                return tableMapping.TopobaseName;
            }
            else
            {
                return table.Name;
            }
        }

        /// <summary>
        /// Counts table mappings flagged as label feature classes across all topic mappings.
        /// </summary>
        private int CountLabelFeatureClasses()
        {
            int mappedName = 0;
            foreach (TopicMapping topicMapping in DataObject.Mapping.Topics)
            {
                foreach (TableMapping tableMapping in topicMapping.Tables)
                {
                    if (tableMapping.IsLabelFeatureClass)
                    {
                        ++mappedName;
                    }
                }
            }

            return mappedName;
        }

        /// <summary>
        /// count is the number of renamed attribute mappings. inTables counts each table mapping
        /// once if it holds at least one of them; 3 renamed in one table and 1 in another give 4
        /// and 2.
        /// </summary>
        private int CountRenamedAttributes(out int inTables)
        {
            int count = 0;
            inTables = 0;
            foreach (TopicMapping topicMapping in this.DataObject.Mapping.Topics)
            {
                foreach (TableMapping tableMapping in topicMapping.Tables)
                {
                    bool attributesInTable = false;
                    foreach (AttributeMapping attributeMapping in tableMapping.Attributes)
                    {
                        if (!attributeMapping.KeepOriginalName)
                        {
                            ++count;
                            if (!attributesInTable)
                            {
                                attributesInTable = true;
                                ++inTables;
                            }
                        }
                    }
                }
            }
            return count;
        }


        /// <summary>
        /// Follows the same first-wins scheme as CountRenamedTables. All four sources share one
        /// allNames set, so a clash between global, model, topic and enumeration domains also
        /// counts as eliminated. Unlike the table count, mappedNames holds the INTERLIS name rather
        /// than the Topobase name. The sets compare with InvariantCultureIgnoreCase, while the name
        /// checks use OrdinalIgnoreCase.
        /// </summary>
        private int CountRenamedDomains(out int eliminatedDomains)
        {
            eliminatedDomains = 0;

            // Count number of domains with different name than their Topobase name.
            Autodesk.Map.IM.Collections.Generic.HashSet<string> mappedNames = new Autodesk.Map.IM.Collections.Generic.HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
            Autodesk.Map.IM.Collections.Generic.HashSet<string> allNames = new Autodesk.Map.IM.Collections.Generic.HashSet<string>(StringComparer.InvariantCultureIgnoreCase);

            // Globally defined domains
            foreach (Domain domain in this.DataObject.InterlisStructure.Domains)
            {
                // Global and model domains are both looked up without a topic, so they share the
                // mapping's top-level keys by name alone.
                string topobaseName = GetTopobaseDomainName(null, null, domain.Name);
                if (allNames.Put(topobaseName))
                {
                    if (!string.Equals(domain.Name, topobaseName, StringComparison.OrdinalIgnoreCase))
                    {
                        mappedNames.Put(domain.Name);
                    }
                }
                else
                {
                    ++eliminatedDomains;
                    if (string.Equals(domain.Name, topobaseName, StringComparison.OrdinalIgnoreCase))
                    {
                        mappedNames.Remove(domain.Name);
                    }
                }
            }

            // Model defined domains
            foreach (Domain domain in this.DataObject.InterlisStructure.Model.Domains)
            {
                string topobaseName = GetTopobaseDomainName(null, null, domain.Name);
                if (allNames.Put(topobaseName))
                {
                    if (!string.Equals(domain.Name, topobaseName, StringComparison.OrdinalIgnoreCase))
                    {
                        mappedNames.Put(domain.Name);
                    }
                }
                else
                {
                    ++eliminatedDomains;
                    if (string.Equals(domain.Name, topobaseName, StringComparison.OrdinalIgnoreCase))
                    {
                        mappedNames.Remove(domain.Name);
                    }
                }
            }

            foreach (Topic topic in this.DataObject.InterlisStructure.Model.Topics)
            {
                foreach (Domain domain in topic.Domains)
                {
                    // Topic domains are looked up in the topic's mapping, with no table.
                    string topobaseName = GetTopobaseDomainName(topic, null, domain.Name);
                    if (allNames.Put(topobaseName))
                    {
                        if (!string.Equals(domain.Name, topobaseName, StringComparison.OrdinalIgnoreCase))
                        {
                            mappedNames.Put(domain.Name);
                        }
                    }
                    else
                    {
                        ++eliminatedDomains;
                        if (string.Equals(domain.Name, topobaseName, StringComparison.OrdinalIgnoreCase))
                        {
                            mappedNames.Remove(domain.Name);
                        }
                    }
                }

                foreach (Table table in topic.Tables)
                {
                    foreach (Attribute attribute in table.Attributes)
                    {
                        if (attribute.Type is Enumeration)
                        {
                            // An enumeration attribute's implicit domain is named after the
                            // attribute and looked up under its topic and table mapping.
                            string topobaseName = GetTopobaseDomainName(topic, table, attribute.Name);
                            if (allNames.Put(topobaseName))
                            {
                                if (!string.Equals(attribute.Name, topobaseName, StringComparison.OrdinalIgnoreCase))
                                {
                                    mappedNames.Put(attribute.Name);
                                }
                            }
                            else
                            {
                                ++eliminatedDomains;
                                if (string.Equals(attribute.Name, topobaseName, StringComparison.OrdinalIgnoreCase))
                                {
                                    mappedNames.Remove(attribute.Name);
                                }
                            }
                        }
                    }
                }
            }

            return mappedNames.Count;
        }

        /// <summary>
        /// Picks the lookup level from what is passed. With no topic it uses the mapping's top
        /// level, with a topic but no table it uses the topic mapping, and with both it uses the
        /// table mapping. A missing entry at any level, or KeepOriginalName, falls through to
        /// returning domainName unchanged.
        /// </summary>
        private string GetTopobaseDomainName(Topic topic, Table table, string domainName)
        {
            Mapping mapping = this.DataObject.Mapping;

            // Globally defined domains are keyed on their name only
            if (topic == null)
            {
                DomainMapping domainMapping;
                if (mapping.TryGetValue(domainName, out domainMapping) &&
                    !domainMapping.KeepOriginalName)
                {
                    return domainMapping.TopobaseName;
                }
            }
            else
            {
                // All other domains are keyed by their topic (and table)
                TopicMapping topicMapping;
                if (mapping.TryGetValue(topic.Name, out topicMapping))
                {
                    if (table == null)
                    {
                        DomainMapping domainMapping;
                        if (topicMapping.TryGetValue(domainName, out domainMapping) &&
                            !domainMapping.KeepOriginalName)
                        {
                            return domainMapping.TopobaseName;
                        }
                    }
                    else
                    {
                        TableMapping tableMapping;
                        if (topicMapping.TryGetValue(table.Name, out tableMapping))
                        {
                            DomainMapping domainMapping;
                            if (tableMapping.TryGetValue(domainName, out domainMapping) &&
                                !domainMapping.KeepOriginalName)
                            {
                                return domainMapping.TopobaseName;
                            }
                        }
                    }
                }
            }

            return domainName;
        }

        public override void CleanUpUI()
        {
            // Restores the label saved in InitUI before the base cleanup runs.
            this.Controller.RenameButton("NextButton", savedNextButtonContent);
            base.CleanUpUI();
        }

        private void basePage_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.SetTextBoxMaxHeight();
        }

        /// <summary>
        /// Zeroing MaxHeight and forcing a layout keeps the border's old size from inflating the
        /// measured rows. The space left is the grid height minus every row except the first and
        /// last. For example, a 500-high grid whose middle rows total 180 gives 320, and negative
        /// results are clamped to 0.
        /// </summary>
        private void SetTextBoxMaxHeight()
        {
            brdMappingFileSummary.MaxHeight = 0;
            this.UpdateLayout();

            double maxHeight = grdMain.ActualHeight;
            for (int i = 1; i < grdMain.RowDefinitions.Count - 1; ++i)
            {
                maxHeight -= grdMain.RowDefinitions[i].ActualHeight;
            }

            if (maxHeight < 0)
            {
                maxHeight = 0;
            }

            brdMappingFileSummary.MaxHeight = maxHeight;
        }

        /// <summary>
        /// Serializes the mapping into memory, then reloads the bytes with Mapping.Load purely as a
        /// parse check; the loaded result is not used.
        /// </summary>
        protected override void OnValidateSemanticalErrorsAndWarnings(ref IList<string> validationErrors, ref IList<string> validationWarnings)
        {
            using (MemoryStream output = new MemoryStream())
            {
                using (StreamWriter outputWriter = new StreamWriter(output, Encoding.UTF8))
                {
                    this.DataObject.Mapping.Save(outputWriter);
                    // Flushes the writer's buffer into the stream first; without it, ToArray would
                    // miss the characters still buffered.
                    outputWriter.Flush();
                    this.mappingFile = output.ToArray();
                }
            }

            using (MemoryStream input = new MemoryStream(this.mappingFile))
            using (StreamReader inputReader = new StreamReader(input, Encoding.UTF8, true))
            {
                try
                {
                    var header = BELDERIX.IM.CH.InterlisImport.Mapper.Mapping.Load(inputReader);
                }
                catch (Exception e)
                {
                    Exception current = e;
                    // Walks the exception and its inner exceptions. A ParsingException at any
                    // depth becomes a validation error, using the outermost exception's message.
                    while (true)
                    {
                        if (current is ParsingException)
                        {
                            validationErrors.Add(string.Format(Properties.Resources.UnableToParseFile, e.Message));
                            break;
                        }
                        else if (current.InnerException == null)
                        {
                            // No ParsingException was found in the chain, so the original
                            // exception is rethrown with its stack trace intact.
                            throw;
                        }

                        current = current.InnerException;
                    }
                }
            }
        }

        /// <summary>
        /// The outer loop shows the save dialog, and cancelling it leaves the method. The inner
        /// loop retries a failed write to the same path for as long as the user picks Retry. Cancel
        /// leaves success false, so the dialog opens again for another path.
        /// </summary>
        private void btnSaveAs_Click(object sender, RoutedEventArgs e)
        {
            FileInfo fileInfo;
            bool success;
            do
            {
                using (Forms.SaveFileDialog dialog = new Forms.SaveFileDialog())
                {
                    dialog.Title = Properties.Resources.TitleSaveTbmFile;
                    dialog.CheckPathExists = true;
                    string filename = this.DataObject.InterlisFileName;
                    // The default name replaces a trailing .ili with .tbm, so model.ili becomes
                    // model.tbm, while model.xtf becomes model.xtf.tbm.
                    if (filename.EndsWith(".ili", StringComparison.OrdinalIgnoreCase))
                    {
                        filename = filename.Substring(0, filename.Length - 4);
                    }
                    filename += ".tbm";
                    dialog.FileName = filename;
                    dialog.Filter = string.Format("{0}|*.tbm|{1}|*.*",
                        Properties.Resources.TBMFilesDescription,
                        Properties.Resources.AllFilesDescription);

                    if (dialog.ShowDialog() != Forms.DialogResult.OK)
                    {
                        return;
                    }

                    fileInfo = new FileInfo(dialog.FileName);
                }

                success = false;
                string errorMessage;
                do
                {
                    errorMessage = null;
                    try
                    {
                        // FileMode.Create replaces an existing file's contents, and FileShare.Read
                        // lets other processes read it while it is being written.
                        using (FileStream output = fileInfo.Open(FileMode.Create, FileAccess.Write, FileShare.Read))
                        {
                            output.Write(this.mappingFile, 0, this.mappingFile.Length);
                            output.Flush();
                            output.Close();
                        }

                        success = true;
                        // Leaves the inner loop before the message box, so a successful write
                        // shows no prompt and also ends the outer loop.
                        break;
                    }
                    catch (IOException ie)
                    {
                        errorMessage = ie.Message;
                    }
                    catch (System.Security.SecurityException se)
                    {
                        errorMessage = se.Message;
                    }
                    catch (UnauthorizedAccessException uae)
                    {
                        errorMessage = uae.Message;
                    }

                } while (Forms.MessageBox.Show(errorMessage, Properties.Resources.TitleError, Forms.MessageBoxButtons.RetryCancel, Forms.MessageBoxIcon.Error) == Forms.DialogResult.Retry);
            } while (!success);
        }
    }
}
