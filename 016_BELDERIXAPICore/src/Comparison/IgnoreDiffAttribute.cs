/*
 * Marker attribute; DiffDefaultComplexTypeComparer leaves out properties that carry it, including
 * inherited ones.
 */
using System;

namespace BELDERIX.API.Core.Comparison
{
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class IgnoreDiffAttribute : Attribute
	{
	}
}
