/*
 * Feature handler that drops a feature class's spatial index the first time one of its features
 * passes through, and recreates it once that class or the whole run is complete. The set of
 * classes with dropped indices is shared by all paths and guarded by a lock on the set itself.
 * Recreation waits for the next handler to drain that class first. If the database rejects the
 * index because of invalid geometries, the listed features are copied to an error feature class,
 * their geometry is set to null, and index creation is retried. Dispose recreates any indices
 * still dropped.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

using Autodesk.Map.IM.Collections.Generic;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DAL;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Exception.DbException;
using BELDERIX.IM.CH.InterlisImport.API;
using log4net;


namespace BELDERIX.IM.CH.InterlisImport.FeatureCreator
{
	/// <summary>
	/// Disables the creation of any spatial index until the process is finished.
	/// The disabling keeps the amount ordered write requests low for the spatial
	/// index.
	/// </summary>
	public class IndexDisabler : AbstractFeatureHandler
	{
		private readonly IFeatureHandler next;
		/// <summary>
		/// Feature classes whose spatial index is currently dropped; entries are added in
		/// DisableIndicesIfNecessary and removed only after the index has been recreated.
		/// </summary>
		private readonly Autodesk.Map.IM.Collections.Generic.HashSet<FeatureClass> disabledSpatialIndices;

		public IndexDisabler(IFeatureHandler next)
		{
			if (next == null) throw new ArgumentNullException("next");
			this.next = next;
			this.disabledSpatialIndices = new Autodesk.Map.IM.Collections.Generic.HashSet<FeatureClass>();
		}

		public override void FeatureClassFinished(FeatureClass featureClass)
		{
			next.FeatureClassFinished(featureClass);
		}

		public override void HandleFeature(Feature feature)
		{
			FileProfiler.WriteRecordFunctionStart(GetType().Name + ".HandleFeature", 8);

			DisableIndicesIfNecessary(feature.FeatureClass);
			FileProfiler.WriteRecordFunctionStart(next.GetType().Name + ".HandleFeature", 9);
			next.HandleFeature(feature);
			FileProfiler.WriteRecordFunctionEnd(next.GetType().Name + ".HandleFeature", 9);
			
			FileProfiler.WriteRecordFunctionEnd(GetType().Name + ".HandleFeature", 8);
		}

		public override void WaitForCompletion()
		{
			List<FeatureClass> fcList;
			lock (disabledSpatialIndices)
			{
				// The set is copied under the lock because EnableIndicesIfNecessary removes
				// entries while the loop walks the classes.
				fcList = new List<FeatureClass>(disabledSpatialIndices);
			}
			foreach (FeatureClass fc in fcList)
			{
				// Passing true makes each class wait for the next handler to finish with it before
				// its index is rebuilt.
				EnableIndicesIfNecessary(fc, true);
			}
			next.WaitForCompletion();
		}

		public override void WaitForCompletion(FeatureClass featureClass)
		{
			next.WaitForCompletion(featureClass);
			// The wait has already happened on the line above, so false avoids waiting a second
			// time.
			EnableIndicesIfNecessary(featureClass, false);
		}

		private void DisableIndicesIfNecessary(FeatureClass fc)
		{
			// Primary and foreign key indices are created by schema script, dropping them leads to an exception
			if (fc.Type != FeatureClassType.ImImportControl)
			{
				lock (disabledSpatialIndices)
				{
					// The drop happens only when Put reports the class as newly added, so each
					// class loses its index once until it is re-enabled.
					if (disabledSpatialIndices.Put(fc))
					{
						fc.DropSpatialIndex();
					}
				}
			}
		}

		private void EnableIndicesIfNecessary(FeatureClass fc, bool waitForCompletion)
		{
			lock (disabledSpatialIndices)
			{
				// Classes that never had their index dropped are skipped, so calling this twice
				// for the same class is harmless.
				if (disabledSpatialIndices.Contains(fc))
				{
					if (waitForCompletion)
					{
						next.WaitForCompletion(fc);
					}
					try
					{
						fc.CreateSpatialIndex();
					}
					catch (FeatureIsInvalidException ex)
					{
						// The workaround is an ugly hack: read the concerning geometries, nullify the respective attributes,
						// and write the geometries to the interlis error info table.
						HashMap<long, string> fids = new HashMap<long, string>();
						using (Command fixCommand = new Command("SELECT DISTINCT fid, result FROM tb_val_results WHERE f_class_name = :fcName",
							(Connection) fc.Connection))
						{
							fixCommand.Parameters.Add(new DataParameter("fcName", DbDataType.String, fc.Name, ParameterDirection.Input));
							using (DataReader reader = fixCommand.ExecuteReader())
							{
								while (reader.Read())
								{
									// Maps each reported FID to its result text, which later
									// becomes the error record's InvalidGeometryError.
									fids.Add(reader.GetInt64(0), reader.GetString(1));
								}
							}
						}
						FeatureClass errorFC = fc.Connection.FeatureClasses["ILI_IMPORT_ERRORS"];
						LogManager.GetLogger(GetType()).Warn(string.Format(
							CultureInfo.InvariantCulture,
							"Found {0} invalid geometries in {1}, move the geometries to {2} and set geometry to null.",
							fids.Count, fc.Name, errorFC.Name),
							ex);
						// Passes a null record because the warning concerns a whole feature class,
						// not one INTERLIS record.
						OnWarningOccurred(null, string.Format(Properties.Resources.FoundBadGeometriesSettingNull, fids.Count, fc.Caption, errorFC.Caption));
						// Each bad feature's geometry, FID, class ID and import ID go into a new
						// error record before the geometry is cleared below.
						foreach (Feature badFeature in fc.GetFeatures(true, fids.Keys))
						{
							IliImportErrors error = IliImportErrors.CreateNew(fc.Connection);
							error.AttrFID = badFeature.FID;
							error.FClassIdAttr = badFeature.FeatureClass.ID;
							error.Feature.Geometry = badFeature.Geometry;
							if (badFeature.Attributes["IMPORT_ID"] != null)
							{
								error.ImportID = badFeature.Attributes["IMPORT_ID"].ValueLong;
							}
							error.InvalidGeometryError = fids[badFeature.FID];
							error.Insert();
						}

						// Each pair holds a WHERE condition over the primary key and its
						// parameters; one UPDATE nulls the geometry for the FIDs in that
						// condition.
						foreach (KeyValuePair<string,IList<DataParameter>> pair in ((Connection) fc.Connection).BuildMultipleInConditionsEnumerable(fids.Keys, fc.Attributes.PrimaryKey))
						{
							using (Command fixCommand = new Command(string.Format("UPDATE {0} SET {1} = NULL where {2}",
								fc.Name, fc.Attributes.Geometry.Name, pair.Key), (Connection) fc.Connection))
							{
								fixCommand.Parameters.AddRange(pair.Value);
								fixCommand.ExecuteNonQuery();
							}
						}
						// Retried after the invalid geometries are nulled; an exception here is
						// not caught.
						fc.CreateSpatialIndex();
					}
					// Removed only after the index exists again, so a failed creation leaves the
					// class marked as dropped.
					disabledSpatialIndices.Remove(fc);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) next.Dispose();
			base.Dispose(disposing);
			List<FeatureClass> fcList;
			lock (disabledSpatialIndices)
			{
				fcList = new List<FeatureClass>(disabledSpatialIndices);
			}
			foreach (FeatureClass fc in fcList)
			{
				try
				{
					// False because the next handler has already been disposed above; each failure
					// is logged so the remaining classes still get their index back.
					EnableIndicesIfNecessary(fc, false);
				}
				catch (System.Exception e)
				{
					LogManager.GetLogger(GetType()).Error("Unable to re-enable spatial index.", e);
				}
			}
		}
	}
}
