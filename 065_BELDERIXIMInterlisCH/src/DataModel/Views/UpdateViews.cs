/*
 * Builds three read-only database views, then sets a display text on every non-table feature class
 * on the connection. Update is the entry point: it creates each view class and hands the shared
 * updateHelper to its inherited UpdateView. It then marks the views read-only and finally sets the
 * representation. Each view class sets its name, caption and feature class type in its constructor
 * and supplies one SELECT statement each for Oracle, SQLite and PostgreSQL.
 */
using System.Linq;
using Autodesk.Map.IM.Update;
using DBResources = BELDERIX.IM.InterlisCH.DataModel.DBResources;

namespace BELDERIX.IM.InterlisCH.DataModel.Views;

/// <summary>
/// Turns off the naming-style analyzer rule so that the class names can match the upper-case view
/// names with underscores.
/// </summary>
[System.Diagnostics.CodeAnalysis.SuppressMessage(
    "Style",
    "IDE1006:Benennungsstile",
    Justification = "Schreibweise laut Vorlage"
)]
internal static class UpdateViews
{
    /// <summary>
    /// Erstellt die Views
    /// </summary>
    internal static void Update(DocumentStructure updateHelper)
    {
        // The null check runs before any view is built, so a null argument changes nothing in the
        // data model.
        if (updateHelper == null)
        {
            throw new System.ArgumentNullException(nameof(updateHelper));
        }

        new V_PF_GRUNDSTUECKE().UpdateView(updateHelper);
        new V_PF_HELP_GEMEINDE().UpdateView(updateHelper);
        new V_PF_GEBAEUDEADRESSEN().UpdateView(updateHelper);
        // Runs after the three views are created so that the read-only flag also covers them, and
        // before the caption step.
        new BELDERIX.IM.API.DataModel.ViewsReadOnlySetter(updateHelper).SetAllViewsReadOnly();
        // The braces in the template are not filled in here; the string is written unchanged into
        // each Representation.
        SetAllViewsRepresentation(updateHelper, "{TB_DICTIONARY.Caption}: {FID}");
    }

    private static void SetAllViewsRepresentation(
        DocumentStructure updateHelper,
        string representation
    )
    {
        // This covers every non-table feature class on the connection, not only the three views
        // created here.
        var fcs = updateHelper.TBConnection.FeatureClasses.Where(item => !item.IsTable);
        // Update is called for each feature class in turn, so if one call fails, the classes
        // handled before it keep the new representation.
        foreach (var fc in fcs)
        {
            fc.Representation = representation;
            fc.Update();
        }
    }
}

/// <summary>
/// FC: V_PF_GRUNDSTUECKE
/// </summary>
internal class V_PF_GRUNDSTUECKE : BELDERIX.IM.API.DataModel.ViewSQLBase
{
    internal V_PF_GRUNDSTUECKE()
    {
        ViewName = "V_PF_GRUNDSTUECKE";
        ViewCaption = DBResources.fcV_PF_GRUNDSTUECKE;
        // This view is a background class, while the municipality helper view below is a help
        // class.
        Type = Autodesk.Map.IM.Data.FeatureClassType.Background;
    }

    protected override string GetOracleSQL()
    {
        // The comma join with a WHERE clause is an inner join, so a parcel without a LIEGENSCHAFT
        // row is left out, and a parcel with two such rows appears twice. The nvl falls back to
        // 'keine' when ART is null or has no row in GRUNDSTUECKSART_TBD. For example, GS.ART = 7
        // with no TBD row with ID 7 gives ART 'keine'.
        return """
            select
             GS.FID FID,
             GS.NBIDENT NBIDENT,
             GS.NUMMER NUMMER,
             nvl((select TBD.VALUE from GRUNDSTUECKSART_TBD TBD where TBD.ID = GS.ART), 'keine') ART,
             LS.GEOM GEOM
            from
             GRUNDSTUECK GS,
             LIEGENSCHAFT LS
            where
             GS.FID = LS.LIEGENSCHAFT_VON
            """;
    }

    protected override string GetSQLiteSQL()
    {
        // Same result as the Oracle statement, with coalesce in place of nvl and an explicit join.
        return """
            select
             GS.FID,
             GS.NBIDENT,
             GS.NUMMER,
             coalesce((select TBD.VALUE from GRUNDSTUECKSART_TBD TBD where TBD.ID = GS.ART), 'keine') as ART,
             LS.GEOM
            from
             GRUNDSTUECK GS
            join LIEGENSCHAFT LS on GS.FID = LS.LIEGENSCHAFT_VON
            """;
    }

    protected override string GetPostgreSQL()
    {
        return """
            select
             GS.FID,
             GS.NBIDENT,
             GS.NUMMER,
             coalesce((select TBD.VALUE from GRUNDSTUECKSART_TBD TBD where TBD.ID = GS.ART), 'keine') as ART,
             LS.GEOM
            from
             GRUNDSTUECK GS
            join LIEGENSCHAFT LS on GS.FID = LS.LIEGENSCHAFT_VON
            """;
    }
}

