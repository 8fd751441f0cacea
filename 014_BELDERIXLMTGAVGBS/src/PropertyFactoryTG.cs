/*
 * Reads cadastral data from the LM database tables for the "TG" variant of the AVGBS property
 * export: property areas and numbers, overlaps between properties and DPRs or mine restrictions,
 * land cover shares, culvert remarks and buildings. Most overridden methods follow one pattern.
 * They build a parameterised SQL command, often formatting in an intersection table name that a
 * base-class helper picks from the specialization type and the selected job. They then run the
 * command once per PropertySpecialization with its FidSurface bound to :fid, and merge the rows by
 * summing areas or by deduplicating on building FID or land cover type. The only state shared
 * between methods is the inherited connection. The three GetBuildingType helpers are called while
 * each building is first created.
 */
using BELDERIX.IM.CH.AVGBS;
using BELDERIX.IM.CH.AVGBS.Implementations;
using BELDERIX.IM.CH.AVGBS.Implementations.CH;
using BELDERIX.IM.CH.AVGBS.Serialization;
using System.Collections.Generic;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using System.Linq;
using System;

namespace BELDERIX.LM.TG.AVGBS
{
    /// <summary>
    /// Tags this factory with the implementation key "TG".
    /// </summary>
    [Implementation("TG")]
    class PropertyFactoryTG : PropertyFactory
    {
        #region Initilization
    
        /// <summary>
        /// The connection handed to the base class is the one every query in this class runs on.
        /// </summary>
        public PropertyFactoryTG(TBConnection connection) : base(connection)
        {
            // Sets the inherited MinIntersArea threshold to 0.5 for this implementation.
            MinIntersArea = 0.5;
        }

        #endregion

        /// <summary>
        /// Retourne la vraie surface du GB
        /// </summary>
        /// <param name="property"></param>
        /// <returns></returns>
        protected override double GetPropertyArea(PropertyInfo property)
        {
            // Accumulates over all specializations, so a property made of several surfaces reports
            // the sum of their nominal areas.
            double area = 0.0;
            using (Command com = new Command("", connection))
            {
                // The table name comes from GetPropertySurfaceTable and the specialization type,
                // so it is formatted into the text rather than bound. nvl turns a null
                // AREA_NOMINAL into 0, so GetDouble never meets a database null.
                com.CommandText = String.Format("select nvl(s.AREA_NOMINAL,0) from {0} s where s.FID = :fid", GetPropertySurfaceTable(property.SpecializationType));
                // The parameter is added once without a value. Its value is reassigned on each
                // loop pass, so one command serves every specialization.
                com.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));
                foreach (PropertySpecialization ps in property.Specializations)
                {
                    com.Parameters["fid"].Value = ps.FidSurface;
                    using (DataReader reader = com.ExecuteReader())
                    {
                        // A surface FID with no matching row adds nothing to the total.
                        if (reader.Read())
                        {
                            area += reader.GetDouble(0);
                        }
                    }
                }

            }
            // Rounds halves away from zero. For example, 120.4 + 80.1 = 200.5 gives 201, where the
            // default to-even rounding would give 200.
            return Math.Round(area, 0, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Retourne le numéro du GB
        /// </summary>
        /// <param name="fidproperty"></param>
        /// <returns></returns>
        public override GB2AVGrundstueckNummer GetPropertyNumber(long fidproperty)
        {
            // This object is returned even when no row matches, and its fields then keep their
            // defaults.
            GB2AVGrundstueckNummer gb2grundstueck = new GB2AVGrundstueckNummer();
            using (Command com = new Command("", connection))
            {
                // Joins the property to its number domain and canton table. The third column joins
                // the canton VALUE and the domain NUMBERND into one string with Oracle's ||
                // operator.
                com.CommandText = @"select p.EGRIS_EGRID, p.PROPERTY_NUMBER, c.VALUE||d.NUMBERND NUMBERND from LM_OW_PROPERTY p, LM_ND_NUMBER_DOMAIN d, LM_ND_CANTON_TBD c where p.FID_IDENTND = d.FID and d.ID_CANTON = c.ID and p.FID  = :fid";
                com.Parameters.Add(new DataParameter("fid", DbDataType.Int64, fidproperty, System.Data.ParameterDirection.Input));
                using (DataReader reader = com.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // EGRID is set only when the column is neither null nor empty; otherwise
                        // the default from the constructor stays.
                        if (!reader.IsDBNull(0) && !String.IsNullOrEmpty(reader.GetString(0)))
                        {
                            gb2grundstueck.EGRID = reader.GetString(0);
                        }
                            
                        // Nummer is read without a null check, so this relies on PROPERTY_NUMBER
                        // being filled.
                        gb2grundstueck.Nummer = reader.GetString(1);

                        // SubKreis is set only when the combined canton and domain string is
                        // non-empty.
                        if (!String.IsNullOrEmpty(reader.GetString(2)))
                        {
                            gb2grundstueck.SubKreis = reader.GetString(2);
                        }
                    }
                }
            }
            return gb2grundstueck;
        }

