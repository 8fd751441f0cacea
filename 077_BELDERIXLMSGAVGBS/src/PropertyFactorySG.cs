/*
 * Supplies the SG-specific database queries that the PropertyFactory base class calls to build
 * property, relation, land-cover, comment and building data for AVGBS export. Each override runs
 * parameterized SQL over the inherited connection and maps the rows into AVGBS model objects. Most
 * per-property methods create one Command with a single :fid parameter. They then loop over the
 * property's Specializations, rebinding FidSurface and re-running the same statement, so results
 * from every surface of one property are added to one result. Intersection table names come from
 * static PropertyFactory helpers, chosen by specialization type and the connection's selected job,
 * and dictionaries keyed by type or building FID merge rows that repeat across surfaces.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using BELDERIX.IM.CH.AVGBS;
using BELDERIX.IM.CH.AVGBS.Implementations;
using BELDERIX.IM.CH.AVGBS.Implementations.CH;
using BELDERIX.IM.CH.AVGBS.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BELDERIX.LM.SG.AVGBS
{
    /// <summary>
    /// The Implementation attribute tags this class with the key "SG". Its query methods all run
    /// against the connection field inherited from PropertyFactory.
    /// </summary>
    [Implementation("SG")]
    internal class PropertyFactorySG : PropertyFactory
    {
        /// <summary>
        /// Hands the connection to the base constructor, then sets the inherited MinIntersArea to
        /// 0.5. This class never reads that threshold itself.
        /// </summary>
        public PropertyFactorySG(TBConnection connection) : base(connection)
        {
            this.MinIntersArea = 0.5;
        }

        /// <summary>
        /// Sums AREA_NOMINAL of the surface row for each specialization and rounds the total to a
        /// whole number, with midpoints rounded away from zero. Example: surfaces of 120.4 and 30.1
        /// give 150.5, which returns 151. A specialization whose FID has no row adds nothing, and
        /// no specializations at all returns 0.
        /// </summary>
        protected override double GetPropertyArea(PropertyInfo property)
        {
            double area = 0;

            // The surface table name depends on the property's specialization type, so it is
            // spliced into the text with String.Format. The FID itself stays a bound parameter.
            using (var cmd = new Command("", this.connection))
            {
                cmd.CommandText = String.Format(@"select nvl(s.AREA_NOMINAL,0) from {0} s where s.FID = :fid",
                PropertyFactory.GetPropertySurfaceTable(property.SpecializationType)
                );
                // The parameter is added once with no value. The loop sets its Value before each
                // execution, so one command serves every specialization.
                cmd.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));

                foreach (var spec in property.Specializations)
                {
                    cmd.Parameters["fid"].Value = spec.FidSurface;

                    using (var reader = cmd.ExecuteReader())
                    {
                        // Only the first row per FID is read. nvl turns a NULL area into 0, so
                        // GetDouble never receives NULL.
                        if (reader.Read())
                        {
                            area += reader.GetDouble(0);
                        }
                    }
                }
            }

            return Math.Round(area, 0, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Looks up one property by FID and reads its EGRID, its property number and the sector
        /// name of its number domain. If no row matches, the returned object is still non-null,
        /// with every field unset.
        /// </summary>
        public override GB2AVGrundstueckNummer GetPropertyNumber(long fidproperty)
        {
            var gb2avGrundstueckNummer = new GB2AVGrundstueckNummer();

            using (var cmd = new Command("", this.connection))
            {
                // The join on FID_IDENTND is an inner join, so a property with no matching
                // number-domain row returns nothing and leaves the result empty.
                cmd.CommandText = @"select p.EGRIS_EGRID, p.PROPERTY_NUMBER, d.NAME_SECTOR NUMBERND from LM_OW_PROPERTY p, LM_ND_NUMBER_DOMAIN d where p.FID_IDENTND = d.FID and p.FID  = :fid";
                cmd.Parameters.Add(new DataParameter("fid", DbDataType.Int64, fidproperty, System.Data.ParameterDirection.Input));

                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // EGRID and SubKreis are assigned only when the column is neither NULL nor
                        // an empty string. PROPERTY_NUMBER is read directly.
                        if (!reader.IsDBNull(0) && !String.IsNullOrEmpty(reader.GetString(0)))
                        {
                            gb2avGrundstueckNummer.EGRID = reader.GetString(0);
                        }

                        gb2avGrundstueckNummer.Nummer = reader.GetString(1);

                        if (!reader.IsDBNull(2) && !String.IsNullOrEmpty(reader.GetString(2)))
                        {
                            gb2avGrundstueckNummer.SubKreis = reader.GetString(2);
                        }
                    }
                }
            }

            return gb2avGrundstueckNummer;
        }

        /// <summary>
        /// Finds the properties a DPR relates to and the area involved, turning each result row
        /// into a PropertyRelation through the inherited CreatePropertyRelation. Rows are not
        /// merged across specializations, so a property reached from two surfaces yields two
        /// relations.
        /// </summary>
        protected override List<PropertyRelation> GetDprToPropertiesRelations(PropertyInfo dpr)
        {
            var relations = new List<PropertyRelation>();

            using (var cmd = new Command("", this.connection))
            {
                // Only DprLevel 1 uses the DPR-to-parcel intersection table of the selected job,
                // summing intersection areas per owning property through real-estate centroids.
                // Every other level, including 0, takes the spatial branch.
                if (dpr.DprLevel == 1)
                {
                    cmd.CommandText = String.Format(@"select re.FID_OW_PROPERTY, nvl(sum(i.AREA_NOMINAL),0) INTERS_AREA from LM_OW_REAL_ESTATE re, LM_REAL_ESTATE_TCEN tcen, {0} i where re.FID = tcen.FID_CENTROID and tcen.FID_TSUR = i.FID_SEC and i.AREA_NOMINAL > 0 and i.FID_PRIM = :fid group by re.FID_OW_PROPERTY",
                     PropertyFactory.GetDprToParcelIntersTable(this.connection.Jobs.Selected));
                }
                else
                {
                    // decode treats a DPR_LEVEL of 0 or NULL as 1 before comparing it with
                    // :dprlevel. sdo_relate with mask contains+covers keeps DPRs d whose geometry
                    // contains or covers din, the DPR being processed. The sum adds din's
                    // AREA_NOMINAL once for each matching d row of a property.
                    cmd.CommandText = String.Format(@"select d.FID_OW_PROPERTY, nvl(sum(din.AREA_NOMINAL),0) INTERS_AREA from LM_OW_DPR d, LM_OW_DPR din where din.FID = :fid and decode(d.DPR_LEVEL,0,1,NULL,1,d.DPR_LEVEL) = :dprlevel and sdo_relate(d.GEOM, din.GEOM, 'mask=contains+covers') = 'TRUE' group by d.FID_OW_PROPERTY");
                    // dprlevel is bound only in this branch, already with its value: DprLevel 3
                    // gives 2. For DprLevel 2 it is 1, which also matches DPRs whose level is 0 or
                    // NULL.
                    cmd.Parameters.Add(new DataParameter("dprlevel", DbDataType.Int64, dpr.DprLevel - 1, System.Data.ParameterDirection.Input));
                }

                // Added after the branch so that both statements get :fid. Its value is set per
                // specialization in the loop.
                cmd.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));

                foreach (var spec in dpr.Specializations)
                {
                    cmd.Parameters["fid"].Value = spec.FidSurface;

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Column 0 is the owning property FID and column 1 the summed area.
                            // nvl keeps the area from being NULL.
                            relations.Add(this.CreatePropertyRelation(reader.GetInt64(0), dpr, reader.GetDouble(1)));
                        }
                    }
                }
            }

            return relations;
        }

        /// <summary>
        /// Works like the level-1 DPR query, but against the mine-to-parcel intersection table.
        /// Each intersection area is rounded before summing, so pieces of 0.4 and 0.7 add up to 0 +
        /// 1 = 1 rather than 1.1. One relation is added per property per specialization.
        /// </summary>
        protected override List<PropertyRelation> GetMineToPropertiesRelations(PropertyInfo mine)
        {
            var relations = new List<PropertyRelation>();

            using (var cmd = new Command("", this.connection))
            {
                cmd.CommandText = String.Format(@"select re.FID_OW_PROPERTY, nvl(sum(round(i.AREA_NOMINAL)),0) INTERS_AREA from LM_OW_REAL_ESTATE re, LM_REAL_ESTATE_TCEN tcen, {0} i where re.FID = tcen.FID_CENTROID and tcen.FID_TSUR = i.FID_SEC and i.AREA_NOMINAL > 0 and i.FID_PRIM = :fid group by re.FID_OW_PROPERTY",
                     PropertyFactory.GetMineToParcelIntersTable(this.connection.Jobs.Selected));
                cmd.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));

                foreach (var spec in mine.Specializations)
                {
                    cmd.Parameters["fid"].Value = spec.FidSurface;

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            relations.Add(this.CreatePropertyRelation(reader.GetInt64(0), mine, reader.GetDouble(1)));
                        }
                    }
                }
            }

            return relations;
        }

        /// <summary>
        /// Totals land-cover area by type for the property. The dictionary merges the same type
        /// across specializations: 200 of one type from the first surface and 50 from the second
        /// become a single entry of 250. Returns null, not an empty array, when nothing intersects.
        /// </summary>
        protected override GB2AVGrundstuecksbeschriebBodbdAnteil[] GetLandCovering(PropertyInfo property)
        {
            var landcoverings = new Dictionary<GB2AVBBArt, GB2AVGrundstuecksbeschriebBodbdAnteil>();

            using (var cmd = new Command("", this.connection))
            {
                // LandcoveringDecode is an inherited SQL expression spliced in twice, as the
                // selected column and as the group-by key, so the two uses stay identical. The
                // intersection table requested is always the Parcel one, whatever the property's
                // own SpecializationType.
                cmd.CommandText = String.Format(@"select {0} LC_TYPE, sum(i.AREA_NOMINAL) AREA from {1} i, LM_LAND_COVER_TCEN ltcen, LM_LC_SURFACE s where s.FID = ltcen.FID_CENTROID and ltcen.FID_TSUR = i.FID_SEC and i.AREA_NOMINAL > 0 and i.FID_PRIM = :fid group by {0}",
                    this.LandcoveringDecode, PropertyFactory.GetPropertyToLandcoverIntersTable(PropertySpecType.Parcel, this.connection.Jobs.Selected));


                cmd.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));

                foreach (var spec in property.Specializations)
                {
                    cmd.Parameters["fid"].Value = spec.FidSurface;

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // The decoded integer is cast straight to GB2AVBBArt. A value that
                            // matches no case in GetLandcoveringDescription gets a null
                            // ArtBezeichnung.
                            var type = (GB2AVBBArt)reader.GetInt32(0);

                            if (landcoverings.ContainsKey(type))
                            {
                                // A type already seen from an earlier specialization only adds its
                                // area. Art and the label are fixed by the first row of that type.
                                landcoverings[type].Flaechenmass += reader.GetDouble(1);
                            }
                            else
                            {
                                var avLandcovering = new GB2AVGrundstuecksbeschriebBodbdAnteil();
                                avLandcovering.Flaechenmass = reader.GetDouble(1);
                                avLandcovering.Art = type;
                                avLandcovering.ArtBezeichnung = GetLandcoveringDescription(avLandcovering.Art);

                                landcoverings.Add(type, avLandcovering);
                            }

                        }
                    }
                }
            }

            return landcoverings.Count == 0 ? null : landcoverings.Values.ToArray();
        }

        /// <summary>
        /// Maps land-cover enum values to German labels. Both Wytweide variants share "Weidwald",
        /// and any value without a case returns null.
        /// </summary>
        private static string GetLandcoveringDescription(GB2AVBBArt type)
        {
            switch (type)
            {
                case GB2AVBBArt.Gebaeude: return "Gebäude";
                case GB2AVBBArt.befestigtStrasse_Weg: return "Strasse/Weg";
                case GB2AVBBArt.befestigtTrottoir: return "Trottoir";
                case GB2AVBBArt.befestigtVerkehrsinsel: return "Verkehrsinsel";
                case GB2AVBBArt.befestigtBahn: return "Bahn";
                case GB2AVBBArt.befestigtFlugplatz: return "Flugplatz";
                case GB2AVBBArt.befestigtWasserbecken: return "Wasserbecken";
                case GB2AVBBArt.befestigtuebrige_befestigte: return "übrige befestigt";
                case GB2AVBBArt.humusiertAcker_Wiese_Weide: return "Acker/Wiese";
                case GB2AVBBArt.humusiertIntensivkulturReben: return "Reben";
                case GB2AVBBArt.humusiertIntensivkulturuebrige_Intensivkultur: return "übrige Intensivkultur";
                case GB2AVBBArt.humusiertGartenanlage: return "Gartenanlage";
                case GB2AVBBArt.humusiertHoch_Flachmoor: return "Hoch-/Flachmoor";
                case GB2AVBBArt.humusiertuebrige_humusierte: return "übrige humusiert";
                case GB2AVBBArt.Gewaesserstehendes: return "stehendes Gewässer";
                case GB2AVBBArt.Gewaesserfliessendes: return "fliessendes Gewässer";
                case GB2AVBBArt.GewaesserSchilfguertel: return "Schilfgürtel";
                case GB2AVBBArt.bestocktgeschlossener_Wald: return "Wald";
                case GB2AVBBArt.bestocktWytweideWytweide_dicht: return "Weidwald";
                case GB2AVBBArt.bestocktWytweideWytweide_offen: return "Weidwald";
                case GB2AVBBArt.bestocktuebrige_bestockte: return "übrige bestockt";
                case GB2AVBBArt.vegetationslosFels: return "Fels";
                case GB2AVBBArt.vegetationslosGletscher_Firn: return "Gletscher/Firn";
                case GB2AVBBArt.vegetationslosGeroell_Sand: return "Geröll/Sand";
                case GB2AVBBArt.vegetationslosAbbau_Deponie: return "Abbau/Deponie";
                case GB2AVBBArt.vegetationslosuebrige_vegetationslose: return "übrige vegetationslos";
                default: return null;
            }
        }

        /// <summary>
        /// No monument comments are produced here. Callers always get an empty list, never null.
        /// </summary>
        protected override List<Comment> GetMonumentComments(PropertyInfo property)
        {
            return new List<Comment>();
        }

        /// <summary>
        /// Collects single objects with ID_TYPE 5, first through surface elements that intersect
        /// the property surface, then through line elements that intersect it. Each becomes an
        /// "andere" comment labeled by name and sequence number. Objects are not deduplicated
        /// across the two passes or across specializations, so an object found both ways yields two
        /// comments.
        /// </summary>
        protected override List<Comment> GetCulvertWaterComments(PropertyInfo property)
        {
            var comments = new List<Comment>();

            using (var cmd = new Command("", this.connection))
            {
                // 1. flächenhafte Objekte
                cmd.CommandText = String.Format(@"select so.FID, son.NAME_NUMBER, sonu.SEQUENCE_NUMBER from {0} i, LM_SO_SURFACE_ELEMENT se, LM_SO_SINGLE_OBJECT so, LM_SO_OBJECT_NAME son, LM_SO_OBJECT_NUMBER sonu where so.ID_TYPE = 5 and se.FID_SO_SINGLE_OBJECT = so.FID and se.FID = i.FID_PRIM and i.AREA_NOMINAL > 0 and so.FID = son.FID_SO_SINGLE_OBJECT (+) and so.FID = sonu.FID_SO_SINGLE_OBJECT (+)and i.FID_SEC = :fid",
                    PropertyFactory.GetSoSurfToPropertyIntersTable(property.SpecializationType, this.connection.Jobs.Selected));
                // In the surface query the property surface is the FID_SEC side of the
                // intersection table. The outer joins (+) keep objects that lack a name or a
                // number row.
                cmd.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));

                foreach (var spec in property.Specializations)
                {
                    cmd.Parameters["fid"].Value = spec.FidSurface;

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string number = null;

                            // Builds the label from name and sequence number joined by a space
                            // when both exist, e.g. "A" and "7" give "A 7". Otherwise it uses
                            // whichever one exists, and stays null when both are NULL.
                            if (!reader.IsDBNull(1) && !reader.IsDBNull(2))
                            {
                                number = reader.GetString(1) + " " + reader.GetString(2);
                            }
                            else if (!reader.IsDBNull(1))
                            {
                                number = reader.GetString(1);
                            }
                            else if (!reader.IsDBNull(2))
                            {
                                number = reader.GetString(2);
                            }

                            // Column 0, the single-object FID, goes with the label to the
                            // inherited CreateComment.
                            comments.Add(this.CreateComment(reader.GetInt64(0), GB2AVGrundstuecksbeschriebAVBemerkungArt.andere, number));
                        }
                    }
                }

                // 2. lineare Objekte
                cmd.CommandText = string.Format(@"select distinct so.FID, son.NAME_NUMBER, sonu.SEQUENCE_NUMBER from {0} i, LM_SO_LINE_ELEMENT le, LM_SO_SINGLE_OBJECT so, LM_SO_OBJECT_NAME son, LM_SO_OBJECT_NUMBER sonu where so.ID_TYPE = 5 and le.FID_SO_SINGLE_OBJECT = so.FID and le.FID = i.FID_SEC and so.FID = son.FID_SO_SINGLE_OBJECT (+) and so.FID = sonu.FID_SO_SINGLE_OBJECT (+)and i.FID_PRIM = :fid",
                    PropertyFactory.GetPropertyToSoLineIntersTable(property.SpecializationType, this.connection.Jobs.Selected));

                // The :fid parameter from the first pass stays attached to the command and is
                // reset per specialization. The line query binds the property to FID_PRIM and uses
                // distinct, so an object with several line elements on one surface appears once
                // per specialization.
                foreach (var spec in property.Specializations)
                {
                    cmd.Parameters["fid"].Value = spec.FidSurface;

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string number = null;

                            // Same label rule as in the surface pass.
                            if (!reader.IsDBNull(1) && !reader.IsDBNull(2))
                            {
                                number = reader.GetString(1) + " " + reader.GetString(2);
                            }
                            else if (!reader.IsDBNull(1))
                            {
                                number = reader.GetString(1);
                            }
                            else if (!reader.IsDBNull(2))
                            {
                                number = reader.GetString(2);
                            }

                            comments.Add(this.CreateComment(reader.GetInt64(0), GB2AVGrundstuecksbeschriebAVBemerkungArt.andere, number));
                        }
                    }
                }
            }

            return comments;
        }

        /// <summary>
        /// No building description is provided, so GetBuildingAdresses leaves GebaeudeBezeichnung
        /// null for each entrance.
        /// </summary>
        protected override string GetBuildingDescription(long fidentrance)
        {
            return null;
        }

        /// <summary>
        /// Lists the building's entrances with OFFICIAL_DESIGNATION = 1 as addresses, then
        /// completes each one through inherited helpers that take the address by ref. Returns null,
        /// not an empty array, when the building has no such entrance.
        /// </summary>
        protected override GB2AVGebaeudeeingangAdresse[] GetBuildingAdresses(long fidbuilding)
        {
            var addresses = new List<GB2AVGebaeudeeingangAdresse>();

            using (var cmd = new Command("", this.connection))
            {
                cmd.CommandText = @"select he.FID, he.FID_LO_LOCATION, he.POLICE_NUMBER, he.REGBL_EDID, he.REGBL_EGID from LM_BU_HOUSE_ENTRANCE he where he.OFFICIAL_DESIGNATION = 1 and he.FID_BU_BUILDING = :fid";
                cmd.Parameters.Add(new DataParameter("fid", DbDataType.Int64, fidbuilding, System.Data.ParameterDirection.Input));

                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var avAddress = new GB2AVGebaeudeeingangAdresse();
                        // The house number stays unset when the police number is NULL.
                        if (!reader.IsDBNull(2))
                        {
                            avAddress.Hausnummer = reader.GetString(2);
                        }

                        if (!reader.IsDBNull(3))
                        {
                            // REGBL_EDID and REGBL_EGID are read as Int32 and turned into decimal
                            // text, so 12 becomes "12". NULL leaves the field unset.
                            avAddress.GWR_EDID = reader.GetInt32(3).ToString();
                        }

                        if (!reader.IsDBNull(4))
                        {
                            avAddress.GWR_EGID = reader.GetInt32(4).ToString();
                        }

                        // Column 0 is the entrance FID, not the building FID. The same value goes
                        // to GetBuildingLocality below.
                        avAddress.GebaeudeBezeichnung = this.GetBuildingDescription(reader.GetInt64(0));

                        // GetBuildingLocalisation runs only when the entrance has a location FID.
                        if (!reader.IsDBNull(1))
                        {
                            this.GetBuildingLocalisation(ref avAddress, reader.GetInt64(1));
                        }

                        // GetBuildingLocality runs for every entrance, whether or not a location
                        // exists.
                        this.GetBuildingLocality(ref avAddress, reader.GetInt64(0));

                        addresses.Add(avAddress);
                    }
                }
            }

            return addresses.Count == 0 ? null : addresses.ToArray();
        }

        /// <summary>
        /// Finds buildings whose land-cover surfaces intersect the property, keyed by building FID.
        /// BUILDING_AREA is the building's whole land-cover area from a correlated subquery. A
        /// building seen again from another specialization only adds to PartialArea, so a building
        /// split 80 and 20 over two surfaces ends with PartialArea 100.
        /// </summary>
        protected override List<Building> GetLandcoverBuildings(PropertyInfo property)
        {
            var buildings = new Dictionary<long, Building>();

            using (var cmd = new Command("", this.connection))
            {
                cmd.CommandText = String.Format(@"select b.FID, nvl(sum(i.AREA_NOMINAL),0) INTERS_AREA, b.REGBL_EGID, nvl((select sum(tsur.AREA_NOMINAL) from LM_LAND_COVER_TSUR tsur, LM_LAND_COVER_TCEN tcen, LM_LC_SURFACE lc where tsur.FID = tcen.FID_TSUR and tcen.FID_CENTROID = lc.FID and lc.FID_BU_BUILDING = b.FID),0) BUILDING_AREA from {0} i, LM_LAND_COVER_TCEN tcen, LM_LC_SURFACE lc, LM_BU_BUILDING b where b.FID = lc.FID_BU_BUILDING and lc.FID = tcen.FID_CENTROID and tcen.FID_TSUR = i.FID_SEC and i.AREA_NOMINAL > 0 and i.FID_PRIM = :fid group by b.FID, b.REGBL_EGID",
                    PropertyFactory.GetPropertyToLandcoverIntersTable(property.SpecializationType, this.connection.Jobs.Selected));
                cmd.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));

                foreach (var spec in property.Specializations)
                {
                    cmd.Parameters["fid"].Value = spec.FidSurface;

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var fidbuilding = reader.GetInt64(0);

                            if (buildings.ContainsKey(fidbuilding))
                            {
                                buildings[fidbuilding].PartialArea += reader.GetDouble(1);
                            }
                            else
                            {
                                string regblegid = null;

                                if (!reader.IsDBNull(2))
                                {
                                    // EGID is read as Int64 and converted to text. A NULL leaves
                                    // it null.
                                    regblegid = reader.GetInt64(2).ToString();
                                }

                                // CreateBuilding takes total area before partial area. Its third
                                // and fourth arguments are the flags that GetProjectedBuildings
                                // sets to true and GetSingleObjectBuildings fills from
                                // IS_UNDERGROUND; both are false here.
                                var building = this.CreateBuilding(fidbuilding, regblegid, false, false, reader.GetDouble(3), reader.GetDouble(1));
                                building.AvgbsBuilding.Gebaeudeart = this.GetBuildingTypeLc(fidbuilding);

                                buildings.Add(fidbuilding, building);
                            }
                        }
                    }
                }
            }

            return buildings.Values.ToList();
        }

        /// <summary>
        /// Follows the merging pattern of GetLandcoverBuildings, but starts from single-object
        /// surface elements and binds the property surface to FID_SEC of the intersection table.
        /// </summary>
        protected override List<Building> GetSingleObjectBuildings(PropertyInfo property)
        {
            var buildings = new Dictionary<long, Building>();

            // The query groups also by so.ID_TYPE, so one building can return several rows per
            // specialization. decode yields 1 for ID_TYPE 3 or 10 and 0 otherwise. BUILDING_AREA
            // is the rounded sum of all surface elements of every single object on the building.
            using (var cmd = new Command("", this.connection))
            {
                cmd.CommandText = String.Format(@"select b.FID, nvl(sum(i.AREA_NOMINAL),0) INTERS_AREA, b.REGBL_EGID, decode(so.ID_TYPE,3,1,10,1,0) IS_UNDERGROUND, nvl((select round(sum(se.AREA),0) from LM_SO_SURFACE_ELEMENT se, LM_SO_SINGLE_OBJECT so where se.FID_SO_SINGLE_OBJECT = so.FID and so.FID_BU_BUILDING = b.FID),0) BUILDING_AREA from {0} i, LM_SO_SURFACE_ELEMENT se, LM_SO_SINGLE_OBJECT so, LM_BU_BUILDING b where b.FID = so.FID_BU_BUILDING and so.FID = se.FID_SO_SINGLE_OBJECT and se.FID = i.FID_PRIM and i.AREA_NOMINAL > 0 and i.FID_SEC = :fid group by b.FID, b.REGBL_EGID, so.ID_TYPE",
                    PropertyFactory.GetSoSurfToPropertyIntersTable(property.SpecializationType, this.connection.Jobs.Selected));
                cmd.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));

                foreach (var spec in property.Specializations)
                {
                    cmd.Parameters["fid"].Value = spec.FidSurface;

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var fidbuilding = reader.GetInt64(0);

                            if (buildings.ContainsKey(fidbuilding))
                            {
                                buildings[fidbuilding].PartialArea += reader.GetDouble(1);
                            }
                            else
                            {
                                string regblegid = null;

                                if (!reader.IsDBNull(2))
                                {
                                    regblegid = reader.GetInt64(2).ToString();
                                }

                                // Only the first row of a building creates it and fixes its flag,
                                // which is read back with GetBoolean. Later rows for other object
                                // types only add to PartialArea.
                                var building = this.CreateBuilding(fidbuilding, regblegid, false, reader.GetBoolean(3), reader.GetDouble(4), reader.GetDouble(1));
                                // Every single-object building gets the literal type
                                // "Einzelobjekt".
                                building.AvgbsBuilding.Gebaeudeart = "Einzelobjekt";

                                buildings.Add(fidbuilding, building);
                            }
                        }
                    }
                }
            }

            return buildings.Values.ToList();
        }

        /// <summary>
        /// Same merging pattern over projected surfaces that intersect the property. BUILDING_AREA
        /// is the rounded sum of every projected surface of the building, and PartialArea is the
        /// sum of intersections over all specializations.
        /// </summary>
        protected override List<Building> GetProjectedBuildings(PropertyInfo property)
        {
            var buildings = new Dictionary<long, Building>();

            using (var cmd = new Command("", this.connection))
            {
                cmd.CommandText = String.Format(@"select b.FID,  nvl(sum(i.AREA_NOMINAL),0) INTERS_AREA, b.REGBL_EGID, nvl((select round(sum(sp.AREA),0) from LM_PA_SURFACE_PROJ sp where sp.FID_BU_BUILDING = b.FID),0) BUILDING_AREA from {0} i, LM_PA_SURFACE_PROJ sp, LM_BU_BUILDING b where b.FID = sp.FID_BU_BUILDING and sp.FID = i.FID_SEC and i.AREA_NOMINAL > 0 and i.FID_PRIM = :fid group by b.FID, b.REGBL_EGID",
                    PropertyFactory.GetPropertyToSurfProjIntersTable(property.SpecializationType, this.connection.Jobs.Selected));
                cmd.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));

                foreach (var spec in property.Specializations)
                {
                    cmd.Parameters["fid"].Value = spec.FidSurface;

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var fidbuilding = reader.GetInt64(0);

                            if (buildings.ContainsKey(fidbuilding))
                            {
                                buildings[fidbuilding].PartialArea += reader.GetDouble(1);
                            }
                            else
                            {
                                string regblegid = null;

                                if (!reader.IsDBNull(2))
                                {
                                    regblegid = reader.GetInt64(2).ToString();
                                }

                                // The third CreateBuilding argument is true here, unlike the two
                                // other building queries.
                                var building = this.CreateBuilding(fidbuilding, regblegid, true, false, reader.GetDouble(3), reader.GetDouble(1));
                                building.AvgbsBuilding.Gebaeudeart = this.GetBuildingTypeProj(fidbuilding);

                                buildings.Add(fidbuilding, building);
                            }
                        }
                    }
                }
            }

            return buildings.Values.ToList();
        }

        /// <summary>
        /// Returns the insurance number of the linked insurance record with the highest FID, or
        /// null when none is linked. Only the first row of the descending order is read.
        /// </summary>
        protected override string GetBuildingNumber(long fidbuilding)
        {
            string number = null;

            using (var cmd = new Command("", this.connection))
            {
                cmd.CommandText = @"select bi.INSURANCE_NUMBER from LM_BU_BUILDING_INSURANCE bi, LM_BU_BUILD_BUILD_INSUR bbi where bi.FID = bbi.FID_BU_BUILDING_INSURANCE and bbi.FID_BU_BUILDING = :fid order by bi.FID desc";
                cmd.Parameters.Add(new DataParameter("fid", DbDataType.Int64, fidbuilding, System.Data.ParameterDirection.Input));

                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        number = reader.GetString(0);
                    }
                }
            }

            return number;
        }

        /// <summary>
        /// Returns "Gebäude" whatever the FID.
        /// </summary>
        private string GetBuildingTypeLc(long fidbuilding)
        {
            return "Gebäude";
        }

        /// <summary>
        /// Returns "Einzelobjekt" for any type value.
        /// </summary>
        private string GetBuildingTypeSo(int type)
        {
            return "Einzelobjekt";
        }

        /// <summary>
        /// Returns "Gebäude" whatever the FID.
        /// </summary>
        private string GetBuildingTypeProj(long fidbuilding)
        {
            return "Gebäude";
        }
    }
}
