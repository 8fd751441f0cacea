namespace BELDERIX.IM.CH.LandCH.DataModel {
    
    
    internal partial class DBResources {
        
        internal static string domainValueLM_OW_POINT_MARK_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_MARK_TBD_4Description", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_POINT_MARK_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_MARK_TBD_5", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_POINT_MARK_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_MARK_TBD_5Description", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_POINT_MARK_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_MARK_TBD_6", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_POINT_MARK_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_MARK_TBD_6Description", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_POINT_MARK_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_MARK_TBD_7", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_POINT_MARK_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_MARK_TBD_7Description", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_POINT_MARK_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_MARK_TBD_8", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_POINT_MARK_TBD_8Description {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_MARK_TBD_8Description", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_POINT_MARK_TBD_9 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_MARK_TBD_9", resourceCulture);
            }
        }
        
        internal static string domainValueLM_OW_PROP_CATEGORY_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_PROP_CATEGORY_TBD_1", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_PROP_CATEGORY_TBD_10 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_PROP_CATEGORY_TBD_10", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_PROP_CATEGORY_TBD_10000 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_PROP_CATEGORY_TBD_10000", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_PROP_CATEGORY_TBD_10001 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_PROP_CATEGORY_TBD_10001", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_PROP_CATEGORY_TBD_11 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_PROP_CATEGORY_TBD_11", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_PROP_CATEGORY_TBD_11Description {
            get {
                return ResourceManager.GetString("domainValueLM_OW_PROP_CATEGORY_TBD_11Description", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_PROP_CATEGORY_TBD_12 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_PROP_CATEGORY_TBD_12", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_PROP_CATEGORY_TBD_12Description {
            get {
                return ResourceManager.GetString("domainValueLM_OW_PROP_CATEGORY_TBD_12Description", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_PROP_CATEGORY_TBD_13 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_PROP_CATEGORY_TBD_13", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_PROP_CATEGORY_TBD_13Description {
            get {
                return ResourceManager.GetString("domainValueLM_OW_PROP_CATEGORY_TBD_13Description", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_PROP_CATEGORY_TBD_14 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_PROP_CATEGORY_TBD_14", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_PROP_CATEGORY_TBD_14Description {
            get {
                return ResourceManager.GetString("domainValueLM_OW_PROP_CATEGORY_TBD_14Description", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_PROP_CATEGORY_TBD_15 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_PROP_CATEGORY_TBD_15", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_PROP_CATEGORY_TBD_15Description {
            get {
                return ResourceManager.GetString("domainValueLM_OW_PROP_CATEGORY_TBD_15Description", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_PROP_CATEGORY_TBD_16 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_PROP_CATEGORY_TBD_16", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_PROP_CATEGORY_TBD_16Description {
            get {
                return ResourceManager.GetString("domainValueLM_OW_PROP_CATEGORY_TBD_16Description", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_PROP_CATEGORY_TBD_17 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_PROP_CATEGORY_TBD_17", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_PROP_CATEGORY_TBD_18 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_PROP_CATEGORY_TBD_18", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_PROP_CATEGORY_TBD_18Description {
            get {
                return ResourceManager.GetString("domainValueLM_OW_PROP_CATEGORY_TBD_18Description", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_PROP_CATEGORY_TBD_19 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_PROP_CATEGORY_TBD_19", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_PROP_CATEGORY_TBD_19Description {
            get {
                return ResourceManager.GetString("domainValueLM_OW_PROP_CATEGORY_TBD_19Description", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_PROP_CATEGORY_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_PROP_CATEGORY_TBD_2", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_PROP_CATEGORY_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueLM_OW_PROP_CATEGORY_TBD_2Description", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_PROP_CATEGORY_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_PROP_CATEGORY_TBD_3", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_PROP_CATEGORY_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueLM_OW_PROP_CATEGORY_TBD_3Description", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_PROP_CATEGORY_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_PROP_CATEGORY_TBD_4", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_PROP_CATEGORY_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueLM_OW_PROP_CATEGORY_TBD_4Description", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_PROP_CATEGORY_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_PROP_CATEGORY_TBD_5", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_PROP_CATEGORY_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueLM_OW_PROP_CATEGORY_TBD_5Description", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_PROP_CATEGORY_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_PROP_CATEGORY_TBD_6", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_PROP_CATEGORY_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_PROP_CATEGORY_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueLM_OW_PROP_CATEGORY_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_PROP_CATEGORY_TBD_8", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_PROP_CATEGORY_TBD_8Description {
            get {
                return ResourceManager.GetString("domainValueLM_OW_PROP_CATEGORY_TBD_8Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_OW_PROP_CATEGORY_TBD_9 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_PROP_CATEGORY_TBD_9", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_PROP_CATEGORY_TBD_9Description {
            get {
                return ResourceManager.GetString("domainValueLM_OW_PROP_CATEGORY_TBD_9Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_OW_RE_LINETYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_RE_LINETYPE_TBD_1", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_RE_LINETYPE_TBD_10 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_RE_LINETYPE_TBD_10", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_RE_LINETYPE_TBD_10000 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_RE_LINETYPE_TBD_10000", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_RE_LINETYPE_TBD_10001 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_RE_LINETYPE_TBD_10001", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_RE_LINETYPE_TBD_13 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_RE_LINETYPE_TBD_13", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_RE_LINETYPE_TBD_14 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_RE_LINETYPE_TBD_14", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_RE_LINETYPE_TBD_14Description {
            get {
                return ResourceManager.GetString("domainValueLM_OW_RE_LINETYPE_TBD_14Description", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_RE_LINETYPE_TBD_15 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_RE_LINETYPE_TBD_15", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_RE_LINETYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_RE_LINETYPE_TBD_2", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_RE_LINETYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_RE_LINETYPE_TBD_3", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_RE_LINETYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_RE_LINETYPE_TBD_4", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_RE_LINETYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_RE_LINETYPE_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueLM_OW_RE_LINETYPE_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_RE_LINETYPE_TBD_6", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_RE_LINETYPE_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_RE_LINETYPE_TBD_7", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_RE_LINETYPE_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_RE_LINETYPE_TBD_8", resourceCulture);
            }
        }

        internal static string domainValueLM_OW_RE_LINETYPE_TBD_9 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_RE_LINETYPE_TBD_9", resourceCulture);
            }
        }

        internal static string domainValueLM_PA_STAKEOUT_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_PA_STAKEOUT_TYPE_TBD_1", resourceCulture);
            }
        }

        internal static string domainValueLM_PA_STAKEOUT_TYPE_TBD_10000 {
            get {
                return ResourceManager.GetString("domainValueLM_PA_STAKEOUT_TYPE_TBD_10000", resourceCulture);
            }
        }

        internal static string domainValueLM_PA_STAKEOUT_TYPE_TBD_10001 {
            get {
                return ResourceManager.GetString("domainValueLM_PA_STAKEOUT_TYPE_TBD_10001", resourceCulture);
            }
        }

        internal static string domainValueLM_PA_STAKEOUT_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_PA_STAKEOUT_TYPE_TBD_2", resourceCulture);
            }
        }

        internal static string domainValueLM_PA_STAKEOUT_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_PA_STAKEOUT_TYPE_TBD_3", resourceCulture);
            }
        }

        internal static string domainValueLM_PA_STAKEOUT_TYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueLM_PA_STAKEOUT_TYPE_TBD_4", resourceCulture);
            }
        }

        internal static string domainValueLM_PA_STAKEOUT_TYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueLM_PA_STAKEOUT_TYPE_TBD_5", resourceCulture);
            }
        }

        internal static string domainValueLM_PA_STAKEOUT_TYPE_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueLM_PA_STAKEOUT_TYPE_TBD_6", resourceCulture);
            }
        }

        internal static string domainValueLM_PA_STAKEOUT_TYPE_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueLM_PA_STAKEOUT_TYPE_TBD_7", resourceCulture);
            }
        }

        internal static string domainValueLM_PI_LINETYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_LINETYPE_TBD_1", resourceCulture);
            }
        }

        internal static string domainValueLM_PI_LINETYPE_TBD_10000 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_LINETYPE_TBD_10000", resourceCulture);
            }
        }

        internal static string domainValueLM_PI_LINETYPE_TBD_10000Description {
            get {
                return ResourceManager.GetString("domainValueLM_PI_LINETYPE_TBD_10000Description", resourceCulture);
            }
        }

        internal static string domainValueLM_PI_LINETYPE_TBD_10001 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_LINETYPE_TBD_10001", resourceCulture);
            }
        }

        internal static string domainValueLM_PI_LINETYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_LINETYPE_TBD_2", resourceCulture);
            }
        }

        internal static string domainValueLM_PI_LINETYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_LINETYPE_TBD_3", resourceCulture);
            }
        }

        internal static string domainValueLM_PI_LINETYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueLM_PI_LINETYPE_TBD_3Description", resourceCulture);
            }
        }

        internal static string domainValueLM_PI_LINETYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_LINETYPE_TBD_4", resourceCulture);
            }
        }

        internal static string domainValueLM_PI_LINETYPE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueLM_PI_LINETYPE_TBD_4Description", resourceCulture);
            }
        }

        internal static string domainValueLM_PI_LINETYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_LINETYPE_TBD_5", resourceCulture);
            }
        }

        internal static string domainValueLM_PI_LINETYPE_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueLM_PI_LINETYPE_TBD_5Description", resourceCulture);
            }
        }

        internal static string domainValueLM_PI_LINETYPE_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_LINETYPE_TBD_6", resourceCulture);
            }
        }

        internal static string domainValueLM_PI_LINETYPE_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueLM_PI_LINETYPE_TBD_6Description", resourceCulture);
            }
        }

        internal static string domainValueLM_PI_LINETYPE_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_LINETYPE_TBD_7", resourceCulture);
            }
        }

        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_1", resourceCulture);
            }
        }

        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_10 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_10", resourceCulture);
            }
        }

        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_10000 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_10000", resourceCulture);
            }
        }

        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_10001 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_10001", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_11 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_11", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_12 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_12", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_13 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_13", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_14 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_14", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_15 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_15", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_16 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_16", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_17 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_17", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_18 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_18", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_19 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_19", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_20 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_20", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_21 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_21", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_22 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_22", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_23 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_23", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_24 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_24", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_25 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_25", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_26 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_26", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_27 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_27", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_28 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_28", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_29 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_29", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_30 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_30", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_31 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_31", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_32 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_32", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_33 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_33", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_34 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_34", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_35 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_35", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_36 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_36", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_37 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_37", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_38 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_38", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_39 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_39", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_40 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_40", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_41 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_41", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_42 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_42", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_43 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_43", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_44 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_44", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_45 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_45", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_46 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_46", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_47 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_47", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_48 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_48", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_49 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_49", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_50 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_50", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_51 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_51", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_52 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_52", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_53 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_53", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_54 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_54", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_55 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_55", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_56 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_56", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_57 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_57", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_58 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_58", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_59 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_59", resourceCulture);
            }
        }
    }
}
