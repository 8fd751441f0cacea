/*
 * Compares two attribute collections over a fixed list of attribute names. Each name is handed to
 * the comparer that the context's factory returns for Attribute, and the outcomes become child
 * results. A name missing from either side is passed as null, so the per-attribute comparer
 * decides how absence compares.
 */
using System.Linq;
using Autodesk.Map.IM.Data;
using Attribute = Autodesk.Map.IM.Data.Attribute;
using BELDERIX.API.Core.Comparison;

namespace BELDERIX.IM.API.Comparison;

public sealed class DiffMapAttributesComparer : IDiffComparer
{
    public DiffMapAttributesComparer(IEnumerable<string> comparableAttributeNames)
    {
        if (comparableAttributeNames is null)
        {
            throw new ArgumentNullException(nameof(comparableAttributeNames));
        }

        // Copies the names, so later changes to the caller's sequence have no effect. Duplicate
        // names are kept and compared twice.
        this.comparableAttributeNames.AddRange(comparableAttributeNames);
    }

    public DiffResult Diff<T>(IDiffContext context, T first, T second, Type objectType, string comparedFieldName)
    {
        // Inputs that are not Attributes become null. The result is typed as Attributes whatever
        // objectType is passed.
        return DiffInternal(context, first as Attributes, second as Attributes, comparedFieldName);
    }

    private DiffResult DiffInternal(IDiffContext context, Attributes first, Attributes second, string comparedFieldName)
    {
        var result = new DiffResult(first, second, typeof(Attributes), comparedFieldName, false);

        if (first is null && second is null)
        {
            result.AreEqual = true;

            return result;
        }

        var attributeType = typeof(Attribute);
        // The attribute comparer is looked up once per call and reused for every name.
        var diffComparer = context.DiffComparerFactory.FindDiffComparer(attributeType);
        foreach (var attributeName in comparableAttributeNames)
        {
            var attributeResult = diffComparer.Diff(context, GetAttribute(first, attributeName), GetAttribute(second, attributeName), attributeType, attributeName);
            result.AddChildResult(attributeResult);
        }

        // With no names configured, no children are added. The count check then makes the result
        // equal even when only one collection is null.
        result.AreEqual = result.ChildResults.Count() == 0 || result.ChildResults.All(result => result.AreEqual);

        return result;
    }

    private Attribute GetAttribute(Attributes attributes, string attributeName)
    {
        // Checks Contains before using the indexer, so an absent name yields null.
        if (attributes is null || !attributes.Contains(attributeName))
        {
            return null;
        }

        return attributes[attributeName];
    }

    private readonly List<string> comparableAttributeNames = new();
}
