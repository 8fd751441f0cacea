/*
 * Registers info redirects in TB_GN_INFO_REDIRECT, so that objects of a child or label table open
 * the dialog of a parent table. Each redirect has a filter that maps the selected child FIDs to
 * parent FIDs. For each table, GetTbGnRedirectRow first looks up an existing ID by table name and
 * returns a TbGnRedirectRow. The caller fills in the dialog name and filter, and
 * CreateOrUpdateTbGnRedirectRow then updates the row by ID, or inserts a new one when no ID was
 * found. Reruns therefore change existing rows instead of adding duplicates.
 */
using System;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.LandCH.DataModel
{
    internal static class CreateOrReplaceTbGnRedirectRows
    {
        /// <summary>
        /// The lookup for each table must run before its dialog and filter are set, because the
        /// returned object decides between insert and update. The newRow variable is reused, and
        /// each block replaces it with a fresh lookup.
        /// </summary>
        internal static void CreateOrUpdate(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }

            // These objects should open the dialog of their root object.
            TbGnRedirectRow newRow = GetTbGnRedirectRow(updateHelper, "LM_OW_PROPERTY_TBL");
            // The filter selects parent FIDs in LM_OW_PROPERTY from the FID_PARENT column of the
            // rows in the table matched by the {Fids} condition.
            newRow.DialogName = "LM_OW_PROPERTY";
            newRow.InfoFilter = "FID in (select FID_PARENT from LM_OW_PROPERTY_TBL where {Fids})";
            CreateOrUpdateTbGnRedirectRow(updateHelper, newRow);

            // Direct link: the real estate row names its property in FID_OW_PROPERTY, so one
            // subquery is enough.
            newRow = GetTbGnRedirectRow(updateHelper, "LM_OW_REAL_ESTATE");
            newRow.DialogName = "LM_OW_PROPERTY";
            newRow.InfoFilter = "FID in(select FID_OW_PROPERTY from LM_OW_REAL_ESTATE where {Fids})";
            CreateOrUpdateTbGnRedirectRow(updateHelper, newRow);

            // Two-level link: rows of the _L table point through FID_PARENT to surface elements,
            // and those point through FID_SO_SINGLE_OBJECT to the single object whose dialog
            // opens.
            newRow = GetTbGnRedirectRow(updateHelper, "LM_SO_SURFACE_ELEMENT_L");
            newRow.DialogName = "LM_SO_SINGLE_OBJECT";
            newRow.InfoFilter = "FID in (select FID_SO_SINGLE_OBJECT from LM_SO_SURFACE_ELEMENT where FID in\r\n" +
                "                (select FID_PARENT from LM_SO_SURFACE_ELEMENT_L where {Fids}))";
            CreateOrUpdateTbGnRedirectRow(updateHelper, newRow);

            newRow = GetTbGnRedirectRow(updateHelper, "LM_SO_POINT_ELEMENT");
            newRow.DialogName = "LM_SO_SINGLE_OBJECT";
            newRow.InfoFilter = "FID in(select FID_SO_SINGLE_OBJECT from LM_SO_POINT_ELEMENT where {Fids})";
            CreateOrUpdateTbGnRedirectRow(updateHelper, newRow);

            newRow = GetTbGnRedirectRow(updateHelper, "LM_LC_OBJECT_NAME_TBL");
            newRow.DialogName = "LM_LC_SURFACE";
            newRow.InfoFilter = "FID in (select FID_LC_SURFACE from LM_LC_OBJECT_NAME where FID in\r\n" +
                "                (select FID_PARENT from LM_LC_OBJECT_NAME_TBL where {Fids}))";
            CreateOrUpdateTbGnRedirectRow(updateHelper, newRow);

            newRow = GetTbGnRedirectRow(updateHelper, "LM_LC_OBJECT_NUMBER_TBL");
            newRow.DialogName = "LM_LC_SURFACE";
            newRow.InfoFilter = "FID in (select FID_LC_SURFACE from LM_LC_OBJECT_NUMBER where FID in\r\n" +
                "                (select FID_PARENT from LM_LC_OBJECT_NUMBER_TBL where {Fids}))";
            CreateOrUpdateTbGnRedirectRow(updateHelper, newRow);

            newRow = GetTbGnRedirectRow(updateHelper, "LM_LC_SYMBOL");
            newRow.DialogName = "LM_LC_SURFACE";
            newRow.InfoFilter = "FID in (select FID_LC_SURFACE from LM_LC_SYMBOL where {Fids})";
            CreateOrUpdateTbGnRedirectRow(updateHelper, newRow);

            // This filter goes through the centroid table: it takes FID_CENTROID from
            // LM_LAND_COVER_TCEN where FID_TSUR is among the selected LM_LAND_COVER_TSUR FIDs.
            newRow = GetTbGnRedirectRow(updateHelper, "LM_LAND_COVER_TSUR");
            newRow.DialogName = "LM_LC_SURFACE";
            newRow.InfoFilter = "FID in (select FID_CENTROID from LM_LAND_COVER_TCEN where FID_TSUR in\r\n" +
                "                (select FID from LM_LAND_COVER_TSUR where {Fids}))";
            CreateOrUpdateTbGnRedirectRow(updateHelper, newRow);

            newRow = GetTbGnRedirectRow(updateHelper, "LM_SO_SURFACE_ELEMENT");
            newRow.DialogName = "LM_SO_SINGLE_OBJECT";
            newRow.InfoFilter = "FID in (select FID_SO_SINGLE_OBJECT from LM_SO_SURFACE_ELEMENT where {Fids})";
            CreateOrUpdateTbGnRedirectRow(updateHelper, newRow);

            newRow = GetTbGnRedirectRow(updateHelper, "LM_SO_LINE_ELEMENT");
            newRow.DialogName = "LM_SO_SINGLE_OBJECT";
            newRow.InfoFilter = "FID in(select FID_SO_SINGLE_OBJECT from LM_SO_LINE_ELEMENT where {Fids})";
            CreateOrUpdateTbGnRedirectRow(updateHelper, newRow);

            newRow = GetTbGnRedirectRow(updateHelper, "LM_OW_DPR_L");
            newRow.DialogName = "LM_OW_PROPERTY";
            newRow.InfoFilter = "FID in (select FID_OW_PROPERTY from LM_OW_DPR where FID in\r\n" +
                "                (select FID_PARENT from LM_OW_DPR_L where {Fids}))";
            CreateOrUpdateTbGnRedirectRow(updateHelper, newRow);

            newRow = GetTbGnRedirectRow(updateHelper, "LM_OW_DPR");
            newRow.DialogName = "LM_OW_PROPERTY";
            newRow.InfoFilter = "FID in (select FID_OW_PROPERTY from LM_OW_DPR where {Fids})";
            CreateOrUpdateTbGnRedirectRow(updateHelper, newRow);

            newRow = GetTbGnRedirectRow(updateHelper, "LM_OW_MINE_L");
            newRow.DialogName = "LM_OW_PROPERTY";
            newRow.InfoFilter = "FID in (select FID_OW_PROPERTY from LM_OW_MINE where FID in\r\n" +
                "                (select FID_PARENT from LM_OW_MINE_L where {Fids}))";
            CreateOrUpdateTbGnRedirectRow(updateHelper, newRow);

            newRow = GetTbGnRedirectRow(updateHelper, "LM_OW_MINE");
            newRow.DialogName = "LM_OW_PROPERTY";
            newRow.InfoFilter = "FID in (select FID_OW_PROPERTY from LM_OW_MINE where {Fids})";
            CreateOrUpdateTbGnRedirectRow(updateHelper, newRow);

            // The project tables from here on redirect to LM_OW_PROP_PROJ rather than
            // LM_OW_PROPERTY, and they link through FID_OW_PROP_PROJ.
            newRow = GetTbGnRedirectRow(updateHelper, "LM_OW_RE_PROJ_L");
            newRow.DialogName = "LM_OW_PROP_PROJ";
            newRow.InfoFilter = "FID in (select FID_OW_PROP_PROJ from LM_OW_RE_PROJ where FID in\r\n" +
                "                (select FID_PARENT from LM_OW_RE_PROJ_L where {Fids}))";
            CreateOrUpdateTbGnRedirectRow(updateHelper, newRow);

            newRow = GetTbGnRedirectRow(updateHelper, "LM_OW_RE_PROJ");
            newRow.DialogName = "LM_OW_PROP_PROJ";
            newRow.InfoFilter = "FID in (select FID_OW_PROP_PROJ from LM_OW_RE_PROJ where {Fids})";
            CreateOrUpdateTbGnRedirectRow(updateHelper, newRow);

            newRow = GetTbGnRedirectRow(updateHelper, "LM_OW_MINE_PROJ_L");
            newRow.DialogName = "LM_OW_PROP_PROJ";
            newRow.InfoFilter = "FID in (select FID_OW_PROP_PROJ from LM_OW_MINE_PROJ where FID in\r\n" +
                "                (select FID_PARENT from LM_OW_MINE_PROJ_L where {Fids}))";
            CreateOrUpdateTbGnRedirectRow(updateHelper, newRow);

            newRow = GetTbGnRedirectRow(updateHelper, "LM_OW_MINE_PROJ");
            newRow.DialogName = "LM_OW_PROP_PROJ";
            newRow.InfoFilter = "FID in (select FID_OW_PROP_PROJ from LM_OW_MINE_PROJ where {Fids})";
            CreateOrUpdateTbGnRedirectRow(updateHelper, newRow);

            newRow = GetTbGnRedirectRow(updateHelper, "LM_OW_DPR_PROJ_L");
            newRow.DialogName = "LM_OW_PROP_PROJ";
            newRow.InfoFilter = "FID in (select FID_OW_PROP_PROJ from LM_OW_DPR_PROJ where FID in\r\n" +
                "                (select FID_PARENT from LM_OW_DPR_PROJ_L where {Fids}))";
            CreateOrUpdateTbGnRedirectRow(updateHelper, newRow);

            newRow = GetTbGnRedirectRow(updateHelper, "LM_OW_DPR_PROJ");
            newRow.DialogName = "LM_OW_PROP_PROJ";
            newRow.InfoFilter = "FID in (select FID_OW_PROP_PROJ from LM_OW_DPR_PROJ where {Fids})";
            CreateOrUpdateTbGnRedirectRow(updateHelper, newRow);

            // Building insurance labels link through the table LM_BU_BUILD_BUILD_INSUR: label
            // FID_PARENT leads to a link row, and its FID_BU_BUILDING_INSURANCE gives the
            // insurance FID.
            newRow = GetTbGnRedirectRow(updateHelper, "LM_BU_BUILD_INSURANCE_TBL");
            newRow.DialogName = "LM_BU_BUILDING_INSURANCE";
            newRow.InfoFilter = "FID in (select FID_BU_BUILDING_INSURANCE from LM_BU_BUILD_BUILD_INSUR where FID in (select FID_PARENT from LM_BU_BUILD_INSURANCE_TBL where {Fids}))";
            CreateOrUpdateTbGnRedirectRow(updateHelper, newRow);
        }

        /// <summary>
        /// Writes one redirect row: an insert when the row has no ID, otherwise an update of the
        /// row with that ID. Table name, dialog name and filter are written in both cases.
        /// </summary>
        private static void CreateOrUpdateTbGnRedirectRow(DocumentStructure updateHelper, TbGnRedirectRow redirectrow)
        {
            // The new ID is the current maximum plus one, or 1 when the table is empty because nvl
            // replaces the null maximum. For example, a maximum of 41 gives 42.
            const string insertCmd = "insert into TB_GN_INFO_REDIRECT(ID, F_TABLE_NAME, DIALOG_TABLE_NAME, INFO_FILTER) values(nvl((select max(ID) + 1 from TB_GN_INFO_REDIRECT),1), :tblname, :dlgname, :filter)";
            const string updateCmd = "update TB_GN_INFO_REDIRECT set F_TABLE_NAME = :tblname, DIALOG_TABLE_NAME = :dlgname, INFO_FILTER = :filter where ID = :id";
            using (Command tmpCommand = updateHelper.TBConnection.CreateCommand())
            {
                // A null Id means GetTbGnRedirectRow found no row for this table name.
                if (!redirectrow.Id.HasValue)
                {
                    tmpCommand.CommandText = insertCmd;
                }
                else
                {
                    tmpCommand.CommandText = updateCmd;
                    // The id parameter is only bound for the update, because the insert computes
                    // its own ID inside the statement.
                    tmpCommand.Parameters.Add(new DataParameter("id", DbDataType.Long, redirectrow.Id, System.Data.ParameterDirection.Input));
                }
                // All three value parameters are added in both branches, and both statements refer
                // to them by name.
                tmpCommand.Parameters.Add(new DataParameter("tblname", DbDataType.Long, redirectrow.TableName, System.Data.ParameterDirection.Input));
                tmpCommand.Parameters.Add(new DataParameter("dlgname", DbDataType.Long, redirectrow.DialogName, System.Data.ParameterDirection.Input));
                tmpCommand.Parameters.Add(new DataParameter("filter", DbDataType.Long, redirectrow.InfoFilter, System.Data.ParameterDirection.Input));
                tmpCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns a TbGnRedirectRow for the table, with the ID of its existing redirect row or a
        /// null ID when there is none. Dialog name and filter start out null.
        /// </summary>
        private static TbGnRedirectRow GetTbGnRedirectRow(DocumentStructure updateHelper, string tablename)
        {
            long? id = null;
            using (Command tmpCommand = updateHelper.TBConnection.CreateCommand())
            {
                // Both sides are upper-cased, so the match ignores case. If several rows match,
                // ExecuteScalar returns only one of their IDs.
                tmpCommand.CommandText = "select ID from TB_GN_INFO_REDIRECT where upper(F_TABLE_NAME) = upper(:tblname)";
                tmpCommand.Parameters.Add(new DataParameter("tblname", DbDataType.Long, tablename, System.Data.ParameterDirection.Input));
                object objId = tmpCommand.ExecuteScalar();
                // Both no row (null) and a null ID column (DBNull) leave id null, so the row is
                // later inserted.
                if (objId != null && !(objId is DBNull))
                {
                    id = Convert.ToInt64(objId);
                }
            }
            return new TbGnRedirectRow(id, tablename);
        }
    }

    /// <summary>
    /// Carries one redirect row between the lookup and the write. Id is fixed at construction and
    /// decides insert versus update, while the other three values can be set.
    /// </summary>
    internal class TbGnRedirectRow
    {
        private long? _id;
        private string _tablename;
        private string _dialogname;
        private string _infofilter;

        internal TbGnRedirectRow(long? id, string tablename)
        {
            _id = id;
            _tablename = tablename;
        }

        public long? Id
        {
            get
            {
                return _id;
            }
        }

        public string TableName
        {
            get
            {
                return _tablename;
            }
            set
            {
                _tablename = value;
            }
        }

        public string DialogName
        {
            get
            {
                return _dialogname;
            }
            set
            {
                _dialogname = value;
            }
        }

        public string InfoFilter
        {
            get
            {
                return _infofilter;
            }
            set
            {
                _infofilter = value;
            }
        }
    }
}
