namespace BELDERIX.IM.CH.LandCH.DataModel {
    internal partial class DBResources {
        
        internal static string attrSYSTEM_CREATEDCaption {
            get {
                return ResourceManager.GetString("attrSYSTEM_CREATEDCaption", resourceCulture);
            }
        }

        internal static string attrSYSTEM_CREATEDDescription {
            get {
                return ResourceManager.GetString("attrSYSTEM_CREATEDDescription", resourceCulture);
            }
        }

        internal static string attrTB_ACCURACY_HEIGHTCaption {
            get {
                return ResourceManager.GetString("attrTB_ACCURACY_HEIGHTCaption", resourceCulture);
            }
        }

        internal static string attrTB_ACCURACY_HEIGHTDescription {
            get {
                return ResourceManager.GetString("attrTB_ACCURACY_HEIGHTDescription", resourceCulture);
            }
        }

        internal static string attrTB_ACCURACY_POSITIONCaption {
            get {
                return ResourceManager.GetString("attrTB_ACCURACY_POSITIONCaption", resourceCulture);
            }
        }

        internal static string attrTB_ACCURACY_POSITIONDescription {
            get {
                return ResourceManager.GetString("attrTB_ACCURACY_POSITIONDescription", resourceCulture);
            }
        }

        internal static string attrTB_HEIGHT_RELIABLECaption {
            get {
                return ResourceManager.GetString("attrTB_HEIGHT_RELIABLECaption", resourceCulture);
            }
        }

        internal static string attrTB_HEIGHT_RELIABLEDescription {
            get {
                return ResourceManager.GetString("attrTB_HEIGHT_RELIABLEDescription", resourceCulture);
            }
        }

        internal static string attrTB_POINTNUMBERCaption {
            get {
                return ResourceManager.GetString("attrTB_POINTNUMBERCaption", resourceCulture);
            }
        }

        internal static string attrTB_POINTNUMBERDescription {
            get {
                return ResourceManager.GetString("attrTB_POINTNUMBERDescription", resourceCulture);
            }
        }

        internal static string attrTB_POSITION_RELIABLECaption {
            get {
                return ResourceManager.GetString("attrTB_POSITION_RELIABLECaption", resourceCulture);
            }
        }

        internal static string attrTB_POSITION_RELIABLEDescription {
            get {
                return ResourceManager.GetString("attrTB_POSITION_RELIABLEDescription", resourceCulture);
            }
        }

        internal static string attrTB_RELIABILITY_HEIGHTCaption {
            get {
                return ResourceManager.GetString("attrTB_RELIABILITY_HEIGHTCaption", resourceCulture);
            }
        }

        internal static string attrTB_RELIABILITY_HEIGHTDescription {
            get {
                return ResourceManager.GetString("attrTB_RELIABILITY_HEIGHTDescription", resourceCulture);
            }
        }

        internal static string attrTB_RELIABILITY_POSITIONCaption {
            get {
                return ResourceManager.GetString("attrTB_RELIABILITY_POSITIONCaption", resourceCulture);
            }
        }

        internal static string attrTB_RELIABILITY_POSITIONDescription {
            get {
                return ResourceManager.GetString("attrTB_RELIABILITY_POSITIONDescription", resourceCulture);
            }
        }

        internal static string attrTECHDOSSIERCaption {
            get {
                return ResourceManager.GetString("attrTECHDOSSIERCaption", resourceCulture);
            }
        }

        internal static string attrTECHDOSSIERDescription {
            get {
                return ResourceManager.GetString("attrTECHDOSSIERDescription", resourceCulture);
            }
        }

        internal static string attrTEMP_NUMBERCaption {
            get {
                return ResourceManager.GetString("attrTEMP_NUMBERCaption", resourceCulture);
            }
        }

        internal static string attrTEMP_NUMBERDescription {
            get {
                return ResourceManager.GetString("attrTEMP_NUMBERDescription", resourceCulture);
            }
        }

        internal static string attrTEXT_INDEXCaption {
            get {
                return ResourceManager.GetString("attrTEXT_INDEXCaption", resourceCulture);
            }
        }

        internal static string attrTEXT_INDEXDescription {
            get {
                return ResourceManager.GetString("attrTEXT_INDEXDescription", resourceCulture);
            }
        }

        internal static string attrTEXTCaption {
            get {
                return ResourceManager.GetString("attrTEXTCaption", resourceCulture);
            }
        }

