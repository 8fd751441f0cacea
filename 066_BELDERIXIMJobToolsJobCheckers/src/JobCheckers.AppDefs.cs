/*
 * Flags for how imported check assignments are applied: replacing or adding.
 */
using System;

namespace BELDERIX.IM.JobTools.JobCheckers
{
    [Flags]
    public enum ImportMode
    {
        Replace = 0x1,
        Add = 0x2
    }
}