/// <summary>
/// FC: V_PF_HELP_GEMEINDE
/// </summary>
internal class V_PF_HELP_GEMEINDE : BELDERIX.IM.API.DataModel.ViewSQLBase
{
    internal V_PF_HELP_GEMEINDE()
    {
        ViewName = "V_PF_HELP_GEMEINDE";
        ViewCaption = DBResources.fcV_PF_HELP_GEMEINDE;
        Type = Autodesk.Map.IM.Data.FeatureClassType.Help;
    }

    protected override string GetOracleSQL()
    {
        // The numbering range is matched to a municipality by comparing NBNUMMER as text with
        // BFSNR converted by to_char. Ranges with no matching municipality or canton row drop out.
        // BFSNUMMER joins the canton value and NBNUMMER: 'BE' and '351' give 'BE351'.
        return """
            select
             NB.FID,
             NB.NBNUMMER NBNUMMER,
             KTK.VALUE KANTONSKUERZEL,
             GMD.NAME GEMEINDENAME,
             KTK.VALUE || NB.NBNUMMER BFSNUMMER
            from
             NUMMERIERUNGSBEREICH NB,
             KANTONSKUERZEL_TBD KTK,
             GEMEINDE GMD
            where
             NB.NBNUMMER = to_char(GMD.BFSNR)
             and NB.KT = KTK.ID
            """;
    }

    protected override string GetSQLiteSQL()
    {
        // cast(... as TEXT) does the text conversion that to_char does in the Oracle statement.
        return """
            select
             NB.FID,
             NB.NBNUMMER,
             KTK.VALUE as KANTONSKUERZEL,
             GMD.NAME as GEMEINDENAME,
             KTK.VALUE || NB.NBNUMMER as BFSNUMMER
            from
             NUMMERIERUNGSBEREICH NB,
             KANTONSKUERZEL_TBD KTK,
             GEMEINDE GMD
            where
             NB.NBNUMMER = cast(GMD.BFSNR as TEXT)
             and NB.KT = KTK.ID
            """;
    }

    protected override string GetPostgreSQL()
    {
        // The statement text is the same as in the SQLite variant.
        return """
            select
             NB.FID,
             NB.NBNUMMER,
             KTK.VALUE as KANTONSKUERZEL,
             GMD.NAME as GEMEINDENAME,
             KTK.VALUE || NB.NBNUMMER as BFSNUMMER
            from
             NUMMERIERUNGSBEREICH NB,
             KANTONSKUERZEL_TBD KTK,
             GEMEINDE GMD
            where
             NB.NBNUMMER = cast(GMD.BFSNR as TEXT)
             and NB.KT = KTK.ID
            """;
    }
}

/// <summary>
/// FC: V_PF_GEBAEUDEADRESSEN
/// </summary>
internal class V_PF_GEBAEUDEADRESSEN : BELDERIX.IM.API.DataModel.ViewSQLBase
{
    internal V_PF_GEBAEUDEADRESSEN()
    {
        ViewName = "V_PF_GEBAEUDEADRESSEN";
        ViewCaption = DBResources.fcV_PF_GEBAEUDEADRESSEN;
        // Set as a background class, the same as the parcel view.
        Type = Autodesk.Map.IM.Data.FeatureClassType.Background;
    }

    protected override string GetOracleSQL()
    {
        // The entrance's ZIP area comes from the intersection IS_PLZ_Gebeingang (version 1.0.1).
        // An entrance appears once per street name, ZIP area and place name.
        return """
            select
             GE.FID FID,
             P6.PLZ PLZ,
             OSN.TEXT ORTSCHAFT,
             LN.TEXT STRASSENNAME,
             GE.HAUSNUMMER HAUSNUMMER,
             GE.GEOM GEOM
            from
             GEBAEUDEEINGANG GE,
             LOKALISATIONSNAME LN,
             IS_PLZ_GEBEINGANG ISP,
             PLZ6 P6,
             ORTSCHAFTSNAME OSN
            where
             GE.GEBAEUDEEINGANG_VON = LN.BENANNTE
             and ISP.FID_SEC = GE.FID
             and ISP.FID_PRIM = P6.FID
             and OSN.ORTSCHAFTSNAME_VON = P6.PLZ6_VON
            """;
    }

    protected override string GetSQLiteSQL()
    {
        // Every join is an inner join, so an entrance only appears if it has a street name, a ZIP
        // intersection row, a PLZ6 row and a place name.
        return """
            select
             GE.FID,
             P6.PLZ,
             OSN.TEXT as ORTSCHAFT,
             LN.TEXT as STRASSENNAME,
             GE.HAUSNUMMER,
             GE.GEOM
            from
             GEBAEUDEEINGANG GE
            join LOKALISATIONSNAME LN on GE.GEBAEUDEEINGANG_VON = LN.BENANNTE
            join IS_PLZ_GEBEINGANG ISP on ISP.FID_SEC = GE.FID
            join PLZ6 P6 on ISP.FID_PRIM = P6.FID
            join ORTSCHAFTSNAME OSN on OSN.ORTSCHAFTSNAME_VON = P6.PLZ6_VON
            """;
    }

    // PostgreSQL takes the same statement.
    protected override string GetPostgreSQL() => GetSQLiteSQL();
}
