/*
 * Maintains rows of TB_GN_INFO_REDIRECT that tie a table to a dialog table, either through a pair
 * of columns or through an info filter. For each table name, GetGnRedirectRow first reads the
 * existing row id and the caller fills in the dialog and column names. CreateOrUpdateRedirectRow
 * then inserts a row when no id was found, or updates the row with that id. All five entries here
 * use the column form, linking child tables to the FID of the grounding point, conductor or
 * measurement dialog.
 */
using System;
using Autodesk.Map.IM.Update;
using System.Data;
using Autodesk.Map.IM.Data.Provider;

namespace BELDERIX.IM.CH.Grounding.DataModel
{
  static class CreateOrUpdateTbRedirectInfo
  {

    internal static void CreateOrUpdate(DocumentStructure updateHelper)
    {
      if( updateHelper == null )
        throw new ArgumentNullException("updateHelper");

      // Punkt - Punkt
      TbGnRedirectRow pointRow = GetGnRedirectRow(updateHelper, "GD_GD_POINT_CA");
      // TableName is already set from the constructor argument; only the link columns and the
      // dialog are filled in here.
      pointRow.TableColumn = "FID_FEATURE";
      pointRow.DialogName = "GD_GD_POINT";
      pointRow.DialogColumn = "FID";
      CreateOrUpdateRedirectRow(updateHelper, pointRow);

      TbGnRedirectRow pointLnRow = GetGnRedirectRow( updateHelper, "GD_GD_POINT_L" );
      pointLnRow.TableColumn = "FID_FEATURE";
      pointLnRow.DialogName = "GD_GD_POINT";
      pointLnRow.DialogColumn = "FID";
      CreateOrUpdateRedirectRow(updateHelper, pointLnRow);

      TbGnRedirectRow pointTableRow = GetGnRedirectRow( updateHelper, "GD_GD_POINT_TBL" );
      // The _TBL tables link by FID_PARENT, while the _CA and _L point tables link by FID_FEATURE.
      pointTableRow.TableColumn = "FID_PARENT";
      pointTableRow.DialogName = "GD_GD_POINT";
      pointTableRow.DialogColumn = "FID";
      CreateOrUpdateRedirectRow(updateHelper, pointTableRow);

      // Leitung - Leitung
      TbGnRedirectRow conductorRow = GetGnRedirectRow(updateHelper, "GD_GD_CONDUCTOR_TBL");
      conductorRow.TableColumn = "FID_PARENT";
      conductorRow.DialogName = "GD_GD_CONDUCTOR";
      conductorRow.DialogColumn = "FID";
      CreateOrUpdateRedirectRow(updateHelper, conductorRow);
      
      TbGnRedirectRow measurementRow = GetGnRedirectRow(updateHelper, "GD_MI_MEASUREMENT_P_TBL");
      measurementRow.TableColumn = "FID_PARENT";
      measurementRow.DialogName = "GD_MI_MEASUREMENT_P";
      measurementRow.DialogColumn = "FID";
      CreateOrUpdateRedirectRow(updateHelper, measurementRow);
      
      
      
    }

