using System;

namespace BELDERIX.API.Core.FunctionalExtensions;

/// <summary>
/// The result of a function that has nothing to return.
/// </summary>
[Serializable]
public struct Unit
{
}
