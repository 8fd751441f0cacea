/*
 * Pipeline stage that attaches geometry from virtual child tables to the records of their parent
 * table. Records of a table that has virtual child tables are held in a cache keyed by table and
 * TID instead of being passed on. Records of a virtual table have their line sequences appended to
 * the held parent. Records of other child tables gain a parent reference attribute. Everything
 * else goes straight to the next handler. TableFinished releases a parent table's held records
 * once all of its virtual child tables are finished, and WaitForCompletion releases whatever is
 * still held.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Autodesk.Map.IM.Collections.Generic;
using BELDERIX.IM.CH.InterlisImport.ILI;
using BELDERIX.IM.CH.InterlisImport.ILI.Attributes;
using BELDERIX.IM.CH.InterlisImport.ITF;
using Table = BELDERIX.IM.CH.InterlisImport.ILI.Table;

namespace BELDERIX.IM.CH.InterlisImport.FeatureCreator
{
	/// <remarks>
	/// Since this class holds its unresolved parent records (which are in fact base table records)
	/// it is a per default a filtering record handler.
	/// </remarks>
	public class GeometryResolver : AbstractRecordHandler
	{
		private IRecordHandler nextHandler;

		/// <summary>
		/// Held parent records, grouped by table and keyed by TID; a table's entry is removed when
		/// its records are released in TableFinished.
		/// </summary>
		private HashMap<Table, HashMap<object, Record>> unresolvedParentRecordsCache = new HashMap<Table, HashMap<object, Record>>();

		/// <summary>
		/// Lazily filled per table in HasVirtualChildTables, so TableFinished only knows the
		/// virtual children of parent tables whose records have already passed through.
		/// </summary>
		private MultiHashMap<Table, Table, List<Table>> virtualChildTablesCache =
			new MultiHashMap<Table, Table, List<Table>>(ContainerManipulators.ListManipulator<Table>.Instance);

		/// <summary>
		/// Tables whose TableFinished has arrived; a parent is released only when every virtual
		/// child is in here.
		/// </summary>
		private Autodesk.Map.IM.Collections.Generic.HashSet<Table> finishedTables = new Autodesk.Map.IM.Collections.Generic.HashSet<Table>();
		
		public GeometryResolver(IRecordHandler nextHandler)
		{
			if (nextHandler == null) throw new ArgumentNullException("nextHandler");
			this.nextHandler = nextHandler;
		}
		
		public override void HandleRecord(Record record)
		{
			FileProfiler.WriteRecordFunctionStart(GetType().Name + ".HandleRecord", 2);
			// A parent record must arrive before any virtual child record that points to it,
			// otherwise the lookup below fails.
			if (HasVirtualChildTables(record))
			{
				StoreParentRecord(record);
			}
			else if (record.Table.IsVirtual)
			{
				Record parentRecord;
				if (RetrieveParentRecord(record.Table.ParentTable, record.ParentTID, out parentRecord))
				{
					foreach (KeyValuePair<string, IList<LineSequence>> lsPair in record.LineSequences)
					{
						// Sequences are merged per key: if the parent has 2 sequences under a key
						// and the child brings 3 for the same key, the parent ends up with 5.
						if (parentRecord.LineSequences.ContainsKey(lsPair.Key))
						{
							((List<LineSequence>)parentRecord.LineSequences[lsPair.Key]).AddRange(lsPair.Value);
						}
						else
						{
							parentRecord.LineSequences.Add(lsPair);
						}
					}
				}
				else
				{
					// Raises the error event; unless a handler marks it handled, OnErrorOccurred
					// throws and the import stops.
					OnErrorOccurred(
						record,
						string.Format(Properties.Resources.ParentRecordToStoreGeometryNotFound, record.ParentTID, record.Table.ParentTable.FullName));
				}
			}
			else if (record.Table.HasParentTid)
			{
				// Child tables keep a reference to their parent table. This is in fact a "only"
				// UML representation of the foreign key relation because
				// child tables typically do not have a target attribute in their table definition.
				TableReference tableRef = new TableReference(record.Table.ParentTable.Name);
				tableRef.Referenced = record.Table.ParentTable;
				// Adds a synthetic attribute that references the parent table and carries the
				// parent TID as its value.
				ILI.Attribute attribute = new ILI.Attribute("FID_PARENT", tableRef, false, null);
				KeyValuePair<ILI.Attribute, object> attrPair = new KeyValuePair<ILI.Attribute, object>(attribute, record.ParentTID);
				record.Attributes.Add(attrPair);
				
				nextHandler.HandleRecord(record);
			}
			else
			{
				nextHandler.HandleRecord(record);
			}
			FileProfiler.WriteRecordFunctionEnd(GetType().Name + ".HandleRecord", 2);
		}

		private bool HasVirtualChildTables(Record record)
		{
			ICollection<Table> virtualChildTables;
			if (!virtualChildTablesCache.TryGetValue(record.Table, out virtualChildTables))
			{
				virtualChildTables = record.Table.VirtualChildTables;
				virtualChildTablesCache.Add(record.Table, virtualChildTables);
			}
			return virtualChildTables.Count > 0;
		}

		private void StoreParentRecord(Record parentRecord)
		{
			HashMap<object, Record> records;
			if (!unresolvedParentRecordsCache.TryGetValue(parentRecord.Table, out records))
			{
				records = new HashMap<object, Record>();
				unresolvedParentRecordsCache.Add(parentRecord.Table, records);
			}
			// Cached by TID so virtual child records can find their parent through
			// RetrieveParentRecord.
			records.Put(parentRecord.TID, parentRecord);
		}
		
		private bool RetrieveParentRecord(Table table, object tid, out Record parentRecord)
		{
			HashMap<object, Record> records;
			if (unresolvedParentRecordsCache.TryGetValue(table, out records))
			{
				return records.TryGetValue(tid, out parentRecord);
			}
			parentRecord = null;
			return false;
		}

		/// <summary>
		/// Example: parent P has virtual children V1 and V2. Finishing V1 leaves P held because V2
		/// is missing; finishing V2 releases P's records and then finishes P downstream.
		/// </summary>
		public override void TableFinished(Table table)
		{
			finishedTables.Put(table);
			bool readyToHandleParents = true;
			Table parentTable = table.ParentTable;
			if (parentTable != null)
			{
				ICollection<Table> virtualChildTables;
				if (virtualChildTablesCache.TryGetValue(parentTable, out virtualChildTables))
				{
					foreach (Table child in virtualChildTables)
					{
						if (!finishedTables.Contains(child))
						{
							readyToHandleParents = false;
						}
					}
				}
				if (readyToHandleParents)
				{
					HashMap<object, Record> parentRecordsDictionary;
					// GetAndRemove makes the release happen once; a later finish of another child
					// finds nothing to release.
					if (unresolvedParentRecordsCache.GetAndRemove(parentTable, out parentRecordsDictionary))
					{
						foreach (Record parentRecord in parentRecordsDictionary.Values)
						{
							nextHandler.HandleRecord(parentRecord);
						}
						nextHandler.TableFinished(parentTable);
					}
				}
			}
			// A table that still holds records, or a virtual table whose records never travel
			// downstream, is not reported finished here; held tables get their finish when
			// released.
			if (!unresolvedParentRecordsCache.ContainsKey(table) && !table.IsVirtual)
			{
				nextHandler.TableFinished(table);
			}
		}

		public override void WaitForCompletion()
		{
			// Releases tables whose virtual children never all finished, each followed by its
			// TableFinished, before waiting on the rest of the chain.
			foreach (Table remaining in unresolvedParentRecordsCache.Keys)
			{
				foreach (Record record in unresolvedParentRecordsCache[remaining].Values)
				{
					nextHandler.HandleRecord(record);
				}
				nextHandler.TableFinished(remaining);
			}
			nextHandler.WaitForCompletion();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (nextHandler != null)
				{
					nextHandler.Dispose();
				}
			}
		}
	}
}
