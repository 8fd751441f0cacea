/*
 * Copies a model's definition between the database behind a document and an XML file, and can also
 * remove it from the database. CreateFromModel reads the model, its topics, tables, attributes,
 * line attributes and label definitions into m_Model. It also fills the public lists with the
 * views, feature classes, dictionary topics and relations found for those tables, and Serialize
 * writes that state with XmlSerializer. Import runs the other way: Deserialize rebuilds the state
 * from a file, DeleteModelInDatabase can clear an existing model, and InsertModelIntoDatabase
 * writes the rows parent first. All database work goes through m_document, so it must be set, by
 * the constructor or by Deserialize, before any other call.
 */
using BELDERIX.IM.CH.InterlisExport.API;
using BELDERIX.IM.CH.InterlisExport.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;


using log4net;
using log4net.Core;
using BELDERIX.IM.CH.InterlisExport.Configuration;
using Autodesk.Map.IM.Config;
using System.Windows;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DAL;
using Autodesk.Map.IM.Data.Util;

#region CLASS ExportConfig


namespace BELDERIX.IM.CH.InterlisExport.Configuration
{
    /// <summary>
    /// Serialisierbare Klasse welche die Daten enthält aufnimmt, 
    /// getrennt nach Model, Topic, Class, View, Relation
    /// </summary>

    // pro TB_ILI_{Table} und jede View eine Sublist mit dem Datensatz.
    // dieses Objekt soll serialisiert werden um auf dem File-System zu persisieren.
    [Serializable]
    public class ExportConfig : IEConfig
    {
        #region private Members

        /// <summary>
        /// Both values are public properties, so XmlSerializer writes them into every file; no
        /// method in this class reads them back or checks them.
        /// </summary>
        private string m_FileVersion = "1.0.4";
        private string m_FileDescription = "Interlis Export Configuration";

        /// <summary>
        /// The only source of the connection used by every database method. Because it is private,
        /// XmlSerializer leaves it out of the file, and a deserialized instance keeps it null until
        /// setDocument runs.
        /// </summary>
        private Autodesk.Map.IM.Forms.Document m_document = null;

        /// <summary>
        /// Root of the model tree: topics, and under each topic its tables with their attributes,
        /// line attributes and label definitions. CreateFromModel replaces it, and
        /// InsertModelIntoDatabase and DeleteModelInDatabase return false while it is null.
        /// </summary>
        private CIliModel m_Model = null;
        /// <summary>
        /// This and the lists below are shared state: CreateFromModel clears and refills them, and
        /// the insert and delete steps read them. The setters store the caller's list object as it
        /// is, so a caller and this instance can end up working on the same list.
        /// </summary>
        private List<CIliView> m_Views = new List<CIliView>();
        /// <summary>
        /// Exposed only through a private property, so XmlSerializer, which handles public members,
        /// leaves it out of the file.
        /// </summary>
        private List<CIliFeatureClass> m_Tables = new List<CIliFeatureClass>();
        /// <summary>
        /// Dictionary topics that own the collected feature classes, together with their parent
        /// topics; InsertTopics creates them by name and the delete step removes child topics that
        /// have become empty.
        /// </summary>
        private List<CIeTopic> m_Topics = new List<CIeTopic>();
        private List<CIliFeatureClass> m_FeatureClasses = new List<CIliFeatureClass>();
        /// <summary>
        /// Relations between the model's tables that have views; InsertRelations and the delete
        /// step match them by child table, child column, parent table and parent column.
        /// </summary>
        private List<CIliRelation> m_Relations = new List<CIliRelation>();

        /// <summary>
        /// One static log4net logger named after the declaring type; only Serialize and Deserialize
        /// write to it, and they do so next to showing a message box.
        /// </summary>
        static ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #endregion private Members

        #region public Members

        public string FileVersion { get => m_FileVersion; set => m_FileVersion = value; }
        public string FileDescription { get => m_FileDescription; set => m_FileDescription = value; }

        public CIliModel Model { get => m_Model; set => m_Model = value; }
        public List<CIliView> Views { get => m_Views; set => m_Views = value; }

        private List<CIliFeatureClass> Tables { get => m_Tables; set => m_Tables = value; }
        public List<CIeTopic> Topics { get => m_Topics; set => m_Topics = value; }
        public List<CIliFeatureClass> FeatureClasses { get => m_FeatureClasses; set => m_FeatureClasses = value; }
        public List<CIliRelation> Relations { get => m_Relations; set => m_Relations = value; }
        #endregion public Members

        #region Constructors
        /// <summary>
        /// Leaves m_document null. Any method that reads m_document.Connection needs setDocument to
        /// have run first, as Deserialize does right after reading.
        /// </summary>
        internal ExportConfig()
        {
        }

        /// <summary>
        /// The entry point for callers outside the assembly; the document supplies the connection
        /// for create, insert, delete, export and import.
        /// </summary>
        public ExportConfig(Autodesk.Map.IM.Forms.Document document)
        {
            setDocument(document);
        }
        #endregion Constructors

        #region private Methods


        /// <summary>
        /// Also called by Deserialize on the freshly read instance, because the document is not
        /// part of the file.
        /// </summary>
        private void setDocument(Autodesk.Map.IM.Forms.Document document)
        {
            m_document = document;
        }


        #endregion private Methods


        #region public Methods


        #region Create-Methoden
        /// <summary>
        /// Overload without progress reporting; it passes a null status, and every status use below
        /// checks for null first.
        /// </summary>
        public bool CreateFromModel(IliModel ilimodel, ref string errorText)
        {
            IStatusDisplay oStatus = null;
            return CreateFromModel(ilimodel, ref errorText, oStatus);
        }

