/*
 * Turns each incoming ITF record into a database feature and hands it to the next feature handler.
 * The constructor records, for each feature class, which ILI tables map to it. HandleRecord looks
 * up topic, table and attribute names through the mapping and reuses a FID already registered for
 * the record's TID. It then copies attribute values, builds line and polygon geometry from line
 * sequences and sets the label definition for label classes. TableFinished drops the class's
 * cached geometry creator and reports the class finished only after its last mapped table has
 * ended; completion and disposal are passed down the chain.
 */
using System;
using System.Collections.Generic;
using Autodesk.Map.IM.Collections.Generic;
using EqualityComparers = Autodesk.Map.IM.Collections.Generic.EqualityComparers;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Graphic;
using ILIAttributes = BELDERIX.IM.CH.InterlisImport.ILI.Attributes;
using Autodesk.Map.IM.PlaneGeometry;
using Autodesk.Map.IM.Data.Provider;
using BELDERIX.IM.CH.InterlisImport.Mapper;
using BELDERIX.IM.CH.InterlisImport.ILI;
using ITF = BELDERIX.IM.CH.InterlisImport.ITF;
using ILI = BELDERIX.IM.CH.InterlisImport.ILI;

namespace BELDERIX.IM.CH.InterlisImport.FeatureCreator
{
	/// <summary>
	/// Creates features from ITF records.
	/// </summary>
	public class FeatureCreator : AbstractRecordHandler
	{
		private TBConnection connection;
		private Mapping mapping;
		private TidFidResolver tidFidResolver;
		/// <summary>
		/// One geometry builder per feature class. It is created on the first record with line
		/// sequences, using that class's tolerance and dimensions, and removed again in
		/// TableFinished.
		/// </summary>
		private HashMap<FeatureClass, GeometryCreator> geometryCreators;
		/// <summary>
		/// For each feature class, the ILI tables mapped to it that have not yet finished. Tables
		/// are compared by reference, so two distinct table objects count separately even if their
		/// contents are equal.
		/// </summary>
		private MultiHashMap<FeatureClass, ILI.Table, Autodesk.Map.IM.Collections.Generic.HashSet<ILI.Table>> fcFinishedMap;
		private IFeatureHandler nextHandler;

		/// <summary>
		/// Creates a new FeatureCreator.
		/// </summary>
		/// <param name="connection">The connection to the topobase database.</param>
		/// <param name="transfer">The scheme to get information from about the used features and feature classes.</param>
		/// <param name="mapping">The mapping between original [interlis] names and new topobase names.</param>
		/// <param name="tidFidResolver">Used to store and retrieve TID-FID mappings for resolving ITF record references.</param>
		/// <param name="nextHandler">The IFeatureHandler that gets the created features.</param>
		public FeatureCreator(TBConnection connection, ILI.Transfer transfer, Mapping mapping, TidFidResolver tidFidResolver, IFeatureHandler nextHandler)
		{
			if (connection == null)
			{
				throw new System.ArgumentNullException("connection");
			}

			if (transfer == null)
			{
				throw new System.ArgumentNullException("transfer");
			}

			if (mapping == null)
			{
				throw new System.ArgumentNullException("mapping");
			}

			if (tidFidResolver == null)
			{
				throw new System.ArgumentNullException("tidFidResolver");
			}

			if (nextHandler == null)
			{
				throw new System.ArgumentNullException("nextHandler");
			}

			this.connection = connection;
			this.geometryCreators = new HashMap<FeatureClass, GeometryCreator>();
			this.mapping = mapping;
			this.tidFidResolver = tidFidResolver;
			this.nextHandler = nextHandler;

			this.fcFinishedMap = new MultiHashMap<FeatureClass, ILI.Table, Autodesk.Map.IM.Collections.Generic.HashSet<ILI.Table>>(EqualityComparers.DefaultEqualityComparer<FeatureClass>.Instance,
																		   ContainerManipulators.HashSetManipulator<ILI.Table>.Instance,
																		   EqualityComparers.ReferenceEqualityComparer<ILI.Table>.Instance);

			foreach (ILI.Topic topic in transfer.Model.Topics)
			{
				TopicMapping topicMapping;
				// A topic without a mapping keeps the ILI table names as feature class names.
				if (!mapping.TryGetValue(topic.Name, out topicMapping))
					topicMapping = null;

				foreach (ILI.Table table in topic.Tables)
				{
					// Virtual tables are skipped, so they never count toward a class's pending
					// tables.
					if (table.IsVirtual)
						continue;

					string fcName = table.Name;
					TableMapping tableMapping;

					if (topicMapping != null && topicMapping.TryGetValue(table.Name, out tableMapping))
					{
						fcName = tableMapping.TopobaseName;
					}

					// When no feature class of that name is returned, the table is left out of the
					// tracking map.
					FeatureClass fc = connection.FeatureClasses[fcName];

					if (fc != null)
					{
						// Tables mapped to the same class accumulate; e.g. tables A and B both
						// mapped to class X give X -> {A, B}.
						fcFinishedMap.AddValue(fc, table);
					}
				}
			}
		}

