/*
 * Holds the string keys for this tool's settings: one theme for general values (repository path,
 * last used colour, user symbol flag), and another theme whose field keys name the parts of a
 * symbol definition.
 */
using System;
namespace BELDERIX.IM.CH.TbDisplayTools.Settings.IO
{
    public static class SettingKeys
    {
        public const string THEMA = "BELDERIX.DISPLAYTOOLS";

        public const string REPOPATH = "REPOPATH";

        public const string LAST_USED_COLOR = "LAST_USED_COLOR";

        public const string ALLOW_USER_SYMBOLS = "ALLOW_USER_SYMBOLS";

        public const string SYMBOLTHEMA = "BELDERIX.DISPLAYTOOLS.SYMBOLS";

        public const string SYMBOLKEY_NAME = "Name";

        public const string SYMBOLKEY_TYPE = "Type";

        public const string SYMBOLKEY_FILENAME = "FileName";

        public const string SYMBOLKEY_ISDEFAULT = "IsDefault";

        public const string SYMBOLKEY_COLOR = "Color";
    }
}
