/*
 * Holds one Interlis model configuration and moves it between the database and an XML file. The
 * configuration is a tree of model, topics, tables and attributes, plus the schema views, feature
 * classes and topics that back those tables. CreateFromModel reads the tree and the backing
 * objects through the document's connection. Serialize and Deserialize write and read the whole
 * object, and InsertModelIntoDatabase and DeleteModelInDatabase write or remove it in the
 * database. Export, Delete and Import chain these steps, and every database step needs the
 * document to be set first. Errors are gathered in a ref string by appending each exception's
 * message and its inner messages, one per line.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Collections;
using System.Windows;
using log4net;
using System.Xml.Serialization;
using System.Xml;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DAL;
using Autodesk.Map.IM.Data.DAL.Schema;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Data.Util;
using BELDERIX.IM.CH.Interlis2.DbTables;
using BELDERIX.IM.CH.Interlis2.Properties;

namespace BELDERIX.IM.CH.Interlis2.Configuration
{
	/// <summary>
	/// XmlSerializer writes the public read/write properties FileVersion, FileDescription, Model,
	/// Views, Topics and FeatureClasses; the private Tables property and the document field are not
	/// written.
	/// </summary>
	[Serializable]
	public sealed class ExportConfig : IEConfig
	{
		#region Private static readonly declarations

		/// <summary>
		/// Used only by the error paths of Serialize and Deserialize.
		/// </summary>
		private static readonly ILog logger = LogManager.GetLogger (MethodBase.GetCurrentMethod ().DeclaringType);

		#endregion

		#region Privater member

		/// <summary>
		/// Starts as the current format version; after deserialization it holds the value read from
		/// the file, if the file has one, and CheckFileVersion compares it.
		/// </summary>
		private string fileVersion = xmlFileVersion;
		private string fileDescription = Resources.I2C_NavigationPanel_InterlisExportConfiguration;
		/// <summary>
		/// Filled by CreateFromModel with one entry per table that is backed by a schema view;
		/// InsertViews recreates these views and DeleteModelInDatabase drops them.
		/// </summary>
		private List<CIliView> cIliViewList = new List<CIliView> ();
		private List<CIliFeatureClass> cIliTablesList = new List<CIliFeatureClass> ();
		/// <summary>
		/// Topics of the collected feature classes and their parent topics, matched by name when
		/// InsertTopics recreates them and when DeleteModelInDatabase removes them.
		/// </summary>
		private List<CIeTopic> cIliTopicsList = new List<CIeTopic> ();
		/// <summary>
		/// Feature classes whose backing schema object is a view; they are created by
		/// InsertFeatureClassesIntoTBDictionary and removed by DeleteModelInDatabase.
		/// </summary>
		private List<CIliFeatureClass> m_FeatureClasses = new List<CIliFeatureClass> ();

		/// <summary>
		/// Format version stamped on new instances; a loaded file matches only when its FileVersion
		/// string is exactly equal to this.
		/// </summary>
		private const string xmlFileVersion = "2.0.3";
		/// <summary>
		/// Not serialized, so after the parameterless constructor or XML deserialization it stays
		/// null until setDocument runs; every database method dereferences it through
		/// document.Connection.
		/// </summary>
		private Document document;
		/// <summary>
		/// Root of the model tree; null until CreateFromModel or deserialization sets it, and the
		/// insert and delete methods return false while it is null.
		/// </summary>
		private CIliModel cIliModel;
		#endregion

		#region Public static readonly declarations

		#endregion

		#region Public properties

		public String FileVersion
		{
			get => fileVersion;
			set => fileVersion = value;
		}
		public String FileDescription
		{
			get => fileDescription;
			set => fileDescription = value;
		}

		public CIliModel Model
		{
			get => cIliModel;
			set => cIliModel = value;
		}
		public List<CIliView> Views
		{
			get => cIliViewList;
			set => cIliViewList = value;
		}
		/// <summary>
		/// Private, so XmlSerializer ignores it and it never appears in the file.
		/// </summary>
		private List<CIliFeatureClass> Tables
		{
			get => cIliTablesList;
			set => cIliTablesList = value;
		}
		public List<CIeTopic> Topics
		{
			get => cIliTopicsList;
			set => cIliTopicsList = value;
		}
		public List<CIliFeatureClass> FeatureClasses
		{
			get => m_FeatureClasses;
			set => m_FeatureClasses = value;
		}
		#endregion

		#region Constructors/Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ExportConfig"/> class.
		/// </summary>
		/// <remarks>
		/// Der Konstruktor muss bei Serializable Klassen vorhanden sein. Das Document wird dabei aber nicht gesetzt.
		/// </remarks>
		internal ExportConfig () { }


		/// <summary>
		/// Initializes a new instance of the <see cref="ExportConfig"/> class.
		/// </summary>
		/// <param name="document">The document.</param>
		public ExportConfig (Document document)
		{
			setDocument (document);
		}

		/// <summary>
		/// Setzt das Document.
		/// </summary>
		/// <param name="document">IKGIS Document.</param>
		private void setDocument (Document document)
		{
			this.document = document;
		}

		#endregion

		#region Public functions

		/// <summary>
		/// Erzeugt ein benutzerdefiniertes Validierungsobjekt mit allen zu beachtenden Attributen.
		/// </summary>
		/// <param name="ilimodel">Das IliModel Object.</param>
		/// <param name="errorText">Fehlertext</param>
		/// <returns></returns>
		public bool CreateFromModel (IliModel ilimodel, ref string errorText)
		{
			// A null status is valid here; CreateFromModel checks status for null before each use.
			IStatusDisplay status = null;
			return CreateFromModel (ilimodel, ref errorText, status);
		}

		/// <summary>
		/// Erzeugt ein benutzerdefiniertes Objekt mit allen zu beachtenden Attributen.
		/// </summary>
		/// <param name="iliModel">Das IliModel Object.</param>
		/// <param name="errorText">Fehlertext</param>
		/// <param name="status">Statusleiste</param>
		/// <returns></returns>
		internal bool CreateFromModel (IliModel iliModel, ref string errorText, IStatusDisplay status)
		{
			// The error text is reset once here, and every later error is appended to it.
			errorText = string.Empty;

			// A null model gives false with an empty error text.
			if (iliModel == null)
				return false;
			try
			{
				Topics topics = document.Connection.Topics;
				FeatureClasses fClasses = document.Connection.FeatureClasses;
				ISchemaInfo schemaInfo = document.Connection.GetSchemaInfo ();
				_ = document.Connection.Relations;

				// Replaces any earlier model tree; the tree mirrors the database model, topic by
				// topic and table by table, with all attributes of each table.
				cIliModel = new CIliModel (iliModel);
				List<IliTopic> iliTopics = iliModel.GetIliTopics ();
				if (status != null)
				{
					status.Minimum = 0;
					// Five steps are reserved beyond the topics, but only one step per topic is
					// performed; with 3 topics the bar runs to 3 of 8.
					status.Maximum = iliTopics.Count + 5;
				}
				foreach (IliTopic iliTopic in iliTopics)
				{
					CIliTopic cIliTopic = new CIliTopic (iliTopic);
					cIliModel.Topics.Add (cIliTopic);

					if (status != null)
					{
						status.Status = "Topic: " + cIliTopic.ILI_TOPIC_NAME;
						status.PerformStep ();
					}

					// Only the tables returned by GetIliTablesForIec enter the tree and are
					// checked for views.
					foreach (IliTable iliTable in iliTopic.GetIliTablesForIec ())
					{
						CIliTable cIliTable = new CIliTable (iliTable);
						cIliTopic.Tables.Add (cIliTable);
						foreach (IliAttribute iliAttribute in iliTable.GetIliAttributes ())
						{
							CIliAttribute cIliAttribute = new CIliAttribute (iliAttribute);
							cIliTable.Attributes.Add (cIliAttribute);
						}
						// A failure while resolving one table's view or feature class is appended
						// to the error text and the loop moves on, so the method can still return
						// true with a non-empty error text.
						try
						{
							string fClassName = iliTable.FClassName;
							ITable tableView = GetView (iliTable, schemaInfo);
							FeatureClass fClass;
							// When the table is backed by a view, the view's name and definition
							// are kept and the view name replaces FClassName for the feature class
							// lookup; a table whose FClassName is a plain table selecting from
							// view V is looked up as feature class V.
							if (tableView != null)
							{
								CIliView cIliView = new CIliView (tableView.Name, tableView.ViewDefinition);
								cIliViewList.Add (cIliView);
								fClassName = tableView.Name;
							}
							// Feature class lookup by name; a missing class yields null and the
							// table is skipped.
							fClass = fClasses.Get (fClassName);
							if (fClass != null)
							{
								CIliFeatureClass cIliFeatureClass = new CIliFeatureClass (fClass);
								// GetView returns either null or a view, so the feature class is
								// kept exactly when a backing view was found.
								if (tableView != null && tableView.IsView)
								{
									FeatureClasses.Add (cIliFeatureClass);
								}
								if (tableView != null && tableView.IsView)
								{
									// The topic is found by the feature class's TOPIC_ID; a
									// missing topic leaves the topic list unchanged.
									Topic topic = topics[cIliFeatureClass.TOPIC_ID];
									if (topic != null)
									{
										bool topicExists = false;
										// Linear search by topic ID so that a topic shared by
										// several feature classes is added once.
										foreach (CIeTopic existingTopic in cIliTopicsList)
										{
											if (existingTopic.ID == topic.ID)
											{
												topicExists = true;
												break;
											}
										}
										if (!topicExists)
										{
											CIeTopic cIeTopic = new CIeTopic (topic);
											cIliTopicsList.Add (cIeTopic);
											// Add the parent topics as well
											do
											{
												// The walk up the parent chain stops when the
												// current entry's TOPIC_ID is negative, when no
												// topic has that ID, or when the reached topic's
												// ParentTopicID is zero or less.
												if (cIeTopic.TOPIC_ID < 0)
													break;
												topic = topics[cIeTopic.TOPIC_ID];
												if (topic == null)
													break;
												cIeTopic = new CIeTopic (topic);
												if (!cIliTopicsList.Contains (cIeTopic))
													cIliTopicsList.Add (cIeTopic);
											} while (topic.ParentTopicID > 0);
										}
									}
								}
							}
						}
						catch (Exception exc)
						{
							// Flattens the exception chain: the outer message, then each inner
							// exception's message, each followed by a newline.
							string text = String.Empty;
							while (exc != null)
							{
								text += exc.Message + Environment.NewLine;
								exc = exc.InnerException;
							}
							errorText += text;
						}
					}
				}
			}
			catch (Exception exc)
			{
				// A failure outside the per-table block, for example while reading the
				// connection's metadata, aborts the build and returns false.
				string text = String.Empty;
				while (exc != null)
				{
					text += exc.Message + Environment.NewLine;
					exc = exc.InnerException;
				}
				errorText += text;
				return false;
			}
			return true;
		}


		/// <summary>
		/// Finds the first model whose caption matches case-insensitively; an empty caption returns
		/// null without querying.
		/// </summary>
		private IliModel GetModel (string modelCaption)
		{
			if (String.IsNullOrEmpty (modelCaption))
				return null;

			List<IliModel> modelList = IliModel.GetAll (document.Connection);

			foreach (IliModel model in modelList)
			{
				if (String.Equals (modelCaption, model.Caption, StringComparison.InvariantCultureIgnoreCase))
					return model;
			}

			return null;
		}

		/// <summary>
		/// Collects the view names backing the tables of the first model whose caption matches,
		/// using GetIliTables rather than the IE table list; a null model gives an empty list.
		/// </summary>
		private List<string> GetAllViewsFromModel (IliModel model)
		{
			List<string> viewsFromModel = new List<string> ();
			if (model == null)
				return viewsFromModel;

			List<IliModel> modelList = IliModel.GetAll (document.Connection);

			foreach (IliModel modelFromConfiguration in modelList)
			{
				if (String.Equals (model.Caption, modelFromConfiguration.Caption, StringComparison.InvariantCultureIgnoreCase))
				{
					foreach (IliTopic topic in modelFromConfiguration.GetIliTopics ())
					{
						foreach (IliTable table in topic.GetIliTables ())
						{
							// The schema info is fetched again for each table.
							ITable tableView = GetView (table, document.Connection.GetSchemaInfo ());
							if (tableView != null)
							{
								viewsFromModel.Add (tableView.Name);
							}
						}
					}
					break;
				}
			}
			return viewsFromModel;
		}

		/// <summary>
		/// Collects the view names backing the tables of every model whose caption differs from the
		/// given model's; the model must not be null because its caption is read directly. Names
		/// can repeat when models share a view.
		/// </summary>
		private List<string> GetAllViewsFromOtherModels (IliModel model)
		{
			List<string> viewsFromModel = new List<string> ();

			List<IliModel> modelList = IliModel.GetAll (document.Connection);

			foreach (IliModel modelFromConfiguration in modelList)
			{
				if (!String.Equals (model.Caption, modelFromConfiguration.Caption, StringComparison.InvariantCultureIgnoreCase))
				{
					foreach (IliTopic topic in modelFromConfiguration.GetIliTopics ())
					{
						foreach (IliTable table in topic.GetIliTables ())
						{
							ITable tableView = GetView (table, document.Connection.GetSchemaInfo ());
							if (tableView != null)
							{
								viewsFromModel.Add (tableView.Name);
							}
						}
					}
				}
			}
			return viewsFromModel;
		}

		/// <summary>
		/// Tries to get an existing view for the given table.
		/// </summary>
		/// <param name="table">IliTable object.</param>
		/// <param name="iSchemaInfo">ISchemaInfo object.</param>
		/// <returns>ITable view definition or null</returns>
		private ITable GetView (IliTable table, ISchemaInfo iSchemaInfo)
		{
			// Returns null when the schema has no table of this name.
			ITable tableView = iSchemaInfo.GetTable (table.FClassName);
			if (tableView == null)
				return null;
			// A plain table whose same-named feature class has the type compared here is resolved
			// through its SelectStatement: the name after the first lowercase "from" is taken as
			// the backing view.
			if (tableView.IsView == false &&
				document.Connection.FeatureClasses.Contains (table.FClassName) &&
				document.Connection.FeatureClasses[table.FClassName].Type == (FeatureClassType)1)
			{
				string viewName = table.SelectStatement;
				// IndexOf is case-sensitive, so a statement written with "FROM" is not parsed and
				// the method returns null. Example: "select * from V1 where a=1" gives "V1 where
				// a=1" after skipping "from" and one character, then "V1" up to the next space.
				int indexfr = viewName.IndexOf ("from");
				if (indexfr >= 0)
				{
					viewName = viewName.Substring (indexfr + 5);
					viewName = viewName.TrimStart ();
					indexfr = viewName.IndexOf (" ");
					if (indexfr >= 0)
					{
						viewName = viewName.Substring (0, indexfr);
					}
					viewName = viewName.TrimEnd ();
					if (viewName.Length > 0)
					{
						string tableName = viewName;
						// The parsed name replaces the table only when the schema knows it;
						// otherwise tableView stays the plain table.
						ITable view = iSchemaInfo.GetTable (tableName);
						if (view != null)
						{
							tableView = view;
						}
					}
				}
			}
			// Only views are returned; a plain table, parsed or not, gives null.
			if (tableView.IsView)
				return tableView;
			return null;
		}


		/// <summary>
		/// Returns false only for an empty caption and true otherwise; parentModel is always
		/// cleared, and parentExists is set to true when any model's caption matches
		/// case-insensitively.
		/// </summary>
		private bool HasParentModel (string parentModelCaption, ref string parentModel, ref bool parentExists)
		{
			parentModel = String.Empty;

			if (String.IsNullOrEmpty (parentModelCaption))
				return false;

			bool hasParent = true;
			parentExists = false;
			List<IliModel> modelList = IliModel.GetAll (document.Connection);

			foreach (IliModel model in modelList)
			{
				if (String.Equals (parentModelCaption, model.Caption, StringComparison.InvariantCultureIgnoreCase))
				{
					parentExists = true;
					break;
				}
			}
			return hasParent;
		}


		/// <summary>
		/// Inserts the model into the database.
		/// </summary>
		/// <param name="IliModelCaption">The ili model caption.</param>
		/// <param name="errorText">The error text.</param>
		/// <returns></returns>
		internal bool InsertModelIntoDatabase (string IliModelCaption, ref string errorText)
		{
			// Same as the overload below, with no progress display.
			IStatusDisplay status = null;
			return InsertModelIntoDatabase (IliModelCaption, ref errorText, status);
		}

		/// <summary>
		/// Writes the model tree and then the topics, views and feature classes; it needs cIliModel
		/// from CreateFromModel or from a deserialized file.
		/// </summary>
		internal bool InsertModelIntoDatabase (string IliModelCaption, ref string errorText, IStatusDisplay status)
		{
			errorText = String.Empty;
			if (cIliModel == null)
				return false;
			try
			{
				TBConnection connection = document.Connection;
				DbTableFactory factory = DbTableFactory.GetFactory (connection);

				CIliModel ciliModel = cIliModel;
				// The caption is written into the in-memory model object as well as the inserted
				// row.
				ciliModel.CAPTION = IliModelCaption;

				// Each Insert helper returns the new row ID, and 0 is treated as failure; the
				// returned ID becomes the parent key of the next level down.
				long modelId = CIliModel.Insert (ciliModel, factory);
				if (modelId == 0)
				{
					errorText = String.Format (Resources.I2C_ErrorByInsertingModelIntoDatabase, ciliModel.MODEL_NAME);
					return false;
				}


				List<CIliTopic> ciliTopics = ciliModel.Topics;
				// A model without topics returns true right after the model row, so InsertTopics,
				// InsertViews and InsertFeatureClassesIntoTBDictionary do not run.
				if (ciliTopics.Count == 0)
				{
					// model ohne topics
					if (status != null)
					{
						status.Maximum = 100;
						status.Value = status.Maximum;
					}
					return true;
				}


				if (status != null)
				{
					status.Minimum = 0;
					status.Maximum = ciliTopics.Count;
					status.Value = 0;
				}

				// Maps a structure table's ID from the file to its new database ID. An attribute
				// whose ILI_STRUCTURE_ID names a structure inserted earlier gets the new ID; for
				// example, file ID 12 inserted as 340 makes the attribute store 340. Otherwise it
				// gets null.
				Dictionary<long, long> dicIds = new Dictionary<long, long>();
				foreach (CIliTopic ciliTopic in ciliTopics)
				{
					if (status != null)
					{
						status.Status = ciliTopic.ILI_TOPIC_NAME;
						status.PerformStep ();
					}

					long topicId = CIliTopic.Insert (modelId, ciliTopic, factory);
					if (topicId == 0)
					{
						errorText = String.Format (Resources.I2C_ErrorByInsertingModelIntoDatabase, ciliModel.MODEL_NAME);
						errorText += Environment.NewLine;
						errorText += String.Format (Resources.ExportConfig_TopicName, ciliTopic.ILI_TOPIC_NAME);
						return false;
					}

					foreach (CIliTable ciliTable in ciliTopic.Tables)
					{
						long ciliTableId = CIliTable.Insert (topicId, ciliTable, factory);
						// Structure tables are recorded before the zero check; a repeated file ID
						// makes Dictionary.Add throw, which the outer catch turns into false.
						if (ciliTable.IS_STRUCTURE)
						{
							dicIds.Add (ciliTable.ID, ciliTableId);
						}
						if (ciliTableId == 0)
						{
							errorText = String.Format (Resources.I2C_ErrorByInsertingModelIntoDatabase, ciliModel.MODEL_NAME);
							errorText += Environment.NewLine;
							errorText += String.Format (Resources.ExportConfig_TopicName + Environment.NewLine, ciliTopic.ILI_TOPIC_NAME);
							errorText += String.Format (Resources.ExportConfig_TableName + Environment.NewLine, ciliTable.ILI_TABLE_NAME);
							return false;
						}

						// Per table, file attribute IDs map to new IDs; an attribute ID that
						// appears twice in one table ends the import with the attribute named in
						// the error text.
						Hashtable hAttributes = new Hashtable ();
						foreach (CIliAttribute ciliAttribute in ciliTable.Attributes)
						{
							long? iliStructID = null;
							long iliStructIDValue = 0;
							if (dicIds.TryGetValue (ciliAttribute.ILI_STRUCTURE_ID, out iliStructIDValue))
								iliStructID = iliStructIDValue;

							long ciliAttributeId = CIliAttribute.Insert (ciliTableId, iliStructID, ciliAttribute, factory);

							if (hAttributes.Contains (ciliAttribute.ID))
							{
								errorText = String.Format (Resources.I2C_ErrorByInsertingModelIntoDatabase, ciliModel.MODEL_NAME);
								errorText += Environment.NewLine;
								errorText += String.Format (Resources.ExportConfig_TopicName + Environment.NewLine, ciliTopic.ILI_TOPIC_NAME);
								errorText += String.Format (Resources.ExportConfig_TableName + Environment.NewLine, ciliTable.ILI_TABLE_NAME);
								errorText += String.Format (Resources.ExportConfig_AttributeName + Environment.NewLine, ciliAttribute.ILI_NAME);
								return false;
							}
							hAttributes.Add (ciliAttribute.ID, ciliAttributeId);
							if (ciliAttributeId == 0)
							{
								errorText = String.Format (Resources.I2C_ErrorByInsertingModelIntoDatabase, ciliModel.MODEL_NAME);
								errorText += Environment.NewLine;
								errorText += String.Format (Resources.ExportConfig_TopicName + Environment.NewLine, ciliTopic.ILI_TOPIC_NAME);
								errorText += String.Format (Resources.ExportConfig_TableName + Environment.NewLine, ciliTable.ILI_TABLE_NAME);
								errorText += String.Format (Resources.ExportConfig_AttributeName + Environment.NewLine, ciliAttribute.ILI_NAME);
								return false;
							}
						}
					}
				}



				// The order matters: feature classes are created under topics looked up by name,
				// so topics go first, and each step's failure stops the chain.
				if (!InsertTopics (connection, ref errorText))
					return false;
				if (!InsertViews (connection, ref errorText, status))
					return false;
				if (!InsertFeatureClassesIntoTBDictionary (connection, ref errorText, status))
					return false;
			}
			catch (Exception exc)
			{
				string text = String.Empty;
				// The error text starts with a header line and then the flattened exception chain,
				// appended to any earlier text.
				text = Resources.ExportConfig_InsertModelIntoDatabase_CreatingModel + Environment.NewLine;
				while (exc != null)
				{
					text += exc.Message + Environment.NewLine;
					exc = exc.InnerException;
				}
				errorText += text;
				return false;
			}

			if (status != null)
			{
				// Reached only on full success; the bar is set to its maximum.
				status.Value = status.Maximum;
			}
			return true;
		}

		/// <summary>
		/// Recreates missing topics from the Topics list: the first pass adds root topics, then
		/// repeated passes add child topics once their parent exists.
		/// </summary>
		private bool InsertTopics (TBConnection connection, ref string errorText)
		{
			Topics topics = connection.Topics;

			bool success = true;


			// Root topics, with TOPIC_ID zero or less, are created only when no topic of that name
			// exists; an existing topic of the same name is reused.
			foreach (CIeTopic iecTopic in Topics)
			{
				try
				{
					Topic topic = topics[iecTopic.NAME];
					if (topic == null)
					{
						if (iecTopic.TOPIC_ID <= 0)
						{
							topic = new Topic (connection, iecTopic.NAME, iecTopic.CAPTION);
							if (topic != null)
								topics.Add (topic);
						}
					}
				}
				catch (Exception exc)
				{
					string text = Resources.ExportConfig_InsertTopics_CreatingTopic;
					while (exc != null)
					{
						text += exc.Message + Environment.NewLine;
						exc = exc.InnerException;
					}
					errorText += text;
					success = false;
				}
			}

			if (success)
			{
				// Update Topic with an ParentTopic


				bool firstTopicError = true;
				int i = 0;
				bool nextrun = true;
				// i counts up from 1 before each pass, so at most 11 passes run. A pass sets
				// nextrun when any topic was missing at its start, so one more pass follows the
				// last creation. Example: root A, then B under A, then C under B: the first loop
				// adds A, and pass 1 adds B and then C if B comes before C in the list. Pass 2
				// finds nothing missing and stops.
				while (nextrun == true && i <= 10)
				{
					i++;
					nextrun = false;
					foreach (CIeTopic iecTopic in Topics)
					{
						try
						{
							// A non-root topic without a parent name, or one whose parent never
							// appears, keeps nextrun set until the pass limit is reached.
							Topic topic = topics[iecTopic.NAME];
							if (topic == null)
							{
								nextrun = true;
								if (!String.IsNullOrEmpty (iecTopic.TOPIC_PARENT_NAME))
								{
									Topic parentTopic = topics[iecTopic.TOPIC_PARENT_NAME];
									if (parentTopic != null)
									{
										topic = new Topic (connection, iecTopic.NAME, iecTopic.CAPTION, parentTopic.ID);
										if (topic != null)
											topics.Add (topic);
									}
								}
							}
						}
						catch (Exception exc)
						{
							string text = String.Empty;
							// Only the first failure gets the header line; each failure adds its
							// messages, and success becomes false.
							if (firstTopicError)
							{
								text = Resources.ExportConfig_InsertTopics_CreatingTopic;
								firstTopicError = false;
								success = false;
							}
							while (exc != null)
							{
								text += exc.Message + Environment.NewLine;
								exc = exc.InnerException;
							}
							errorText += text;
							success = false;
						}
					}
				}
			}
			return success;
		}


		private bool InsertViews (TBConnection connection, ref string errorText, IStatusDisplay status)
		{
			bool success = true;
			// An empty view list keeps a maximum of 100 so the bar has a range.
			if (status != null)
			{
				status.Minimum = 0;
				status.Maximum = 100;
				if (Views.Count > 0)
					status.Maximum = Views.Count;
				status.Value = 0;
				status.Status = String.Format (Resources.ExportConfig_ViewsName, status.Maximum);
			}

			ISchemaInfo schemaInfo = connection.GetSchemaInfo ();

			// Passed as true for every view in the CreateView call.
			bool replaceExisting = true;
			bool firstErrorData = true;
			foreach (CIliView view in Views)
			{
				if (status != null)
					status.PerformStep ();
				// One failing view is recorded and the loop continues with the next view; success
				// becomes false after any failure.
				try
				{
					if (status != null)
						status.Status = view.FClassName;
					schemaInfo.CreateView (view.FClassName, view.ViewDefinition, replaceExisting);
				}
				catch (Exception exc)
				{
					string text = String.Empty;
					if (firstErrorData)
					{
						text = Environment.NewLine + Resources.ExportConfig_InsertViews_CreatingView + Environment.NewLine;
						firstErrorData = false;
						success = false;
					}
					while (exc != null)
					{
						text += exc.Message + Environment.NewLine;
						exc = exc.InnerException;
					}
					errorText += text;
				}
			}

			if (status != null)
			{
				status.Value = status.Maximum;
			}
			return success;
		}


		/// <summary>
		/// Registers the collected feature classes whose names are not yet known to the connection,
		/// each under the topic found by its TOPIC_NAME.
		/// </summary>
		private bool InsertFeatureClassesIntoTBDictionary (TBConnection connection, ref string errorText, IStatusDisplay status)
		{
			bool success = true;

			if (status != null)
			{
				status.Minimum = 0;
				status.Maximum = 100;
				if (FeatureClasses.Count > 0)
					status.Maximum = FeatureClasses.Count;
				status.Value = 0;
				status.Status = "insert FeatureClasses (tb_dictionary) [" + status.Maximum + "]";
			}

			bool firstErrorData = true;

			Topics topics = connection.Topics;
			FeatureClasses fClasses = connection.FeatureClasses;
			try
			{
				//excludes existing FC are from metaFeatureclasses
				foreach (CIliFeatureClass fc in FeatureClasses)
				{
					if (status != null)
					{
						status.PerformStep ();
					}
					// A feature class that already exists under this name is left untouched.
					FeatureClass fClass = fClasses[fc.F_CLASS_NAME];
					if (fClass == null)
					{
						Topic topic = topics[fc.TOPIC_NAME];
						if (topic != null)
						{
							
							// The stored settings are copied onto the new class before
							// Create(true) writes it.
							fClass = new FeatureClass (connection, fc.F_CLASS_NAME, fc.CAPTION, fc.F_CLASS_TYPE, topic);
							if (fClass != null)
							{
								fClass.Active = fc.ACTIVE;
								fClass.Dimensions = fc.DIMENSION;
								fClass.Tolerance = fc.TOLERANCE;
								fClass.SpatialMask = fc.SPATIAL_RELATE;
								fClass.ReadOnly = fc.READ_ONLY;
								fClass.TableDoesNotExist = fc.TABLE_DOES_NOT_EXIST;
								try
								{
									// A failing Create is recorded and the loop continues with the
									// next feature class.
									fClass.Create (true);
								}
								catch (Exception exc)
								{
									string text = string.Empty;
									if (firstErrorData)
									{
										text = Environment.NewLine + Resources.ExportConfig_InsertFeatureClassesIntoTBDictionary_CreatingFeatureClass + Environment.NewLine;
										firstErrorData = false;
										success = false;
									}
									while (exc != null)
									{
										text += exc.Message + Environment.NewLine;
										exc = exc.InnerException;
									}
									errorText += text;
								}
							}
						}
						else
						{
							// A missing topic is reported by feature class name and makes the
							// result false, but the remaining classes are still processed.
							string tmpErrorText = Environment.NewLine;
							tmpErrorText += string.Format (Resources.ExportConfig_InsertFeatureClassesIntoTBDictionary_TopicNotFoundFeatureclass0, fc.F_CLASS_NAME);
							errorText += tmpErrorText;
							success = false;
						}
					}
				}
				return success;
			}
			catch (Exception exc)
			{
				string text = String.Empty;
				while (exc != null)
				{
					text += exc.Message + Environment.NewLine;
					exc = exc.InnerException;
				}
				errorText += text;
				success = false;
			}
			if (status != null)
			{
				status.Value = status.Maximum;
			}
			return success;
		}


		/// <summary>
		/// Deletes the model in database.
		/// </summary>
		/// <param name="errorText">The error text.</param>
		/// <returns></returns>
		internal bool DeleteModelInDatabase (ref string errorText, IStatusDisplay status)
		{
			// Removes the model's rows, then its feature classes, views and topics; it needs
			// cIliModel, and the model is looked up in the database by MODEL_NAME, not by caption.
			errorText = string.Empty;
			if (cIliModel == null)
			{
				errorText = Resources.ExportConfig_DeleteModelInDatabase_ModelDoesNotExist;
				return false;
			}

			try
			{
				TBConnection connection = document.Connection;
				DbTableFactory factory = DbTableFactory.GetFactory (connection);

				// Get iliModel from export object
				IliModel iliModel = IliModel.Get (cIliModel.MODEL_NAME, connection);

				if (iliModel == null)
				{
					errorText = Resources.ExportConfig_DeleteModelInDatabase_ModelDoesNotExist;
					return false;
				}

				List<IliTopic> iliTopics = iliModel.GetIliTopics ();

				if (status != null)
				{
					status.Minimum = 0;
					status.Maximum = iliTopics.Count;
				}

				// Rows are deleted from the bottom up: each table's attributes, then the topic's
				// tables, then all topics, and last the model row by its ID.
				List<long> topicsInt = new List<long> ();
				foreach (IliTopic iliTopic in iliTopics)
				{
					if (status != null)
					{
						status.Status = "Topic: " + iliTopic.IliTopicName;
						status.PerformStep ();
					}
					topicsInt.Add (iliTopic.Id);
					List<IliTable> iliTables = iliTopic.GetIliTablesForIec ();
					List<long> tablesInt = new List<long> ();
					foreach (IliTable iliTable in iliTables)
					{
						tablesInt.Add (iliTable.Id);
						List<long> attInt = new List<long> ();
						List<IliAttribute> iliAttributes = iliTable.GetIliAttributes ();
						foreach (IliAttribute iliAttribute in iliAttributes)
						{
							attInt.Add (iliAttribute.Id);
						}
						// Empty ID lists are skipped, so no DeleteRows call is made without IDs.
						if (attInt.Count > 0)
							factory.GetTable ("IL2_ATTRIBUTE").DeleteRows (attInt);
					}
					if (tablesInt.Count > 0)
						factory.GetTable ("IL2_TABLE").DeleteRows (tablesInt);
				}
				if (topicsInt.Count > 0)
					factory.GetTable ("IL2_TOPIC").DeleteRows (topicsInt);
				factory.GetTable ("IL2_MODEL").DeleteRow (string.Format ("ID={0}", iliModel.Id));

				// get all views from other models
				List<string> viewsFromOtherModels = GetAllViewsFromOtherModels (iliModel);

				// The constant is not zero and both flags are true, so the feature class, view and
				// topic blocks all run.
				const int deleteViewsInDB = 1;
				bool deleteFC = true;
				bool deleteView = true;
				if (deleteViewsInDB != 0)
				{
					// Deletes FeatureClasses
					FeatureClasses fClasses = connection.FeatureClasses;
					bool firstFeatureClassError = true;
					if (status != null)
					{
						status.Minimum = 0;
						status.Maximum = 100;
						if (FeatureClasses.Count > 0)
							status.Maximum = FeatureClasses.Count;
						status.Value = 0;
						status.Status = "delete FeatureClasses (tb_dictionary) [" + status.Maximum + "]";
					}
					// Removes each collected feature class that exists and whose name is not a
					// view of another model.
					foreach (CIliFeatureClass fc in FeatureClasses)
					{
						FeatureClass fClass = fClasses[fc.F_CLASS_NAME];
						if (status != null)
						{
							status.PerformStep ();
						}
						if (fClass != null && !viewsFromOtherModels.Contains (fc.F_CLASS_NAME))
						{
							try
							{
								fClasses.Remove (fClass);
							}
							catch (Exception exc)
							{
								// Only the first removal failure is written to the error text;
								// later failures are ignored and the loop goes on.
								if (firstFeatureClassError)
								{
									string text = string.Empty;
									text = Resources.ExportConfig_DeleteModelInDatabase_DeletingFeatureClass + Environment.NewLine;
									while (exc != null)
									{
										text += exc.Message + Environment.NewLine;
										exc = exc.InnerException;
									}
									errorText += text;
									firstFeatureClassError = false;
								}
							}
						}
					}
					if (status != null)
					{
						status.Value = status.Maximum;
					}
				}

				if (deleteFC)
				{
					bool firstViewError = true;
					// One try covers the whole view loop, so the first failure stops dropping the
					// remaining views.
					try
					{
						if (status != null)
						{
							status.Minimum = 0;
							status.Maximum = 100;
							if (Views.Count > 0)
								status.Maximum = Views.Count;
							status.Value = 0;
							status.Status = "delete Views [" + status.Maximum + "]";
						}
						ISchemaInfo iSchemaInfo = document.Connection.GetSchemaInfo ();
						foreach (CIliView view in Views)
						{
							if (status != null)
							{
								status.PerformStep ();
							}
							// Only entries flagged as views and not used by another model are
							// dropped, and only if the schema object is still a view.
							if (view.IsView && !viewsFromOtherModels.Contains (view.FClassName))
							{
								ITable tmpView = iSchemaInfo.GetTable (view.FClassName);
								if (tmpView.IsView)
								{
									tmpView.Drop (false);
								}
							}
						}
						if (status != null)
						{
							status.Value = status.Maximum;
						}
					}
					catch (Exception exc)
					{
						if (firstViewError)
						{
							string text = String.Empty;
							text = Resources.ExportConfig_DeleteModelInDatabase_DeletingViews + Environment.NewLine;
							while (exc != null)
							{
								text += exc.Message + Environment.NewLine;
								exc = exc.InnerException;
							}
							errorText += text;
							firstViewError = false;
						}
					}
				}

				// Topic removal: each collected topic that has a parent name is deleted when it
				// has no feature classes and no child topics, and its parent's name is kept for a
				// second pass.
				if (deleteView)
				{
					Topics topics = connection.Topics;
					bool firstTopicError = true;
					List<string> parentIds = new List<string> ();
					foreach (CIeTopic topic in Topics)
					{
						if (!String.IsNullOrEmpty (topic.TOPIC_PARENT_NAME))
						{
							parentIds.Add (topic.TOPIC_PARENT_NAME);
							try
							{
								Topic tmpTopic = topics[topic.NAME];
								if (tmpTopic != null && !tmpTopic.HasFeatureClasses && tmpTopic.ChildTopics.Count == 0)
								{
									topics.Delete (tmpTopic);
								}
							}
							catch (Exception exc)
							{
								string text = String.Empty;
								if (firstTopicError)
								{
									text = Resources.ExportConfig_DeleteModelInDatabase_DeleteTopic + Environment.NewLine;
									firstTopicError = false;
								}
								while (exc != null)
								{
									text += exc.Message + Environment.NewLine;
									exc = exc.InnerException;
								}
								errorText += text;
							}
						}
					}

					// Reloads the metadata so the child topic and feature class checks of the
					// parents see the deletions above.
					connection.LoadMetaTables (true);
					// Parents are deleted only once empty; failures here are not caught per topic
					// and reach the outer catch, which returns false. Errors from the feature
					// class, view and first topic loops are recorded but still return true.
					foreach (string id in parentIds)
					{
						Topic topic = topics[id];
						if (topic != null && !topic.HasFeatureClasses && topic.ChildTopics.Count == 0)
						{
							topics.Delete (topic);
						}
					}
				}
			}
			catch (Exception exc)
			{
				string text = String.Empty;
				text = Resources.ExportConfig_DeleteModelInDatabase_DeletingTopic + Environment.NewLine;
				while (exc != null)
				{
					text += exc.Message + Environment.NewLine;
					exc = exc.InnerException;
				}
				errorText += text;
				return false;
			}
			return true;
		}


		/// <summary>
		/// Serialize this instance.
		/// </summary>
		/// <param name="fileName">Dateiname.</param>
		internal bool Serialize (string fileName, ref string errorText)
		{
			// The error text is cleared, and only a serialization failure sets it.
			errorText = String.Empty;
			// FileMode.Create creates the file or truncates an existing one; the stream is opened
			// outside the try, so an open failure reaches the caller.
			FileStream lFileStream = new FileStream (fileName, FileMode.Create);
			try
			{
				XmlSerializer serializer = new XmlSerializer (typeof (ExportConfig));
				if (serializer != null)
				{
					serializer.Serialize (lFileStream, this);
				}
			}
			catch (Exception exc)
			{
				string text = Resources.ExportConfig_Serialize_AnErrorOccurredWhileSerializingTheObject;
				while (exc != null)
				{
					text += exc.Message + Environment.NewLine;
					exc = exc.InnerException;
				}
				// Serialization failures are shown in a message box, logged, and returned in the
				// error text.
				MessageBox.Show (text, ProductInfo.CurrentProductName, MessageBoxButton.OK, MessageBoxImage.Error);
				logger.Error (text);
				errorText = text;
				return false;
			}
			finally
			{
				lFileStream.Close ();
			}

			return true;
		}


		/// <summary>
		/// Deserialize this instance.
		/// </summary>
		/// <param name="document">The document.</param>
		/// <param name="fileName">Name of the file.</param>
		/// <returns></returns>
		internal static ExportConfig Deserialize (Document document, string fileName, ref string errorText)
		{
			// A null document gives null with an explanatory error text.
			if (document == null)
			{
				errorText = Resources.ExportConfig_Deserialize_DocumentIsNotSet;
				return null;
			}
			try
			{
				ExportConfig exportConfig = null;

				XmlSerializer serializer = new XmlSerializer (typeof (ExportConfig));
				using (XmlTextReader textReader = new XmlTextReader (fileName))
				{
					// DTDs are rejected and no external resources are resolved while reading the
					// file.
					textReader.DtdProcessing = DtdProcessing.Prohibit;
					textReader.XmlResolver = null;
					// When the root element does not match ExportConfig, the result is null and
					// the error text is left unchanged.
					if (serializer != null && serializer.CanDeserialize (textReader))
					{
						exportConfig = serializer.Deserialize (textReader) as ExportConfig;
						// The document is not part of the file, so it is attached here before any
						// database method can be used.
						exportConfig.setDocument (document);
					}
				}

				return exportConfig;
			}
			catch (Exception exc)
			{
				// Exception messages are joined with "\n" here, and the text is also shown in a
				// message box and logged.
				string text = Resources.ExportConfig_Deserialize_AnErrorOccurredWhileDeserializingTheObject;
				while (exc != null)
				{
					text += exc.Message + "\n";
					exc = exc.InnerException;
				}
				MessageBox.Show (text, ProductInfo.CurrentProductName, MessageBoxButton.OK, MessageBoxImage.Error);
				logger.Error (text);
				errorText = text;
				return null;
			}
		}


		/// <summary>
		/// Exports the specified model name caption.
		/// </summary>
		/// <param name="modelNameCaption">The model name or caption.</param>
		/// <param name="fileName">Name of the file.</param>
		/// <param name="replaceFile">if set to <c>true</c> [replace file].</param>
		/// <returns></returns>
		public bool Export (string modelNameCaption, string fileName, bool replaceFile, ref string errorText)
		{
			TBConnection connection = document.Connection;
			// The model is found by caption; a failure adds the caption to the error text.
			IliModel iliModel = IliModel.GetCaption (modelNameCaption, connection);
			bool success = this.Export (iliModel, fileName, replaceFile, ref errorText);
			if (!success)
			{
				errorText += Environment.NewLine;
				errorText += String.Format (Resources.ExportConfig_Export_ModelCaption0, modelNameCaption);
			}
			return success;
		}


		/// <summary>
		/// Exports the specified model.
		/// </summary>
		/// <param name="modelName">The model name.</param>
		/// <param name="fileName">Name of the file.</param>
		/// <param name="replaceFile">if set to <c>true</c> [replace file].</param>
		/// <returns></returns>
		public bool Export (ref string modelName, string fileName, bool replaceFile, ref string errorText)
		{
			TBConnection connection = document.Connection;
			// The model is found by model name; modelName is passed by ref but is not changed
			// here.
			IliModel iliModel = IliModel.Get (modelName, connection);
			bool success = this.Export (iliModel, fileName, replaceFile, ref errorText);
			if (!success)
			{
				errorText += Environment.NewLine;
				errorText += String.Format (Resources.ExportConfig_Export_ModelName0, modelName);
			}
			return success;
		}

		/// <summary>
		/// Exports the specified ili model.
		/// </summary>
		/// <param name="iliModel">The ili model.</param>
		/// <param name="fileName">Name of the file.</param>
		/// <param name="replaceFile">if set to <c>true</c> [replace file].</param>
		/// <param name="errorText">The error text.</param>
		/// <returns></returns>
		public bool Export (IliModel iliModel, string fileName, bool replaceFile, ref string errorText)
		{
			try
			{
				// A missing model is reported with the "model does not exist" resource.
				if (iliModel == null)
				{
					errorText = string.Format (Resources.ExportConfig_DeleteModelInDatabase_ModelDoesNotExist);
					return false;
				}
				// An existing file is overwritten only when replaceFile is true.
				FileInfo ffi = new FileInfo (fileName);
				if (ffi.Exists && !replaceFile)
				{
					errorText = string.Format (Resources.ExportConfig_Export_FileExistsAndWillNotBeReplaced0, fileName);
					return false;
				}
				// CreateFromModel returns true even when single tables failed, so the file can be
				// written while the error text already holds messages.
				IStatusDisplay status = null;
				// Export returns false when building the model data or writing the file fails.
				if (!CreateFromModel (iliModel, ref errorText, status) || !Serialize (ffi.FullName, ref errorText))
				{
					return false;
				}
			}
			catch (Exception exc)
			{
				string text = Resources.ExportConfig_Export_AnErrorOccurredWhileExportingTheModel + Environment.NewLine;
				while (exc != null)
				{
					text += exc.Message + Environment.NewLine;
					exc = exc.InnerException;
				}
				errorText = text;
				return false;
			}
			return true;
		}


		/// <summary>
		/// Deletes the specified model.
		/// </summary>
		/// <param name="modelNameCaption">The model name or caption.</param>
		/// <param name="errorText">errorText.</param>
		/// <returns></returns>
		public bool Delete (string modelNameCaption, ref string errorText)
		{
			// The model is found by caption, and a failure adds the caption to the error text.
			TBConnection connection = document.Connection;
			IliModel iliModel = IliModel.GetCaption (modelNameCaption, connection);
			bool success = Delete (iliModel, ref errorText);
			if (!success)
			{
				errorText += Environment.NewLine;
				errorText += String.Format (Resources.ExportConfig_Export_ModelCaption0, modelNameCaption);
			}
			return success;
		}

		/// <summary>
		/// Deletes the specified model.
		/// </summary>
		/// <param name="modelName">The model name.</param>
		/// <param name="errorText">errorText.</param>
		/// <returns></returns>
		public bool Delete (ref string modelName, ref string errorText)
		{
			// The model is found by model name, and a failure adds the name to the error text.
			TBConnection connection = document.Connection;
			IliModel iliModel = IliModel.Get (modelName, connection);
			bool success = Delete (iliModel, ref errorText);
			if (!success)
			{
				errorText += Environment.NewLine;
				errorText += String.Format (Resources.ExportConfig_Export_ModelName0, modelName);
			}
			return success;
		}

		/// <summary>
		/// Deletes the specified ili model.
		/// </summary>
		/// <param name="iliModel">The ili model.</param>
		/// <param name="errorText">The error text as ref</param>
		/// <returns></returns>
		public bool Delete (IliModel iliModel, ref string errorText)
		{
			try
			{
				if (iliModel == null)
				{
					errorText = string.Format (Resources.ExportConfig_DeleteModelInDatabase_ModelDoesNotExist);
					return false;
				}

				// Nicht sichtbarer Status Dialog
				IStatusDisplay status = null;
				// Rebuilding from the current database fills the view, feature class and topic
				// lists that DeleteModelInDatabase needs to know what to remove.
				bool success = CreateFromModel (iliModel, ref errorText, status);

				if (success)
				{
					success = DeleteModelInDatabase (ref errorText, status);
				}
				return success;
			}
			catch (Exception exc)
			{
				string text = Resources.ExportConfig_Delete_AnErrorOccurredWhileDeletingTheModel + Environment.NewLine;
				while (exc != null)
				{
					text += exc.Message + Environment.NewLine;
					exc = exc.InnerException;
				}
				errorText = text;
				return false;
			}
		}

		/// <summary>
		/// Imports the specified file name.
		/// </summary>
		/// <param name="fileName">Name of the file.</param>
		/// <param name="replaceModel">if set to <c>true</c> [replace model].</param>
		/// <returns></returns>
		public bool Import (string fileName, bool replaceModel, ref string errorText)
		{
			try
			{
				// A missing file gives false with the file name in the error text.
				FileInfo fileInfo = new FileInfo (fileName);
				if (!fileInfo.Exists)
				{
					errorText = string.Format (Resources.ExportConfig_Import_FileDoesNotExist0, fileName);
					return false;
				}
				// The file is loaded into a new instance; this instance only supplies the
				// document, and all later work runs on the loaded copy.
				ExportConfig currentIEConfig = Deserialize (this.document, fileInfo.FullName, ref errorText);
				if (currentIEConfig == null)
					return false;
				IStatusDisplay status = null;
				bool exists = false;
				// The model counts as existing when a database model has the same caption, or else
				// the same model name, compared case-insensitively.
				List<IliModel> modelList = IliModel.GetAll (document.Connection);
				foreach (IliModel model in modelList)
				{
					if (String.Equals (currentIEConfig.cIliModel.CAPTION, model.Caption, StringComparison.InvariantCultureIgnoreCase))
					{
						exists = true;
						break;
					}
				}
				// Can't determine if model already exists, check model_name
				bool existsByModelName = false;
				if (!exists)
				{
					foreach (IliModel model in modelList)
					{
						if (String.Equals (currentIEConfig.cIliModel.MODEL_NAME, model.ModelName, StringComparison.InvariantCultureIgnoreCase))
						{
							existsByModelName = true;
							break;
						}
					}
				}
				// An existing model is replaced only when replaceModel is true; otherwise a
				// message is appended and nothing is written.
				if (exists || existsByModelName)
				{
					if (!replaceModel)
					{
						errorText += Resources.I2C_IliConfigurationAlreadyExisting;
						errorText += Environment.NewLine;
						return false;
					}
					else
					{
						// The delete uses the file's view, feature class and topic lists and looks
						// the model up by the file's MODEL_NAME; a model matched only by caption
						// under another name fails here with "model does not exist".
						if (!currentIEConfig.DeleteModelInDatabase (ref errorText, status))
						{
							return false;
						}
					}
				}
				// The model is inserted under the caption stored in the file.
				return currentIEConfig.InsertModelIntoDatabase (currentIEConfig.cIliModel.CAPTION, ref errorText, status);
			}
			catch (Exception exc)
			{
				string text = Resources.ExportConfig_Import_AnErrorOccurredWhileImportingTheModel + Environment.NewLine;
				while (exc != null)
				{
					text += exc.Message + Environment.NewLine;
					exc = exc.InnerException;
				}
				errorText = text;
				return false;
			}
		}

		public bool CheckFileVersion ()
		{
			// An exact, case-sensitive string comparison: a file stamped "2.0.2" gives false
			// against "2.0.3".
			bool available = xmlFileVersion.Equals (fileVersion);
			return available;
		}

		#endregion
	}
}
