/*
 * Builds, for the job selected on the connection, an in-memory picture of which properties the job
 * creates, modifies or deletes, and how much area each old property shares with each new one. The
 * constructor checks the job's exterior perimeter and, for job IDs above 2, calls ReadProperties.
 * ReadProperties runs five queries in a fixed order: new-side parcels, old-side parcels,
 * old-to-new intersection pieces, then DPR records and mine records of the job. Each JobProperty
 * is stored once in allProperties under its number, and the same instance is also placed in
 * newState, oldState or both. PropertySegment objects link old and new properties, and callers
 * read the results and any error through the properties afterwards.
 */
using System;
using Autodesk.Map.IM.Data;
using System.Collections.Generic;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Data.Provider;
using System.Data;
using Autodesk.Map.IM.Graphic;

namespace BELDERIX.IM.CH.LandCH.PropertiesInJob
{
	public sealed class JobInfo
	{

		Job job;
		TBConnection connection;
		double minIntersectionArea;
		string errorMessage;
		bool hasErrors;
		/// <summary>
		/// Every property read, keyed by its number, for example "379.1". A number is added once,
		/// and later rows for it are either skipped or, in the old-side pass, update the existing
		/// instance.
		/// </summary>
		Dictionary<string, JobProperty> allProperties = new Dictionary<string, JobProperty>();
		/// <summary>
		/// Subsets of allProperties that hold the same instances. newState gets created and
		/// modified properties, and oldState gets modified and deleted ones, so a modified property
		/// is in both.
		/// </summary>
		Dictionary<string, JobProperty> oldState = new Dictionary<string, JobProperty>();
		Dictionary<string, JobProperty> newState = new Dictionary<string, JobProperty>();
		/// <summary>
		/// One entry per distinct old/new number pair, filled by the third query.
		/// </summary>
		List<PropertySegment> segments = new List<PropertySegment>();

		/// <summary>
		/// The threshold is compared with the intersection AREA in the third query, and only larger
		/// pieces become partial areas.
		/// </summary>
		public JobInfo(TBConnection connection, double minintersectionarea = 0.5)
		{
			// The job comes from the connection's current selection, so that selection must be set
			// before construction.
			job = connection.Jobs.Selected;
			this.connection = connection;
			minIntersectionArea = minintersectionarea;

			// Without an exterior perimeter nothing is read and the collections stay empty. The
			// perimeter ID is needed as a bind value by the first three queries.
			if (job.GetJobPerimeter(PerimeterType.Exterior) == null)
			{
				hasErrors = true;
				errorMessage = "No perimeter";
			}
			else
			{
				// For job IDs of 2 or less ReadProperties is not called, so the collections stay
				// empty, HasErrors is false and Errors is null.
				if (job.ID > 2)
				{
					ReadProperties();
				}
			}
		}


		/// <summary>
		/// These return the live collections, so changes made by one caller are seen by every other
		/// user of this instance.
		/// </summary>
		public Job Job { get { return job; } }
		public TBConnection Connection { get { return connection; } }
		public Dictionary<string, JobProperty> AllProperties { get { return allProperties; } }
		public Dictionary<string, JobProperty> OldState { get { return oldState; } }
		public Dictionary<string, JobProperty> NewState { get { return newState; } }
		public List<PropertySegment> Segments { get { return segments; } }
		public double MinIntersectionArea { get { return minIntersectionArea; } }
		public bool HasErrors { get { return hasErrors; } }
		public string Errors { get { return errorMessage; } }

