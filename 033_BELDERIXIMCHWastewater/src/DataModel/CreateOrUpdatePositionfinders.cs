/*
 * Creates or refreshes five position finder entries on the document's connection under the fixed
 * IDs 2000 to 2003 and 2100. Each entry is fetched by ID or built new, has its settings
 * overwritten, and is then updated or added. The first four are dialogue entries that each read
 * one view through its FID, GEOM and DESIGNATION columns; the last combines two selection lists,
 * function first and manhole second.
 */
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.Wastewater.DataModel
{
	internal static class CreateOrUpdatePositionFinders
	{
		/// <summary>
		/// Throws ArgumentNullException for a null helper. Because the IDs are fixed, a repeated
		/// run reaches the same stored entries rather than creating new ones.
		/// </summary>
		internal static void CreateOrUpdate(DocumentStructure updateHelper)
		{
			if (updateHelper == null)
				throw new ArgumentNullException(nameof(updateHelper));

			// Position finder manhole
			var entry = GetPositionFinderEntry(updateHelper, 2000, Properties.Resources.PositionFinderManholeName);
			// The name is set again because an entry fetched by ID keeps the name it was stored
			// with; the name passed to GetPositionFinderEntry is used only when a new entry is
			// built.
			entry.Name = Properties.Resources.PositionFinderManholeName;
			entry.TableName = "WW_V_POS_MANHOLE";
			entry.PrimaryKeyColumn = "FID";
			entry.GeometryColumn = "GEOM";
			entry.InputColumn1 = "DESIGNATION";
			entry.StatementTitle1 = Properties.Resources.PositionFinderManhholeStatementTitle;
			entry.GuiType = PositionFinderEntry.GUITypeEnum.Dialogue;
			entry.Priority = 0;
			CreateOrUpdatePositionFinderEntry(updateHelper, entry);

			// Position finder special construct
			entry = GetPositionFinderEntry(updateHelper, 2001, Properties.Resources.PositionFinderSpecialConstructName);
			entry.Name = Properties.Resources.PositionFinderSpecialConstructName;
			entry.TableName = "WW_V_POS_SPECIAL_CONSTR";
			entry.PrimaryKeyColumn = "FID";
			entry.GeometryColumn = "GEOM";
			entry.InputColumn1 = "DESIGNATION";
			entry.StatementTitle1 = Properties.Resources.PositionFinderSpecialConstructStatementTitle;
			entry.GuiType = PositionFinderEntry.GUITypeEnum.Dialogue;
			entry.Priority = 0;
			CreateOrUpdatePositionFinderEntry(updateHelper, entry);

			// Position finder seepage instruction
			entry = GetPositionFinderEntry(updateHelper, 2002, Properties.Resources.PositionFinderSeepageInstructionName);
			entry.Name = Properties.Resources.PositionFinderSeepageInstructionName;
			entry.TableName = "WW_V_POS_SEEPAGE_INST";
			entry.PrimaryKeyColumn = "FID";
			entry.GeometryColumn = "GEOM";
			entry.InputColumn1 = "DESIGNATION";
			entry.StatementTitle1 = Properties.Resources.PositionFinderSeepageInstructionStatementTitle;
			entry.GuiType = PositionFinderEntry.GUITypeEnum.Dialogue;
			entry.Priority = 0;
			CreateOrUpdatePositionFinderEntry(updateHelper, entry);

			// Position finder sewage works
			entry = GetPositionFinderEntry(updateHelper, 2003, Properties.Resources.PositionFinderSewageName);
			entry.Name = Properties.Resources.PositionFinderSewageName;
			entry.TableName = "WW_V_POS_SEWAGE_WORKS";
			entry.PrimaryKeyColumn = "FID";
			entry.GeometryColumn = "GEOM";
			entry.InputColumn1 = "DESIGNATION";
			entry.StatementTitle1 = Properties.Resources.PositionFinderSewageStatementTitle;
			entry.GuiType = PositionFinderEntry.GUITypeEnum.Dialogue;
			entry.Priority = 0;
			CreateOrUpdatePositionFinderEntry(updateHelper, entry);

			// Position finder manhole function
			entry = GetPositionFinderEntry(updateHelper, 2100, Properties.Resources.PositionFinderManholeFunctionFunctionName);
			entry.Name = Properties.Resources.PositionFinderManholeFunctionFunctionName;
			entry.StatementTitle1 = Properties.Resources.PositionFinderManholeFunctionFunctionStatementTitle;
			// This combi entry sets no table or key column and works from statements instead: the
			// first list reads ID and VALUE pairs from the function table ordered by VALUE, and
			// the second lists manholes from the view.
			entry.SelectStatement1 = @"select ID, VALUE from WW_PO_MA_FUNCTION_TBD order BY VALUE";
			entry.StatementTitle2 = Properties.Resources.PositionFinderManholeFunctionStatementTitle2;
			// The {0} and {1} placeholders stay literal in the stored text, since this code does
			// not format them; {0} is compared with ID_FUNCTION and {1} with the manhole FID.
			entry.SelectStatement2 = @"select FID, DESIGNATION from WW_V_POS_MANHOLE where ID_FUNCTION = {0} order by DESIGNATION";
			entry.GeometryStatement2 = @"select GEOM from WW_V_POS_MANHOLE where FID = {1}";
			entry.GuiType = PositionFinderEntry.GUITypeEnum.Combi;
			entry.Priority = 0;
			entry.InputType1 = PositionFinderEntry.InputType.List;
			entry.InputType2 = PositionFinderEntry.InputType.List;
			CreateOrUpdatePositionFinderEntry(updateHelper, entry);
		}

		/// <summary>
		/// Contains is asked about the entry object itself; the entry is updated when Contains
		/// reports it present and added otherwise.
		/// </summary>
		private static void CreateOrUpdatePositionFinderEntry(DocumentStructure updateHelper, PositionFinderEntry posfinderentry)
		{
			if (updateHelper.TBConnection.PositionFinder.Contains(posfinderentry))
				posfinderentry.Update();
			else
				updateHelper.TBConnection.PositionFinder.Add(posfinderentry);
		}

		/// <summary>
		/// Returns the stored entry when the ID is known, or else a new entry bound to the
		/// connection with the given ID and name. A new entry is stored only once it is passed to
		/// CreateOrUpdatePositionFinderEntry.
		/// </summary>
		private static PositionFinderEntry GetPositionFinderEntry(DocumentStructure updateHelper, long id, string name)
		{
			if (updateHelper.TBConnection.PositionFinder.Contains(id))
				return updateHelper.TBConnection.PositionFinder[id];
			else
				return new PositionFinderEntry(updateHelper.TBConnection, id, name);
		}
	}
}
