/*
 * Holds compile-time string constants: a theme name, three key names, a symbol theme built from
 * the theme name, and five symbol field names.
 */
using System;

namespace BELDERIX.IM.DisplayTools.TemporaryLayer.Settings.IO
{
    /// <summary>
    /// Because these are const, their values are copied into every assembly that uses them, so
    /// changing one means rebuilding those assemblies.
    /// </summary>
    public static class SettingKeys
    {
        public const String THEMA           = "BELDERIX.DISPLAYTOOLS";
        public const String REPOPATH        = "REPOPATH";
        public const String LAST_USED_COLOR = "LAST_USED_COLOR";
        public const String ALLOW_USER_SYMBOLS = "ALLOW_USER_SYMBOLS";

        /// <summary>
        /// Resolves to "BELDERIX.DISPLAYTOOLS.SYMBOLS", so symbol entries sit under their own theme
        /// below THEMA.
        /// </summary>
        public const String SYMBOLTHEMA     = THEMA+".SYMBOLS";
        public const String SYMBOLKEY_NAME  = "Name";
        public const String SYMBOLKEY_TYPE  = "Type";
        public const String SYMBOLKEY_FILENAME = "FileName";
        public const String SYMBOLKEY_ISDEFAULT = "IsDefault";
        public const String SYMBOLKEY_COLOR = "Color";
    }
}
