/*
 * Writes GB2AV enforcement-state records as features of AVGBS_ENFORCEMENT_STATE. The constructor
 * binds a copy-mode bulk inserter and a FID getter to the connection. ImportEnforcementStates
 * reserves a FID for every record, then builds one feature per record through
 * InsertEnforcementState. That method maps the status to ID_ENF_STATE_TYPE, looks up the matching
 * TB_JOB id, queues the feature, and raises FeatureImported. The feature class is marked finished
 * only after all records are queued, and the method then waits for the inserter.
 */
using System;
using System.Collections.Generic;
using BELDERIX.IM.CH.AVGBS.Serialization;

namespace BELDERIX.IM.CH.AVGBS.Implementations.CH
{
	[Implementation("CH")]
	public class EnfStateImpWriter
	{
		protected Autodesk.Map.IM.Data.TBConnection connection;
		protected Autodesk.Map.IM.Data.DAL.BulkInserter bulkInserter;
		protected Autodesk.Map.IM.Data.DAL.FidGetter fidGetter;

		protected Autodesk.Map.IM.Data.FeatureClass enfStateFc;

		public event FeatureImportedEventHandler FeatureImported;

		public EnfStateImpWriter(Autodesk.Map.IM.Data.TBConnection connection)
		{
			this.connection = connection;
			bulkInserter = Autodesk.Map.IM.Data.DAL.BulkInserter.Create(connection, Autodesk.Map.IM.Data.DAL.BulkInserter.InsertMethod.Copy);
			fidGetter = Autodesk.Map.IM.Data.DAL.FidGetter.Create(connection);

			enfStateFc = connection.FeatureClasses["AVGBS_ENFORCEMENT_STATE"];
		}

		/// <summary>
		/// Imports the enforcement states into the TBConnection
		/// </summary>
		public virtual void ImportEnforcementStates(List<GB2AVVollzugsgegenstaendeGB2AVVollzugsgegenstaendeVollzugsgegenstand> enforcementstates)
		{
			// The reservation count equals the record count, so each InsertEnforcementState call
			// takes one of the reserved FIDs through NextFid.
			fidGetter.ReserveFids(enforcementstates.Count);

			foreach (GB2AVVollzugsgegenstaendeGB2AVVollzugsgegenstaendeVollzugsgegenstand state in enforcementstates)
			{
				InsertEnforcementState(state);
			}

			// Finishing the feature class comes before waiting. An empty list reserves nothing but
			// still runs both calls.
			bulkInserter.FeatureClassFinished(enfStateFc);
			bulkInserter.WaitForCompletion();
		}

		/// <summary>
		/// Adds a enforcement state to the queue
		/// </summary>
		/// <param name="enforcementstate">the enforcement state </param>
		protected void InsertEnforcementState(GB2AVVollzugsgegenstaendeGB2AVVollzugsgegenstaendeVollzugsgegenstand enforcementstate)
		{
			Autodesk.Map.IM.Data.Feature feature = enfStateFc.CreateFeature(fidGetter.NextFid);
			feature.Attributes["ID_ENF_STATE_TYPE"].Value = GetEnforcementStateId(enforcementstate.Status);
			// Requires Mutationsnummer and its GB2AVMutationsNummer to be set on every record. The
			// same number also drives the job lookup below.
			feature.Attributes["IDENTND"].Value = enforcementstate.Mutationsnummer.GB2AVMutationsNummer.NBIdent;
			feature.Attributes["MUT_NUMBER"].Value = enforcementstate.Mutationsnummer.GB2AVMutationsNummer.Nummer;
			feature.Attributes["JOURNAL_ENTRY"].Value = enforcementstate.TagebuchEintrag;
			feature.Attributes["JOURNAL_RECEIPT"].Value = enforcementstate.TagebuchBeleg;
			feature.Attributes["NARRATIVE"].Value = enforcementstate.Bemerkungen;
			feature.Attributes["REGISTER_ENTRY"].Value = enforcementstate.GrundbuchEintrag;

			// When no job name matches, JOB_ID is left unset and jobId keeps 0.
			long jobId = 0;
			if(TryGetJobIdForEnfState(enforcementstate.Mutationsnummer.GB2AVMutationsNummer.Nummer, ref jobId))
			{
				feature.Attributes["JOB_ID"].Value = jobId;
			}

			bulkInserter.HandleFeature(feature);

			OnFeatureImported();
		}

		/// <summary>
		/// try to get the jobid of a mutation
		/// </summary>
		protected bool TryGetJobIdForEnfState(string jobname, ref long jobid)
		{
			using (Autodesk.Map.IM.Data.Provider.Command command = new Autodesk.Map.IM.Data.Provider.Command("", connection))
			{
				// The name is passed as a bound parameter. Only the first returned row is used.
				command.CommandText = "select ID from TB_JOB where NAME = :name";
				command.Parameters.Add(new Autodesk.Map.IM.Data.Provider.DataParameter("name", Autodesk.Map.IM.Data.Provider.DbDataType.String, jobname,
																				 System.Data.ParameterDirection.Input));

				using (Autodesk.Map.IM.Data.Provider.DataReader reader = command.ExecuteReader())
				{
					if (reader.Read())
					{
						jobid = reader.GetInt64(0);
						return true;
					}
				}
			}
			return false;
		}

		protected void OnFeatureImported()
		{
			// Skips raising the event when nothing is subscribed.
			if(FeatureImported != null)
			{
				FeatureImported(this, new EventArgs());
			}
		}

		/// <summary>
		/// Holds the delegate for feature imported
		/// </summary>
		public delegate void FeatureImportedEventHandler(object sender, EventArgs e);

		/// <summary>
		/// Gets the enforcementstateid for the AVGBS_ENF_STATE_TYPE
		/// </summary>
		public static int GetEnforcementStateId(GB2AVVollzugsgegenstaendeVollzugsgegenstandStatus state)
		{
			// Abweisung gives 6, Eingangsmeldung gives 4 and Eintrag gives 5. Every other status
			// value falls to 1.
			switch(state)
			{
				case GB2AVVollzugsgegenstaendeVollzugsgegenstandStatus.Abweisung:
					return 6;

				case GB2AVVollzugsgegenstaendeVollzugsgegenstandStatus.Eingangsmeldung:
					return 4;

				case GB2AVVollzugsgegenstaendeVollzugsgegenstandStatus.Eintrag:
					return 5;

				default:
					return 1;
			}
		}
	}
}
