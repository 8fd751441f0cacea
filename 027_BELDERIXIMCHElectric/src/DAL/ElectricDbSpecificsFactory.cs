/*
 * Returns the label SQL provider registered on a connection. On first use it registers
 * CommonElectricDbSpecifics, so later lookups on that connection find it directly.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Modules.Electric.Common.DAL;
using System;


namespace BELDERIX.IM.CH.Electric.DAL
{
    class ElectricDbSpecificsFactory
    {
        internal static IElectricDbSpecifics GetElectricDbSpecifics(Connection connection)
        {
            IElectricDbSpecifics electricDbSpecifics;
            if (!connection.TryGetDbSpecificInstance(out electricDbSpecifics))
            {
                // SQL Server connections without a registration throw here instead. The database
                // type name is compared ignoring case.
                if (String.Equals(connection.Identifier.DatabaseType, "SQL Server", StringComparison.OrdinalIgnoreCase)) throw new NotImplementedException();
                connection.RegisterDbSpecificType<IElectricDbSpecifics, CommonElectricDbSpecifics>();
                connection.TryGetDbSpecificInstance(out electricDbSpecifics);
            }
            return electricDbSpecifics;
        }
    }
}
