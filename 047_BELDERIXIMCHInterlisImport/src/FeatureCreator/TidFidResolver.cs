using Autodesk.Map.IM.Collections.Generic;
using BELDERIX.IM.CH.InterlisImport.ILI;

namespace BELDERIX.IM.CH.InterlisImport.FeatureCreator
{
	/// <summary>
	/// Maps TIDs from interlis transfer files to FIDs in the topobase database.
	/// </summary>
	public class TidFidResolver
	{
		/// <summary>
		/// One inner map per Interlis table, so equal TIDs in different tables never collide.
		/// </summary>
		private HashMap<Table, HashMap<object, long>> tidToFidCache = new HashMap<Table, HashMap<object, long>>();

		/// <summary>
		/// Gets the topobase FID for a given TID.
		/// </summary>
		/// <param name="table">A table of the interlis model.</param>
		/// <param name="tid">The TID of the table row to search the FID for.</param>
		/// <param name="fid">(Out) The found FID or -1.</param>
		/// <returns><c>true</c> if the FID was found, <c>false</c> otherwise.</returns>
		public bool GetFidForTid(Table table, object tid, out long fid)
		{
			if (table == null)
			{
				throw new System.ArgumentNullException("table");
			}

			if (tid == null)
			{
				throw new System.ArgumentNullException("tid");
			}

			HashMap<object, long> cache;

			if (tidToFidCache.TryGetValue(table, out cache))
			{
				return cache.TryGetValue(tid, out fid);
			}

			// Fixed out value when the table has no registrations yet; callers that ignore the
			// return value get -1.
			fid = -1;
			return false;
		}

		/// <summary>
		/// Registers a TID-FID mapping
		/// </summary>
		/// <param name="table">The table the TID belongs to.</param>
		/// <param name="tid">The TID of the table row.</param>
		/// <param name="fid">The topobase FID of the table row.</param>
		/// <exception cref="TidNotUniqueException">Thrown if the TID isn't unique.</exception>
		public void RegisterFidForTid(Table table, object tid, long fid)
		{
			if (table == null)
			{
				throw new System.ArgumentNullException("table");
			}

			if (tid == null)
			{
				throw new System.ArgumentNullException("tid");
			}


			HashMap<object, long> cache;

			if (!tidToFidCache.TryGetValue(table, out cache))
			{
				cache = new HashMap<object, long>();
				tidToFidCache.Put(table, cache);
			}

			// A false return from Put means the TID is already mapped in this table; the first FID
			// is kept and the duplicate is reported.
			if (!cache.Put(tid, fid))
			{
				throw new TidNotUniqueException(table, tid);
			}
		}
	}
}
