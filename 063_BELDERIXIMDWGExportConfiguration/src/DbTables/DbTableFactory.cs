/*
 * Hands out one table factory per connection and caches the DBTable objects it builds, so repeated
 * lookups of a table name on that connection reuse one object. Instances come only from
 * GetFactory. GetTable then resolves names on demand and checks that each table exists before
 * caching it.
 */
using System;
using Autodesk.Map.IM.Collections.Generic;
using Autodesk.Map.IM.Data.Doc;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.DWG.Export.Configuration.DbTables
{
    public class DbTableFactory
    {
        private readonly TBConnection connection;
        private readonly HashMap<string, DBTable> tableMap = new HashMap<string, DBTable>();

        private DbTableFactory(TBConnection connection)
        {
            // init vars
            this.connection = connection;
        }

        public static DbTableFactory GetFactory(TBConnection connection)
        {
            if (connection == null)
                throw new ArgumentNullException("connection");

            DbTableFactory dbtf;

            // The factory is stored in the connection's UserTags under a key built from this type,
            // so every caller passing the same connection gets the same instance and cache.
            if (connection.UserTags.TryGetValue(new UserTagKey(typeof(DbTableFactory)), out dbtf))
                return dbtf;

            dbtf = new DbTableFactory(connection);

            connection.UserTags.Add(new UserTagKey(typeof(DbTableFactory)), dbtf);

            return dbtf;
        }

        internal DBTable GetTable(string tableName)
        {
            if (string.IsNullOrEmpty(tableName))
                throw new ArgumentNullException("tableName");

            DBTable table;

            if (!tableMap.TryGetValue(tableName, out table))
            {
                table = new DBTable(connection, tableName);

                // Only existing tables are cached, so a missing name is checked again and throws
                // on every call.
                if (!table.Exists())
                {
                    // throws exception
                    throw new TableNotFoundException(tableName, connection);
                }

                tableMap.Add(tableName, table);
            }

            return table;
        }
    }
}
