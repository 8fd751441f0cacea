namespace BELDERIX.IM.CH.LandCH.DataModel {
    internal partial class DBResources {

        internal static string domainValueLM_ND_CANTON_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_ND_CANTON_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ND_CANTON_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_ND_CANTON_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ND_CANTON_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueLM_ND_CANTON_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ND_CANTON_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueLM_ND_CANTON_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ND_CANTON_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueLM_ND_CANTON_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ND_CANTON_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueLM_ND_CANTON_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ND_CANTON_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueLM_ND_CANTON_TBD_8", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ND_CANTON_TBD_9 {
            get {
                return ResourceManager.GetString("domainValueLM_ND_CANTON_TBD_9", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ND_CANTON_TBD_15 {
            get {
                return ResourceManager.GetString("domainValueLM_ND_CANTON_TBD_15", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ND_CANTON_TBD_16 {
            get {
                return ResourceManager.GetString("domainValueLM_ND_CANTON_TBD_16", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ND_CANTON_TBD_17 {
            get {
                return ResourceManager.GetString("domainValueLM_ND_CANTON_TBD_17", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ND_CANTON_TBD_18 {
            get {
                return ResourceManager.GetString("domainValueLM_ND_CANTON_TBD_18", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ND_CANTON_TBD_19 {
            get {
                return ResourceManager.GetString("domainValueLM_ND_CANTON_TBD_19", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ND_CANTON_TBD_20 {
            get {
                return ResourceManager.GetString("domainValueLM_ND_CANTON_TBD_20", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ND_CANTON_TBD_21 {
            get {
                return ResourceManager.GetString("domainValueLM_ND_CANTON_TBD_21", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ND_CANTON_TBD_22 {
            get {
                return ResourceManager.GetString("domainValueLM_ND_CANTON_TBD_22", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ND_CANTON_TBD_23 {
            get {
                return ResourceManager.GetString("domainValueLM_ND_CANTON_TBD_23", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ND_CANTON_TBD_24 {
            get {
                return ResourceManager.GetString("domainValueLM_ND_CANTON_TBD_24", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ND_CANTON_TBD_25 {
            get {
                return ResourceManager.GetString("domainValueLM_ND_CANTON_TBD_25", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ND_CANTON_TBD_26 {
            get {
                return ResourceManager.GetString("domainValueLM_ND_CANTON_TBD_26", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ND_CANTON_TBD_27 {
            get {
                return ResourceManager.GetString("domainValueLM_ND_CANTON_TBD_27", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ND_CANTON_TBD_28 {
            get {
                return ResourceManager.GetString("domainValueLM_ND_CANTON_TBD_28", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ND_CANTON_TBD_29 {
            get {
                return ResourceManager.GetString("domainValueLM_ND_CANTON_TBD_29", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ND_NDCATEGORY_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_ND_NDCATEGORY_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ND_NDCATEGORY_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_ND_NDCATEGORY_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ND_NDCATEGORY_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_ND_NDCATEGORY_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ND_NDCATEGORY_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueLM_ND_NDCATEGORY_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ND_NDCATEGORY_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueLM_ND_NDCATEGORY_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ND_NDCATEGORY_TBD_10000 {
            get {
                return ResourceManager.GetString("domainValueLM_ND_NDCATEGORY_TBD_10000", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ND_NDCATEGORY_TBD_10001 {
            get {
                return ResourceManager.GetString("domainValueLM_ND_NDCATEGORY_TBD_10001", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_10 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_10", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_10000 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_10000", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_10001 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_10001", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_12 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_12", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_12Description {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_12Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_13 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_13", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_13Description {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_13Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_14 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_14", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_14Description {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_14Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_15 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_15", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_15Description {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_15Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_16 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_16", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_16Description {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_16Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_17 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_17", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_17Description {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_17Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_18 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_18", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_18Description {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_18Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_19 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_19", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_19Description {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_19Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_20 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_20", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_20Description {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_20Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_21 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_21", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_21Description {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_21Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_22 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_22", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_22Description {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_22Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_23 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_23", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_23Description {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_23Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_24 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_24", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_24Description {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_24Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_25 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_25", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_25Description {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_25Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_26 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_26", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_26Description {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_26Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_27 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_27", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_27Description {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_27Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_28 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_28", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_28Description {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_28Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_29 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_29", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_29Description {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_29Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_30 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_30", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_30Description {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_30Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_31 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_31", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_31Description {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_31Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_32 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_32", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_32Description {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_32Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_33 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_33", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_33Description {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_33Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_34 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_34", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_34Description {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_34Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_35 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_35", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_35Description {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_35Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_36 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_36", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_36Description {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_36Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_37 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_37", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_37Description {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_37Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_38 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_38", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_38Description {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_38Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_39 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_39", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_39Description {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_39Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_40 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_40", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_40Description {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_40Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_41 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_41", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_41Description {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_41Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_42 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_42", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_42Description {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_42Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_43 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_43", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_43Description {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_43Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_44 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_44", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_44Description {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_44Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_45 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_45", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_45Description {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_45Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_46 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_46", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_46Description {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_46Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_47 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_47", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_47Description {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_47Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_48 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_48", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_48Description {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_48Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_49 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_49", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_49Description {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_49Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_50 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_50", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_50Description {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_50Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_51 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_51", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_52 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_52", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_53 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_53", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_54 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_54", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_8", resourceCulture);
            }
        }
        
        internal static string domainValueLM_ORIGIN_TBD_9 {
            get {
                return ResourceManager.GetString("domainValueLM_ORIGIN_TBD_9", resourceCulture);
            }
        }
        
        internal static string domainValueLM_OW_POINT_CATEGORY_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_CATEGORY_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueLM_OW_POINT_CATEGORY_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_CATEGORY_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueLM_OW_POINT_CATEGORY_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_CATEGORY_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueLM_OW_POINT_CATEGORY_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_CATEGORY_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueLM_OW_POINT_CATEGORY_TBD_10000 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_CATEGORY_TBD_10000", resourceCulture);
            }
        }
        
        internal static string domainValueLM_OW_POINT_CATEGORY_TBD_10001 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_CATEGORY_TBD_10001", resourceCulture);
            }
        }
        
        internal static string domainValueLM_OW_POINT_CATEGORY_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_CATEGORY_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_OW_POINT_CATEGORY_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_CATEGORY_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_OW_POINT_CATEGORY_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_CATEGORY_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_OW_POINT_MARK_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_MARK_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueLM_OW_POINT_MARK_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_MARK_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueLM_OW_POINT_MARK_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_MARK_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueLM_OW_POINT_MARK_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_MARK_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueLM_OW_POINT_MARK_TBD_10 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_MARK_TBD_10", resourceCulture);
            }
        }
        
        internal static string domainValueLM_OW_POINT_MARK_TBD_11 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_MARK_TBD_11", resourceCulture);
            }
        }
        
        internal static string domainValueLM_OW_POINT_MARK_TBD_12 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_MARK_TBD_12", resourceCulture);
            }
        }
        
        internal static string domainValueLM_OW_POINT_MARK_TBD_13 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_MARK_TBD_13", resourceCulture);
            }
        }
        
        internal static string domainValueLM_OW_POINT_MARK_TBD_14 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_MARK_TBD_14", resourceCulture);
            }
        }
        
        internal static string domainValueLM_OW_POINT_MARK_TBD_15 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_MARK_TBD_15", resourceCulture);
            }
        }
        
        internal static string domainValueLM_OW_POINT_MARK_TBD_16 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_MARK_TBD_16", resourceCulture);
            }
        }
        
        internal static string domainValueLM_OW_POINT_MARK_TBD_17 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_MARK_TBD_17", resourceCulture);
            }
        }
        
        internal static string domainValueLM_OW_POINT_MARK_TBD_18 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_MARK_TBD_18", resourceCulture);
            }
        }
        
        internal static string domainValueLM_OW_POINT_MARK_TBD_19 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_MARK_TBD_19", resourceCulture);
            }
        }
        
        internal static string domainValueLM_OW_POINT_MARK_TBD_10000 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_MARK_TBD_10000", resourceCulture);
            }
        }
        
        internal static string domainValueLM_OW_POINT_MARK_TBD_10001 {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_MARK_TBD_10001", resourceCulture);
            }
        }
        
        internal static string domainValueLM_OW_POINT_MARK_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_MARK_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_OW_POINT_MARK_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_MARK_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_OW_POINT_MARK_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_MARK_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_OW_POINT_MARK_TBD_13Description {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_MARK_TBD_13Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_OW_POINT_MARK_TBD_15Description {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_MARK_TBD_15Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_OW_POINT_MARK_TBD_16Description {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_MARK_TBD_16Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_OW_POINT_MARK_TBD_17Description {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_MARK_TBD_17Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_OW_POINT_MARK_TBD_18Description {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_MARK_TBD_18Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_OW_POINT_MARK_TBD_19Description {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_MARK_TBD_19Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_OW_POINT_MARK_TBD_10000Description {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_MARK_TBD_10000Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_OW_POINT_MARK_TBD_10001Description {
            get {
                return ResourceManager.GetString("domainValueLM_OW_POINT_MARK_TBD_10001Description", resourceCulture);
            }
        }
    }
}
