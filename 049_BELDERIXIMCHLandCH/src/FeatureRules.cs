using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.FeatureRules;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Data.Provider;
using static Autodesk.Map.IM.Data.Spatial_Mask;
using Autodesk.Map.IM.Logging;
using BELDERIX.IM.CH.LandCH.Properties;
using JetBrains.Annotations;
using log4net;

namespace BELDERIX.IM.CH.LandCH
{
	public partial class FeatureRules : FeatureRulePlugIn
	{
		/// <summary>
		/// Log instance
		/// </summary>
		private static readonly ILog Log = LogManager.GetLogger(typeof(FeatureRules));

		public FeatureRules()
		{
		}

		/// <summary>
		/// Rule to set the correct mutation relation if the required attribute is available
		/// </summary>
		/// <param name="eventArgs"></param>
		/// <param name="parameters"></param>
		[BeforeInsertUpdateFeatureRuleDef(70, "LM_MutationRelation_BI", "FeatureRuleDescrMutationRelation", RuleTriggerEvent.Insert, "1.00.00", Group = "LM_MutationRelation")]
		public void MutationRelation_BI(FeatureCancelEventArgs[] eventArgs, params string[] parameters)
		{
			// Check whether a job is set at the connection
			bool isMaintenanceJob;
			// Without a selected job no perimeter can be resolved, so the insert goes through
			// unchanged and is only logged.
			var jobId = GetSelectedJobID(out isMaintenanceJob);
			if (!jobId.HasValue)
			{
				Log.Error(ERRORTXTNOSELECTEDJOB);
				return;
			}

			// Inserts are not allowed in maintenance jobs.
			if (isMaintenanceJob)
			{
				// Every feature in the batch is cancelled, not just some, so a maintenance job can
				// never insert anything.
				CancelAllModifications(eventArgs);
				return;
			}

			// Set FID_AD_MUTPERIMETER from LM_AD_MUTPERIMETER based on the currently used JOB.
			SetMutationRelation(eventArgs, jobId.Value);
		}

		/// <summary>
		/// Rule to set the correct mutation relation if the required attribute is available
		/// </summary>
		/// <param name="eventArgs"></param>
		/// <param name="parameters"></param>
		[BeforeInsertUpdateFeatureRuleDef(70, "LM_MutationRelation_BU", "FeatureRuleDescrMutationRelation", RuleTriggerEvent.Update, "1.00.00", Group = "LM_MutationRelation")]
		public void MutationRelation_BU(FeatureCancelEventArgs[] eventArgs, params string[] parameters)
		{
			// Check whether a job is set at the connection
			bool isMaintenanceJob;
			var jobId = GetSelectedJobID(out isMaintenanceJob);
			if (!jobId.HasValue)
			{
				Log.Error(ERRORTXTNOSELECTEDJOB);
				return;
			}

			// Set FID_AD_MUTPERIMETER from LM_AD_MUTPERIMETER based on the currently used JOB.
			if (!isMaintenanceJob)
			{
				// Maintenance-job updates keep their existing perimeter relation. Only other jobs
				// re-link the feature to their own perimeter.
				SetMutationRelation(eventArgs, jobId.Value);
			}
		}

		/// <summary>
		/// Rule to prevent deletes in maintenance jobs.
		/// </summary>
		/// <param name="eventArgs"></param>
		/// <param name="parameters"></param>
		[BeforeDeleteFeatureRuleDef(70, "LM_MutationRelation_BD", "FeatureRuleDescrMutationRelation", "1.00.00", Group = "LM_MutationRelation")]
		public void MutationRelation_BD(FidCancelEventArgs[] eventArgs, params string[] parameters)
		{
			// Check whether a job is set at the connection
			bool isMaintenanceJob;
			// With jobs disabled or none selected, deletes are allowed and only an error is
			// logged.
			if (!GetSelectedJobID(out isMaintenanceJob).HasValue)
			{
				Log.Error(ERRORTXTNOSELECTEDJOB);
				return;
			}

			if (isMaintenanceJob)
			{
				CancelAllModifications(eventArgs);
			}
		}

