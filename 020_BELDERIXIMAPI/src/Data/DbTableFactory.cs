/*
 * Caches DBTable objects per connection. GetFactory keeps one factory in the connection's UserTags
 * under a key built from this type, so repeated calls with one connection share a factory and its
 * table map. GetTable creates a table on first request, checks that it exists, then remembers it.
 */
using System;
using Autodesk.Map.IM.Collections.Generic;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Doc;
using Autodesk.Map.IM.Data.Provider;

namespace BELDERIX.IM.API.Data
{
    public sealed class DbTableFactory
    {
        private readonly TBConnection connection;
        private readonly HashMap<string, DBTable> tableMap = new HashMap<string, DBTable>();

        private DbTableFactory(TBConnection connection)
        {
            this.connection = connection;
        }

        public static DbTableFactory GetFactory(TBConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            DbTableFactory factory;
            if (connection.UserTags.TryGetValue(new UserTagKey(typeof(DbTableFactory)), out factory))
            {
                return factory;
            }

            factory = new DbTableFactory(connection);
            connection.UserTags.Add(new UserTagKey(typeof(DbTableFactory)), factory);
            return factory;
        }

        public DBTable GetTable(string tableName)
        {
            if (string.IsNullOrEmpty(tableName))
            {
                throw new ArgumentNullException("tableName");
            }

            DBTable table;
            if (!this.tableMap.TryGetValue(tableName, out table))
            {
                table = new DBTable(connection, tableName);
                if (!table.Exists())
                {
                    // A missing table throws and is not cached, so a later request checks the
                    // database again.
                    throw new TableNotFoundException(tableName, connection);
                }

                this.tableMap.Add(tableName, table);
            }

            return table;
        }
    }
}
