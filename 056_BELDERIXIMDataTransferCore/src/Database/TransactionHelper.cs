using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.Data.Transfer.Core.Database
{
    /// <summary>
    /// Chooses the transaction kind that suits the provider of a connection.
    /// </summary>
    public class TransactionHelper
    {
        /// <summary>
        /// Der Dateibasierte/SQLite Provider crashed, wenn sehr große Transaktionen ohne
        /// Commits erfolgen bzw die Erstellung von Connections Features bei sehr geographe-
        /// nintensiven Daten viel Arbeitsspeicher benutzen.
        /// 
        /// Generell ist die Nutzung eines Provider mit einer Transaktion bei großen Datenmengen
        /// vorteilhaft. Diese Helper kann später weiter ausgebaut werden, um sie auch für DB-
        /// Transaktionen(in diesem Fall Warnungen) zu nutzen.
        /// 
        /// </summary>
        private TransactionHelper()
        {
        }

        public static ITransaction BeginTransaction(TBConnection connection)
        {
            // Only SQLite connections get batch commits; every other provider uses one
            // transaction.
            if (connection.Identifier.DatabaseType.Equals("SQLite"))
            {
                return TransactionFileBased.BeginTransaction(connection);
            }
            else
            {
                return TransactionDB.BeginTransaction(connection);
            }
        }
    }
}
