/*
 * Output formats for the mini export: ASCII, one Excel file, or split Excel.
 */
namespace BELDERIX.IM.CH.Wastewater.Functions
{
  internal enum VsaDssMiniExport
  {
    Ascii = 0,
    ExcelOne = 1,
    ExcelSplit = 2,
  }
}
