/*
 * Replaces attributes that reference rows of other tables, given as TIDs, with the FIDs those rows
 * receive, before records go on to feature creation. Each record draws a FID from the FID getter,
 * registered under its TID in the shared TidFidResolver so that later records can resolve against
 * it. A record whose target has not arrived is held with a count of open references. Registering
 * the target's TID fills the value and, when the count reaches zero, queues the record to follow
 * the current one. When a referenced table ends or the transfer completes, open references become
 * null with a warning, and TableFinished is passed on only once a table has no records held.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DAL;
using Autodesk.Map.IM.Collections.Generic;
using EqualityComparers = Autodesk.Map.IM.Collections.Generic.EqualityComparers;
using BELDERIX.IM.CH.InterlisImport.ILI;
using ITF = BELDERIX.IM.CH.InterlisImport.ITF;
using ILI = BELDERIX.IM.CH.InterlisImport.ILI;

namespace BELDERIX.IM.CH.InterlisImport.FeatureCreator
{
	/// <summary>
	/// <see cref="IRecordHandler">Record handler</see> that resolves references to table extension classes table rows.
	/// </summary>
	public class TableReferenceResolver : AbstractRecordHandler
	{
		private TidFidResolver tidFidResolver;
		private IRecordHandler nextHandler;

		/// <summary>
		/// Supplies the FID for each incoming record; the field is cleared on disposal.
		/// </summary>
		private FidGetter fidGetter;

		/// <summary>
		/// For each referenced table, the references still waiting on one of its TIDs, keyed by
		/// TID. Several references can wait on the same TID.
		/// </summary>
		private HashMap<ILI.Table, MultiHashMap<object, UnresolvedTableReference, List<UnresolvedTableReference>>> unresolvedTableReferencesDictionaries =
			new HashMap<ILI.Table, MultiHashMap<object, UnresolvedTableReference, List<UnresolvedTableReference>>>();

		/// <summary>
		/// For each table, its records held back because at least one reference is still open.
		/// </summary>
		private MultiHashMap<ILI.Table, ITF.Record, List<ITF.Record>> waitingRecords =
			new MultiHashMap<ILI.Table, ITF.Record, List<ITF.Record>>(ContainerManipulators.ListManipulator<ITF.Record>.Instance);

		/// <summary>
		/// Open-reference count per held record, keyed by the record's own FID as found through its
		/// TID.
		/// </summary>
		private HashMap<long, int> fidToUnresolvedAttrCounter = new HashMap<long, int>();
		/// <summary>
		/// Records whose last open reference was filled during RegisterFidForTid. They are drained
		/// by GetResolvedRecords once the current record has been passed on.
		/// </summary>
		private List<ITF.Record> resolvedRecords = new List<ITF.Record>();

		/// <summary>
		/// Tables whose end has been signalled. A reference into one of these that cannot be
		/// resolved is nulled at once instead of being held.
		/// </summary>
		private Autodesk.Map.IM.Collections.Generic.HashSet<ILI.Table> finishedTables = new Autodesk.Map.IM.Collections.Generic.HashSet<ILI.Table>();

		public TableReferenceResolver(FidGetter fidGetter, TidFidResolver tidFidResolver, IRecordHandler nextHandler)
		{
			if (fidGetter == null)
			{
				throw new ArgumentNullException("fidGetter");
			}

			if (tidFidResolver == null)
			{
				throw new ArgumentNullException("tidFidResolver");
			}

			if (nextHandler == null)
			{
				throw new ArgumentNullException("nextHandler");
			}

			this.fidGetter = fidGetter;
			this.tidFidResolver = tidFidResolver;
			this.nextHandler = nextHandler;
		}

		/// <summary>
		/// Handles a single ITF record by resolving references to table extension classes, if any.
		/// </summary>
		/// <param name="record">An ITF record.</param>
		/// <exception cref="ArgumentNullException">Thrown if <paramref name="record"/> is 
		/// <c>null</c>.</exception>
		public override void HandleRecord(ITF.Record record)
		{
			FileProfiler.WriteRecordFunctionStart(GetType().Name + ".HandleRecord", 3);
			if (record == null)
			{
				throw new ArgumentNullException("record");
			}

			if (fidGetter == null)
				return;

			// The FID is drawn before any reference is checked. A held record therefore already
			// has its TID registered and can be the target of other records, and FeatureCreator
			// later reuses this FID.
			long fid = fidGetter.NextFid;

			try
			{
				// Remember mapping for future (or current) records
				RegisterFidForTid(record.Table, record.TID, fid);
			}
			catch (TidNotUniqueException ex)
			{
				// A duplicate TID is reported, but the record is still processed.
				OnErrorOccurred(record, ex.Message);
			}

			bool handleRecord = true;
			// Value replacements are gathered here and applied after the loop, so that
			// record.Attributes is not changed while it is being enumerated.
			var toRemove = new List<KeyValuePair<KeyValuePair<ILI.Attribute, object>, KeyValuePair<ILI.Attribute, object>>>();

			foreach (KeyValuePair<ILI.Attribute, object> pair in record.Attributes)
			{
				ILI.Attribute attribute = pair.Key;
				object tid = pair.Value;

				// Only non-null values of table-reference attributes are handled; everything else
				// passes through unchanged.
				if (tid == null || !(attribute.Type is ILI.Attributes.TableReference))
					continue;

				ILI.Attributes.TableReference tableRef = (ILI.Attributes.TableReference)attribute.Type;
				long refFid;

				// There are three outcomes. A known target replaces the TID with its FID. A target
				// table that is still open holds the reference and the record. A finished target
				// table without that TID sets the value to null with a warning.
				if (tidFidResolver.GetFidForTid(tableRef.Referenced, tid, out refFid))
				{
					KeyValuePair<ILI.Attribute, object> newPair = new KeyValuePair<ILI.Attribute, object>(pair.Key, refFid);
					toRemove.Add(new KeyValuePair<KeyValuePair<ILI.Attribute, object>, KeyValuePair<ILI.Attribute, object>>(pair, newPair));
				}
				else if (!finishedTables.Contains(tableRef.Referenced))
				{
					StoreUnresolvedTableReference(tableRef.Referenced, tid, record, pair);

					// One open reference is enough to hold back the whole record. It is forwarded
					// later from RegisterFidForTid, TableFinished or WaitForCompletion.
					handleRecord = false;
				}
				else
				{
					KeyValuePair<ILI.Attribute, object> newPair = new KeyValuePair<ILI.Attribute, object>(pair.Key, null);
					toRemove.Add(new KeyValuePair<KeyValuePair<ILI.Attribute, object>, KeyValuePair<ILI.Attribute, object>>(pair, newPair));
					OnWarningOccurred(record, string.Format(BELDERIX.IM.CH.InterlisImport.Properties.Resources.TableReferenceCouldNotBeResolved, attribute.Name));
				}
			}

			foreach (var pairs in toRemove)
			{
				record.Attributes.Remove(pairs.Key);
				record.Attributes.Add(pairs.Value);
			}

			if (handleRecord)
			{
				nextHandler.HandleRecord(record);
			}

			// Records completed by registering this record's TID are forwarded right after it, so
			// each follows the row it was waiting for.
			ICollection<ITF.Record> resolvedRecords = GetResolvedRecords();

			if (resolvedRecords.Count != 0)
			{
				// Collects each released record's table once, compared by reference, so that its
				// end can be rechecked.
				Autodesk.Map.IM.Collections.Generic.HashSet<ILI.Table> resolvedTables = new Autodesk.Map.IM.Collections.Generic.HashSet<ILI.Table>(EqualityComparers.ReferenceEqualityComparer<ILI.Table>.Instance);

				foreach (ITF.Record resolvedRec in resolvedRecords)
				{
					nextHandler.HandleRecord(resolvedRec);

					resolvedTables.Put(resolvedRec.Table);
				}

				// check finished tables
				foreach (ILI.Table resolvedTable in resolvedTables)
				{
					// A table still being read or with waiting records left stays open; otherwise
					// TableFinished is sent for it.
					if (!finishedTables.Contains(resolvedTable))
					{
						continue;
					}

					if (waitingRecords.ContainsKey(resolvedTable) && waitingRecords[resolvedTable].Count == 0)
					{
						// all waiting records for this class are resolved, so the 
						// table is finished
						nextHandler.TableFinished(resolvedTable);
					}
					else if (!waitingRecords.ContainsKey(resolvedTable))
					{
						nextHandler.TableFinished(resolvedTable);
					}
				}
			}
			FileProfiler.WriteRecordFunctionEnd(GetType().Name + ".HandleRecord", 3);
		}

		public override void TableFinished(ILI.Table table)
		{
			if (!finishedTables.Put(table))
			{
				// table has already been finished
				return;
			}

			MultiHashMap<object, UnresolvedTableReference, List<UnresolvedTableReference>> unresolvedTableReferencesDictionary;
			// No more rows of this table will arrive, so the references still held on it can never
			// be filled. Each is set to null with a warning, and its record is released once it
			// has no other open references.
			if (unresolvedTableReferencesDictionaries.GetAndRemove(table, out unresolvedTableReferencesDictionary))
			{
				foreach (object tid in unresolvedTableReferencesDictionary.Keys)
				{
					foreach (UnresolvedTableReference tableRef in unresolvedTableReferencesDictionary[tid])
					{
						tableRef.SetValue(null);
						OnWarningOccurred(tableRef.Record, string.Format(BELDERIX.IM.CH.InterlisImport.Properties.Resources.TableReferenceCouldNotBeResolved, tableRef.Attribute.Name));

						if (DecreaseUnresolvedAttrCounter(tableRef.Record))
						{
							waitingRecords.RemoveValue(tableRef.Record.Table, tableRef.Record);

							// All unresolved references of this record have been processed (and resolved
							// or ignored), so feed the record to the next consumer in the processor chain
							nextHandler.HandleRecord(tableRef.Record);

							// When the released record belongs to another table that now has no
							// held records, that table's end is passed on as well; the current
							// table is handled below.
							if (tableRef.Record.Table != table && (!waitingRecords.ContainsKey(tableRef.Record.Table) || waitingRecords[tableRef.Record.Table].Count == 0))
							{
								nextHandler.TableFinished(tableRef.Record.Table);
							}
						}
					}
				}
			}

			// E.g. if table B ends while two of its records still wait on table A, nothing is sent
			// for B yet. B's end is passed on from HandleRecord once the last of them is released.
			if (!waitingRecords.ContainsKey(table) || waitingRecords[table].Count == 0)
			{
				nextHandler.TableFinished(table);
			}
		}

		/// <summary>
		/// Tells the ReferenceResolver that the deserialization of a transfer file finished so that it can wait for all
		/// background threads to stop their work and return. After this has been called, all references to extension tables
		/// must be resolved.
		/// </summary>
		public override void WaitForCompletion()
		{
			// Every reference still open at the end of the transfer is nulled with a warning.
			// Records whose count drops to zero are released, and their table is finished when it
			// has no held records left.
			foreach (MultiHashMap<object, UnresolvedTableReference, List<UnresolvedTableReference>> dict in unresolvedTableReferencesDictionaries.Values)
			{
				foreach (object tid in dict.Keys)
				{
					foreach (UnresolvedTableReference unresolvedTableRef in dict[tid])
					{
						ITF.Record record = unresolvedTableRef.Record;
						unresolvedTableRef.SetValue(null);
						OnWarningOccurred(record, string.Format(BELDERIX.IM.CH.InterlisImport.Properties.Resources.TableReferenceCouldNotBeResolved, unresolvedTableRef.Attribute.Name));

						if (DecreaseUnresolvedAttrCounter(record))
						{
							nextHandler.HandleRecord(record);
							waitingRecords.RemoveValue(record.Table, record);

							if (waitingRecords[record.Table].Count == 0)
							{
								nextHandler.TableFinished(record.Table);
							}
						}
					}
				}
			}

			// Downstream completion is awaited only after all held records have been handled here.
			nextHandler.WaitForCompletion();
		}

		private void RegisterFidForTid(ILI.Table table, object tid, long fid)
		{
			tidFidResolver.RegisterFidForTid(table, tid, fid);

			MultiHashMap<object, UnresolvedTableReference, List<UnresolvedTableReference>> unresolvedReferences;
			ICollection<UnresolvedTableReference> values;

			// Filling a held reference stores the FID in the waiting record and lowers its count.
			// E.g. a record with two open references is queued only when the second target
			// arrives.
			if (unresolvedTableReferencesDictionaries.TryGetValue(table, out unresolvedReferences) &&
				unresolvedReferences.GetAndRemove(tid, out values))
			{
				foreach (UnresolvedTableReference value in values)
				{
					value.SetValue(fid);

					// Released records are queued instead of forwarded, so that they go out after
					// the record whose TID is being registered.
					if (DecreaseUnresolvedAttrCounter(value.Record))
					{
						// all unresolved table references of this record have been resolved
						resolvedRecords.Add(value.Record);

						waitingRecords.RemoveValue(value.Record.Table, value.Record);
					}
				}
			}
		}

		public void StoreUnresolvedTableReference(ILI.Table table, object tid, ITF.Record record, KeyValuePair<ILI.Attribute, object> attributePair)
		{
			// Holds the record under its own table and the reference under the referenced table
			// and TID, then raises the record's open-reference count.
			waitingRecords.PutValue(record.Table, record);

			UnresolvedTableReference unresolvedRef = new UnresolvedTableReference(record, attributePair);

			MultiHashMap<object, UnresolvedTableReference, List<UnresolvedTableReference>> dict;

			if (!unresolvedTableReferencesDictionaries.TryGetValue(table, out dict))
			{
				dict = new MultiHashMap<object, UnresolvedTableReference, List<UnresolvedTableReference>>(ContainerManipulators.ListManipulator<UnresolvedTableReference>.Instance);
				unresolvedTableReferencesDictionaries.Add(table, dict);
			}

			dict.PutValue(tid, unresolvedRef);
			IncreaseUnresolvedAttrCounter(record);
		}

		private void IncreaseUnresolvedAttrCounter(ITF.Record record)
		{
			int counter;
			long fid;
			// The counter is keyed by the record's own FID, registered at the start of
			// HandleRecord. It starts at 1 and grows by one for each further open reference.
			tidFidResolver.GetFidForTid(record.Table, record.TID, out fid);

			if (fidToUnresolvedAttrCounter.TryGetValue(fid, out counter))
			{
				counter += 1;
			}
			else
			{
				counter = 1;
			}

			fidToUnresolvedAttrCounter[fid] = counter;
		}

		private bool DecreaseUnresolvedAttrCounter(ITF.Record record)
		{
			int counter;
			long fid;
			tidFidResolver.GetFidForTid(record.Table, record.TID, out fid);

			// Returns true and drops the entry when the count reaches zero; otherwise the lowered
			// count is stored back. E.g. 2 becomes 1 and returns false, 1 becomes 0 and returns
			// true.
			if (fidToUnresolvedAttrCounter.GetAndRemove(fid, out counter))
			{
				counter -= 1;

				if (counter == 0)
				{
					return true;
				}
				else
				{
					this.fidToUnresolvedAttrCounter.Add(fid, counter);
					return false;
				}
			}
			else
			{
				// record has never been added to fidToUnresolvedAttrCounter map
				return true;
			}
		}

		private ICollection<ITF.Record> GetResolvedRecords()
		{
			// Hands over the queued list and starts a new one, so each released record is returned
			// only once.
			List<ITF.Record> result = this.resolvedRecords;
			this.resolvedRecords = new List<ITF.Record>();
			return result;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Interlocked.Exchange takes the FID getter and clears the field in one step, so
				// the getter is disposed by one call at most.
				IDisposable fidGetter = Interlocked.Exchange(ref this.fidGetter, null);

				if (fidGetter != null)
				{
					fidGetter.Dispose();
				}

				if (nextHandler != null)
				{
					nextHandler.Dispose();
				}
			}
		}
	}

	/// <summary>
	/// Remembers which attribute pair of a record is waiting, so that its value can later be
	/// replaced within the record.
	/// </summary>
	class UnresolvedTableReference
	{
		private ITF.Record record;
		private KeyValuePair<ILI.Attribute, object> attributePair;

		public UnresolvedTableReference(ITF.Record record, KeyValuePair<ILI.Attribute, object> attributePair)
		{
			if (record == null)
			{
				throw new ArgumentNullException("record");
			}

			this.record = record;
			this.attributePair = attributePair;
		}

		public ITF.Record Record
		{
			get { return record; }
		}

		public KeyValuePair<ILI.Attribute, object> AttributePair
		{
			get { return attributePair; }
		}

		public ILI.Attribute Attribute
		{
			get { return attributePair.Key; }
		}

		/// <summary>
		/// Swaps the stored pair in the record for one holding the FID or null, and keeps the new
		/// pair so that a later call removes the right entry.
		/// </summary>
		internal void SetValue(long? fid)
		{
			KeyValuePair<ILI.Attribute, object> newAttrPair = new KeyValuePair<ILI.Attribute, object>(Attribute, fid);
			Record.Attributes.Remove(attributePair);
			record.Attributes.Add(newAttrPair);
			this.attributePair = newAttrPair;
		}
	}
}
