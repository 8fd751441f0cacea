/*
 * Hands out one factory per TBConnection, stored in the connection's UserTags under a key built
 * from the factory type, so repeated GetFactory calls for the same connection share one instance
 * and its table cache. GetTable opens each named table once, checks that it exists, and keeps it
 * for later calls.
 */
using Autodesk.Map.IM.Collections.Generic;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Doc;
using Autodesk.Map.IM.Data.Provider;
using System;

namespace BELDERIX.IM.CH.Interlis2.DbTables
{
    public class DbTableFactory
    {
        private  readonly TBConnection connection = null;
        /// <summary>
        /// Cache of opened tables by name; only tables whose Exists check passed are stored, so a
        /// missing table is probed again on every request.
        /// </summary>
        private readonly HashMap<string, DBTable> tableMap = new HashMap<string, DBTable>();

        private  DbTableFactory(TBConnection connection)
        {
            this.connection = connection;
        }

        public  static DbTableFactory GetFactory(TBConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            DbTableFactory factory = null;
            if (connection.UserTags.TryGetValue(new UserTagKey(typeof(DbTableFactory)), out factory))
            {
                return factory;
            }
            var factoryNew = new DbTableFactory(connection);
            connection.UserTags.Add(new UserTagKey(typeof(DbTableFactory)), factoryNew);
            return factoryNew;
        }

        internal DBTable GetTable(string tableName)
        {
            if (string.IsNullOrEmpty(tableName))
            {
                throw new ArgumentNullException("tableName");
            }
            DBTable table;
            if (!tableMap.TryGetValue(tableName, out table))
            {
                table = new DBTable(connection, tableName);
                if (!table.Exists())
                {
                    throw new TableNotFoundException(tableName, connection);
                }
                tableMap.Add(tableName, table);
            }
            return table;
        }
    }
}