		/// <summary>
		/// Set the mutation relation.
		/// </summary>
		/// <param name="eventArgs"></param>
		/// <param name="jobID"></param>
		private void SetMutationRelation(FeatureCancelEventArgs[] eventArgs, long jobID)
		{
			// Looked up once per batch. If there is no unique perimeter for the job, every feature
			// is left untouched.
			var fidMutation = MutationPerimeterFID(jobID);
			if (!fidMutation.HasValue)
			{
				return;
			}

			foreach (var eventArg in eventArgs)
			{
				// Update attribute FID_AD_MUTPERIMETER and set the relation to the correct LM_AD_MUTPERIMETER.
				var feature = eventArg.Feature;

				var attrMutationPerimeter = feature.Attributes["FID_AD_MUTPERIMETER"];
				if (null == attrMutationPerimeter)
				{
					string error = string.Format(ERRORTXTMISSINGATTRIBUTE, "FID_AD_MUTPERIMETER", feature.FeatureClass.Caption);
					Log.Error(error);
					// A class lacking the link attribute is logged and skipped, so the other
					// features in the batch still get their perimeter.
					continue;
				}

				attrMutationPerimeter.Value = fidMutation.Value;
			}
		}

		/// <summary>
		/// Cached job mutation relation.
		/// </summary>
		private KeyValuePair<long, long>? cachedJobMutationRelation;

		/// <summary>
		/// Gets the FID for the current mutation perimeter maintenance entry.
		/// </summary>
		/// <param name="jobID">The ID of the current Job.</param>
		/// <returns>The FID of the mutation perimeter feature if found, otherwise <c>null</c>.</returns>
		private long? MutationPerimeterFID(long jobID)
		{
			// Only the last job's perimeter is cached. Switching jobs triggers a fresh query, and
			// a failed lookup is never cached, so it is retried on the next call.
			if (cachedJobMutationRelation.HasValue && jobID == cachedJobMutationRelation.Value.Key)
			{
				return cachedJobMutationRelation.Value.Value;
			}

			var fcMutPerimeter = Connection.FeatureClasses["LM_AD_MUTPERIMETER"];
			if (fcMutPerimeter == null)
			{
				Log.Error(string.Format(ERRORTXTMISSINGFEATURECLASS, "LM_AD_MUTPERIMETER"));
				// A missing feature class or attribute is a model error and throws, unlike the
				// row-count case below, which only logs.
				throw new InvalidDataModelException("LM_AD_MUTPERIMETER");
			}

			if (!fcMutPerimeter.Attributes.Contains("ID_JOB"))
			{
				Log.Error(string.Format(ERRORTXTMISSINGATTRIBUTE, "ID_JOB", "LM_AD_MUTPERIMETER"));
				throw new InvalidDataModelException("LM_AD_MUTPERIMETER", "ID_JOB");
			}

			const string PARAMETER_JOB_ID = "jobId";

			var parameters = new[] { new DataParameter(PARAMETER_JOB_ID, DbDataType.Int64, jobID, ParameterDirection.Input ) };
			// The job ID is bound as a parameter. With the format constant this produces "ID_JOB =
			// :jobId".
			var mutationPerimeterFeatures = fcMutPerimeter.GetFeatures(string.Format(WHERESTATEMENTPARAMETER1FIELDS, "ID_JOB", PARAMETER_JOB_ID), parameters );
			// Zero rows and duplicate rows are both treated as "no relation" and return null, so a
			// job with two perimeters never links anything.
			if (mutationPerimeterFeatures.Count != 1)
			{
				string error = $"No related entry for job ID '{jobID}' in feature class 'LM_AD_MUTPERIMETER'.";
				Log.Error(error);
				return null;
			}

			cachedJobMutationRelation = new KeyValuePair<long, long>(jobID, mutationPerimeterFeatures[0].FID);

			return cachedJobMutationRelation.Value.Value;
		}

		/// <summary>
		/// Rule to cancel updates in maintenance jobs of features that are modified in other jobs.
		/// </summary>
		/// <param name="eventArgs"></param>
		/// <param name="parameters"></param>
		[BeforeInsertUpdateFeatureRuleDef(71, "LM_MaintenancePessimisticLock_BU", "FeatureRuleDescrMaintenancePessimisticLock", RuleTriggerEvent.Update, "1.00.00", Group = "LM_MaintenancePessimisticLock")]
		public void MaintenancePessimisticLock_BU(FeatureCancelEventArgs[] eventArgs, params string[] parameters)
		{
			bool isMaintenanceJob;
			var job = GetSelectedJob(out isMaintenanceJob);
			if (job == null)
			{
				Log.Error(ERRORTXTNOSELECTEDJOB);
				return;
			}

			if (!isMaintenanceJob)
				return;

			var jobIDs = new List<long>();
			foreach (var cancelArgs in eventArgs)
			{
				// These are feature FIDs despite the list name. They are passed to the helper as
				// the features to check against other jobs.
				jobIDs.Add(cancelArgs.Feature.FID);
			}

			if (jobIDs.Count == 0)
				return;

			// If any feature in the batch is held by another job, the whole batch is cancelled,
			// because every FID was added to the list.
			var jobs = HelperInstance.FeaturesModifiedInOtherJobs(job, jobIDs);
			if (jobs.Count == 0)
				return;

			foreach (var cancelArgs in eventArgs)
			{
				if (jobIDs.Contains(cancelArgs.Feature.FID))
					cancelArgs.Cancel = true;
			}
		}

