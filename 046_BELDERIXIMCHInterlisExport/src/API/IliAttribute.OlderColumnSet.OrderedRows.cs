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
        /// Loads distinct rows from ILI_ATTRIBUTE with an empty where clause, in the given order.
        /// The method has no ACTIVE filter, so inactive rows are included.
        /// </summary>
        public static List<IliAttribute> GetWithForeinKey(string columnName, string orderClause, Autodesk.Map.IM.Data.TBConnection connection)
        {
            if (connection == null)
            {
                throw (new ArgumentNullException("connection"));
            }

            DBTable table = TableFactory.GetFactory(connection).GetTable(TABLE_NAME);
            if (table == null)
            {
                throw (new TableNotFoundException(TABLE_NAME, connection));
            }

            // The empty where clause and null parameter list select every row of the table.
            Rows rows = table.GetRows(true,"",null,orderClause);
            List<IliAttribute> prms = new List<IliAttribute>(rows.Count);
            foreach (Row row in rows)
            {
                prms.Add(new IliAttribute(row));
            }

            return prms;
        }
    }
}
