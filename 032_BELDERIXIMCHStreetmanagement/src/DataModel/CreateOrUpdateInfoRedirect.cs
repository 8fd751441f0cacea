using System;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Doc.Forms;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.Streetmanagement.DataModel
{
	/// <summary>
	/// Provides utility methods that creates infoDialog redirections for fc layers
	/// </summary>
	internal static class CreateOrUpdateInfoRedirect
	{
		#region internal

		/// <summary>
		/// Creates/ updates the infoDialog redirections to infoDialogs from fc layers.
		/// </summary>
		/// <param name="updateHelper">
		/// The current DocumentStructure.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// updateHelper ist null
		/// </exception>
		internal static void CreateOrUpdate(DocumentStructure updateHelper)
		{
			if (updateHelper == null)
			{
				throw new ArgumentNullException(nameof(updateHelper));
			}

			// Each call is keyed by feature-class table and column, so running this update again
			// changes the existing redirect row instead of adding a second one.
			CreateOrUpdateRedirectRow(updateHelper.TBConnection, "SM_CO_SECTION_L", "FID_SECTION", "SM_CO_SECTION", "FID");
			CreateOrUpdateRedirectRow(updateHelper.TBConnection, "SM_ST_STREET_L", "FID_ATTR", "SM_ST_STREET", "FID");
			CreateOrUpdateRedirectRow(updateHelper.TBConnection, "SM_CO_SECTION_A", "FID_SECTION", "SM_CO_SECTION", "FID");
		}
		#endregion internal

		#region private

		/// <summary>
		/// Creates or updates a info row.
		/// </summary>
		/// <param name="conn">
		/// The current <see cref="T:Autodesk.Map.IM.Data.TBConnection"/> .
		/// </param>
		/// <param name="fcTableName">
		/// Name of the fc layer.
		/// </param>
		/// <param name="fcColumnName">
		/// Name of the column in the fc layer containing the value of the primaryKey.
		/// </param>
		/// <param name="dialogTableName">
		/// The dialog's table name.
		/// </param>
		/// <param name="dialogColumnName">
		/// Name of the dialog's primary key column.
		/// </param>
		private static void CreateOrUpdateRedirectRow(TBConnection conn, string fcTableName, string fcColumnName, string dialogTableName, string dialogColumnName)
		{
			// The list is loaded for this feature-class table only; the match below also checks
			// the table name so a row for another table is never reused.
			var redirectList = new InfoRedirectList(conn, fcTableName);
			var redirect = redirectList.FirstOrDefault(item => item.FeatureClassColumnName.Equals(fcColumnName) && item.FeatureClassTableName.Equals(fcTableName));

			// No redirect exists yet for this table and column, so a new one is built and inserted
			// below.
			if (redirect == null)
			{
				redirect = new InfoRedirect(fcTableName);
			}
			// The dialog target is written on every run, so a changed dialog table or key column
			// overwrites the stored values of an existing row.
			redirect.DialogTableName = dialogTableName;
			redirect.DialogColumnName = dialogColumnName;
			redirect.FeatureClassColumnName = fcColumnName;

			// A negative ID marks a redirect not yet stored in the database, which must be added;
			// a stored row is updated in place.
			if (redirect.ID < 0)
			{
				redirectList.Add(redirect);
			}
			else
			{
				redirectList.Update(redirect);
			}
		}

		#endregion private
	}
}
