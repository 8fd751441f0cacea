/*
 * Carries the factory through a diff; the setter allows swapping the factory between runs.
 */
namespace BELDERIX.API.Core.Comparison
{
	public interface IDiffContext
	{
		IDiffComparerFactory DiffComparerFactory { get; set; }
	}
}
