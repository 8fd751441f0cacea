/*
 * Geometry kinds line, point and area, each marked for display.
 */
using System;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.Data.Export.Excel.Enums
{
    [Flags]
    public enum GeomDataTypes
    {
        [Display]
        Linie,
        [Display]
        Punkt,
        [Display]
        Fläche,
    }
}
