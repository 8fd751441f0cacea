/*
 * The contract every comparer implements: compare two values and return a result tree for the
 * named field.
 */
namespace BELDERIX.API.Core.Comparison
{
	public interface IDiffComparer
	{
		DiffResult Diff<T>(IDiffContext context, T first, T second, System.Type objectType, string comparedFieldName);
	}
}
