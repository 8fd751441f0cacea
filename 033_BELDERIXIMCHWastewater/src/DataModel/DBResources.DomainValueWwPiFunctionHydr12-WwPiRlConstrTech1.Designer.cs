namespace BELDERIX.IM.CH.Wastewater.DataModel {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class DBResources {

        internal static string domainValueWW_PI_FUNCTION_HYDR_TBD_12Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HYDR_TBD_12Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HYDR_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HYDR_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HYDR_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HYDR_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HYDR_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HYDR_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HYDR_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HYDR_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HYDR_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HYDR_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HYDR_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HYDR_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HYDR_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HYDR_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HYDR_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HYDR_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HYDR_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HYDR_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HYDR_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HYDR_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HYDR_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HYDR_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HYDR_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HYDR_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HYDR_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HYDR_TBD_7Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HYDR_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HYDR_TBD_8", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HYDR_TBD_8Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HYDR_TBD_8Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HYDR_TBD_9 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HYDR_TBD_9", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HYDR_TBD_9Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HYDR_TBD_9Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_MELIO_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_MELIO_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_MELIO_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_MELIO_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_MELIO_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_MELIO_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_MELIO_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_MELIO_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_MELIO_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_MELIO_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_MELIO_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_MELIO_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_MELIO_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_MELIO_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_MELIO_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_MELIO_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_LAYING_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_LAYING_TYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_LAYING_TYPE_TBD_10 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_LAYING_TYPE_TBD_10", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_LAYING_TYPE_TBD_10Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_LAYING_TYPE_TBD_10Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_LAYING_TYPE_TBD_11 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_LAYING_TYPE_TBD_11", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_LAYING_TYPE_TBD_11Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_LAYING_TYPE_TBD_11Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_LAYING_TYPE_TBD_12 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_LAYING_TYPE_TBD_12", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_LAYING_TYPE_TBD_12Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_LAYING_TYPE_TBD_12Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_LAYING_TYPE_TBD_13 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_LAYING_TYPE_TBD_13", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_LAYING_TYPE_TBD_13Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_LAYING_TYPE_TBD_13Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_LAYING_TYPE_TBD_14 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_LAYING_TYPE_TBD_14", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_LAYING_TYPE_TBD_14Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_LAYING_TYPE_TBD_14Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_LAYING_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_LAYING_TYPE_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_LAYING_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_LAYING_TYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_LAYING_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_LAYING_TYPE_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_LAYING_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_LAYING_TYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_LAYING_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_LAYING_TYPE_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_LAYING_TYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_LAYING_TYPE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_LAYING_TYPE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_LAYING_TYPE_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_LAYING_TYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_LAYING_TYPE_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_LAYING_TYPE_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_LAYING_TYPE_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_LAYING_TYPE_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_LAYING_TYPE_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_LAYING_TYPE_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_LAYING_TYPE_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_LAYING_TYPE_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_LAYING_TYPE_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_LAYING_TYPE_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_LAYING_TYPE_TBD_7Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_LAYING_TYPE_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_LAYING_TYPE_TBD_8", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_LAYING_TYPE_TBD_8Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_LAYING_TYPE_TBD_8Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_LAYING_TYPE_TBD_9 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_LAYING_TYPE_TBD_9", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_LAYING_TYPE_TBD_9Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_LAYING_TYPE_TBD_9Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_LEAK_PROTECTION_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_LEAK_PROTECTION_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_LEAK_PROTECTION_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_LEAK_PROTECTION_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_LEAK_PROTECTION_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_LEAK_PROTECTION_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_LEAK_PROTECTION_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_LEAK_PROTECTION_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_LEAK_PROTECTION_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_LEAK_PROTECTION_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_LEAK_PROTECTION_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_LEAK_PROTECTION_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_10 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_10", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_10Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_10Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_11 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_11", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_11Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_11Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_12 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_12", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_12Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_12Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_13 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_13", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_13Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_13Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_14 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_14", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_14Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_14Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_15 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_15", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_15Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_15Description", resourceCulture);
            }
        }

        internal static string domainValueWW_PI_MATERIAL_TBD_16 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_16", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_16Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_16Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_17 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_17", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_17Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_17Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_18 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_18", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_18Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_18Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_19 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_19", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_19Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_19Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_20 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_20", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_20Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_20Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_21 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_21", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_21Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_21Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_22 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_22", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_22Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_22Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_23 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_23", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_23Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_23Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_24 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_24", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_24Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_24Description", resourceCulture);
            }
        }

        internal static string domainValueWW_PI_MATERIAL_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_7Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_8", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_8Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_8Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_9 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_9", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_MATERIAL_TBD_9Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_MATERIAL_TBD_9Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_PROFILE_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_PROFILE_TYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_PROFILE_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_PROFILE_TYPE_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_PROFILE_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_PROFILE_TYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_PROFILE_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_PROFILE_TYPE_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_PROFILE_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_PROFILE_TYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_PROFILE_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_PROFILE_TYPE_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_PROFILE_TYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_PROFILE_TYPE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_PROFILE_TYPE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_PROFILE_TYPE_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_PROFILE_TYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_PROFILE_TYPE_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_PROFILE_TYPE_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_PROFILE_TYPE_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_PROFILE_TYPE_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_PROFILE_TYPE_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_PROFILE_TYPE_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_PROFILE_TYPE_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_PROFILE_TYPE_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_PROFILE_TYPE_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_PROFILE_TYPE_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_PROFILE_TYPE_TBD_7Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_PROFILE_TYPE_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_PROFILE_TYPE_TBD_8", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_PROFILE_TYPE_TBD_8Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_PROFILE_TYPE_TBD_8Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RENOVATION_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RENOVATION_TYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RENOVATION_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RENOVATION_TYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RENOVATION_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RENOVATION_TYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RENOVATION_TYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RENOVATION_TYPE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RENOVATION_TYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RENOVATION_TYPE_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_REPLACEMENT_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_REPLACEMENT_TYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_REPLACEMENT_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_REPLACEMENT_TYPE_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_REPLACEMENT_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_REPLACEMENT_TYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_REPLACEMENT_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_REPLACEMENT_TYPE_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_REPLACEMENT_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_REPLACEMENT_TYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_REPLACEMENT_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_REPLACEMENT_TYPE_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_REPLACEMENT_TYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_REPLACEMENT_TYPE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_REPLACEMENT_TYPE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_REPLACEMENT_TYPE_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_REPLACEMENT_TYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_REPLACEMENT_TYPE_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_REPLACEMENT_TYPE_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_REPLACEMENT_TYPE_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_REPLACEMENT_TYPE_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_REPLACEMENT_TYPE_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_REPLACEMENT_TYPE_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_REPLACEMENT_TYPE_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_CONSTR_TECH_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_CONSTR_TECH_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_RL_CONSTR_TECH_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_RL_CONSTR_TECH_TBD_1Description", resourceCulture);
            }
        }
    }
}
