// Stand-in for Autodesk.Windows.RibbonItemResizeStyles: how a ribbon item shrinks when space is short.
using System;

namespace Autodesk.Windows
{
    [Flags]
    public enum RibbonItemResizeStyles
    {
        None = 0,
        NoText = 1,
        HideText = 2,
        NoResize = 4,
    }
}
