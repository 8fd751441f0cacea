/*
 * Keeps one factory per connection, stored in the connection's UserTags under a key built from
 * this type, and caches DBTable objects by name. Tables that do not exist return null and are not
 * cached, so the next request checks the database again.
 */
using System;
using Autodesk.Map.IM.Collections.Generic;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Doc;

namespace BELDERIX.IM.CH.InterlisExport.API
{
	public class TableFactory
	{
		private readonly TBConnection connection;

		private readonly HashMap<string, DBTable> tableMap = new HashMap<string, DBTable>();

		private TableFactory(TBConnection connection)
		{
			this.connection = connection;
		}

		public static TableFactory GetFactory(TBConnection connection)
		{
			if (connection == null)
			{
				throw new ArgumentNullException("connection");
			}
			TableFactory result;
			// Reuses the factory already tagged on this connection, so every caller shares one
			// table cache.
			if (connection.UserTags.TryGetValue(new UserTagKey(typeof(TableFactory)), out result))
			{
				return result;
			}
			TableFactory tableFactory = new TableFactory(connection);
			connection.UserTags.Add(new UserTagKey(typeof(TableFactory)), tableFactory, true);
			return tableFactory;
		}

		public DBTable GetTable(string tableName)
		{
			if (string.IsNullOrEmpty(tableName))
			{
				throw new ArgumentNullException("tableName");
			}
			DBTable dbtable;
			if (!tableMap.TryGetValue(tableName, out dbtable))
			{
				dbtable = new DBTable(connection, tableName);
				// A missing table is not stored, so it can be found later once it exists.
				if (!dbtable.Exists())
				{
					return null;
				}
				tableMap[tableName] = dbtable;
			}
			return dbtable;
		}
	}
}
