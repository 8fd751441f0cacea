using Autodesk.Map.IM.Data;
using BELDERIX.IM.CH.Interlis2.DbTables;
using BELDERIX.IM.CH.Interlis2.Properties;

namespace BELDERIX.IM.CH.Interlis2.DocumentPlugIns
{
    public partial class Interlis2DocPlugIn
    {
        /// <summary>
        /// The export reads the INTERLIS 2 configuration tables (model, topic, table, attribute):
        /// each must be there for the user; otherwise the user is told which one is missing.
        /// </summary>
        /// <returns>true when all configuration tables can be read.</returns>
        internal bool CheckIliTablesPrivileges()
        {
            try
            {
                var factory = DbTableFactory.GetFactory(Document.Connection);
                foreach (var tableName in new[] { IliModel.TABLE_NAME, IliTopic.TABLE_NAME, IliTable.TABLE_NAME, IliAttribute.TABLE_NAME })
                {
                    factory.GetTable(tableName);
                }
                return true;
            }
            catch (TableNotFoundException ex)
            {
                logger.Warn(ex.Message);
                Application.MessageBox(ex.Message, Resources.genModulName);
                return false;
            }
        }
    }
}
