/*
 * A read-write view of one diff node and its children. The IsIgnored flag from DiffResult is not
 * part of this interface.
 */
using System;
using System.Collections.Generic;

namespace BELDERIX.API.Core.Comparison
{
	public interface IDiffResult
	{
		Type ObjectType { get; set; }
		string ComparedFieldName { get; set; }
		bool AreEqual { get; set; }
		object First { get; set; }
		object Second { get; set; }
		IEnumerable<IDiffResult> ChildResults { get; }
	}
}