		/// <summary>
		/// On the first row with a null number it sets the error, returns false and leaves the
		/// collections with whatever was read up to that row. The order of the passes matters. The
		/// new side must be read before the old side so that a number found on both becomes
		/// Modified rather than Deleted, and both must come before the intersections, which only
		/// link numbers already in allProperties.
		/// </summary>
		private bool ReadProperties()
		{
			DataParameter jobid;
			DataParameter perimeterid;
			DataParameter minarea;

			if (connection == null)
			{
				hasErrors = true;
				errorMessage = "No Connection";
				return false;
			}
			hasErrors = false;
			errorMessage = string.Empty;

			// One command serves all five queries, and its parameter list is changed between them
			// so each text gets exactly the bind variables it names.
			using (var c = connection.CreateCommand())
			{
                jobid = new DataParameter("jobid", DbDataType.Int64, job.ID, ParameterDirection.Input);
				perimeterid = new DataParameter("perimeterid", DbDataType.Int64, job.GetJobPerimeter(PerimeterType.Exterior).ID,
					ParameterDirection.Input);
				minarea = new DataParameter("minarea", DbDataType.Double, minIntersectionArea, ParameterDirection.Input);

                c.Parameters.Add(jobid);
				c.Parameters.Add(perimeterid);
				// Reads the new side of each intersection (SEC columns), limited to real estates
				// inside the job perimeter. Reader indices follow the select list: 0 surface FID,
				// 1 IdentNd, 2 number, 3 and 4 X and Y, 5 property FID, 6 area, 7 register area.
				c.CommandText = @"select distinct v.FID_SEC FID_SURFACE,
                    v.SEC_1 IDENTND,
                    v.SEC_2 NUMBER_INDEX,
                    v.SEC_5 X,
                    v.SEC_6 Y,
                    v.SEC_7 FID_PROPERTY,
                    v.SEC_3 AREA_NEW,
                    v.SEC_4 AREA_NEW_REGISTER
                    from LM_IS_ESTATE_OLDNEW v, LM_REAL_ESTATE_TCEN tcen, LM_OW_REAL_ESTATE re
                    where v.FID_SEC = tcen.FID_TSUR
                    and tcen.FID_CENTROID = re.FID
                    and v.JOB_ID = :jobid
                    and sdo_relate(re.GEOM,
                    (select p.GEOM from TB_JOB_PERIMETER p where p.ID = :perimeterid ),
                    'mask=INSIDE') = 'TRUE'";

				using (var r = c.ExecuteReader())
				{

					while (r.Read())
					{
						string number;

						number = r.GetString(2);
						if (number == null)
						{
							errorMessage = string.Format("Number ??? --> check intersections, table LM_IS_ESTATE_OLDNEW, Job ID {0}",
								job.ID);
							hasErrors = true;
							return false;
						}


						// Only the first row for a number creates a property. It starts as a
						// Created parcel with AreaOld 0 and a point built from X and Y.
						if (!allProperties.ContainsKey(number))
						{
							JobProperty p;
							p = new JobProperty(number, r.GetInt64(5), r.GetInt64(0));
							p.AreaNew = r.GetDouble(6);
							p.AreaNewRegister = r.GetInt32(7);
							p.IdentNd = r.GetString(1);
							p.Geometry = new Point(r.GetDouble(3), r.GetDouble(4));
							p.AreaOld = 0;
							p.Operation = JobOperation.Created;
							p.Specialization = PropertySpecialization.Parcel;
							allProperties.Add(number, p);
							newState.Add(number, p);
						}

					}

				}

				// Reads the old side (PRIM columns) with the same join and perimeter test, keeping
				// only rows whose intersection AREA is set. The join still goes through FID_SEC,
				// so perimeter membership is judged on the new surface.
				c.CommandText = @"select distinct v.FID_PRIM FID_SURFACE,
                    v.PRIM_1 IDENTND,
                    v.PRIM_2 NUMBER_INDEX,
                    v.PRIM_5 X,
                    v.PRIM_6 Y,
                    v.PRIM_7 FID_PROPERTY,
                    v.PRIM_3 AREA_OLD,
                    v.PRIM_4 AREA_OLD_REGISTER
                    from  LM_IS_ESTATE_OLDNEW v, LM_REAL_ESTATE_TCEN tcen, LM_OW_REAL_ESTATE re
                    where  v.FID_SEC = tcen.FID_TSUR
                    and tcen.FID_CENTROID = re.FID
                    and v.JOB_ID = :jobid
                    and sdo_relate(re.GEOM,
                    (select p.GEOM from TB_JOB_PERIMETER p where p.ID = :perimeterid ),
                    'mask=INSIDE') = 'TRUE'
                    and v.AREA is not NULL";

				using (var r = c.ExecuteReader())
				{
					while (r.Read())
					{
						string number;
						number = r.GetString(2);
						if (number == null)
						{
							errorMessage = string.Format("Number ??? --> check intersections, table LM_IS_ESTATE_OLDNEW, Job ID {0}",
								job.ID);
							hasErrors = true;
							return false;
						}

						JobProperty p;
						// A number already on the new side becomes Modified and gets its old
						// areas. Each further row for it overwrites AreaOld, and the property
						// enters oldState only once. Example: number 12 read as Created with
						// AreaNew 500, then found here with area 480, ends as Modified with
						// AreaOld 480 and AreaNew 500.
						if (newState.TryGetValue(number, out p))
						{
							p.Operation = JobOperation.Modified;
							p.AreaOld = r.GetDouble(6);
							p.AreaOldRegister = r.GetInt32(7);
							if (!oldState.ContainsKey(number))
							{
								oldState.Add(number, p);
							}
						}
						else
							if (!allProperties.ContainsKey(number))
							{
								p = new JobProperty(number, r.GetInt64(5), r.GetInt64(0));
								p.AreaOld = r.GetDouble(6);
								p.AreaOldRegister = r.GetInt32(7);
								p.IdentNd = r.GetString(1);
								p.Geometry = new Point(r.GetDouble(3), r.GetDouble(4));
								p.AreaNew = 0;
								p.Operation = JobOperation.Deleted;
								p.Specialization = PropertySpecialization.Parcel;
								allProperties.Add(number, p);
								oldState.Add(number, p);
							}

					}
				}

				// minarea is bound only for this query and is removed again before the next one.
				c.Parameters.Add(minarea);
				// Each row is one intersection piece with its own FID, linking an old number
				// (PRIM_2) to a new number (SEC_2). The spatial mask also accepts geometries
				// covered by or equal to the perimeter, not only those inside it.
				c.CommandText = @"select v.FID,
                    v.PRIM_2 NUMBER_INDEX_FROM,
                    v.SEC_2 NUMBER_INDEX_TO,
                    v.AREA AREA
                    from LM_IS_ESTATE_OLDNEW v,  LM_REAL_ESTATE_TCEN tcen, LM_OW_REAL_ESTATE re
                    where  v.FID_SEC = tcen.FID_TSUR
                    and tcen.FID_CENTROID = re.FID
                    and v.JOB_ID = :jobid
                    and v.AREA > :minarea
                    and sdo_relate(re.GEOM,
                    (select p.GEOM from TB_JOB_PERIMETER p where p.ID = :perimeterid ),
                    'mask=COVEREDBY+INSIDE+EQUAL') = 'TRUE'";

				using (var r = c.ExecuteReader())
				{
					while (r.Read())
					{
						string fromnumber, tonumber;
						JobProperty p1, p2;

						fromnumber = r.GetString(1);
						tonumber = r.GetString(2);

						// Pieces whose old or new number was not read by the earlier passes are
						// ignored.
						if (allProperties.TryGetValue(fromnumber, out p1) && allProperties.TryGetValue(tonumber, out p2))
						{
							PropertySegment s;
							// The segment for a pair is looked up through either endpoint's
							// dictionary. It is created only once and then registered in both
							// dictionaries and in segments.
							if (!(p1.ToProperties.TryGetValue(tonumber, out s) ||
								p2.FromProperties.TryGetValue(fromnumber, out s)))
							{
								s = new PropertySegment(p1, p2);
								p1.ToProperties.Add(tonumber, s);
								p2.FromProperties.Add(fromnumber, s);
								segments.Add(s);
							}
							// Pieces are keyed by their FID, and the segment's Area is the sum of
							// its pieces. Example: pieces of 100.0 and 25.5 between 12 and 12.1
							// give one segment with Area 125.5, while with the default threshold a
							// piece of 0.3 is never read.
							s.PartialAreas.Add(r.GetInt64(0), r.GetDouble(3));
						}
					}
				}


				// From here only jobid is bound, and the remaining queries read records tied to
				// the job's versions without any perimeter test.
				c.Parameters.Remove(perimeterid);
				c.Parameters.Remove(minarea);
				// The number is the property number alone, or the number and its index joined by a
				// dot, so 379 with index 1 gives "379.1", matching the keys of the earlier passes.
				c.CommandText = @"select dpr.FID FID,
                    nd.NUMBERND IDENTND,
                    decode(dpr.PROPERTY_INDEX, NULL, p.PROPERTY_NUMBER, p.PROPERTY_NUMBER || '.' || dpr.PROPERTY_INDEX) NUMBER_INDEX,
                    p.FID FID_PROPERTY,
                    j.JOB_OPERATION_ID,
                    dpr.AREA AREA,
                    dpr.AREA_REGISTER AREA_REGISTER,
                    sdo_geom.sdo_centroid(dpr.GEOM, (select DIMINFO from USER_SDO_GEOM_METADATA where TABLE_NAME = 'LM_OW_DPR')) GEOM
                    from LM_OW_PROPERTY p, LM_OW_DPR dpr, LM_ND_NUMBER_DOMAIN nd, TB_JOB_VERSION j
                    where p.FID = dpr.FID_OW_PROPERTY
                    and p.FID_IDENTND = nd.FID
                    and dpr.JOB_VERSION = j.JOB_VERSION
                    and j.JOB_ID = :jobid";

				using (var r = c.ExecuteReader())
				{
					while (r.Read())
					{
						string number;
						number = r.GetString(2);

						if (number == null)
						{
							errorMessage = string.Format("Number ??? --> check intersections, table LM_IS_ESTATE_OLDNEW, Job ID {0}",
								job.ID);
							hasErrors = true;
							return false;
						}

						// Only numbers not already known from the parcel passes are added, as Dpr.
						// AreaOld stays 0, and Geometry is null if the centroid is not a Point.
						if (!allProperties.ContainsKey(number))
						{
							JobProperty p;
							p = new JobProperty(number, r.GetInt64(3), r.GetInt64(0));
							p.IdentNd = r.GetString(1);
							p.AreaNew = r.GetDouble(5);
							p.AreaNewRegister = r.GetInt32(6);
							p.Specialization = PropertySpecialization.Dpr;
							p.Geometry = r.GetGeometry(7) as Point;
							// An operation ID of 2 is mapped to Modified and the property goes
							// into both states. Any other value makes it Created and places it on
							// the new side only.
							if (r.GetInt32(4) == 2)
							{
								p.Operation = JobOperation.Modified;
							}
							else
							{
								p.Operation = JobOperation.Created;
							}
							allProperties.Add(number, p);
							newState.Add(number, p);
							if (p.Operation == JobOperation.Modified)
							{
								oldState.Add(number, p);
							}

						}

					}
				}

				// Reads mine records the same way as the previous pass and stores them with Mine
				// specialization. A number already added as a parcel or DPR is skipped.
				c.CommandText = @"select m.FID FID,
                        nd.NUMBERND IDENTND,
                        decode(m.PROPERTY_INDEX, NULL, p.PROPERTY_NUMBER, p.PROPERTY_NUMBER || '.' || m.PROPERTY_INDEX) NUMBER_INDEX,
                        p.FID FID_PROPERTY,
                        j.JOB_OPERATION_ID,
                        m.AREA AREA,
                        m.AREA_REGISTER AREA_REGISTER,
                        sdo_geom.sdo_centroid(m.GEOM, (select DIMINFO from USER_SDO_GEOM_METADATA where TABLE_NAME = 'LM_OW_MINE')) GEOM
                        from LM_OW_PROPERTY p, LM_OW_MINE m, LM_ND_NUMBER_DOMAIN nd, TB_JOB_VERSION j
                        where p.FID = m.FID_OW_PROPERTY
                        and p.FID_IDENTND = nd.FID
                        and m.JOB_VERSION = j.JOB_VERSION
                        and j.JOB_ID = :jobid";

				using (var r = c.ExecuteReader())
				{
					while (r.Read())
					{
						string number;
						number = r.GetString(2);
						if (number == null)
						{
							errorMessage = string.Format("Number ??? --> check intersections, table LM_IS_ESTATE_OLDNEW, Job ID {0}",
								job.ID);
							hasErrors = true;
							return false;
						}

						if (!allProperties.ContainsKey(number))
						{
							JobProperty p;
							p = new JobProperty(number, r.GetInt64(3), r.GetInt64(0));
							p.IdentNd = r.GetString(1);
							p.AreaNew = r.GetDouble(5);
							p.AreaNewRegister = r.GetInt32(6);
							p.Specialization = PropertySpecialization.Mine;
							p.Geometry = r.GetGeometry(7) as Point;
							if (r.GetInt32(4) == 2)
							{
								p.Operation = JobOperation.Modified;
							}
							else
							{
								p.Operation = JobOperation.Created;
							}
							allProperties.Add(number, p);
							newState.Add(number, p);
							if (p.Operation == JobOperation.Modified)
							{
								oldState.Add(number, p);
							}
						}


					}
				}

			}  // using the command object

			return true;
		}

	}
}
