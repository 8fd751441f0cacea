/*
 * Geometry output layouts, WKT text or per-point coordinate columns; Invalid has no converter.
 */
using System;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.Data.Export.Excel.Enums
{
    [Flags]
    public enum GeomDataFormats
    {
        [Display]
        WKT2D,
        [Display]
        WKT3D,
        [Display]
        PunktXY,
        [Display]
        PunktXYZ,
        Invalid
    }
}
