/*
 * Hands out one table factory for each connection, cached in that connection's user tags under a
 * key built from the factory type. Each factory caches the tables it has found by name, so
 * repeated lookups reuse the same table object.
 */
using Autodesk.Map.IM.Collections.Generic;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Doc;
using Autodesk.Map.IM.Data.Provider;
using System;

namespace BELDERIX.IM.Data.Transfer.Core.Database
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

            DbTableFactory tableFactory;
            UserTagKey key = new UserTagKey(typeof(DbTableFactory));
            // A later GetFactory call on the same connection returns this cached instance, so all
            // its callers share one table cache.
            if (connection.UserTags.TryGetValue<DbTableFactory>(key, out tableFactory))
            {
                return tableFactory;
            }

            DbTableFactory createdTableFactory = new DbTableFactory(connection);
            connection.UserTags.Add<DbTableFactory>(key, createdTableFactory);

            return createdTableFactory;
        }

        public DBTable GetTable(string tableName)
        {
            if (string.IsNullOrEmpty(tableName))
            {
                throw new ArgumentNullException("tableName");
            }

            DBTable table;
            if (!tableMap.TryGetValue(tableName, out table))
            {
                table = new DBTable(connection, tableName);
                // A missing table throws and is not cached, so a later call checks the database
                // again.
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
