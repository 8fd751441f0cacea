using Autodesk.Map.IM.Data;
using BELDERIX.IM.CH.InterlisExport.API;
using BELDERIX.IM.CH.InterlisExport.Properties;

namespace BELDERIX.IM.CH.InterlisExport
{
    public partial class DocumentPlugIn
    {
        /// <summary>
        /// The export reads the INTERLIS configuration tables and records its TIDs in ILI_EXPORT:
        /// each table must be there for the user and ILI_EXPORT must take inserts; otherwise the
        /// user is told why.
        /// </summary>
        /// <returns>true when the export can run.</returns>
        internal bool CheckIliTablesPrivileges()
        {
            var factory = TableFactory.GetFactory(Document.Connection);
            foreach (var tableName in new[] { IliModel.TABLE_NAME, IliTopic.TABLE_NAME, IliTable.TABLE_NAME, IliAttribute.TABLE_NAME,
                                              IliLineAttr.TABLE_NAME, IliLabelDef.TABLE_NAME, IliExport.TABLE_NAME })
            {
                if (factory.GetTable(tableName) == null)
                {
                    Application.MessageBox(new TableNotFoundException(tableName, Document.Connection).Message, Resources.genModulName);
                    return false;
                }
            }
            string message;
            if (!IliExport.InsertPriviliges(Document.Connection, out message))
            {
                Application.MessageBox(message, Resources.genModulName);
                return false;
            }
            return true;
        }
    }
}
