using System;

namespace BELDERIX.API.Core.FunctionalExtensions;

/// <summary>
/// The absent value; converts implicitly to an empty Option of any type.
/// </summary>
[Serializable]
public struct None
{
	public static readonly None Default = new None();

	public override string ToString() => "None";
}
