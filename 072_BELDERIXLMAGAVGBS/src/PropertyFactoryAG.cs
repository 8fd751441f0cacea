/*
 * Builds the parts of a property description (area, number, relations, land cover shares, remarks
 * and buildings) by running SQL against the connection handed to the constructor. Most methods
 * share one pattern. They resolve an intersection table name through a base-class helper from the
 * specialization type and the selected job, and put it into the SQL text. They bind a single "fid"
 * parameter once. They then rerun the command for each specialization surface of the given
 * PropertyInfo. Land cover shares and buildings are merged by key across surfaces, so a type or
 * building reached from several surfaces appears once with summed area. Relations and remarks are
 * appended row by row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BELDERIX.IM.CH.AVGBS;
using BELDERIX.IM.CH.AVGBS.Implementations;
using BELDERIX.IM.CH.AVGBS.Implementations.CH;
using BELDERIX.IM.CH.AVGBS.Serialization;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data;

namespace BELDERIX.LM.AG.AVGBS
{
    [BELDERIX.IM.CH.AVGBS.Implementations.Implementation("AG")]
    class PropertyFactoryAG : BELDERIX.IM.CH.AVGBS.Implementations.CH.PropertyFactory
    {
        public PropertyFactoryAG(TBConnection connection)
            : base(connection)
        {
            // Runs after the base constructor, so MinIntersArea is 0.5 for every instance of this
            // factory whatever the base class set.
            this.MinIntersArea = 0.5;
        }

        /// <summary>
        /// The area comes from one of two sources. If LM_OW_PROPERTY holds a non-null adjusted area
        /// for the property, that value is used alone. Otherwise the nominal areas of all
        /// specialization surfaces are added up. Either way the result is rounded to a whole
        /// number. With no adjusted area and no matching surface rows the result is 0.
        /// </summary>
        protected override double GetPropertyArea(PropertyInfo property)
        {
            double area = 0;
            bool adjustedareaused = false;

            using (var cmd = new Command("", (Connection)connection))
            {
                // The IS NOT NULL filter means a stored null returns no row at all. The flag then
                // stays false and the surface-based sum below runs instead.
                cmd.CommandText = "select s.AVGBS_AREA_ADJUSTED from LM_OW_PROPERTY s where s.AVGBS_AREA_ADJUSTED is NOT NULL and s.FID = :fid";
                cmd.Parameters.Add(new DataParameter("fid", DbDataType.Int64, property.FidProperty, System.Data.ParameterDirection.Input));

                using (var rd = cmd.ExecuteReader())
                {
                    if (rd.Read())
                    {
                        // area is still 0 at this point, so this adds the adjusted value to
                        // nothing and no surface area is ever mixed in.
                        area += rd.GetDouble(0);
                        adjustedareaused = true;
                    }
                }
            }
            
            if (!adjustedareaused)
            {
                using (var cmd = new Command("", (Connection)connection))
                {
                    // The surface table depends on the property's specialization type. nvl turns a
                    // null AREA_NOMINAL into 0 so GetDouble never reads a null.
                    cmd.CommandText = string.Format(
                        "select nvl(s.AREA_NOMINAL,0) from {0} s where s.FID = :fid",
                        GetPropertySurfaceTable(property.SpecializationType));
                    // The parameter is created without a value. Each loop pass sets it to the next
                    // surface FID, so one command serves every specialization.
                    cmd.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));

                    foreach (PropertySpecialization spec in property.Specializations)
                    {
                        cmd.Parameters["fid"].Value = spec.FidSurface;
                        using (var rd = cmd.ExecuteReader())
                        {
                            if (rd.Read())
                            {
                                // Surfaces without a row add nothing. Example: surfaces with 300.4
                                // and 200.3 sum to 500.7.
                                area += rd.GetDouble(0);
                            }
                        }
                    }
                }
            }
            // Half values round up in magnitude: 500.7 becomes 501, 120.5 becomes 121 and 120.4
            // becomes 120.
            return Math.Round(area, 0, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Reads EGRID, property number and a subdistrict string for one property FID. The third
        /// column concatenates the canton table VALUE with the number domain NUMBERND. The joins
        /// are inner, so a property without a matching number domain and canton row returns no row.
        /// The number object then comes back with all fields left at their defaults.
        /// </summary>
        public override GB2AVGrundstueckNummer GetPropertyNumber(long fidproperty)
        {
            GB2AVGrundstueckNummer number = new GB2AVGrundstueckNummer();

            using (Command cmd = new Command("", (Connection)connection))
            {
                cmd.CommandText = "select p.EGRIS_EGRID, p.PROPERTY_NUMBER, c.VALUE||d.NUMBERND NUMBERND from LM_OW_PROPERTY p, LM_ND_NUMBER_DOMAIN d, LM_ND_CANTON_TBD c where p.FID_IDENTND = d.FID and d.ID_CANTON = c.ID and p.FID  = :fid";
                cmd.Parameters.Add(new DataParameter("fid", DbDataType.Int64, fidproperty, System.Data.ParameterDirection.Input));
                using (var rd = cmd.ExecuteReader())
                {
                    if (rd.Read())
                    {
                        // EGRID is assigned only when the column is neither null nor empty, so an
                        // empty value in the database leaves the field untouched.
                        if (!rd.IsDBNull(0) && !string.IsNullOrEmpty(rd.GetString(0)))
                        {
                            number.EGRID = rd.GetString(0);
                        }
                        // The property number is split at dots. "1234.5" gives Nummer "1234" and
                        // NummerZusatz "5". Both "1234" and "1.2.3" keep the whole text in Nummer
                        // with no Zusatz.
                        var nummer = rd.GetString(1).Split('.');
                        if (nummer.Count() == 2)
                        {
                            number.Nummer = nummer[0];
                            number.NummerZusatz = nummer[1];
                        }
                        else
                        {
                            number.Nummer = rd.GetString(1);
                        }
                        // SubKreis is set only when the concatenated subdistrict text is not
                        // empty.
                        if (!string.IsNullOrEmpty(rd.GetString(2)))
                        {
                            number.SubKreis = rd.GetString(2);
                        }
                    }
                }
            }
            return number;
        }

        /// <summary>
        /// Returns one relation per (surface, owning property) row. Each relation carries the
        /// summed intersection area as its third argument. The same property can appear more than
        /// once when several specializations reach it, because results are not merged here.
        /// </summary>
        protected override List<PropertyRelation> GetDprToPropertiesRelations(PropertyInfo dpr)
        {
            List<PropertyRelation> relations = new List<PropertyRelation>();

            using (Command cmd = new Command("", (Connection)connection))
            {
                // Level 1 goes through parcels: the DPR surface is intersected with real estate
                // surfaces and grouped by the owning property. Every other level looks for
                // enclosing DPRs one level lower.
                if (dpr.DprLevel == 1)
                {
                    //Berechnung ueber den Gesamtflaechenbezug
                    cmd.CommandText = string.Format(
                        "select re.FID_OW_PROPERTY, nvl(sum(i.AREA_NOMINAL),0) INTERS_AREA from LM_OW_REAL_ESTATE re, LM_REAL_ESTATE_TCEN tcen, {0} i where re.FID = tcen.FID_CENTROID and tcen.FID_TSUR = i.FID_SEC and i.AREA_NOMINAL > 0 and i.FID_PRIM = :fid group by re.FID_OW_PROPERTY",
                        GetDprToParcelIntersTable(connection.Jobs.Selected));
                }
                else
                {
                    // Oracle Spatial sdo_relate with contains+covers keeps only DPRs whose
                    // geometry encloses this one. decode treats level 0 or null as 1. The summed
                    // column is the inner DPR's own AREA_NOMINAL, so it is that DPR's full area
                    // times the number of matching rows per property. Example: DprLevel 2 binds
                    // dprlevel 1, which matches DPRs of level 0, null or 1.
                    cmd.CommandText = "select d.FID_OW_PROPERTY, nvl(sum(din.AREA_NOMINAL),0) INTERS_AREA from LM_OW_DPR d, LM_OW_DPR din where din.FID = :fid and decode(d.DPR_LEVEL,0,1,NULL,1,d.DPR_LEVEL) = :dprlevel and sdo_relate(d.GEOM, din.GEOM, 'mask=contains+covers') = 'TRUE' group by d.FID_OW_PROPERTY";
                    cmd.Parameters.Add(new DataParameter("dprlevel", DbDataType.Int64, dpr.DprLevel - 1, System.Data.ParameterDirection.Input));
                }
                // In both branches "fid" is added without a value and is set per specialization
                // below. In the higher-level branch this is the inner DPR FID; in the level-1
                // branch it is the intersection's FID_PRIM.
                cmd.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));

                foreach (PropertySpecialization spec in dpr.Specializations)
                {
                    cmd.Parameters["fid"].Value = spec.FidSurface;
                    using (var rd = cmd.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            relations.Add(CreatePropertyRelation(rd.GetInt64(0), dpr, rd.GetDouble(1)));
                        }
                    }
                }
            }
            return relations;
        }


        /// <summary>
        /// Works like the level-1 DPR branch, but uses the mine intersection table and rounds each
        /// intersection area before summing. Example: two pieces of 10.4 give 20, not 20.8.
        /// </summary>
        protected override List<PropertyRelation> GetMineToPropertiesRelations(PropertyInfo mine)
        {
            List<PropertyRelation> relations = new List<PropertyRelation>();

            using (Command cmd = new Command("", (Connection)connection))
            {
                //Berechnung ueber den Gesamtflaechenbezug
                cmd.CommandText = string.Format(
                    "select re.FID_OW_PROPERTY, nvl(sum(round(i.AREA_NOMINAL)),0) INTERS_AREA from LM_OW_REAL_ESTATE re, LM_REAL_ESTATE_TCEN tcen, {0} i where re.FID = tcen.FID_CENTROID and tcen.FID_TSUR = i.FID_SEC and i.AREA_NOMINAL > 0 and i.FID_PRIM = :fid group by re.FID_OW_PROPERTY",
                    GetMineToParcelIntersTable(connection.Jobs.Selected));

                cmd.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));

                foreach (PropertySpecialization spec in mine.Specializations)
                {
                    cmd.Parameters["fid"].Value = spec.FidSurface;
                    using (var rd = cmd.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            relations.Add(CreatePropertyRelation(rd.GetInt64(0), mine, rd.GetDouble(1)));
                        }
                    }
                }
            }
            return relations;
        }

        /// <summary>
        /// Sums intersection areas per land cover type over all specialization surfaces.
        /// LandcoveringDecode is a base-class SQL expression that fills {0} in both the select list
        /// and the group by, so grouping matches the selected column. The intersection table is
        /// always resolved for PropertySpecType.Parcel, not for the property's own specialization
        /// type.
        /// </summary>
        protected override GB2AVGrundstuecksbeschriebBodbdAnteil[] GetLandCovering(PropertyInfo property)
        {
            Dictionary<GB2AVBBArt, GB2AVGrundstuecksbeschriebBodbdAnteil> landcovers =
                new Dictionary<GB2AVBBArt, GB2AVGrundstuecksbeschriebBodbdAnteil>();

            using (Command cmd = new Command("", (Connection)connection))
            {
                cmd.CommandText = string.Format(
                    "select {0} LC_TYPE, sum(i.AREA_NOMINAL) AREA from {1} i, LM_LAND_COVER_TCEN ltcen, LM_LC_SURFACE s where s.FID = ltcen.FID_CENTROID and ltcen.FID_TSUR = i.FID_SEC and i.AREA_NOMINAL > 0 and i.FID_PRIM = :fid group by {0}",
                    LandcoveringDecode,
                    GetPropertyToLandcoverIntersTable(PropertySpecType.Parcel, connection.Jobs.Selected));

                cmd.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));

                foreach (PropertySpecialization spec in property.Specializations)
                {
                    cmd.Parameters["fid"].Value = spec.FidSurface;
                    using (var rd = cmd.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            // The decoded value is read as an integer and cast straight to
                            // GB2AVBBArt. A type already seen on an earlier surface only has its
                            // area increased.
                            GB2AVBBArt lctype = (GB2AVBBArt)rd.GetInt32(0);
                            if (landcovers.ContainsKey(lctype))
                            {
                                landcovers[lctype].Flaechenmass += rd.GetDouble(1);
                            }
                            else
                            {
                                GB2AVGrundstuecksbeschriebBodbdAnteil landcover = new GB2AVGrundstuecksbeschriebBodbdAnteil();
                                landcover.Flaechenmass = rd.GetDouble(1);
                                landcover.Art = lctype;
                                // The label comes from the switch below. Types not listed there
                                // get a null ArtBezeichnung.
                                landcover.ArtBezeichnung = GetLandcoveringDescription(landcover.Art);

                                landcovers.Add(lctype, landcover);
                            }
                        }
                    }
                }
            }
            // When no surface produced any row, the result is null rather than an empty array.
            if (landcovers.Count == 0)
            {
                return null;
            }
            return landcovers.Values.ToArray();
        }

        /// <summary>
        /// Maps each listed land cover type to its fixed German label. Any value without a case
        /// returns null.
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
                    return "Bahn";
                case GB2AVBBArt.befestigtFlugplatz:
                    return "Flugplatz";
                case GB2AVBBArt.befestigtWasserbecken:
                    return "Wasserbecken";
                case GB2AVBBArt.befestigtuebrige_befestigte:
                    return "übrige befestigte Fläche";
                case GB2AVBBArt.humusiertAcker_Wiese_Weide:
                    return "Acker, Wiese, Weide";
                case GB2AVBBArt.humusiertIntensivkulturReben:
                    return "Reben";
                case GB2AVBBArt.humusiertIntensivkulturuebrige_Intensivkultur:
                    return "übrige Intensivkultur";
                case GB2AVBBArt.humusiertGartenanlage:
                    return "Gartenanlage";
                case GB2AVBBArt.humusiertHoch_Flachmoor:
                    return "Hoch-, Flachmoor";
                case GB2AVBBArt.Gewaesserstehendes:
                    return "stehendes Gewässer";
                case GB2AVBBArt.Gewaesserfliessendes:
                    return "fliessendes Gewässer";
                case GB2AVBBArt.GewaesserSchilfguertel:
                    return "Schilfgürtel";
                case GB2AVBBArt.bestocktgeschlossener_Wald:
                    return "geschlossener Wald";
                case GB2AVBBArt.bestocktuebrige_bestockte:
                    return "übrige bestockte Fläche";
                case GB2AVBBArt.vegetationslosFels:
                    return "Fels";
                case GB2AVBBArt.vegetationslosGeroell_Sand:
                    return "Geröll, Sand";
                case GB2AVBBArt.vegetationslosAbbau_Deponie:
                    return "Abbau, Deponie";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Adds one remark of kind andere for each control point whose category is 2 or 3 and which
        /// is linked to a specialization surface in the intersection table. The remark text is the
        /// point's TB_POINTNUMBER. A point linked to several surfaces yields several remarks.
        /// </summary>
        protected override List<Comment> GetControlPointComments(PropertyInfo property)
        {
            List<Comment> comments = new List<Comment>();

            using (Command cmd = new Command("", (Connection)connection))
            {
                cmd.CommandText = string.Format(
                    "select cp.FID, cp.TB_POINTNUMBER from {0} i, LM_CP_PCP cp where cp.ID_CATEGORY in (2,3) and cp.FID = i.FID_SEC and i.FID_PRIM = :fid",
                    GetPropertyToControlPointIntersTable(property.SpecializationType, connection.Jobs.Selected));
                
                cmd.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));
                foreach (PropertySpecialization spec in property.Specializations)
                {
                    cmd.Parameters["fid"].Value = spec.FidSurface;
                    using (var rd = cmd.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            comments.Add(
                                CreateComment(rd.GetInt64(0), GB2AVGrundstuecksbeschriebAVBemerkungArt.andere, rd.GetString(1)));
                        }
                    }
                }
            }
            return comments;
        }

        /// <summary>
        /// Here the intersection table is used the other way round: the property surface is FID_SEC
        /// and the single object's surface element is FID_PRIM. Only objects with ID_TYPE 5 and a
        /// positive intersection area count. The (+) outer joins keep objects that have no name or
        /// no number row.
        /// </summary>
        protected override List<Comment> GetCulvertWaterComments(PropertyInfo property)
        {
            List<Comment> comments = new List<Comment>();

            using (Command cmd = new Command("", (Connection)connection))
            {
                cmd.CommandText = string.Format(
                    "select so.FID, son.NAME_NUMBER, sonu.SEQUENCE_NUMBER from {0} i, LM_SO_SURFACE_ELEMENT se, LM_SO_SINGLE_OBJECT so, LM_SO_OBJECT_NAME son, LM_SO_OBJECT_NUMBER sonu where so.ID_TYPE = 5 and se.FID_SO_SINGLE_OBJECT = so.FID and se.FID = i.FID_PRIM and i.AREA_NOMINAL > 0 and so.FID = son.FID_SO_SINGLE_OBJECT (+) and so.FID = sonu.FID_SO_SINGLE_OBJECT (+)and i.FID_SEC = :fid",
                    GetSoSurfToPropertyIntersTable(property.SpecializationType, connection.Jobs.Selected));

                cmd.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));
                foreach (PropertySpecialization spec in property.Specializations)
                {
                    cmd.Parameters["fid"].Value = spec.FidSurface;
                    using (var rd = cmd.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            // The remark text combines name and sequence number: "Bach" and "3"
                            // give "Bach 3". If only one is present, that one is used alone. If
                            // both are null, the remark text is null. An object with several names
                            // or numbers yields one row, and so one remark, per combination.
                            string nr = null;
                            if (!rd.IsDBNull(1) && !rd.IsDBNull(2))
                            {
                                nr = rd.GetString(1) + " " + rd.GetString(2);
                            }
                            else if (!rd.IsDBNull(1))
                            {
                                nr = rd.GetString(1);
                            }
                            else if (!rd.IsDBNull(2))
                            {
                                nr = rd.GetString(2);
                            }

                            comments.Add(
                                CreateComment(rd.GetInt64(0), GB2AVGrundstuecksbeschriebAVBemerkungArt.eingedoltesGewaesser, nr));

                        }
                    }
                }
            }
            return comments;
        }

        /// <summary>
        /// This implementation contributes no disputable-border remarks. It returns an empty list,
        /// not null.
        /// </summary>
        protected override List<Comment> GetDisputableBorderComments(PropertyInfo property)
        {
            return new List<Comment>();
        }

        /// <summary>
        /// No monument remarks either, again as an empty list.
        /// </summary>
        protected override List<Comment> GetMonumentComments(PropertyInfo property)
        {
            return new List<Comment>();
        }


        /// <summary>
        /// Every entrance gets a null building description.
        /// </summary>
        protected override string GetBuildingDescription(long fidentrance)
        {
            return null;
        }

        /// <summary>
        /// Collects buildings whose land cover surfaces intersect the property surfaces.
        /// INTERS_AREA is the summed overlap with the current surface. BUILDING_AREA is the total
        /// TSUR area of all land cover surfaces of the building, computed by the scalar subquery
        /// regardless of the property. Rows are merged by building FID. Example: a building
        /// overlapping surface A by 40 and surface B by 15 ends with PartialArea 55.
        /// </summary>
        protected override List<Building> GetLandcoverBuildings(PropertyInfo property)
        {
            Dictionary<long, Building> buildings = new Dictionary<long, Building>();

            using (Command cmd = new Command("", (Connection)connection))
            {
                cmd.CommandText = string.Format(
                    "select b.FID, nvl(sum(i.AREA_NOMINAL),0) INTERS_AREA, b.REGBL_EGID, nvl((select sum(tsur.AREA_NOMINAL) from LM_LAND_COVER_TSUR tsur, LM_LAND_COVER_TCEN tcen, LM_LC_SURFACE lc where tsur.FID = tcen.FID_TSUR and tcen.FID_CENTROID = lc.FID and lc.FID_BU_BUILDING = b.FID),0) BUILDING_AREA from {0} i, LM_LAND_COVER_TCEN tcen, LM_LC_SURFACE lc, LM_BU_BUILDING b where b.FID = lc.FID_BU_BUILDING and lc.FID = tcen.FID_CENTROID and tcen.FID_TSUR = i.FID_SEC and i.AREA_NOMINAL > 0 and i.FID_PRIM = :fid group by b.FID, b.REGBL_EGID",
                    GetPropertyToLandcoverIntersTable(property.SpecializationType, connection.Jobs.Selected));

                cmd.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));
                foreach (PropertySpecialization spec in property.Specializations)
                {
                    cmd.Parameters["fid"].Value = spec.FidSurface;
                    using (var rd = cmd.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            long id = rd.GetInt64(0);
                            if (buildings.ContainsKey(id))
                            {
                                // Only the partial area grows on repeat hits. Number, total area
                                // and type stay as set from the first row.
                                buildings[id].PartialArea += rd.GetDouble(1);
                            }
                            else
                            {
                                string number = null;
                                if (!rd.IsDBNull(2))
                                {
                                    // REGBL_EGID is read as a 64-bit integer and turned into text.
                                    // A null leaves the number null.
                                    number = rd.GetInt64(2).ToString();
                                }

                                // The two flag arguments are false here. The single-object variant
                                // passes the IS_UNDERGROUND column as the fourth, and the
                                // projected variant passes true as the third.
                                var building = CreateBuilding(id, number, false, false, rd.GetDouble(3), rd.GetDouble(1));
                                // The type comes from the insurance codename, with "Gebäude" as
                                // fallback when the building has no insurance link.
                                building.AvgbsBuilding.Gebaeudeart = GetBuildingTypeLc(id);
                                
                                buildings.Add(id, building);
                            }
                        }
                    }
                }
            }
            return buildings.Values.ToList();
        }

        /// <summary>
        /// Same merging scheme as the land cover buildings, but reached through single-object
        /// surface elements. The intersection is read with the property surface as FID_SEC.
        /// </summary>
        protected override List<Building> GetSingleObjectBuildings(PropertyInfo property)
        {
            Dictionary<long, Building> buildings = new Dictionary<long, Building>();

            using (Command cmd = new Command("", (Connection)connection))
            {
                // decode turns ID_TYPE 3 or 10 into 1 and everything else into 0, which GetBoolean
                // reads as the underground flag. so.ID_TYPE is in the group by, so a building
                // whose objects have different types yields one row per type. BUILDING_AREA is the
                // rounded sum of all surface elements of all the building's single objects.
                cmd.CommandText = string.Format(
                    "select b.FID, nvl(sum(i.AREA_NOMINAL),0) INTERS_AREA, b.REGBL_EGID, decode(so.ID_TYPE,3,1,10,1,0) IS_UNDERGROUND, nvl((select round(sum(se.AREA),0) from LM_SO_SURFACE_ELEMENT se, LM_SO_SINGLE_OBJECT so where se.FID_SO_SINGLE_OBJECT = so.FID and so.FID_BU_BUILDING = b.FID),0) BUILDING_AREA from {0} i, LM_SO_SURFACE_ELEMENT se, LM_SO_SINGLE_OBJECT so, LM_BU_BUILDING b where b.FID = so.FID_BU_BUILDING and so.FID = se.FID_SO_SINGLE_OBJECT and se.FID = i.FID_PRIM and i.AREA_NOMINAL > 0 and i.FID_SEC = :fid group by b.FID, b.REGBL_EGID, so.ID_TYPE",
                    GetSoSurfToPropertyIntersTable(property.SpecializationType, connection.Jobs.Selected));

                cmd.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));
                foreach (PropertySpecialization spec in property.Specializations)
                {
                    cmd.Parameters["fid"].Value = spec.FidSurface;
                    using (var rd = cmd.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            long id = rd.GetInt64(0);
                            if (buildings.ContainsKey(id))
                            {
                                // A building met again through a row of another ID_TYPE or another
                                // surface keeps the underground flag of its first row and only
                                // gains partial area.
                                buildings[id].PartialArea += rd.GetDouble(1);
                            }
                            else
                            {
                                string number = null;
                                if (!rd.IsDBNull(2))
                                {
                                    number = rd.GetInt64(2).ToString();
                                }

                                var building = CreateBuilding(id, number, false, rd.GetBoolean(3), rd.GetDouble(4), rd.GetDouble(1));
                                // Falls back to "Nebenbaute" when no insurance codename exists.
                                building.AvgbsBuilding.Gebaeudeart = GetBuildingTypeSo(id);
                                buildings.Add(id, building);
                            }
                        }
                    }
                }
            }
            return buildings.Values.ToList();
        }

        /// <summary>
        /// Collects buildings through projected surfaces intersecting the property surfaces. The
        /// merge by building FID matches the other two building methods. BUILDING_AREA is the
        /// rounded sum of all projected surface areas linked to the building.
        /// </summary>
        protected override List<Building> GetProjectedBuildings(PropertyInfo property)
        {
            Dictionary<long, Building> buildings = new Dictionary<long, Building>();

            using (Command cmd = new Command("", (Connection)connection))
            {
                cmd.CommandText = string.Format(
                    "select b.FID,  nvl(sum(i.AREA_NOMINAL),0) INTERS_AREA, b.REGBL_EGID, nvl((select round(sum(sp.AREA),0) from LM_PA_SURFACE_PROJ sp where sp.FID_BU_BUILDING = b.FID),0) BUILDING_AREA from {0} i, LM_PA_SURFACE_PROJ sp, LM_BU_BUILDING b where b.FID = sp.FID_BU_BUILDING and sp.FID = i.FID_SEC and i.AREA_NOMINAL > 0 and i.FID_PRIM = :fid group by b.FID, b.REGBL_EGID",
                    GetPropertyToSurfProjIntersTable(property.SpecializationType, connection.Jobs.Selected));

                cmd.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));
                foreach (PropertySpecialization spec in property.Specializations)
                {
                    cmd.Parameters["fid"].Value = spec.FidSurface;
                    using (var rd = cmd.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            long id = rd.GetInt64(0);
                            if (buildings.ContainsKey(id))
                            {
                                buildings[id].PartialArea += rd.GetDouble(1);
                            }
                            else
                            {
                                string number = null;
                                if (!rd.IsDBNull(2))
                                {
                                    number = rd.GetInt64(2).ToString();
                                }

                                // The third flag argument is true here and false in both other
                                // building methods.
                                var building = CreateBuilding(id, number, true, false, rd.GetDouble(3), rd.GetDouble(1));
                                // Falls back to "projektiertes Gebäude" when no insurance codename
                                // exists.
                                building.AvgbsBuilding.Gebaeudeart = GetBuildingTypeProj(id);
                                buildings.Add(id, building);
                            }
                        }
                    }
                }
            }
            return buildings.Values.ToList();
        }


        /// <summary>
        /// Returns the insurance number of the linked insurance row with the highest FID, or null
        /// if there is none. Text that parses as a number of at least 9000 is replaced by an empty
        /// string. Examples: "8999" stays "8999", "9000" gives "", "A12" stays "A12".
        /// double.TryParse uses the current culture.
        /// </summary>
        protected override string GetBuildingNumber(long fidbuilding)
        {
            string number = null;

            using (Command cmd = new Command("", (Connection)connection))
            {
                cmd.CommandText = "select bi.INSURANCE_NUMBER from LM_BU_BUILDING_INSURANCE bi, LM_BU_BUILD_BUILD_INSUR bbi where bi.FID = bbi.FID_BU_BUILDING_INSURANCE and bbi.FID_BU_BUILDING = :fid order by bi.FID desc";
                cmd.Parameters.Add(new DataParameter("fid", DbDataType.Int64, fidbuilding, System.Data.ParameterDirection.Input));
                using (var rd = cmd.ExecuteReader())
                {
                    if (rd.Read())
                    {
                        double d;
                        if (double.TryParse(rd.GetString(0), out d) && d >= 9000)
                        {
                            number = "";
                        }
                        else
                        {
                            number = rd.GetString(0);
                        }
                    }
                }
            }
            return number;
        }


        /// <summary>
        /// Reads the codename of a linked insurance record and otherwise returns "Gebäude". The
        /// query has no ORDER BY, so with several links the database decides which row comes first.
        /// The two methods below run the same query and differ only in their fallback text.
        /// </summary>
        private string GetBuildingTypeLc(long fidbuilding)
        {
            string type = "Gebäude";

            using (Command cmd = new Command("", (Connection)connection))
            {
                cmd.CommandText = "select ins.BUILDING_CODENAME from LM_BU_BUILD_BUILD_INSUR bi, LM_BU_BUILDING_INSURANCE ins where bi.FID_BU_BUILDING_INSURANCE = ins.FID and FID_BU_BUILDING = :fid";
                cmd.Parameters.Add("fid", DbDataType.Int64, fidbuilding, System.Data.ParameterDirection.Input);
                using (var rd = cmd.ExecuteReader())
                {
                    if (rd.Read())
                    {
                        type = rd.GetString(0);
                    }
                }
            }
            return type;
        }
        /// <summary>
        /// Same lookup as GetBuildingTypeLc with "Nebenbaute" as the fallback when no row is found.
        /// </summary>
        private string GetBuildingTypeSo(long fidbuilding)
        {
            string type = "Nebenbaute";

            using (Command cmd = new Command("", (Connection)connection))
            {
                cmd.CommandText = "select ins.BUILDING_CODENAME from LM_BU_BUILD_BUILD_INSUR bi, LM_BU_BUILDING_INSURANCE ins where bi.FID_BU_BUILDING_INSURANCE = ins.FID and FID_BU_BUILDING = :fid";
                cmd.Parameters.Add("fid", DbDataType.Int64, fidbuilding, System.Data.ParameterDirection.Input);
                using (var rd = cmd.ExecuteReader())
                {
                    if (rd.Read())
                    {
                        type = rd.GetString(0);
                    }
                }

            }
            return type;
        }

        /// <summary>
        /// Same lookup with "projektiertes Gebäude" as the fallback when no row is found.
        /// </summary>
        private string GetBuildingTypeProj(long fidbuilding)
        {
            string type = "projektiertes Gebäude";

            using (Command cmd = new Command("", (Connection)connection))
            {
                cmd.CommandText = "select ins.BUILDING_CODENAME from LM_BU_BUILD_BUILD_INSUR bi, LM_BU_BUILDING_INSURANCE ins where bi.FID_BU_BUILDING_INSURANCE = ins.FID and FID_BU_BUILDING = :fid";
                cmd.Parameters.Add(new DataParameter("fid", DbDataType.Int64, fidbuilding, System.Data.ParameterDirection.Input));
                using (var rd = cmd.ExecuteReader())
                {
                    if (rd.Read())
                    {
                        type = rd.GetString(0);
                    }
                }
            }
            return type;
        }
    }
}