        internal static string attrTEXTDescription {
            get {
                return ResourceManager.GetString("attrTEXTDescription", resourceCulture);
            }
        }

        internal static string attrUFIDCaption {
            get {
                return ResourceManager.GetString("attrUFIDCaption", resourceCulture);
            }
        }

        internal static string attrUFIDDescription {
            get {
                return ResourceManager.GetString("attrUFIDDescription", resourceCulture);
            }
        }

        internal static string attrVALUE_2Caption {
            get {
                return ResourceManager.GetString("attrVALUE_2Caption", resourceCulture);
            }
        }

        internal static string attrVALUE_2Description {
            get {
                return ResourceManager.GetString("attrVALUE_2Description", resourceCulture);
            }
        }

        internal static string attrVALUECaption {
            get {
                return ResourceManager.GetString("attrVALUECaption", resourceCulture);
            }
        }

        internal static string attrVALUEDescription {
            get {
                return ResourceManager.GetString("attrVALUEDescription", resourceCulture);
            }
        }

        internal static string attrVAR_XCaption {
            get {
                return ResourceManager.GetString("attrVAR_XCaption", resourceCulture);
            }
        }

        internal static string attrVAR_XDescription {
            get {
                return ResourceManager.GetString("attrVAR_XDescription", resourceCulture);
            }
        }

        internal static string attrVAR_YCaption {
            get {
                return ResourceManager.GetString("attrVAR_YCaption", resourceCulture);
            }
        }

        internal static string attrVAR_YDescription {
            get {
                return ResourceManager.GetString("attrVAR_YDescription", resourceCulture);
            }
        }

        internal static string domainLM_AD_DISTRICT_NAME_TBD {
            get {
                return ResourceManager.GetString("domainLM_AD_DISTRICT_NAME_TBD", resourceCulture);
            }
        }

        internal static string domainLM_AD_MUTTYPE_TBD {
            get {
                return ResourceManager.GetString("domainLM_AD_MUTTYPE_TBD", resourceCulture);
            }
        }

        internal static string domainLM_APPROVAL_TBD {
            get {
                return ResourceManager.GetString("domainLM_APPROVAL_TBD", resourceCulture);
            }
        }

        internal static string domainLM_BU_BUILDING_CATEGORY_TBD {
            get {
                return ResourceManager.GetString("domainLM_BU_BUILDING_CATEGORY_TBD", resourceCulture);
            }
        }

        internal static string domainLM_CO_CONS_LINETYPE_TBD {
            get {
                return ResourceManager.GetString("domainLM_CO_CONS_LINETYPE_TBD", resourceCulture);
            }
        }

        internal static string domainLM_CO_CONS_POINTTYPE_TBD {
            get {
                return ResourceManager.GetString("domainLM_CO_CONS_POINTTYPE_TBD", resourceCulture);
            }
        }

        internal static string domainLM_CO_DTM_LINETYPE_TBD {
            get {
                return ResourceManager.GetString("domainLM_CO_DTM_LINETYPE_TBD", resourceCulture);
            }
        }

        internal static string domainLM_CO_DTM_POINTTYPE_TBD {
            get {
                return ResourceManager.GetString("domainLM_CO_DTM_POINTTYPE_TBD", resourceCulture);
            }
        }

        internal static string domainLM_COMPLETENESS_TBD {
            get {
                return ResourceManager.GetString("domainLM_COMPLETENESS_TBD", resourceCulture);
            }
        }

        internal static string domainLM_CP_ACCESSIBILITY_TBD {
            get {
                return ResourceManager.GetString("domainLM_CP_ACCESSIBILITY_TBD", resourceCulture);
            }
        }

        internal static string domainLM_CP_ACP_CATEGORY_TBD {
            get {
                return ResourceManager.GetString("domainLM_CP_ACP_CATEGORY_TBD", resourceCulture);
            }
        }

        internal static string domainLM_CP_ACP_MARK_TBD {
            get {
                return ResourceManager.GetString("domainLM_CP_ACP_MARK_TBD", resourceCulture);
            }
        }

        internal static string domainLM_CP_BOUNDARYP_TYPE_TBD {
            get {
                return ResourceManager.GetString("domainLM_CP_BOUNDARYP_TYPE_TBD", resourceCulture);
            }
        }