		/// <summary>
		/// Rule to cancel deletes in maintenance jobs of features that are modified in other jobs.
		/// </summary>
		/// <param name="eventArgs"></param>
		/// <param name="parameters"></param>
		[BeforeDeleteFeatureRuleDef(71, "LM_MaintenancePessimisticLock_BD", "FeatureRuleDescrMaintenancePessimisticLock", "1.00.00", Group = "LM_MaintenancePessimisticLock")]
		public void MaintenancePessimisticLock_BD(FidCancelEventArgs[] eventArgs, params string[] parameters)
		{
			bool isMaintenanceJob;
			var job = GetSelectedJob(out isMaintenanceJob);
			if (job == null)
			{
				Log.Error(ERRORTXTNOSELECTEDJOB);
				return;
			}

			if (!isMaintenanceJob)
				return;

			var jobIDs = new List<long>();
			foreach (var cancelArgs in eventArgs)
			{
				// Same batch-wide rule as the update lock, here keyed by the deleted FIDs.
				jobIDs.Add(cancelArgs.FID);
			}

			if (jobIDs.Count == 0)
				return;

			var jobs = HelperInstance.FeaturesModifiedInOtherJobs(job, jobIDs);
			if (jobs.Count == 0)
				return;

			foreach (var cancelArgs in eventArgs)
			{
				if (jobIDs.Contains(cancelArgs.FID))
					cancelArgs.Cancel = true;
			}
		}

		/// <summary>
		/// Rule to prevent moving points whose point mark is boundary point.
		/// </summary>
		/// <param name="eventArgs"></param>
		/// <param name="parameters"></param>
		[BeforeInsertUpdateFeatureRuleDef(70, "LM_ProjectMutationBoundaryPoint_BU", "FeatureRuleDescrProjectMutationBoundaryPoint", RuleTriggerEvent.Update, "1.00.00")]
		public void ProjectMutationBoundaryPoint_BU(FeatureCancelEventArgs[] eventArgs, params string[] parameters)
		{
			foreach (var cancelArgs in eventArgs)
			{
				var feature = cancelArgs.Feature;
				var attPointType = feature.Attributes["ID_POINT_MARK"];

				if (null == attPointType)
				{
					// Missing attribute. Log it and do nothing.
					string traceMessage = string.Format(ERRORTXTMISSINGATTRIBUTE, "ID_POINT_MARK", feature.FeatureClass.Caption);
					Log.Debug(traceMessage);
					continue;
				}

				// Re-reading the stored row is skipped only when the mark is unchanged and not the
				// boundary value, or unchanged and null. A changed mark always checks the
				// database, because the stored value decides.
				bool attIsChanged = attPointType.Modified;
				if (attPointType.IsDBNull)
				{
					// if attribute ID_POINT_MARK is null and is changed check original feature
					if (!attIsChanged)
						continue;
				}
				else
				{
					// if attribute ID_POINT_MARK is not changed and <> ENUM_BOUNDARY_POINTS check original feature
					if (!attIsChanged && attPointType.ValueLong != ENUMBOUNDARYPOINTS)
						continue;
				}

				// Reads the persisted state of the feature, since the edited feature already
				// carries the new values.
				var origFeature = feature.FeatureClass.GetFeature(feature.FID, true, false);
				if (null == origFeature)
				{
					Log.Debug("Feature not found in database.");
					continue;
				}

				var origAttPointType = origFeature.Attributes["ID_POINT_MARK"];
				// A null stored mark never locks the point. Only the stored boundary value (the
				// constant 14) does.
				if (!origAttPointType.IsDBNull && origAttPointType.ValueLong == ENUMBOUNDARYPOINTS)
				{
					// if attribute in DB = ENUM_BOUNDARY_POINTS then prevent updating geometry 
					var origPoint = origFeature.Geometry as Point;
					if (null != origPoint)
					{
						var featurePoint = feature.Geometry as Point;
						// The geometry is silently reverted instead of cancelling the event, so
						// the attribute changes in the same edit are still saved.
						if (null != featurePoint && !featurePoint.Equals(origPoint))
						{
							// reset geometry to original
							feature.Geometry = origFeature.Geometry;
						}
					}
				}
			}
		}

