/*
 * Element names, root name, transfer version and .dts dialog filter shared by the exporter and
 * importer; the importer rejects files stamped above TransferVersion.
 */
using System;

namespace BELDERIX.IM.CH.TbDisplayTools.Settings.Transfer
{
    public static class StaticVariables
    {
        public const string EXPORT_VERSION = "Version";
        public const string EXPORT_SETTINGS = "Settings";
        public const string EXPORT_SETTING = "Setting";
        public static Version TransferVersion = new Version("1.0.1");
        public static string RootNode = "BELDERIX.DISPLAYDEFINITION.EXPORT";
        public static string DialogFilter = $"DisplayToolSettings (*.dts)|*.dts";
    }
}