        /// <summary>
        /// Rebuilds the whole state from the database. It copies every topic and table with its
        /// structure elements into m_Model. Only for tables whose class name is not among the
        /// parent model's views does it also collect the view, feature class, dictionary topics and
        /// relations. An error inside one table is appended to errorText and the loop goes on, so
        /// the result can be true with a non-empty errorText. Only a failure outside that block
        /// returns false, and a null iliModel returns false with an empty errorText.
        /// </summary>
        internal bool CreateFromModel(IliModel iliModel, ref string errorText, IStatusDisplay status)
        {
            // Cleared first, so the caller gets only the messages from this run.
            errorText = string.Empty;

            if (iliModel == null)
            {
                return false;
            }

            try
            {
                // Fetched once and reused for every table; every lookup below goes through these
                // connection collections.
                Topics topics = m_document.Connection.Topics;
                FeatureClasses fcs = m_document.Connection.FeatureClasses;
                Autodesk.Map.IM.Data.DAL.Schema.ISchemaInfo schemaInfo = m_document.Connection.GetSchemaInfo();
                Relations relations = m_document.Connection.Relations;

                // m_Model is replaced by a new object, while the four lists are emptied in place,
                // so anyone holding one of those list objects sees it emptied too.
                m_Model = new CIliModel(iliModel);
                m_Views.Clear();
                m_FeatureClasses.Clear();
                m_Topics.Clear();
                m_Relations.Clear();

                // GetModel returns null for an empty parent caption or when no model has that
                // caption. GetAllViewsFromModel then returns an empty list, so no table is skipped
                // below.
                IliModel parentModel = GetModel(m_Model.PARENT_MODEL_CAPTION); // Export ist immer nur auf das parent-model bezogen
                // View names that belong to the parent model's tables. A table whose class name is
                // in this list keeps its structure in m_Model but adds no view, feature class,
                // topic or relation.
                List<string> allViewsFromModel = GetAllViewsFromModel(parentModel);

                List<IliTopic> iliTopics = iliModel.GetIliTopics();

                if (status != null)
                {
                    status.Minimum = 0;
                    // One step per topic plus five spare ones. For example, 3 topics give a
                    // maximum of 8, and since only the topic loop steps the bar, it stops at 3 of
                    // 8.
                    status.Maximum = iliTopics.Count + 5;
                }

                foreach (IliTopic iliTopic in iliTopics)
                {
                    // Tables and their elements are attached to this wrapper inside m_Model, not
                    // to the flat lists of the class.
                    CIliTopic topic = new CIliTopic(iliTopic);
                    m_Model.Topics.Add(topic);

                    if (status != null)
                    {
                        status.Status = "Topic: " + topic.ILI_TOPIC_NAME;
                        status.PerformStep();
                    }

                    List<IliTable> iliTables = iliTopic.GetIliTables();

                    foreach (IliTable iliTable in iliTables)
                    {
                        CIliTable table = new CIliTable(iliTable);
                        topic.Tables.Add(table);

                        //StructureElements
                        foreach (IliAttribute iliAttribute in iliTable.GetIliAttributes())
                        {
                            // Structure elements are copied for every table, whatever the view
                            // check further down decides.
                            CIliAttribute attr = new CIliAttribute(iliAttribute);
                            table.Attributes.Add(attr);
                        }

                        foreach (IliLineAttr iliLineAttribute in iliTable.GetIliLineattrs())
                        {
                            CIliLineAttr attr = new CIliLineAttr(iliLineAttribute);
                            table.LineAttributes.Add(attr);
                        }

                        foreach (IliLabelDef iliLabelDef in iliTable.GetIliLabeldefs())
                        {
                            CIliLabelDef attr = new CIliLabelDef(iliLabelDef);
                            table.LabelDefs.Add(attr);
                        }


                        // Wraps the collection of views, feature classes, topics and relations for
                        // one table; an exception here is recorded and the next table is
                        // processed.
                        try
                        {
                            // A class name found among the parent's view names is treated as
                            // already provided by the parent, and all further collection for this
                            // table is skipped.
                            if (!allViewsFromModel.Contains(iliTable.FClassName))
                            {
                                // Starts as the table's own class name and is replaced by the
                                // view's name when GetView finds one, so the feature class is then
                                // looked up under the view name.
                                string viewName = iliTable.FClassName;
                                Autodesk.Map.IM.Data.DAL.Schema.ITable tableView = GetView(iliTable, schemaInfo);
                                if (tableView != null)
                                {
                                    CIliView viewTable = new CIliView(tableView.Name, tableView.ViewDefinition);
                                    m_Views.Add(viewTable);
                                    viewName = tableView.Name;
                                }

                                // When fcs.Get returns null, neither a feature class nor a topic
                                // is collected for this table, but its relations are still
                                // examined below.
                                Autodesk.Map.IM.Data.FeatureClass fc = fcs.Get(viewName);
                                if (fc != null)
                                {
                                    CIliFeatureClass cIliFeatureClass = new CIliFeatureClass(fc);

                                    // GetView returns only tables whose IsView is set, so a
                                    // non-null tableView always passes this test; tables without a
                                    // view add no feature class.
                                    if (tableView != null && tableView.IsView)
                                    {
                                        FeatureClasses.Add(cIliFeatureClass);
                                    }

                                    if (tableView != null && tableView.IsView)
                                    {
                                        // Topics sollen nur zusammen  mit der View exportiert werden.

                                        Topic topicFC = topics[cIliFeatureClass.TOPIC_ID];
                                        // Here topics is indexed by the feature class's TOPIC_ID,
                                        // while the insert and delete steps look topics up by
                                        // name; null means the id is unknown.
                                        if (topicFC != null)
                                        {
                                            // The check compares IDs because several tables can
                                            // belong to the same dictionary topic, and each topic
                                            // must be listed once.
                                            bool containsTopic = false;
                                            foreach (CIeTopic cIeTopic in m_Topics)
                                            {
                                                if (cIeTopic.ID == topicFC.ID)
                                                {
                                                    containsTopic = true;
                                                    break;
                                                }
                                            }
                                            if (!containsTopic)
                                            {
                                                // The walk that follows fetches the topic keyed by
                                                // the last wrapper's TOPIC_ID. It stops on a
                                                // negative id, on an unknown id, or after adding a
                                                // topic whose ParentTopicID is not above 0.
                                                CIeTopic cieTopic = new CIeTopic(topicFC);
                                                m_Topics.Add(cieTopic);

                                                // alle parents suchen und in die liste aufnehmen
                                                do
                                                {
                                                    if (cieTopic.TOPIC_ID < 0)
                                                    {
                                                        break;
                                                    }

                                                    topicFC = topics[cieTopic.TOPIC_ID];

                                                    if (topicFC == null)
                                                    {
                                                        break;
                                                    }

                                                    cieTopic = new CIeTopic(topicFC);

                                                    // Unlike the ID comparison above, this relies on
                                                    // List.Contains with a newly built wrapper, so the
                                                    // result depends on how CIeTopic defines equality.
                                                    if (!m_Topics.Contains(cieTopic))
                                                    {
                                                        m_Topics.Add(cieTopic);
                                                    }

                                                } while (topicFC.ParentTopicID > 0);
                                            }
                                        }
                                    }
                                }


                                // Relations die direkt referenzieren...
                                bool childExportTable = true;
                                // The flags (true, false) select one direction of relations for
                                // this table. Each relation found is kept when its ParentTableName
                                // is the class name of a table in the same topic that has a view.
                                bool parentExportTable = false;
                                foreach (Relation relation in relations[iliTable.FClassName, childExportTable, parentExportTable])
                                {
                                    foreach (IliTable childTable in iliTables)
                                    {
                                        // GetView runs again for every relation and candidate
                                        // table. The first matching table adds the relation and
                                        // ends the inner loop; this direction adds without
                                        // checking for an ID already listed.
                                        if (GetView(childTable, schemaInfo) != null && relation.ParentTableName.Equals(childTable.FClassName))
                                        {
                                            CIliRelation cIliRelation = new CIliRelation(relation);
                                            m_Relations.Add(cIliRelation);
                                            break;
                                        }
                                    }
                                }

                                // Relations die zurück referenzieren...
                                childExportTable = false;
                                // With the flags swapped, a relation is kept when its
                                // ChildTableName is a table of the same topic that has a view.
                                parentExportTable = true;
                                foreach (Relation relation in relations[iliTable.FClassName, childExportTable, parentExportTable])
                                {
                                    foreach (IliTable parentTable in iliTables)
                                    {
                                        if (GetView(parentTable, schemaInfo) != null && relation.ChildTableName.Equals(parentTable.FClassName))
                                        {

                                            // Despite its name, containsRelation turns false when
                                            // a relation with the same ID is already in
                                            // m_Relations, and that case leaves the loop without
                                            // adding it a second time.
                                            bool containsRelation = true;
                                            foreach (CIliRelation ciliRelation in m_Relations)
                                            {
                                                if (ciliRelation.ID == relation.ID)
                                                {
                                                    containsRelation = false;
                                                    break;
                                                }
                                            }

                                            if (!containsRelation)
                                            {
                                                break;
                                            }

                                            CIliRelation newCiliRelation = new CIliRelation(relation);

                                            m_Relations.Add(newCiliRelation);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Joins the exception's message and each inner exception's message,
                            // one per line, and appends them to errorText; the same pattern recurs
                            // in every catch below.
                            string text = string.Empty;
                            while (ex != null)
                            {
                                text = text + ex.Message + Environment.NewLine;
                                ex = ex.InnerException;
                            }
                            errorText = errorText + text;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached for failures outside the per-table block, such as reading the connection
                // collections. It returns false, and m_Model and the lists may then be only partly
                // filled.
                string text = string.Empty;
                while (ex != null)
                {
                    text = text + ex.Message + Environment.NewLine;
                    ex = ex.InnerException;
                }
                errorText = errorText + text;

                return false;
            }

            return true;
        }

        /// <summary>
        /// Case-insensitive linear search over all models of the connection. It returns the first
        /// caption match, or null for an empty caption or when nothing matches.
        /// </summary>
        private IliModel GetModel(string modelCaption)
        {
            if (string.IsNullOrEmpty(modelCaption))
            {
                return null;
            }

            List<IliModel> models = IliModel.GetAll(m_document.Connection);
            foreach (IliModel model in models)
            {
                if (string.Equals(modelCaption, model.Caption, StringComparison.InvariantCultureIgnoreCase))
                {
                    return model;
                }
            }

            return null;
        }

        /// <summary>
        /// Collects the view names that GetView finds for every table of the model with the same
        /// caption; a null model gives an empty list.
        /// </summary>
        private List<string> GetAllViewsFromModel(IliModel model)
        {
            List<string> viewNames = new List<string>();

            if (model == null)
            {
                return viewNames;
            }

            List<IliModel> models = IliModel.GetAll(m_document.Connection);
            foreach (IliModel m in models)
            {
                // The break after the first caption match means only one model is scanned, even if
                // several share a caption.
                if (string.Equals(model.Caption, m.Caption, StringComparison.InvariantCultureIgnoreCase))
                {
                    List<IliTopic> iliTopics = m.GetIliTopics();

                    foreach (IliTopic iliTopic in iliTopics)
                    {
                        List<IliTable> iliTables = iliTopic.GetIliTables();

                        foreach (IliTable iliTable in iliTables)
                        {
                            Autodesk.Map.IM.Data.DAL.Schema.ITable table = GetView(iliTable, m_document.Connection.GetSchemaInfo());
                            if (table != null)
                            {
                                viewNames.Add(table.Name);
                            }
                        }
                    }

                    break;
                }
            }

            return viewNames;
        }

        /// <summary>
        /// Same as GetAllViewsFromModel, but over every model whose caption differs. The delete
        /// steps use it to spare views, feature classes and relations that another model still
        /// reaches; the list may hold repeats, and only Contains is used on it.
        /// </summary>
        private List<string> GetAllViewsFromOtherModels(IliModel model)
        {
            List<string> viewNames = new List<string>();

            List<IliModel> models = IliModel.GetAll(m_document.Connection);
            foreach (IliModel m in models)
            {
                if (!string.Equals(model.Caption, m.Caption, StringComparison.InvariantCultureIgnoreCase))
                {
                    List<IliTopic> iliTopics = m.GetIliTopics();

                    foreach (IliTopic iliTopic in iliTopics)
                    {
                        List<IliTable> iliTables = iliTopic.GetIliTables();

                        foreach (IliTable iliTable in iliTables)
                        {
                            Autodesk.Map.IM.Data.DAL.Schema.ITable table = GetView(iliTable, m_document.Connection.GetSchemaInfo());
                            if (table != null)
                            {
                                viewNames.Add(table.Name);
                            }
                        }
                    }
                }
            }

            return viewNames;
        }

        /// <summary>
        /// Looks up the table's class name in the schema. If that is not a view but the feature
        /// class dictionary marks the class as a View type, the actual view name is read from the
        /// table's select statement. It returns the schema table only when IsView is set, otherwise
        /// null, and callers treat any non-null result as "has a view".
        /// </summary>
        private Autodesk.Map.IM.Data.DAL.Schema.ITable GetView(IliTable table, Autodesk.Map.IM.Data.DAL.Schema.ISchemaInfo iSchemaInfo)
        {
            Autodesk.Map.IM.Data.DAL.Schema.ITable view = iSchemaInfo.GetTable(table.FClassName);

            if (!view.IsView && m_document.Connection.FeatureClasses.Contains(table.FClassName) && m_document.Connection.FeatureClasses[table.FClassName].Type == FeatureClassType.View)
            {
                string stmt = table.SelectStatement;

                // A case-sensitive search for the first "from"; the +5 skips those four letters
                // and one more character. For example, "select * from  V_X where a=1" becomes
                // "V_X" after TrimStart and the cut at the next space. Without a later space, the
                // whole rest is kept.
                int startIndex = stmt.IndexOf("from");
                if (startIndex >= 0)
                {
                    stmt = stmt.Substring(startIndex + 5);
                    stmt = stmt.TrimStart();
                    startIndex = stmt.IndexOf(" ");
                    if (startIndex >= 0)
                    {
                        stmt = stmt.Substring(0, startIndex);
                    }
                    stmt = stmt.TrimEnd();

                    // An empty name, or one the schema does not know, leaves the original table in
                    // place, and that table is then returned only if it is itself a view.
                    if (stmt.Length > 0)
                    {
                        string viewName = stmt;
                        Autodesk.Map.IM.Data.DAL.Schema.ITable tmpView = iSchemaInfo.GetTable(viewName);
                        if (tmpView != null)
                        {
                            view = tmpView;
                        }
                    }
                }
            }

            if (view.IsView)
            {
                return view;
            }

            return null;
        }

        /// <summary>
        /// Returns false only for an empty caption and true otherwise. parentExists reports whether
        /// a model with that caption exists; with an empty caption it keeps the caller's value, and
        /// parentModel is always set to empty.
        /// </summary>
        private bool HasParentModel(string parentModelCaption, ref string parentModel, ref bool parentExists)
        {
            parentModel = string.Empty;

            if (string.IsNullOrEmpty(parentModelCaption))
            {
                return false;
            }

            bool hasParent = true;
            parentExists = false;
            List<IliModel> models = IliModel.GetAll(m_document.Connection);

            foreach (IliModel model in models)
            {
                if (string.Equals(parentModelCaption, model.Caption, StringComparison.InvariantCultureIgnoreCase))
                {
                    parentExists = true;
                    break;
                }
            }

            return hasParent;
        }
        #endregion Create-Methoden

        /// <summary>
        /// Overload without progress reporting; passes a null status.
        /// </summary>
        internal bool InsertModelIntoDatabase(string IliModelCaption, ref string errorText)
        {
            IStatusDisplay status = null;
            return InsertModelIntoDatabase(IliModelCaption, ref errorText, status);
        }

        /// <summary>
        /// Writes m_Model under the caption IliModelCaption, then its topics, tables and table
        /// elements, each child row using the ID its parent row received. After that it creates
        /// dictionary topics, views, feature classes and relations. Each Insert returns 0 on
        /// failure, which stops the method with a message naming the model and the element.
        /// </summary>
        internal bool InsertModelIntoDatabase(string IliModelCaption, ref string errorText, IStatusDisplay status)
        {
            errorText = string.Empty;

            if (m_Model == null)
            {
                return false;
            }

            try
            {
                // All inserts use this one connection and the factory built from it.
                TBConnection connection = m_document.Connection;

                TableFactory factory = TableFactory.GetFactory(connection);

                // if one of the models parent not exists no model should be inserted!
                // check first!

                string p = string.Empty;
                bool pe = false;
                // The model is refused when it names a parent caption that no model in the
                // database has; the message asks for the parent to be inserted first.
                if (HasParentModel(m_Model.PARENT_MODEL_CAPTION, ref p, ref pe))
                {
                    if (!pe)
                    {
                        errorText = errorText + string.Format(Resources.Model_0_has_Parent_Model_1, m_Model.CAPTION, m_Model.PARENT_MODEL_CAPTION);
                        errorText = errorText + Environment.NewLine;
                        errorText = errorText + string.Format(Resources.Model_0_willNotBeInserted_FirstInsertModel_1, m_Model.CAPTION, m_Model.PARENT_MODEL_CAPTION);
                        return false;
                    }
                }

                CIliModel cIliModel = m_Model;

                // Sets the caption on m_Model itself, so this instance keeps the new caption after
                // the call.
                cIliModel.CAPTION = IliModelCaption;

                // modelID links every topic row written below to this model row.
                long modelID = CIliModel.Insert(cIliModel, factory);
                if (modelID == 0)
                {
                    errorText = String.Format(Resources.IEC_ErrorByInsertingModelIntoDatabase, cIliModel.MODEL_NAME);
                    return false;
                }

                List<CIliTopic> topics = cIliModel.Topics;

                // A model without topics returns here, before dictionary topics, views, feature
                // classes and relations are written, and the status shows 100 of 100.
                if (topics.Count == 0)
                {
                    if (status != null)
                    {
                        status.Maximum = 100;
                        status.Value = status.Maximum;
                    }
                    return true;
                }

                // From here on, the progress counts topics only; the later steps each reset the
                // range for their own list.
                if (status != null)
                {
                    status.Minimum = 0;
                    status.Maximum = topics.Count;
                    status.Value = 0;
                }

                foreach (CIliTopic topic in topics)
                {
                    if (status != null)
                    {
                        status.Status = topic.ILI_TOPIC_NAME;
                        status.PerformStep();
                    }

                    // Each table row is inserted with this topicID, and its elements with the
                    // tableID of their table.
                    long topicID = CIliTopic.Insert(modelID, topic, factory);
                    if (topicID == 0)
                    {
                        errorText = String.Format(Resources.IEC_ErrorByInsertingModelIntoDatabase, cIliModel.MODEL_NAME);
                        errorText = errorText + Environment.NewLine;
                        errorText = errorText + String.Format("Topic [{0}]", topic.ILI_TOPIC_NAME);
                        return false;
                    }

                    List<CIliTable> ciliTables = topic.Tables;
                    foreach (CIliTable ciliTable in ciliTables)
                    {
                        long tableID = CIliTable.Insert(topicID, ciliTable, factory);
                        if (tableID == 0)
                        {
                            errorText = String.Format(Resources.IEC_ErrorByInsertingModelIntoDatabase, cIliModel.MODEL_NAME);
                            errorText = errorText + Environment.NewLine;
                            errorText = errorText + String.Format("Topic [{0}] \n", topic.ILI_TOPIC_NAME);
                            errorText = errorText + String.Format("Table [{0}] \n", ciliTable.ILI_TABLE_NAME);
                            return false;
                        }

                        // Label definitions go first: the attributes point to them by the file's ID,
                        // which is mapped here to the ID each got in this database.
                        Hashtable labelDefOccurrence = new Hashtable();
                        foreach (CIliLabelDef labelDef in ciliTable.LabelDefs)
                        {
                            long attrID = CIliLabelDef.Insert(tableID, labelDef, factory);
                            if (attrID == 0)
                            {
                                errorText = String.Format(Resources.IEC_ErrorByInsertingModelIntoDatabase, cIliModel.MODEL_NAME);
                                errorText = errorText + Environment.NewLine;
                                errorText = errorText + String.Format("Topic [{0}] \n", topic.ILI_TOPIC_NAME);
                                errorText = errorText + String.Format("Table [{0}] \n", ciliTable.ILI_TABLE_NAME);
                                errorText = errorText + String.Format("Attribute [{0}] \n", labelDef.ILI_LABELDEF_NAME);
                                return false;
                            }
                            // Key is the label definition's ID from the file, value its new
                            // database ID. For example, file ID 7 inserted as 42 stores 7→42.
                            labelDefOccurrence[labelDef.ID] = attrID;
                        }

                        // Maps each attribute's file ID to its new ID, for the line attributes
                        // below; it is rebuilt for every table.
                        Hashtable attrOccurrence = new Hashtable();

                        foreach (CIliAttribute attribute in ciliTable.Attributes)
                        {
                            // A label ID found in the map is swapped for its new ID, so 7 becomes
                            // 42; an ID not in the map, for example one not defined in this table,
                            // is passed on unchanged.
                            long labelDefID = labelDefOccurrence.Contains(attribute.ILI_LABELDEF_ID) ? (long)labelDefOccurrence[attribute.ILI_LABELDEF_ID] : attribute.ILI_LABELDEF_ID;
                            long attrID = CIliAttribute.Insert(tableID, labelDefID, attribute, factory);
                            // A repeated attribute ID within one table stops the insert, because
                            // the map can keep only one new ID per file ID, and Hashtable.Add
                            // would throw on the repeat.
                            if (attrOccurrence.Contains(attribute.ID))
                            {
                                errorText = String.Format(Resources.IEC_ErrorByInsertingModelIntoDatabase, cIliModel.MODEL_NAME);
                                errorText = errorText + Environment.NewLine;
                                errorText = errorText + String.Format("Topic [{0}] \n", topic.ILI_TOPIC_NAME);
                                errorText = errorText + String.Format("Table [{0}] \n", ciliTable.ILI_TABLE_NAME);
                                errorText = errorText + String.Format("Attribute [{0}] \n", attribute.ILI_NAME);
                                return false;
                            }
                            attrOccurrence.Add(attribute.ID, attrID);

                            if (attrID == 0)
                            {
                                errorText = String.Format(Resources.IEC_ErrorByInsertingModelIntoDatabase, cIliModel.MODEL_NAME);
                                errorText = errorText + Environment.NewLine;
                                errorText = errorText + String.Format("Topic [{0}] \n", topic.ILI_TOPIC_NAME);
                                errorText = errorText + String.Format("Table [{0}] \n", ciliTable.ILI_TABLE_NAME);
                                errorText = errorText + String.Format("Attribute [{0}] \n", attribute.ILI_NAME);
                                return false;
                            }
                        }

                        foreach (CIliLineAttr lineAttr in ciliTable.LineAttributes)
                        {
                            // A line attribute must refer to an attribute of the same table
                            // inserted just above; any other ID stops the insert with an error.
                            long lineAttribute = lineAttr.ILI_ATTRIBUTE_ID;
                            if (attrOccurrence.Contains(lineAttribute))
                            {
                                // anstatt der oldID newID referenzieren.
                                lineAttribute = (long)attrOccurrence[lineAttribute];
                            }
                            else
                            {
                                errorText = String.Format(Resources.IEC_ErrorByInsertingModelIntoDatabase, cIliModel.MODEL_NAME);
                                errorText = errorText + Environment.NewLine;
                                errorText = errorText + String.Format("Topic [{0}] \n", topic.ILI_TOPIC_NAME);
                                errorText = errorText + String.Format("Table [{0}] \n", ciliTable.ILI_TABLE_NAME);
                                errorText = errorText + String.Format("Attribute [{0}] \n", lineAttr.ILI_NAME);
                                return false;
                            }

                            // Written with the new attribute ID looked up above, not the one from
                            // the file.
                            long attrID = CIliLineAttr.Insert(tableID, lineAttribute, lineAttr, factory);
                            if (attrID == 0)
                            {
                                errorText = String.Format(Resources.IEC_ErrorByInsertingModelIntoDatabase, cIliModel.MODEL_NAME);
                                errorText = errorText + Environment.NewLine;
                                errorText = errorText + String.Format("Topic [{0}] \n", topic.ILI_TOPIC_NAME);
                                errorText = errorText + String.Format("Table [{0}] \n", ciliTable.ILI_TABLE_NAME);
                                errorText = errorText + String.Format("Attribute [{0}] \n", lineAttr.ILI_NAME);
                                return false;
                            }
                        }
                    }
                }

                // Runs after all model rows. Dictionary topics come first, because
                // InsertFeatureClassesIntoTBDictionary finds each class's topic by name and
                // reports a missing one. Views, feature classes and relations follow, and each
                // step that fails stops the sequence.
                if (!InsertTopics(connection, ref errorText))
                {
                    return false;
                }

                if (!InsertViews(connection, ref errorText, status))
                {
                    return false;
                }

                if (!InsertFeatureClassesIntoTBDictionary(connection, ref errorText, status))
                {
                    return false;
                }

                if (!InsertRelations(connection, ref errorText, status))
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                // Any exception gets a fixed heading and is appended to what errorText already
                // holds.
                string text = string.Empty;
                text = "Creating Model" + System.Environment.NewLine;
                while (ex != null)
                {
                    text = text + ex.Message + Environment.NewLine;
                    ex = ex.InnerException;
                }
                errorText = errorText + text;
                return false;
            }

            if (status != null)
            {
                status.Value = status.Maximum;
            }

            return true;
        }

        /// <summary>
        /// Creates missing dictionary topics by name in two phases. First come those whose TOPIC_ID
        /// is 0 or negative, created without a parent. Then, in repeated passes, each missing topic
        /// is created once the parent named by TOPIC_PARENT_NAME exists. Topics that already exist
        /// are not changed.
        /// </summary>
        private bool InsertTopics(TBConnection connection, ref string errorText)
        {
            Topics topics = connection.Topics;

            bool bResult = true;

            // 1. Schritt: vorhandene Topics anhand des Names ausfindig machen
            foreach (CIeTopic cieTopic in Topics)
            {
                try
                {
                    // Existence is decided by name only, so a topic of the same name already in
                    // the database is reused as it is.
                    Topic topicDB = topics[cieTopic.NAME];
                    if (topicDB == null)
                    {
                        // Topics with a positive TOPIC_ID wait for the second phase, where their
                        // parent is looked up by name.
                        if (cieTopic.TOPIC_ID <= 0)
                        {
                            // Create topic (topic has no parent) only create, without any related featureclass
                            topicDB = new Topic(connection, cieTopic.NAME, cieTopic.CAPTION);
                            if (topicDB != null)
                            {
                                topics.Add(topicDB);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    string text = string.Empty;
                    text = "creating Topic";
                    while (ex != null)
                    {
                        text = text + ex.Message + Environment.NewLine;
                        ex = ex.InnerException;
                    }
                    errorText = errorText + text;
                    bResult = false;
                }
            }

            // The second phase runs only when the first raised no exception.
            if (bResult)
            {
                bool bFirstTime = true;
                int counter = 0;
                bool bWasPerformed = true;

                // counter starts at 0 and is raised before each pass, so at most 11 passes run. A
                // pass sets bWasPerformed when it meets any missing topic, even one it then
                // creates, so passes go on until one finds every topic. For example, with list
                // order B, A, A's parent present and B's parent A: pass 1 creates A, pass 2
                // creates B, and pass 3 finds both and stops.
                while (bWasPerformed && counter <= 10)
                {
                    counter += 1;

                    bWasPerformed = false;

                    foreach (CIeTopic cieTopic in Topics)
                    {
                        try
                        {
                            Topic topicDB = topics[cieTopic.NAME];
                            if (topicDB == null)
                            {
                                bWasPerformed = true;

                                {
                                    // Create topic with parent

                                    if (!string.IsNullOrEmpty(cieTopic.TOPIC_PARENT_NAME))
                                    {
                                        // A missing topic without a parent name, or whose parent
                                        // is still missing, is skipped in this pass; if it is
                                        // still missing after the last pass, no message is added.
                                        Topic parentTopic = topics[cieTopic.TOPIC_PARENT_NAME];
                                        if (parentTopic != null)
                                        {
                                            topicDB = new Topic(connection, cieTopic.NAME, cieTopic.CAPTION, parentTopic.ID);
                                            if (topicDB != null)
                                            {
                                                topics.Add(topicDB);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            string text = string.Empty;
                            // Only the first failure writes the heading; every failure appends its
                            // messages and makes the result false.
                            if (bFirstTime)
                            {
                                text = "creating Topic";
                                bFirstTime = false;
                                bResult = false;
                            }
                            while (ex != null)
                            {
                                text = text + ex.Message + Environment.NewLine;
                                ex = ex.InnerException;
                            }
                            errorText = errorText + text;
                            bResult = false;
                        }
                    }
                }
            }
            return bResult;
        }

        /// <summary>
        /// Creates each collected view from its stored definition, passing bIgnoreAlreadyExisting
        /// as true to CreateView. A failing view adds its messages and the remaining views are
        /// still tried.
        /// </summary>
        private bool InsertViews(TBConnection connection, ref string errorText, IStatusDisplay status)
        {
            bool bResult = true;

            // The progress range is the view count, or 100 when there are none, so an empty list
            // still ends with a full bar.
            if (status != null)
            {
                status.Minimum = 0;
                status.Maximum = 100;
                if (Views.Count > 0)
                {
                    status.Maximum = Views.Count;
                }
                status.Value = 0;
                status.Status = "Views [" + status.Maximum + "]";
            }

            Autodesk.Map.IM.Data.DAL.Schema.ISchemaInfo schemaInfo = connection.GetSchemaInfo();

            bool bIgnoreAlreadyExisting = true;
            bool bFirstTime = true;
            foreach (CIliView cieView in Views)
            {
                if (status != null)
                {
                    status.PerformStep();
                }
                try
                {
                    if (status != null)
                    {
                        status.Status = cieView.FClassName;
                    }
                    schemaInfo.CreateView(cieView.FClassName, cieView.ViewDefinition, bIgnoreAlreadyExisting);
                }
                catch (Exception ex)
                {
                    string text = string.Empty;
                    if (bFirstTime)
                    {
                        text = Environment.NewLine + "creating View" + Environment.NewLine;
                        bFirstTime = false;
                        bResult = false;
                    }
                    while (ex != null)
                    {
                        text = text + ex.Message + Environment.NewLine;
                        ex = ex.InnerException;
                    }
                    errorText = errorText + text;
                }
            }

            if (status != null)
            {
                status.Value = status.Maximum;
            }

            return bResult;
        }

        /// <summary>
        /// Registers each collected feature class that the connection does not know by name, under
        /// the dictionary topic named by its TOPIC_NAME; existing classes are left as they are. A
        /// missing topic adds a warning and makes the result false, but the other classes are still
        /// processed.
        /// </summary>
        private bool InsertFeatureClassesIntoTBDictionary(TBConnection connection, ref string errorText, IStatusDisplay status)
        {
            bool bResult = true;

            if (status != null)
            {
                status.Minimum = 0;
                status.Maximum = 100;
                if (FeatureClasses.Count > 0)
                {
                    status.Maximum = FeatureClasses.Count;
                }
                status.Value = 0;
                status.Status = "insert FeatureClasses (tb_dictionary) [" + status.Maximum + "]";
            }

            bool bFirstTime = true;

            Topics topics = connection.Topics;
            Autodesk.Map.IM.Data.FeatureClasses fcs = connection.FeatureClasses;
            try
            {
                foreach (CIliFeatureClass fc in FeatureClasses)
                {
                    if (status != null)
                    {
                        status.PerformStep();
                    }

                    // Looked up by name, so a class of the same name already in the dictionary is
                    // neither changed nor reported.
                    Autodesk.Map.IM.Data.FeatureClass dbFC = fcs[fc.F_CLASS_NAME];
                    if (dbFC == null)
                    {
                        // does not exists...
                        Autodesk.Map.IM.Data.Topic topic = topics[fc.TOPIC_NAME];

                        if (topic != null)
                        {
                            // The properties read from the file are copied onto the new object
                            // before Create(true) writes it; a failing Create is reported and the
                            // loop moves on.
                            dbFC = new Autodesk.Map.IM.Data.FeatureClass(connection, fc.F_CLASS_NAME, fc.CAPTION, fc.F_CLASS_TYPE, topic);
                            if (dbFC != null)
                            {
                                dbFC.Active = fc.ACTIVE;
                                dbFC.Dimensions = fc.DIMENSION;
                                dbFC.Tolerance = fc.TOLERANCE;
                                dbFC.SpatialMask = fc.SPATIAL_RELATE;
                                dbFC.ReadOnly = fc.READ_ONLY;
                                dbFC.TableDoesNotExist = fc.TABLE_DOES_NOT_EXIST;
                                try
                                {
                                    dbFC.Create(true);
                                }
                                catch (Exception ex)
                                {
                                    string text = string.Empty;
                                    if (bFirstTime)
                                    {
                                        text = Environment.NewLine + "creating FeatureClass" + Environment.NewLine;
                                        bFirstTime = false;
                                        bResult = false;
                                    }
                                    while (ex != null)
                                    {
                                        text = text + ex.Message + Environment.NewLine;
                                        ex = ex.InnerException;
                                    }
                                    errorText = errorText + text;
                                }
                            }
                        }
                        else
                        {
                            string warningMessage = System.Environment.NewLine;
                            warningMessage += String.Format("Topic not found. Featureclass [{0}]", fc.F_CLASS_NAME);
                            errorText = errorText + warningMessage;
                            bResult = false;
                        }
                    }
                }

                return bResult;
            }
            catch (Exception ex)
            {
                // An exception outside Create, for example from the lookups, ends the loop for all
                // remaining classes.
                string text = string.Empty;
                while (ex != null)
                {
                    text = text + ex.Message + Environment.NewLine;
                    ex = ex.InnerException;
                }
                errorText = errorText + text;
                bResult = false;
            }

            if (status != null)
            {
                status.Value = status.Maximum;
            }

            return bResult;
        }

        /// <summary>
        /// Adds each collected relation that is not yet known by its child table, child column,
        /// parent table and parent column, writing a row straight into TB_RELATIONS. A failing row
        /// adds its messages and the other rows are still written.
        /// </summary>
        private bool InsertRelations(TBConnection connection, ref string errorText, IStatusDisplay status)
        {
            bool bResult = true;

            if (status != null)
            {
                status.Minimum = 0;
                status.Maximum = 100;
                if (Relations.Count > 0)
                {
                    status.Maximum = Relations.Count;
                }
                status.Value = 0;
                status.Status = "Relations [" + status.Maximum + "]";
            }

            bool bFirstTime = true;

            Autodesk.Map.IM.Data.Relations relations = connection.Relations;

            DBTable tableRelations = new DBTable(connection, "TB_RELATIONS");

            foreach (CIliRelation relation in Relations)
            {
                if (status != null)
                {
                    status.PerformStep();
                }

                // The four names, not the relation's ID from the file, decide whether the relation
                // already exists.
                if (relations[relation.CHILD_TABLE_NAME, relation.CHILD_COLUMN_NAME, relation.PARENT_TABLE_NAME, relation.PARENT_COLUMN_NAME] == null)
                {
                    try
                    {
                        Autodesk.Map.IM.Data.Row r = tableRelations.CreateRow();

                        r.Attributes["CHILD_TABLE_NAME"].Value = relation.CHILD_TABLE_NAME;
                        r.Attributes["CHILD_COLUMN_NAME"].Value = relation.CHILD_COLUMN_NAME;
                        r.Attributes["PARENT_TABLE_NAME"].Value = relation.PARENT_TABLE_NAME;
                        r.Attributes["PARENT_COLUMN_NAME"].Value = relation.PARENT_COLUMN_NAME;
                        r.Attributes["ACTIVE"].Value = relation.ACTIVE;
                        tableRelations.InsertRow(ref r, false, false);
                    }
                    catch (Exception ex)
                    {
                        string text = string.Empty;
                        if (bFirstTime)
                        {
                            text = System.Environment.NewLine + "Creating Relation" + Environment.NewLine;
                            bFirstTime = false;
                            bResult = false;
                        }
                        while (ex != null)
                        {
                            text = text + ex.Message + Environment.NewLine;
                            ex = ex.InnerException;
                        }
                        errorText = errorText + text;
                    }
                }
            }
            // Called once after the loop, whether or not any insert failed, on the connection's
            // Relations collection that the lookups above used.
            connection.Relations.Reset();
            if (status != null)
            {
                status.Value = status.Maximum;
            }
            return bResult;
        }

        /// <summary>
        /// True when any model names iliModelToSearch's caption, ignoring case, as its parent
        /// caption. childModels then lists their captions, for example "B, C", and is left
        /// unchanged when there are none.
        /// </summary>
        private bool IsParentModel(IliModel iliModelToSearch, ref string childModels)
        {
            bool isParent = false;

            if (iliModelToSearch == null)
            {
                return false;
            }

            bool first = true;

            List<IliModel> models = IliModel.GetAll(m_document.Connection);
            foreach (IliModel model in models)
            {
                if (string.Equals(iliModelToSearch.Caption, model.ParentModelCaption, StringComparison.InvariantCultureIgnoreCase))
                {
                    isParent = true;
                    if (first)
                    {
                        childModels = model.Caption;
                        first = false;
                    }
                    else
                    {
                        childModels = childModels + ", ";
                        childModels = childModels + model.Caption;
                    }
                }
            }

            return isParent;
        }

        /// <summary>
        /// Removes the model found by m_Model.MODEL_NAME, and refuses while another model names it
        /// as parent. The model's rows are deleted bottom-up, after which the collected feature
        /// classes, relations, views and child dictionary topics go, except those another model
        /// still reaches. Failures in those later steps are added to errorText, but the method
        /// still returns true.
        /// </summary>
        internal bool DeleteModelInDatabase(ref string errorText, IStatusDisplay status)
        {
            errorText = string.Empty;

            if (m_Model == null)
            {
                errorText = "Model does not exist";
                return false;
            }

            try
            {
                TBConnection connection = m_document.Connection;

                TableFactory factory = TableFactory.GetFactory(connection);

                // The database model is found by MODEL_NAME, not by caption; the lists used below
                // come from whatever last filled this instance, CreateFromModel or Deserialize.
                IliModel iliModel = IliModel.Get(m_Model.MODEL_NAME, connection);

                if (iliModel == null)
                {
                    errorText = "Model does not exist";
                    return false;
                }

                string childModels = string.Empty;
                if (IsParentModel(iliModel, ref childModels))
                {
                    errorText = errorText + String.Format(Resources.Model_0_is_Parent_from_Model_1, iliModel.Caption, childModels);
                    errorText = errorText + Environment.NewLine;
                    errorText = errorText + string.Format(Resources.Model_0_willNotBeDeleted_FirstModel_1, iliModel.Caption, childModels);
                    return false;
                }

                List<IliTopic> iliTopics = iliModel.GetIliTopics();

                if (status != null)
                {
                    status.Minimum = 0;
                    status.Maximum = iliTopics.Count;
                }

                // Topic IDs are collected across the whole model and deleted in one call after all
                // their tables are gone.
                List<Int64> topicIDs = new List<Int64>();

                foreach (IliTopic iliTopic in iliTopics)
                {
                    if (status != null)
                    {
                        status.Status = "Topic: " + iliTopic.IliTopicName;
                        status.PerformStep();
                    }

                    topicIDs.Add(iliTopic.Id);

                    List<IliTable> iliTables = iliTopic.GetIliTables();
                    // Table IDs are collected per topic and deleted once that topic's elements are
                    // gone.
                    List<Int64> tableIDs = new List<Int64>();

                    foreach (IliTable iliTable in iliTables)
                    {
                        tableIDs.Add(iliTable.Id);

                        //StructureElements
                        List<Int64> attrIDs = new List<Int64>();
                        foreach (IliAttribute iliAttribute in iliTable.GetIliAttributes())
                        {
                            attrIDs.Add(iliAttribute.Id);
                        }
                        if (attrIDs.Count > 0)
                        {
                            factory.GetTable("ILI_ATTRIBUTE").DeleteRows(attrIDs);
                        }

                        // The same list is emptied and reused for each kind of element.
                        attrIDs.RemoveRange(0, attrIDs.Count);
                        foreach (IliLineAttr iliLineAttribute in iliTable.GetIliLineattrs())
                        {
                            attrIDs.Add(iliLineAttribute.Id);
                        }

                        if (attrIDs.Count > 0)
                        {
                            factory.GetTable("ILI_LINEATTR").DeleteRows(attrIDs);
                        }

                        attrIDs.RemoveRange(0, attrIDs.Count);
                        foreach (IliLabelDef iliLabelDef in iliTable.GetIliLabeldefs())
                        {
                            attrIDs.Add(iliLabelDef.Id);
                        }
                        if (attrIDs.Count > 0)
                        {
                            factory.GetTable("ILI_LABELDEF").DeleteRows(attrIDs);
                        }
                    }
                    if (tableIDs.Count > 0)
                    {
                        factory.GetTable("ILI_TABLE").DeleteRows(tableIDs);
                    }
                }
                if (topicIDs.Count > 0)
                {
                    factory.GetTable("ILI_TOPIC").DeleteRows(topicIDs);
                }

                // The model row goes last, after every row that refers to it.
                factory.GetTable("ILI_MODEL").DeleteRow(string.Format("ID={0}", iliModel.Id));

                // Views of every other model; anything named in this list is kept in the removal
                // steps below.
                List<string> allViewFromOtherModels = GetAllViewsFromOtherModels(iliModel);

                // iMethod is set to 1 and the three flags to true, so every removal step below
                // runs.
                int iMethod = 1;

                bool bDeleteRelations = true;
                bool bDeleteViews = true;
                bool bDeleteTopics = true;

                // Each step sets this flag again. For feature classes, relations and views, only
                // the first failure of a step is reported and later ones add nothing.
                bool bDeleteErrorShown = true;

                if (iMethod != 0)
                {
                    Autodesk.Map.IM.Data.FeatureClasses featureClasses = connection.FeatureClasses;
                    bDeleteErrorShown = true;

                    if (status != null)
                    {
                        status.Minimum = 0;
                        status.Maximum = 100;
                        if (FeatureClasses.Count > 0)
                        {
                            status.Maximum = FeatureClasses.Count;
                        }
                        status.Value = 0;
                        status.Status = "delete FeatureClasses (tb_dictionary) [" + status.Maximum + "]";
                    }

                    foreach (CIliFeatureClass cIliFeatureClass in FeatureClasses)
                    {
                        Autodesk.Map.IM.Data.FeatureClass fc = featureClasses[cIliFeatureClass.F_CLASS_NAME];

                        if (status != null)
                        {
                            status.PerformStep();
                        }

                        // A feature class is kept when the connection does not know it, or when
                        // its name is among another model's views.
                        if (fc != null && !allViewFromOtherModels.Contains(cIliFeatureClass.F_CLASS_NAME))
                        {
                            try
                            {
                                featureClasses.Remove(fc);
                            }
                            catch (Exception ex)
                            {
                                if (bDeleteErrorShown)
                                {
                                    string text = string.Empty;
                                    text = "Deleting FeatureClass" + System.Environment.NewLine;
                                    while (ex != null)
                                    {
                                        text = text + ex.Message + Environment.NewLine;
                                        ex = ex.InnerException;
                                    }
                                    errorText = errorText + text;
                                    bDeleteErrorShown = false;
                                }
                            }
                        }
                    }

                    if (status != null)
                    {
                        status.Value = status.Maximum;
                    }
                }

                if (bDeleteRelations)
                {
                    Autodesk.Map.IM.Data.Relations relations = connection.Relations;
                    bDeleteErrorShown = true;

                    if (status != null)
                    {
                        status.Minimum = 0;
                        status.Maximum = 100;
                        if (Relations.Count > 0)
                        {
                            status.Maximum = Relations.Count;
                        }
                        status.Value = 0;
                        status.Status = "delete Relations [" + status.Maximum + "]";
                    }

                    foreach (CIliRelation cIliRelation in Relations)
                    {
                        if (status != null)
                        {
                            status.PerformStep();
                        }

                        // A relation is kept when its parent table is a view of another model; the
                        // child table is not checked.
                        if (!allViewFromOtherModels.Contains(cIliRelation.PARENT_TABLE_NAME))
                        {
                            Autodesk.Map.IM.Data.Relation relation = null;
                            relation = relations[cIliRelation.CHILD_TABLE_NAME, cIliRelation.CHILD_COLUMN_NAME, cIliRelation.PARENT_TABLE_NAME, cIliRelation.PARENT_COLUMN_NAME];
                            if (relation != null)
                            {
                                try
                                {
                                    relations.Remove(relation);
                                }
                                catch (Exception ex)
                                {
                                    if (bDeleteErrorShown)
                                    {
                                        string text = string.Empty;
                                        text = "Deleting Relation" + System.Environment.NewLine;
                                        while (ex != null)
                                        {
                                            text = text + ex.Message + Environment.NewLine;
                                            ex = ex.InnerException;
                                        }
                                        errorText = errorText + text;
                                        bDeleteErrorShown = false;
                                    }
                                }
                            }
                        }
                    }

                    if (status != null)
                    {
                        status.Value = status.Maximum;
                    }
                }

                if (bDeleteViews)
                {
                    bDeleteErrorShown = true;
                    // One try covers all views, so the first failing drop ends this step and the
                    // remaining views stay.
                    try
                    {
                        if (status != null)
                        {
                            status.Minimum = 0;
                            status.Maximum = 100;
                            if (Views.Count > 0)
                            {
                                status.Maximum = Views.Count;
                            }
                            status.Value = 0;
                            status.Status = "delete Views [" + status.Maximum + "]";
                        }

                        Autodesk.Map.IM.Data.DAL.Schema.ISchemaInfo schemaInfo = m_document.Connection.GetSchemaInfo();
                        foreach (CIliView cieView in Views)
                        {
                            if (status != null)
                            {
                                status.PerformStep();
                            }
                            // Both the stored flag and the live schema must report a view before
                            // Drop(false) is called.
                            if (cieView.IsView && !allViewFromOtherModels.Contains(cieView.FClassName))
                            {
                                Autodesk.Map.IM.Data.DAL.Schema.ITable viewTable = schemaInfo.GetTable(cieView.FClassName);
                                if (viewTable.IsView)
                                {
                                    viewTable.Drop(false);
                                }
                            }
                        }
                        if (status != null)
                        {
                            status.Value = status.Maximum;
                        }
                    }
                    catch (Exception ex)
                    {
                        if (bDeleteErrorShown)
                        {
                            string text = string.Empty;
                            text = "Deleting Views" + System.Environment.NewLine;
                            while (ex != null)
                            {
                                text = text + ex.Message + Environment.NewLine;
                                ex = ex.InnerException;
                            }
                            errorText = errorText + text;
                            bDeleteErrorShown = false;
                        }
                    }
                }

                if (bDeleteTopics)
                {
                    Autodesk.Map.IM.Data.Topics topics = connection.Topics;
                    bDeleteErrorShown = true;
                    foreach (CIeTopic cieTopic in Topics)
                    {
                        // Only topics with a parent name are candidates, so root topics stay. A
                        // topic is deleted only when it has no feature classes and no child
                        // topics, so deleting in list order can leave a parent whose child comes
                        // later in the list.
                        if (!string.IsNullOrEmpty(cieTopic.TOPIC_PARENT_NAME))
                        {
                            try
                            {
                                Topic topicDB = topics[cieTopic.NAME];
                                if (topicDB != null && !topicDB.HasFeatureClasses && topicDB.ChildTopics.Count == 0)
                                {
                                    topics.Delete(topicDB);
                                }
                            }
                            catch (Exception ex)
                            {
                                string text = string.Empty;
                                if (bDeleteErrorShown)
                                {
                                    text = "Delete Topic" + System.Environment.NewLine;
                                    bDeleteErrorShown = false;
                                }
                                // Unlike the steps above, every failure here appends its messages;
                                // only the heading is written once.
                                while (ex != null)
                                {
                                    text = text + ex.Message + Environment.NewLine;
                                    ex = ex.InnerException;
                                }
                                errorText = errorText + text;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string text = string.Empty;
                // Any exception in this method that reaches here gets this heading, including
                // those from deleting the model rows.
                text = "Deleting Topic" + System.Environment.NewLine;
                while (ex != null)
                {
                    text = text + ex.Message + Environment.NewLine;
                    ex = ex.InnerException;
                }
                errorText = errorText + text;
                return false;
            }

            return true;
        }
        #endregion public Methods
        #region Serialize
        /// <summary>
        /// Writes the public state of this object as XML to fileName, replacing any existing file
        /// through FileMode.Create. On failure it shows a message box, logs the message and returns
        /// false; the stream is closed in every case.
        /// </summary>
        internal bool Serialize(string fileName, ref string errorText)
        {
            errorText = String.Empty;

            // Opened before the try, so a failure to open the file is not caught here and goes to
            // the caller.
            FileStream fileStream = new FileStream(fileName, FileMode.Create);

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ExportConfig));
                if (serializer != null)
                {
                    serializer.Serialize(fileStream, this);
                }
            }
            catch (Exception e)
            {
                var message = "Error ocurred while serialize object";
                while (e != null)
                {
                    message = message + e.Message + Environment.NewLine;
                    e = e.InnerException;
                }
                MessageBox.Show(message, ProductInfo.CurrentProductName, MessageBoxButton.OK, MessageBoxImage.Error);
                logger.Error(message);
                errorText = message;

                return false;
            }
            finally
            {
                fileStream.Close();
            }
            return true;
        }

        /// <summary>
        /// Reads an ExportConfig from fileName and attaches document, which the file does not hold.
        /// It returns null with "Document is not set" for a null document, and null without a
        /// message when CanDeserialize rejects the root element. Any exception also gives null,
        /// with the message shown and logged.
        /// </summary>
        internal static ExportConfig Deserialize(Autodesk.Map.IM.Forms.Document document, string fileName, ref string errorText)
        {
            if (document == null)
            {
                errorText = "Document is not set";
                return null;
            }

            try
            {
                ExportConfig config = null;
                XmlSerializer serializer = new XmlSerializer(typeof(ExportConfig));
                XmlTextReader xmlTextReader = new XmlTextReader(fileName);
                // A document containing a DTD makes the reader throw, which ends in the catch
                // below.
                xmlTextReader.DtdProcessing = DtdProcessing.Prohibit;
                if (serializer != null && serializer.CanDeserialize(xmlTextReader))
                {
                    config = serializer.Deserialize(xmlTextReader) as ExportConfig;
                    // Must follow Deserialize: the serializer leaves m_document null, and every
                    // later database call needs it.
                    config.setDocument(document);
                }

                return config;
            }
            catch (Exception e)
            {
                var message = "Error ocurred while deserialize object";
                while (e != null)
                {
                    message = message + e.Message + "\n";
                    e = e.InnerException;
                }
                System.Windows.MessageBox.Show(message, ProductInfo.CurrentProductName, MessageBoxButton.OK, MessageBoxImage.Error);
                logger.Error(message);
                errorText = message;

                return null;
            }
        }
        #endregion Serialize

        #region ADDITIONAL Methods

        #region export-Methoden
        public bool Export(string modelNameCaption, string fileName, bool replaceFile, ref string errorText)
        {
            // Resolves the model by caption; the IliModel overload reports a null result, and on
            // any failure the caption is appended to errorText.
            TBConnection connection = m_document.Connection;

            // Target-Datenbank
            IliModel model = IliModel.GetCaption(modelNameCaption, connection);

            bool bOK = Export(model, fileName, replaceFile, ref errorText);
            if (!bOK)
            {
                errorText = errorText + Environment.NewLine;
                errorText = errorText + string.Format("ModelCaption: '{0}'", modelNameCaption);
            }

            return bOK;
        }

        public bool Export(ref string modelName, string fileName, bool replaceFile, ref string errorText)
        {
            // Same as the caption overload but resolves by model name; modelName is passed by
            // reference and only read.
            TBConnection connection = m_document.Connection;

            // Target-Datenbank
            IliModel model = IliModel.Get(modelName, connection);

            bool bOK = Export(model, fileName, replaceFile, ref errorText);
            if (!bOK)
            {
                errorText = errorText + Environment.NewLine;
                errorText = errorText + string.Format("ModelName: '{0}'", modelName);
            }

            return bOK;
        }

        public bool Export(IliModel iliModel, string fileName, bool replaceFile, ref string errorText)
        {
            try
            {
                // A missing model or a file that may not be replaced returns false before anything
                // is read or written.
                if (iliModel == null)
                {
                    errorText = string.Format("Model does not exists");
                    return false;
                }

                FileInfo fileInfo = new FileInfo(fileName);
                if (fileInfo.Exists)
                {
                    if (!replaceFile)
                    {
                        errorText = string.Format("File exists and will not be replaced: '{0}'", fileName);
                        return false;
                    }
                }

                IStatusDisplay status = null;
                // CreateFromModel can return true with per-table messages in errorText; Serialize
                // clears errorText on entry.
                if (CreateFromModel(iliModel, ref errorText, status))
                {
                    return Serialize(fileInfo.FullName, ref errorText);
                }
                return false;
            }
            catch (Exception e)
            {
                string message = "Error ocurred while Export Model" + System.Environment.NewLine;
                while (e != null)
                {
                    message = message + e.Message + Environment.NewLine;
                    e = e.InnerException;
                }

                errorText = message;

                return false;
            }
        }

        #endregion export-Methoden

        #region delete-Methoden
        /// <summary> Model löschen aus der Datenbank bzw. interlisdatei anhand des modelCaption; delete no recusively, due to not stored in database... </summary>
        /// <returns></returns>
        public bool Delete(string modelNameCaption, ref string errorText)
        {
            // Resolves the model by caption; the IliModel overload reports a null result, and on
            // any failure the caption is appended.
            TBConnection connection = m_document.Connection;

            // Target-Datenbank
            IliModel model = IliModel.GetCaption(modelNameCaption, connection);

            bool bOK = Delete(model, ref errorText);
            if (!bOK)
            {
                errorText = errorText + Environment.NewLine;
                errorText = errorText + string.Format("ModelCaption: '{0}'", modelNameCaption);
            }

            return bOK;
        }

        /// <summary> Model löschen aus der Datenbank bzw. interlisdatei anhand des modelName; delete no recusively, due to not stored in database... </summary>
        /// <returns></returns>
        public bool Delete(ref string modelName, ref string errorText)
        {
            // Resolves the model by model name; modelName is passed by reference and only read.
            TBConnection connection = m_document.Connection;

            // Target-Datenbank
            IliModel model = IliModel.Get(modelName, connection);

            bool bOK = Delete(model, ref errorText);
            if (!bOK)
            {
                errorText = errorText + Environment.NewLine;
                errorText = errorText + string.Format("ModelName: '{0}'", modelName);
            }

            return bOK;
        }

        /// <summary> Model löschen aus der Datenbank bzw. interlisdatei </summary>
        /// <returns></returns>
        public bool Delete(IliModel iliModel, ref string errorText)
        {
            try
            {
                if (iliModel == null)
                {
                    errorText = string.Format("Model does not exists");
                    return false;
                }

                IStatusDisplay status = null;
                // Refreshes the state from the database model first, so DeleteModelInDatabase
                // removes what this model currently references, not what an earlier file or build
                // held.
                bool bOK = CreateFromModel(iliModel, ref errorText, status);
                if (bOK)
                {
                    bOK = DeleteModelInDatabase(ref errorText, status);
                }

                return bOK;
            }
            catch (Exception e)
            {
                string message = "Error ocurred while Delete Model" + System.Environment.NewLine;
                while (e != null)
                {
                    message = message + e.Message + Environment.NewLine;
                    e = e.InnerException;
                }

                errorText = message;

                return false;
            }
        }
        #endregion delete-Methoden


        #region import-Methoden
        /// <summary>
        /// Reads the file into a separate ExportConfig and does all deletes and inserts through
        /// that instance; the state of this instance does not change.
        /// </summary>
        public bool Import(string fileName, bool replaceModel, ref string errorText)
        {
            try
            {
                // A missing file returns false with its name before anything is read.
                FileInfo fileInfo = new FileInfo(fileName);
                if (!fileInfo.Exists)
                {
                    errorText = string.Format("File does not exists: '{0}'", fileName);
                    return false;
                }

                ExportConfig exportConfig = ExportConfig.Deserialize(m_document, fileInfo.FullName, ref errorText);
                if (exportConfig == null)
                {
                    return false;
                }

                IStatusDisplay status = null;

                // Model anhand des Namen in der Datenbank suchen...

                bool exists = false;
                List<IliModel> iliModels = IliModel.GetAll(m_document.Connection);
                foreach (IliModel model in iliModels)
                {
                    // A model counts as existing when its caption matches, or failing that its
                    // model name, both ignoring case.
                    if (string.Equals(exportConfig.m_Model.CAPTION, model.Caption, StringComparison.InvariantCultureIgnoreCase))
                    {
                        exists = true;
                        break;
                    }
                }

                bool modelNameExists = false;
                if (!exists)
                {
                    foreach (IliModel model in iliModels)
                    {
                        if (string.Equals(exportConfig.m_Model.MODEL_NAME, model.ModelName, StringComparison.InvariantCultureIgnoreCase))
                        {
                            modelNameExists = true;
                            break;
                        }
                    }
                }

                // Without replaceModel, an existing model ends the import. With it, the file's
                // instance deletes the database model found by its MODEL_NAME, using the file's
                // feature classes, relations, views and topics. If only the caption matched and no
                // model has that name, the delete fails with "Model does not exist" and nothing is
                // inserted.
                if (exists || modelNameExists)
                {
                    if (!replaceModel)
                    {
                        errorText = errorText + Resources.IliConfigurationAlreadyExisting;
                        errorText = errorText + Environment.NewLine;
                        return false;
                    }
                    else if (!exportConfig.DeleteModelInDatabase(ref errorText, status))
                    {
                        // delete the model first and then insert it...
                        return false;
                    }
                }

                // Inserts under the caption read from the file, so an imported model keeps the
                // caption it was exported with.
                return exportConfig.InsertModelIntoDatabase(exportConfig.m_Model.CAPTION, ref errorText, status);
            }
            catch (Exception e)
            {
                var message = "Error ocurred while Import Model" + System.Environment.NewLine;
                while (e != null)
                {
                    message = message + e.Message + Environment.NewLine;
                    e = e.InnerException;
                }

                errorText = message;

                return false;
            }
        }
        #endregion import-Methoden

        #endregion ADDITIONAL Methods

    }
}

#endregion CLASS_ExportConfig
