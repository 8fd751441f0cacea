// Stand-in for the Industry Model's Autodesk.Map.IM.Update.DocumentStructure: what a data model update
// works with. It changes the document's SQLite database (columns, views), attaches feature rules to
// feature classes, and keeps and prints the update's messages.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.FeatureRules;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Update
{
    public class DocumentStructure
    {
        public DocumentStructure(TBConnection connection)
        {
            TBConnection = connection;
        }

        public TBConnection TBConnection { get; }

        public Data.Provider.Connection Connection => TBConnection;

        /// <summary>The messages the update sent, with their kind.</summary>
        public List<KeyValuePair<UpdateMessageType, string>> Messages { get; } = new List<KeyValuePair<UpdateMessageType, string>>();

        public void SendUpdateInfoMessage(string message) => SendUpdateInfoMessage(UpdateMessageType.Information, message);

        /// <summary>The message with the arguments put into its {0}, {1}, ...</summary>
        public void SendUpdateInfoMessage(UpdateMessageType messageType, string message, object[] args) =>
            SendUpdateInfoMessage(messageType, args == null || args.Length == 0 ? message : string.Format(message, args));

        public void SendUpdateInfoMessage(UpdateMessageType messageType, string message)
        {
            Messages.Add(new KeyValuePair<UpdateMessageType, string>(messageType, message));
            Editor.Output.WriteLine($"Update {messageType}: {message}");
        }

        /// <summary>The feature class of that name; a name the document lacks is an error.</summary>
        public FeatureClass GetFeatureClass(string featureClassName) =>
            TBConnection.FeatureClasses[featureClassName] ?? throw new FeatureClassNotExistsException(featureClassName);

        /// <summary>Gives a numeric column the precision and scale: NUMBER(precision,scale).</summary>
        public void ModifyColumn(string featureClassName, string columnName, int precision, int scale) =>
            ChangeColumnType(featureClassName, columnName, $"NUMBER({precision},{scale})");

        /// <summary>Gives a text column the size: VARCHAR(size).</summary>
        public void ModifyColumn(string featureClassName, string columnName, int size) =>
            ChangeColumnType(featureClassName, columnName, $"VARCHAR({size})");

        /// <summary>Creates the sequence (SQLite has none: a table of its last number) unless it exists.</summary>
        public void AddSequence(string sequenceName)
        {
            Execute($"CREATE TABLE IF NOT EXISTS {Quote(sequenceName)} (LAST_NUMBER INTEGER)");
            SendUpdateInfoMessage(UpdateMessageType.Detail, $"Sequence {sequenceName}");
        }

        /// <summary>Adds the column to the feature class (nothing when it has it already).</summary>
        public void AddColumn(string featureClassName, string columnName, DataType dataType, int size, int scale) =>
            AddColumn(featureClassName, columnName, dataType, size, scale, true, null);

        /// <summary>Adds the column, with its default value for the rows there are.</summary>
        public void AddColumn(string featureClassName, string columnName, DataType dataType, int size, int scale, bool nullable, object defaultValue)
        {
            if (TBConnection.FeatureClasses[featureClassName]?.Attributes.Contains(columnName) ?? true)
            {
                return;
            }
            var type = dataType == DataType.VarChar || dataType == DataType.NVarChar || dataType == DataType.Char || dataType == DataType.NChar ? "TEXT"
                : dataType == DataType.Integer ? "INTEGER" : dataType == DataType.DateTime ? "DATETIME" : dataType == DataType.Binary ? "BLOB" : "REAL";
            var defaultSql = defaultValue == null ? string.Empty : " DEFAULT " + (defaultValue is string text ? "'" + text.Replace("'", "''") + "'" : Convert.ToString(defaultValue, System.Globalization.CultureInfo.InvariantCulture));
            Execute($"ALTER TABLE {Quote(featureClassName)} ADD COLUMN {Quote(columnName)} {type}{defaultSql}");
            TBConnection.LoadMetaTables(false);
            SendUpdateInfoMessage(UpdateMessageType.Detail, $"Column {featureClassName}.{columnName}");
        }

        /// <summary>Drops the feature class's table and its TB_DICTIONARY row.</summary>
        public void DropFeatureClass(string featureClassName)
        {
            Execute($"DROP TABLE IF EXISTS {Quote(featureClassName)}");
            if (TBConnection.ExistsTable("TB_DICTIONARY"))
            {
                ExecuteSql("DELETE FROM TB_DICTIONARY WHERE upper(F_CLASS_NAME) = upper(@name)", ("@name", featureClassName));
            }
            TBConnection.LoadMetaTables(false);
            SendUpdateInfoMessage(UpdateMessageType.Detail, $"Feature class {featureClassName} dropped");
        }

        /// <summary>
        /// Drops the rule definitions of the plug-in whose methods no longer exist. The stand-in's
        /// rule definitions are the plug-in's rule methods themselves (TBConnection.RuleDefs), so
        /// none can be missing; the check is reported.
        /// </summary>
        public void DropMissingRuleDef(FeatureRules.FeatureRulePlugIn featureRulePlugIn) =>
            SendUpdateInfoMessage(UpdateMessageType.Detail, $"Rule definitions of {featureRulePlugIn.GetType().Name} checked");

        public void DropView(string viewName)
        {
            Execute($"DROP VIEW IF EXISTS {Quote(viewName)}");
            TBConnection.LoadMetaTables(false);
            SendUpdateInfoMessage(UpdateMessageType.Detail, $"Dropped view {viewName}");
        }

        /// <summary>Takes the relation off: the child column no longer refers to the parent table.</summary>
        public void RemoveRelation(string parentTableName, string parentColumnName, string childTableName, string childColumnName) =>
            RewriteColumn(childTableName, childColumnName, definition =>
                System.Text.RegularExpressions.Regex.Replace(definition, $@"\s+REFERENCES\s+""?{System.Text.RegularExpressions.Regex.Escape(parentTableName)}""?\s*(\([^)]*\))?", string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase),
                $"Relation {parentTableName} - {childTableName}.{childColumnName} removed");

        /// <summary>Relates the child column to the domain table (its ID).</summary>
        public void AddRelationToDomain(string parentTableName, string childTableName, string childColumnName) =>
            RewriteColumn(childTableName, childColumnName, definition => definition + $" REFERENCES {Quote(parentTableName)}(ID)",
                $"Relation {parentTableName} - {childTableName}.{childColumnName}");

        /// <summary>Changes the definition of one column in the table's stored CREATE statement.</summary>
        private void RewriteColumn(string tableName, string columnName, Func<string, string> change, string message)
        {
            string sql;
            using (var command = new SqliteCommand("SELECT sql FROM sqlite_master WHERE type = 'table' AND name = @name COLLATE NOCASE", TBConnection.Database))
            {
                command.Parameters.AddWithValue("@name", tableName);
                sql = command.ExecuteScalar() as string;
            }
            if (sql == null)
            {
                throw new FeatureClassNotExistsException(tableName);
            }
            var open = sql.IndexOf('(');
            var parts = sql.Substring(open + 1, sql.LastIndexOf(')') - open - 1).Split(',');
            var changed = parts.Select(p => System.Text.RegularExpressions.Regex.IsMatch(p, $@"^\s*""?{System.Text.RegularExpressions.Regex.Escape(columnName)}""?\s", System.Text.RegularExpressions.RegexOptions.IgnoreCase) ? change(p) : p);
            var newSql = sql.Substring(0, open + 1) + string.Join(",", changed) + ")";
            Execute("PRAGMA writable_schema = ON");
            using (var command = new SqliteCommand("UPDATE sqlite_master SET sql = @sql WHERE type = 'table' AND name = @name COLLATE NOCASE", TBConnection.Database))
            {
                command.Parameters.AddWithValue("@sql", newSql);
                command.Parameters.AddWithValue("@name", tableName);
                command.ExecuteNonQuery();
            }
            Execute("PRAGMA writable_schema = OFF");
            TBConnection.LoadMetaTables(false);
            SendUpdateInfoMessage(UpdateMessageType.Detail, message);
        }

        /// <summary>Attaches the rule method of that name of the named class (in the loaded assemblies) to the feature class.</summary>
        public void AddFeatureRule(string featureRuleName, string dllFileName, string featureRuleNamespace, FeatureClass featureClass)
        {
            var type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(featureRuleNamespace, false)).FirstOrDefault(t => t != null);
            var method = type?.GetMethod(featureRuleName);
            if (method == null)
            {
                SendUpdateInfoMessage(UpdateMessageType.Warning, $"Feature rule {featureRuleName} of {featureRuleNamespace} ({dllFileName}) not found");
                return;
            }
            var ruleBase = TBConnection.RuleBases.Attach(featureClass, method, null);
            SendUpdateInfoMessage(UpdateMessageType.Detail, $"Feature rule {ruleBase.RuleDef.Name} on {featureClass.Name}");
        }

        /// <summary>A message made of the text and its values.</summary>
        public void SendUpdateInfoMessage(string message, params object[] args) => SendUpdateInfoMessage(UpdateMessageType.Information, string.Format(message, args));

        public void DropColumn(string featureClassName, string columnName)
        {
            Execute($"ALTER TABLE {Quote(featureClassName)} DROP COLUMN {Quote(columnName)}");
            TBConnection.LoadMetaTables(false);
        }

        /// <summary>Creates the view, or replaces it, from the SQL; a new view is listed in TB_DICTIONARY under the topic (made when the document lacks it).</summary>
        public void AddOrUpdateView(string topicName, string viewName, string viewCaption, string sql, FeatureClassType type)
        {
            Execute($"DROP VIEW IF EXISTS {Quote(viewName)}");
            Execute($"CREATE VIEW {Quote(viewName)} AS {(TBConnection.EnterpriseMode ? Data.Provider.OracleDialect.ToSqlite(sql) : sql)}");
            TBConnection.LoadMetaTables(false);
            if (TBConnection.FeatureClasses[viewName].ID == 0)
            {
                var topic = TBConnection.Topics[topicName];
                if (topic == null)
                {
                    topic = new Topic(TBConnection, topicName, topicName);
                    TBConnection.Topics.Add(topic);
                }
                new FeatureClass(TBConnection, viewName, viewCaption, type, topic).Create(false);
            }
            TBConnection.FeatureClasses[viewName].Caption = viewCaption;
            SendUpdateInfoMessage(UpdateMessageType.Detail, $"View {viewName} ({topicName})");
        }

        /// <summary>Creates the intersection's feature class (FID, FID_PRIM, FID_SEC) and lists the intersection in the document.</summary>
        public void AddOrUpdateIntersection(Intersection intersection)
        {
            Execute($"CREATE TABLE IF NOT EXISTS {Quote(intersection.IntersectionFeatureClassName)} (FID INTEGER PRIMARY KEY, FID_PRIM INTEGER, FID_SEC INTEGER)");
            TBConnection.LoadMetaTables(false);
            var featureClass = TBConnection.FeatureClasses[intersection.IntersectionFeatureClassName];
            featureClass.Caption = intersection.FeatureClassCaption;
            TBConnection.Intersections.RemoveAll(i => string.Equals(i.Name, intersection.Name, StringComparison.OrdinalIgnoreCase));
            TBConnection.Intersections.Add(new Data.Doc.Intersection(TBConnection.Intersections.Count + 1, intersection.Name) { IntersectionFeatureClass = featureClass, PrimaryFeatureClassName = intersection.PrimaryFeatureClassName, SecondaryFeatureClassName = intersection.SecondaryFeatureClassName });
            SendUpdateInfoMessage(UpdateMessageType.Detail, $"Intersection {intersection.Name} ({intersection.PrimaryFeatureClassName} / {intersection.SecondaryFeatureClassName})");
        }

        public void AddFeatureRule(BeforeInsertUpdateFeatureRuleDelegate featureRule, FeatureClass featureClass) => Attach(featureRule, featureClass);

        /// <summary>Attached as well; the stand-in host runs only the before-insert/update rules.</summary>
        public void AddFeatureRule(AfterInsertUpdateFeatureRuleDelegate featureRule, FeatureClass featureClass) => Attach(featureRule, featureClass);

        public void AddFeatureRule(BeforeDeleteFeatureRuleDelegate featureRule, FeatureClass featureClass) => Attach(featureRule, featureClass);

        public void AddFeatureRule(AfterDeleteFeatureRuleDelegate featureRule, FeatureClass featureClass) => Attach(featureRule, featureClass);

        private void Attach(Delegate featureRule, FeatureClass featureClass)
        {
            if (featureClass == null)
            {
                throw new ArgumentNullException(nameof(featureClass));
            }
            var ruleBase = TBConnection.RuleBases.Attach(featureClass, featureRule.Method, featureRule.Target);
            SendUpdateInfoMessage(UpdateMessageType.Detail, $"Feature rule {ruleBase.RuleDef.Name} on {featureClass.Name}");
        }

        /// <summary>SQLite alters no column type: the values move to a new column of the type, which takes the old one's name.</summary>
        private void ChangeColumnType(string featureClassName, string columnName, string type)
        {
            var temporary = columnName + "_NEW";
            Execute($"ALTER TABLE {Quote(featureClassName)} ADD COLUMN {Quote(temporary)} {type}");
            Execute($"UPDATE {Quote(featureClassName)} SET {Quote(temporary)} = {Quote(columnName)}");
            Execute($"ALTER TABLE {Quote(featureClassName)} DROP COLUMN {Quote(columnName)}");
            Execute($"ALTER TABLE {Quote(featureClassName)} RENAME COLUMN {Quote(temporary)} TO {Quote(columnName)}");
            TBConnection.LoadMetaTables(false);
        }

        /// <summary>A workflow method of a workflow plug-in.</summary>
        public delegate void WorkflowMethod();

        /// <summary>The script that starts the workflow method: its assembly file, class and method.</summary>
        public static string CreateWorkflowScriptForMethod(WorkflowMethod workflowMethod) =>
            $"{workflowMethod.Method.Module.Name}|{workflowMethod.Method.DeclaringType.FullName}|{workflowMethod.Method.Name}";

        /// <summary>Deletes the workflow (a TB_WORKFLOW row) of that name, with its child nodes when asked.</summary>
        public void RemoveWorkflow(string name, bool withChildren)
        {
            Execute("CREATE TABLE IF NOT EXISTS TB_WORKFLOW (ID INTEGER PRIMARY KEY, NAME TEXT UNIQUE, CAPTION TEXT, ID_PARENT INTEGER, PICTURE TEXT, PRIORITY INTEGER, SCRIPT TEXT, IS_SYSTEM INTEGER, TARGET TEXT)");
            if (withChildren)
            {
                ExecuteSql("DELETE FROM TB_WORKFLOW WHERE ID_PARENT IN (SELECT ID FROM TB_WORKFLOW WHERE NAME = @name)", ("@name", name));
            }
            if (ExecuteSql("DELETE FROM TB_WORKFLOW WHERE NAME = @name", ("@name", name)) > 0)
            {
                SendUpdateInfoMessage(UpdateMessageType.Detail, $"Workflow {name} removed");
            }
        }

        /// <summary>Makes the index on the columns of the feature class (dropping one of that name first when replacing).</summary>
        public void CreateReplaceIndex(bool replace, string featureClassName, string indexName, IEnumerable<string> columns, bool unique)
        {
            var featureClass = GetFeatureClass(featureClassName);
            var missing = columns.FirstOrDefault(c => featureClass.Attributes.IndexOf(c) == -1);
            if (missing != null)
            {
                throw new InvalidOperationException($"{featureClassName} has no column {missing}.");
            }
            if (replace)
            {
                Execute($"DROP INDEX IF EXISTS {Quote(indexName)}");
            }
            Execute($"CREATE {(unique ? "UNIQUE " : string.Empty)}INDEX IF NOT EXISTS {Quote(indexName)} ON {Quote(featureClassName)} ({string.Join(", ", columns.Select(Quote))})");
            SendUpdateInfoMessage(UpdateMessageType.Detail, $"Index {indexName}");
        }

        /// <summary>Writes a category node of the workflow tree (a node without script).</summary>
        public void AddOrUpdateWorkflow(string name, string caption, string picture, long priority) =>
            AddOrUpdateWorkflow(name, caption, null, picture, priority, null, false, Workflow.ExecutionTarget.Client);

        public void AddOrUpdateWorkflow(string name, string caption, string picture, long priority, string script) =>
            AddOrUpdateWorkflow(name, caption, null, picture, priority, script, false, Workflow.ExecutionTarget.Client);

        /// <summary>Writes a top node of the workflow tree (a category, or a workflow when a script is given).</summary>
        public void AddOrUpdateWorkflow(string name, string caption, string picture, long priority, string script, bool isSystem, Workflow.ExecutionTarget target) =>
            AddOrUpdateWorkflow(name, caption, null, picture, priority, script, isSystem, target);

        /// <summary>Writes a workflow (a TB_WORKFLOW row) under its parent node; one of that name is changed.</summary>
        public void AddOrUpdateWorkflow(string name, string caption, Workflow parent, string picture, long priority, string script, bool isSystem, Workflow.ExecutionTarget target)
        {
            Execute("CREATE TABLE IF NOT EXISTS TB_WORKFLOW (ID INTEGER PRIMARY KEY, NAME TEXT UNIQUE, CAPTION TEXT, ID_PARENT INTEGER, PICTURE TEXT, PRIORITY INTEGER, SCRIPT TEXT, IS_SYSTEM INTEGER, TARGET TEXT)");
            using (var command = new SqliteCommand("INSERT INTO TB_WORKFLOW (NAME, CAPTION, ID_PARENT, PICTURE, PRIORITY, SCRIPT, IS_SYSTEM, TARGET) VALUES (@name, @caption, @parent, @picture, @priority, @script, @system, @target) " +
                "ON CONFLICT(NAME) DO UPDATE SET CAPTION = excluded.CAPTION, ID_PARENT = excluded.ID_PARENT, PICTURE = excluded.PICTURE, PRIORITY = excluded.PRIORITY, SCRIPT = excluded.SCRIPT, IS_SYSTEM = excluded.IS_SYSTEM, TARGET = excluded.TARGET", TBConnection.Database))
            {
                command.Parameters.AddWithValue("@name", name);
                command.Parameters.AddWithValue("@caption", caption);
                command.Parameters.AddWithValue("@parent", (object)parent?.ID ?? DBNull.Value);
                command.Parameters.AddWithValue("@picture", picture);
                command.Parameters.AddWithValue("@priority", priority);
                command.Parameters.AddWithValue("@script", (object)script ?? DBNull.Value);
                command.Parameters.AddWithValue("@system", isSystem ? 1 : 0);
                command.Parameters.AddWithValue("@target", target.ToString());
                command.ExecuteNonQuery();
            }
            SendUpdateInfoMessage(UpdateMessageType.Detail, $"Workflow {name} ({caption}){(parent == null ? string.Empty : " under " + parent.Name)}");
        }

        /// <summary>Deletes the topology (its TB_TOPOLOGY row).</summary>
        public void DropTopology(string topologyName)
        {
            if (TBConnection.ExistsTable("TB_TOPOLOGY"))
            {
                ExecuteSql("DELETE FROM TB_TOPOLOGY WHERE NAME = @name", ("@name", topologyName));
            }
        }

        /// <summary>
        /// Creates a utility (TB_UTILITY row) of the line and point classes, with its logical topology
        /// (TB_TOPOLOGY row) of both classes.
        /// </summary>
        public void CreateUtility(string utilityName, string lineFeatureClassName, string[] lineAttributeClassNames, string pointFeatureClassName, string[] pointAttributeClassNames, double tolerance, string topologyName, bool createConnectionClass)
        {
            Execute("CREATE TABLE IF NOT EXISTS TB_UTILITY (NAME TEXT, LINE_FEATURE_CLASS TEXT, POINT_FEATURE_CLASS TEXT)");
            ExecuteSql("INSERT INTO TB_UTILITY (NAME, LINE_FEATURE_CLASS, POINT_FEATURE_CLASS) VALUES (@name, @line, @point)", ("@name", utilityName), ("@line", lineFeatureClassName), ("@point", pointFeatureClassName));
            Execute("CREATE TABLE IF NOT EXISTS TB_TOPOLOGY (ID INTEGER PRIMARY KEY, NAME TEXT, TYPE TEXT, F_CLASSES TEXT)");
            ExecuteSql("INSERT INTO TB_TOPOLOGY (NAME, TYPE, F_CLASSES) VALUES (@name, 'LOGICAL', @classes)", ("@name", topologyName), ("@classes", lineFeatureClassName + "," + pointFeatureClassName));
            SendUpdateInfoMessage(UpdateMessageType.Detail, $"Utility {utilityName} ({lineFeatureClassName}, {pointFeatureClassName}), topology {topologyName}");
        }

        /// <summary>Runs the SQL with its parameters; answers the number of rows it changed.</summary>
        internal int ExecuteSql(string sql, params (string Name, object Value)[] parameters)
        {
            using (var command = new SqliteCommand(sql, TBConnection.Database))
            {
                foreach (var parameter in parameters)
                {
                    command.Parameters.AddWithValue(parameter.Name, parameter.Value);
                }
                return command.ExecuteNonQuery();
            }
        }

        private void Execute(string sql)
        {
            using (var command = new SqliteCommand(sql, TBConnection.Database))
            {
                command.ExecuteNonQuery();
            }
        }

        private static string Quote(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";
    }
}
