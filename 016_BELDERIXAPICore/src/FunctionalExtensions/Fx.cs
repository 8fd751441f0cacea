/*
 * Static shortcuts that build the functional helper values and turn two- or three-argument
 * functions into chains of one-argument functions.
 */
using System;
using System.Collections.Generic;

namespace BELDERIX.API.Core.FunctionalExtensions;

/// <summary>
/// Factory functions of the functional helpers.
/// </summary>
public static class Fx
{
	public static None FxNone => None.Default;

	public static None None => None.Default;

	public static Some<T> Some<T>(T value) => new Some<T>(value);

	public static Unit Unit() => default;

	public static IEnumerable<T> ParamsList<T>(params T[] items) => items;

	/// <summary>
	/// Curry((a, b) =&gt; a + b)(2)(3) calls the function once with 2 and 3 and gives 5.
	/// </summary>
	public static Func<T1, Func<T2, R>> Curry<T1, T2, R>(Func<T1, T2, R> func) => t1 => t2 => func(t1, t2);

	public static Func<T1, Func<T2, Func<T3, R>>> Curry<T1, T2, T3, R>(Func<T1, T2, T3, R> func) => t1 => t2 => t3 => func(t1, t2, t3);
}