        internal static string domainLM_CP_PCP_CATEGORY_TBD {
            get {
                return ResourceManager.GetString("domainLM_CP_PCP_CATEGORY_TBD", resourceCulture);
            }
        }

        internal static string domainLM_CP_PCP_MARK_TBD {
            get {
                return ResourceManager.GetString("domainLM_CP_PCP_MARK_TBD", resourceCulture);
            }
        }

        internal static string domainLM_CP_PROTECTIONTYPE_TBD {
            get {
                return ResourceManager.GetString("domainLM_CP_PROTECTIONTYPE_TBD", resourceCulture);
            }
        }

        internal static string domainLM_FONTSIZE_TBD {
            get {
                return ResourceManager.GetString("domainLM_FONTSIZE_TBD", resourceCulture);
            }
        }

        internal static string domainLM_HE_EQUIDISTANCE_TBD {
            get {
                return ResourceManager.GetString("domainLM_HE_EQUIDISTANCE_TBD", resourceCulture);
            }
        }

        internal static string domainLM_HE_HEIGHT_CLASS_TBD {
            get {
                return ResourceManager.GetString("domainLM_HE_HEIGHT_CLASS_TBD", resourceCulture);
            }
        }

        internal static string domainLM_HE_LINETYPE_TBD {
            get {
                return ResourceManager.GetString("domainLM_HE_LINETYPE_TBD", resourceCulture);
            }
        }

        internal static string domainLM_HE_ORIGIN_TBD {
            get {
                return ResourceManager.GetString("domainLM_HE_ORIGIN_TBD", resourceCulture);
            }
        }

        internal static string domainLM_HE_SURFACETYPE_TBD {
            get {
                return ResourceManager.GetString("domainLM_HE_SURFACETYPE_TBD", resourceCulture);
            }
        }

        internal static string domainLM_LANGUAGE_TBD {
            get {
                return ResourceManager.GetString("domainLM_LANGUAGE_TBD", resourceCulture);
            }
        }

        internal static string domainLM_LC_CATEGORY_TBD {
            get {
                return ResourceManager.GetString("domainLM_LC_CATEGORY_TBD", resourceCulture);
            }
        }

        internal static string domainLM_LC_LINETYPE_OV_TBD {
            get {
                return ResourceManager.GetString("domainLM_LC_LINETYPE_OV_TBD", resourceCulture);
            }
        }

        internal static string domainLM_LC_LINETYPE_TBD {
            get {
                return ResourceManager.GetString("domainLM_LC_LINETYPE_TBD", resourceCulture);
            }
        }

        internal static string domainLM_LC_POINTTYPE_TBD {
            get {
                return ResourceManager.GetString("domainLM_LC_POINTTYPE_TBD", resourceCulture);
            }
        }

        internal static string domainLM_LC_SO_TBD {
            get {
                return ResourceManager.GetString("domainLM_LC_SO_TBD", resourceCulture);
            }
        }

        internal static string domainLM_LC_SYMBOL_TBD {
            get {
                return ResourceManager.GetString("domainLM_LC_SYMBOL_TBD", resourceCulture);
            }
        }

        internal static string domainLM_LO_NAMETYPE_TBD {
            get {
                return ResourceManager.GetString("domainLM_LO_NAMETYPE_TBD", resourceCulture);
            }
        }

        internal static string domainLM_LO_NUMBERING_PRINCIP_TBD {
            get {
                return ResourceManager.GetString("domainLM_LO_NUMBERING_PRINCIP_TBD", resourceCulture);
            }
        }

        internal static string domainLM_LO_STATE_TBD {
            get {
                return ResourceManager.GetString("domainLM_LO_STATE_TBD", resourceCulture);
            }
        }

        internal static string domainLM_LO_STREET_CATEGORY_TBD {
            get {
                return ResourceManager.GetString("domainLM_LO_STREET_CATEGORY_TBD", resourceCulture);
            }
        }

        internal static string domainLM_LO_STREET_CLASS_TBD {
            get {
                return ResourceManager.GetString("domainLM_LO_STREET_CLASS_TBD", resourceCulture);
            }
        }

        internal static string domainLM_LO_WAYTYPE_TBD {
            get {
                return ResourceManager.GetString("domainLM_LO_WAYTYPE_TBD", resourceCulture);
            }
        }

