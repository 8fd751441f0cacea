/*
 * Removes three InfoRedirect entries when the document is updated. SetVersion checks the helper
 * and then calls RemoveRedirectRow once per entry. Each call loads the redirect list for its first
 * name, keeps only the rules whose feature class column, dialog table and dialog column equal the
 * other three strings, and removes them, so if nothing matches, nothing changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.API;

namespace BELDERIX.IM.CH.Streetmanagement.DataModel
{
	/// <summary>
	/// Sets the document for the following version: 10.0.4
	/// In 10.0.4 wurden nicht mehr benötigte InfoRedirect-Einträge entfernt.
	/// </summary>
	internal class Version100004
	{
		/// <summary>
		/// Sets the Document version.
		/// </summary>
		/// <param name="updateHelper">The update helper.</param>
		/// <exception cref="ArgumentNullException">updateHelper</exception>
		internal static void SetVersion(DocumentStructure updateHelper)
		{
		  		  if (updateHelper == null) throw new ArgumentNullException("updateHelper");

      // Remve InfoRedirect
      RemoveRedirectRow(updateHelper.TBConnection, "SM_CO_SECTION", "SM_CO_SECTION_L", "FID_SECTION", "FID");
      RemoveRedirectRow(updateHelper.TBConnection, "SM_ST_STREET", "SM_ST_STREET_L", "FID_ATTR", "FID");
      RemoveRedirectRow(updateHelper.TBConnection, "SM_CO_SECTION", "SM_CO_SECTION_A", "FID_SECTION", "FID");
		}
    private static void RemoveRedirectRow(TBConnection conn, string fcTableName, string fcColumnName, string dialogTableName, string dialogColumnName)
    {
      var query = from rules in new Autodesk.Map.IM.Data.Doc.Forms.InfoRedirectList(conn, fcTableName)
                  where rules.FeatureClassColumnName == fcColumnName
                        && rules.DialogTableName == dialogTableName
                        && rules.DialogColumnName == dialogColumnName
                  select rules;
      // Matches are copied into a list first, so that Remove runs only after the query over the
      // redirect list has been fully enumerated and not while it is still being read.
      var list = new List<Autodesk.Map.IM.Data.Doc.Forms.InfoRedirect>();
      foreach (var rule in query)
      {
        list.Add(rule);
      }
      foreach (var rule in list) rule.Remove();
    }
	}
}
