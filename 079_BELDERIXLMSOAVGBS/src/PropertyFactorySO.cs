/*
 * Reads property data for the Swiss property-register transfer (GB2AV types) from the
 * land-management tables through SQL, using the connection inherited from the PropertyFactory base
 * class. Most methods that take a PropertyInfo follow the same pattern: build one command, bind
 * the :fid parameter to each specialization's FidSurface in turn, run the query once per surface
 * and merge the rows into a list or a dictionary. Intersection table names come from base-class
 * helpers keyed by specialization type and the selected job, so the same query text works for
 * different property kinds. The SQL is Oracle dialect (nvl, decode, (+) outer joins, sdo_relate).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BELDERIX.IM.CH.AVGBS;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using BELDERIX.IM.CH.AVGBS.Implementations;
using BELDERIX.IM.CH.AVGBS.Serialization;
using BELDERIX.IM.CH.AVGBS.Implementations.CH;

namespace BELDERIX.LM.SO.AVGBS
{
    [Implementation("SO")]
    class PropertyFactorySO
        :BELDERIX.IM.CH.AVGBS.Implementations.CH.PropertyFactory
    {
        public PropertyFactorySO(TBConnection connection)
            : base(connection)
        {
            // Runs after the base constructor, so 0.5 replaces whatever MinIntersArea value the
            // base set; no query in this class reads it.
            this.MinIntersArea = 0.5;
        }

        /// <summary>
        /// Sums the nominal area of every specialization surface of the property, one query per
        /// surface, then rounds to whole units. A surface with no row adds nothing, and nvl turns a
        /// null area into 0, so a property without specializations returns 0.
        /// </summary>
        protected override double GetPropertyArea(PropertyInfo property)
        {
            double area = 0;
            // The command and its fid parameter are created once and reused: only the parameter
            // value changes inside the loop, and each reader is disposed before the next
            // execution.
            using (var command = new Command("", connection))
            {
                command.CommandText = string.Format("select nvl(s.AREA_NOMINAL,0) from {0} s where s.FID = :fid", GetPropertySurfaceTable(property.SpecializationType));
                command.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));

                foreach (var spec in property.Specializations)
                {
                    command.Parameters["fid"].Value = spec.FidSurface;
                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            area += reader.GetDouble(0);
                        }
                    }
                }
            }

            // Midpoint values round up in magnitude instead of to even: surfaces of 120.5 and 30.0
            // give 150.5, which becomes 151 rather than 150.
            return Math.Round(area, 0, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Looks up the register number of one property by joining it to its number domain and
        /// canton. If no row matches, the returned object keeps all fields at their defaults.
        /// </summary>
        public override GB2AVGrundstueckNummer GetPropertyNumber(long fidproperty)
        {
            var result = new GB2AVGrundstueckNummer();

            using (var command = new Command("", connection))
            {
                // NUMBERND is built by concatenating the canton table's VALUE with the domain's
                // NUMBERND, so SubKreis carries the canton prefix followed by the domain number.
                command.CommandText = "select p.EGRIS_EGRID, p.PROPERTY_NUMBER, c.VALUE||d.NUMBERND NUMBERND, d.NAME_SCAD from LM_OW_PROPERTY p, LM_ND_NUMBER_DOMAIN d, LM_ND_CANTON_TBD c where p.FID_IDENTND = d.FID and d.ID_CANTON = c.ID and p.FID  = :fid";
                command.Parameters.Add(new DataParameter("fid", DbDataType.Int64, fidproperty, System.Data.ParameterDirection.Input));

                using (var reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // EGRID and Los are set only when the column is non-null and non-empty, so
                        // empty database strings leave these fields unset instead of storing "".
                        if (!reader.IsDBNull(0) && !string.IsNullOrEmpty(reader.GetString(0)))
                            result.EGRID = reader.GetString(0);

                        // Nummer is read with no null check, unlike the columns around it.
                        result.Nummer = reader.GetString(1);
                        if (!string.IsNullOrEmpty(reader.GetString(2)))
                            result.SubKreis = reader.GetString(2);

                        if (!reader.IsDBNull(3) && !string.IsNullOrEmpty(reader.GetString(3)))
                            result.Los = reader.GetString(3);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Finds the properties related to a DPR together with an area per property. Level 1 DPRs
        /// are related to parcels through the DPR-to-parcel intersection table. Higher levels are
        /// related to DPRs one level lower that spatially contain or cover them.
        /// </summary>
        protected override List<PropertyRelation> GetDprToPropertiesRelations(PropertyInfo dpr)
        {
            var result = new List<PropertyRelation>();

            using (var command = new Command("", connection))
            {
                if (dpr.DprLevel == 1)
                {
                    // Real estate rows are reached through their centroid link (tcen) to the
                    // intersected surface. Only positive intersection areas count, and the areas
                    // are summed per owning property.
                    command.CommandText = string.Format("select re.FID_OW_PROPERTY, nvl(sum(i.AREA_NOMINAL),0) INTERS_AREA from LM_OW_REAL_ESTATE re, LM_REAL_ESTATE_TCEN tcen, {0} i where re.FID = tcen.FID_CENTROID and tcen.FID_TSUR = i.FID_SEC and i.AREA_NOMINAL > 0 and i.FID_PRIM = :fid group by re.FID_OW_PROPERTY", GetDprToParcelIntersTable(connection.Jobs.Selected));
                }
                else
                {
                    // decode treats a DPR_LEVEL of 0 or NULL as level 1, so those DPRs still match
                    // when a level 2 DPR is processed. The area summed is din.AREA_NOMINAL, the
                    // given DPR's own area, added once for each containing DPR of the same
                    // property.
                    command.CommandText = "select d.FID_OW_PROPERTY, nvl(sum(din.AREA_NOMINAL),0) INTERS_AREA from LM_OW_DPR d, LM_OW_DPR din where din.FID = :fid and decode(d.DPR_LEVEL,0,1,NULL,1,d.DPR_LEVEL) = :dprlevel and sdo_relate(d.GEOM, din.GEOM, 'mask=contains+covers') = 'TRUE' group by d.FID_OW_PROPERTY";
                    // Binds the parent level: a DPR of level 3 is matched against DPRs of level 2,
                    // and a DPR of level 2 against DPRs of level 1, 0 or NULL.
                    command.Parameters.Add(new DataParameter("dprlevel", DbDataType.Int64, dpr.DprLevel - 1, System.Data.ParameterDirection.Input));
                }
                // Added after the branch so both query variants get the fid parameter. In the
                // higher-level variant it is the second parameter and dprlevel is the first.
                command.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));

                // Relations are appended as read and are not merged. A property reached from two
                // specialization surfaces therefore yields two relations, each with its own area.
                foreach (var spec in dpr.Specializations)
                {
                    command.Parameters["fid"].Value = spec.FidSurface;
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            result.Add(CreatePropertyRelation(reader.GetInt64(0), dpr, reader.GetDouble(1)));
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Same parcel-intersection approach as level 1 DPRs, but uses the mine-to-parcel
        /// intersection table and returns one relation per row and specialization surface.
        /// </summary>
        protected override List<PropertyRelation> GetMineToPropertiesRelations(PropertyInfo mine)
        {
            var result = new List<PropertyRelation>();

            using (var command = new Command("", connection))
            {
                // Each intersection piece is rounded before summing, so two pieces of 0.4 give 0
                // instead of the 1 that summing first and rounding after would give.
                command.CommandText = string.Format("select re.FID_OW_PROPERTY, nvl(sum(round(i.AREA_NOMINAL)),0) INTERS_AREA from LM_OW_REAL_ESTATE re, LM_REAL_ESTATE_TCEN tcen, {0} i where re.FID = tcen.FID_CENTROID and tcen.FID_TSUR = i.FID_SEC and i.AREA_NOMINAL > 0 and i.FID_PRIM = :fid group by re.FID_OW_PROPERTY", GetMineToParcelIntersTable(connection.Jobs.Selected));
                command.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));

                foreach (var spec in mine.Specializations)
                {
                    command.Parameters["fid"].Value = spec.FidSurface;
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            result.Add(CreatePropertyRelation(reader.GetInt64(0), mine, reader.GetDouble(1)));
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Collects land cover shares for a property, merged by land cover type across all
        /// specialization surfaces. Returns null, not an empty array, when nothing intersects.
        /// </summary>
        protected override GB2AVGrundstuecksbeschriebBodbdAnteil[] GetLandCovering(PropertyInfo property)
        {
            var landcoverings = new Dictionary<GB2AVBBArt, GB2AVGrundstuecksbeschriebBodbdAnteil>();

            using (var command = new Command("", connection))
            {
                // The intersection table is always chosen for PropertySpecType.Parcel, whatever
                // the property's own specialization type. LandcoveringDecode is inserted both as
                // the selected LC_TYPE expression and as the GROUP BY expression, so the two stay
                // identical.
                command.CommandText = string.Format("select {0} LC_TYPE, sum(i.AREA_NOMINAL) AREA from {1} i, LM_LAND_COVER_TCEN ltcen, LM_LC_SURFACE s where s.FID = ltcen.FID_CENTROID and ltcen.FID_TSUR = i.FID_SEC and i.AREA_NOMINAL > 0 and i.FID_PRIM = :fid group by {0}", LandcoveringDecode, GetPropertyToLandcoverIntersTable(PropertySpecType.Parcel, connection.Jobs.Selected));
                command.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));

                foreach (var spec in property.Specializations)
                {
                    command.Parameters["fid"].Value = spec.FidSurface;
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // The integer from the query is cast straight to the enum. A value the
                            // enum does not define still becomes a key, and its description falls
                            // to the default null.
                            var art = (GB2AVBBArt)reader.GetInt32(0);
                            // A type already seen from an earlier surface only adds its area. For
                            // example, 200 of Gebaeude from one surface and 50 from another give a
                            // single entry of 250.
                            if (landcoverings.ContainsKey(art))
                            {
                                landcoverings[art].Flaechenmass += reader.GetDouble(1);
                            }
                            else
                            {
                                var newlc = new GB2AVGrundstuecksbeschriebBodbdAnteil();
                                newlc.Flaechenmass = reader.GetDouble(1);
                                newlc.Art = art;
                                newlc.ArtBezeichnung = GetLandcoveringDescription(newlc.Art);
                                landcoverings.Add(art, newlc);
                            }
                        }
                    }
                }
            }

            if (landcoverings.Count == 0)
                return null;
            else
                return landcoverings.Values.ToArray();
        }

        /// <summary>
        /// Maps a land cover type to its German display label. Any type not listed returns null.
        /// </summary>
        private static string GetLandcoveringDescription(GB2AVBBArt type)
        {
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
                default:
                    return null;
            }
        }

        /// <summary>
        /// Monument comments are not produced for this implementation, so the result is always an
        /// empty list.
        /// </summary>
        protected override List<Comment> GetMonumentComments(PropertyInfo property)
        {
            return new List<Comment>();
        }

        /// <summary>
        /// Builds comments for single objects of type 5 that touch the property, in two passes over
        /// the specialization surfaces: first surface elements, then line elements. Each row
        /// becomes one comment of kind andere, keyed by the object FID.
        /// </summary>
        protected override List<Comment> GetCulvertWaterComments(PropertyInfo property)
        {
            var result = new List<Comment>();

            using (var command = new Command("", connection))
            {
                // Here the property surface is the secondary side of the intersection (FID_SEC),
                // while the line query below uses it as the primary side. The (+) outer joins keep
                // objects that have no name or no number row.
                command.CommandText = string.Format("select so.FID, son.NAME_NUMBER, sonu.SEQUENCE_NUMBER from {0} i, LM_SO_SURFACE_ELEMENT se, LM_SO_SINGLE_OBJECT so, LM_SO_OBJECT_NAME son, LM_SO_OBJECT_NUMBER sonu where so.ID_TYPE = 5 and se.FID_SO_SINGLE_OBJECT = so.FID and se.FID = i.FID_PRIM and i.AREA_NOMINAL > 0 and so.FID = son.FID_SO_SINGLE_OBJECT (+) and so.FID = sonu.FID_SO_SINGLE_OBJECT (+)and i.FID_SEC = :fid", GetSoSurfToPropertyIntersTable(property.SpecializationType, connection.Jobs.Selected));
                command.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));

                foreach (var spec in property.Specializations)
                {
                    command.Parameters["fid"].Value = spec.FidSurface;
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string key = null;
                            if (!reader.IsDBNull(1) && !reader.IsDBNull(2))
                            {
                                // The label joins name and number with a space, for example "Bach"
                                // and "3" give "Bach 3". With only one of them present that one is
                                // used, and with neither the key stays null.
                                key = reader.GetString(1) + " " + reader.GetString(2);
                            }
                            else if (!reader.IsDBNull(1))
                            {
                                key = reader.GetString(1);
                            }
                            else if (!reader.IsDBNull(2))
                            {
                                key = reader.GetString(2);
                            }

                            result.Add(CreateComment(reader.GetInt64(0), GB2AVGrundstuecksbeschriebAVBemerkungArt.andere, key));
                        }
                    }
                }

                // Reuses the same command and its already-added fid parameter; only the text
                // changes. This query uses distinct and has no positive-area filter, while the
                // surface query has neither distinct nor the same duplicate removal. An object
                // found by both passes is therefore added twice.
                command.CommandText = string.Format("select distinct so.FID, son.NAME_NUMBER, sonu.SEQUENCE_NUMBER from {0} i, LM_SO_LINE_ELEMENT le, LM_SO_SINGLE_OBJECT so, LM_SO_OBJECT_NAME son, LM_SO_OBJECT_NUMBER sonu where so.ID_TYPE = 5 and le.FID_SO_SINGLE_OBJECT = so.FID and le.FID = i.FID_SEC and so.FID = son.FID_SO_SINGLE_OBJECT (+) and so.FID = sonu.FID_SO_SINGLE_OBJECT (+)and i.FID_PRIM = :fid", GetPropertyToSoLineIntersTable(property.SpecializationType, connection.Jobs.Selected));
                foreach (var spec in property.Specializations)
                {
                    command.Parameters["fid"].Value = spec.FidSurface;
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string key = null;
                            if (!reader.IsDBNull(1) && !reader.IsDBNull(2))
                            {
                                key = reader.GetString(1) + " " + reader.GetString(2);
                            }
                            else if (!reader.IsDBNull(1))
                            {
                                key = reader.GetString(1);
                            }
                            else if (!reader.IsDBNull(2))
                            {
                                key = reader.GetString(2);
                            }

                            result.Add(CreateComment(reader.GetInt64(0), GB2AVGrundstuecksbeschriebAVBemerkungArt.andere, key));
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// No building description is provided by this implementation; callers always get null.
        /// </summary>
        protected override string GetBuildingDescription(long fidentrance)
        {
            return null;
        }

        /// <summary>
        /// Returns the buildings whose land cover surfaces intersect the property, one Building per
        /// building FID. The partial area is summed over all specialization surfaces.
        /// </summary>
        protected override List<Building> GetLandcoverBuildings(PropertyInfo property)
        {
            var buildings = new Dictionary<long, Building>();

            using (var command = new Command("", connection))
            {
                // INTERS_AREA is the building's area inside the property. The correlated subquery
                // BUILDING_AREA totals all land cover triangulated surfaces of the building,
                // wherever they lie, and nvl turns a building without them into 0.
                command.CommandText = string.Format("select b.FID, nvl(sum(i.AREA_NOMINAL),0) INTERS_AREA, b.REGBL_EGID, nvl((select sum(tsur.AREA_NOMINAL) from LM_LAND_COVER_TSUR tsur, LM_LAND_COVER_TCEN tcen, LM_LC_SURFACE lc where tsur.FID = tcen.FID_TSUR and tcen.FID_CENTROID = lc.FID and lc.FID_BU_BUILDING = b.FID),0) BUILDING_AREA from {0} i, LM_LAND_COVER_TCEN tcen, LM_LC_SURFACE lc, LM_BU_BUILDING b where b.FID = lc.FID_BU_BUILDING and lc.FID = tcen.FID_CENTROID and tcen.FID_TSUR = i.FID_SEC and i.AREA_NOMINAL > 0 and i.FID_PRIM = :fid group by b.FID, b.REGBL_EGID", GetPropertyToLandcoverIntersTable(property.SpecializationType, connection.Jobs.Selected));
                command.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));

                foreach (var spec in property.Specializations)
                {
                    command.Parameters["fid"].Value = spec.FidSurface;
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var fid = reader.GetInt64(0);
                            // When a building was already found through another specialization
                            // surface, only its partial area grows. EGID, total area and type are
                            // fixed by the first row seen.
                            if (buildings.ContainsKey(fid))
                            {
                                buildings[fid].PartialArea += reader.GetDouble(1);
                            }
                            else
                            {
                                string egid = null;
                                if (!reader.IsDBNull(2))
                                {
                                    // REGBL_EGID is read as a 64-bit number and turned into its
                                    // decimal string, so a null EGID stays null.
                                    egid = reader.GetInt64(2).ToString();
                                }

                                var building = CreateBuilding(fid, egid, false, false, reader.GetDouble(3), reader.GetDouble(1));
                                // The building type comes from the insurance code name, with a
                                // fixed fallback label when the building has no insurance row.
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
        /// Same merge pattern as the land cover variant, but buildings are found through
        /// single-object surface elements and may be flagged as underground.
        /// </summary>
        protected override List<Building> GetSingleObjectBuildings(PropertyInfo property)
        {
            var buildings = new Dictionary<long, Building>();

            using (var command = new Command("", connection))
            {
                // decode gives IS_UNDERGROUND 1 for single-object types 3 and 10, else 0. Grouping
                // by so.ID_TYPE means a building with objects of several types returns one row per
                // type, and the first row decides the flag. BUILDING_AREA is the rounded total of
                // all surface elements of the building's single objects.
                command.CommandText = string.Format("select b.FID, nvl(sum(i.AREA_NOMINAL),0) INTERS_AREA, b.REGBL_EGID, decode(so.ID_TYPE,3,1,10,1,0) IS_UNDERGROUND, nvl((select round(sum(se.AREA),0) from LM_SO_SURFACE_ELEMENT se, LM_SO_SINGLE_OBJECT so where se.FID_SO_SINGLE_OBJECT = so.FID and so.FID_BU_BUILDING = b.FID),0) BUILDING_AREA from {0} i, LM_SO_SURFACE_ELEMENT se, LM_SO_SINGLE_OBJECT so, LM_BU_BUILDING b where b.FID = so.FID_BU_BUILDING and so.FID = se.FID_SO_SINGLE_OBJECT and se.FID = i.FID_PRIM and i.AREA_NOMINAL > 0 and i.FID_SEC = :fid group by b.FID, b.REGBL_EGID, so.ID_TYPE", GetSoSurfToPropertyIntersTable(property.SpecializationType, connection.Jobs.Selected));
                command.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));

                foreach (var spec in property.Specializations)
                {
                    command.Parameters["fid"].Value = spec.FidSurface;
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var fid = reader.GetInt64(0);
                            if (buildings.ContainsKey(fid))
                            {
                                buildings[fid].PartialArea += reader.GetDouble(1);
                            }
                            else
                            {
                                string egid = null;
                                if (!reader.IsDBNull(2))
                                {
                                    egid = reader.GetInt64(2).ToString();
                                }

                                // Unlike the other two building queries, the fourth argument comes
                                // from the IS_UNDERGROUND column read as a boolean; the third
                                // stays false.
                                var building = CreateBuilding(fid, egid, false, reader.GetBoolean(3), reader.GetDouble(4), reader.GetDouble(1));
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
        /// Same merge pattern for buildings represented by projected surfaces. Here the property is
        /// on the primary side of the intersection and the building area is the rounded total of
        /// its projected surfaces.
        /// </summary>
        protected override List<Building> GetProjectedBuildings(PropertyInfo property)
        {
            var buildings = new Dictionary<long, Building>();

            using (var command = new Command("", connection))
            {
                command.CommandText = string.Format("select b.FID,  nvl(sum(i.AREA_NOMINAL),0) INTERS_AREA, b.REGBL_EGID, nvl((select round(sum(sp.AREA),0) from LM_PA_SURFACE_PROJ sp where sp.FID_BU_BUILDING = b.FID),0) BUILDING_AREA from {0} i, LM_PA_SURFACE_PROJ sp, LM_BU_BUILDING b where b.FID = sp.FID_BU_BUILDING and sp.FID = i.FID_SEC and i.AREA_NOMINAL > 0 and i.FID_PRIM = :fid group by b.FID, b.REGBL_EGID", GetPropertyToSurfProjIntersTable(property.SpecializationType, connection.Jobs.Selected));
                command.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));

                foreach (var spec in property.Specializations)
                {
                    command.Parameters["fid"].Value = spec.FidSurface;
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var fid = reader.GetInt64(0);
                            if (buildings.ContainsKey(fid))
                            {
                                buildings[fid].PartialArea += reader.GetDouble(1);
                            }
                            else
                            {
                                string egid = null;
                                if (!reader.IsDBNull(2))
                                {
                                    egid = reader.GetInt64(2).ToString();
                                }

                                // This is the only building query that passes true as the third
                                // argument to CreateBuilding.
                                var building = CreateBuilding(fid, egid, true, false, reader.GetDouble(3), reader.GetDouble(1));
                                // The type label for projected buildings comes from the surface's
                                // land cover type code, not from insurance data.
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
        /// Returns the insurance number of a building, taking the insurance row with the highest
        /// FID because of the descending order. Returns null when there is no row or the value is
        /// null.
        /// </summary>
        protected override string GetBuildingNumber(long fidbuilding)
        {
            string result = null;
            using (var command = new Command("", connection))
            {
                command.CommandText = "select bi.INSURANCE_NUMBER from LM_BU_BUILDING_INSURANCE bi, LM_BU_BUILD_BUILD_INSUR bbi where bi.FID = bbi.FID_BU_BUILDING_INSURANCE and bbi.FID_BU_BUILDING = :fid order by bi.FID desc";
                command.Parameters.Add(new DataParameter("fid", DbDataType.Int64, fidbuilding, System.Data.ParameterDirection.Input));
                using (var reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // Any exception while reading the value is swallowed, so a read failure
                        // yields null rather than an error.
                        try
                        {
                            if (!reader.IsDBNull(0))
                                result = reader.GetString(0);
                        }
                        catch
                        {}
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the insurance code name as building type, or the fixed default label when there
        /// is no row or the value is null. Without ORDER BY, a building with several insurance rows
        /// gets whichever row the database returns first.
        /// </summary>
        private string GetBuildingTypeLc(long fidbuilding)
        {
            var result = "Gebäuede";
            using (var command = new Command("", connection))
            {
                // The unqualified FID_BU_BUILDING resolves to the link table bi, the only joined
                // table that has that column in the shown queries.
                command.CommandText = "select ins.BUILDING_CODENAME from LM_BU_BUILD_BUILD_INSUR bi, LM_BU_BUILDING_INSURANCE ins where bi.FID_BU_BUILDING_INSURANCE = ins.FID and FID_BU_BUILDING = :fid";
                command.Parameters.Add("fid", DbDataType.Int64, fidbuilding, System.Data.ParameterDirection.Input);

                using (var reader = command.ExecuteReader())
                {
                    if (reader.Read() && !reader.IsDBNull(0))
                    {
                        result = reader.GetString(0);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Maps a land cover type code to a building type label. Codes 2, 10 and 65 all map to
        /// Nebengebäude, and any other code, including the 0 used when nothing is found, gets the
        /// combined default label.
        /// </summary>
        private string GetBuildingTypeLc(int type)
        {
            switch (type)
            {
                case 2:
                case 10:
                    return "Nebengebäude";
                case 3:
                    return "Gebäude öffentlich";
                case 4:
                    return "Gebäude Wohnen";
                case 5:
                    return "Gebäude Landwirtschaft";
                case 6:
                    return "Gebäude Verkehrswesen";
                case 7:
                    return "Gebäude Handel";
                case 8:
                    return "Gebäude Industrie";
                case 9:
                    return "Gebäude Gastgewerbe";
                case 65:
                    return "Nebengebäude";
                default:
                    return "Gebäude Nebengebäude";
            }
        }

        /// <summary>
        /// Same insurance lookup as the land cover variant; only the fallback label differs.
        /// </summary>
        private string GetBuildingTypeSo(long fidbuilding)
        {
            var result = "Nebenbaute";
            using (var command = new Command("", connection))
            {
                command.CommandText = "select ins.BUILDING_CODENAME from LM_BU_BUILD_BUILD_INSUR bi, LM_BU_BUILDING_INSURANCE ins where bi.FID_BU_BUILDING_INSURANCE = ins.FID and FID_BU_BUILDING = :fid";
                command.Parameters.Add("fid", DbDataType.Int64, fidbuilding, System.Data.ParameterDirection.Input);

                using (var reader = command.ExecuteReader())
                {
                    if (reader.Read() && !reader.IsDBNull(0))
                    {
                        result = reader.GetString(0);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Reads the land cover type code of the building's projected surfaces and turns it into a
        /// label through the int overload. With several surfaces the first row returned wins.
        /// </summary>
        private string GetBuildingTypeProj(long fidbuilding)
        {
            int result = 0;
            using (var command = new Command("", connection))
            {
                command.CommandText = "select s.ID_LC_TYPE from LM_PA_SURFACE_PROJ s where s.ID_LC_TYPE is not null and s.FID_BU_BUILDING = :fid";
                command.Parameters.Add(new DataParameter("fid", DbDataType.Int64, fidbuilding, System.Data.ParameterDirection.Input));
                using (var reader = command.ExecuteReader())
                {
                    // If no projected surface has a type, result stays 0 and the label falls to
                    // the default; a code of 4, for example, yields "Gebäude Wohnen".
                    if (reader.Read())
                    {
                        result = reader.GetInt32(0);
                    }
                }
            }
            return GetBuildingTypeLc(result);
        }
    }
}
