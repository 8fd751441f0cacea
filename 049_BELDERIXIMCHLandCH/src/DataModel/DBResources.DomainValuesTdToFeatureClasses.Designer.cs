namespace BELDERIX.IM.CH.LandCH.DataModel {
    internal partial class DBResources {

        internal static string domainValueLM_TD_TOLERANCEDEGREE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueLM_TD_TOLERANCEDEGREE_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_TD_TOLERANCEDEGREE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_TD_TOLERANCEDEGREE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueLM_TD_TOLERANCEDEGREE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueLM_TD_TOLERANCEDEGREE_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_TD_TOLERANCEDEGREE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueLM_TD_TOLERANCEDEGREE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueLM_TD_TOLERANCEDEGREE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueLM_TD_TOLERANCEDEGREE_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_TD_TOLERANCEDEGREE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueLM_TD_TOLERANCEDEGREE_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueLM_TD_TOLERANCEDEGREE_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueLM_TD_TOLERANCEDEGREE_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_TD_TOLERANCEDEGREE_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueLM_TD_TOLERANCEDEGREE_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueLM_TD_TOLERANCEDEGREE_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueLM_TD_TOLERANCEDEGREE_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_TEXTSTYLE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_TEXTSTYLE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueLM_TEXTSTYLE_TBD_10000 {
            get {
                return ResourceManager.GetString("domainValueLM_TEXTSTYLE_TBD_10000", resourceCulture);
            }
        }
        
        internal static string domainValueLM_TEXTSTYLE_TBD_10001 {
            get {
                return ResourceManager.GetString("domainValueLM_TEXTSTYLE_TBD_10001", resourceCulture);
            }
        }
        
        internal static string domainValueLM_TEXTSTYLE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_TEXTSTYLE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueLM_TEXTSTYLE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_TEXTSTYLE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueLM_TEXTSTYLE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueLM_TEXTSTYLE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueLM_TEXTSTYLE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueLM_TEXTSTYLE_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueLM_VALIDITY_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_VALIDITY_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueLM_VALIDITY_TBD_10000 {
            get {
                return ResourceManager.GetString("domainValueLM_VALIDITY_TBD_10000", resourceCulture);
            }
        }
        
        internal static string domainValueLM_VALIDITY_TBD_10001 {
            get {
                return ResourceManager.GetString("domainValueLM_VALIDITY_TBD_10001", resourceCulture);
            }
        }
        
        internal static string domainValueLM_VALIDITY_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_VALIDITY_TBD_2", resourceCulture);
            }
        }

        internal static string domainValueLM_VALIDITY_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueLM_VALIDITY_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_VALIDITY_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_VALIDITY_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueLM_VALIDITY_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueLM_VALIDITY_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_VALIDITY_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueLM_VALIDITY_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueLM_VALIDITY_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueLM_VALIDITY_TBD_5", resourceCulture);
            }
        }

        internal static string domainValueLM_VALIDITY_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueLM_VALIDITY_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_VALIDITY_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueLM_VALIDITY_TBD_6", resourceCulture);
            }
        }

        internal static string domainValueLM_VALIDITY_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueLM_VALIDITY_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_VALIDITY_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueLM_VALIDITY_TBD_7", resourceCulture);
            }
        }

        internal static string domainValueLM_VALIDITY_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueLM_VALIDITY_TBD_7Description", resourceCulture);
            }
        }
        
        internal static string fcLM_AD_CANTON_BOUNDARY {
            get {
                return ResourceManager.GetString("fcLM_AD_CANTON_BOUNDARY", resourceCulture);
            }
        }
        
        internal static string fcLM_AD_CANTON_BOUNDARY_L {
            get {
                return ResourceManager.GetString("fcLM_AD_CANTON_BOUNDARY_L", resourceCulture);
            }
        }
        
        internal static string fcLM_AD_COUNTRY_BOUNDARY {
            get {
                return ResourceManager.GetString("fcLM_AD_COUNTRY_BOUNDARY", resourceCulture);
            }
        }
        
        internal static string fcLM_AD_DISTRICT_BOUNDARY {
            get {
                return ResourceManager.GetString("fcLM_AD_DISTRICT_BOUNDARY", resourceCulture);
            }
        }
        
        internal static string fcLM_AD_DISTRICT_BOUNDARY_L {
            get {
                return ResourceManager.GetString("fcLM_AD_DISTRICT_BOUNDARY_L", resourceCulture);
            }
        }
        
        internal static string fcLM_AD_LOT {
            get {
                return ResourceManager.GetString("fcLM_AD_LOT", resourceCulture);
            }
        }
        
        internal static string fcLM_AD_MUNICIP_BOUND_PROJ {
            get {
                return ResourceManager.GetString("fcLM_AD_MUNICIP_BOUND_PROJ", resourceCulture);
            }
        }
        
        internal static string fcLM_AD_MUNICIP_BOUNDARY {
            get {
                return ResourceManager.GetString("fcLM_AD_MUNICIP_BOUNDARY", resourceCulture);
            }
        }
        
        internal static string fcLM_AD_MUNICIP_BOUNDARY_L {
            get {
                return ResourceManager.GetString("fcLM_AD_MUNICIP_BOUNDARY_L", resourceCulture);
            }
        }
        
        internal static string fcLM_AD_MUNICIPALITY {
            get {
                return ResourceManager.GetString("fcLM_AD_MUNICIPALITY", resourceCulture);
            }
        }
        
        internal static string fcLM_AD_MUNICIPALITY_TBL {
            get {
                return ResourceManager.GetString("fcLM_AD_MUNICIPALITY_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_AD_MUTPERIMETER {
            get {
                return ResourceManager.GetString("fcLM_AD_MUTPERIMETER", resourceCulture);
            }
        }
        
        internal static string fcLM_BU_BUILD_BUILD_INSUR {
            get {
                return ResourceManager.GetString("fcLM_BU_BUILD_BUILD_INSUR", resourceCulture);
            }
        }
        
        internal static string fcLM_BU_BUILD_INSUR_TBL_L {
            get {
                return ResourceManager.GetString("fcLM_BU_BUILD_INSUR_TBL_L", resourceCulture);
            }
        }
        
        internal static string fcLM_BU_BUILD_INSURANCE_TBL {
            get {
                return ResourceManager.GetString("fcLM_BU_BUILD_INSURANCE_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_BU_BUILDING {
            get {
                return ResourceManager.GetString("fcLM_BU_BUILDING", resourceCulture);
            }
        }
        
        internal static string fcLM_BU_BUILDING_INSURANCE {
            get {
                return ResourceManager.GetString("fcLM_BU_BUILDING_INSURANCE", resourceCulture);
            }
        }
        
        internal static string fcLM_BU_BUILDING_TBL {
            get {
                return ResourceManager.GetString("fcLM_BU_BUILDING_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_BU_HOUSE_DESCRIPTION {
            get {
                return ResourceManager.GetString("fcLM_BU_HOUSE_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string fcLM_BU_HOUSE_ENTRANCE {
            get {
                return ResourceManager.GetString("fcLM_BU_HOUSE_ENTRANCE", resourceCulture);
            }
        }
        
        internal static string fcLM_BU_HOUSE_ENTRANCE_TBL {
            get {
                return ResourceManager.GetString("fcLM_BU_HOUSE_ENTRANCE_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_BU_HOUSE_NAME {
            get {
                return ResourceManager.GetString("fcLM_BU_HOUSE_NAME", resourceCulture);
            }
        }
        
        internal static string fcLM_BU_HOUSE_NAME_TBL {
            get {
                return ResourceManager.GetString("fcLM_BU_HOUSE_NAME_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_BU_HOUSE_NAME_TBL_L {
            get {
                return ResourceManager.GetString("fcLM_BU_HOUSE_NAME_TBL_L", resourceCulture);
            }
        }
        
        internal static string fcLM_CO_CONS_LINE {
            get {
                return ResourceManager.GetString("fcLM_CO_CONS_LINE", resourceCulture);
            }
        }
        
        internal static string fcLM_CO_CONS_LINE_TBL {
            get {
                return ResourceManager.GetString("fcLM_CO_CONS_LINE_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_CO_CONS_POINT {
            get {
                return ResourceManager.GetString("fcLM_CO_CONS_POINT", resourceCulture);
            }
        }
        
        internal static string fcLM_CO_CONS_POINT_TBL {
            get {
                return ResourceManager.GetString("fcLM_CO_CONS_POINT_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_CO_DTM_EDGE {
            get {
                return ResourceManager.GetString("fcLM_CO_DTM_EDGE", resourceCulture);
            }
        }
        
        internal static string fcLM_CO_DTM_EDGE_TBL {
            get {
                return ResourceManager.GetString("fcLM_CO_DTM_EDGE_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_CO_DTM_POINT {
            get {
                return ResourceManager.GetString("fcLM_CO_DTM_POINT", resourceCulture);
            }
        }
        
        internal static string fcLM_CO_DTM_POINT_TBL {
            get {
                return ResourceManager.GetString("fcLM_CO_DTM_POINT_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_CP_ACP {
            get {
                return ResourceManager.GetString("fcLM_CP_ACP", resourceCulture);
            }
        }
        
        internal static string fcLM_CP_ACP_TBL {
            get {
                return ResourceManager.GetString("fcLM_CP_ACP_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_CP_PCP {
            get {
                return ResourceManager.GetString("fcLM_CP_PCP", resourceCulture);
            }
        }
        
        internal static string fcLM_CP_PCP_TBL {
            get {
                return ResourceManager.GetString("fcLM_CP_PCP_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_HE_CONTOUR_LINE {
            get {
                return ResourceManager.GetString("fcLM_HE_CONTOUR_LINE", resourceCulture);
            }
        }
        
        internal static string fcLM_HE_CONTOUR_LINE_TBL {
            get {
                return ResourceManager.GetString("fcLM_HE_CONTOUR_LINE_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_HE_CUT_OUT_SURFACE {
            get {
                return ResourceManager.GetString("fcLM_HE_CUT_OUT_SURFACE", resourceCulture);
            }
        }
        
        internal static string fcLM_HE_INDIV_POINT {
            get {
                return ResourceManager.GetString("fcLM_HE_INDIV_POINT", resourceCulture);
            }
        }
        
        internal static string fcLM_HE_INDIV_POINT_TBL {
            get {
                return ResourceManager.GetString("fcLM_HE_INDIV_POINT_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_HE_TERRAIN_EDGE {
            get {
                return ResourceManager.GetString("fcLM_HE_TERRAIN_EDGE", resourceCulture);
            }
        }
        
        internal static string fcLM_LC_CLASSIFICATION {
            get {
                return ResourceManager.GetString("fcLM_LC_CLASSIFICATION", resourceCulture);
            }
        }
        
        internal static string fcLM_LC_CLASSIFICATION_PROJ {
            get {
                return ResourceManager.GetString("fcLM_LC_CLASSIFICATION_PROJ", resourceCulture);
            }
        }
        
        internal static string fcLM_LC_CODE {
            get {
                return ResourceManager.GetString("fcLM_LC_CODE", resourceCulture);
            }
        }
        
        internal static string fcLM_LC_OBJECT_NAME {
            get {
                return ResourceManager.GetString("fcLM_LC_OBJECT_NAME", resourceCulture);
            }
        }
        
        internal static string fcLM_LC_OBJECT_NAME_TBL {
            get {
                return ResourceManager.GetString("fcLM_LC_OBJECT_NAME_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_LC_OBJECT_NUMBER {
            get {
                return ResourceManager.GetString("fcLM_LC_OBJECT_NUMBER", resourceCulture);
            }
        }
        
        internal static string fcLM_LC_OBJECT_NUMBER_TBL {
            get {
                return ResourceManager.GetString("fcLM_LC_OBJECT_NUMBER_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_LC_SINGLE_POINT {
            get {
                return ResourceManager.GetString("fcLM_LC_SINGLE_POINT", resourceCulture);
            }
        }
        
        internal static string fcLM_LC_SINGLE_POINT_TBL {
            get {
                return ResourceManager.GetString("fcLM_LC_SINGLE_POINT_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_LC_SURFACE {
            get {
                return ResourceManager.GetString("fcLM_LC_SURFACE", resourceCulture);
            }
        }
        
        internal static string fcLM_LC_SURFACE_L {
            get {
                return ResourceManager.GetString("fcLM_LC_SURFACE_L", resourceCulture);
            }
        }
        
        internal static string fcLM_LC_SYMBOL {
            get {
                return ResourceManager.GetString("fcLM_LC_SYMBOL", resourceCulture);
            }
        }
        
        internal static string fcLM_LO_LOCALITY {
            get {
                return ResourceManager.GetString("fcLM_LO_LOCALITY", resourceCulture);
            }
        }
        
        internal static string fcLM_LO_LOCALITY_GROUP {
            get {
                return ResourceManager.GetString("fcLM_LO_LOCALITY_GROUP", resourceCulture);
            }
        }
        
        internal static string fcLM_LO_LOCALITY_NAME {
            get {
                return ResourceManager.GetString("fcLM_LO_LOCALITY_NAME", resourceCulture);
            }
        }
        
        internal static string fcLM_LO_LOCALITY_NAME_TBL {
            get {
                return ResourceManager.GetString("fcLM_LO_LOCALITY_NAME_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_LO_LOCATION {
            get {
                return ResourceManager.GetString("fcLM_LO_LOCATION", resourceCulture);
            }
        }
        
        internal static string fcLM_LO_LOCATION_NAME {
            get {
                return ResourceManager.GetString("fcLM_LO_LOCATION_NAME", resourceCulture);
            }
        }
        
        internal static string fcLM_LO_LOCATION_NAME_TBL {
            get {
                return ResourceManager.GetString("fcLM_LO_LOCATION_NAME_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_LO_LOCATION_NAME_TBL_L {
            get {
                return ResourceManager.GetString("fcLM_LO_LOCATION_NAME_TBL_L", resourceCulture);
            }
        }
        
        internal static string fcLM_LO_NAMED_AREA {
            get {
                return ResourceManager.GetString("fcLM_LO_NAMED_AREA", resourceCulture);
            }
        }
        
        internal static string fcLM_LO_NPA6 {
            get {
                return ResourceManager.GetString("fcLM_LO_NPA6", resourceCulture);
            }
        }
        
        internal static string fcLM_LO_ROAD_CLASSIFICATION {
            get {
                return ResourceManager.GetString("fcLM_LO_ROAD_CLASSIFICATION", resourceCulture);
            }
        }

        internal static string fcLM_LO_ROAD_SECTION {
            get {
                return ResourceManager.GetString("fcLM_LO_ROAD_SECTION", resourceCulture);
            }
        }
        
        internal static string fcLM_LO_TARGET_POINT {
            get {
                return ResourceManager.GetString("fcLM_LO_TARGET_POINT", resourceCulture);
            }
        }
        
        internal static string fcLM_LO_TARGET_POINT_TBL {
            get {
                return ResourceManager.GetString("fcLM_LO_TARGET_POINT_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_LO_WAY {
            get {
                return ResourceManager.GetString("fcLM_LO_WAY", resourceCulture);
            }
        }
        
        internal static string fcLM_LS_LAND_SLIDE {
            get {
                return ResourceManager.GetString("fcLM_LS_LAND_SLIDE", resourceCulture);
            }
        }
        
        internal static string fcLM_LS_LAND_SLIDE_TBL {
            get {
                return ResourceManager.GetString("fcLM_LS_LAND_SLIDE_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_NA_LOCAL_NAME {
            get {
                return ResourceManager.GetString("fcLM_NA_LOCAL_NAME", resourceCulture);
            }
        }
        
        internal static string fcLM_NA_LOCAL_NAME_L {
            get {
                return ResourceManager.GetString("fcLM_NA_LOCAL_NAME_L", resourceCulture);
            }
        }
        
        internal static string fcLM_NA_LOCAL_NAME_TBL {
            get {
                return ResourceManager.GetString("fcLM_NA_LOCAL_NAME_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_NA_NAMED_LOCALITY {
            get {
                return ResourceManager.GetString("fcLM_NA_NAMED_LOCALITY", resourceCulture);
            }
        }
        
        internal static string fcLM_NA_NAMED_LOCALITY_P {
            get {
                return ResourceManager.GetString("fcLM_NA_NAMED_LOCALITY_P", resourceCulture);
            }
        }
        
        internal static string fcLM_NA_NAMED_LOCALITY_TBL {
            get {
                return ResourceManager.GetString("fcLM_NA_NAMED_LOCALITY_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_NA_PLACE_NAME {
            get {
                return ResourceManager.GetString("fcLM_NA_PLACE_NAME", resourceCulture);
            }
        }
        
        internal static string fcLM_NA_PLACE_NAME_TBL {
            get {
                return ResourceManager.GetString("fcLM_NA_PLACE_NAME_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_ND_NDGEOMETRY {
            get {
                return ResourceManager.GetString("fcLM_ND_NDGEOMETRY", resourceCulture);
            }
        }
        
        internal static string fcLM_ND_NUMBER_DOMAIN {
            get {
                return ResourceManager.GetString("fcLM_ND_NUMBER_DOMAIN", resourceCulture);
            }
        }
        
        internal static string fcLM_ND_NUMBER_DOMAIN_TBL {
            get {
                return ResourceManager.GetString("fcLM_ND_NUMBER_DOMAIN_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_OW_BOUNDARYPOINT {
            get {
                return ResourceManager.GetString("fcLM_OW_BOUNDARYPOINT", resourceCulture);
            }
        }
        
        internal static string fcLM_OW_BOUNDARYPOINT_TBL {
            get {
                return ResourceManager.GetString("fcLM_OW_BOUNDARYPOINT_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_OW_BOUNDARYPOINT_TBL_L {
            get {
                return ResourceManager.GetString("fcLM_OW_BOUNDARYPOINT_TBL_L", resourceCulture);
            }
        }
        
        internal static string fcLM_OW_DPR {
            get {
                return ResourceManager.GetString("fcLM_OW_DPR", resourceCulture);
            }
        }
        
        internal static string fcLM_OW_DPR_L {
            get {
                return ResourceManager.GetString("fcLM_OW_DPR_L", resourceCulture);
            }
        }
        
        internal static string fcLM_OW_DPR_PROJ {
            get {
                return ResourceManager.GetString("fcLM_OW_DPR_PROJ", resourceCulture);
            }
        }
        
        internal static string fcLM_OW_DPR_PROJ_L {
            get {
                return ResourceManager.GetString("fcLM_OW_DPR_PROJ_L", resourceCulture);
            }
        }
        
        internal static string fcLM_OW_DPR_PROJ_TBL {
            get {
                return ResourceManager.GetString("fcLM_OW_DPR_PROJ_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_OW_DPR_PROJ_TBL_L {
            get {
                return ResourceManager.GetString("fcLM_OW_DPR_PROJ_TBL_L", resourceCulture);
            }
        }
        
        internal static string fcLM_OW_DPR_TBL {
            get {
                return ResourceManager.GetString("fcLM_OW_DPR_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_OW_DPR_TBL_L {
            get {
                return ResourceManager.GetString("fcLM_OW_DPR_TBL_L", resourceCulture);
            }
        }
        
        internal static string fcLM_OW_MINE {
            get {
                return ResourceManager.GetString("fcLM_OW_MINE", resourceCulture);
            }
        }
        
        internal static string fcLM_OW_MINE_L {
            get {
                return ResourceManager.GetString("fcLM_OW_MINE_L", resourceCulture);
            }
        }
        
        internal static string fcLM_OW_MINE_PROJ {
            get {
                return ResourceManager.GetString("fcLM_OW_MINE_PROJ", resourceCulture);
            }
        }
        
        internal static string fcLM_OW_MINE_PROJ_L {
            get {
                return ResourceManager.GetString("fcLM_OW_MINE_PROJ_L", resourceCulture);
            }
        }
        
        internal static string fcLM_OW_PROP_ADDRESS_PROJ {
            get {
                return ResourceManager.GetString("fcLM_OW_PROP_ADDRESS_PROJ", resourceCulture);
            }
        }
        
        internal static string fcLM_OW_PROP_PROJ {
            get {
                return ResourceManager.GetString("fcLM_OW_PROP_PROJ", resourceCulture);
            }
        }
        
        internal static string fcLM_OW_PROP_PROJ_TBL {
            get {
                return ResourceManager.GetString("fcLM_OW_PROP_PROJ_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_OW_PROP_PROJ_TBL_L {
            get {
                return ResourceManager.GetString("fcLM_OW_PROP_PROJ_TBL_L", resourceCulture);
            }
        }
        
        internal static string fcLM_OW_PROP_TBL_L {
            get {
                return ResourceManager.GetString("fcLM_OW_PROP_TBL_L", resourceCulture);
            }
        }
        
        internal static string fcLM_OW_PROPERTY {
            get {
                return ResourceManager.GetString("fcLM_OW_PROPERTY", resourceCulture);
            }
        }
        
        internal static string fcLM_OW_PROPERTY_ADDRESS {
            get {
                return ResourceManager.GetString("fcLM_OW_PROPERTY_ADDRESS", resourceCulture);
            }
        }
        
        internal static string fcLM_OW_PROPERTY_DPR {
            get {
                return ResourceManager.GetString("fcLM_OW_PROPERTY_DPR", resourceCulture);
            }
        }
        
        internal static string fcLM_OW_PROPERTY_TBL {
            get {
                return ResourceManager.GetString("fcLM_OW_PROPERTY_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_OW_RE_PROJ {
            get {
                return ResourceManager.GetString("fcLM_OW_RE_PROJ", resourceCulture);
            }
        }
        
        internal static string fcLM_OW_RE_PROJ_L {
            get {
                return ResourceManager.GetString("fcLM_OW_RE_PROJ_L", resourceCulture);
            }
        }
        
        internal static string fcLM_OW_RE_PROJ_TBL {
            get {
                return ResourceManager.GetString("fcLM_OW_RE_PROJ_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_OW_RE_PROJ_TBL_L {
            get {
                return ResourceManager.GetString("fcLM_OW_RE_PROJ_TBL_L", resourceCulture);
            }
        }
        
        internal static string fcLM_OW_REAL_ESTATE {
            get {
                return ResourceManager.GetString("fcLM_OW_REAL_ESTATE", resourceCulture);
            }
        }
        
        internal static string fcLM_OW_REAL_ESTATE_L {
            get {
                return ResourceManager.GetString("fcLM_OW_REAL_ESTATE_L", resourceCulture);
            }
        }
        
        internal static string fcLM_OW_REAL_ESTATE_TBL {
            get {
                return ResourceManager.GetString("fcLM_OW_REAL_ESTATE_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_OW_REAL_ESTATE_TBL_L {
            get {
                return ResourceManager.GetString("fcLM_OW_REAL_ESTATE_TBL_L", resourceCulture);
            }
        }
        
        internal static string fcLM_PA_OBJ_NAME_PROJ_TBL {
            get {
                return ResourceManager.GetString("fcLM_PA_OBJ_NAME_PROJ_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_PA_OBJ_NUMBER_PROJ_TBL {
            get {
                return ResourceManager.GetString("fcLM_PA_OBJ_NUMBER_PROJ_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_PA_OBJECT_NAME_PROJ {
            get {
                return ResourceManager.GetString("fcLM_PA_OBJECT_NAME_PROJ", resourceCulture);
            }
        }
        
        internal static string fcLM_PA_OBJECT_NUMBER_PROJ {
            get {
                return ResourceManager.GetString("fcLM_PA_OBJECT_NUMBER_PROJ", resourceCulture);
            }
        }
        
        internal static string fcLM_PA_PLANNING_PERMISSION {
            get {
                return ResourceManager.GetString("fcLM_PA_PLANNING_PERMISSION", resourceCulture);
            }
        }
        
        internal static string fcLM_PA_STAKEOUT {
            get {
                return ResourceManager.GetString("fcLM_PA_STAKEOUT", resourceCulture);
            }
        }
        
        internal static string fcLM_PA_STAKEOUT_LINE {
            get {
                return ResourceManager.GetString("fcLM_PA_STAKEOUT_LINE", resourceCulture);
            }
        }
        
        internal static string fcLM_PA_STAKEOUT_POINT {
            get {
                return ResourceManager.GetString("fcLM_PA_STAKEOUT_POINT", resourceCulture);
            }
        }
        
        internal static string fcLM_PA_STAKEOUT_SURFACE {
            get {
                return ResourceManager.GetString("fcLM_PA_STAKEOUT_SURFACE", resourceCulture);
            }
        }
        
        internal static string fcLM_PA_SURFACE_PROJ {
            get {
                return ResourceManager.GetString("fcLM_PA_SURFACE_PROJ", resourceCulture);
            }
        }
        
        internal static string fcLM_PA_SURFACE_PROJ_L {
            get {
                return ResourceManager.GetString("fcLM_PA_SURFACE_PROJ_L", resourceCulture);
            }
        }
        
        internal static string fcLM_PA_SYMBOL_PROJ {
            get {
                return ResourceManager.GetString("fcLM_PA_SYMBOL_PROJ", resourceCulture);
            }
        }
        
        internal static string fcLM_PI_LINE_ELEMENT {
            get {
                return ResourceManager.GetString("fcLM_PI_LINE_ELEMENT", resourceCulture);
            }
        }
        
        internal static string fcLM_PI_MULTIPURPOSE_POINT {
            get {
                return ResourceManager.GetString("fcLM_PI_MULTIPURPOSE_POINT", resourceCulture);
            }
        }
        
        internal static string fcLM_PI_PIPE_OBJECT {
            get {
                return ResourceManager.GetString("fcLM_PI_PIPE_OBJECT", resourceCulture);
            }
        }
        
        internal static string fcLM_PI_PIPE_OBJECT_TBL {
            get {
                return ResourceManager.GetString("fcLM_PI_PIPE_OBJECT_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_PI_POINT_ELEMENT {
            get {
                return ResourceManager.GetString("fcLM_PI_POINT_ELEMENT", resourceCulture);
            }
        }
        
        internal static string fcLM_PI_SIGNAL_POINT {
            get {
                return ResourceManager.GetString("fcLM_PI_SIGNAL_POINT", resourceCulture);
            }
        }
        
        internal static string fcLM_PI_SIGNAL_POINT_TBL {
            get {
                return ResourceManager.GetString("fcLM_PI_SIGNAL_POINT_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_PI_SINGLE_POINT {
            get {
                return ResourceManager.GetString("fcLM_PI_SINGLE_POINT", resourceCulture);
            }
        }
        
        internal static string fcLM_PI_SINGLE_POINT_TBL {
            get {
                return ResourceManager.GetString("fcLM_PI_SINGLE_POINT_TBL", resourceCulture);
            }
        }
        
        internal static string fcLM_PI_SURFACE_ELEMENT {
            get {
                return ResourceManager.GetString("fcLM_PI_SURFACE_ELEMENT", resourceCulture);
            }
        }
        
        internal static string fcLM_PI_SURFACE_ELEMENT_L {
            get {
                return ResourceManager.GetString("fcLM_PI_SURFACE_ELEMENT_L", resourceCulture);
            }
        }
        
        internal static string fcLM_PL_PLAN {
            get {
                return ResourceManager.GetString("fcLM_PL_PLAN", resourceCulture);
            }
        }
    }
}