        internal static string domainLM_MAP_TYPE_TBD {
            get {
                return ResourceManager.GetString("domainLM_MAP_TYPE_TBD", resourceCulture);
            }
        }

        internal static string domainLM_MODINFO_STATE_TBD {
            get {
                return ResourceManager.GetString("domainLM_MODINFO_STATE_TBD", resourceCulture);
            }
        }

        internal static string domainLM_NA_NAME_ORIGIN_TBD {
            get {
                return ResourceManager.GetString("domainLM_NA_NAME_ORIGIN_TBD", resourceCulture);
            }
        }

        internal static string domainLM_ND_CANTON_TBD {
            get {
                return ResourceManager.GetString("domainLM_ND_CANTON_TBD", resourceCulture);
            }
        }

        internal static string domainLM_ND_NDCATEGORY_TBD {
            get {
                return ResourceManager.GetString("domainLM_ND_NDCATEGORY_TBD", resourceCulture);
            }
        }

        internal static string domainLM_ORIGIN_TBD {
            get {
                return ResourceManager.GetString("domainLM_ORIGIN_TBD", resourceCulture);
            }
        }

        internal static string domainLM_OW_POINT_CATEGORY_TBD {
            get {
                return ResourceManager.GetString("domainLM_OW_POINT_CATEGORY_TBD", resourceCulture);
            }
        }

        internal static string domainLM_OW_POINT_MARK_TBD {
            get {
                return ResourceManager.GetString("domainLM_OW_POINT_MARK_TBD", resourceCulture);
            }
        }

        internal static string domainLM_OW_PROP_CATEGORY_TBD {
            get {
                return ResourceManager.GetString("domainLM_OW_PROP_CATEGORY_TBD", resourceCulture);
            }
        }

        internal static string domainLM_OW_RE_LINETYPE_TBD {
            get {
                return ResourceManager.GetString("domainLM_OW_RE_LINETYPE_TBD", resourceCulture);
            }
        }

        internal static string domainLM_PA_STAKEOUT_TYPE_TBD {
            get {
                return ResourceManager.GetString("domainLM_PA_STAKEOUT_TYPE_TBD", resourceCulture);
            }
        }

        internal static string domainLM_PI_LINETYPE_TBD {
            get {
                return ResourceManager.GetString("domainLM_PI_LINETYPE_TBD", resourceCulture);
            }
        }

        internal static string domainLM_PI_MULTI_POINTTYPE_TBD {
            get {
                return ResourceManager.GetString("domainLM_PI_MULTI_POINTTYPE_TBD", resourceCulture);
            }
        }

        internal static string domainLM_PI_OBJECT_CATEGORY_TBD {
            get {
                return ResourceManager.GetString("domainLM_PI_OBJECT_CATEGORY_TBD", resourceCulture);
            }
        }

        internal static string domainLM_PI_POINTTYPE_TBD {
            get {
                return ResourceManager.GetString("domainLM_PI_POINTTYPE_TBD", resourceCulture);
            }
        }

        internal static string domainLM_PI_SIGNALTYPE_TBD {
            get {
                return ResourceManager.GetString("domainLM_PI_SIGNALTYPE_TBD", resourceCulture);
            }
        }

        internal static string domainLM_PL_CROSSHAIRTYPE_TBD {
            get {
                return ResourceManager.GetString("domainLM_PL_CROSSHAIRTYPE_TBD", resourceCulture);
            }
        }

        internal static string domainLM_PL_DESCRIPTIONTYPE_TBD {
            get {
                return ResourceManager.GetString("domainLM_PL_DESCRIPTIONTYPE_TBD", resourceCulture);
            }
        }

        internal static string domainLM_PL_ISLAND_TYPE_TBD {
            get {
                return ResourceManager.GetString("domainLM_PL_ISLAND_TYPE_TBD", resourceCulture);
            }
        }

        internal static string domainLM_PL_LAYOUTTYPE_TBD {
            get {
                return ResourceManager.GetString("domainLM_PL_LAYOUTTYPE_TBD", resourceCulture);
            }
        }

        internal static string domainLM_PL_LINETYPE_TBD {
            get {
                return ResourceManager.GetString("domainLM_PL_LINETYPE_TBD", resourceCulture);
            }
        }

        internal static string domainLM_PL_PLAN_SCALE_TBD {
            get {
                return ResourceManager.GetString("domainLM_PL_PLAN_SCALE_TBD", resourceCulture);
            }
        }