		/// <summary>
		/// Points on vertices of the given line feature classes cannot be moved.
		/// </summary>
		/// <param name="eventArgs"></param>
		/// <param name="parameters"></param>
		[BeforeInsertUpdateFeatureRuleDef(19, "CheckPointOnVertice_BU", "FeatureRuleDescrCheckPointOnVertice", RuleTriggerEvent.Update, "18.03.01", Group = "CheckPointOnVertice", Column = "GEOM")]
		[RuleParameter(1, "Line Feature classes")]
		[RuleParameter(2, "Identical Point Feature classes")]
		public void CheckPointOnVertice_BU(FeatureCancelEventArgs[] eventArgs, params string[] parameters)
		{
			foreach (var cancelArgs in eventArgs)
			{
				// Each event's cancel flag is overwritten, so a cancel set by an earlier rule at
				// the same stage on this event is cleared when this check passes.
				cancelArgs.Cancel = IsPointFeatureOnVertice(cancelArgs.Feature, parameters, false);
			}
		}

		/// <summary>
		/// Points on vertices of the given line feature classes cannot be deleted unless the user confirms.
		/// </summary>
		/// <param name="eventArgs"></param>
		/// <param name="parameters"></param>
		[BeforeDeleteFeatureRuleDef(19, "CheckPointOnVertice_BD", "FeatureRuleDescrCheckPointOnVertice", "18.03.01", Group = "CheckPointOnVertice")]
		[RuleParameter(1, "Line Feature classes")]
		[RuleParameter(2, "Identical Point Feature classes")]
		public void CheckPointOnVertice_BD(FidCancelEventArgs[] eventArgs, params string[] parameters)
		{
			foreach (var cancelArgs in eventArgs)
			{
				var feature = cancelArgs.FeatureClass.GetFeature(cancelArgs.FID);
				cancelArgs.Cancel = IsPointFeatureOnVertice(feature, parameters, true);
			}
		}

