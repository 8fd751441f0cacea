/*
 * Drops one column during a data model update, but only while no row holds a non-null value in it.
 */
using System;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.API.Properties;

namespace BELDERIX.IM.API.DataModel
{
	public class DataModelDropColumn : DataModelModificationBase
	{
		protected override string defaultMessage { get; } = Resources.DataModelDropColumnFail;

		protected override string defaultMessageWithDetails { get; } =
			Resources.DataModelDropColumnFailWithMsg;

		public DataModelDropColumn(DocumentStructure updateHelper, string featureClassName,
			string columnName, string genModulName) : base(updateHelper, featureClassName, columnName,
			genModulName)
		{
		}

		public virtual bool DropColumn(string effektId, bool showMessage = true)
		{
			// A table or column that does not exist counts as already dropped, so this returns
			// true without logging.
			if (tableAndColumnExists == false)
			{
				return true;
			}

			bool dropped;
			if (UpdateHelper.TBConnection.FeatureClasses[FeatureClassName]
			                .GetFeatures($"{ColumnName} is not NULL").Count == 0)
			{
				try
				{
					UpdateHelper.DropColumn(FeatureClassName, ColumnName);
					dropped = true;
				}
				catch (Exception e)
				{
					LogDefaultErrorMessage(effektId, e.Message, showMessage);
					dropped = false;
				}
			}
			else
			{
				// A column that holds data is never dropped; the default error is logged and false
				// is returned.
				LogDefaultErrorMessage(effektId, showMessage);
				return false;
			}

			return dropped;
		}
	}
}
