/*
 * Registered under the "AG" key, this mutation factory changes how the base MutationFactory fills
 * the mutation table XML elements, with every query going through the inherited connection field.
 * It may replace the end-of-technical-readiness date with a legalization date read from the
 * LM_AD_MUTPERIMETER feature class. It copies rounded area corrections from LM_OW_PROPERTY into
 * parcel, DPR and mine elements. It also builds the segment list of a parcel from
 * LM_IS_ESTATE_OLDNEW for the job currently selected on the connection.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Data.Provider;
using System.Collections.Generic;
using BELDERIX.IM.CH.AVGBS;
using BELDERIX.IM.CH.AVGBS.Serialization;
using BELDERIX.IM.CH.AVGBS.Implementations.CH;
using BELDERIX.IM.CH.AVGBS.Implementations;


namespace BELDERIX.LM.AG.AVGBS
{
	/// <summary>
	/// Implementierung des BELDERIX-Auftrags für den Datenabzug der Mutationen nach AV-Qualität
	/// für den Kanton Aargau
	/// </summary>
	[Implementation("AG")]
	internal class MutationFactoryAG : MutationFactory
	{ 
		#region Public-Konstruktoren ------------------------------------------------------------

		/// <summary>
		/// The connection is handed to the base class, and every query in this class runs through
		/// that inherited connection field.
		/// </summary>
		public MutationFactoryAG(TBConnection connection)
			: base(connection)
		{ }

		#endregion Public-Konstruktoren ---------------------------------------------------------

		#region Prozecte Methoden mit Override bzw. New -----------------------------------------


        /// <summary>
        /// Lesen der AvMutation 
        /// </summary>
        /// <returns>AVMutation-Element</returns>
        protected override GB2AVMutationstabelleGB2AVMutationstabelleAVMutation GetAVMutation(Job job, string mapname)
        {
            // The base class builds the complete mutation element first, so the only change made
            // here is to EndeTechnBereit afterwards.
            GB2AVMutationstabelleGB2AVMutationstabelleAVMutation mutation = base.GetAVMutation(job, mapname);

            // Replace EndeTechnBereite by DATE_LEGALIZED 
            string dteLegalized;
            // When no usable legalization date is found, the value set by the base class stays in
            // place.
            if (this.GetDateTechReady(job.ID, out dteLegalized))
                mutation.EndeTechnBereit = dteLegalized;
           
            return mutation;
        }

        /// <summary>
        /// Ermittle alternativen Wert für EndeTechnBereit 
        /// </summary>
        private bool GetDateTechReady(long jobId, out string replaceDate)
        {
            // The out parameter is assigned before the try block so it holds a value on every
            // return path, including the catch.
            replaceDate = string.Empty;

            const string tableMutPerimeter = "LM_AD_MUTPERIMETER";
            const string attrLegalized = "DATE_LEGALIZED";

            try
            {
                // The filter is built by appending the numeric job id to the text, so job 42 gives
                // the filter "ID_JOB = 42".
                FeatureList features = connection.FeatureClasses[tableMutPerimeter].GetFeatures("ID_JOB = " + jobId.ToString());
                // Exactly one perimeter feature with a non-null date is required; zero features,
                // several features or a null date all lead to a false result.
                if (features.Count == 1 && !features[0].Attributes[attrLegalized].IsDBNull)
                {
                    // The date is written as year-month-day and the time part is dropped, so 5
                    // March 2021 at 14:30 becomes "2021-03-05".
                    replaceDate = features[0].Attributes[attrLegalized].ValueDateTime.ToString("yyyy-MM-dd");
                    return true;
                }
            }
            catch
            {
                // Any exception, for example from an unknown feature class or attribute name, is
                // treated the same as having no replacement date.
                return false;
            }
            return false;
        }
        
        /// <summary>
        /// Lesen der Area-Adjustment-Informationen für die Liegenschaft
        /// </summary>
        /// <param name="property">Objekt zur Liegenschaft</param>
        /// <param name="parcel">XML-Element zur Liegenschaft</param>
		protected override void GetParcelAreaAdjustmentInfo(PropertyInfo property, GB2AVMutationstabelleGB2AVMutationstabelleLiegenschaft parcel)
		{
            using (Command cmdSelect = new Command("", connection))
            {
                // Both columns are rounded in SQL to whole numbers before they are read as
                // doubles.
                cmdSelect.CommandText = "select round(p.AVGBS_AREA_ADJUSTMENT), round(p.AVGBS_AREA_ADJUSTED) " +
                                        "from LM_OW_PROPERTY p " +
                                        "where p.FID = :fid";

                cmdSelect.Parameters.Add(new DataParameter("fid", DbDataType.DbInt64, property.FidProperty, System.Data.ParameterDirection.Input));
                using (DataReader readProperty = cmdSelect.ExecuteReader())
                {
                    // If no row matches the FID, the parcel element is left untouched, including
                    // its Specified flags.
                    if (readProperty.Read())
                    {
                        // Each Specified flag is set on its own from the column's null state, so a
                        // NULL value is marked as absent while the other column can still be
                        // filled.
                        parcel.KorrekturSpecified = !readProperty.IsDBNull(0);
                        if (parcel.KorrekturSpecified)
                            parcel.Korrektur = readProperty.GetDouble(0); // AVGBS_AREA_ADJUSTMENT

                        parcel.korrigiertesFlaechenmassSpecified = !readProperty.IsDBNull(1);
                        if (parcel.korrigiertesFlaechenmassSpecified)
                            parcel.korrigiertesFlaechenmass = readProperty.GetDouble(1); // AVGBS_AREA_ADJUSTED
                    }
                }
            }
		}

        /// <summary>
        /// Lesen der Area-Adjustment-Informationen für die DPR
        /// </summary>
        /// <param name="property">Objekt zur DPR</param>
        /// <param name="dpr">XML-Element zur DPR</param>
		protected override void GetDprAreaAdjustmentInfo(PropertyInfo property, GB2AVMutationstabelleGB2AVMutationstabelleFlaeche dpr)
		{
            // This is the same query and column mapping as for parcels, but the values go into the
            // Flaeche element of the DPR.
            using (Command cmdSelect = new Command("", connection))
            {
                cmdSelect.CommandText = "select round(p.AVGBS_AREA_ADJUSTMENT), round(p.AVGBS_AREA_ADJUSTED) " +
                                        "from LM_OW_PROPERTY p " +
                                        "where p.FID = :fid";

                cmdSelect.Parameters.Add(new DataParameter("fid", DbDataType.DbInt64, property.FidProperty, System.Data.ParameterDirection.Input));
                using (DataReader readProperty = cmdSelect.ExecuteReader())
                {
                    if (readProperty.Read())
                    {
                        dpr.KorrekturSpecified = !readProperty.IsDBNull(0);
                        if (dpr.KorrekturSpecified)
                            dpr.Korrektur = readProperty.GetDouble(0); // AVGBS_AREA_ADJUSTMENT

                        dpr.korrigiertesFlaechenmassSpecified = !readProperty.IsDBNull(1);
                        if (dpr.korrigiertesFlaechenmassSpecified)
                            dpr.korrigiertesFlaechenmass = readProperty.GetDouble(1); // AVGBS_AREA_ADJUSTED
                    }
                }
            }
		}

        /// <summary>
        /// Lesen der Area-Adjustment-Informationen für das Bergwerk
        /// </summary>
        /// <param name="property">Objekt zum Bergwerk</param>
        /// <param name="mine">XML-Element zum Bergwerk</param>
		protected override void GetMineAreaAdjustmentInfo(PropertyInfo property, GB2AVMutationstabelleGB2AVMutationstabelleFlaeche mine)
        {
           // Mines use the same Flaeche element type as DPRs, so the DPR logic is reused
           // unchanged.
           GetDprAreaAdjustmentInfo(property, mine);
		}

        /// <summary>
        /// Ermitteln der hergeleiteten Grundstücke (liegen im Bearbeitungsperimeter)
        /// </summary>
        /// <param name="property">Nachbarliegenschaft</param>
        /// <returns>Liste der Grundstücke</returns>
		protected override GB2AVMutationstabelleAbschnitt[] GetParcelSegments(PropertyInfo property)
		{
			// One segment is collected for each other parcel that overlaps this property.
			List<GB2AVMutationstabelleAbschnitt> segments = new List<GB2AVMutationstabelleAbschnitt>();

			using (Command cmdSelect = new Command("", connection))
			{
                // This selects rows whose SEC_7 is this property, leaves out the property itself
                // and non-positive areas, and sums the rounded areas per PRIM_7; for example, rows
                // of 12.4 and 7.6 for one PRIM_7 give 12 + 8 = 20.
                cmdSelect.CommandText = "select i.PRIM_7, sum(round(i.AREA_NOMINAL)) INTERS_AREA " +
											"from LM_IS_ESTATE_OLDNEW i " +
                                            "where i.SEC_7 = :fid and i.PRIM_7 <> :fid and i.AREA_NOMINAL > 0 " +
                                               "and i.JOB_ID = :jobVersion group by i.PRIM_7";

				cmdSelect.Parameters.Add(new DataParameter("fid", DbDataType.DbInt64, property.FidProperty, System.Data.ParameterDirection.Input));
                // The job id is taken from the job currently selected on the connection, not from
                // a parameter of this method.
                cmdSelect.Parameters.Add(new DataParameter("jobVersion", DbDataType.DbInt64, connection.Jobs.Selected.ID, System.Data.ParameterDirection.Input));
				using (DataReader readParcel = cmdSelect.ExecuteReader())
				{
					while (readParcel.Read())
					{
						GB2AVMutationstabelleAbschnitt segment = new GB2AVMutationstabelleAbschnitt();
						// Column 1 holds the summed area, while column 0 holds the PRIM_7 FID,
						// which GetSegmentPropertyNumber turns into the parcel number.
						segment.Flaechenmass = readParcel.GetDouble(1);
						segment.von = new GB2AVMutationstabelleAbschnittVon();
						segment.von.GB2AVGrundstueckNummer = GetSegmentPropertyNumber(readParcel.GetInt64(0));
						segments.Add(segment);
					}
				}
			}

			// When no segments are found, null is returned instead of an empty array.
			if (segments.Count == 0)
				return null;
			return segments.ToArray();
		}

		#endregion Prozecte Methoden mit Override bzw. New --------------------------------------
	}
}
