namespace BELDERIX.IM.CH.LandCH.DataModel {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class DBResources {
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_36.
        /// </summary>
        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_36 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_36", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_37.
        /// </summary>
        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_37 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_37", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_38.
        /// </summary>
        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_38 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_38", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_39.
        /// </summary>
        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_39 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_39", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_4.
        /// </summary>
        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_40.
        /// </summary>
        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_40 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_40", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_41.
        /// </summary>
        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_41 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_41", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_42.
        /// </summary>
        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_42 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_42", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_43.
        /// </summary>
        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_43 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_43", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_44.
        /// </summary>
        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_44 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_44", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_45.
        /// </summary>
        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_45 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_45", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_46.
        /// </summary>
        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_46 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_46", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_47.
        /// </summary>
        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_47 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_47", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_48.
        /// </summary>
        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_48 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_48", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_49.
        /// </summary>
        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_49 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_49", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_5.
        /// </summary>
        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_50.
        /// </summary>
        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_50 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_50", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_6.
        /// </summary>
        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_7.
        /// </summary>
        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_8.
        /// </summary>
        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_9.
        /// </summary>
        internal static string domainValueLM_BU_BUILDING_CATEGORY_TBD_9 {
            get {
                return ResourceManager.GetString("domainValueLM_BU_BUILDING_CATEGORY_TBD_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_1.
        /// </summary>
        internal static string domainValueLM_CO_CONS_LINETYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_CONS_LINETYPE_TBD_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_10000.
        /// </summary>
        internal static string domainValueLM_CO_CONS_LINETYPE_TBD_10000 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_CONS_LINETYPE_TBD_10000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_10001.
        /// </summary>
        internal static string domainValueLM_CO_CONS_LINETYPE_TBD_10001 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_CONS_LINETYPE_TBD_10001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_2.
        /// </summary>
        internal static string domainValueLM_CO_CONS_LINETYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_CONS_LINETYPE_TBD_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_3.
        /// </summary>
        internal static string domainValueLM_CO_CONS_LINETYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_CONS_LINETYPE_TBD_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_4.
        /// </summary>
        internal static string domainValueLM_CO_CONS_LINETYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_CONS_LINETYPE_TBD_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_5.
        /// </summary>
        internal static string domainValueLM_CO_CONS_LINETYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_CONS_LINETYPE_TBD_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_6.
        /// </summary>
        internal static string domainValueLM_CO_CONS_LINETYPE_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_CONS_LINETYPE_TBD_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_7.
        /// </summary>
        internal static string domainValueLM_CO_CONS_LINETYPE_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_CONS_LINETYPE_TBD_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_1.
        /// </summary>
        internal static string domainValueLM_CO_CONS_POINTTYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_CONS_POINTTYPE_TBD_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_10000.
        /// </summary>
        internal static string domainValueLM_CO_CONS_POINTTYPE_TBD_10000 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_CONS_POINTTYPE_TBD_10000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_10001.
        /// </summary>
        internal static string domainValueLM_CO_CONS_POINTTYPE_TBD_10001 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_CONS_POINTTYPE_TBD_10001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_2.
        /// </summary>
        internal static string domainValueLM_CO_CONS_POINTTYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_CONS_POINTTYPE_TBD_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_3.
        /// </summary>
        internal static string domainValueLM_CO_CONS_POINTTYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_CONS_POINTTYPE_TBD_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_4.
        /// </summary>
        internal static string domainValueLM_CO_CONS_POINTTYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_CONS_POINTTYPE_TBD_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_5.
        /// </summary>
        internal static string domainValueLM_CO_CONS_POINTTYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_CONS_POINTTYPE_TBD_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_6.
        /// </summary>
        internal static string domainValueLM_CO_CONS_POINTTYPE_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_CONS_POINTTYPE_TBD_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_1.
        /// </summary>
        internal static string domainValueLM_CO_DTM_LINETYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_LINETYPE_TBD_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_10000.
        /// </summary>
        internal static string domainValueLM_CO_DTM_LINETYPE_TBD_10000 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_LINETYPE_TBD_10000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_10001.
        /// </summary>
        internal static string domainValueLM_CO_DTM_LINETYPE_TBD_10001 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_LINETYPE_TBD_10001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_2.
        /// </summary>
        internal static string domainValueLM_CO_DTM_LINETYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_LINETYPE_TBD_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_3.
        /// </summary>
        internal static string domainValueLM_CO_DTM_LINETYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_LINETYPE_TBD_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_4.
        /// </summary>
        internal static string domainValueLM_CO_DTM_LINETYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_LINETYPE_TBD_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_5.
        /// </summary>
        internal static string domainValueLM_CO_DTM_LINETYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_LINETYPE_TBD_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_6.
        /// </summary>
        internal static string domainValueLM_CO_DTM_LINETYPE_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_LINETYPE_TBD_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_7.
        /// </summary>
        internal static string domainValueLM_CO_DTM_LINETYPE_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_LINETYPE_TBD_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_8.
        /// </summary>
        internal static string domainValueLM_CO_DTM_LINETYPE_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_LINETYPE_TBD_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_9.
        /// </summary>
        internal static string domainValueLM_CO_DTM_LINETYPE_TBD_9 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_LINETYPE_TBD_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_1.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_10.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_10 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_10000.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_10000 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_10000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_10001.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_10001 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_10001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_11.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_11 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_12.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_12 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_13.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_13 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_14.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_14 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_15.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_15 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_16.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_16 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_17.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_17 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_17", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_18.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_18 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_18", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_19.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_19 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_19", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_2.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_20.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_20 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_21.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_21 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_21", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_22.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_22 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_22", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_23.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_23 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_23", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_24.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_24 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_25.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_25 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_25", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_26.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_26 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_26", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_27.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_27 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_27", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_28.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_28 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_28", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_29.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_29 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_29", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_3.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_30.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_30 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_30", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_31.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_31 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_31", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_32.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_32 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_32", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_33.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_33 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_33", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_34.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_34 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_34", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_35.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_35 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_35", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_36.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_36 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_36", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_37.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_37 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_37", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_38.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_38 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_38", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_39.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_39 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_39", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_4.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_40.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_40 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_40", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_41.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_41 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_41", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_42.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_42 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_42", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_43.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_43 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_43", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_44.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_44 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_44", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_45.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_45 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_45", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_5.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_6.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_7.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_8.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_9.
        /// </summary>
        internal static string domainValueLM_CO_DTM_POINTTYPE_TBD_9 {
            get {
                return ResourceManager.GetString("domainValueLM_CO_DTM_POINTTYPE_TBD_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_1.
        /// </summary>
        internal static string domainValueLM_COMPLETENESS_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_COMPLETENESS_TBD_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_10000.
        /// </summary>
        internal static string domainValueLM_COMPLETENESS_TBD_10000 {
            get {
                return ResourceManager.GetString("domainValueLM_COMPLETENESS_TBD_10000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_10001.
        /// </summary>
        internal static string domainValueLM_COMPLETENESS_TBD_10001 {
            get {
                return ResourceManager.GetString("domainValueLM_COMPLETENESS_TBD_10001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_2.
        /// </summary>
        internal static string domainValueLM_COMPLETENESS_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_COMPLETENESS_TBD_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_3.
        /// </summary>
        internal static string domainValueLM_COMPLETENESS_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_COMPLETENESS_TBD_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_1.
        /// </summary>
        internal static string domainValueLM_CP_ACCESSIBILITY_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_CP_ACCESSIBILITY_TBD_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_10000.
        /// </summary>
        internal static string domainValueLM_CP_ACCESSIBILITY_TBD_10000 {
            get {
                return ResourceManager.GetString("domainValueLM_CP_ACCESSIBILITY_TBD_10000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_10001.
        /// </summary>
        internal static string domainValueLM_CP_ACCESSIBILITY_TBD_10001 {
            get {
                return ResourceManager.GetString("domainValueLM_CP_ACCESSIBILITY_TBD_10001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_2.
        /// </summary>
        internal static string domainValueLM_CP_ACCESSIBILITY_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_CP_ACCESSIBILITY_TBD_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_3.
        /// </summary>
        internal static string domainValueLM_CP_ACCESSIBILITY_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_CP_ACCESSIBILITY_TBD_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_1.
        /// </summary>
        internal static string domainValueLM_CP_ACP_CATEGORY_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_CP_ACP_CATEGORY_TBD_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_10000.
        /// </summary>
        internal static string domainValueLM_CP_ACP_CATEGORY_TBD_10000 {
            get {
                return ResourceManager.GetString("domainValueLM_CP_ACP_CATEGORY_TBD_10000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_10001.
        /// </summary>
        internal static string domainValueLM_CP_ACP_CATEGORY_TBD_10001 {
            get {
                return ResourceManager.GetString("domainValueLM_CP_ACP_CATEGORY_TBD_10001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_2.
        /// </summary>
        internal static string domainValueLM_CP_ACP_CATEGORY_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_CP_ACP_CATEGORY_TBD_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_3.
        /// </summary>
        internal static string domainValueLM_CP_ACP_CATEGORY_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_CP_ACP_CATEGORY_TBD_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_4.
        /// </summary>
        internal static string domainValueLM_CP_ACP_CATEGORY_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueLM_CP_ACP_CATEGORY_TBD_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_1.
        /// </summary>
        internal static string domainValueLM_CP_ACP_MARK_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_CP_ACP_MARK_TBD_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_10000.
        /// </summary>
        internal static string domainValueLM_CP_ACP_MARK_TBD_10000 {
            get {
                return ResourceManager.GetString("domainValueLM_CP_ACP_MARK_TBD_10000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_10001.
        /// </summary>
        internal static string domainValueLM_CP_ACP_MARK_TBD_10001 {
            get {
                return ResourceManager.GetString("domainValueLM_CP_ACP_MARK_TBD_10001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_2.
        /// </summary>
        internal static string domainValueLM_CP_ACP_MARK_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_CP_ACP_MARK_TBD_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_3.
        /// </summary>
        internal static string domainValueLM_CP_ACP_MARK_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_CP_ACP_MARK_TBD_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_4.
        /// </summary>
        internal static string domainValueLM_CP_ACP_MARK_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueLM_CP_ACP_MARK_TBD_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_1.
        /// </summary>
        internal static string domainValueLM_CP_BOUNDARYP_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_CP_BOUNDARYP_TYPE_TBD_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Свободен ... .
        /// </summary>
        internal static string domainValueLM_CP_BOUNDARYP_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueLM_CP_BOUNDARYP_TYPE_TBD_1Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_2.
        /// </summary>
        internal static string domainValueLM_CP_BOUNDARYP_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_CP_BOUNDARYP_TYPE_TBD_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Землеползувателя....... .
        /// </summary>
        internal static string domainValueLM_CP_BOUNDARYP_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueLM_CP_BOUNDARYP_TYPE_TBD_2Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_3.
        /// </summary>
        internal static string domainValueLM_CP_BOUNDARYP_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_CP_BOUNDARYP_TYPE_TBD_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Временно ползувателя... .
        /// </summary>
        internal static string domainValueLM_CP_BOUNDARYP_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueLM_CP_BOUNDARYP_TYPE_TBD_3Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_1.
        /// </summary>
        internal static string domainValueLM_CP_PCP_CATEGORY_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_CP_PCP_CATEGORY_TBD_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_10000.
        /// </summary>
        internal static string domainValueLM_CP_PCP_CATEGORY_TBD_10000 {
            get {
                return ResourceManager.GetString("domainValueLM_CP_PCP_CATEGORY_TBD_10000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_10001.
        /// </summary>
        internal static string domainValueLM_CP_PCP_CATEGORY_TBD_10001 {
            get {
                return ResourceManager.GetString("domainValueLM_CP_PCP_CATEGORY_TBD_10001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_2.
        /// </summary>
        internal static string domainValueLM_CP_PCP_CATEGORY_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_CP_PCP_CATEGORY_TBD_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_3.
        /// </summary>
        internal static string domainValueLM_CP_PCP_CATEGORY_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_CP_PCP_CATEGORY_TBD_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_4.
        /// </summary>
        internal static string domainValueLM_CP_PCP_CATEGORY_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueLM_CP_PCP_CATEGORY_TBD_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Народна собственост... .
        /// </summary>
        internal static string domainValueLM_CP_PCP_CATEGORY_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueLM_CP_PCP_CATEGORY_TBD_4Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_5.
        /// </summary>
        internal static string domainValueLM_CP_PCP_CATEGORY_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueLM_CP_PCP_CATEGORY_TBD_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_6.
        /// </summary>
        internal static string domainValueLM_CP_PCP_CATEGORY_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueLM_CP_PCP_CATEGORY_TBD_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_7.
        /// </summary>
        internal static string domainValueLM_CP_PCP_CATEGORY_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueLM_CP_PCP_CATEGORY_TBD_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Без извършена оценка....... .
        /// </summary>
        internal static string domainValueLM_CP_PCP_CATEGORY_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueLM_CP_PCP_CATEGORY_TBD_7Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_1.
        /// </summary>
        internal static string domainValueLM_CP_PCP_MARK_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_CP_PCP_MARK_TBD_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_10.
        /// </summary>
        internal static string domainValueLM_CP_PCP_MARK_TBD_10 {
            get {
                return ResourceManager.GetString("domainValueLM_CP_PCP_MARK_TBD_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_10000.
        /// </summary>
        internal static string domainValueLM_CP_PCP_MARK_TBD_10000 {
            get {
                return ResourceManager.GetString("domainValueLM_CP_PCP_MARK_TBD_10000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Промяна.... .
        /// </summary>
        internal static string domainValueLM_CP_PCP_MARK_TBD_10000Description {
            get {
                return ResourceManager.GetString("domainValueLM_CP_PCP_MARK_TBD_10000Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_10001.
        /// </summary>
        internal static string domainValueLM_CP_PCP_MARK_TBD_10001 {
            get {
                return ResourceManager.GetString("domainValueLM_CP_PCP_MARK_TBD_10001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Възстановена... .
        /// </summary>
        internal static string domainValueLM_CP_PCP_MARK_TBD_10001Description {
            get {
                return ResourceManager.GetString("domainValueLM_CP_PCP_MARK_TBD_10001Description", resourceCulture);
            }
        }
    }
}
