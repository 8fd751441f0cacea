/*
 * Three answers to a save question: Yes, No and SaveAs.
 */
namespace BELDERIX.IM.API.Licensing.Enums;

internal enum SaveMessageResult
{
    Yes,
    No,
    SaveAs
}
