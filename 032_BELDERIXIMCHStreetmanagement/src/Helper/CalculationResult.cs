/*
 * Outcome codes of calculations; ToManyValues is 0, the default value.
 */
namespace BELDERIX.IM.CH.Streetmanagement.Helper
{
    enum CalculationResult
    {
        ToManyValues,
        ValuesMissing,
        Ok,
        Error
    }
}