		/// <summary>
		/// Returns true when the edit must be blocked. The first parameter lists line classes and
		/// the second lists point classes, both comma-separated. If a second point of a listed
		/// class sits at the same spot, the vertex is still covered and the edit is allowed.
		/// </summary>
		private bool IsPointFeatureOnVertice(Feature feature, string[] parameters, bool isDeleted)
		{
			var result = false;

			// Type muss Point sein
			if (feature.FeatureClass.Type != FeatureClassType.Point)
				return result;

			// Geometrietype muss Point sein
			if (feature.Geometry.GetType() != typeof(Point))
				return result;

			// Geometrie auslesen
			Geometry geomOrg = null;
			// The stored geometry is read directly because the feature object already holds the
			// moved position. A missing row makes Read return false, and then IsDBNull fails.
			using (Command sqlCommand = (Command)Connection.CreateCommand())
			{
				sqlCommand.CommandText = "select GEOM from " + feature.FeatureClass.Name + " where FID = " + feature.FID.ToString();
				using (DataReader reader = sqlCommand.ExecuteReader())
				{
					reader.Read();
					if (reader.IsDBNull(0))
						return false;

					geomOrg = reader.GetGeometry(0);
				}
			}

			// Koordinate der PointFeature überprüfen
			if (!isDeleted && ((Point)feature.Geometry).Tolerance2DEquals(geomOrg, feature.FeatureClass.Tolerance))
				return false;

			var fcList = "";
			var linFcs = parameters[0].Split(',');
			var pkFcs = parameters[1].Split(',');

			// Verschneidung mit Line Featuren ABGLEICH
			var mask = new Struct { AnyInteract = true };
			foreach (string fcname in linFcs)
			{
				FeatureClass fc = Connection.FeatureClasses[fcname];
				if (fc == null || fc.Type != FeatureClassType.Line)
					continue;

				// hat der Point einen Vertex in einem Line
				foreach (Feature f in fc.GetFeatures(true, mask, geomOrg))
				{
					// The stored position is tested, not the new one, because the point's old
					// location is what the line vertex depends on.
					if (IsPointOnVertice((Point)geomOrg, f.Geometry, fc.Tolerance))
					{
						result = true;
						fcList = fc.Caption;
						break;
					}
				}
				if (result)
					break;
			}

			if (result)
			{
				// hat der Point die selbe Koordinate wie ein identisches Point
				foreach (string fcname in pkFcs)
				{
					var fc = this.Connection.FeatureClasses[fcname];
					if (fc == null || fc.Type != FeatureClassType.Point)
						continue;

					if (!ExistsIdenticalPointCoord(feature.FID, geomOrg as Point, fc))
						continue;

					result = false;
					fcList = "";
					break;
				}
			}

			if (result)
			{
				// Answering Yes allows the delete. Any other answer, and every update, falls
				// through to the message and blocks the edit.
				if (isDeleted && MessageBox.Show(string.Format(Resources.FeatureRuleMsgCheckPointOnVerticeCancel, feature.FID.ToString(), fcList), Resources.genModulName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
					return !result;

				ShowMessage(string.Format(Resources.FeatureRuleMsgCheckPointOnVertice, feature.FID.ToString(), fcList));
			}

			return result;
		}

		private bool IsPointOnVertice(Point point, Geometry geom, double tolerance)
		{
			if (geom.GetType() == typeof(LineString))
			{
				if (CheckVertices(point, (LineString)geom, tolerance))
					return true;
			}
			else if (geom.GetType() == typeof(MultiLineString))
			{
				foreach (var feature in (MultiLineString)geom)
				{
					if (CheckVertices(point, feature, tolerance))
						return true;
				}
			}
			return false;
		}

		private bool CheckVertices(Point point, LineString geom, double tolerance)
		{
			foreach (LinePoint coord in geom)
			{
				// Vertices without an interpretation are skipped. Only points with an
				// interpretation count as vertices.
				if (coord.Interpretation == Interpretations.None)
					continue;

				if (point.Tolerance2DEquals(coord, tolerance))
					return true;
			}
			return false;
		}

		/// <summary>
		/// prüft, ob in der FeatureClass (fc) ein anderes Feature dieselbe Koordinate wie der übergebene Punkt hat
		/// </summary>
		/// <param name="featureID"></param>
		/// <param name="point"></param>
		/// <param name="fc"></param>
		/// <returns></returns>
		private bool ExistsIdenticalPointCoord(long featureID, Point point, FeatureClass fc)
		{
			// The FID test excludes the point itself, so only another feature at an equal position
			// counts. The SQL uses the Oracle Spatial sdo_relate function.
			return fc.GetFeatureIDs("sdo_relate(f.geom, " + fc.Attributes.Geometry.GetSqlLiteral(point) + " , \'mask=equal\') = \'TRUE\' and (f.FID < " + featureID + " or f.FID > " + featureID + ")").Length > 0;
		}

		/// <summary>
		/// Check whether a Point is in the given line feature classes. If it is, check the line vertices and if they are missing a point, cancel the modification.
		/// </summary>
		/// <param name="eventArgs"></param>
		/// <param name="parameters"></param>
		[BeforeInsertUpdateFeatureRuleDef(19, "CheckVerticesForPoints_BU", "FeatureRuleDescrCheckVerticesForPoints", RuleTriggerEvent.Update, "9.00.00", Column = "GEOM")]
		[RuleParameter(1, "Point Feature classes")]
		public void CheckVerticesForPoints_BU(FeatureCancelEventArgs[] eventArgs, params string[] parameters)
		{
			foreach (var cancelArgs in eventArgs)
			{
				// Overwrites the cancel flag in the same way as the vertex-move rule.
				cancelArgs.Cancel = AreVerticesWithoutPoints(cancelArgs.Feature, parameters);
			}
		}

		/// <summary>
		/// Checks if all Vertices of the given line feature have points on them. Returns false if one vertex does not have a point on it.
		/// </summary>
		/// <param name="linepoints"></param>
		/// <param name="points"></param>
		/// <param name="tolerance"></param>
		/// <returns></returns>
		private bool HaveAllVerticesPoints(IList<LinePoint> linepoints, List<Point> points, double tolerance)
		{
			foreach (var p in linepoints)
			{
				if (p.Interpretation == Interpretations.None)
					continue;
				bool missing = true;
				foreach (var p2 in points)
				{
					if (p2.Tolerance2DEquals(p, tolerance))
					{
						missing = false;
						break;
					}
				}
				if (missing)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Markers cannot be deleted if they are on lines.
		/// </summary>
		/// <param name="eventArgs"></param>
		/// <param name="parameters"></param>
		[BeforeDeleteFeatureRuleDef(19, "CheckIsPointOnLine_BD", "FeatureRuleDescrCheckIsPointOnLine", "18.03.01")]
		[RuleParameter(1, "Line Feature classes")]
		public void CheckIsPointOnLine_BD(FidCancelEventArgs[] eventArgs, params string[] parameters)
		{
			foreach (var cancelArgs in eventArgs)
			{
				var feature = cancelArgs.FeatureClass.GetFeature(cancelArgs.FID);
				cancelArgs.Cancel = IsPointOnLine(feature, parameters);
			}
		}

		/// <summary>
		/// Checks whether the point feature lies on a feature of the given line feature classes.
		/// </summary>
		/// <param name="feature"></param>
		/// <param name="parameters"></param>
		/// <returns></returns>
		private bool IsPointOnLine(Feature feature, string[] parameters)
		{
			var result = false;

			// Parameter Feature Classes Prüfen
			if (string.IsNullOrEmpty(parameters[0]))
				return result;

			// Type muss Point sein
			if (feature.FeatureClass.Type != FeatureClassType.Point)
				return result;

			if (feature.Geometry == null)
				return result;

			// Geometrietype muss Point sein
			if (feature.Geometry.GetType() != typeof(Point))
				return result;

			var mask = new Struct { AnyInteract = true };
			var linFcs = parameters[0].Split(',');

			for (int i = 0; i < linFcs.Length; ++i)
			{
				string fcname = linFcs[i];

				FeatureClass fc = Connection.FeatureClasses[fcname];
				if (fc == null || fc.Type != FeatureClassType.Line)
					continue;

				// The result is reassigned on each loop, but the loop breaks on the first true
				// result, so a hit is never lost. The name filter drops features returned from
				// other classes.
				result = fc.GetFeatures(true, mask, feature.Geometry).OfType<Feature>().ToList().Any(item => item.FeatureClass.Name.Equals(fcname));

				if (result)
				{
					ShowMessage(string.Format(Resources.FeatureRulesMsgCheckIsPointOnLine, feature.FID.ToString(), fc.Caption));
					break;
				}
			}
			return result;
		}

		private void CancelAllModifications(FeatureCancelEventArgs[] eventArgs)
		{
			foreach (var cancelArgs in eventArgs)
			{
				cancelArgs.Cancel = true;
			}
		}

		private void CancelAllModifications(FidCancelEventArgs[] eventArgs)
		{
			foreach (var cancelArgs in eventArgs)
			{
				cancelArgs.Cancel = true;
			}
		}

		private Job GetSelectedJob(out bool isMaintenanceJob)
		{
			isMaintenanceJob = false;

			// Returns null when jobs are disabled. In that case isMaintenanceJob stays false.
			if (!Connection.IsJobEnabled)
				return null;

			var selectedJob = Connection.Jobs.Selected;
			if (null == selectedJob)
				return null;

			// Check what kind of job is set.
			isMaintenanceJob = HelperInstance.GetJobIsMaintenance(selectedJob);

			return selectedJob;
		}

		private long? GetSelectedJobID(out bool isMaintenanceJob)
		{
			var job = GetSelectedJob(out isMaintenanceJob);
			return job != null ? job.ID : (long?)null;
		}

		private Job GetSelectedJob()
		{
			bool isMaintenanceJob;
			return GetSelectedJob(out isMaintenanceJob);
		}

		/// <summary>
		/// Internal reference to helper object.
		/// </summary>
		private LandCHHelper landCHHelper;

		/// <summary>
		/// Gets the singleton helper instance.
		/// </summary>
		[NotNull]
		private LandCHHelper HelperInstance => landCHHelper ?? (landCHHelper = Connection.GetLandCHHelper());

		private const string ERRORTXTMISSINGATTRIBUTE = "Missing expected attribute '{0}' on feature class '{1}'.";
		private const string ERRORTXTMISSINGFEATURECLASS = "Missing expected feature class '{0}'.";
		private const string ERRORTXTNOSELECTEDJOB = "No selected job is available.";
		private const string WHERESTATEMENTPARAMETER1FIELDS = "{0} = :{1}";
		/// <summary>
		/// This is the ID_POINT_MARK value that marks a boundary point.
		/// </summary>
		private const long ENUMBOUNDARYPOINTS = 14;
	}
}
