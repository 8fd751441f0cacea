/*
 * Upgrades the database structure of the Interlis export module from the version currently stored
 * for the connection. GetConventionalStructureVersions lists the version steps that have their own
 * update code, either as a delegate or as a nested class. AttachVersionEvents adds Before and
 * After handlers to further versions, but only when the current version is lower and, for some
 * handlers, only while old column names are still present. These handlers rename legacy columns,
 * copy names from other tables into new text columns, and stop the update with a
 * StructureUpdateException while required columns still hold nulls. The structure description
 * itself comes from the embedded .genx resource, and all SQL is built with string.Format from
 * constant table and column names and run through commands created on TBConnection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Explorer;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Settings;
using Autodesk.Map.IM.Update;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.InterlisExport.API;

namespace BELDERIX.IM.CH.InterlisExport.DataModel
{
    /// <summary>
    /// StructureUpdatePlugIn to detect and execute if the target database structure needs to be updated
    /// </summary>
    public class StructureUpdatePlugIn : XmlBasedDocumentStructureUpdatePlugIn
    {
        #region Data Model file names
        /// <summary>
        /// Name of the generic structure file
        /// </summary>
        private const string dataModelFileName = "InterlisExport.genx";
        #endregion

        #region Version 1.0003 attribute names
        /// <summary>
        /// Name of the old (1.2 and earlier) SCAN_UP attribute of the ILI_TABLE table 
        /// </summary>
        private const string V10003_OLD_ATTRIBUTE_SCAN_UP = "SCAN_UP";

        /// <summary>
        /// Name of the old (1.2 and earlier) SCAN_DOWN attribute of the ILI_TABLE table 
        /// </summary>
        private const string V10003_OLD_ATTRIBUTE_SCAN_DOWN = "SCAN_DOWN";
        #endregion

        #region Version 1.0005 attribute names
        /// <summary>
        /// Name of the old (1.4 and earlier) TB_TOPIC_ID attribute of the ILI_TOPIC table 
        /// </summary>
        private const string V10005_OLD_ATTRIBUTE_TB_TOPIC_ID = "TB_TOPIC_ID";

        /// <summary>
        /// Name of the old (1.4 and earlier) F_CLASS_ID attribute of the ILI_TABLE table 
        /// </summary>
        private const string V10005_OLD_ATTRIBUTE_F_CLASS_ID = "F_CLASS_ID";
        #endregion

        #region LicenseAvailable
        /// <summary>
        /// Checks for the availability of the currently enabled license
        /// </summary>
        public override sealed bool LicenseAvailable()
        {
            // The product name comes from the assembly's AssemblyProductAttribute and is looked up
            // in ProductManager. Its title, or null when no product matches, is passed to
            // ActivateLicenseV4 together with the module name resource, and the boolean that call
            // returns is the result.
            Assembly assembly = GetType().Assembly;
            var product = ProductManager
                                    .GetInstance()
                                    .GetProductByName(
                                        assembly.GetCustomAttributes<AssemblyProductAttribute>(
                                            ).FirstOrDefault().Product);
            string productTitle = product?.Title;
            return LicenseManager
                   .GetInstance()
                   .ActivateLicenseV4(assembly,
                                      productTitle,
                                      Properties.Resources.genModulName,
                                      false,
                                      false);
        }
        #endregion

        #region Category
        /// <summary>
        /// Function to find out the plug-in to which category The current instance belongs.
        /// </summary>
        public override Autodesk.Map.IM.Update.CategoryType Category()
        {
            // Reports this plug-in as a module plug-in, so it is grouped with the other module
            // updates.
            return CategoryType.Module;
        }
        #endregion

        #region IsModuleAvailable
        /// <summary>
        /// Function to find out if the plug-in can be executed for a
        /// specific connection in principal.
        /// </summary>
        /// <remarks>Normally a plug-in is only working if all other (module independent) plug-ins 
        /// of the same category have been executed before; 
        /// otherwise termination is done for the respective module.
        /// Attention should be paid to the fact that for maintainability reasons a plug-in should not explicitly refer to a certain module.</remarks>
        /// <param name="connectionIdentifier">Connection identifier of the target DB.</param>
        /// <returns>true - in case execution is possible; false - otherwise</returns>
        public override bool IsModuleAvailable(ConnectionIdentifier connectionIdentifier)
        {
            // Only connections in enterprise mode can run this update; for any other connection
            // the module is reported as unavailable.
            return connectionIdentifier.EnterpriseMode;
        }
        #endregion

        #region GetXmlStructurePath
        /// <summary>
        /// The description is supplied as an embedded resource name and not as a file; only the
        /// resource output gets a value.
        /// </summary>
        protected override void GetXmlStructurePath(out FileInfo xmlStructureUpdateFile, out string fullQualifiedXmlStructureUpdateResourceName)
        {
            xmlStructureUpdateFile = null;      // .genx content is loaded as resource

            // The resource name is the namespace followed by the file name, so the .genx file has
            // to stay embedded in this same namespace folder, for example
            // "BELDERIX.IM.CH.InterlisExport.DataModel.InterlisExport.genx".
            fullQualifiedXmlStructureUpdateResourceName = GetType().Namespace + "." + dataModelFileName;
        }
        #endregion

        #region StructureVersions
        protected override ICollection<DocumentStructureUpdateVersionBase> GetConventionalStructureVersions()
        {
			// The steps are listed in ascending order. 1.0.1 adds the ILI_EXPORT_S sequence, 1.0.2
			// sets up the explorer tree, 1.0.4 creates the ILI_EXPORT insert trigger that reads
			// from that sequence, and 2.0.5 resets the WriteFids setting. The 1.0.4 trigger
			// therefore depends on the sequence from 1.0.1. Versions 1.0.3, 1.0.5, 1.0.6, 2.0.2
			// and 2.0.3 have no entry here and only receive handlers in AttachVersionEvents.
			return new List<DocumentStructureUpdateVersionBase> { 
				new DocumentStructureUpdateVersion(new VersionNumber(1, 0, 1),
					Properties.Resources.Version10001Description,
					Version10001),
				new Version010002(),
				new DocumentStructureUpdateVersion(new VersionNumber(1, 0, 4),
					Properties.Resources.Version10004Description,
					Version10004),
				new DocumentStructureUpdateVersion(new VersionNumber(2, 0, 5),
					Properties.Resources.Version20005Description,
					Version20005)
				 };
        }

        /// <summary>
        /// Each handler is attached only for a version above the current one, so an up-to-date
        /// database gets no handlers. For example, a database at 1.0.4 gets the 1.0.5 and later
        /// handlers but not the 1.0.3 rename.
        /// </summary>
        protected override void AttachVersionEvents(System.Collections.Generic.IDictionary<Version, XmlBasedStructureVersionEvents> versionEvents)
        {
            // This is the structure version stored before the update, and every comparison below
            // is made against it.
            Version ver = (Version)GetCurrentVersion();

            DBTable iliTable = TableFactory.GetFactory(TBConnection).GetTable("ILI_TABLE");
            // The 1.0.3 rename is attached only while ILI_TABLE still has SCAN_UP or SCAN_DOWN. A
            // database whose columns already carry the new names skips it, even when its version
            // is below 1.0.3.
            if (iliTable != null)
            {
                // Check also for possibly old field names and migrate if needed
                if (iliTable.Attributes.Contains(V10003_OLD_ATTRIBUTE_SCAN_UP) ||
                    iliTable.Attributes.Contains(V10003_OLD_ATTRIBUTE_SCAN_DOWN))
                {
                    Version v10003 = new Version(1,0,3);
                    if (ver < v10003)
                        versionEvents[v10003].BeforeStructureUpdate += Version10003_BeforeStructureUpdate;
                }
            }

            // Update new 1.0005 info
            Version v10005 = new Version(1,0,5);

            // Check for the new text fields in the tables
            DBTable iliTopic = TableFactory.GetFactory(TBConnection).GetTable("ILI_TOPIC");
            // The topic name copy is attached only while the old TB_TOPIC_ID column exists. It
            // runs after the 1.0.5 structure change, because it writes into TB_TOPIC_NAME.
            if (iliTopic != null &&
                iliTopic.Attributes.Contains(V10005_OLD_ATTRIBUTE_TB_TOPIC_ID) &&
                ver < v10005)
            {
                versionEvents[v10005].AfterStructureUpdate += Version10005_AfterStructureUpdate_iliTopic;
            }
            
            // ILI_TABLE is looked up again because the earlier variable only lives inside the
            // first block; the same F_CLASS_ID test decides whether the class name copy is
            // attached.
            DBTable iliTable2 = TableFactory.GetFactory(TBConnection).GetTable("ILI_TABLE");
            if (iliTable2 != null &&
                iliTable2.Attributes.Contains(V10005_OLD_ATTRIBUTE_F_CLASS_ID) &&
                ver < v10005)
            {
                versionEvents[v10005].AfterStructureUpdate += Version10005_AfterStructureUpdate_iliTable;
            }
            
            // Update new 1.0006 info
            Version v10006 = new Version(1,0,6);

            // The 1.0.6 null checks need no column test here, because each handler checks itself
            // whether its table and column exist.
            if (ver < v10006)
                versionEvents[v10006].BeforeStructureUpdate += Version10006_BeforeStructureUpdate_iliTopic;
            
            if (ver < v10006)
                versionEvents[v10006].BeforeStructureUpdate += Version10006_BeforeStructureUpdate_iliTable;
            
            // Update new 2.0 info
            Version v200002 = new Version(2,0,2);
            // The 2.0.2 handler fills captions after its update, and the 2.0.3 handler then
            // rejects any caption still null. Because 2.0.2 comes before 2.0.3, rows filled by the
            // first handler pass the second check.
            if (ver < v200002)
                versionEvents[v200002].AfterStructureUpdate += Version2_0_2_AfterStructureUpdate;
            
            Version v200003 = new Version(2,0,3);
            if (ver < v200003)
                versionEvents[v200003].BeforeStructureUpdate += Version2_0_3_BeforeStructureUpdate;
        }

        /// <summary>
        /// Runs after the 2.0.2 structure update and gives every ILI_MODEL row with a null CAPTION
        /// a value built from that row's own fields.
        /// </summary>
        private void Version2_0_2_AfterStructureUpdate(object sender, XmlBasedStructureVersionEventArgs e)
        {
            var iliModel = TableFactory.GetFactory(TBConnection).GetTable("ILI_MODEL");
            // Ensure attributes are loaded
            iliModel.Attributes.Load();
            // When the column is absent, nothing is changed and no error is raised.
            if (iliModel.Attributes.Contains("CAPTION"))
            {
                // update all existing null caption column entries with a generic, but existing value by composing values from two existing fields
                string sql = "UPDATE {0} t SET t.{1} = (t.{2} || '_ID_' || t.{3}) where caption is null";
                using(Command command = TBConnection.CreateCommand())
                {
                    // Worked example: a row with MODEL_NAME "M" and ID 7 gets the caption
                    // "M_ID_7". Rows that already have a caption are excluded by the where clause
                    // and stay as they are.
                    command.CommandText = string.Format(CultureInfo.InvariantCulture,
                                                        sql,
                                                        "ILI_MODEL",
                                                        "CAPTION",
                                                        "MODEL_NAME",
                                                        "ID");
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Runs before the 2.0.3 update and aborts it while any ILI_MODEL row has a null CAPTION.
        /// When the table or the column is missing, the check is skipped.
        /// </summary>
        private void Version2_0_3_BeforeStructureUpdate(object sender, XmlBasedStructureVersionEventArgs e)
        {
            DBTable iliModel = TableFactory.GetFactory(TBConnection).GetTable("ILI_MODEL");
            if ((iliModel != null) && iliModel.Attributes.Contains("CAPTION"))
            {
                // check for missing model captions in destination database
                string sql = "SELECT 1 from {0} where {1} is NULL";
                using (Command command = TBConnection.CreateCommand())
                {
                    command.CommandText = string.Format(CultureInfo.InvariantCulture,
                        sql,
                        "ILI_MODEL",
                        "CAPTION");
                    // ExecuteScalar returns the first column of the first row. Any matching row
                    // therefore yields 1, while no match yields null and lets the update go on.
                    var result = command.ExecuteScalar();
                    if (result != null)
                    {
                        // The message comes from the resource template, filled with the table and
                        // column names so the user can find the bad rows.
                        throw new Autodesk.Map.IM.Update.StructureUpdateException(
                            string.Format(CultureInfo.InvariantCulture,
                                Properties.Resources.NullValuesInTableThisIsNotAllowed,
                                "ILI_MODEL",
                                "CAPTION"));
                    }
                }
            }
        }

        /// <summary>
        /// Adds the sequence through the document structure; the 1.0.4 trigger later reads its next
        /// value.
        /// </summary>
        private static void Version10001(DocumentStructure structure)
        {
            structure.AddSequence("ILI_EXPORT_S");
        }

        /// <summary>
        /// Renames the legacy columns in place, so their existing values are kept. Each column is
        /// checked on its own, so a table that still has only one of the old names is handled as
        /// well.
        /// </summary>
        private void Version10003_BeforeStructureUpdate(object sender, EventArgs e)
        {
            DBTable iliTable = TableFactory.GetFactory(TBConnection).GetTable("ILI_TABLE");

            // Rename columns
            if (iliTable.Attributes.Contains(V10003_OLD_ATTRIBUTE_SCAN_UP))
            {
                using (Command command = TBConnection.CreateCommand())
                {
                    command.CommandText =
                        string.Format(CultureInfo.InvariantCulture,
                                      "ALTER TABLE {0} RENAME COLUMN {1} TO {2}",
                                      "ILI_TABLE", V10003_OLD_ATTRIBUTE_SCAN_UP, "SCAN_FOR_PARENT");
                    command.ExecuteNonQuery();
                }
            }
            
            if (iliTable.Attributes.Contains(V10003_OLD_ATTRIBUTE_SCAN_DOWN))
            {
                using (Command command = TBConnection.CreateCommand())
                {
                    command.CommandText =
                        string.Format(CultureInfo.InvariantCulture,
                                      "ALTER TABLE {0} RENAME COLUMN {1} TO {2}",
                                      "ILI_TABLE", V10003_OLD_ATTRIBUTE_SCAN_DOWN, "SCAN_FOR_CHILD");
                    command.ExecuteNonQuery();
                }
            }

            // Update table attributes
            iliTable.Attributes.Load();
        }

        /// <summary>
        /// Creates the before-insert trigger ILI_EXPORT_BIR on ILI_EXPORT, which fills a null ID
        /// from ILI_EXPORT_S and keeps an ID the insert supplies itself. CREATE OR REPLACE lets the
        /// step run again without failing on an existing trigger. The statement goes straight to
        /// the connection, and the structure argument is not used.
        /// </summary>
        private void Version10004(DocumentStructure structure)
        {
            using (Command command = TBConnection.CreateCommand())
            {
                command.CommandText =
                    string.Format(CultureInfo.InvariantCulture,
@"CREATE OR REPLACE TRIGGER {0}
  BEFORE INSERT ON {1}
  FOR EACH row
BEGIN
  IF inserting THEN
    IF :NEW.ID IS NULL THEN
      SELECT {2}.nextval INTO :NEW.ID FROM dual;
    END IF;
  END IF;
END;", "ILI_EXPORT_BIR", "ILI_EXPORT", "ILI_EXPORT_S");

                command.FixWhiteSpaceInCommandText();   // Necessary because of the \r issue

                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs after the 1.0.5 update. Reloading the attributes lets the check see TB_TOPIC_NAME
        /// once the structure change has been applied.
        /// </summary>
        private void Version10005_AfterStructureUpdate_iliTopic(object sender, EventArgs e)
        {
            DBTable iliTopic = TableFactory.GetFactory(TBConnection).GetTable("ILI_TOPIC");
            iliTopic.Attributes.Load();
            
            if (iliTopic.Attributes.Contains(V10005_OLD_ATTRIBUTE_TB_TOPIC_ID) &&
                iliTopic.Attributes.Contains("TB_TOPIC_NAME"))
            {
                // There is no where clause, so every row is rewritten with the NAME of the
                // TB_TOPIC row whose ID matches the old TB_TOPIC_ID. When no row matches, the
                // subquery yields null, and the 1.0.6 check later rejects that row.
                const string sql = "UPDATE {0} t SET t.{1} = (SELECT NAME FROM TB_TOPIC WHERE ID = t.{2})";

                using (Command command = TBConnection.CreateCommand())
                {
                    command.CommandText = string.Format(CultureInfo.InvariantCulture,
                                                        sql,
                                                        "ILI_TOPIC",
                                                        "TB_TOPIC_NAME",
                                                        V10005_OLD_ATTRIBUTE_TB_TOPIC_ID);
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Does the same for ILI_TABLE as the topic handler: it reloads the attributes and copies
        /// each class name into F_CLASS_NAME.
        /// </summary>
        private void Version10005_AfterStructureUpdate_iliTable(object sender, EventArgs e)
        {
            DBTable iliTable = TableFactory.GetFactory(TBConnection).GetTable("ILI_TABLE");
            iliTable.Attributes.Load();
            
            if (iliTable.Attributes.Contains(V10005_OLD_ATTRIBUTE_F_CLASS_ID) &&
                iliTable.Attributes.Contains("F_CLASS_NAME"))
            {
                // Every row gets the F_CLASS_NAME of the TB_DICTIONARY entry with the same
                // F_CLASS_ID. A row whose old id has no entry gets null and fails the 1.0.6 check.
                const string sql = "UPDATE {0} t SET t.{1} = (SELECT F_CLASS_NAME FROM TB_DICTIONARY WHERE F_CLASS_ID = t.{2})";

                using (Command command = TBConnection.CreateCommand())
                {
                    command.CommandText = string.Format(CultureInfo.InvariantCulture,
                                                        sql,
                                                        "ILI_TABLE",
                                                        "F_CLASS_NAME",
                                                        V10005_OLD_ATTRIBUTE_F_CLASS_ID);
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Runs before the 1.0.6 update and stops it while any ILI_TOPIC row has a null
        /// TB_TOPIC_NAME, for example one whose old topic id found no name during the 1.0.5 copy.
        /// When the table or the column is missing, the check is skipped.
        /// </summary>
        private void Version10006_BeforeStructureUpdate_iliTopic(object sender, EventArgs e)
        {
            DBTable iliTopic = TableFactory.GetFactory(TBConnection).GetTable("ILI_TOPIC");
            if ((iliTopic != null) && iliTopic.Attributes.Contains("TB_TOPIC_NAME"))
            {
                // check for gaps in table topics in destination database
                string sql = "SELECT 1 from {0} where {1} is NULL";
                using (Command command = TBConnection.CreateCommand())
                {
                    command.CommandText = string.Format(CultureInfo.InvariantCulture,
                        sql,
                        "ILI_TOPIC",
                        "TB_TOPIC_NAME");
                    var result = command.ExecuteScalar();
                    if (result != null)
                    {
                        throw new StructureUpdateException(
                            string.Format(CultureInfo.InvariantCulture,
                                Properties.Resources.NullValuesInTableThisIsNotAllowed,
                                "ILI_TOPIC",
                                "TB_TOPIC_NAME"));
                    }
                }
            }
        }

        /// <summary>
        /// Runs before the 1.0.6 update and stops it while any ILI_TABLE row has a null
        /// F_CLASS_NAME. When the table or the column is missing, the check is skipped.
        /// </summary>
        private void Version10006_BeforeStructureUpdate_iliTable(object sender, EventArgs e)
        {
            DBTable iliTable = TableFactory.GetFactory(TBConnection).GetTable("ILI_TABLE");
            if ((iliTable != null) && iliTable.Attributes.Contains("F_CLASS_NAME"))
            {
                // check for gaps in table class names in destination database
                string sql = "SELECT 1 from {0} where {1} is NULL";
                using (Command command = TBConnection.CreateCommand())
                {
                    command.CommandText = string.Format(CultureInfo.InvariantCulture,
                        sql,
                        "ILI_TABLE",
                        "F_CLASS_NAME");
                    var result = command.ExecuteScalar();
                    if (result != null)
                    {
                        throw new StructureUpdateException(
                            string.Format(CultureInfo.InvariantCulture,
                                Properties.Resources.NullValuesInTableThisIsNotAllowed,
                                "ILI_TABLE",
                                "F_CLASS_NAME"));
                    }
                }
            }
        }

        /// <summary>
        /// Sets the module's WriteFids application setting to false, whatever value was stored
        /// before, by deleting any existing entry and then writing. When the connection has no
        /// document, nothing changes.
        /// </summary>
        private void Version20005(DocumentStructure structure)
        {
            Document document = TBConnection.GetDocument();
            if (document != null)
            {
                // Delete old ARX setting
                if (document.Settings.Exists("BELDERIX.IM.CH.InterlisExport", "WriteFids", Dependency.Application))
                {
                    document.Settings.Delete("BELDERIX.IM.CH.InterlisExport", "WriteFids", Dependency.Application);
                }
                document.Settings.Write("BELDERIX.IM.CH.InterlisExport", "WriteFids", Dependency.Application, false);
            }
        }
        #endregion
        #region Version010002
        /// <summary>
        /// This is the 1.0.2 step, which creates or refreshes the explorer category, statement and
        /// definition, each with the fixed ID 800. They are handled in that order because the
        /// statement needs the category's ID and the definition needs the statement's ID. Each
        /// object is looked up by ID and updated when present, so a repeated run refreshes the
        /// existing nodes.
        /// </summary>
        private class Version010002 : DocumentStructureUpdateVersionBase
        {
            #region Member variables
            private const long iliDefinitionId = 800;
            private const long iliCatId = 800;
            private const long iliStatementId = 800;
            private const string designerString = "Autodesk, Inc.";
            /// <summary>
            /// The statement lists user tables whose names start with ILI_ and that have no feature
            /// class entry in TB_DICTIONARY. The ESCAPE clause makes the underscore a literal
            /// character, so ILI_TOPIC matches while a name like ILIXTOPIC does not.
            /// </summary>
            private const string iliStatementSql =
@"SELECT t.table_name as key, t.table_name as caption, t.table_name 
FROM user_tables t
WHERE t.table_name LIKE 'ILI\_%' ESCAPE '\'
AND NOT EXISTS (SELECT 1 FROM tb_dictionary d WHERE t.table_name = d.f_class_name)";
            #endregion

            #region Version
            public override Autodesk.Map.IM.Data.VersionNumber Version
            {
                get { return new VersionNumber(1, 0, 2); }
            }
            #endregion

            #region Commentary
            public override string Commentary
            {
                get { return Properties.Resources.Version10002Description; }
            }
            #endregion

            #region UpdateCondition
            public override bool UpdateCondition
            {
                get
                {
                    // This step adds no condition of its own and always returns true.
                    return true;
                }
            }
            #endregion

            /// <summary>
            /// The explorer comes from the base class's TBConnection, and all three
            /// create-or-update methods work on it.
            /// </summary>
            private TreeExplorer Explorer
            {
                get { return TBConnection.TreeExplorer; }
            }

            #region UpdateStructure
            public override void UpdateStructure(IStatusDisplay status)
            {
                // Progress runs from 0 to 3, with one step per tree object.
                status.Value = 0;
                status.Maximum = 3;

                TreeCategory iliCategory = CreateOrUpdateCategory();
                status.PerformStep();
                TreeStatement iliStatement = CreateOrUpdateStatement(iliCategory);
                status.PerformStep();
                CreateOrUpdateDefinition(iliStatement);
                status.PerformStep();
            }
            #endregion

            #region CreateOrUpdateCategory
            /// <summary>
            /// Looks up category 800 and builds a new one when it is missing. The name, icons and
            /// collapsed state are set in both cases, so an existing category is also brought up to
            /// date. A new category is added to the collection, while an existing one is saved with
            /// Update.
            /// </summary>
            private TreeCategory CreateOrUpdateCategory()
            {
                TreeCategory iliCategory = Explorer.Categories[iliCatId];
                bool createNew = (iliCategory == null);
                if (iliCategory == null)
                    iliCategory = new TreeCategory(Explorer, iliCatId, Properties.Resources.ExplorerNodeInterlisTables);

                // Update values
                iliCategory.Name = Properties.Resources.ExplorerNodeInterlisTables;
                iliCategory.DesktopIcon = Autodesk.Map.IM.ImageResources.Tiff.TiffNames.InterlisTables.ToString();
                iliCategory.WebIcon = Autodesk.Map.IM.ImageResources.Web.ImageNames.InterlisTables.ToString();
                iliCategory.Expanded = false;
                if (createNew)
                    Explorer.Categories.Add(iliCategory);
                else
                    iliCategory.Update();

                return iliCategory;
            }
            #endregion

            #region CreateOrUpdateStatement
            /// <summary>
            /// Uses the same create-or-update pattern for statement 800. Designer, SQL, icons and
            /// the category link are overwritten each time, so an existing statement follows the
            /// current values.
            /// </summary>
            private TreeStatement CreateOrUpdateStatement(TreeCategory category)
            {
                TreeStatement iliStatement = Explorer.Statements[iliStatementId];
                bool createNew = (iliStatement == null);
                if (iliStatement == null)
                    iliStatement = new TreeStatement(Explorer, 
                        iliStatementId, 
                        Properties.Resources.ExplorerNodeInterlisTables, 
                        designerString,
                        iliStatementSql);

                // update values
                iliStatement.Designer = designerString;
                iliStatement.Name = Properties.Resources.ExplorerNodeInterlisTables;
                iliStatement.CategoryID = category.ID;
                iliStatement.SelectStatement = iliStatementSql;
                iliStatement.DesktopIcon = Autodesk.Map.IM.ImageResources.Tiff.TiffNames.InterlisTable.ToString();
                iliStatement.WebIcon = Autodesk.Map.IM.ImageResources.Web.ImageNames.InterlisTable.ToString();

                // Set table node type
                TreeNodeType tableNodeType = Explorer.NodeTypes[typeof(Table).FullName];
                // The Table node type is added only when the explorer knows it and the statement
                // does not already carry it. This keeps repeated runs from adding it twice.
                if (tableNodeType != null && !iliStatement.NodeTypes.Contains(tableNodeType))
                    iliStatement.NodeTypes.Add(tableNodeType);

                if (createNew)
                    Explorer.Statements.Add(iliStatement);
                else
                    iliStatement.Update();

                return iliStatement;
            }
            #endregion

            #region CreateOrUpdateDefinition
            /// <summary>
            /// Definition 800 is linked to the statement through a TreeDefStmt. The link is added
            /// when the definition is created, or when an existing definition does not yet contain
            /// it. After that, the name is refreshed and the definition is either added or updated.
            /// </summary>
            private void CreateOrUpdateDefinition(TreeStatement statement)
            {
                TreeDefinition iliDefinition = Explorer.Definitions[iliDefinitionId];
                bool createNew = (iliDefinition == null);
                if (iliDefinition == null)
                {
                    iliDefinition = new TreeDefinition(Explorer, iliDefinitionId, Properties.Resources.ExplorerNodeInterlisTables);
                    iliDefinition.Statements.Add(new TreeDefStmt(Explorer, iliDefinition.ID, statement.ID));
                }
                else if (!iliDefinition.Statements.Contains(new TreeDefStmt(Explorer, iliDefinition.ID, statement.ID)))
                    iliDefinition.Statements.Add(new TreeDefStmt(Explorer, iliDefinition.ID, statement.ID));

                iliDefinition.Name = Properties.Resources.ExplorerNodeInterlisTables;

                if (createNew)
                    Explorer.Definitions.Add(iliDefinition);
                else
                    iliDefinition.Update();
            }
            #endregion
        }
        #endregion
    }
}