        internal static string domainLM_PL_PLOTTYPE_TBD {
            get {
                return ResourceManager.GetString("domainLM_PL_PLOTTYPE_TBD", resourceCulture);
            }
        }

        internal static string domainLM_PL_SURVEYOR_NAME_TBD {
            get {
                return ResourceManager.GetString("domainLM_PL_SURVEYOR_NAME_TBD", resourceCulture);
            }
        }

        internal static string domainLM_PO_FOREST_TYPE_TBD {
            get {
                return ResourceManager.GetString("domainLM_PO_FOREST_TYPE_TBD", resourceCulture);
            }
        }

        internal static string domainLM_PROJECT_CATEGORY_TBD {
            get {
                return ResourceManager.GetString("domainLM_PROJECT_CATEGORY_TBD", resourceCulture);
            }
        }

        internal static string domainLM_QUALITY_TBD {
            get {
                return ResourceManager.GetString("domainLM_QUALITY_TBD", resourceCulture);
            }
        }

        internal static string domainLM_SE_CATEGORY_TBD {
            get {
                return ResourceManager.GetString("domainLM_SE_CATEGORY_TBD", resourceCulture);
            }
        }

        internal static string domainLM_SE_LINETYPE_TBD {
            get {
                return ResourceManager.GetString("domainLM_SE_LINETYPE_TBD", resourceCulture);
            }
        }

        internal static string domainLM_SE_POINTTYPE_TBD {
            get {
                return ResourceManager.GetString("domainLM_SE_POINTTYPE_TBD", resourceCulture);
            }
        }

        internal static string domainLM_SO_LINETYPE_OV_TBD {
            get {
                return ResourceManager.GetString("domainLM_SO_LINETYPE_OV_TBD", resourceCulture);
            }
        }

        internal static string domainLM_SO_LINETYPE_TBD {
            get {
                return ResourceManager.GetString("domainLM_SO_LINETYPE_TBD", resourceCulture);
            }
        }

        internal static string domainLM_SO_OBJECT_CATEGORY_TBD {
            get {
                return ResourceManager.GetString("domainLM_SO_OBJECT_CATEGORY_TBD", resourceCulture);
            }
        }

        internal static string domainLM_SO_PLAN_CATEGORY_TBD {
            get {
                return ResourceManager.GetString("domainLM_SO_PLAN_CATEGORY_TBD", resourceCulture);
            }
        }

        internal static string domainLM_STATE_TBD {
            get {
                return ResourceManager.GetString("domainLM_STATE_TBD", resourceCulture);
            }
        }

        internal static string domainLM_SYMBOLSIZE_TBD {
            get {
                return ResourceManager.GetString("domainLM_SYMBOLSIZE_TBD", resourceCulture);
            }
        }

        internal static string domainLM_TD_TOLERANCEDEGREE_TBD {
            get {
                return ResourceManager.GetString("domainLM_TD_TOLERANCEDEGREE_TBD", resourceCulture);
            }
        }

        internal static string domainLM_TEXTSTYLE_TBD {
            get {
                return ResourceManager.GetString("domainLM_TEXTSTYLE_TBD", resourceCulture);
            }
        }

        internal static string domainLM_VALIDITY_TBD {
            get {
                return ResourceManager.GetString("domainLM_VALIDITY_TBD", resourceCulture);
            }
        }