    private static void CreateOrUpdateRedirectRow(DocumentStructure updateHelper, TbGnRedirectRow genRow)
    {
      // New ids are one above the current maximum, or 1 when the table is empty: with a highest ID
      // of 7 the new row gets 8.
      string createSql1 = "insert into TB_GN_INFO_REDIRECT(ID, F_TABLE_NAME, DIALOG_TABLE_NAME, INFO_FILTER) values(nvl((select max(ID) + 1 from TB_GN_INFO_REDIRECT),1), :tblname, :dlgname, :filter)";
      string createSql2 = "insert into TB_GN_INFO_REDIRECT(ID, DIALOG_COLUMN_NAME, DIALOG_TABLE_NAME, F_COLUMN_NAME, F_TABLE_NAME) values(nvl((select max(ID) + 1 from TB_GN_INFO_REDIRECT),1), :dlgcol, :dlgname, :tblcol, :tblname)";

      
      // Each update rewrites only the fields of its own form for the row with the given id. The
      // column form leaves INFO_FILTER untouched, and the filter form leaves the column names
      // untouched.
      string updateSql1 = "update TB_GN_INFO_REDIRECT set F_TABLE_NAME = :tblname, DIALOG_TABLE_NAME = :dlgname, INFO_FILTER = :filter where ID = :id";
      string updateSql2 = "update TB_GN_INFO_REDIRECT set DIALOG_COLUMN_NAME = :dlgcol, DIALOG_TABLE_NAME = :dlgname, F_COLUMN_NAME = :tblcol, F_TABLE_NAME = :tblname where ID = :id";


      using (Command cmd = (Command)updateHelper.TBConnection.CreateCommand())
      {
        // A missing Id means GetGnRedirectRow found no row for this table name, so one is
        // inserted.
        if (!genRow.Id.HasValue)
          // es existiert noch kein Eintrag in der TB_GN_INFO_REDIRECT
        {
          // Link columns win over a filter: when TableColumn and DialogColumn are both set,
          // InfoFilter is ignored. With neither the columns nor a filter, nothing is written and
          // the method returns before executing.
          if (!String.IsNullOrEmpty(genRow.TableColumn) &&
            !String.IsNullOrEmpty(genRow.DialogColumn))
          {
            // Sql-Anweisung für mit Spalten
            cmd.CommandText = createSql2;
            cmd.Parameters.Add(new DataParameter("dlgcol", DbDataType.Varchar2, genRow.DialogColumn, ParameterDirection.Input));
            cmd.Parameters.Add(new DataParameter("dlgname", DbDataType.Varchar2, genRow.DialogName, ParameterDirection.Input));
            cmd.Parameters.Add(new DataParameter("tblcol", DbDataType.Varchar2, genRow.TableColumn, ParameterDirection.Input));
            cmd.Parameters.Add(new DataParameter("tblname", DbDataType.Varchar2, genRow.TableName, ParameterDirection.Input));
          }
          else if (!String.IsNullOrEmpty(genRow.InfoFilter))
          {
            // Sql-Anweisung ohne Spalten
            cmd.CommandText = createSql1;
            cmd.Parameters.Add(new DataParameter("tblname", DbDataType.Varchar2, genRow.TableName, ParameterDirection.Input));
            cmd.Parameters.Add(new DataParameter("dlgname", DbDataType.Varchar2, genRow.DialogName, ParameterDirection.Input));
            cmd.Parameters.Add(new DataParameter("filter", DbDataType.Varchar2, genRow.InfoFilter, ParameterDirection.Input));
          }
          else
            // kein Eintrag notwendig
            return;
        }
        else
          // bereits vorhanden, Update
        {
          // This makes the same choice as for inserts, adding the id from the lookup to bind the
          // WHERE clause.
          if (!String.IsNullOrEmpty(genRow.TableColumn) &&
            !String.IsNullOrEmpty(genRow.DialogColumn))
          {
            // Sql-Anweisung für mit Spalten
            cmd.CommandText = updateSql2;
            cmd.Parameters.Add(new DataParameter("dlgcol", DbDataType.Varchar2, genRow.DialogColumn, ParameterDirection.Input));
            cmd.Parameters.Add(new DataParameter("dlgname", DbDataType.Varchar2, genRow.DialogName, ParameterDirection.Input));
            cmd.Parameters.Add(new DataParameter("tblcol", DbDataType.Varchar2, genRow.TableColumn, ParameterDirection.Input));
            cmd.Parameters.Add(new DataParameter("tblname", DbDataType.Varchar2, genRow.TableName, ParameterDirection.Input));
            cmd.Parameters.Add(new DataParameter("id", DbDataType.Varchar2, genRow.Id, ParameterDirection.Input));
          }
          else if (!String.IsNullOrEmpty(genRow.InfoFilter))
          {
            // Sql-Anweisung ohne Spalten
            cmd.CommandText = updateSql1;
            cmd.Parameters.Add(new DataParameter("tblname", DbDataType.Varchar2, genRow.TableName, ParameterDirection.Input));
            cmd.Parameters.Add(new DataParameter("dlgname", DbDataType.Varchar2, genRow.DialogName, ParameterDirection.Input));
            cmd.Parameters.Add(new DataParameter("filter", DbDataType.Varchar2, genRow.InfoFilter, ParameterDirection.Input));
            cmd.Parameters.Add(new DataParameter("id", DbDataType.Varchar2, genRow.Id, ParameterDirection.Input));
          }
          else
            // kein Eintrag notwendig
            return;
        }

        // Runs the insert or update prepared above; the early returns skip this for rows with
        // nothing to store.
        cmd.ExecuteNonQuery();
      }
    }

    

      

      /// <summary>
      /// The match on F_TABLE_NAME ignores case on both sides, so an entry stored as gd_gd_point_ca
      /// is still found.
      /// </summary>
      internal static TbGnRedirectRow GetGnRedirectRow(DocumentStructure updateHelper, string tablename)
    {
      long? id = null;
      using (Command cmd = (Command)updateHelper.TBConnection.CreateCommand())
      {
        cmd.CommandText = "select ID from TB_GN_INFO_REDIRECT where upper(F_TABLE_NAME) = upper(:tblname)";
        cmd.Parameters.Add(new DataParameter("tblname", DbDataType.Varchar2, tablename, ParameterDirection.Input));
        object a = cmd.ExecuteScalar();
        // No row gives null and a NULL ID gives DBNull; both leave id empty, which later selects
        // the insert path.
        if (a != null && a.GetType() != typeof(System.DBNull))
        {
          id = Convert.ToInt64(a);
        }
      }
      // The returned row carries only the id and table name; its dialog and column fields start
      // null and must be set before CreateOrUpdateRedirectRow.
      return new TbGnRedirectRow(id, tablename);
    }

    
  }
}
