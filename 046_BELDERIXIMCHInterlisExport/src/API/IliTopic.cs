/*
 * Wraps one row of the ILI_TOPIC table and reads and writes its columns through the row's
 * attributes. Static lookups get the table from the TableFactory cached for the connection and
 * throw TableNotFoundException when it is missing. GetAll and GetWithForeinKey return only rows
 * with ACTIVE = 1, while Get by id returns the row whatever its ACTIVE value. An instance reaches
 * related data through its connection: its tables by foreign key, its model by IliModelId, and its
 * Topic by TbTopicName.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using JetBrains.Annotations;
using log4net;
using System.Linq;
using System.Reflection;
namespace BELDERIX.IM.CH.InterlisExport.API
{
	[DebuggerDisplay("IliTopic Name={IliTopicName}, Id={Id,nq}, SortOrder={SortOrder,nq}")]
	public class IliTopic
	{
		/// <summary>
		/// Filter text matching the one GetAll and GetWithForeinKey apply, so that only active
		/// topics are listed.
		/// </summary>
		private const string AdditionalWhereClause = "ACTIVE = 1";
		public const string TABLE_NAME = "ILI_TOPIC";
		/// <summary>
		/// Backing row for every property; setters write into its attributes.
		/// </summary>
		private readonly Row row;
		public const string ATTRIBUTE_ID = "ID";
		public const string ATTRIBUTE_ACTIVE = "ACTIVE";
		public const string ATTRIBUTE_ILI_MODEL_ID = "ILI_MODEL_ID";
		public const string ATTRIBUTE_ILI_TOPIC_NAME = "ILI_TOPIC_NAME";
		public const string ATTRIBUTE_SORT_ORDER = "SORT_ORDER";
		public const string ATTRIBUTE_TB_TOPIC_NAME = "TB_TOPIC_NAME";
		private static ILog logger =	LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		/// <summary>
		/// Looked up in the connection's Topics by TbTopicName, so it can be null when no topic has
		/// that name.
		/// </summary>
		[CanBeNull]
		public Topic Topic
		{
			get
			{
				return Connection.Topics[TbTopicName];
			}

		}

		public IliTopic()
		{
		}

		/// <summary>
		/// Accepts only rows whose table name is ILI_TOPIC, compared ignoring case, and whose
		/// connection is a TBConnection.
		/// </summary>
		public IliTopic(Row row)
		{
			if (row == null)
			{
				throw new ArgumentNullException("row");
			}
			if (!string.Equals(row.Table.Name, "ILI_TOPIC", StringComparison.OrdinalIgnoreCase))
			{
				throw new ArgumentException("The given row is not from the table ILI_TOPIC which is necessary to create an istance of ILI_TOPIC", "row");
			}
			if (!(row.Table.Connection is TBConnection))
			{
				throw new ArgumentException("The connection stored inside the row.Table.Connection has to be an instance of TBConnection.");
			}
			this.row = row;
		}

		/// <summary>
		/// The cast cannot fail for rows accepted by the row constructor, because that constructor
		/// checks the connection type.
		/// </summary>
		private TBConnection Connection
		{
			get
			{
				return (TBConnection)row.Table.Connection;
			}
		}

		public long Id
		{
			get
			{
				return row.Attributes["ID"].ValueLong;
			}
			set
			{
				row.Attributes["ID"].Value = value;
			}
		}

		public bool Active
		{
			get
			{
				return row.Attributes["ACTIVE"].ValueBool;
			}
			set
			{
				row.Attributes["ACTIVE"].Value = value;
			}
		}

		public long IliModelId
		{
			get
			{
				return row.Attributes["ILI_MODEL_ID"].ValueLong;
			}
			set
			{
				row.Attributes["ILI_MODEL_ID"].Value = value;
			}
		}
		public string IliTopicName
		{
			get
			{
				return row.Attributes["ILI_TOPIC_NAME"].ValueString;
			}
			set
			{
				row.Attributes["ILI_TOPIC_NAME"].Value = value;
			}
		}
		public long SortOrder
		{
			get
			{
				return row.Attributes["SORT_ORDER"].ValueLong;
			}
			set
			{
				row.Attributes["SORT_ORDER"].Value = value;
			}
		}
		public string TbTopicName
		{
			get
			{
				return row.Attributes["TB_TOPIC_NAME"].ValueString;
			}
			set
			{
				row.Attributes["TB_TOPIC_NAME"].Value = value;
			}
		}
		/// <summary>
		/// Selects IliTable rows whose ILI_TOPIC_ID equals this topic's Id and passes SORT_ORDER as
		/// the order clause.
		/// </summary>
		public List<IliTable> GetIliTables()
		{
			return IliTable.GetWithForeinKey("ILI_TOPIC_ID", Id, IliTopic.ATTRIBUTE_SORT_ORDER, Connection);
		}

		public IliModel GetIliModel()
		{
			return IliModel.Get(IliModelId, Connection);
		}

		/// <summary>
		/// Returns null when no row has this id; a missing table throws instead.
		/// </summary>
		public static IliTopic Get(long id, TBConnection connection)
		{
			if (connection == null)
			{
				throw new ArgumentNullException("connection");
			}
			DBTable dbtable = TableFactory.GetFactory(connection).GetTable("ILI_TOPIC");
			if (dbtable == null)
			{
				throw new TableNotFoundException("ILI_TOPIC", connection);
			}
			Row row = dbtable.GetRow(id);
			if (row == null)
			{
				return null;
			}
			return new IliTopic(row);
		}

		public static List<IliTopic> GetAll(TBConnection connection)
		{
			if (connection == null)
			{
				throw new ArgumentNullException("connection");
			}
			DBTable dbtable = TableFactory.GetFactory(connection).GetTable("ILI_TOPIC");
			if (dbtable == null)
			{
				throw new TableNotFoundException("ILI_TOPIC", connection);
			}
			// Only active topics are returned, in the order the table yields them.
			Rows rows = dbtable.GetRows("ACTIVE = 1");
			List<IliTopic> list = new List<IliTopic>(rows.Count);
			foreach (Row row in rows)
			{
				list.Add(new IliTopic(row));
			}
			return list;
		}

		/// <summary>
		/// Same lookup as the overload below, with no order clause.
		/// </summary>
		public static List<IliTopic> GetWithForeinKey(string columnName, long id, TBConnection connection)
		{
			return GetWithForeinKey(columnName, id, null, connection);
		}

		public static List<IliTopic> GetWithForeinKey(string columnName, long id, string orderClause, TBConnection connection)
		{
			if (connection == null)
			{
				throw new ArgumentNullException("connection");
			}
			DBTable dbtable = TableFactory.GetFactory(connection).GetTable("ILI_TOPIC");
			if (dbtable == null)
			{
				throw new TableNotFoundException("ILI_TOPIC", connection);
			}
			// The column name is concatenated into the query text rather than bound as a
			// parameter, so it must match an existing column. For example, "ILI_MODEL_ID" with id
			// 7 yields "ILI_MODEL_ID = :id AND ACTIVE = 1", with :id bound to 7.
			if (!dbtable.Attributes.Contains(columnName))
			{
				throw new ArgumentException("The specified column name doesn't exist in the database.", "columnName");
			}
			string text = columnName + " = :id";
			if (!string.IsNullOrEmpty("ACTIVE = 1"))
			{
				text += " AND ACTIVE = 1";
			}
			Rows rows = dbtable.GetRows(true, text, new DataParameter[]
			{
				new DataParameter("id", DbDataType.DBDT_INT32, id, ParameterDirection.Input)
			}, orderClause);
			List<IliTopic> list = new List<IliTopic>(rows.Count);
			foreach (Row row in rows)
			{
				list.Add(new IliTopic(row));
			}
			return list;
		}
	}
}