		/// <summary>
		/// Handles a single ITF record by creating a feature and adding it to the topobase database.
		/// </summary>
		/// <param name="record">An ITF record.</param>
		/// <exception cref="ArgumentNullException">Thrown if <paramref name="record"/> is 
		/// <c>null</c>.</exception>
		public override void HandleRecord(ITF.Record record)
		{
			FileProfiler.WriteRecordFunctionStart(GetType().Name + ".HandleRecord", 4);
			if (record == null)
			{
				throw new System.ArgumentNullException("record");
			}

			TopicMapping topicMapping = null;
			TableMapping tableMapping = null;
			// Names start as the ILI names and are replaced only where a mapping exists. When no
			// table mapping is found, tableMapping stays null, which later turns off attribute
			// renaming and default values.
			string topicName = record.Table.FullName.Topic;
			string tableName = record.Table.FullName.Table;

			if (mapping.TryGetValue(topicName, out topicMapping))
			{
				topicName = topicMapping.TopobaseName;

				if (topicMapping.TryGetValue(tableName, out tableMapping))
				{
					tableName = tableMapping.TopobaseName;
				}
			}

			// A record for a class that does not exist is reported and dropped before any feature
			// is created.
			if (!connection.FeatureClasses.Contains(tableName))
			{
				OnErrorOccurred(record, string.Format(BELDERIX.IM.CH.InterlisImport.Properties.Resources.FeatureClassDoesNotExist, tableName));
				return;
			}

			FeatureClass fc = connection.FeatureClasses[tableName];

			Feature feat;
			long fid;

			// If an earlier stage such as TableReferenceResolver registered a FID for this TID,
			// the feature is created with that FID, so references that point at this TID match.
			// Otherwise the class assigns a new FID.
			if (tidFidResolver.GetFidForTid(record.Table, record.TID, out fid))
			{
				feat = fc.CreateFeature(fid);
			}
			else
			{
				feat = fc.CreateFeature();
				fid = feat.FID;
			}

			bool handleFeature = true;

			foreach (KeyValuePair<ILI.Attribute, object> pair in record.Attributes)
			{
				ILI.Attribute iliAttribute = pair.Key;
				object iliValue = pair.Value;

				string attrName = iliAttribute.Name;
				AttributeMapping attributeMapping = null;

				// An attribute without a mapping keeps its ILI name and gets no default value.
				if (tableMapping != null && tableMapping.TryGetValue(attrName, out attributeMapping))
				{
					attrName = attributeMapping.TopobaseName;
				}

				Autodesk.Map.IM.Data.Attribute toboAttribute = feat.Attributes[attrName];

				// An attribute missing from the class only raises a warning; the rest of the
				// record is still imported.
				if (toboAttribute == null)
				{
					OnWarningOccurred(record, string.Format(BELDERIX.IM.CH.InterlisImport.Properties.Resources.AttributeMissingInFeatureClassErrorMsg, attrName, fc.Name));
				}
				else
				{
					string defaultValue;

					if (attributeMapping != null)
					{
						defaultValue = attributeMapping.DefaultValue;
					}
					else
					{
						defaultValue = null;
					}

					// The conversion itself is left to the ILI attribute, which receives the raw
					// value and the mapped default value or null.
					iliAttribute.AssignTopobaseValue(connection, toboAttribute, iliValue, defaultValue);

					// get to the bottom of a domain reference chain
					ILIAttributes.AttributeType iliType = iliAttribute.Type;
					// Domain references can chain; the loop follows them down to the concrete type
					// so that the Coord3D check below sees it.
					while (iliType is ILIAttributes.DomainReference)
					{
						iliType = ((ILIAttributes.DomainReference)iliType).Referenced.Type;
					}

					// For a point class with a Z column, a three-component coordinate also writes
					// its height into Z; e.g. {2600000.0, 1200000.0, 450.5} sets Z to 450.5.
					// Two-component coordinates leave Z unchanged.
					if (iliType is ILIAttributes.Coord3D && toboAttribute.DbDataType == DbDataType.Double && feat.FeatureClass.Type == FeatureClassType.Point && iliValue != null && iliValue.GetType().Name.Equals("Double[]") && feat.Attributes.Contains("Z"))
					{
						double[] coords = (double[])iliValue;

						if (coords.Length == 3)
						{
							feat.Attributes["Z"].Value = coords[2];
						}
					}
				}
			}

			// Every line or polygon attribute of the table is collected first, keyed by its ILI
			// name and paired with its target name and geometry kind.
			if (record.LineSequences != null && record.LineSequences.Count > 0)
			{
				// line sequences to geometry
				Dictionary<string, KeyValuePair<string, FeatureClassType>> linesSeqNames = new Dictionary<string, KeyValuePair<string, FeatureClassType>>();

				foreach (ILI.Attribute attr in record.Table.Attributes)
				{
					ILIAttributes.AttributeType type = attr.Type;

					while (type is ILIAttributes.DomainReference)
					{
						type = ((ILIAttributes.DomainReference)type).Referenced.Type;
					}

					if (type.GeometryType == FeatureClassType.Line || type.GeometryType == FeatureClassType.Polygon)
					{
						string name = attr.Name;
						AttributeMapping attributeMapping;

						if (tableMapping != null && tableMapping.TryGetValue(name, out attributeMapping))
						{
							name = attributeMapping.TopobaseName;
						}

						linesSeqNames.Add(attr.Name, new KeyValuePair<string, FeatureClassType>(name, type.GeometryType));
					}
				}

				{
					// A table-mapping entry under the empty key adds one more line attribute.
					// Dictionary.Add throws if its original name matches an attribute already
					// collected.
					AttributeMapping attributeMapping;
					if (tableMapping != null && tableMapping.TryGetValue(string.Empty, out attributeMapping))
					{
						linesSeqNames.Add(attributeMapping.OriginalName, new KeyValuePair<string, FeatureClassType>(attributeMapping.TopobaseName, FeatureClassType.Line));
					}
				}

				GeometryCreator createdCreator;

				foreach (string lineSeqName in linesSeqNames.Keys)
				{
					// The lookup sits inside the loop, but at most one creator is made per class,
					// and it is reused across records until TableFinished.
					if (!geometryCreators.TryGetValue(fc, out createdCreator))
					{
						createdCreator = new GeometryCreator(Tolerance.CreateFromSDOTolerance(fc.Tolerance), fc.Dimensions);

						geometryCreators.Add(fc, createdCreator);
					}

					Geometry geom = null;

					IList<ITF.LineSequence> lineSequence;

					// An attribute without line sequences in this record is skipped, and its
					// geometry is left unset.
					record.LineSequences.TryGetValue(lineSeqName, out lineSequence);

					if (lineSequence != null)
					{
						string comment = "";
						Autodesk.Map.IM.Data.Attribute feature;

						switch (linesSeqNames[lineSeqName].Value)
						{
							case FeatureClassType.Line:
								geom = createdCreator.BuildLineString(lineSequence, ref comment);

								break;
							case FeatureClassType.Polygon:
								// If no polygon can be built, the sequences are built as a line
								// string and its points become the polygon ring. If that also
								// yields nothing, geom stays null and null is still assigned
								// below.
								geom = createdCreator.BuildPolygon(lineSequence);

								if (geom == null)
								{
									LineString lineString = createdCreator.BuildLineString(lineSequence, ref comment);

									if (lineString != null)
									{
										List<LinePoint> points = new List<LinePoint>();

										IEnumerator<LinePoint> enumerator = lineString.GetEnumerator();
										enumerator.Reset();
										while (enumerator.MoveNext())
										{
											points.Add(enumerator.Current);
										}

										geom = new Polygon(points);
									}
								}

								break;
							default:
								// Only Line and Polygon entries are collected above, so this
								// rejects any other kind.
								throw new NotSupportedException();
						}

						// A missing target attribute only raises a warning, and the feature is
						// still passed on.
						feature = feat.Attributes[linesSeqNames[lineSeqName].Key];

						if (feature == null)
						{
							OnWarningOccurred(record, string.Format(BELDERIX.IM.CH.InterlisImport.Properties.Resources.AttributeMissingInFeatureClassErrorMsg, linesSeqNames[lineSeqName].Key, fc.Name));
						}
						else
						{
							feature.Value = geom;
						}
					}
				}
			}



			// A label feature whose LABEL_DEF_ID the record did not set gets the label definition
			// whose name matches the ILI table name, ignoring case. Without a match the field is
			// left as it is.
			if (feat.FeatureClass.Type == FeatureClassType.Label)
			{
				if (feat.Attributes["LABEL_DEF_ID"] != null && !feat.Attributes["LABEL_DEF_ID"].Modified)
				{
					string labelDefName;
					labelDefName = record.Table.Name;

					for (Int32 i = 0; i < feat.FeatureClass.LabelDefinitions.Count; ++i)
					{
						if (string.Equals(feat.FeatureClass.LabelDefinitions[i].Name, labelDefName, StringComparison.OrdinalIgnoreCase))
						{
							feat.Attributes["LABEL_DEF_ID"].Value = feat.FeatureClass.LabelDefinitions[i].ID;

							break;
						}
					}
				}
			}

			if (handleFeature)
			{
				nextHandler.HandleFeature(feat);
			}
			FileProfiler.WriteRecordFunctionEnd(GetType().Name + ".HandleRecord", 4);
		}

