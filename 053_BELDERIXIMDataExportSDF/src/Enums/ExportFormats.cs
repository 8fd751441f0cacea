/*
 * Formats the export can write; NotSupported marks unrecognized format names.
 */
namespace BELDERIX.IM.Data.Export.SDF.Enums
{
    public enum ExportFormats
    {
        SDF,
        SHP,
        NotSupported
    }
}
