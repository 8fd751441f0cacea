/*
 * Element names of a symbol XML file, and readerVersion, which XmlSymbolWriter stamps into each
 * file and XmlSettingsReader uses as the highest version it accepts without error.
 */
using System;

namespace BELDERIX.IM.CH.TbDisplayTools.Symbols
{
    public static class XmlStaticVariables
    {
        public const string ROOT = "BELDERIX.DisplayDefinition";
        public static Version readerVersion = new Version("1.0.1");

        #region Symbol specific
        public const string SYMBOLKEY_VERSION = "Version";
        public const string SYMBOLKEY_TYPE = "Type";
        public const string SYMBOLKEY_DEFAULTNAME = "DefaultName";
        public const string SYMBOLKEY_SYMBOLINSTANCE = "SymbolInstance";
        #endregion
    }
}
