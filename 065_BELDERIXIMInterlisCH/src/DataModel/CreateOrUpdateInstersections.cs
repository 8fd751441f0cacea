/*
 * Registers two intersection definitions on the document's connection, then two display views
 * whose SQL reads the linked tables. Both steps go through the DocumentStructure helper:
 * AddOrUpdateIntersection first, then AddOrUpdateView. The building view selects from
 * is_bofla_gebeingang, the table named in the first intersection, so that intersection is added
 * before the view.
 */
using System;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.InterlisCH.DataModel
{
    internal static class CreateOrUpdateInstersections
    {
        #region Set Version

        internal static void CreateOrUpdate(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }

            // One variable is reused, and each definition is handed to the helper before the next
            // one replaces it.
            Intersection sIntersection;

            // IS/VS from Buildung
            sIntersection = new Intersection(updateHelper.TBConnection, "IS_BoFla_Gebeingang", "IS Bodenbedeckung Gebäude", "BOFLAECHE_TSUR", "GEBAEUDEEINGANG", "IS_BoFla_Gebeingang", "IS Bodenbedeckung Gebäude", null, null, false, 0.5, null, 1, 1, true, null, null, null, 0.001);
            updateHelper.AddOrUpdateIntersection(sIntersection);

            // IS/VS from PLZ
            sIntersection = new Intersection(updateHelper.TBConnection, "IS_PLZ_Gebeingang", "IS PLZ Gebaeude", "PLZ6", "GEBAEUDEEINGANG", "IS_PLZ_Gebeingang", "IS PLZ Gebaeude", null, null, false, 0.5, null, 1, 1, true, null, null, null, 0.001);
            updateHelper.AddOrUpdateIntersection(sIntersection);

            // DSP V_FIS_GEBAEUDE
            string sVFisGebaeude;
            // Joins each building surface to its centroid and surface row, then through the
            // FID_PRIM/FID_SEC pairs of is_bofla_gebeingang to building entrances. The Oracle (+)
            // outer joins keep entrances without a lokalisation, and their TEXT is then null.
            sVFisGebaeude = "select ts.FID, bo.art, lon.TEXT, ga.HAUSNUMMER, ga.GWR_EGID, ga.GWR_EDID, ts.GEOM" +
                            " from boflaeche_tsur ts, boflaeche_tcen tc, boflaeche bo, is_bofla_gebeingang isb, gebaeudeeingang ga, lokalisation lo, lokalisationsname lon" +
                            " where bo.FID = tc.FID_CENTROID" +
                              " and tc.FID_TSUR = ts.FID" +
                              " and ts.FID = isb.FID_PRIM" +
                              " and isb.FID_SEC = ga.FID" +
                              " and ga.GEBAEUDEEINGANG_VON = lo.FID(+)" +
                              " and lo.FID = lon.BENANNTE(+)";

            updateHelper.AddOrUpdateView("DSP VIEWS", "V_FIS_GEBAEUDE", "VS Gebäude", sVFisGebaeude, FeatureClassType.View);

            // DSP V_FIS_LIEGENSCHAFT
            string sVFisLiegenschaft;
            // Walks surface to centroid to parcel to land plot. The outer join on
            // grundstuecksart_tbd keeps plots whose ART has no lookup row, and ART is then null.
            sVFisLiegenschaft = "select ts.FID, g.NUMMER, g.NBIDENT, g.EGRIS_EGRID, gd.VALUE ART, ts.GEOM" +
                                " from liegenschaft_tsur ts, liegenschaft_tcen tc, liegenschaft l, grundstueck g, grundstuecksart_tbd gd" +
                                " where ts.FID = tc.FID_TSUR" +
                                  " and tc.FID_CENTROID = l.FID" +
                                  " and l.LIEGENSCHAFT_VON = g.FID" +
                                  " and g.ART = gd.ID(+)";

            updateHelper.AddOrUpdateView("DSP VIEWS", "V_FIS_LIEGENSCHAFT", "VS Liegenschaft", sVFisLiegenschaft, FeatureClassType.View);

        }

        #endregion
    }
}
