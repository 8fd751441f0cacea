using System;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.API.Properties;

namespace BELDERIX.IM.API.DataModel
{
	/// <summary>
	/// Replaces a label definition's select statement with SQL chosen by database type.
	/// </summary>
	public abstract class LabelSQLBase : SQLBase
	{
		/// <summary>
		/// Überschreibt die SQL-Statements die in der Beschriftung verwendet wird. Dabei wird der SQL-Skript
		/// nach Datenbank ermittelt
		/// </summary>
		/// <param name="updateHelper">Die benoetigte updateHelper</param>
		/// <param name="labelID">Die ID der Beschriftung</param>
		public virtual void UpdateLabel(DocumentStructure updateHelper, long labelID)
		{
			var sql = GetSQL(updateHelper.Connection);
			// An unsupported database type gives null here and so throws. A missing label only
			// reports a message and returns.
			if (string.IsNullOrEmpty(sql))
			{
				throw new NotImplementedException(Resources.norlavan20012msg);
			}

			var labelDefs = updateHelper.TBConnection.LabelDefs;
			var labelDef = labelDefs.FirstOrDefault(item => item.ID == labelID);

			if (labelDef == null)
			{
				updateHelper.SendUpdateInfoMessage(string.Format(Resources.norlavan20009msg, labelID));
				return;
			}

			labelDef.SelectStatement = sql;
			labelDefs.Update(labelDef);

			updateHelper.SendUpdateInfoMessage(UpdateMessageType.Detail, string.Format(
				Autodesk.Map.IM.Update.Properties.Resources
				        .msgAddedLabelDefinitionToLabelFeatureClass2, labelDef.Name,
				labelDef.Label.LabelFeatureClass.Name));
		}
	}
}
