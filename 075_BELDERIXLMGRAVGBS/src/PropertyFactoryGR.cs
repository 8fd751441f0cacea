/*
 * Supplies property data for export: area, number, DPR-to-parcel and mine-to-parcel relations,
 * land-cover shares and buildings. Most methods prepare one parameterized query, rebind its ":fid"
 * parameter to each specialization's surface FID and run it once per specialization. Their rows
 * are merged into a list or into a dictionary keyed by land-cover type or building FID, so hits
 * from several specializations add up. Intersection table names come from base-class helpers and
 * depend on the connection's selected job. The comment lists and projected buildings come back
 * empty. Building type labels are fixed texts, mapped from the single object's type ID where one
 * exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using BELDERIX.IM.CH.AVGBS;
using BELDERIX.IM.CH.AVGBS.Serialization;
using BELDERIX.IM.CH.AVGBS.Implementations;
using BELDERIX.IM.CH.AVGBS.Implementations.CH;
using BELDERIX.LM.GR.AVGBS.Properties;

namespace BELDERIX.LM.GR.AVGBS
{
    [Implementation("GR")]
    class PropertyFactoryGR : PropertyFactory
    {
        #region Constructors

        public PropertyFactoryGR(TBConnection connection) : base(connection)
        {
            // Overrides the inherited minimum intersection area with 0.5.
            MinIntersArea = 0.5;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sums the nominal surface area of every specialization, counting a null as 0 and a
        /// missing row as nothing, then rounds half away from zero: 120.4 + 80.1 = 200.5 gives 201.
        /// </summary>
        protected override double GetPropertyArea(PropertyInfo property)
        {
            double l_area = 0;

            // alle Spezialisierungen des Grundstücks lesen
            using (Command l_command = new Command("", connection))
            {
                // The surface table is chosen once from the property's specialization type and is
                // used for all of its specializations.
                l_command.CommandText = "select nvl(s.AREA_NOMINAL,0) from " + GetPropertySurfaceTable(property.SpecializationType) + " s where s.FID = :fid";
                l_command.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));

                foreach (PropertySpecialization specialization in property.Specializations)
                {
                    l_command.Parameters["fid"].Value = specialization.FidSurface;
                    using (DataReader l_reader = l_command.ExecuteReader())
                    {
                        if (l_reader.Read())
                        {
                            l_area += l_reader.GetDouble(0);
                        }
                    }
                }
            }

            return Math.Round(l_area, 0, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Inner joins mean a property without a number domain or canton row returns nothing, and
        /// the number object stays at its defaults.
        /// </summary>
        public override GB2AVGrundstueckNummer GetPropertyNumber(Int64 fidproperty)
        {
            GB2AVGrundstueckNummer l_nummer = new GB2AVGrundstueckNummer();

            // EGRIS-EGRD sowie Nummer und Identnd des Grundstuecks lesen
            using (Command l_command = new Command("", connection))
            {
                // The third column joins the canton value and NUMBERND, e.g. "A" and "17" give
                // "A17", and that result becomes SubKreis.
                l_command.CommandText = "select p.EGRIS_EGRID, p.PROPERTY_NUMBER, c.VALUE||d.NUMBERND NUMBERND from LM_OW_PROPERTY p, LM_ND_NUMBER_DOMAIN d, LM_ND_CANTON_TBD c where p.FID_IDENTND = d.FID and d.ID_CANTON = c.ID and p.FID  = :fid";
                l_command.Parameters.Add(new DataParameter("fid", DbDataType.Int64, fidproperty, System.Data.ParameterDirection.Input));

                using (DataReader l_reader = l_command.ExecuteReader())
                {
                    if (l_reader.Read())
                    {
                        // EGRID is set only when the column is neither null nor empty; otherwise
                        // it keeps its default.
                        if (!l_reader.IsDBNull(0) && !String.IsNullOrEmpty(l_reader.GetString(0)))
                        {
                            l_nummer.EGRID = l_reader.GetString(0);
                        }
                        l_nummer.Nummer = l_reader.GetString(1);
                        if (!String.IsNullOrEmpty(l_reader.GetString(2)))
                        {
                            l_nummer.SubKreis = l_reader.GetString(2);
                        }
                    }
                }
            }

            return l_nummer;
        }

        /// <summary>
        /// A level-1 DPR is related to parcels through the DPR-to-parcel intersection table, with
        /// the nominal area summed per owning property. A deeper DPR is related to the DPRs one
        /// level above it whose geometry contains or covers it, each time with its own nominal
        /// area.
        /// </summary>
        protected override List<PropertyRelation> GetDprToPropertiesRelations(PropertyInfo dpr)
        {
            List<PropertyRelation> l_relations = new List<PropertyRelation>();

            using (Command l_command = new Command("", this.connection))
            {
                if (dpr.DprLevel == 1)
                {
                    l_command.CommandText = "select re.FID_OW_PROPERTY, " +
                        "nvl(sum(i.AREA_NOMINAL),0) INTERS_AREA " +
                        "from LM_OW_REAL_ESTATE re, LM_REAL_ESTATE_TCEN tcen, " + PropertyFactory.GetDprToParcelIntersTable(this.connection.Jobs.Selected) + " i " +
                        "where re.FID = tcen.FID_CENTROID and tcen.FID_TSUR = i.FID_SEC and i.AREA_NOMINAL > 0 and i.FID_PRIM = :fid " +
                        "group by re.FID_OW_PROPERTY";
                }
                else
                {
                    // The decode treats level 0 and NULL as 1, so a DPR of level 2 (parameter 1)
                    // matches containing DPRs stored with level 0, NULL or 1.
                    l_command.CommandText = "select d.FID_OW_PROPERTY, nvl(sum(din.AREA_NOMINAL),0) INTERS_AREA " +
                        "from LM_OW_DPR d, LM_OW_DPR din where din.FID = :fid and decode(d.DPR_LEVEL,0,1,NULL,1,d.DPR_LEVEL) = :dprlevel " +
                        "and sdo_relate(d.GEOM, din.GEOM, 'mask=contains+covers') = 'TRUE' " + 
                        "group by d.FID_OW_PROPERTY";
                    l_command.Parameters.Add(new DataParameter("dprlevel", DbDataType.Int64, dpr.DprLevel - 1, System.Data.ParameterDirection.Input));
                }

                // The fid parameter is added without a value; the loop sets it for each
                // specialization before executing.
                l_command.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));

                // fuer jede Spezialisierung ein Statement
                foreach (PropertySpecialization specialization in dpr.Specializations)
                {
                    l_command.Parameters["fid"].Value = specialization.FidSurface;

                    using (DataReader l_reader = l_command.ExecuteReader())
                    {
                        while (l_reader.Read())
                        {
                            // Each row becomes its own relation with no merging, so a property
                            // reached from two specializations appears twice in the list.
                            l_relations.Add(CreatePropertyRelation(l_reader.GetInt64(0), dpr, l_reader.GetDouble(1)));
                        }
                    }
                }
            }

            return l_relations;
        }

        /// <summary>
        /// Works like the level-1 DPR case, but each intersection area is rounded before summing:
        /// pieces of 10.4 and 20.6 give 10 + 21 = 31.
        /// </summary>
        protected override List<PropertyRelation> GetMineToPropertiesRelations(PropertyInfo mine)
        {
            List<PropertyRelation> l_relations = new List<PropertyRelation>();

            using (Command l_command = new Command("", this.connection))
            {
                l_command.CommandText = "select re.FID_OW_PROPERTY, nvl(sum(round(i.AREA_NOMINAL)),0) INTERS_AREA from LM_OW_REAL_ESTATE re, LM_REAL_ESTATE_TCEN tcen, " + GetMineToParcelIntersTable(this.connection.Jobs.Selected) + " i " +
            "where re.FID = tcen.FID_CENTROID and tcen.FID_TSUR = i.FID_SEC and i.AREA_NOMINAL > 0 and i.FID_PRIM = :fid " +
            "group by re.FID_OW_PROPERTY";
                l_command.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));

                // fuer jede Spezialisierung ein Statement
                foreach (PropertySpecialization specialization in mine.Specializations)
                {
                    l_command.Parameters["fid"].Value = specialization.FidSurface;

                    using (DataReader l_reader = l_command.ExecuteReader())
                    {
                        while (l_reader.Read())
                        {
                            l_relations.Add(CreatePropertyRelation(l_reader.GetInt64(0), mine, l_reader.GetDouble(1)));
                        }
                    }
                }
            }

            return l_relations;
        }

        /// <summary>
        /// Groups the intersected area by land-cover type and merges the types across
        /// specializations. Returns null rather than an empty array when nothing intersects.
        /// </summary>
        protected override GB2AVGrundstuecksbeschriebBodbdAnteil[] GetLandCovering(PropertyInfo property)
        {
            Dictionary<GB2AVBBArt, GB2AVGrundstuecksbeschriebBodbdAnteil> l_landCovering = new Dictionary<GB2AVBBArt, GB2AVGrundstuecksbeschriebBodbdAnteil>();

            // Flächenanteil jeder Bodenbedeckungsart des Grundstücks lesen
            using (Command l_command = new Command("", connection))
            {
                // The parcel intersection table is used whatever the property's specialization
                // type is, and the base-class decode expression supplies the integer type code
                // that is cast to the enum.
                l_command.CommandText = "select " + LandcoveringDecode + " LC_TYPE, sum(i.AREA_NOMINAL) AREA from " +
                    PropertyFactory.GetPropertyToLandcoverIntersTable(PropertySpecType.Parcel, connection.Jobs.Selected) + " i, LM_LAND_COVER_TCEN ltcen, LM_LC_SURFACE s "+
                    "where s.FID = ltcen.FID_CENTROID and ltcen.FID_TSUR = i.FID_SEC and i.AREA_NOMINAL > 0 and i.FID_PRIM = :fid " +
                    "group by " + LandcoveringDecode;
                l_command.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));

                // für jede Spezialisierung ein Statement ausführen
                foreach (PropertySpecialization specialization in property.Specializations)
                {
                    l_command.Parameters["fid"].Value = specialization.FidSurface;

                    using (DataReader l_reader = l_command.ExecuteReader())
                    {
                        while (l_reader.Read())
                        {
                            // A type already seen in an earlier specialization only adds its area,
                            // e.g. 300 + 45 gives a share of 345.
                            GB2AVBBArt l_landCoveringType = (GB2AVBBArt)l_reader.GetInt32(0); ;
                            if (l_landCovering.ContainsKey(l_landCoveringType))
                            {
                                // summarize area for this type
                                l_landCovering[l_landCoveringType].Flaechenmass += l_reader.GetDouble(1);
                            }
                            else
                            {
                                // new landcovering type was found
                                GB2AVGrundstuecksbeschriebBodbdAnteil l_landCoveringN = new GB2AVGrundstuecksbeschriebBodbdAnteil();
                                l_landCoveringN.Flaechenmass = l_reader.GetDouble(1);
                                l_landCoveringN.Art = l_landCoveringType;
                                // Types not covered by the description switch get a null label.
                                l_landCoveringN.ArtBezeichnung = GetLandcoveringDescription(l_landCoveringN.Art);
                                l_landCovering.Add(l_landCoveringType, l_landCoveringN);
                            }
                        }
                    }
                }
            }

            if (l_landCovering.Count == 0)
            {
                return null;
            }

            return l_landCovering.Values.ToArray();
        }
/// <summary>
/// Maps each land-cover type to a fixed German label and returns null for any value not listed.
/// </summary>
private static string GetLandcoveringDescription(GB2AVBBArt type)
{
    switch (type)
    {
        case GB2AVBBArt.Gebaeude://Gebaeude
            {
                return "Gebäude";
            }
        case GB2AVBBArt.befestigtStrasse_Weg://Strasse/Weg
            {
                return "Strasse, Weg";
            }
        case GB2AVBBArt.befestigtTrottoir://Trottoir
            {
                return "Trottoir";
            }
        case GB2AVBBArt.befestigtVerkehrsinsel://Verkehrsinsel
            {
                return "Verkehrsinsel";
            }
        case GB2AVBBArt.befestigtBahn://Bahngebiet
            {
                return "Bahngebiet";
            }
        case GB2AVBBArt.befestigtFlugplatz://Flugplatz
            {
                return "Flugplatz";
            }
        case GB2AVBBArt.befestigtWasserbecken://Wasserbecken
            {
                return "Wasserbecken";
            }
        case GB2AVBBArt.befestigtuebrige_befestigte://Befestigte Fläche
            {
                return "befestigte Fläche";
            }
        case GB2AVBBArt.humusiertAcker_Wiese_Weide://Acker/Wiese/Weide
            {
                return "Acker, Wiese, Weide";
            }
        case GB2AVBBArt.humusiertIntensivkulturReben://Reben
            {
                return "Reben";
            }
        case GB2AVBBArt.humusiertIntensivkulturuebrige_Intensivkultur://Intensivkultur
            {
                return "Intensivkultur";
            }
        case GB2AVBBArt.humusiertGartenanlage://Gartenanlage
            {
                return "Gartenanlage";
            }
        case GB2AVBBArt.humusiertHoch_Flachmoor://Hoch-/Flachmoor
            {
                return "Hoch-, Flachmoor";
            }
        case GB2AVBBArt.humusiertuebrige_humusierte://Humusierte Fläche
            {
                return "humusierte Fläche";
            }
        case GB2AVBBArt.Gewaesserstehendes://Stehendes Gewaesser
            {
                return "stehendes Gewässer";
            }
        case GB2AVBBArt.Gewaesserfliessendes://Fliessendes Gewaesser
            {
                return "fliessendes Gewässer";
            }
        case GB2AVBBArt.GewaesserSchilfguertel://Schilfguertel
            {
                return "Schilfgürtel";
            }
        case GB2AVBBArt.bestocktgeschlossener_Wald://Geschlossener Wald
            {
                return "geschlossener Wald";
            }
        case GB2AVBBArt.bestocktWytweideWytweide_dicht://Dichte Wytweide
            {
                return "dichte Wytweide";
            }
        case GB2AVBBArt.bestocktWytweideWytweide_offen://Offene Wytweide
            {
                return "offene Wytweide";
            }
        case GB2AVBBArt.bestocktuebrige_bestockte://Bestockte Flaeche
            {
                return "bestockte Fläche";
            }
        case GB2AVBBArt.vegetationslosFels://Fels
            {
                return "Fels";
            }
        case GB2AVBBArt.vegetationslosGletscher_Firn://Gletscher/Firn
            {
                return "Gletscher, Firn";
            }
        case GB2AVBBArt.vegetationslosGeroell_Sand://Gebiet mit losem Gestein
            {
                return "Geröll, Sand";
            }
        case GB2AVBBArt.vegetationslosAbbau_Deponie://Abbau/Deponie
            {
                return "Abbau, Deponie";
            }
        case GB2AVBBArt.vegetationslosuebrige_vegetationslose://vegetationslose Flaeche 
            {
                return "vegetationslose Fläche";
            }
        default:
            {
                return null;
            }
    }


}

        /// <summary>
        /// Always returns a new empty list, so callers get no monument comments from this factory.
        /// </summary>
        protected override List<Comment> GetMonumentComments(PropertyInfo property)
        {
            List<Comment> monumentComments = new List<Comment>();

            return monumentComments;
        }

        /// <summary>
        /// Always returns a new empty list, so callers get no comments about culverted water.
        /// </summary>
        protected override List<Comment> GetCulvertWaterComments(PropertyInfo property)
        {
            List<Comment> culvertWaterComments = new List<Comment>();

            return culvertWaterComments;
        }

        /// <summary>
        /// Collects buildings linked to land-cover surfaces that intersect the property. Each
        /// building is keyed by FID, its intersected area is added across specializations, and its
        /// total area and EGID come from the first row seen.
        /// </summary>
        protected override List<Building> GetLandcoverBuildings(PropertyInfo property)
        {
            Dictionary<long, Building> lcBuildings = new Dictionary<long, Building>();

            // Flächenanteil jedes Bodenbedeckungsgebäudes des Grundstücks lesen
            using (Command l_command = new Command("", connection))
            {
                // The BUILDING_AREA subquery sums all land-cover surfaces of the building
                // regardless of the property, so it can exceed INTERS_AREA; a building with no
                // such surfaces gets 0.
                l_command.CommandText = "select b.FID, nvl(sum(i.AREA_NOMINAL),0) INTERS_AREA, b.REGBL_EGID, " +
                    "nvl((select sum(tsur.AREA_NOMINAL) from LM_LAND_COVER_TSUR tsur, LM_LAND_COVER_TCEN tcen, LM_LC_SURFACE lc where tsur.FID = tcen.FID_TSUR and tcen.FID_CENTROID = lc.FID and lc.FID_BU_BUILDING = b.FID),0) BUILDING_AREA " +
                    "from " + PropertyFactory.GetPropertyToLandcoverIntersTable(property.SpecializationType, connection.Jobs.Selected) + " i, LM_LAND_COVER_TCEN tcen, LM_LC_SURFACE lc, LM_BU_BUILDING b " +
                    "where b.FID = lc.FID_BU_BUILDING and lc.FID = tcen.FID_CENTROID and tcen.FID_TSUR = i.FID_SEC and i.AREA_NOMINAL > 0 and i.FID_PRIM = :fid " +
                    "group by b.FID, b.REGBL_EGID";
                l_command.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));

                // fuer jede Spezialisierung ein Statement ausfuehren
                foreach (PropertySpecialization specialization in property.Specializations)
                {
                    l_command.Parameters["fid"].Value = specialization.FidSurface;

                    using (DataReader l_reader = l_command.ExecuteReader())
                    {
                        while (l_reader.Read())
                        {
                            Int64 l_fid = l_reader.GetInt64(0);
                            if (lcBuildings.ContainsKey(l_fid))
                            {
                                // summarize area for this type
                                lcBuildings[l_fid].PartialArea += l_reader.GetDouble(1);
                            }
                            else
                            {
                                // new building was found
                                string l_regblegid = null;
                                // A null EGID stays null; otherwise the numeric value is turned
                                // into its decimal string.
                                if (!l_reader.IsDBNull(2))
                                {
                                    l_regblegid = l_reader.GetInt64(2).ToString();
                                }
                                // The fourth argument is false here, where the single-object
                                // variant passes its underground flag.
                                Building l_building = CreateBuilding(l_fid, l_regblegid, false, false, l_reader.GetDouble(3), l_reader.GetDouble(1));
                                l_building.AvgbsBuilding.Gebaeudeart = GetBuildingTypeLc(l_fid);
                                lcBuildings.Add(l_fid, l_building);
                            }

                        }
                    }
                }
            }
            return lcBuildings.Values.ToList<Building>();
        }

        /// <summary>
        /// Collects buildings linked to single-object surface elements that intersect the property.
        /// In this intersection table the element is FID_PRIM and the property surface is FID_SEC,
        /// the reverse of the land-cover queries.
        /// </summary>
        protected override List<Building> GetSingleObjectBuildings(PropertyInfo property)
        {
            Dictionary<long, Building> soBuildings = new Dictionary<long, Building>();

            // Flächenanteil jedes SO-Gebäudes des Grundstücks lesen
            using (Command l_command = new Command("", connection))
            {
                // Single-object type IDs 3 and 10 give IS_UNDERGROUND 1 and all others 0. Grouping
                // also by ID_TYPE means a building with objects of two types returns two rows,
                // which the dictionary merges below.
                l_command.CommandText = "select b.FID, nvl(sum(i.AREA_NOMINAL),0) INTERS_AREA, b.REGBL_EGID, decode(so.ID_TYPE,3,1,10,1,0) IS_UNDERGROUND, " +
                    "nvl((select round(sum(se.AREA),0) from LM_SO_SURFACE_ELEMENT se, LM_SO_SINGLE_OBJECT so where se.FID_SO_SINGLE_OBJECT = so.FID and so.FID_BU_BUILDING = b.FID),0) BUILDING_AREA " +
                    "from " + PropertyFactory.GetSoSurfToPropertyIntersTable(property.SpecializationType, connection.Jobs.Selected) + " i, LM_SO_SURFACE_ELEMENT se, LM_SO_SINGLE_OBJECT so, LM_BU_BUILDING b " +
                    "where b.FID = so.FID_BU_BUILDING and so.FID = se.FID_SO_SINGLE_OBJECT and se.FID = i.FID_PRIM and i.AREA_NOMINAL > 0 and i.FID_SEC = :fid " +
                    "group by b.FID, b.REGBL_EGID, so.ID_TYPE";
                l_command.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));

                // für jede Spezialisierung ein Statement ausführen
                foreach (PropertySpecialization specialization in property.Specializations)
                {
                    l_command.Parameters["fid"].Value = specialization.FidSurface;

                    using (DataReader l_reader = l_command.ExecuteReader())
                    {
                        while (l_reader.Read())
                        {
                            Int64 l_fid = l_reader.GetInt64(0);
                            // For a repeated building FID, from another row or specialization,
                            // only the partial area is added, and the first row's underground flag
                            // and total area are kept.
                            if (soBuildings.ContainsKey(l_fid))
                            {
                                // summarize area for this type
                                soBuildings[l_fid].PartialArea += l_reader.GetDouble(1);
                            }
                            else
                            {
                                // new building was found
                                string l_regblegid = null;
                                if (!l_reader.IsDBNull(2))
                                {
                                    l_regblegid = l_reader.GetInt64(2).ToString();
                                }
                                // The total building area comes from the rounded sum of all
                                // surface elements of the building's single objects.
                                Building l_building = CreateBuilding(l_fid, l_regblegid, false, l_reader.GetBoolean(3), l_reader.GetDouble(4), l_reader.GetDouble(1));
                                l_building.AvgbsBuilding.Gebaeudeart = GetBuildingTypeSo(l_fid);
                                soBuildings.Add(l_fid, l_building);
                            }
                        }
                    }
                }
            }
            return soBuildings.Values.ToList<Building>();
        }

        /// <summary>
        /// Always returns a new empty list, so no projected buildings are produced.
        /// </summary>
        protected override List<Building> GetProjectedBuildings(PropertyInfo property)
        {
            List<Building> projectedBuildings = new List<Building>();

            return projectedBuildings;
         }

        /// <summary>
        /// Ignores the FID and always labels land-cover buildings "Gebäude".
        /// </summary>
        private string GetBuildingTypeLc(Int64 fidbuilding)
        {
            string gebaeudeart = "Gebäude";
            return gebaeudeart;
        }

        /// <summary>
        /// Reads one non-null type ID of the building's single objects and maps it to a label. With
        /// no order by, any matching row may supply it when there are several, and no row leaves
        /// the key at 0, which maps to "Nebenbaute".
        /// </summary>
        private string GetBuildingTypeSo(Int64 fidbuilding)
        {
            // Bezeichnung der Gebäudeart
            int key = 0;
            using (Command l_command = new Command("", connection))
            {
                l_command.CommandText = "select so.ID_TYPE from LM_SO_SINGLE_OBJECT so where so.ID_TYPE is not null and so.FID_BU_BUILDING = :fid";
                l_command.Parameters.Add(new DataParameter("fid", DbDataType.Int64, fidbuilding, System.Data.ParameterDirection.Input));
                using (DataReader l_reader = l_command.ExecuteReader())
                {
                    if (l_reader.Read())
                    {
                        key = l_reader.GetInt32(0);
                    }
                }
            }
            switch (key)
            {
                // For example, ID_TYPE 73 returns "Silo", and an unlisted ID such as 5 falls
                // through to "Nebenbaute".
                case 3:
                    return "unterirdisches Gebäude";
                case 10:
                    return "Reservoir";
                case 13:
                case 73:
                case 103:
                    return "Silo";
                case 12:
                    return "Unterstand";
                default:
                    return "Nebenbaute";
            }
        }
        #endregion
    }
}