		/// <summary>
		/// Removes resources for all FeatureClasses the Table maps to.
		/// </summary>
		/// <param name="table"></param>
		public override void TableFinished(ILI.Table table)
		{
			// The class is found the same way as in HandleRecord, so records and their table's end
			// resolve to the same feature class.
			string topicName = table.FullName.Topic;
			string tableName = table.FullName.Table;

			TopicMapping topicMapping;
			if (mapping.TryGetValue(topicName, out topicMapping))
			{
				topicName = topicMapping.TopobaseName;

				TableMapping tableMapping;
				if (topicMapping.TryGetValue(tableName, out tableMapping))
				{
					tableName = tableMapping.TopobaseName;
				}
			}

			if (connection.FeatureClasses.Contains(tableName))
			{
				FeatureClass fc = connection.FeatureClasses[tableName];
				// Removing the creator means the next table mapped to this class starts with a
				// fresh one.
				geometryCreators.Remove(fc);
				fcFinishedMap.DeleteValue(fc, table);

				// The class is reported finished only when its last tracked table ends. E.g. with
				// X -> {A, B}, finishing A leaves {B} and nothing is sent; finishing B empties the
				// set and FeatureClassFinished(X) follows.
				if (fcFinishedMap.ValueCountOf(fc) == 0)
				{
					nextHandler.FeatureClassFinished(fc);
				}
			}
		}

		/// <summary>
		/// Tells the FeatureCreator that the deserialization of a transfer file finished so that it can wait for all
		/// background threads to stop their work and return.
		/// </summary>
		public override void WaitForCompletion()
		{
			// Nothing is queued here, so completion simply waits on the downstream handler.
			nextHandler.WaitForCompletion();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Disposing this creator also disposes the next handler in the chain.
				if (nextHandler != null)
				{
					((IDisposable)nextHandler).Dispose();
				}
			}
		}
	}
}
