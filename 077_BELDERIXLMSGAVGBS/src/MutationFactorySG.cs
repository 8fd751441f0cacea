/*
 * Specializes the mutation factory for the "SG" implementation. Every AV mutation it builds is
 * marked as a project mutation, and area data is read through the shared connection. Parcel, DPR
 * and mine area adjustments come from the LM_OW_PROPERTY row that matches the property's FID.
 * Rounded correction and corrected-area values are copied only when they are non-null, and their
 * Specified flags are set to match. Parcel segments are built from LM_IS_ESTATE_OLDNEW by summing
 * rounded nominal areas for each other parcel.
 */
using System.Collections.Generic;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Jobs3;
using BELDERIX.IM.CH.AVGBS;
using BELDERIX.IM.CH.AVGBS.Serialization;
using Provider = Autodesk.Map.IM.Data.Provider;
using Implementations = BELDERIX.IM.CH.AVGBS.Implementations;

namespace BELDERIX.LM.SG.AVGBS
{
    /// <summary>
    /// The attribute value is the same "SG" that ImplementationSG.Identificator returns.
    /// </summary>
    [Implementations.Implementation("SG")]
    class MutationFactorySG : Implementations.CH.MutationFactory
    {
        public MutationFactorySG(TBConnection connection) : base(connection) { }

        protected override GB2AVMutationstabelleGB2AVMutationstabelleAVMutation GetAVMutation(Job job, string mapname)
        {
            // The base builds the whole mutation first, and only the project flag is changed
            // afterwards, so all other fields keep the values the base set.
            GB2AVMutationstabelleGB2AVMutationstabelleAVMutation avMutation = base.GetAVMutation(job, mapname);
            avMutation.istProjektMutation = GB2AVMutationstabelleAVMutationIstProjektMutation.Projekt;
            return avMutation;
        }

        protected override void GetParcelAreaAdjustmentInfo(PropertyInfo property, GB2AVMutationstabelleGB2AVMutationstabelleLiegenschaft parcel)
        {
            // The empty command text is replaced before execution, and the :fid parameter binds
            // the property's FID.
            using (Provider.Command cmd = new Provider.Command("", connection))
            {
                cmd.CommandText = "select round(p.AVGBS_AREA_ADJUSTMENT), round(p.AVGBS_AREA_ADJUSTED) from LM_OW_PROPERTY p where p.FID = :fid";
                cmd.Parameters.Add(new Provider.DataParameter("fid", Provider.DbDataType.Integer, property.FidProperty, System.Data.ParameterDirection.Input));
                using (Provider.DataReader reader = cmd.ExecuteReader())
                {
                    // If no row matches the FID, the parcel is left as it was, including its
                    // Specified flags.
                    if (reader.Read())
                    {
                        // Each Specified flag mirrors whether the column is NULL. A NULL leaves
                        // the value untouched with the flag false, while a stored 12.6 arrives as
                        // 13 because of round().
                        parcel.KorrekturSpecified = !reader.IsDBNull(0);
                        if (parcel.KorrekturSpecified)
                            parcel.Korrektur = reader.GetDouble(0);

                        parcel.korrigiertesFlaechenmassSpecified = !reader.IsDBNull(1);
                        if (parcel.korrigiertesFlaechenmassSpecified)
                            parcel.korrigiertesFlaechenmass = reader.GetDouble(1);
                    }
                }
            }
        }

        /// <summary>
        /// This runs the same query as the parcel variant but fills a Flaeche record instead of a
        /// Liegenschaft.
        /// </summary>
        protected override void GetDprAreaAdjustmentInfo(PropertyInfo property, GB2AVMutationstabelleGB2AVMutationstabelleFlaeche dpr)
        {
            using (Provider.Command cmd = new Provider.Command("", connection))
            {
                cmd.CommandText = "select round(p.AVGBS_AREA_ADJUSTMENT), round(p.AVGBS_AREA_ADJUSTED) from LM_OW_PROPERTY p where p.FID = :fid";
                cmd.Parameters.Add(new Provider.DataParameter("fid", Provider.DbDataType.Integer, property.FidProperty, System.Data.ParameterDirection.Input));
                using (Provider.DataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        dpr.KorrekturSpecified = !reader.IsDBNull(0);
                        if (dpr.KorrekturSpecified)
                            dpr.Korrektur = reader.GetDouble(0);

                        dpr.korrigiertesFlaechenmassSpecified = !reader.IsDBNull(1);
                        if (dpr.korrigiertesFlaechenmassSpecified)
                            dpr.korrigiertesFlaechenmass = reader.GetDouble(1);
                    }
                }
            }
        }

        protected override void GetMineAreaAdjustmentInfo(PropertyInfo property, GB2AVMutationstabelleGB2AVMutationstabelleFlaeche mine)
        {
            // Mine records use the same Flaeche type, so the DPR lookup is reused unchanged.
            GetDprAreaAdjustmentInfo(property, mine);
        }

        protected override GB2AVMutationstabelleAbschnitt[] GetParcelSegments(PropertyInfo property)
        {
            List<GB2AVMutationstabelleAbschnitt> segmentsList = new List<GB2AVMutationstabelleAbschnitt>();
            using (Provider.Command cmd = new Provider.Command("", connection))
            {
                // Rows where the property meets itself and rows with non-positive area are
                // excluded. Each row is rounded before summing, so two rows from parcel 5 with
                // areas 10.4 and 20.6 become one segment of 10+21=31.
                cmd.CommandText = "select i.PRIM_7, sum(round(i.AREA_NOMINAL)) INTERS_AREA from LM_IS_ESTATE_OLDNEW i where i.SEC_7 = :fid and i.PRIM_7 <> :fid and i.AREA_NOMINAL > 0 group by i.PRIM_7";
                cmd.Parameters.Add(new Provider.DataParameter("fid", Provider.DbDataType.Integer, property.FidProperty, System.Data.ParameterDirection.Input));
                using (Provider.DataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        GB2AVMutationstabelleAbschnitt segment = new GB2AVMutationstabelleAbschnitt();
                        segment.Flaechenmass = reader.GetDouble(1);
                        segment.von = new GB2AVMutationstabelleAbschnittVon();
                        // Column 0 holds the other parcel's FID, which GetSegmentPropertyNumber
                        // turns into the number written to the segment.
                        segment.von.GB2AVGrundstueckNummer = GetSegmentPropertyNumber(reader.GetInt64(0));
                        segmentsList.Add(segment);
                    }
                }
            }
            // When there are no segments, the method returns null rather than an empty array.
            if (segmentsList.Count == 0)
                return null;

            return segmentsList.ToArray();
        }
    }
}
