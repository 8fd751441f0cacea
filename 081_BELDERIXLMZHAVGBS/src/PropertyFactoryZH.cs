/*
 * Builds the property data for the class tagged "ZH" by overriding PropertyFactory hooks with
 * parameterized SQL that uses Oracle functions such as nvl, decode and sdo_relate. Most overrides
 * follow one pattern: create a Command on the inherited connection, insert a table name from a
 * base-class helper (chosen by specialization type and the selected job), add an unvalued :fid
 * parameter, then set it to each specialization's FidSurface and run the reader again. Rows from
 * all specializations are summed, appended or merged by key into one result. Building lookups run
 * a further per-building query to pick a German building-type label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BELDERIX.IM.CH.AVGBS;
using BELDERIX.IM.CH.AVGBS.Implementations;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data;
using System.Data;
using BELDERIX.IM.CH.AVGBS.Serialization;
using BELDERIX.IM.CH.AVGBS.Implementations.CH;
using System.Xml.Serialization;
using System.Text.RegularExpressions;

namespace BELDERIX.LM.ZH.AVGBS
{
    [Implementation("ZH")]
    class PropertyFactoryZH : PropertyFactory
    {
        public PropertyFactoryZH(TBConnection connection)
            : base(connection)
        {
            // Replaces the inherited MinIntersArea value with 0.5 for every factory of this type.
            MinIntersArea = 0.5;
        }

        /// <summary>
        /// Adds up the nominal area of every specialization surface and rounds the total to a whole
        /// number. A surface with a null area counts as 0, and a specialization with no matching
        /// row adds nothing.
        /// </summary>
        protected override double GetPropertyArea(PropertyInfo property)
        {
            double area = 0;
            using (Command propertyArea = new Command("", connection))
            {
                // Only the table name is put in by string.Format; the surface id always goes
                // through the :fid bind parameter.
                propertyArea.CommandText = string.Format(@"select nvl(s.AREA_NOMINAL,0) from {0} s where s.FID = :fid", GetPropertySurfaceTable(property.SpecializationType));
                // The parameter is added once without a value, and the loop sets its Value before
                // each execution of the same command.
                propertyArea.Parameters.Add(new Autodesk.Map.IM.Data.Provider.DataParameter("fid", Autodesk.Map.IM.Data.Provider.DbDataType.Int64, System.Data.ParameterDirection.Input));

                foreach (PropertySpecialization specialization in property.Specializations)
                {
                    propertyArea.Parameters["fid"].Value = specialization.FidSurface;
                    using (DataReader reader = propertyArea.ExecuteReader())
                    {
                        // Only the first row is read for each specialization.
                        if (reader.Read()) area += reader.GetDouble(0);
                    }
                }
            }

            // Rounding happens once, on the total, so 120.4 + 30.1 = 150.5 becomes 151 rather than
            // 120 + 30 = 150.
            return Math.Round(area, 0, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Reads EGRID, property number and SubKreis for one property in a single joined query. If
        /// no row matches, the default-constructed number object is returned unchanged.
        /// </summary>
        public override GB2AVGrundstueckNummer GetPropertyNumber(long fidproperty)
        {
            GB2AVGrundstueckNummer propertyNumber = new GB2AVGrundstueckNummer();
            using (Command gbbNummer = new Command("", connection))
            {
                // The third column joins the canton table's VALUE with the domain's NUMBERND into
                // one string in SQL.
                gbbNummer.CommandText = @"select p.EGRIS_EGRID, p.PROPERTY_NUMBER, c.VALUE||d.NUMBERND NUMBERND from LM_OW_PROPERTY p, LM_ND_NUMBER_DOMAIN d, LM_ND_CANTON_TBD c where p.FID_IDENTND = d.FID and d.ID_CANTON = c.ID and p.FID  = :fid";
                gbbNummer.Parameters.Add(new Autodesk.Map.IM.Data.Provider.DataParameter("fid", Autodesk.Map.IM.Data.Provider.DbDataType.Int64, fidproperty, System.Data.ParameterDirection.Input));

                using (DataReader reader = gbbNummer.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // Null or empty EGRID values, and empty SubKreis values, leave the defaults
                        // of the new number object in place.
                        if (!reader.IsDBNull(0) && !string.IsNullOrEmpty(reader.GetString(0)))
                            propertyNumber.EGRID = reader.GetString(0);

                        propertyNumber.Nummer = reader.GetString(1);

                        if (!string.IsNullOrEmpty(reader.GetString(2)))
                            propertyNumber.SubKreis = reader.GetString(2);
                    }
                }
            }

            return propertyNumber;
        }


        /// <summary>
        /// Finds the properties tied to a DPR and the area each shares with it. Level 1 sums
        /// nominal intersection areas with real estates through the job's DPR-to-parcel
        /// intersection table. Higher levels relate the DPR to DPRs one level lower by geometry.
        /// </summary>
        protected override List<PropertyRelation> GetDprToPropertiesRelations(PropertyInfo dpr)
        {
            List<PropertyRelation> relations = new List<PropertyRelation>();
            using (Command dprRelations = new Command("", connection))
            {

                // Groups by the owning property of each real estate, so several real estates of
                // one property give a single summed row.
                if (dpr.DprLevel == 1)
                    dprRelations.CommandText = string.Format(@"select re.FID_OW_PROPERTY, nvl(sum(i.AREA_NOMINAL),0) INTERS_AREA from LM_OW_REAL_ESTATE re, LM_REAL_ESTATE_TCEN tcen, {0} i where re.FID = tcen.FID_CENTROID and tcen.FID_TSUR = i.FID_SEC and i.AREA_NOMINAL > 0 and i.FID_PRIM = :fid group by re.FID_OW_PROPERTY", GetDprToParcelIntersTable(connection.Jobs.Selected));
                else
                {
                    // decode treats DPR_LEVEL 0 or NULL as level 1, so such DPRs match when
                    // :dprlevel is 1. sdo_relate relates candidate DPRs d to the queried DPR din
                    // through the contains+covers mask, and the summed area is din's own nominal
                    // area per owning property of d.
                    dprRelations.CommandText = @"select d.FID_OW_PROPERTY, nvl(sum(din.AREA_NOMINAL),0) INTERS_AREA from LM_OW_DPR d, LM_OW_DPR din where din.FID = :fid and decode(d.DPR_LEVEL,0,1,NULL,1,d.DPR_LEVEL) = :dprlevel and sdo_relate(d.GEOM, din.GEOM, 'mask=contains+covers') = 'TRUE' group by d.FID_OW_PROPERTY";
                    // For a level-3 DPR the bound value is 2, so only level-2 DPRs are candidates.
                    // For a level-2 DPR it is 1, which also matches levels 0 and NULL.
                    dprRelations.Parameters.Add(new Autodesk.Map.IM.Data.Provider.DataParameter("dprlevel", Autodesk.Map.IM.Data.Provider.DbDataType.Int64, dpr.DprLevel - 1, System.Data.ParameterDirection.Input));
                }
                // Added in both branches with no value; each specialization sets it in the loop
                // below.
                dprRelations.Parameters.Add(new Autodesk.Map.IM.Data.Provider.DataParameter("fid", Autodesk.Map.IM.Data.Provider.DbDataType.Int64, System.Data.ParameterDirection.Input));

                foreach (PropertySpecialization specialization in dpr.Specializations)
                {
                    dprRelations.Parameters["fid"].Value = specialization.FidSurface;
                    using (DataReader reader = dprRelations.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Rows are appended, not merged, so a property reached from two
                            // specializations yields two relations.
                            relations.Add(CreatePropertyRelation(reader.GetInt64(0), dpr, reader.GetDouble(1)));
                        }
                    }
                }
            }

            return relations;
        }


        /// <summary>
        /// Same real-estate intersection query as a level-1 DPR, but through the mine intersection
        /// table, and each intersection area is rounded before summing. Two slivers of 0.4 give 0
        /// here, where the DPR query would give 0.8.
        /// </summary>
        protected override List<PropertyRelation> GetMineToPropertiesRelations(PropertyInfo mine)
        {
            List<PropertyRelation> relations = new List<PropertyRelation>();
            using (Command mineRelations = new Command("", connection))
            {
                mineRelations.CommandText =
                    string.Format(@"select re.FID_OW_PROPERTY, nvl(sum(round(i.AREA_NOMINAL)),0) INTERS_AREA from LM_OW_REAL_ESTATE re, LM_REAL_ESTATE_TCEN tcen, {0} i where re.FID = tcen.FID_CENTROID and tcen.FID_TSUR = i.FID_SEC and i.AREA_NOMINAL > 0 and i.FID_PRIM = :fid group by re.FID_OW_PROPERTY", 
                    GetMineToParcelIntersTable(connection.Jobs.Selected));
                mineRelations.Parameters.Add(new Autodesk.Map.IM.Data.Provider.DataParameter("fid", Autodesk.Map.IM.Data.Provider.DbDataType.Int64, System.Data.ParameterDirection.Input));

                foreach (PropertySpecialization specialization in mine.Specializations)
                {
                    mineRelations.Parameters["fid"].Value = specialization.FidSurface;
                    using (DataReader reader = mineRelations.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            relations.Add(CreatePropertyRelation(reader.GetInt64(0), mine, reader.GetDouble(1)));
                        }
                    }
                }
            }

            return relations;
        }

        /// <summary>
        /// Sums land-cover area per cover type over all specializations. The type column comes from
        /// the inherited LandcoveringDecode SQL expression, and the intersection table is the one
        /// for the Parcel specialization type. Returns null, not an empty array, when no cover
        /// intersects.
        /// </summary>
        protected override GB2AVGrundstuecksbeschriebBodbdAnteil[] GetLandCovering(PropertyInfo property)
        {
            Dictionary<GB2AVBBArt, GB2AVGrundstuecksbeschriebBodbdAnteil> landcoverings = new Dictionary<GB2AVBBArt, GB2AVGrundstuecksbeschriebBodbdAnteil>();
            using (Command landcovering = new Command("", connection))
            {
                landcovering.CommandText =
                    string.Format(@"select {0} LC_TYPE, sum(i.AREA_NOMINAL) AREA from {1} i, LM_LAND_COVER_TCEN ltcen, LM_LC_SURFACE s where s.FID = ltcen.FID_CENTROID and ltcen.FID_TSUR = i.FID_SEC and i.AREA_NOMINAL > 0 and i.FID_PRIM = :fid group by {0}",
                                LandcoveringDecode, GetPropertyToLandcoverIntersTable(PropertySpecType.Parcel, connection.Jobs.Selected));

                landcovering.Parameters.Add(new Autodesk.Map.IM.Data.Provider.DataParameter("fid", Autodesk.Map.IM.Data.Provider.DbDataType.Int64, System.Data.ParameterDirection.Input));

                foreach (PropertySpecialization specialization in property.Specializations)
                {
                    landcovering.Parameters["fid"].Value = specialization.FidSurface;
                    using (DataReader reader = landcovering.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // The integer is cast straight to the enum without checking that it
                            // names a defined member.
                            GB2AVBBArt lctype = (GB2AVBBArt)reader.GetInt32(0);
                            if (landcoverings.ContainsKey(lctype))
                            {
                                // A type already seen from an earlier specialization only has its
                                // area added; description and type stay from the first row.
                                landcoverings[lctype].Flaechenmass += reader.GetDouble(1);
                            }
                            else
                            {
                                GB2AVGrundstuecksbeschriebBodbdAnteil l = new GB2AVGrundstuecksbeschriebBodbdAnteil();
                                l.Flaechenmass = reader.GetDouble(1);
                                l.Art = lctype;
                                // Types missing from the description switch get a null
                                // ArtBezeichnung.
                                l.ArtBezeichnung = GetLandcoveringDescription(l.Art);
                                landcoverings.Add(lctype, l);
                            }
                        }
                    }
                }
            }

            if (landcoverings.Count == 0) return null;

            // The order of the array follows dictionary enumeration, which callers should not rely
            // on.
            return landcoverings.Values.ToArray();
        }

        /// <summary>
        /// Maps each listed land-cover enum member to its German label; any other value gives null.
        /// </summary>
        private static string GetLandcoveringDescription(GB2AVBBArt type)
        {
            switch (type)
            {
                case GB2AVBBArt.Gebaeude: return "Gebäude";
                case GB2AVBBArt.befestigtStrasse_Weg: return "Strasse, Weg";
                case GB2AVBBArt.befestigtTrottoir: return "Trottoir";
                case GB2AVBBArt.befestigtVerkehrsinsel: return "Verkehrsinsel";
                case GB2AVBBArt.befestigtBahn: return "Bahngebiet";
                case GB2AVBBArt.befestigtFlugplatz: return "Flugplatz";
                case GB2AVBBArt.befestigtWasserbecken: return "Wasserbecken";
                case GB2AVBBArt.befestigtuebrige_befestigte: return "befestigte Fläche";
                case GB2AVBBArt.humusiertAcker_Wiese_Weide: return "Acker, Wiese, Weide";
                case GB2AVBBArt.humusiertIntensivkulturReben: return "Reben";
                case GB2AVBBArt.humusiertIntensivkulturuebrige_Intensivkultur: return "Intensivkultur";
                case GB2AVBBArt.humusiertGartenanlage: return "Gartenanlage";
                case GB2AVBBArt.humusiertHoch_Flachmoor: return "Hoch-, Flachmoor";
                case GB2AVBBArt.humusiertuebrige_humusierte: return "humusierte Fläche";
                case GB2AVBBArt.Gewaesserstehendes: return "stehendes Gewässer";
                case GB2AVBBArt.Gewaesserfliessendes: return "fliessendes Gewässer";
                case GB2AVBBArt.GewaesserSchilfguertel: return "Schilfgürtel";
                case GB2AVBBArt.bestocktgeschlossener_Wald: return "geschlossener Wald";
                case GB2AVBBArt.bestocktWytweideWytweide_dicht: return "dichte Wytweide";
                case GB2AVBBArt.bestocktWytweideWytweide_offen: return "offene Wytweide";
                case GB2AVBBArt.bestocktuebrige_bestockte: return "bestockte Fläche";
                case GB2AVBBArt.vegetationslosFels: return "Fels";
                case GB2AVBBArt.vegetationslosGletscher_Firn: return "Gletscher, Firn";
                case GB2AVBBArt.vegetationslosGeroell_Sand: return "Geröll, Sand";
                case GB2AVBBArt.vegetationslosAbbau_Deponie: return "Abbau, Deponie";
                case GB2AVBBArt.vegetationslosuebrige_vegetationslose: return "vegetationslose Fläche";
                default: return null;
            }
        }


        /// <summary>
        /// Always returns an empty list, so this factory reports no monument comments.
        /// </summary>
        protected override List<Comment> GetMonumentComments(PropertyInfo property)
        {
            List<Comment> comments = new List<Comment>();

            return comments;
        }

        /// <summary>
        /// Collects culvert-water comments for single objects of ID_TYPE 5 in two passes. The first
        /// finds such objects through their surface elements, with the single-object surface as
        /// primary and the property as secondary in the intersection table. The second finds them
        /// through line elements, with the property as primary. Outer joins (+) keep objects that
        /// lack a name or a number.
        /// </summary>
        protected override List<Comment> GetCulvertWaterComments(PropertyInfo property)
        {
            List<Comment> comments = new List<Comment>();
            using (Command dischargeComment = new Command("", connection))
            {
                dischargeComment.CommandText = string.Format(@"select so.FID, son.NAME_NUMBER, sonu.SEQUENCE_NUMBER from {0} i, LM_SO_SURFACE_ELEMENT se, LM_SO_SINGLE_OBJECT so, LM_SO_OBJECT_NAME son, LM_SO_OBJECT_NUMBER sonu where so.ID_TYPE = 5 and se.FID_SO_SINGLE_OBJECT = so.FID and se.FID = i.FID_PRIM and i.AREA_NOMINAL > 0 and so.FID = son.FID_SO_SINGLE_OBJECT (+) and so.FID = sonu.FID_SO_SINGLE_OBJECT (+)and i.FID_SEC = :fid", GetSoSurfToPropertyIntersTable(property.SpecializationType, connection.Jobs.Selected));

                dischargeComment.Parameters.Add(new Autodesk.Map.IM.Data.Provider.DataParameter("fid", Autodesk.Map.IM.Data.Provider.DbDataType.Int64, System.Data.ParameterDirection.Input));

                foreach (PropertySpecialization specialization in property.Specializations)
                {
                    dischargeComment.Parameters["fid"].Value = specialization.FidSurface;
                    using (DataReader reader = dischargeComment.ExecuteReader())
                    {                        
                        while (reader.Read())
                        {
                            string text = null;
                            // Builds the text from name and sequence number: both give "Dorfbach
                            // 3", one alone gives just that value, and neither leaves null.
                            if (!reader.IsDBNull(1) && !reader.IsDBNull(2))
                            {
                                text = reader.GetString(1) + " " + reader.GetString(2);
                            }
                            else
                            {
                                if (!reader.IsDBNull(1)) text = reader.GetString(1);
                                if (!reader.IsDBNull(2)) text = reader.GetString(2);
                            }

                            // Every row becomes its own eingedoltesGewaesser comment keyed by the
                            // single-object FID; nothing is de-duplicated across specializations
                            // or the two passes.
                            comments.Add(CreateComment(reader.GetInt64(0), GB2AVGrundstuecksbeschriebAVBemerkungArt.eingedoltesGewaesser, text));
                        }
                    }
                }

                // Only CommandText changes, so the :fid parameter added for the first pass is
                // reused. It now binds FID_PRIM instead of FID_SEC because the property sits on
                // the other side of this intersection table.
                dischargeComment.CommandText = string.Format(@"select distinct so.FID, son.NAME_NUMBER, sonu.SEQUENCE_NUMBER from {0} i, LM_SO_LINE_ELEMENT le, LM_SO_SINGLE_OBJECT so, LM_SO_OBJECT_NAME son, LM_SO_OBJECT_NUMBER sonu where so.ID_TYPE = 5 and le.FID_SO_SINGLE_OBJECT = so.FID and le.FID = i.FID_SEC and so.FID = son.FID_SO_SINGLE_OBJECT (+) and so.FID = sonu.FID_SO_SINGLE_OBJECT (+)and i.FID_PRIM = :fid", GetPropertyToSoLineIntersTable(property.SpecializationType, connection.Jobs.Selected));

                foreach (PropertySpecialization specialization in property.Specializations)
                {
                    dischargeComment.Parameters["fid"].Value = specialization.FidSurface;
                    using (DataReader reader = dischargeComment.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string text = null;
                            if (!reader.IsDBNull(1) && !reader.IsDBNull(2))
                            {
                                text = reader.GetString(1) + " " + reader.GetString(2);
                            }
                            else
                            {
                                if (!reader.IsDBNull(1)) text = reader.GetString(1);
                                if (!reader.IsDBNull(2)) text = reader.GetString(2);
                            }

                            comments.Add(CreateComment(reader.GetInt64(0), GB2AVGrundstuecksbeschriebAVBemerkungArt.eingedoltesGewaesser, text));
                        }
                    }
                }
            }

            return comments;
        }

        /// <summary>
        /// Always returns null, so no building description is produced for any entrance.
        /// </summary>
        protected override string GetBuildingDescription(long fidentrance)
        {
            string description = null;

            return description;
        }

        /// <summary>
        /// Lists buildings whose land-cover surfaces intersect the property, merged by building FID
        /// across specializations. INTERS_AREA is the part on this property. The BUILDING_AREA
        /// subquery sums the nominal area of all land-cover surfaces linked to the building,
        /// wherever they lie.
        /// </summary>
        protected override List<Building> GetLandcoverBuildings(PropertyInfo property)
        {
            Dictionary<long, Building> buildings = new Dictionary<long, Building>();
            using (Command buildingIntersects = new Command("", connection))
            {
                buildingIntersects.CommandText =
                    string.Format(@"select b.FID, nvl(sum(i.AREA_NOMINAL),0) INTERS_AREA, b.REGBL_EGID, nvl((select sum(tsur.AREA_NOMINAL) from LM_LAND_COVER_TSUR tsur, LM_LAND_COVER_TCEN tcen, LM_LC_SURFACE lc where tsur.FID = tcen.FID_TSUR and tcen.FID_CENTROID = lc.FID and lc.FID_BU_BUILDING = b.FID),0) BUILDING_AREA from {0} i, LM_LAND_COVER_TCEN tcen, LM_LC_SURFACE lc, LM_BU_BUILDING b where b.FID = lc.FID_BU_BUILDING and lc.FID = tcen.FID_CENTROID and tcen.FID_TSUR = i.FID_SEC and i.AREA_NOMINAL > 0 and i.FID_PRIM = :fid group by b.FID, b.REGBL_EGID",
                                    GetPropertyToLandcoverIntersTable(property.SpecializationType, connection.Jobs.Selected));
                buildingIntersects.Parameters.Add(new Autodesk.Map.IM.Data.Provider.DataParameter("fid", Autodesk.Map.IM.Data.Provider.DbDataType.Int64, System.Data.ParameterDirection.Input));

                foreach (PropertySpecialization specialization in property.Specializations)
                {
                    buildingIntersects.Parameters["fid"].Value = specialization.FidSurface;
                    using (DataReader reader = buildingIntersects.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            long fid = reader.GetInt64(0);
                            if (buildings.ContainsKey(fid))
                            {
                                // A repeated building only adds its partial area; total area, EGID
                                // and type come from the first row seen.
                                buildings[fid].PartialArea += reader.GetDouble(1);
                            }
                            else
                            {                                
                                string egid = null;
                                // EGID is read as a number and turned into a string; a null EGID
                                // stays null.
                                if (!reader.IsDBNull(2)) egid = reader.GetInt64(2).ToString();
                                Building building = CreateBuilding(fid, egid, false, false, reader.GetDouble(3), reader.GetDouble(1));
                                // Each new building costs one more query to pick its type label
                                // from its land-cover type.
                                building.AvgbsBuilding.Gebaeudeart = GetBuildingTypeLc(fid);
                                buildings.Add(fid, building);
                            }
                        }
                    }
                }
            }

            return buildings.Values.ToList();
        }

        /// <summary>
        /// Lists buildings reached through single-object surface elements that intersect the
        /// property, skipping objects whose COMMUNAL_OBJECT is set to anything but 0.
        /// IS_UNDERGROUND is 1 for ID_TYPE 3 or 10 and 0 otherwise. Because the query also groups
        /// by so.ID_TYPE, one building can return several rows in one reader. The dictionary merges
        /// those rows by adding their partial areas, keeping the underground flag of the first row.
        /// BUILDING_AREA is the building's single-object surface area rounded to a whole number.
        /// </summary>
        protected override List<Building> GetSingleObjectBuildings(PropertyInfo property)
        {
            Dictionary<long, Building> buildings = new Dictionary<long, Building>();
            using (Command buildingIntersects = new Command("", connection))
            {
                buildingIntersects.CommandText =
                    string.Format(@"select b.FID, nvl(sum(i.AREA_NOMINAL),0) INTERS_AREA, b.REGBL_EGID, decode(so.ID_TYPE,3,1,10,1,0) IS_UNDERGROUND, nvl((select round(sum(se.AREA),0) from LM_SO_SURFACE_ELEMENT se, LM_SO_SINGLE_OBJECT so where se.FID_SO_SINGLE_OBJECT = so.FID and so.FID_BU_BUILDING = b.FID),0) BUILDING_AREA from {0} i, LM_SO_SURFACE_ELEMENT se, LM_SO_SINGLE_OBJECT so, LM_BU_BUILDING b where b.FID = so.FID_BU_BUILDING and so.FID = se.FID_SO_SINGLE_OBJECT and se.FID = i.FID_PRIM and i.AREA_NOMINAL > 0 and (so.COMMUNAL_OBJECT is null or so.COMMUNAL_OBJECT = 0) and i.FID_SEC = :fid group by b.FID, b.REGBL_EGID, so.ID_TYPE",
                                    GetSoSurfToPropertyIntersTable(property.SpecializationType, connection.Jobs.Selected));
                buildingIntersects.Parameters.Add(new Autodesk.Map.IM.Data.Provider.DataParameter("fid", Autodesk.Map.IM.Data.Provider.DbDataType.Int64, System.Data.ParameterDirection.Input));

                foreach (PropertySpecialization specialization in property.Specializations)
                {
                    buildingIntersects.Parameters["fid"].Value = specialization.FidSurface;
                    using (DataReader reader = buildingIntersects.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            long fid = reader.GetInt64(0);
                            if (buildings.ContainsKey(fid))
                            {
                                buildings[fid].PartialArea += reader.GetDouble(1);
                            }
                            else
                            {

                                string egid = null;
                                if (!reader.IsDBNull(2)) egid = reader.GetInt64(2).ToString();
                                // The fourth argument receives the IS_UNDERGROUND column read as a
                                // boolean.
                                Building building = CreateBuilding(fid, egid, false, reader.GetBoolean(3), reader.GetDouble(4), reader.GetDouble(1));
                                building.AvgbsBuilding.Gebaeudeart = GetBuildingTypeSo(fid);
                                buildings.Add(fid, building);
                            }
                        }
                    }
                }
            }

            return buildings.Values.ToList();
        }

        /// <summary>
        /// Lists buildings whose projected surfaces intersect the property, with the property as
        /// primary in the intersection table. The building area sums all projected surfaces of the
        /// building, rounded, and the third CreateBuilding argument is true for these rows.
        /// </summary>
        protected override List<Building> GetProjectedBuildings(PropertyInfo property)
        {
            Dictionary<long, Building> buildings = new Dictionary<long, Building>();
            using (Command buildingIntersects = new Command("", connection))
            {
                buildingIntersects.CommandText =
                    string.Format(@"select b.FID,  nvl(sum(i.AREA_NOMINAL),0) INTERS_AREA, b.REGBL_EGID, nvl((select round(sum(sp.AREA),0) from LM_PA_SURFACE_PROJ sp where sp.FID_BU_BUILDING = b.FID),0) BUILDING_AREA from {0} i, LM_PA_SURFACE_PROJ sp, LM_BU_BUILDING b where b.FID = sp.FID_BU_BUILDING and sp.FID = i.FID_SEC and i.AREA_NOMINAL > 0 and i.FID_PRIM = :fid group by b.FID, b.REGBL_EGID",
                                    GetPropertyToSurfProjIntersTable(property.SpecializationType, connection.Jobs.Selected));
                buildingIntersects.Parameters.Add(new Autodesk.Map.IM.Data.Provider.DataParameter("fid", Autodesk.Map.IM.Data.Provider.DbDataType.Int64, System.Data.ParameterDirection.Input));

                foreach (PropertySpecialization specialization in property.Specializations)
                {
                    buildingIntersects.Parameters["fid"].Value = specialization.FidSurface;
                    using (DataReader reader = buildingIntersects.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            long fid = reader.GetInt64(0);
                            if (buildings.ContainsKey(fid))
                            {
                                // Partial areas from several specializations of the same property
                                // are added up under one building entry.
                                buildings[fid].PartialArea += reader.GetDouble(1);
                            }
                            else
                            {
                                string egid = null;
                                if (!reader.IsDBNull(2)) egid = reader.GetInt64(2).ToString();
                                Building building = CreateBuilding(fid, egid, true, false, reader.GetDouble(3), reader.GetDouble(1));
                                building.AvgbsBuilding.Gebaeudeart = GetBuildingTypeProj(fid);
                                buildings.Add(fid, building);
                            }
                        }
                    }
                }
            }

            return buildings.Values.ToList();
        }

        /// <summary>
        /// Builds a building number from the building's insurance record with the highest FID, the
        /// first row of the descending order.
        /// </summary>
        protected override string GetBuildingNumber(long fidbuilding)
        {
            string buildingNumber = null;

            using (Command command = new Command("", connection))
            {
                command.CommandText = @"select bi.INSURANCE_NUMBER, bi.BUILDING_DISTRICTNUMBER from LM_BU_BUILDING_INSURANCE bi, LM_BU_BUILD_BUILD_INSUR bbi where bi.FID = bbi.FID_BU_BUILDING_INSURANCE and bbi.FID_BU_BUILDING = :fid order by bi.FID desc";
                command.Parameters.Add(new Autodesk.Map.IM.Data.Provider.DataParameter("fid", Autodesk.Map.IM.Data.Provider.DbDataType.Int64, fidbuilding, System.Data.ParameterDirection.Input));

                using (DataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        string gbv = reader.GetString(0);

                        // The character class [n|v] matches 'n', 'v' or '|'. Any value holding two
                        // such characters, with only dots between them, is returned unchanged; so
                        // is any value of exactly 8 characters.
                        if (Regex.IsMatch(gbv, @"([n|v]{1}[.]*[n|v]{1}[.]*)", RegexOptions.CultureInvariant))
                            return gbv;
                        else if (gbv.Length == 8)
                            return gbv;

                        // Numbers shorter than five characters get leading zeros, e.g. "123"
                        // becomes "00123".
                        if (gbv.Length < 5) gbv = gbv.PadLeft(5, '0');

                        string version = reader.IsDBNull(1) ? null : reader.GetString(1);
                        // Only the last three characters of the district number are kept. A
                        // shorter district number is used whole, and a null one adds nothing.
                        if (!string.IsNullOrEmpty(version) && version.Length >= 3)
                            version = version.Substring(version.Length - 3);

                        // With district "X261" and number "123" the result is "26100123"; without
                        // a district it is just "00123".
                        buildingNumber = string.Format("{0}{1}", version, gbv);
                    }
                }
            }

            return buildingNumber;
        }

        /// <summary>
        /// Reads the land-cover type of the building's surfaces and turns it into a label. The
        /// query has no ordering, so with several surfaces the first row the database returns
        /// decides. With no row the type stays 0, which falls to the default label.
        /// </summary>
        private string GetBuildingTypeLc(long fidbuilding)
        {
            int type = 0;

            using (Command command = new Command("", connection))
            {
                command.CommandText = @"select s.ID_LC_TYPE from LM_LC_SURFACE s where s.ID_LC_TYPE is not null and s.FID_BU_BUILDING = :fid";
                command.Parameters.Add(new Autodesk.Map.IM.Data.Provider.DataParameter("fid", Autodesk.Map.IM.Data.Provider.DbDataType.Int64, fidbuilding, System.Data.ParameterDirection.Input));

                using (DataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        type = reader.GetInt32(0);
                    }
                }
            }

            return GetBuildingTypeLc(type);
        }

        /// <summary>
        /// Types 2, 10 and 65 give "Nebengebäude", 3 to 9 give their own labels, and every other
        /// value, 0 included, gives "Gebäude Nebengebäude".
        /// </summary>
        private string GetBuildingTypeLc(int type)
        {
            switch (type)
            {
                case 2:
                case 10: return "Nebengebäude";
                case 3: return "Gebäude öffentlich";
                case 4: return "Gebäude Wohnen";
                case 5: return "Gebäude Landwirtschaft";
                case 6: return "Gebäude Verkehrswesen";
                case 7: return "Gebäude Handel";
                case 8: return "Gebäude Industrie";
                case 9: return "Gebäude Gastgewerbe";
                case 65: return  "Nebengebäude";
                default: return "Gebäude Nebengebäude";
            }
        }

        /// <summary>
        /// Uses the first non-null single-object type of the building. Only type 3 gives
        /// "Unterirdisches Gebäude"; everything else, including 10 and the case of no row, gives
        /// "Nebenbaute".
        /// </summary>
        private string GetBuildingTypeSo(long fidbuilding)
        {
            int type = 0;

            using (Command command = new Command("", connection))
            {
                command.CommandText = @"select so.ID_TYPE from LM_SO_SINGLE_OBJECT so where so.ID_TYPE is not null and so.FID_BU_BUILDING = :fid";
                command.Parameters.Add(new Autodesk.Map.IM.Data.Provider.DataParameter("fid", Autodesk.Map.IM.Data.Provider.DbDataType.Int64, fidbuilding, System.Data.ParameterDirection.Input));

                using (DataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        type = reader.GetInt32(0);
                    }
                }
            }

            if (type == 3) return "Unterirdisches Gebäude";

            return "Nebenbaute";
        }

        /// <summary>
        /// Reads the land-cover type stored on the building's projected surfaces and reuses the
        /// land-cover label mapping, so unmatched buildings also get the default label.
        /// </summary>
        private string GetBuildingTypeProj(long fidbuilding)
        {
            int type = 0;

            using (Command command = new Command("", connection))
            {
                command.CommandText = @"select s.ID_LC_TYPE from LM_PA_SURFACE_PROJ s where s.ID_LC_TYPE is not null and s.FID_BU_BUILDING = :fid";
                command.Parameters.Add(new Autodesk.Map.IM.Data.Provider.DataParameter("fid", Autodesk.Map.IM.Data.Provider.DbDataType.Int64, fidbuilding, System.Data.ParameterDirection.Input));

                using (DataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        type = reader.GetInt32(0);
                    }
                }
            }

            return GetBuildingTypeLc(type);
        }
    }
}
