/*
 * Import options as bit flags, so Replace and Add can be combined.
 */
using System;

namespace BELDERIX.IM.CH.JobCheckers
{
    [Flags]
    public enum ImportMode
    {
        Replace = 1,
        Add = 2
    }
}