        internal static string domainValueLM_AD_DISTRICT_NAME_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_AD_DISTRICT_NAME_TBD_1", resourceCulture);
            }
        }

        internal static string domainValueLM_AD_DISTRICT_NAME_TBD_10000 {
            get {
                return ResourceManager.GetString("domainValueLM_AD_DISTRICT_NAME_TBD_10000", resourceCulture);
            }
        }

        internal static string domainValueLM_AD_DISTRICT_NAME_TBD_10001 {
            get {
                return ResourceManager.GetString("domainValueLM_AD_DISTRICT_NAME_TBD_10001", resourceCulture);
            }
        }

        internal static string domainValueLM_AD_DISTRICT_NAME_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_AD_DISTRICT_NAME_TBD_2", resourceCulture);
            }
        }

        internal static string domainValueLM_AD_DISTRICT_NAME_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_AD_DISTRICT_NAME_TBD_3", resourceCulture);
            }
        }

        internal static string domainValueLM_AD_DISTRICT_NAME_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueLM_AD_DISTRICT_NAME_TBD_4", resourceCulture);
            }
        }

        internal static string domainValueLM_AD_DISTRICT_NAME_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueLM_AD_DISTRICT_NAME_TBD_5", resourceCulture);
            }
        }

        internal static string domainValueLM_AD_DISTRICT_NAME_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueLM_AD_DISTRICT_NAME_TBD_6", resourceCulture);
            }
        }

        internal static string domainValueLM_AD_DISTRICT_NAME_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueLM_AD_DISTRICT_NAME_TBD_7", resourceCulture);
            }
        }

        internal static string domainValueLM_AD_DISTRICT_NAME_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueLM_AD_DISTRICT_NAME_TBD_8", resourceCulture);
            }
        }

        internal static string domainValueLM_AD_MUTTYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_AD_MUTTYPE_TBD_1", resourceCulture);
            }
        }

        internal static string domainValueLM_AD_MUTTYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueLM_AD_MUTTYPE_TBD_1Description", resourceCulture);
            }
        }

        internal static string domainValueLM_AD_MUTTYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_AD_MUTTYPE_TBD_2", resourceCulture);
            }
        }

        internal static string domainValueLM_AD_MUTTYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueLM_AD_MUTTYPE_TBD_2Description", resourceCulture);
            }
        }

        internal static string domainValueLM_AD_MUTTYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_AD_MUTTYPE_TBD_3", resourceCulture);
            }
        }

        internal static string domainValueLM_AD_MUTTYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueLM_AD_MUTTYPE_TBD_3Description", resourceCulture);
            }
        }

        internal static string domainValueLM_APPROVAL_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_APPROVAL_TBD_1", resourceCulture);
            }
        }

        internal static string domainValueLM_APPROVAL_TBD_10000 {
            get {
                return ResourceManager.GetString("domainValueLM_APPROVAL_TBD_10000", resourceCulture);
            }
        }

        internal static string domainValueLM_APPROVAL_TBD_10001 {
            get {
                return ResourceManager.GetString("domainValueLM_APPROVAL_TBD_10001", resourceCulture);
            }
        }

        internal static string domainValueLM_APPROVAL_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_APPROVAL_TBD_2", resourceCulture);
            }
        }

        internal static string domainValueLM_APPROVAL_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_APPROVAL_TBD_3", resourceCulture);
            }
        }

        internal static string domainValueLM_APPROVAL_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueLM_APPROVAL_TBD_4", resourceCulture);
            }
        }

        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_1", resourceCulture);
            }
        }

        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_10 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_10", resourceCulture);
            }
        }

        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_10000 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_10000", resourceCulture);
            }
        }

        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_10001 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_10001", resourceCulture);
            }
        }

        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_11 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_11", resourceCulture);
            }
        }

        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_12 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_12", resourceCulture);
            }
        }

        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_13 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_13", resourceCulture);
            }
        }

        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_14 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_14", resourceCulture);
            }
        }

        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_15 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_15", resourceCulture);
            }
        }

        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_16 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_16", resourceCulture);
            }
        }

        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_17 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_17", resourceCulture);
            }
        }

        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_18 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_18", resourceCulture);
            }
        }

        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_19 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_19", resourceCulture);
            }
        }

        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_2", resourceCulture);
            }
        }

        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_20 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_20", resourceCulture);
            }
        }

        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_21 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_21", resourceCulture);
            }
        }

        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_22 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_22", resourceCulture);
            }
        }

        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_23 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_23", resourceCulture);
            }
        }

        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_24 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_24", resourceCulture);
            }
        }

        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_25 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_25", resourceCulture);
            }
        }

        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_26 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_26", resourceCulture);
            }
        }

        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_27 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_27", resourceCulture);
            }
        }

        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_28 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_28", resourceCulture);
            }
        }

        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_29 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_29", resourceCulture);
            }
        }

        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_3", resourceCulture);
            }
        }

        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_30 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_30", resourceCulture);
            }
        }

        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_31 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_31", resourceCulture);
            }
        }

        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_32 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_32", resourceCulture);
            }
        }

        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_33 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_33", resourceCulture);
            }
        }

        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_34 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_34", resourceCulture);
            }
        }

        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_35 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_35", resourceCulture);
            }
        }
    }
}
