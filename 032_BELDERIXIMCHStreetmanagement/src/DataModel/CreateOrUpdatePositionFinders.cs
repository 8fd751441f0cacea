/*
 * Writes six position finder definitions into the connection's position finder pool during a
 * structure update. Four are single text-field searches over the SM_V_P_* views, and two are
 * two-step pickers that list streets first and then their sections. Each definition follows the
 * same order: fetch an existing entry by its fixed id or build a new one, overwrite its settings,
 * then save it by updating or adding. Because the fetch reuses stored entries, running the update
 * again overwrites those entries rather than creating duplicates.
 */
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.CH.Streetmanagement.Properties;

namespace BELDERIX.IM.CH.Streetmanagement.DataModel
{
	/// <summary>
	/// This class creates or updates Position Finder statements.
	/// </summary>
	internal static class CreateOrUpdatePositionFinders
	{
		#region internal

		/// <summary>
		/// Creates/ updates the position finder statements.
		/// </summary>
		/// <param name="updateHelper">
		/// The update helper object used for this update process.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// updateHelper is null.
		/// </exception>
		internal static void CreateOrUpdate(DocumentStructure updateHelper)
		{
			// The null check has to come first, because every later step reads
			// updateHelper.TBConnection.
			if (updateHelper == null)
			{
				throw new ArgumentNullException(nameof(updateHelper));
			}

			// Entry 6000 searches the street view by typed street name. The name is passed again
			// on the next line so that a stored entry also gets the current resource text.
			PositionFinderEntry entry = GetPositionFinderEntry(updateHelper, 6000, Resources.PosFinderStreetnameName);
			entry.Name = Resources.PosFinderStreetnameName;
			entry.TableName = "SM_V_P_STREET";
			entry.PrimaryKeyColumn = "FID";
			entry.GeometryColumn = "GEOM";
			entry.InputColumn1 = "STREET_NAME";
			entry.StatementTitle1 = Resources.PosFinderStreetnameTitle;
			entry.GuiType = PositionFinderEntry.GUITypeEnum.SimpleText;
			entry.Priority = 0;

			CreateOrUpdatePositionFinderEntry(updateHelper, entry);

			// Entry 6001 runs against the same street view as 6000, but its input column is the
			// street number.
			entry = GetPositionFinderEntry(updateHelper, 6001, Resources.PosFinderStreetnumberName);
			entry.Name = Resources.PosFinderStreetnumberName;
			entry.TableName = "SM_V_P_STREET";
			entry.PrimaryKeyColumn = "FID";
			entry.GeometryColumn = "GEOM";
			entry.InputColumn1 = "STREET_NUMBER";
			entry.StatementTitle1 = Resources.PosFinderStreetnumberTitle;
			entry.GuiType = PositionFinderEntry.GUITypeEnum.SimpleText;
			entry.Priority = 0;

			CreateOrUpdatePositionFinderEntry(updateHelper, entry);

			// Entries 6002 and 6003 search the line and area section views by section name.
			entry = GetPositionFinderEntry(updateHelper, 6002, Resources.PosFinderSectionLName);
			entry.Name = Resources.PosFinderSectionLName;
			entry.TableName = "SM_V_P_SECTION_L";
			entry.PrimaryKeyColumn = "FID";
			entry.GeometryColumn = "GEOM";
			entry.InputColumn1 = "SECTION_NAME";
			entry.StatementTitle1 = Resources.PosFinderSectionATitle;
			entry.GuiType = PositionFinderEntry.GUITypeEnum.SimpleText;
			entry.Priority = 0;

			CreateOrUpdatePositionFinderEntry(updateHelper, entry);

			entry = GetPositionFinderEntry(updateHelper, 6003, Resources.PosFinderSectionAName);
			entry.Name = Resources.PosFinderSectionAName;
			entry.TableName = "SM_V_P_SECTION_A";
			entry.PrimaryKeyColumn = "FID";
			entry.GeometryColumn = "GEOM";
			entry.InputColumn1 = "SECTION_NAME";
			entry.StatementTitle1 = Resources.PosFinderSectionATitle;
			entry.GuiType = PositionFinderEntry.GUITypeEnum.SimpleText;
			entry.Priority = 0;

			CreateOrUpdatePositionFinderEntry(updateHelper, entry);

			// Entries 6100 and 6101 use a ComboBox_TreeView with object inputs instead of one
			// input column. The first statement lists street FIDs and names, the second lists the
			// sections whose FID_STREET matches the {0} placeholder, and the geometry statement
			// reads GEOM for the section matched by {1}.
			entry = GetPositionFinderEntry(updateHelper, 6100, Resources.PosFinderStreetSecLName);
			entry.Name = Resources.PosFinderStreetSecLName;
			entry.StatementTitle1 = Resources.PosFinderStreetSecLTitle;
			entry.SelectStatement1 = "select FID, STREET_NAME from SM_ST_STREET";
			entry.StatementTitle2 = "Abschnitt-Name";
			// Swapping the view name here and in GeometryStatement2 is the only difference between
			// this entry and 6101.
			entry.SelectStatement2 = "select FID, SECTION_NAME from SM_V_P_SECTION_L where FID_STREET = {0}";
			entry.GeometryStatement2 = "select GEOM from SM_V_P_SECTION_L where FID = {1}";
			entry.GuiType = PositionFinderEntry.GUITypeEnum.ComboBox_TreeView;
			entry.Priority = 0;
			entry.InputType1 = PositionFinderEntry.InputType.Object;
			entry.InputType2 = PositionFinderEntry.InputType.Object;
			CreateOrUpdatePositionFinderEntry(updateHelper, entry);

			entry = GetPositionFinderEntry(updateHelper, 6101, Resources.PosFinderStreetSecAName);
			entry.Name = Resources.PosFinderStreetSecAName;
			entry.StatementTitle1 = Resources.PosFinderStreetSecATitle;
			entry.SelectStatement1 = "select FID, STREET_NAME from SM_ST_STREET";
			entry.StatementTitle2 = "Abschnitt-Name";
			entry.SelectStatement2 = "select FID, SECTION_NAME from SM_V_P_SECTION_A where FID_STREET = {0}";
			entry.GeometryStatement2 = "select GEOM from SM_V_P_SECTION_A where FID = {1}";
			entry.GuiType = PositionFinderEntry.GUITypeEnum.ComboBox_TreeView;
			entry.Priority = 0;
			entry.InputType1 = PositionFinderEntry.InputType.Object;
			entry.InputType2 = PositionFinderEntry.InputType.Object;
			CreateOrUpdatePositionFinderEntry(updateHelper, entry);
		}
		#endregion internal

