/*
 * Finds the ILI_ATTRIBUTE rows whose named column equals an id and that pass the class's
 * active-row filter, then wraps each one in an IliAttribute. IliTable.GetIliAttributes calls it
 * with ILI_TABLE_ID and SORT_ORDER.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using log4net;

namespace BELDERIX.IM.CH.InterlisExport.API
{
    public partial class IliAttribute
    {

        /// <summary>
        /// Loads distinct active rows from ILI_ATTRIBUTE whose column holds the given id, in the
        /// given order.
        /// </summary>
        public static List<IliAttribute> GetWithForeinKey(string columnName, long id, string orderClause, Autodesk.Map.IM.Data.TBConnection connection)
        {
            if (connection == null)
            {
                throw (new ArgumentNullException("connection"));
            }

            DBTable table = TableFactory.GetFactory(connection).GetTable(TABLE_NAME);
            // A missing table throws instead of giving back an empty list.
            if (table == null)
            {
                throw (new TableNotFoundException(TABLE_NAME, connection));
            }

            // For column ILI_TABLE_ID the filter becomes "ILI_TABLE_ID = :id AND ACTIVE = 1", with
            // the id bound as a parameter. The true argument asks for distinct rows.
            Rows rows = table.GetRows(true, columnName + " = :id AND " + AdditionalWhereClause, new DataParameter[] { new DataParameter("id", DbDataType.Integer, id, System.Data.ParameterDirection.Input) }, orderClause);
            // When no rows match, the result is an empty list, never null.
            List<IliAttribute> prms = new List<IliAttribute>(rows.Count);
            foreach (Row row in rows)
            {
                // The constructor checks the row's table name and its connection type.
                prms.Add(new IliAttribute(row));
            }

            return prms;
        }
    }
}
