/*
 * Defines four database views by their SQL, plus a static UpdateViews that writes them into the
 * document. Each view class sets its name, caption and feature class type in the constructor and
 * returns its query from one override per dialect. SM_V_R_SECTION uses one text for all three
 * dialects, while the three reconstruction views share one text for Oracle and PostgreSQL and use
 * strftime in place of to_char for SQLite. UpdateViews.Update writes the four views, then marks
 * views read-only and sets one representation on every non-table feature class.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.API;
using BELDERIX.IM.API.DataModel;
using BELDERIX.IM.CH.Streetmanagement.Properties;
using System;
using System.Linq;

namespace BELDERIX.IM.CH.Streetmanagement.DataModel.Views
{
  /// <summary>
  /// Report view with one row per section, inspection and geometry. The inner joins to street,
  /// geometry and inspection drop sections that lack any of them, while the left joins to the
  /// lookup tables leave a value null when its ID matches nothing.
  /// </summary>
  internal class SM_V_R_SECTION : ViewSQLBase
  {
    public SM_V_R_SECTION()
      : base()
    {
      ViewName = "SM_V_R_SECTION";
      ViewCaption = Resources.VRSectionCaption;
      // Collection is set here, while the other views use Surface or Line, because the union below
      // returns both area and line geometries in GEOM.
      Type = FeatureClassType.Collection;
    }

    /// <summary>
    /// The two branches differ only in geometry. The first joins area geometries, sets LENGTH_CALC
    /// null and takes AREA from the geometry; the second joins line geometries, takes LENGTH_CALC
    /// from the line and sets AREA null. Union all keeps every row, so a section with one area, one
    /// line and two inspections gives 2 times 2 = 4 rows sharing one FID. Both column lists must
    /// keep the same count and order, because the union matches columns by position and takes their
    /// names from the first branch.
    /// </summary>
    public const string commonSql = "select"
     + "\r\n SC.FID,"
     + "\r\n INSP.CONDITION_VALUE,"
     + "\r\n STREET.STREET_NAME,"
     + "\r\n SC.SECTION_NAME,"
     + "\r\n SC.SECTION_NUMBER,"
     + "\r\n SC.DATE_CONSTRUCTION,"
     + "\r\n BANK.VALUE as BANKING_TYP,"
     + "\r\n DRAIN.VALUE as DRAINAGE_TYP,"
     + "\r\n OWNER.VALUE as OWNER,"
     + "\r\n RCLASS.VALUE as ROAD_CLASS,"
     + "\r\n CURB.VALUE as ROAD_CURB,"
     + "\r\n RTYP.VALUE as ROAD_TYP,"
     + "\r\n SIDE.VALUE as SIDEWALK,"
     + "\r\n SCLASS.VALUE as SURFACE_CLASS,"
     + "\r\n STYP.VALUE as SURFACE_TYP,"
     + "\r\n FUNC.VALUE as ROAD_FUNCTION,"
     + "\r\n SC.LENGTH,"
     + "\r\n null as LENGTH_CALC,"
     + "\r\n SC.WIDTH,"
     + "\r\n SGEO.AREA,"
     + "\r\n SGEO.GEOM"
     + "\r\nfrom"
     + "\r\n SM_CO_SECTION SC"
     + "\r\njoin SM_ST_STREET STREET on SC.FID_STREET = STREET.FID"
     + "\r\njoin SM_CO_SECTION_A SGEO on SC.FID = SGEO.FID_SECTION"
     + "\r\nleft join SM_BANKING_TYP_TBD BANK on SC.ID_BANKING_TYP = BANK.ID"
     + "\r\nleft join SM_STREET_DRAINAGE_TBD DRAIN on SC.ID_DRAINAGE_TYP = DRAIN.ID"
     + "\r\njoin SM_CO_INSPECTION INSP on SC.FID = INSP.FID_CO_SECTION"
     + "\r\nleft join SM_OWNER_TBD OWNER on SC.ID_OWNER = OWNER.ID"
     + "\r\nleft join SM_ROAD_CLASS_TBD RCLASS on SC.ID_ROAD_CLASS = RCLASS.ID"
     + "\r\nleft join SM_ROAD_CURB_TBD CURB on SC.ID_ROAD_CURB = CURB.ID"
     + "\r\nleft join SM_ROAD_TYP_TBD RTYP on SC.ID_ROAD_TYP = RTYP.ID"
     + "\r\nleft join SM_SIDEWALK_TBD SIDE on SC.ID_SIDEWALK = SIDE.ID"
     + "\r\nleft join SM_SURFACE_CLASS_TBD SCLASS on SC.ID_SURFACE_CLASS = SCLASS.ID"
     + "\r\nleft join SM_SURFACE_TYP_TBD STYP on SC.ID_SURFACE_TYP = STYP.ID"
     + "\r\nleft join SM_ROAD_FUNCTION_TBD FUNC on SC.ID_ROAD_FUNCTION = FUNC.ID"
     + "\r\nunion all"
     + "\r\n/* Zweiter Teil mit Liniengeometrien */"
     + "\r\nselect"
     + "\r\n SC.FID,"
     + "\r\n INSP.CONDITION_VALUE,"
     + "\r\n STREET.STREET_NAME,"
     + "\r\n SC.SECTION_NAME,"
     + "\r\n SC.SECTION_NUMBER,"
     + "\r\n SC.DATE_CONSTRUCTION,"
     + "\r\n BANK.VALUE as BANKING_TYP,"
     + "\r\n DRAIN.VALUE as DRAINAGE_TYP,"
     + "\r\n OWNER.VALUE as OWNER,"
     + "\r\n RCLASS.VALUE as ROAD_CLASS,"
     + "\r\n CURB.VALUE as ROAD_CURB,"
     + "\r\n RTYP.VALUE as ROAD_TYP,"
     + "\r\n SIDE.VALUE as SIDEWALK,"
     + "\r\n SCLASS.VALUE as SURFACE_CLASS,"
     + "\r\n STYP.VALUE as SURFACE_TYP,"
     + "\r\n FUNC.VALUE as ROAD_FUNCTION,"
     + "\r\n SC.LENGTH,"
     + "\r\n SGEO.LENGTH as LENGTH_CALC,"
     + "\r\n SC.WIDTH,"
     + "\r\n null as AREA,"
     + "\r\n SGEO.GEOM"
     + "\r\nfrom"
     + "\r\n SM_CO_SECTION SC"
     + "\r\njoin SM_ST_STREET STREET on SC.FID_STREET = STREET.FID"
     + "\r\njoin SM_CO_SECTION_L SGEO on SC.FID = SGEO.FID_SECTION"
     + "\r\nleft join SM_BANKING_TYP_TBD BANK on SC.ID_BANKING_TYP = BANK.ID"
     + "\r\nleft join SM_STREET_DRAINAGE_TBD DRAIN on SC.ID_DRAINAGE_TYP = DRAIN.ID"
     + "\r\njoin SM_CO_INSPECTION INSP on SC.FID = INSP.FID_CO_SECTION"
     + "\r\nleft join SM_OWNER_TBD OWNER on SC.ID_OWNER = OWNER.ID"
     + "\r\nleft join SM_ROAD_CLASS_TBD RCLASS on SC.ID_ROAD_CLASS = RCLASS.ID"
     + "\r\nleft join SM_ROAD_CURB_TBD CURB on SC.ID_ROAD_CURB = CURB.ID"
     + "\r\nleft join SM_ROAD_TYP_TBD RTYP on SC.ID_ROAD_TYP = RTYP.ID"
     + "\r\nleft join SM_SIDEWALK_TBD SIDE on SC.ID_SIDEWALK = SIDE.ID"
     + "\r\nleft join SM_SURFACE_CLASS_TBD SCLASS on SC.ID_SURFACE_CLASS = SCLASS.ID"
     + "\r\nleft join SM_SURFACE_TYP_TBD STYP on SC.ID_SURFACE_TYP = STYP.ID"
     + "\r\nleft join SM_ROAD_FUNCTION_TBD FUNC on SC.ID_ROAD_FUNCTION = FUNC.ID";



    /// <summary>
    /// All three dialects get the same text, so any change to the query must stay valid on Oracle,
    /// PostgreSQL and SQLite alike.
    /// </summary>
    protected override string GetOracleSQL()
    {
      return commonSql;
    }

    protected override string GetPostgreSQL()
    {
      return commonSql;
    }

    protected override string GetSQLiteSQL()
    {
      return commonSql;
    }
  }


  /// <summary>
  /// Area view of reconstructions by section. The comma joins with the where clause act as inner
  /// joins from reconstruction through the link table and section to the section's area geometries.
  /// FID is the geometry FID, so a geometry linked to two reconstructions appears twice with the
  /// same FID.
  /// </summary>
  internal class SM_V_DSP_RECON_SEC_A : ViewSQLBase
  {
    public SM_V_DSP_RECON_SEC_A()
      : base()
    {
      ViewName = "SM_V_DSP_RECON_SEC_A";
      ViewCaption = Resources.VDspReconSecACaption;
      Type = FeatureClassType.Surface;
    }

    /// <summary>
    /// Used for Oracle and PostgreSQL, where to_char with YYYY turns the reconstruction date's year
    /// into four-digit text. The block comment is part of the string and so becomes part of the
    /// stored view text.
    /// </summary>
    private static string commonSql = "select"
   + "\r\n/*  List of Modifications:"
   + "\r\nVersion:  Date:       Changetype AND Person:   Description of the Modification:"
   + "\r\n1.0     28.01.2012  Created  by mmuster"
   + "\r\n*/"
   + "\r\n COG.FID FID,"
   + "\r\n RC.PLANNED PLANNED,"
   + "\r\n RC.RECONSTR_DATE RECONSTR_DATE,"
   + "\r\n to_char(RC.RECONSTR_DATE, 'YYYY') RECONSTR_YEAR,"
   + "\r\n RC.COSTS COSTS,"
   + "\r\n COG.GEOM GEOM"
   + "\r\nfrom"
   + "\r\n SM_RC_RECONSTR RC,"
   + "\r\n SM_RC_CONDITION_RECONSTR RCCR,"
   + "\r\n SM_CO_SECTION CO,"
   + "\r\n SM_CO_SECTION_A COG"
   + "\r\nwhere"
   + "\r\n RC.FID = RCCR.FID_RECONSTRUCTION"
   + "\r\n and RCCR.FID_SECTION = CO.FID"
   + "\r\n and CO.FID = COG.FID_SECTION";

    protected override string GetOracleSQL()
    {
      return commonSql;
    }

    protected override string GetPostgreSQL()
    {
      return commonSql;
    }

    /// <summary>
    /// SQLite has no to_char, so the year comes from strftime with %Y, which gives the same
    /// four-digit text, or null when the stored value is not a date SQLite can parse. Apart from
    /// that, this text must match the shared one.
    /// </summary>
    protected override string GetSQLiteSQL()
    {
      return "select"
       + "\r\n/*  List of Modifications:"
       + "\r\nVersion:  Date:       Changetype AND Person:   Description of the Modification:"
       + "\r\n1.0     28.01.2012  Created  by mmuster"
       + "\r\n*/"
       + "\r\n COG.FID FID,"
       + "\r\n RC.PLANNED PLANNED,"
       + "\r\n RC.RECONSTR_DATE RECONSTR_DATE,"
       + "\r\n strftime('%Y', RC.RECONSTR_DATE) RECONSTR_YEAR,"
       + "\r\n RC.COSTS COSTS,"
       + "\r\n COG.GEOM GEOM"
       + "\r\nfrom"
       + "\r\n SM_RC_RECONSTR RC,"
       + "\r\n SM_RC_CONDITION_RECONSTR RCCR,"
       + "\r\n SM_CO_SECTION CO,"
       + "\r\n SM_CO_SECTION_A COG"
       + "\r\nwhere"
       + "\r\n RC.FID = RCCR.FID_RECONSTRUCTION"
       + "\r\n and RCCR.FID_SECTION = CO.FID"
       + "\r\n and CO.FID = COG.FID_SECTION";
    }
  }

  /// <summary>
  /// Line counterpart of SM_V_DSP_RECON_SEC_A: the same query joined to the section line
  /// geometries, with the same repeated FID when a line belongs to several reconstructions.
  /// </summary>
  internal class SM_V_DSP_RECON_SEC_L : ViewSQLBase
  {
    public SM_V_DSP_RECON_SEC_L()
      : base()
    {
      ViewName = "SM_V_DSP_RECON_SEC_L";
      ViewCaption = Resources.VDspReconSecLCaption;
      Type = FeatureClassType.Line;
    }

    private static string commonSql = "select"
     + "\r\n/*  List of Modifications:"
     + "\r\nVersion:  Date:       Changetype AND Person:   Description of the Modification:"
     + "\r\n1.0     28.01.2012  Created  by mmuster"
     + "\r\n*/"
     + "\r\n COG.FID FID,"
     + "\r\n RC.PLANNED PLANNED,"
     + "\r\n RC.RECONSTR_DATE RECONSTR_DATE,"
     + "\r\n to_char(RC.RECONSTR_DATE, 'YYYY') RECONSTR_YEAR,"
     + "\r\n RC.COSTS COSTS,"
     + "\r\n COG.GEOM GEOM"
     + "\r\nfrom"
     + "\r\n SM_RC_RECONSTR RC,"
     + "\r\n SM_RC_CONDITION_RECONSTR RCCR,"
     + "\r\n SM_CO_SECTION CO,"
     + "\r\n SM_CO_SECTION_L COG"
     + "\r\nwhere"
     + "\r\n RC.FID = RCCR.FID_RECONSTRUCTION"
     + "\r\n and RCCR.FID_SECTION = CO.FID"
     + "\r\n and CO.FID = COG.FID_SECTION";

    protected override string GetOracleSQL()
    {
      return commonSql;
    }

    protected override string GetPostgreSQL()
    {
      return commonSql;
    }

    /// <summary>
    /// Keep this in step with the shared text above apart from the year expression, as in the area
    /// view.
    /// </summary>
    protected override string GetSQLiteSQL()
    {
      return "select"
     + "\r\n /*  List of Modifications:"
     + "\r\nVersion:  Date:       Changetype AND Person:   Description of the Modification:"
     + "\r\n1.0     28.01.2012  Created  by mmuster"
     + "\r\n*/"
     + "\r\n COG.FID FID,"
     + "\r\n RC.PLANNED PLANNED,"
     + "\r\n RC.RECONSTR_DATE RECONSTR_DATE,"
     + "\r\n strftime('%Y', RC.RECONSTR_DATE) RECONSTR_YEAR,"
     + "\r\n RC.COSTS COSTS,"
     + "\r\n COG.GEOM GEOM"
     + "\r\nfrom"
     + "\r\n SM_RC_RECONSTR RC,"
     + "\r\n SM_RC_CONDITION_RECONSTR RCCR,"
     + "\r\n SM_CO_SECTION CO,"
     + "\r\n SM_CO_SECTION_L COG"
     + "\r\nwhere"
     + "\r\n RC.FID = RCCR.FID_RECONSTRUCTION"
     + "\r\n and RCCR.FID_SECTION = CO.FID"
     + "\r\n and CO.FID = COG.FID_SECTION";
    }
  }

  /// <summary>
  /// Line view of reconstructions by street. Reconstructions are linked through
  /// SM_RC_STREET_RECONSTR to streets, and streets are linked to their line geometries through
  /// FID_ATTR instead of FID_SECTION; FID is the street geometry FID.
  /// </summary>
  internal class SM_V_DSP_RECON_STR_L : ViewSQLBase
  {
    public SM_V_DSP_RECON_STR_L()
      : base()
    {
      ViewName = "SM_V_DSP_RECON_STR_L";
      ViewCaption = Resources.VDspReconStrLCaption;
      Type = FeatureClassType.Line;
    }

    private static string commonSql = "select"
    + "\r\n/*  List of Modifications:"
    + "\r\nVersion:  Date:       Changetype AND Person:   Description of the Modification:"
    + "\r\n1.0     28.01.2012  Created  by mmuster"
    + "\r\n*/"
    + "\r\n STG.FID FID,"
    + "\r\n RC.PLANNED PLANNED,"
    + "\r\n RC.RECONSTR_DATE RECONSTR_DATE,"
    + "\r\n to_char(RC.RECONSTR_DATE, 'YYYY') RECONSTR_YEAR,"
    + "\r\n RC.COSTS COSTS,"
    + "\r\n STG.GEOM GEOM"
    + "\r\nfrom"
    + "\r\n SM_RC_RECONSTR RC,"
    + "\r\n SM_RC_STREET_RECONSTR RCST,"
    + "\r\n SM_ST_STREET ST,"
    + "\r\n SM_ST_STREET_L STG"
    + "\r\nwhere"
    + "\r\n RC.FID = RCST.FID_RECONSTRUCTION"
    + "\r\n and RCST.FID_STREET = ST.FID"
    + "\r\n and ST.FID = STG.FID_ATTR";
   
    protected override string GetOracleSQL()
    {
      return commonSql;
    }

    protected override string GetPostgreSQL()
    {
      return commonSql;
    }

    /// <summary>
    /// The same swap of to_char for strftime as in the section views.
    /// </summary>
    protected override string GetSQLiteSQL()
    {
      return "select"
       + "\r\n/*  List of Modifications:"
       + "\r\nVersion:  Date:       Changetype AND Person:   Description of the Modification:"
       + "\r\n1.0     28.01.2012  Created  by mmuster"
       + "\r\n*/"
       + "\r\n STG.FID FID,"
       + "\r\n RC.PLANNED PLANNED,"
       + "\r\n RC.RECONSTR_DATE RECONSTR_DATE,"
       + "\r\n strftime('%Y', RC.RECONSTR_DATE) RECONSTR_YEAR,"
       + "\r\n RC.COSTS COSTS,"
       + "\r\n STG.GEOM GEOM"
       + "\r\nfrom"
       + "\r\n SM_RC_RECONSTR RC,"
       + "\r\n SM_RC_STREET_RECONSTR RCST,"
       + "\r\n SM_ST_STREET ST,"
       + "\r\n SM_ST_STREET_L STG"
       + "\r\nwhere"
       + "\r\n RC.FID = RCST.FID_RECONSTRUCTION"
       + "\r\n and RCST.FID_STREET = ST.FID"
       + "\r\n and ST.FID = STG.FID_ATTR";
    }
  }

    /// <summary>
    /// Sets/updates all own view definitions.
    /// </summary>
    internal static class UpdateViews
  {
    /// <summary>
    /// Writes the four views first, so that they exist when the read-only and representation passes
    /// run.
    /// </summary>
    internal static void Update(DocumentStructure updateHelper)
    {
      if (updateHelper == null) throw new ArgumentNullException("updateHelper");

      new SM_V_DSP_RECON_SEC_A().UpdateView(updateHelper);
      new SM_V_DSP_RECON_SEC_L().UpdateView(updateHelper);
      new SM_V_DSP_RECON_STR_L().UpdateView(updateHelper);
      new SM_V_R_SECTION().UpdateView(updateHelper);

      new ViewsReadOnlySetter(updateHelper).SetAllViewsReadOnly();
      // The representation text, braces included, is stored unchanged on each class.
      SetAllViewsRepresentation(updateHelper, "{TB_DICTIONARY.Caption}: {FID}");
    }

    private static void SetAllViewsRepresentation(DocumentStructure updateHelper, string representation)
    {
      // The filter keeps every feature class that is not a table, not only the four views written
      // here, and overwrites whatever representation each one had; Update saves each class on its
      // own.
      foreach (var featureClass in updateHelper.TBConnection.FeatureClasses.Where(item => !item.IsTable))
      {
        featureClass.Representation = representation;
        featureClass.Update();
      }
    }
  }
}
