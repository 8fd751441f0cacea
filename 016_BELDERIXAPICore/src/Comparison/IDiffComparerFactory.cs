/*
 * Resolves the comparer for a given type; comparers call it to handle nested values.
 */
using System;

namespace BELDERIX.API.Core.Comparison
{
	public interface IDiffComparerFactory
	{
		IDiffComparer FindDiffComparer(Type type);
	}
}