        #region Grundstücknachweis

        /// <summary>
        /// Retourne la liste des superpositions DPR -> GB
        /// </summary>
        /// <param name="dpr"></param>
        /// <returns></returns>
        protected override List<PropertyRelation> GetDprToPropertiesRelations(PropertyInfo dpr)
        {
            // Collects one relation per result row across all specializations of the DPR.
            List<PropertyRelation> listRelations = new List<PropertyRelation>();

            using (Command com = new Command("", connection))
            {
                // Level-1 DPRs are matched against parcels through an intersection table. Higher
                // levels are matched against DPRs one level below them.
                if (dpr.DprLevel == 1)
                {
                    // Walks from the intersection rows to real estate centroids and then to the
                    // owning property. Only intersections with positive area count, and the areas
                    // are summed per property, so each query gives at most one row per property.
                    com.CommandText = String.Format(
@"select re.FID_OW_PROPERTY, nvl(sum(i.AREA_NOMINAL),0) INTERS_AREA from LM_OW_REAL_ESTATE re, LM_REAL_ESTATE_TCEN tcen, {0} i where re.FID = tcen.FID_CENTROID and tcen.FID_TSUR = i.FID_SEC and i.AREA_NOMINAL > 0 and i.FID_PRIM = :fid group by re.FID_OW_PROPERTY"
                    , GetDprToParcelIntersTable(connection.Jobs.Selected));
                }
                else
                {
                    // Finds DPRs d whose geometry contains or covers the given DPR din, restricted
                    // to the level below. The decode treats a DPR_LEVEL of 0 or NULL as level 1.
                    // The area reported is din's own nominal area, summed per property of d.
                    com.CommandText = @"select d.FID_OW_PROPERTY, nvl(sum(din.AREA_NOMINAL),0) INTERS_AREA from LM_OW_DPR d, LM_OW_DPR din where din.FID = :fid and decode(d.DPR_LEVEL,0,1,NULL,1,d.DPR_LEVEL) = :dprlevel and sdo_relate(d.GEOM, din.GEOM, 'mask=contains+covers') = 'TRUE' group by d.FID_OW_PROPERTY";
                    // Binds the target level as DprLevel − 1. For example, a level-2 DPR gives 1,
                    // which matches rows with DPR_LEVEL 0, NULL or 1 through the decode.
                    com.Parameters.Add(new DataParameter("dprlevel", DbDataType.Int64, dpr.DprLevel - 1, System.Data.ParameterDirection.Input));
                }
                // The fid parameter is shared by both query forms and is rebound for each
                // specialization below.
                com.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));
                foreach (PropertySpecialization spec in dpr.Specializations)
                {
                    com.Parameters["fid"].Value = spec.FidSurface;
                    using (DataReader reader = com.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Rows from different specializations are not merged here, so the same
                            // property FID can appear in several relations.
                            listRelations.Add(CreatePropertyRelation(reader.GetInt64(0), dpr, reader.GetDouble(1)));
                        }
                    }
                }
            }
            return listRelations;
        }


        /// <summary>
        /// Retourne la liste des superpositions Eigenthumsbeschränkung -> GB
        /// </summary>
        /// <param name="mine"></param>
        /// <returns></returns>
        protected override List<PropertyRelation> GetMineToPropertiesRelations(PropertyInfo mine)
        {
            // Works like the level-1 DPR branch, but for mine restrictions and their own
            // intersection table.
            List<PropertyRelation> listRelations = new List<PropertyRelation>();
            using (Command com = new Command("", connection))
            {
                // Each intersection area is rounded before summing. For example, two slivers of
                // 0.4 each round to 0 and sum to 0, not to 0.8.
                com.CommandText = String.Format(
@"select re.FID_OW_PROPERTY, nvl(sum(round(i.AREA_NOMINAL)),0) INTERS_AREA from LM_OW_REAL_ESTATE re, LM_REAL_ESTATE_TCEN tcen, {0} i where re.FID = tcen.FID_CENTROID and tcen.FID_TSUR = i.FID_SEC and i.AREA_NOMINAL > 0 and i.FID_PRIM = :fid group by re.FID_OW_PROPERTY"
                    , GetMineToParcelIntersTable(connection.Jobs.Selected));
                com.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));
                foreach (PropertySpecialization spec in mine.Specializations)
                {
                    com.Parameters["fid"].Value = spec.FidSurface;
                    using (DataReader reader = com.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Each row becomes its own relation; relations from several
                            // specializations are not combined.
                            listRelations.Add(CreatePropertyRelation(reader.GetInt64(0), mine, reader.GetDouble(1)));
                        }
                    }
                }
            }
            return listRelations;
        }

        /// <summary>
        /// Retourne la liste des parcelles terrestres par type superposées au GB
        /// </summary>
        /// <param name="property"></param>
        /// <returns></returns>
        protected override GB2AVGrundstuecksbeschriebBodbdAnteil[] GetLandCovering(PropertyInfo property)
        {
            // Keyed by land cover type, so rows of the same type from different specializations
            // merge into one share.
            Dictionary<GB2AVBBArt, GB2AVGrundstuecksbeschriebBodbdAnteil> listLandcov = new Dictionary<GB2AVBBArt, GB2AVGrundstuecksbeschriebBodbdAnteil>();
            using (Command com = new Command("", connection))
            {
                // LandcoveringDecode is formatted into both the select list and the group by, so
                // it yields the type code per group. The intersection table here is always the one
                // for PropertySpecType.Parcel, whatever the property's own specialization type.
                com.CommandText = String.Format(
@"select {0} LC_TYPE, sum(i.AREA_NOMINAL) AREA from {1} i, LM_LAND_COVER_TCEN ltcen, LM_LC_SURFACE s where s.FID = ltcen.FID_CENTROID and ltcen.FID_TSUR = i.FID_SEC and i.AREA_NOMINAL > 0 and i.FID_PRIM = :fid group by {0}"
                    , LandcoveringDecode, GetPropertyToLandcoverIntersTable(PropertySpecType.Parcel, connection.Jobs.Selected));
                com.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));
                foreach (PropertySpecialization spec in property.Specializations)
                {
                    com.Parameters["fid"].Value = spec.FidSurface;
                    using (DataReader reader = com.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // The integer code is cast straight to GB2AVBBArt, so the codes the
                            // query returns must match the enum's values.
                            GB2AVBBArt type = (GB2AVBBArt)reader.GetInt32(0);
                            if (listLandcov.ContainsKey(type))
                            {
                                // An existing type only gains area; its label stays as first set.
                                listLandcov[type].Flaechenmass += reader.GetDouble(1);
                            }
                            else
                            {

                                GB2AVGrundstuecksbeschriebBodbdAnteil a = new GB2AVGrundstuecksbeschriebBodbdAnteil();
                                a.Flaechenmass = reader.GetDouble(1);
                                a.Art = type;
                                // The label comes from the German lookup below and is null for
                                // types that lookup does not list.
                                a.ArtBezeichnung = GetLandcoveringDescription(a.Art);
                                listLandcov.Add(type, a);
                            }
                        }
                    }
                }
            }
            // Returns null rather than an empty array when no land cover intersects the property.
            return listLandcov.Count == 0 ? null : listLandcov.Values.ToArray();
        }


        /// <summary>
        /// Retourne la description d'un type de surface au sol
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string GetLandcoveringDescription(GB2AVBBArt type)
        {
            // Maps each land cover type to its German display label.
            switch (type)
            {
                case GB2AVBBArt.Gebaeude:
                    return "Gebäude";
                case GB2AVBBArt.befestigtStrasse_Weg:
                    return "Strasse, Weg";
                case GB2AVBBArt.befestigtTrottoir:
                    return "Trottoir";
                case GB2AVBBArt.befestigtVerkehrsinsel:
                    return "Verkehrsinsel";
                case GB2AVBBArt.befestigtBahn:
                    return "Bahngebiet";
                case GB2AVBBArt.befestigtFlugplatz:
                    return "Flugplatz";
                case GB2AVBBArt.befestigtWasserbecken:
                    return "Wasserbecken";
                case GB2AVBBArt.befestigtuebrige_befestigte:
                    return "befestigte Fläche";
                case GB2AVBBArt.humusiertAcker_Wiese_Weide:
                    return "Acker, Wiese, Weide";
                case GB2AVBBArt.humusiertIntensivkulturReben:
                    return "Reben";
                case GB2AVBBArt.humusiertIntensivkulturuebrige_Intensivkultur:
                    return "Intensivkultur";
                case GB2AVBBArt.humusiertGartenanlage:
                    return "Gartenanlage";
                case GB2AVBBArt.humusiertHoch_Flachmoor:
                    return "Hoch-, Flachmoor";
                case GB2AVBBArt.humusiertuebrige_humusierte:
                    return "humusierte Fläche";
                case GB2AVBBArt.Gewaesserstehendes:
                    return "stehendes Gewässer";
                case GB2AVBBArt.Gewaesserfliessendes:
                    return "fliessendes Gewässer";
                case GB2AVBBArt.GewaesserSchilfguertel:
                    return "Schilfgürtel";
                case GB2AVBBArt.bestocktgeschlossener_Wald:
                    return "geschlossener Wald";
                case GB2AVBBArt.bestocktWytweideWytweide_dicht:
                    return "dichte Wytweide";
                case GB2AVBBArt.bestocktWytweideWytweide_offen:
                    return "offene Wytweide";
                case GB2AVBBArt.bestocktuebrige_bestockte:
                    return "bestockte Fläche";
                case GB2AVBBArt.vegetationslosFels:
                    return "Fels";
                case GB2AVBBArt.vegetationslosGletscher_Firn:
                    return "Gletscher, Firn";
                case GB2AVBBArt.vegetationslosGeroell_Sand:
                    return "Geröll, Sand";
                case GB2AVBBArt.vegetationslosAbbau_Deponie:
                    return "Abbau, Deponie";
                case GB2AVBBArt.vegetationslosuebrige_vegetationslose:
                    return "vegetationslose Fläche";
            }
            // Any type without a case above gets no label.
            return null;
        }

        #endregion

        #region Bemerkungen

        /// <summary>
        /// Retourne la liste des bemerkungen spécifiques de type Denkmal
        /// </summary>
        /// <param name="property"></param>
        /// <returns></returns>
        protected override List<Comment> GetMonumentComments(PropertyInfo property)
        {
            // This implementation reports no monument remarks and always returns an empty list.
            return new List<Comment>();
        }

        /// <summary>
        /// Retourne la liste des bemerkungen spécfiques de type cours d’eau, canalisation
        /// </summary>
        /// <param name="property"></param>
        /// <returns></returns>
        protected override List<Comment> GetCulvertWaterComments(PropertyInfo property)
        {
            // Gathers culvert remarks from two sources: single-object surface elements that
            // overlap the property, and single-object line elements that cross it.
            List<Comment> comments = new List<Comment>();
            using (Command com = new Command("", connection))
            {
                // In this intersection table the property sits on the FID_SEC side and the surface
                // element on FID_PRIM. The (+) outer joins keep objects that have no name row or
                // no number row, and only objects with ID_TYPE 5 are read.
                com.CommandText = String.Format(
@"select so.FID, son.NAME_NUMBER, sonu.SEQUENCE_NUMBER from {0} i, LM_SO_SURFACE_ELEMENT se, LM_SO_SINGLE_OBJECT so, LM_SO_OBJECT_NAME son, LM_SO_OBJECT_NUMBER sonu where so.ID_TYPE = 5 and se.FID_SO_SINGLE_OBJECT = so.FID and se.FID = i.FID_PRIM and i.AREA_NOMINAL > 0 and so.FID = son.FID_SO_SINGLE_OBJECT (+) and so.FID = sonu.FID_SO_SINGLE_OBJECT (+)and i.FID_SEC = :fid"
                    , GetSoSurfToPropertyIntersTable(property.SpecializationType, connection.Jobs.Selected));
                com.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));
                foreach (PropertySpecialization spec in property.Specializations)
                {
                    com.Parameters["fid"].Value = spec.FidSurface;
                    using (DataReader reader = com.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Builds the label from name and number. When both exist they are
                            // joined with a space, for example "Bach" and "3" give "Bach 3". When
                            // only one exists, that one is used. When neither exists, the label is
                            // null.
                            string sonname = null;
                            if (!reader.IsDBNull(1) && !reader.IsDBNull(2))
                            {
                                sonname = reader.GetString(1) + " " + reader.GetString(2);
                            }
                            else if (!reader.IsDBNull(1))
                            {
                                sonname = reader.GetString(1);
                            }
                            else if (!reader.IsDBNull(2))
                            {
                                sonname = reader.GetString(2);
                            }
                            // Every row becomes a remark of type eingedoltesGewaesser carrying the
                            // single-object FID.
                            comments.Add(CreateComment(reader.GetInt64(0), GB2AVGrundstuecksbeschriebAVBemerkungArt.eingedoltesGewaesser, sonname));
                        }
                    }
                }

                // Reuses the same command and its fid parameter and only swaps the text. Here the
                // property is on the FID_PRIM side, line elements are on FID_SEC, distinct drops
                // repeated object rows, and there is no positive-area filter.
                com.CommandText = String.Format(
@"select distinct so.FID, son.NAME_NUMBER, sonu.SEQUENCE_NUMBER from {0} i, LM_SO_LINE_ELEMENT le, LM_SO_SINGLE_OBJECT so, LM_SO_OBJECT_NAME son, LM_SO_OBJECT_NUMBER sonu where so.ID_TYPE = 5 and le.FID_SO_SINGLE_OBJECT = so.FID and le.FID = i.FID_SEC and so.FID = son.FID_SO_SINGLE_OBJECT (+) and so.FID = sonu.FID_SO_SINGLE_OBJECT (+)and i.FID_PRIM = :fid"
                    , GetPropertyToSoLineIntersTable(property.SpecializationType, connection.Jobs.Selected));
                
                // Runs the line query for each specialization and appends to the same list as the
                // surface query.
                foreach (PropertySpecialization spec in property.Specializations)
                {
                    com.Parameters["fid"].Value = spec.FidSurface;
                    using (DataReader reader = com.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string sonname = null;
                            // Uses the same name and number labelling as the surface query.
                            if (!reader.IsDBNull(1) && !reader.IsDBNull(2))
                            {
                                sonname = reader.GetString(1) + " " + reader.GetString(2);
                            }
                            else if (!reader.IsDBNull(1))
                            {
                                sonname = reader.GetString(1);
                            }
                            else if (!reader.IsDBNull(2))
                            {
                                sonname = reader.GetString(2);
                            }
                            comments.Add(CreateComment(reader.GetInt64(0), GB2AVGrundstuecksbeschriebAVBemerkungArt.eingedoltesGewaesser, sonname));
                        }
                    }
                }
            }
            return comments;
        }

        /// <summary>
        /// Retourne la désignation d'un bâtiment
        /// </summary>
        /// <param name="fidentrance"></param>
        /// <returns></returns>
        protected override string GetBuildingDescription(long fidentrance)
        {
            // No building description is produced in this implementation.
            return null;
        }

        #endregion

        #region Bâtiments et parts de bâtiments

        /// <summary>
        /// Retourne la liste des bâtiments de type landcover avec la surface du bâtiment et la surface partielle sur l'intersection avec le GB
        /// </summary>
        /// <param name="property"></param>
        /// <returns></returns>
        protected override List<Building> GetLandcoverBuildings(PropertyInfo property)
        {
            // Keyed by building FID, so a building hit by several specializations appears once
            // with its partial areas summed.
            Dictionary<long, Building> dictBuildings = new Dictionary<long, Building>();
            using (Command com = new Command("", connection))
            {
                // INTERS_AREA sums the building's land cover surfaces that intersect this
                // specialization. BUILDING_AREA is a correlated subquery summing all land cover
                // surfaces linked to the building, whatever the property. Both fall back to 0
                // through nvl.
                com.CommandText = String.Format(
@"select b.FID, nvl(sum(i.AREA_NOMINAL),0) INTERS_AREA, b.REGBL_EGID, nvl((select sum(tsur.AREA_NOMINAL) from LM_LAND_COVER_TSUR tsur, LM_LAND_COVER_TCEN tcen, LM_LC_SURFACE lc where tsur.FID = tcen.FID_TSUR and tcen.FID_CENTROID = lc.FID and lc.FID_BU_BUILDING = b.FID),0) BUILDING_AREA from {0} i, LM_LAND_COVER_TCEN tcen, LM_LC_SURFACE lc, LM_BU_BUILDING b where b.FID = lc.FID_BU_BUILDING and lc.FID = tcen.FID_CENTROID and tcen.FID_TSUR = i.FID_SEC and i.AREA_NOMINAL > 0 and i.FID_PRIM = :fid group by b.FID, b.REGBL_EGID"
                    , GetPropertyToLandcoverIntersTable(property.SpecializationType, connection.Jobs.Selected));
                com.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));
                foreach (PropertySpecialization spec in property.Specializations)
                {
                    com.Parameters["fid"].Value = spec.FidSurface;
                    using (DataReader reader = com.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Building FID is the merge key for rows across specializations.
                            long fidbuilding = reader.GetInt64(0);
                            if (dictBuildings.ContainsKey(fidbuilding))
                            {
                                // Only the partial area grows on repeat hits; the total area, EGID
                                // and type keep the values from the first row.
                                dictBuildings[fidbuilding].PartialArea += reader.GetDouble(1);
                            }
                            else
                            {
                                string egid = null;
                                if (!reader.IsDBNull(2))
                                {
                                    // REGBL_EGID is read as a 64-bit integer and turned into text;
                                    // when it is null, the EGID stays null.
                                    egid = reader.GetInt64(2).ToString();
                                }
                                
                                // The third argument is true only in GetProjectedBuildings, and
                                // the fourth carries IS_UNDERGROUND only in
                                // GetSingleObjectBuildings. Here both are false, followed by the
                                // total area and the partial area.
                                Building b = CreateBuilding(fidbuilding, egid, false, false, reader.GetDouble(3), reader.GetDouble(1));
                                // The type label is looked up once per new building, with
                                // "Gebäude" as the fallback.
                                b.AvgbsBuilding.Gebaeudeart = GetBuildingTypeLc(fidbuilding);
                                dictBuildings.Add(fidbuilding, b);
                            }
                        }
                    }
                }
            }
            return dictBuildings.Values.ToList();
        }

        /// <summary>
        /// Retourne la liste des bâtiments de type so_surface avec la surface du bâtiment et la surface partielle sur l'intersection avec le GB
        /// </summary>
        /// <param name="property"></param>
        /// <returns></returns>
        protected override List<Building> GetSingleObjectBuildings(PropertyInfo property)
        {
            // Merges rows by building FID in the same way as the land cover variant, but with
            // extra handling for roofing rows.
            Dictionary<long, Building> dictBuildings = new Dictionary<long, Building>();
            using (Command com = new Command("", connection))
            {
                // The property is on FID_SEC and the surface element on FID_PRIM. Grouping
                // includes so.ID_TYPE, so one building can give several rows, one per object type.
                // The decodes flag types 3 and 10 as IS_UNDERGROUND and type 12 as IS_ROOFING.
                // BUILDING_AREA is the rounded sum of all surface elements of the building's
                // single objects.
                com.CommandText = String.Format(
@"select b.FID, nvl(sum(i.AREA_NOMINAL),0) INTERS_AREA, b.REGBL_EGID, decode(so.ID_TYPE,3,1,10,1,0) IS_UNDERGROUND, nvl((select round(sum(se.AREA),0) from LM_SO_SURFACE_ELEMENT se, LM_SO_SINGLE_OBJECT so where se.FID_SO_SINGLE_OBJECT = so.FID and so.FID_BU_BUILDING = b.FID),0) BUILDING_AREA, decode(so.ID_TYPE,12,1,0) IS_ROOFING from {0} i, LM_SO_SURFACE_ELEMENT se, LM_SO_SINGLE_OBJECT so, LM_BU_BUILDING b where b.FID = so.FID_BU_BUILDING and so.FID = se.FID_SO_SINGLE_OBJECT and se.FID = i.FID_PRIM and i.AREA_NOMINAL > 0 and i.FID_SEC = :fid group by b.FID, b.REGBL_EGID, so.ID_TYPE"
                    , GetSoSurfToPropertyIntersTable(property.SpecializationType, connection.Jobs.Selected));
                com.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));

                foreach (PropertySpecialization spec in property.Specializations)
                {
                    com.Parameters["fid"].Value = spec.FidSurface;
                    using (DataReader reader = com.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            long fidbuilding = reader.GetInt64(0);
                            // The roofing flag belongs to the current row's object type, not to
                            // the building as a whole.
                            long isroofing = reader.GetInt64(5);
                            if (dictBuildings.ContainsKey(fidbuilding))
                            {
                                Building b = dictBuildings[fidbuilding];
                                double area = reader.GetDouble(1);
                                // Roofing rows add nothing to the partial area of a building that
                                // has already been created.
                                if (isroofing == 1)
                                {
                                    area = 0;
                                }
                                
                                b.PartialArea += area;
                            }
                            else
                            {
                                string egid = null;
                                if (!reader.IsDBNull(2))
                                {
                                    egid = reader.GetInt64(2).ToString();
                                }
   
                                double buildingarea = reader.GetDouble(4);
                                double partarea = reader.GetDouble(1);

                                // When the first row seen for a building is roofing, the building
                                // is created with both areas at 0. For example, a first roofing
                                // row of 30 gives partial area 0, and a later non-roofing row of
                                // 50 raises it to 50 while the building area stays 0.
                                if (isroofing == 1)
                                {
                                    buildingarea = 0;
                                    partarea = 0;
                                }

                                // The underground flag is taken from the first row seen for the
                                // building only.
                                Building b = CreateBuilding(fidbuilding, egid, false, reader.GetBoolean(3), buildingarea, partarea);
                                // The fallback type label for single-object buildings is
                                // "Nebenbaute".
                                b.AvgbsBuilding.Gebaeudeart = GetBuildingTypeSo(fidbuilding);
                                dictBuildings.Add(fidbuilding, b);
                            }
                        }
                    }
                }
            }
            return dictBuildings.Values.ToList();
        }

        /// <summary>
        /// Retourne la liste des bâtiments de type projected surface avec la surface du bâtiment et la surface partielle sur l'intersection avec le GB
        /// </summary>
        /// <param name="property"></param>
        /// <returns></returns>
        protected override List<Building> GetProjectedBuildings(PropertyInfo property)
        {
            // Same merge by building FID; these buildings come from projected surfaces.
            Dictionary<long, Building> dictBuildings = new Dictionary<long, Building>();

            using (Command com = new Command("", connection))
            {
                // Projected surfaces are on FID_SEC and the property on FID_PRIM. BUILDING_AREA is
                // the rounded sum of all projected surfaces of the building, independent of the
                // property.
                com.CommandText = String.Format(
@"select b.FID,  nvl(sum(i.AREA_NOMINAL),0) INTERS_AREA, b.REGBL_EGID, nvl((select round(sum(sp.AREA),0) from LM_PA_SURFACE_PROJ sp where sp.FID_BU_BUILDING = b.FID),0) BUILDING_AREA from {0} i, LM_PA_SURFACE_PROJ sp, LM_BU_BUILDING b where b.FID = sp.FID_BU_BUILDING and sp.FID = i.FID_SEC and i.AREA_NOMINAL > 0 and i.FID_PRIM = :fid group by b.FID, b.REGBL_EGID"
                   , GetPropertyToSurfProjIntersTable(property.SpecializationType, connection.Jobs.Selected));
                com.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));
                foreach (PropertySpecialization spec in property.Specializations)
                {
                    com.Parameters["fid"].Value = spec.FidSurface;
                    using (DataReader reader = com.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            long fidbuilding = reader.GetInt64(0);
                            if (dictBuildings.ContainsKey(fidbuilding))
                            {
                                dictBuildings[fidbuilding].PartialArea += reader.GetDouble(1);
                            }
                            else
                            {
                                string egid = null;
                                if (!reader.IsDBNull(2))
                                {
                                    egid = reader.GetInt64(2).ToString();
                                }

                                // Passes true as the third argument, the only call in this class
                                // that does.
                                Building b = CreateBuilding(fidbuilding, egid, true, false, reader.GetDouble(3), reader.GetDouble(1));
                                b.AvgbsBuilding.Gebaeudeart = GetBuildingTypeProj(fidbuilding);
                                dictBuildings.Add(fidbuilding, b);
                            }
                        }
                    }
                }
            }
            return dictBuildings.Values.ToList();
        }

        /// <summary>
        /// Retourne le numéro d'assurance d'un bâtiment
        /// </summary>
        /// <param name="fidbuilding"></param>
        /// <returns></returns>
        protected override string GetBuildingNumber(long fidbuilding)
        {
            string buildnum = null;
            using (Command com = new Command("", connection))
            {
                // Takes the last three characters of the district number, pads them to three
                // digits and adds a dot and the insurance number. For example, district "4561"
                // with insurance number 27 gives "561.27". Ordering by FID descending makes the
                // first row the insurance record with the highest FID.
                com.CommandText = @"select trim(to_char(substr(bi.BUILDING_DISTRICTNUMBER, -3),'000')) ||'.' || trim(to_char(bi.INSURANCE_NUMBER)), bi.INSURANCE_NUMBER from LM_BU_BUILDING_INSURANCE bi, LM_BU_BUILD_BUILD_INSUR bbi where bi.FID = bbi.FID_BU_BUILDING_INSURANCE and bbi.FID_BU_BUILDING = :fid order by bi.FID desc";
                com.Parameters.Add(new DataParameter("fid", DbDataType.Int64, fidbuilding, System.Data.ParameterDirection.Input));
                using (DataReader reader = com.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // An insurance number below 1, for example 0, yields "nv" instead of the
                        // formatted value. When there is no row at all, the result stays null.
                        if(reader.GetDouble(1) < 1 )
                        {
                            buildnum = "nv";
                        }
                        else
                        {
                            buildnum = reader.GetString(0);
                        }
                        
                    }
                }
            }
            return buildnum;
        }


        /// <summary>
        /// Retourne le type d'un bâtiment de type landcover
        /// </summary>
        /// <param name="fidbuilding"></param>
        /// <returns></returns>
        private string GetBuildingTypeLc(long fidbuilding)
        {
            // Defaults to "Gebäude" when the building has no linked insurance record. Otherwise it
            // takes BUILDING_CODENAME from the first row read, and because the query has no
            // ordering, that is any linked record.
            string buildtype = "Gebäude";
            using (Command com = new Command("", connection))
            {
                com.CommandText = @"select ins.BUILDING_CODENAME from LM_BU_BUILD_BUILD_INSUR bi, LM_BU_BUILDING_INSURANCE ins where bi.FID_BU_BUILDING_INSURANCE = ins.FID and FID_BU_BUILDING = :fid";
                com.Parameters.Add("fid", DbDataType.Int64, fidbuilding, System.Data.ParameterDirection.Input);
                using (DataReader reader = com.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        buildtype = reader.GetString(0);
                    }
                }
            }
            return buildtype;
        }

        /// <summary>
        /// Retourne le type d'un bâtiment de type so_surface
        /// </summary>
        /// <param name="fidbuilding"></param>
        /// <returns></returns>
        private string GetBuildingTypeSo(long fidbuilding)
        {
            // Uses the same insurance lookup as GetBuildingTypeLc, but falls back to "Nebenbaute"
            // for single-object buildings.
            string buildtype = "Nebenbaute";
            using (Command com = new Command("", connection))
            {
                com.CommandText = @"select ins.BUILDING_CODENAME from LM_BU_BUILD_BUILD_INSUR bi, LM_BU_BUILDING_INSURANCE ins where bi.FID_BU_BUILDING_INSURANCE = ins.FID and FID_BU_BUILDING = :fid";
                com.Parameters.Add("fid", DbDataType.Int64, fidbuilding, System.Data.ParameterDirection.Input);
                using (DataReader reader = com.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        buildtype = reader.GetString(0);
                    }
                }
            }
            return buildtype;
        }

        /// <summary>
        /// Retourne le type d'un bâtiment de type projected_surface
        /// </summary>
        /// <param name="fidbuilding"></param>
        /// <returns></returns>
        private string GetBuildingTypeProj(long fidbuilding)
        {
            // Uses the same insurance lookup and "Gebäude" fallback as the land cover variant,
            // applied to projected-surface buildings.
            string buildtype = "Gebäude";
            using (Command com = new Command("", connection))
            {
                com.CommandText = @"select ins.BUILDING_CODENAME from LM_BU_BUILD_BUILD_INSUR bi, LM_BU_BUILDING_INSURANCE ins where bi.FID_BU_BUILDING_INSURANCE = ins.FID and FID_BU_BUILDING = :fid";
                com.Parameters.Add("fid", DbDataType.Int64, fidbuilding, System.Data.ParameterDirection.Input);
                using (DataReader reader = com.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        buildtype = reader.GetString(0);
                    }
                }
            }
            return buildtype;
        }
        #endregion
    }
}
