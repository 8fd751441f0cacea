/*
 * Compares two values as map attributes by their Value. Values that are not Attribute count as
 * null, and two nulls are equal. If only one side is null, the pair is unequal and the other
 * side's value is reported. Otherwise object.Equals decides.
 */
using Attribute = Autodesk.Map.IM.Data.Attribute;
using BELDERIX.API.Core.Comparison;

namespace BELDERIX.IM.API.Comparison;

public sealed class DiffMapAttributeComparer : IDiffComparer
{
    public DiffResult Diff<T>(IDiffContext context, T first, T second, Type objectType, string comparedFieldName)
    {
        var firstAttribute = first as Attribute;
        var secondAttribute = second as Attribute;

        if (firstAttribute is null && secondAttribute is null)
        {
            return new DiffResult(null, null, objectType, comparedFieldName, true);
        }

        if (firstAttribute is null)
        {
            return new DiffResult(null, secondAttribute.Value, objectType, comparedFieldName, false);
        }

        if (secondAttribute is null)
        {
            return new DiffResult(firstAttribute.Value, null, objectType, comparedFieldName, false);
        }

        // object.Equals compares the boxed values, so an int 5 and a long 5 compare as unequal.
        return new DiffResult(firstAttribute.Value, secondAttribute.Value, objectType, comparedFieldName, Equals(firstAttribute.Value, secondAttribute.Value));
    }
}
