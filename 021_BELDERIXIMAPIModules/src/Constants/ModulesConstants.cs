using System.Collections.Generic;

namespace BELDERIX.IM.API.Modules.Constants
{
    /// <summary>
    /// The ribbon tabs the module panels can be placed on: tab id -> (tab name, tab title).
    /// </summary>
    public static class ModulesConstants
    {
        public static readonly Dictionary<string, (string, string)> RIBBON_TABS = new Dictionary<string, (string, string)>
        {
            { "TAB_ID_GB_BOXTOOLS", ("BOXtools", "BOXtools") },
            { "TAB_ID_GB_CH_TOOLS", ("CH Tools", "CH Tools") },
            { "TAB_ID_GB_LABELS", ("Labels", "Labels") },
        };
    }
}
