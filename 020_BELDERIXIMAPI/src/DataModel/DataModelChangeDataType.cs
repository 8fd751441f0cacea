/*
 * Changes the type, precision or size of one existing column during a data model update, and
 * refuses most changes while the column still holds non-null values. Each method first checks the
 * existence flag that the base constructor computed. It then either calls the update helper's
 * ModifyColumn or builds a database-specific ALTER statement, which ExecuteDataTypeOnColumn
 * formats and runs. Expected failures are logged through the base class with the caller's effekt
 * id and end in a false return.
 */
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.API.Properties;

namespace BELDERIX.IM.API.DataModel
{
	public class DataModelChangeDataType : DataModelModificationBase
	{
		protected override string defaultMessage { get; } = Resources.DataModelChangeDataTypeFail;

		protected override string defaultMessageWithDetails { get; } =
			Resources.DataModelChangeDataTypeFailWithMsg;

		public DataModelChangeDataType(DocumentStructure updateHelper, string featureClassName,
			string columnName, string genModulName) : base(updateHelper, featureClassName, columnName,
			genModulName)
		{
		}

		public virtual bool ChangePrecisionOnColumn(int precision, int scale, string effektId,
			bool showMessage = true)
		{
			// A missing table or column is logged with the not-found text and is never shown in a
			// message box, whatever showMessage says.
			if (tableAndColumnExists == false)
			{
				LogDefaultErrorMessage(
					string.Format(Resources.DataModelChangeDataTypeNotFound, FeatureClassName,
						ColumnName), false);
				return false;
			}

			var featureClass = UpdateHelper.TBConnection.FeatureClasses[FeatureClassName];
			var attributeObject = featureClass.Attributes[ColumnName];

			var secureNumericNullValue =
				featureClass.GetFeatures($"{ColumnName} is not NULL").Count == 0;

			// The change is allowed when the column holds no values or the new precision is larger
			// than the current one. For example, with stored values a current precision of 10 may
			// go to 12 but not to 8.
			var changeAllowed = secureNumericNullValue || attributeObject.Precision < precision;

			if (changeAllowed && featureClass.Attributes[ColumnName].Type == DataType.Numeric)
			{
				try
				{
					UpdateHelper.ModifyColumn(FeatureClassName, ColumnName, precision, scale);
					return true;
				}
				catch (Exception e)
				{
					LogDefaultErrorMessage(effektId, e.Message, showMessage);
					return false;
				}
			}

			LogDefaultErrorMessage(effektId, showMessage);
			return false;
		}

		public virtual bool ChangeSizeOnColumn(int size, string effektId, bool showMessage = true)
		{
			if (tableAndColumnExists == false)
			{
				LogDefaultErrorMessage(
					string.Format(Resources.DataModelChangeDataTypeNotFound, FeatureClassName,
						ColumnName), false);
				return false;
			}

			var featureClass = UpdateHelper.TBConnection.FeatureClasses[FeatureClassName];

			// A size change is only tried on a column of a character type that holds no non-null
			// values; every other case falls through to the default error.
			if (featureClass.GetFeatures($"{ColumnName} is not NULL").Count == 0)
			{
				if (featureClass.Attributes[ColumnName].Type == DataType.VarChar ||
				    featureClass.Attributes[ColumnName].Type == DataType.NVarChar ||
				    featureClass.Attributes[ColumnName].Type == DataType.Char ||
				    featureClass.Attributes[ColumnName].Type == DataType.NChar)
				{
					try
					{
						UpdateHelper.ModifyColumn(FeatureClassName, ColumnName, size);
						return true;
					}
					catch (Exception e)
					{
						LogDefaultErrorMessage(effektId, e.Message, showMessage);
						return false;
					}
				}
			}

			LogDefaultErrorMessage(effektId, showMessage);
			return false;
		}

		public virtual bool ChangeOracleDataTypeOnColumn(string newDataType, string effektId,
			bool showMessage = true)
		{
			if (UpdateHelper == null)
			{
				throw new ArgumentNullException("updateHelper");
			}

			// {0} and {1} are left for ExecuteDataTypeOnColumn to fill with the table and column
			// name, so NUMBER(10) on table A, column B becomes "alter table A modify B
			// NUMBER(10)".
			var commandText = "alter table {0} modify {1} " + newDataType;

			return ExecuteDataTypeOnColumn(commandText, effektId, showMessage);
		}

		public virtual bool ChangePGDataTypeOnColumn(string newDataType, string effektId,
			bool showMessage = true)
		{
			if (UpdateHelper == null)
			{
				throw new ArgumentNullException("updateHelper");
			}

			var commandText = "alter table {0} alter column {1} type " + newDataType;

			return ExecuteDataTypeOnColumn(commandText, effektId, showMessage);
		}

		public virtual bool ChangeSQLiteDataTypeOnColumn(string newDataType, string effektId,
			bool showMessage = true)
		{
			if (UpdateHelper == null)
			{
				throw new ArgumentNullException("updateHelper");
			}

			// Reads the column's declared type from the SQLite schema, doubling single quotes in
			// the names so they stay inside the string literals. The column itself is not changed
			// here; true means its declared type already equals newDataType, ignoring case.
			var command =
				new Command(
					$"select P.TYPE from SQLITE_MASTER as M inner join pragma_table_info(M.NAME) as P where M.NAME = '{FeatureClassName?.Replace("'", "''")
					}' and P.NAME = '{ColumnName?.Replace("'", "''")}'", UpdateHelper.TBConnection);
			try
			{
				using (var dataReader = command.ExecuteReader())
				{
					if (dataReader.Read() &&
					    dataReader.GetString(0)
					              .Equals(newDataType, StringComparison.CurrentCultureIgnoreCase))
					{
						return true;
					}
				}
			}
			catch
			{
			}

			// Query errors are swallowed, so a failed read, a missing column and a different type
			// all end here with the default error.
			LogDefaultErrorMessage(effektId, showMessage);
			return false;
		}

		protected virtual bool ExecuteDataTypeOnColumn(string sqlCommandString, string effektId,
			bool showMessage = true)
		{
			try
			{
				if (tableAndColumnExists == false)
				{
					LogDefaultErrorMessage(
						string.Format(Resources.DataModelChangeDataTypeNotFound, FeatureClassName,
							ColumnName), false);
					return false;
				}

				// The statement only runs when no row holds a non-null value in the column;
				// otherwise the default error is logged and false is returned.
				var secureNumericNullValue =
					UpdateHelper.TBConnection.FeatureClasses[FeatureClassName]
					            .GetFeatures($"{ColumnName} is not NULL")
					            .Count == 0;
				if (secureNumericNullValue == false)
				{
					LogDefaultErrorMessage(effektId, showMessage);
					return false;
				}

				var command =
					new Command(string.Format(sqlCommandString, FeatureClassName, ColumnName),
						UpdateHelper.TBConnection);

				// The formatted statement is sent as a detail message before it runs, so it
				// appears in the update log even when execution throws.
				UpdateHelper.SendUpdateInfoMessage(UpdateMessageType.Detail,
					string.Format(sqlCommandString, FeatureClassName, ColumnName));

				command.ExecuteNonQuery();
				return true;
			}
			catch (Exception e)
			{
				LogDefaultErrorMessage(effektId, e.Message, showMessage);
				LogDefaultErrorMessage(effektId, showMessage);
				return false;
			}
		}
	}
}
