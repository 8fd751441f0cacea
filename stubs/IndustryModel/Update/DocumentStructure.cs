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

        /// <summary>A workflow method of a workflow plug-in, to be registered in the document.</summary>
        public delegate void WorkflowMethod();

        public Data.Provider.Connection Connection => TBConnection;

        /// <summary>The messages the update sent, with their kind.</summary>
        public List<KeyValuePair<UpdateMessageType, string>> Messages { get; } = new List<KeyValuePair<UpdateMessageType, string>>();

        public void SendUpdateInfoMessage(string message) => SendUpdateInfoMessage(UpdateMessageType.Information, message);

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

        public void DropColumn(string featureClassName, string columnName)
        {
            Execute($"ALTER TABLE {Quote(featureClassName)} DROP COLUMN {Quote(columnName)}");
            TBConnection.LoadMetaTables(false);
        }

        /// <summary>Creates the view, or replaces it, from the SQL.</summary>
        public void AddOrUpdateView(string topicName, string viewName, string viewCaption, string sql, FeatureClassType type)
        {
            Execute($"DROP VIEW IF EXISTS {Quote(viewName)}");
            Execute($"CREATE VIEW {Quote(viewName)} AS {sql}");
            TBConnection.LoadMetaTables(false);
            TBConnection.FeatureClasses[viewName].Caption = viewCaption;
            SendUpdateInfoMessage(UpdateMessageType.Detail, $"View {viewName} ({topicName})");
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
