using System.Collections.Generic;
using System.Linq;
using BELDERIX.API.Core.Linq;

namespace BELDERIX.IM.API.Data
{
	public static class FidExtensions
	{
		/// <summary>
		/// Erstellt mehrere in OR verbundene in(...)-Teile mit jeweils maximal chunkSize Fids
		/// </summary>
		/// <param name="fids">Die zu verarbeitenden FIDs</param>
		/// <param name="chunkSize">
		/// In wie große Teile die Liste zerteilt werden soll.
		/// </param>
		public static string BuildUnlimitedFIDInJoin(this IEnumerable<long> fids, int chunkSize)
		{
			// Materializes the sequence once so it is not enumerated twice. An array is reused as
			// it is.
			var enumerable = fids as long[] ?? fids?.ToArray();
			if (fids == null || enumerable.Any() == false)
				return string.Empty;

			var result = new List<string>();

			// Example: FIDs 1..5 with chunkSize 2 give "FID in (1,2) or FID in (3,4) or FID in
			// (5)".
			foreach (var block in EnumerableOfTExtensions.Chunk(enumerable, chunkSize))
				result.Add("FID in (" + string.Join(",", block) + ")");

			return string.Join(" or ", result);
		}
	}
}