		#region private

		/// <summary>
		/// Creates/ updates the PositionFinderEntry.
		/// </summary>
		/// <param name="updateHelper">
		/// The update helper object used for this update process.
		/// </param>
		/// <param name="posfinderentry">
		/// The <see cref="PositionFinderEntry"/> to create/ update in the positionfinder statement pool.
		/// </param>
		private static void CreateOrUpdatePositionFinderEntry(DocumentStructure updateHelper, PositionFinderEntry posfinderentry)
		{
			// This check decides between saving in place and inserting. An entry that
			// GetPositionFinderEntry found in the pool takes the Update branch, and a newly built
			// one takes the Add branch.
			if (updateHelper.TBConnection.PositionFinder.Contains(posfinderentry))
			{
				posfinderentry.Update();
			}
			else
			{
				updateHelper.TBConnection.PositionFinder.Add(posfinderentry);
			}
		}

		/// <summary>
		/// Gets the position finder entry.
		/// </summary>
		/// <param name="updateHelper">
		/// The update helper object used for this update process.
		/// </param>
		/// <param name="id">
		/// The id.
		/// </param>
		/// <param name="name">
		/// The name.
		/// </param>
		/// <returns>
		/// The PositionFinderEntry.
		/// </returns>
		private static PositionFinderEntry GetPositionFinderEntry(DocumentStructure updateHelper, long id, string name)
		{
			// The id is the lookup key, so each of the fixed ids from CreateOrUpdate maps to at
			// most one entry in the pool.
			if (updateHelper.TBConnection.PositionFinder.Contains(id))
			{
				return updateHelper.TBConnection.PositionFinder[id];
			}
			else
			{
				// The new entry is not in the pool yet; only CreateOrUpdatePositionFinderEntry
				// adds it.
				return new PositionFinderEntry(updateHelper.TBConnection, id, name);
			}
		}
		#endregion private
	}
}
