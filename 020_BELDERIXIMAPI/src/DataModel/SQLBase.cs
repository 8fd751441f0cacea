/*
 * Picks the SQL text for the connected database type; subclasses must supply the Oracle variant
 * and override the others they support.
 */
using System;
using Autodesk.Map.IM.Data.Provider;

namespace BELDERIX.IM.API.DataModel
{
	public abstract class SQLBase
	{
		protected abstract string GetOracleSQL();

		protected virtual string GetSQL(Connection connection)
		{
			// The type string must match exactly. An unknown type returns null, and a known type
			// without an override throws NotImplementedException.
			switch (connection.Identifier.DatabaseType)
			{
				case "Oracle":
					return GetOracleSQL();

				case "SQLite":
					return GetSQLiteSQL();

				case "PostgreSQL":
					return GetPostgreSQL();

				case "SQL Server":
					return GetSqlServerSQL();

				default:
					return default;
			}
		}

		protected virtual string GetSQLiteSQL()
		{
			throw new NotImplementedException();
		}

		protected virtual string GetPostgreSQL()
		{
			throw new NotImplementedException();
		}

		protected virtual string GetSqlServerSQL()
		{
			throw new NotImplementedException();
		}
	}
}
