/*
 * Builds the mutation table for a job from the database: either a single annulation entry for a
 * deleted job, or the mutation itself followed by converted property descriptions and
 * affected-property links. GetPropertiesInJob collects the properties under the job's calculation
 * perimeter plus their dependants, which is the kind of list the three-argument GetMutationTable
 * takes. Most steps run SQL through the shared connection, and two lookups switch the connection's
 * ShowDeletedRows on around their work. Property descriptions are rebuilt as mutation-table
 * classes by reflection, following the static type map. Identifiers are joined from the AVGBS
 * prefixes, so the affected-property links point at the mutation's TID.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;
using BELDERIX.IM.CH.AVGBS.Serialization;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Graphic;
using BELDERIX.IM.CH.AVGBS.DataModel;

namespace BELDERIX.IM.CH.AVGBS.Implementations.CH {
    /// <summary>
    /// An instance keeps one connection for its whole life; every query and the lazily created
    /// AVGBS instance use it.
    /// </summary>
    [Implementation("CH")]
    public class MutationFactory {

        // the database connection
        protected TBConnection connection;
		
		/// <summary>
		/// Cache behind Avgbs; stays null until the first access.
		/// </summary>
		private AVGBS _avgbs;
		protected AVGBS Avgbs {
			get {
				// Created from the connection on first use and reused afterwards, so all calls on
				// one factory share a single AVGBS instance.
				if (_avgbs == null) {
	            	_avgbs = AVGBSFactory.GetInstance(connection);
				}
				return _avgbs;
			}
		}

		#region Avgbs objects 2006 to av-gb format version 901 (2013)
		// here we maintain the mapping of classes that we have gb-objects mirroring 
		// avgbs objects from 2006 to the corresponses v901 class.
		// if we have a object in avgbs 2006 that doesn't map to an object in v901 it can be 
		// directly transferred to the v901 format.
        protected static Dictionary<Type, Type> AvgbsObjectMapping = new Dictionary<Type, Type>() {
            {typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebLiegenschaft), typeof(GB2AVMutationstabelleGB2AVMutationstabelleLiegenschaft)}
            , {typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebFlaeche), typeof(GB2AVMutationstabelleGB2AVMutationstabelleFlaeche)}
            , {typeof(GB2AVGrundstuecksbeschriebLiegenschaftGemeinde), typeof(GB2AVMutationstabelleLiegenschaftGemeinde)}
            , {typeof(GB2AVGrundstuecksbeschriebFlaecheGemeinde), typeof(GB2AVMutationstabelleFlaecheGemeinde)}
            , {typeof(GB2AVGrundstuecksbeschriebLiegenschaftLetzteVollzogeneMutation), typeof(GB2AVMutationstabelleLiegenschaftLetzteVollzogeneMutation)}
            , {typeof(GB2AVGrundstuecksbeschriebFlaecheLetzteVollzogeneMutation), typeof(GB2AVMutationstabelleFlaecheLetzteVollzogeneMutation)}
            , {typeof(GB2AVGrundstuecksbeschriebLiegenschaftNummer), typeof(GB2AVMutationstabelleLiegenschaftNummer)}
            , {typeof(GB2AVGrundstuecksbeschriebFlaecheNummer), typeof(GB2AVMutationstabelleFlaecheNummer)}
            , {typeof(GB2AVGrundstuecksbeschriebAVBemerkung), typeof(GB2AVMutationstabelleAVBemerkung)}
            , {typeof(GB2AVGrundstuecksbeschriebAVBemerkungArt), typeof(GB2AVMutationstabelleAVBemerkungArt)}
            , {typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkung), typeof(GB2AVMutationstabelleGB2AVMutationstabelleAVBemerkung)}
            , {typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkungGrundstueck), typeof(GB2AVMutationstabelleGB2AVGrundstuecksbeschriebAVBemerkungGrundstueck)}
            , {typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGebaeude), typeof(GB2AVMutationstabelleGB2AVGrundstuecksbeschriebGebaeude)}
            , {typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGrundstueckGebaeude), typeof(GB2AVMutationstabelleGB2AVGrundstuecksbeschriebGrundstueckGebaeude)}
            , {typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAnteil), typeof(GB2AVMutationstabelleGB2AVGrundstuecksbeschriebAnteil)}
        };

        #endregion Avgbs objects 2006 to av-gb format version 901 (2013)

		/// <summary>
		/// The connection is only stored; nothing is opened or checked here.
		/// </summary>
		public MutationFactory(TBConnection connection) {
			this.connection = connection;
		}

        /// <summary>
        /// Reads the real estate features inside the job's calculation perimeter, looks up each
        /// owning property once, then appends the dependant properties of everything found so far.
        /// </summary>
        public PropertyInfoList GetPropertiesInJob(Job job) {
			PropertyInfoList result = new PropertyInfoList();
            List<long> objids = new List<long>();

			// mutation job geometry
			Geometry jobgeom = job.GetJobPerimeter(PerimeterType.Calculation).Geometry;
            // Without a calculation perimeter geometry no spatial query is possible, so the job
            // name goes into the resource message and the call fails.
            if (jobgeom == null) {
                throw new ApplicationException(string.Format(Properties.Resources.JobHasNoPerimeter, job.Name));
            }

			// we need to filter duplicate premises
            foreach (Feature feature in connection.FeatureClasses["LM_OW_REAL_ESTATE"].GetFeatures(false, Spatial_Mask.GetStruct("inside"), jobgeom)) {
                // Several real estate features can belong to one property; for example three
                // features with FID_OW_PROPERTY 17 lead to a single lookup for 17.
                long propertyid = feature.Attributes["FID_OW_PROPERTY"].ValueLong;
                // objids only remembers which property ids were already fetched; the Contains
                // check is linear in the number of distinct properties.
                if (!objids.Contains(propertyid)) {
    				result.AddRange(Avgbs.PropertyInfoFactory.GetPropertyInfo(new long[] { propertyid }));
                    objids.Add(propertyid);
                }
            }
			
			// we have to get all the dependant properties
			result.AddRange(Avgbs.PropertyInfoFactory.GetDependantProperties(result));

			// Holds the directly found properties first and the dependant ones after them.
			return result;
		}

		/// <summary>
		/// A deleted job yields a table with only one item, its annulation entry.
		/// </summary>
		public GB2AVMutationstabelle GetMutationTable(BELDERIX.IM.CH.AVGBS.DataModel.DeletedJob deljob) {
			GB2AVMutationstabelle result = new GB2AVMutationstabelle();
			// The BID suffix is fixed to "1", so every table made here carries the same BID.
			result.BID = AVGBS.IdPrefix + AVGBS.IdMutationTablePrefix + "1";
            result.Items = new object[] { 
				GetAnnulatedMutation(deljob) 
			};

			return result;
		}

		/// <summary>
		/// Items are added in a fixed order: the AV mutation, then the converted property
		/// descriptions, then the affected-property links.
		/// </summary>
		public GB2AVMutationstabelle GetMutationTable(Job job, PropertyInfoList properties, string mapname) {
            List<object> items = new List<object>();
            GB2AVMutationstabelle result = new GB2AVMutationstabelle();
			result.BID = AVGBS.IdPrefix + AVGBS.IdMutationTablePrefix + "1";

            items.Add(GetAVMutation(job, mapname));
            // properties is passed on to the description lookup as it is; the job is not used by
            // GetPropertyInformation.
            items.AddRange(GetPropertyInformation(properties, job));
            // Only properties that pass the new, modified or intersection checks in
            // GetAffectedProperties end up here.
            items.AddRange(GetAffectedProperties(job, properties));
            result.Items = items.ToArray();
			return result;
		}

		protected virtual GB2AVMutationstabelleGB2AVMutationstabelleAVMutationsAnnulation GetAnnulatedMutation(BELDERIX.IM.CH.AVGBS.DataModel.DeletedJob deljob) {
			GB2AVMutationstabelleGB2AVMutationstabelleAVMutationsAnnulation anul = new GB2AVMutationstabelleGB2AVMutationstabelleAVMutationsAnnulation();
			// Unlike the TID in GetAVMutation, this TID has no AV mutation prefix, only the common
			// prefix and the deleted job's ID.
			anul.TID = AVGBS.IdPrefix + deljob.ID.ToString();
            anul.Bemerkungen = deljob.Commentary;
            anul.MutationsNummer = new GB2AVMutationstabelleAVMutationsAnnulationMutationsNummer();
			// Uses the IdentND stored on the deleted job itself rather than looking it up from a
			// mutation perimeter.
			anul.MutationsNummer.GB2AVMutationsNummer = CreateMutationNumber(deljob.Name, deljob.IdentND);
			return anul;
		}

		protected virtual GB2AVMutationstabelleGB2AVMutationstabelleAVMutation GetAVMutation(Job job, string mapname) {
			GB2AVMutationstabelleGB2AVMutationstabelleAVMutation result = new GB2AVMutationstabelleGB2AVMutationstabelleAVMutation();
			// Formed the same way as the AVMutation REF in CreateAffectedPropertyRelation, so
			// those links resolve to this object.
			result.TID = AVGBS.IdPrefix + AVGBS.IdAVMutationPrefix + job.ID.ToString();
            // Beschrieb keeps at most 50 characters; a 72-character commentary is cut to its first
            // 50, while one of 50 or fewer is copied whole.
            if (job.Commentary.Length > 50) {
                result.Beschrieb = job.Commentary.Substring(0, 50);
            } else {
                result.Beschrieb = job.Commentary;
            }
			result.DateinamePlan = mapname;
			result.MutationsNummer = new GB2AVMutationstabelleAVMutationMutationsNummer();
			// The IdentND comes from the job's mutation perimeter and is null when none is found.
			result.MutationsNummer.GB2AVMutationsNummer = CreateMutationNumber(job.Name, GetIdentNdForJob(job));

            // The query joins the job's LM_OWNERSHIP topic to its pending state row and, through
            // an Oracle outer join, to the mutation perimeter, so a job without a perimeter still
            // returns its date.
            using (var cmd = new Command("", connection)) {
                // take the working date
                cmd.CommandText = @"select ts.DATE_UPDATED, m.ID_MUTATION_TYPE from TB_JOB_TOPIC t, TB_JOB_TOPIC_STATE ts, LM_AD_MUTPERIMETER m where t.JOB_ID = :jobid and t.TOPIC_ID = :topicid and t.ID = ts.JOB_TOPIC_ID and ts.JOB_STATE_ID = :pendingstateid and t.JOB_ID =  m.ID_JOB(+)";
                cmd.Parameters.Add(new DataParameter("jobid", DbDataType.Number, job.ID, System.Data.ParameterDirection.Input));
                cmd.Parameters.Add(new DataParameter("topicid", DbDataType.Number, connection.Topics["LM_OWNERSHIP"].ID, System.Data.ParameterDirection.Input));
                // The pending state is asked from AVGBS on each call.
                cmd.Parameters.Add(new DataParameter("pendingstateid", DbDataType.Number, Avgbs.GetPendingJobState().ID, System.Data.ParameterDirection.Input));
                using (DataReader rdr = cmd.ExecuteReader()) {
                    // Only the first row is read; with no row or a null date, EndeTechnBereit and
                    // istProjektMutation keep their defaults.
                    if (rdr.Read() && !rdr.IsDBNull(0)) {
                        // The date is written as year-month-day, for example 2013-04-09.
                        result.EndeTechnBereit = rdr.GetDateTime(0).ToString("yyyy-MM-dd");
						// Without a mutation perimeter row the type is null: a normal mutation, as for an unknown type.
						result.istProjektMutation = rdr.IsDBNull(1) ? GB2AVMutationstabelleAVMutationIstProjektMutation.Normal : GetMutationType(rdr.GetInt32(1));
                    }
                }
            }

			// Null when nothing was deleted.
			result.geloeschteGrundstuecke = GetDeletedProperties(job);
			return result;
		}

		/// <summary>
		/// Returns the numbers of properties removed in the job whose number and IdentND did not
		/// come back as a new property in the same job; a property deleted and re-inserted with the
		/// same number is not listed.
		/// </summary>
		protected virtual GB2AVGrundstueckNummer[] GetDeletedProperties(Job job) {
			List<GB2AVGrundstueckNummer> gns = new List<GB2AVGrundstueckNummer>();
			
			// show deleted rows
			try {
				// Deleted rows must be visible while reading them and while resolving their
				// numbers through PropertyFactory, so the flag covers both.
				connection.Jobs.ShowDeletedRows = true;
				
				using (var cmd = new Command("", connection)) {
					// we need all properties that are deleted but not covered by new properties with the same number
					cmd.CommandText = @"select p.FID from LM_OW_PROPERTY p, TB_JOB_VERSION v where v.JOB_ID = :jobid and v.JOB_OPERATION_ID = 3 and v.FID = p.FID and not exists (select 1 from LM_OW_PROPERTY pnew, TB_JOB_VERSION vnew where vnew.JOB_ID = :jobid and vnew.JOB_OPERATION_ID = 1 and vnew.FID = pnew.FID and p.PROPERTY_NUMBER = pnew.PROPERTY_NUMBER and p.FID_IDENTND = pnew.FID_IDENTND)";
					cmd.Parameters.Add(new DataParameter("jobid", DbDataType.Number, job.ID, System.Data.ParameterDirection.Input));
	                using (DataReader rdr = cmd.ExecuteReader()) {
						while (rdr.Read()) {
							// Each FID found is turned into its property number while deleted rows
							// are still visible.
							gns.Add(Avgbs.PropertyFactory.GetPropertyNumber(rdr.GetInt64(0)));    
						}                        
					}
				}
			} finally {
				// Runs even when the query throws; it sets the flag to false rather than to
				// whatever it was before.
				connection.Jobs.ShowDeletedRows = false;
			}

            // An empty result becomes null instead of an empty array, so XmlSerializer leaves the
            // element out.
            if (gns.Count == 0) {
                return null;
            }

			return gns.ToArray();
		}

		/// <summary>
		/// Builds the IdentND of the job's mutation perimeter by joining the canton value and the
		/// number domain number.
		/// </summary>
		protected virtual string GetIdentNdForJob(Job job) {
			string ident = null;

			using (var cmd = new Command("", connection)) {
				cmd.CommandText = @"select c.VALUE || nd.NUMBERND from LM_AD_MUTPERIMETER m, LM_ND_NUMBER_DOMAIN nd, LM_ND_CANTON_TBD c where m.ID_JOB = :jobid and m.FID_IDENTND = nd.FID and nd.ID_CANTON = c.ID";
				cmd.Parameters.Add(new DataParameter("jobid", DbDataType.Number, job.ID, System.Data.ParameterDirection.Input));
                using (DataReader rdr = cmd.ExecuteReader()) {
                    // No perimeter row, or a null result, leaves ident as null.
                    if (rdr.Read() && !rdr.IsDBNull(0)) {
                        ident = rdr.GetString(0);
                    }
                }
			}

			return ident;
		}


		/// <summary>
		/// Pairs a mutation number with its IdentND; either may be null.
		/// </summary>
		protected GB2AVMutationsNummer CreateMutationNumber(string number, string identnd) {
			return new GB2AVMutationsNummer() {
				Nummer = number
				, NBIdent = identnd 
			};
		}

		/// <summary>
		/// Converts each kind of description returned by PropertyFactory into its mutation-table
		/// class, adding area corrections and segments where the type has them.
		/// </summary>
		private List<object> GetPropertyInformation(PropertyInfoList properties, Job job) {
			List<object> result = new List<object>();

			// properties will reference other properties normally so we prepare the object structures and let it be resolved on reference by gb2avreader
			PropertiesDescriptionCollection descr;
			// descr is filled by the factory; its dictionaries are keyed by PropertyInfo, which
			// the adjustment lookups below need for the FID.
			Avgbs.PropertyFactory.GetPropertyDescriptions(properties, out descr);

			// now iterate through the dicts and put into the avgb output structure
			foreach (var parcel in descr.Parcels) {
				// The cast relies on AvgbsObjectMapping mapping the parcel description type to the
				// mutation-table parcel type.
				GB2AVMutationstabelleGB2AVMutationstabelleLiegenschaft target = ConvertAvgbsObject(parcel.Value) as GB2AVMutationstabelleGB2AVMutationstabelleLiegenschaft;
				GetParcelAreaAdjustmentInfo(parcel.Key, target);
				// Zugang stays null when no other property contributes area to this parcel.
				target.Zugang = GetParcelSegments(parcel.Key);
				result.Add(target);
			}
			
			foreach (var dpr in descr.Dprs) {
				GB2AVMutationstabelleGB2AVMutationstabelleFlaeche target = ConvertAvgbsObject(dpr.Value) as GB2AVMutationstabelleGB2AVMutationstabelleFlaeche;
				GetDprAreaAdjustmentInfo(dpr.Key, target);
				result.Add(target);
			}
			
			foreach (var mine in descr.Mines) {
				GB2AVMutationstabelleGB2AVMutationstabelleFlaeche target = ConvertAvgbsObject(mine.Value) as GB2AVMutationstabelleGB2AVMutationstabelleFlaeche;
				GetMineAreaAdjustmentInfo(mine.Key, target);
				result.Add(target);
			}
			
			// Commentaries, buildings and property links need no extra data, so they are only
			// converted and appended in the order of the dictionaries.
			foreach (var mine in descr.Commentaries) {
				result.Add(ConvertAvgbsObject(mine.Value));
			}
			
			foreach (var mine in descr.CommentariesToProperties) {
				result.Add(ConvertAvgbsObject(mine.Value));
			}
			
			foreach (var mine in descr.Buildings) {
				result.Add(ConvertAvgbsObject(mine.Value));
			}
			
			foreach (var mine in descr.BuildingsToProperties) {
				result.Add(ConvertAvgbsObject(mine.Value));
			}
			
			foreach (var mine in descr.PropertiesToProperties) {
				result.Add(ConvertAvgbsObject(mine.Value));
			}

			return result;
		}

		/// <summary>
		/// Copies the stored area correction and corrected area, each rounded to one decimal in
		/// SQL, onto the parcel; 12.345 becomes 12.3.
		/// </summary>
		protected virtual void GetParcelAreaAdjustmentInfo(PropertyInfo property, GB2AVMutationstabelleGB2AVMutationstabelleLiegenschaft parcel) {
			using (var cmd = new Command("", connection)) {
				// get the adjustment info first
				cmd.CommandText = "select round(p.AVGBS_AREA_ADJUSTMENT,1), round(p.AVGBS_AREA_ADJUSTED,1) from LM_OW_PROPERTY p where p.FID = :fid";
				cmd.Parameters.Add(new DataParameter("fid", DbDataType.Number, property.FidProperty, System.Data.ParameterDirection.Input));
				using (var rdr = cmd.ExecuteReader()) {
					if (rdr.Read()) {
						// A Specified flag is set only when its column is not null, so
						// XmlSerializer writes just the values present in the database; with no
						// row both flags keep their defaults.
						parcel.KorrekturSpecified = !rdr.IsDBNull(0);
						if (parcel.KorrekturSpecified) {
							parcel.Korrektur = rdr.GetDouble(0);
						}

						parcel.korrigiertesFlaechenmassSpecified = !rdr.IsDBNull(1);
						if (parcel.korrigiertesFlaechenmassSpecified) {
							parcel.korrigiertesFlaechenmass = rdr.GetDouble(1);
						}
					}
				}
			}
		}

		/// <summary>
		/// Same query and flag handling as for parcels, but filling a Flaeche object.
		/// </summary>
		protected virtual void GetDprAreaAdjustmentInfo(PropertyInfo property, GB2AVMutationstabelleGB2AVMutationstabelleFlaeche dpr) {
			using (var cmd = new Command("", connection)) {
				// get the adjustment info first
				cmd.CommandText = "select round(p.AVGBS_AREA_ADJUSTMENT,1), round(p.AVGBS_AREA_ADJUSTED,1) from LM_OW_PROPERTY p where p.FID = :fid";
				cmd.Parameters.Add(new DataParameter("fid", DbDataType.Number, property.FidProperty, System.Data.ParameterDirection.Input));
				using (var rdr = cmd.ExecuteReader()) {
					if (rdr.Read()) {
						dpr.KorrekturSpecified = !rdr.IsDBNull(0);
						if (dpr.KorrekturSpecified) {
							dpr.Korrektur = rdr.GetDouble(0);
						}

						dpr.korrigiertesFlaechenmassSpecified = !rdr.IsDBNull(1);
						if (dpr.korrigiertesFlaechenmassSpecified) {
							dpr.korrigiertesFlaechenmass = rdr.GetDouble(1);
						}
					}
				}
			}
		}

		/// <summary>
		/// Mines use the Flaeche type too, so the DPR routine fills them unchanged.
		/// </summary>
		protected virtual void GetMineAreaAdjustmentInfo(PropertyInfo property, GB2AVMutationstabelleGB2AVMutationstabelleFlaeche mine) {
			// same as dpr
			GetDprAreaAdjustmentInfo(property, mine);
		}

		/// <summary>
		/// Lists, for one parcel, every other property it took area from, with the area per source
		/// property.
		/// </summary>
		protected virtual GB2AVMutationstabelleAbschnitt[] GetParcelSegments(PropertyInfo property) {
			List<GB2AVMutationstabelleAbschnitt> result = new List<GB2AVMutationstabelleAbschnitt>();

			using (var cmd = new Command("", connection)) {
				// now get all fid relations that are not directed to the parcels itself
				cmd.CommandText = "select i.PRIM_7, sum(round(i.AREA,1)) INTERS_AREA from LM_IS_ESTATE_OLDNEW i where i.SEC_7 = :fid and i.PRIM_7 <> :fid and round(i.AREA,0) >= :minarea and i.JOB_ID = :jobVersion group by i.PRIM_7";
				// The same FID value is bound for both the SEC_7 match and the PRIM_7 exclusion,
				// so rows of the parcel with itself are skipped.
				cmd.Parameters.Add(new DataParameter("fid", DbDataType.Number, property.FidProperty, System.Data.ParameterDirection.Input));
				// Rows are filtered on their area rounded to whole units before grouping; with a
				// minimum of 1, a row of 0.4 is dropped and one of 0.6 kept.
				cmd.Parameters.Add(new DataParameter("minarea", DbDataType.Double, Avgbs.PropertyFactory.MinIntersArea, System.Data.ParameterDirection.Input));
				// The intersections are read for the connection's currently selected job, not for
				// a job passed in.
				cmd.Parameters.Add(new DataParameter("jobVersion", DbDataType.Number, connection.Jobs.Selected.ID, System.Data.ParameterDirection.Input));
                using (var rdr = cmd.ExecuteReader()) {
                    while (rdr.Read()) {
						GB2AVMutationstabelleAbschnitt segment = new GB2AVMutationstabelleAbschnitt();
						segment.Flaechenmass = rdr.GetDouble(1);
						segment.von = new GB2AVMutationstabelleAbschnittVon();
						segment.von.GB2AVGrundstueckNummer = GetSegmentPropertyNumber(rdr.GetInt64(0));
						
						result.Add(segment);
                    }
                }
			}
			
			// Null instead of an empty array, so no Zugang element is written.
			if (result.Count == 0) {
				return null;
			}

			return result.ToArray();
		}


		/// <summary>
		/// Source properties may already be deleted in the job, so deleted rows are shown for the
		/// lookup.
		/// </summary>
		protected GB2AVGrundstueckNummer GetSegmentPropertyNumber(long fidproperty) {
		    try {
		        // The finally block sets the flag back to false even when the lookup throws.
		        connection.Jobs.ShowDeletedRows = true;
      		  	return Avgbs.PropertyFactory.GetPropertyNumber(fidproperty);
    		} finally {
                connection.Jobs.ShowDeletedRows = false;
            }
		}

        /// <summary>
        /// A property is listed when its own feature or any specialization was inserted or changed
        /// in the job, or, for parcels, when it has an intersection inside the job's Right
        /// perimeter.
        /// </summary>
        protected virtual GB2AVMutationstabelleGB2AVMutationstabelleAVMutationBetroffeneGrundstuecke[] GetAffectedProperties(Job job, PropertyInfoList properties) {
			Dictionary<long, GB2AVMutationstabelleGB2AVMutationstabelleAVMutationBetroffeneGrundstuecke> props = new Dictionary<long, GB2AVMutationstabelleGB2AVMutationstabelleAVMutationBetroffeneGrundstuecke>();

            using (var cmd = new Command("", connection)) {
				// Matches intersection rows of this job whose geometry lies inside the Right
				// perimeter and whose area rounds to at least 0.1.
				cmd.CommandText = "select distinct 1 from LM_IS_ESTATE_OLDNEW i where i.JOB_ID = :jobid and i.SEC_7 = :fid and sdo_relate(i.geom, (select geom from TB_JOB_PERIMETER where ID = :perimeterid), 'mask=inside') = 'TRUE' and round(i.AREA,1) >= 0.1";
                cmd.Parameters.Add(new DataParameter("jobid", DbDataType.Number, job.ID, System.Data.ParameterDirection.Input));
				cmd.Parameters.Add(new DataParameter("perimeterid", DbDataType.Number, job.GetJobPerimeter(PerimeterType.Right).ID, System.Data.ParameterDirection.Input));
				// The fid parameter is added without a value and set per parcel, so one command
				// serves the whole loop.
				cmd.Parameters.Add(new DataParameter("fid", DbDataType.Number, System.Data.ParameterDirection.Input));
                foreach (PropertyInfo property in properties.Values) {

					bool include = false;
					// Each check runs only while include is still false, so a property that
					// already qualifies costs no further queries.
					if (IsFeatureNewOrModified(job, property.FidProperty)) {
						include = true;
					}

					if (!include) {
						// The first changed specialization is enough; the loop stops there.
						foreach (PropertySpecialization catr in property.Specializations) {
							if (IsFeatureNewOrModified(job, catr.FidSpecialization)) {
								include = true;
								break;
							}
						}
					}
					
					// if the main feature is a parcel we will also has to check the intersections
					if (property.SpecializationType == PropertySpecType.Parcel && !include) { 
                    	// Only parcels reach this query; other property types rely on the two
                    	// version checks alone.
                    	cmd.Parameters["fid"].Value = property.FidProperty;
                        using (var rdr = cmd.ExecuteReader()) {
                            if (rdr.Read()) {
								include = true;
                            }
                        }
					}

					if (include) {
						// The dictionary is keyed by the property FID.
						props.Add(property.FidProperty, CreateAffectedPropertyRelation(job, property));
					}
                }
            }
			
			return props.Values.ToArray();
		}

		/// <summary>
		/// Returns true when the version table has a row for this job and FID with operation id 1
		/// or 2.
		/// </summary>
		private bool IsFeatureNewOrModified(Job job, long fid) {
            using (var cmd = new Command("", connection)) {
				cmd.CommandText = "select distinct 1 from TB_JOB_VERSION j where j.JOB_ID = :jobid and j.JOB_OPERATION_ID in (1,2) and j.FID = :fid";
				cmd.Parameters.Add(new DataParameter("jobid", DbDataType.Number, job.ID, System.Data.ParameterDirection.Input));
				cmd.Parameters.Add(new DataParameter("fid", DbDataType.Number, fid, System.Data.ParameterDirection.Input));
                using (var rdr = cmd.ExecuteReader()) {
                    if (rdr.Read()) {
						return true;
                    }
                }
            }
			
			return false;
		}

		protected GB2AVMutationstabelleGB2AVMutationstabelleAVMutationBetroffeneGrundstuecke CreateAffectedPropertyRelation(Job job, PropertyInfo property) {
			GB2AVMutationstabelleGB2AVMutationstabelleAVMutationBetroffeneGrundstuecke relation = new GB2AVMutationstabelleGB2AVMutationstabelleAVMutationBetroffeneGrundstuecke() {
				AVMutation = new RoleType()
			};
			
			// TID uses the affected-property prefix with the property FID; a property appears once
			// per table, so the TID does not repeat.
			relation.TID = AVGBS.IdPrefix + AVGBS.IdAffectedPropertyPrefix + property.FidProperty.ToString();
			// Must match the TID built in GetAVMutation for the same job, as both use IdPrefix,
			// IdAVMutationPrefix and the job ID.
			relation.AVMutation.REF = AVGBS.IdPrefix + AVGBS.IdAVMutationPrefix + job.ID.ToString();
			relation.betroffeneGrundstuecke = new RoleType();
			// The property reference is the common prefix plus the FID, with no type-specific
			// prefix.
			relation.betroffeneGrundstuecke.REF = AVGBS.IdPrefix + property.FidProperty.ToString();
			return relation;
		}

		/// <summary>
		/// Maps stored mutation type ids: 4 gives Projekt, 6 gives Abschluss, 5 gives Normal.
		/// </summary>
		public static GB2AVMutationstabelleAVMutationIstProjektMutation GetMutationType(int id) {
			switch (id) {
				case 5:
					return GB2AVMutationstabelleAVMutationIstProjektMutation.Normal;
				case 4:
					return GB2AVMutationstabelleAVMutationIstProjektMutation.Projekt;
				case 6:
					return GB2AVMutationstabelleAVMutationIstProjektMutation.Abschluss;
			}
			// Every other id, such as 0 or 7, also falls back to Normal.
			return GB2AVMutationstabelleAVMutationIstProjektMutation.Normal;
		}

        /// <summary>
        /// Creates the mapped target type for the object's runtime type and copies its public
        /// properties by name, converting nested values recursively.
        /// </summary>
        protected static object ConvertAvgbsObject(object baseobject) {
			Type target;
			// Looks up by the runtime type of the object, so a derived type needs its own entry.
			AvgbsObjectMapping.TryGetValue(baseobject.GetType(), out target);
            // Needs a public parameterless constructor on the target; for an enum this yields its
            // zero value.
            object result = Activator.CreateInstance(target);

			// Enums have no properties to copy, so the value is carried over by name; if Parse
			// fails the zero value created above stays.
			if (baseobject.GetType().IsEnum && result.GetType().IsEnum) {
				// the destintion object is enum as well so we've to transfer it differently
				if (baseobject.GetType().GetProperties().Length == 0) {
					try {
						result = Enum.Parse(result.GetType(), baseobject.ToString());
					} catch {
						// do nothing
					}
				}
			}

            // Properties missing on the target type are skipped.
            foreach (var prop in baseobject.GetType().GetProperties()) {
                var destprop = target.GetProperty(prop.Name);
                if (destprop != null) {
                    object value = null;
                    // Nested conversion is chosen by the declared property type; a null value is
                    // never converted and is copied as null.
                    if (AvgbsObjectMapping.ContainsKey(prop.PropertyType) && prop.GetValue(baseobject, null) != null) {
                        value = ConvertAvgbsObject(prop.GetValue(baseobject, null));
                    }
                    else {
                        // Values of unmapped types are assigned as they are, so the result refers
                        // to the same nested objects as the source.
                        value = prop.GetValue(baseobject, null);
                    }

                    // Fails if the source value does not fit the target property's type.
                    destprop.SetValue(result, value, null);
                }
            }

            return result;
        }

	}
}
