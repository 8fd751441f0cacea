/*
 * Plain containers for an Interlis configuration as a tree, from model to topics to tables to
 * attributes, plus a separate view description. Each container can be filled from its database
 * wrapper through the one-argument constructor. Each tree level has a static Insert that writes a
 * new row through a DbTableFactory table and returns the new Id, or 0 on failure. The child Insert
 * methods take the parent Id as a separate argument instead of the stored one. A caller can
 * therefore insert a model, pass its returned Id to the topic Insert, and continue down the tree.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using BELDERIX.IM.CH.Interlis2.DbTables;

namespace BELDERIX.IM.CH.Interlis2.Configuration
{
	[Serializable()]
	public class CIliModel
	{
		public long ID;
		public bool ACTIVE;
		public string CAPTION;
		public string DESCRIPTION;
		public string MODEL_NAME;
		public string MODEL_URI;
		public string MODEL_VERSION;
		public long SORT_ORDER;
		public string VERISON;

		/// <summary>
		/// The list starts empty and the getter hands out this same instance, so adding topics to
		/// it changes the model; the setter swaps in another list.
		/// </summary>
		private List<CIliTopic> topicList = new List<CIliTopic>();
		public CIliModel() { }

		public CIliModel(IliModel iliModel)
		{
			create(iliModel);
		}

		public List<CIliTopic> Topics
		{
			get { return topicList; }
			set { topicList = value; }
		}

		void create(IliModel iliModel)
		{
			ID = iliModel.Id;
			ACTIVE = iliModel.Active;
			CAPTION = iliModel.Caption;
			DESCRIPTION = iliModel.Description;
			MODEL_NAME = iliModel.ModelName;
			MODEL_URI = iliModel.ModelUri;
			MODEL_VERSION = iliModel.ModelVersion;
			SORT_ORDER = iliModel.SortOrder;
			VERISON = iliModel.Version;
		}

		/// <summary>
		/// Copies the fields onto a new IL2_MODEL row through an IliModel wrapper, without writing
		/// the stored ID. Returns 0 when InsertRow reports failure, otherwise the Id read back
		/// through the wrapper.
		/// </summary>
		public static long Insert(CIliModel ieModel, DbTableFactory factory)
		{
			var table = factory.GetTable("IL2_MODEL");
			var row = table.CreateRow();
			var iliModel = new IliModel(row);
			iliModel.Active = ieModel.ACTIVE;
			iliModel.Caption = CreateModelCaption(ieModel);
			iliModel.Description = CreateModelDescription(ieModel);
			iliModel.ModelName = ieModel.MODEL_NAME;
			iliModel.ModelUri = ieModel.MODEL_URI;
			iliModel.ModelVersion = ieModel.MODEL_VERSION;
			iliModel.SortOrder = ieModel.SORT_ORDER;
			iliModel.Version = ieModel.VERISON;
			if (!table.InsertRow(ref row, false, false))
			{
				return 0;
			}

			return iliModel.Id;
		}

		private static string CreateModelCaption(CIliModel cIliModel)
		{
			// A null or empty caption is built from name and version: MODEL_NAME "M" with
			// MODEL_VERSION "1.0" gives "M (1.0)".
			if (string.IsNullOrEmpty(cIliModel.CAPTION))
			{
				return string.Format("{0} ({1})", cIliModel.MODEL_NAME, cIliModel.MODEL_VERSION);
			}
			return cIliModel.CAPTION;
		}

		private static string CreateModelDescription(CIliModel cIliModel)
		{
			// Likewise, a null or empty description becomes "Gen " plus the model name, for
			// example "Gen M".
			if (string.IsNullOrEmpty(cIliModel.DESCRIPTION))
			{
				return string.Format("Gen {0}", cIliModel.MODEL_NAME);
			}
			return cIliModel.DESCRIPTION;
		}
	}

	[Serializable()]
	public class CIliTopic
	{
		public long ID;
		public bool ACTIVE;
		public long ILI_MODEL_ID;
		public string ILI_TOPIC_NAME;
		public long SORT_ORDER;
		public string TB_TOPIC_NAME;

		private List<CIliTable> m_Tables = new List<CIliTable>();

		public CIliTopic() { }

		public CIliTopic(IliTopic iliTopic)
		{
			create(iliTopic);
		}

		public List<CIliTable> Tables
		{
			get { return m_Tables; }
			set { m_Tables = value; }
		}

		void create(IliTopic iliTopic)
		{
			ID = iliTopic.Id;
			ACTIVE = iliTopic.Active;
			ILI_MODEL_ID = iliTopic.IliModelId;
			ILI_TOPIC_NAME = iliTopic.IliTopicName;
			SORT_ORDER = iliTopic.SortOrder;
			TB_TOPIC_NAME = iliTopic.TbTopicName;
		}

		/// <summary>
		/// The modelId argument, not ieTopic.ILI_MODEL_ID, becomes the new row's parent key, so a
		/// topic read elsewhere is attached under whichever model Id the caller supplies.
		/// </summary>
		public static long Insert(long modelId, CIliTopic ieTopic, DbTableFactory factory)
		{
			var table = factory.GetTable("IL2_TOPIC");
			var row = table.CreateRow();
			var iliTopic = new IliTopic(row);
			iliTopic.Active = ieTopic.ACTIVE;
			iliTopic.IliModelId = modelId;
			iliTopic.IliTopicName = ieTopic.ILI_TOPIC_NAME;
			iliTopic.SortOrder = ieTopic.SORT_ORDER;
			iliTopic.TbTopicName = ieTopic.TB_TOPIC_NAME;
			if (!table.InsertRow(ref row, false, false))
			{
				return 0;
			}
			return iliTopic.Id;
		}
	}

	public class CIliTable
	{
		public long ID;
		public bool ACTIVE;
		public string F_CLASS_NAME;
		public string ILI_TABLE_NAME;
		public long ILI_TOPIC_ID;
		public string ILI_XML_NAMESPACE;
		public bool IS_STRUCTURE;
		public long JOB_ID;
		public string SELECT_STATEMENT;
		public long SORT_ORDER;
		private List<CIliAttribute> attributeList = new List<CIliAttribute>();
		public CIliTable() { }

		public CIliTable(IliTable iliTable)
		{
			create(iliTable);
		}
		public List<CIliAttribute> Attributes
		{
			get { return attributeList; }
			set { attributeList = value; }
		}

		void create(IliTable iliTable)
		{
			ID = iliTable.Id;
			ACTIVE = iliTable.Active;
			F_CLASS_NAME = iliTable.FClassName;
			ILI_TABLE_NAME = iliTable.IliTableName;
			ILI_TOPIC_ID = iliTable.IliTopicId;
			ILI_XML_NAMESPACE = iliTable.IliXmlNamespace;
			IS_STRUCTURE = iliTable.IsStructure;
			JOB_ID = iliTable.JobId;
			SELECT_STATEMENT = iliTable.SelectStatement;
			SORT_ORDER = iliTable.SortOrder;
		}

		/// <summary>
		/// Follows the same pattern for IL2_TABLE rows: topicId overrides the stored ILI_TOPIC_ID,
		/// and 0 is returned when the row is not inserted.
		/// </summary>
		public static long Insert(long topicId, CIliTable ieTable, DbTableFactory factory)
		{
			var table = factory.GetTable("IL2_TABLE");
			var row = table.CreateRow();
			var iliTable = new IliTable(row);
			iliTable.Active = ieTable.ACTIVE;
			iliTable.FClassName = ieTable.F_CLASS_NAME;
			iliTable.IliTableName = ieTable.ILI_TABLE_NAME;
			iliTable.IliTopicId = topicId;
			iliTable.IliXmlNamespace = ieTable.ILI_XML_NAMESPACE;
			iliTable.IsStructure = ieTable.IS_STRUCTURE;
			iliTable.JobId = ieTable.JOB_ID;
			iliTable.SelectStatement = ieTable.SELECT_STATEMENT;
			iliTable.SortOrder = ieTable.SORT_ORDER;
			if (!table.InsertRow(ref row, false, false))
			{
				return 0;
			}

			return iliTable.Id;
		}
	}

	public class CIliAttribute
	{
		public long ID;
		public bool ACTIVE;
		public string GEOM_COMMAND;
		public string ILI_NAME;
		public string ILI_PATTERN;
		public long ILI_STRUCTURE_ID;
		public long ILI_TABLE_ID;
		public string ILI_TYPE;
		public bool OPTIONAL;
		public string SELECT_STATEMENT;
		public long SORT_ORDER;

		public CIliAttribute() { }

		public CIliAttribute(IliAttribute iliAttribute)
		{
			create(iliAttribute);
		}

		void create(IliAttribute iliAttribute)
		{
			ID = iliAttribute.Id;
			ACTIVE = iliAttribute.Active;
			GEOM_COMMAND = iliAttribute.GeomCommand;
			ILI_NAME = iliAttribute.IliName;
			ILI_PATTERN = iliAttribute.IliPattern;
			ILI_STRUCTURE_ID = iliAttribute.IliStructureId;
			ILI_TABLE_ID = iliAttribute.IliTableId;
			ILI_TYPE = iliAttribute.IliType;
			OPTIONAL = iliAttribute.Optional;
			SELECT_STATEMENT = iliAttribute.SelectStatement;
			SORT_ORDER = iliAttribute.SortOrder;
		}

		public static long Insert(long tableId, long? structureId, CIliAttribute ieAttribute, DbTableFactory factory)
		{
			var table = factory.GetTable("IL2_ATTRIBUTE");
			var row = table.CreateRow();
			var iliAttribute = new IliAttribute(row);
			iliAttribute.Active = ieAttribute.ACTIVE;
			iliAttribute.GeomCommand = ieAttribute.GEOM_COMMAND;
			iliAttribute.IliName = ieAttribute.ILI_NAME;
			iliAttribute.IliPattern = ieAttribute.ILI_PATTERN;
			// Without a structureId, the new row's IliStructureId stays as the fresh row provides
			// it, because ieAttribute.ILI_STRUCTURE_ID is not used here.
			if (structureId.HasValue)
			{
				iliAttribute.IliStructureId = structureId.Value;
			}
			// The tableId argument overrides the stored ILI_TABLE_ID.
			iliAttribute.IliTableId = tableId;
			iliAttribute.IliType = ieAttribute.ILI_TYPE;
			iliAttribute.Optional = ieAttribute.OPTIONAL;
			iliAttribute.SelectStatement = ieAttribute.SELECT_STATEMENT;
			iliAttribute.SortOrder = ieAttribute.SORT_ORDER;
			if (!table.InsertRow(ref row, false, false))
			{
				return 0;
			}

			return iliAttribute.Id;
		}


	}

	public class CIliView
	{
		public string FClassName;
		public string ViewDefinition;
		public bool IsView;

		public CIliView()
		{
		}

		/// <summary>
		/// The two-argument form marks the entry as a view, while the parameterless one leaves
		/// IsView false.
		/// </summary>
		public CIliView(string fClassName, string viewDefinition)
		{
			FClassName = fClassName;
			ViewDefinition = viewDefinition;
			IsView = true;
		}

		public CIliView(string fClassName, string viewDefinition, bool isView)
		{
			FClassName = fClassName;
			ViewDefinition = viewDefinition;
			IsView = isView;
		}
	}
}
