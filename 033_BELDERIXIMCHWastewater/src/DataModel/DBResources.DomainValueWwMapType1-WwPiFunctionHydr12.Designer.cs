namespace BELDERIX.IM.CH.Wastewater.DataModel {
    internal partial class DBResources {
        
        internal static string domainValueWW_MAP_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_MAP_TYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MAP_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_MAP_TYPE_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MAP_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_MAP_TYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MAP_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_MAP_TYPE_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MAP_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_MAP_TYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MAP_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_MAP_TYPE_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MAP_TYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_MAP_TYPE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MAP_TYPE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_MAP_TYPE_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MAP_TYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_MAP_TYPE_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MAP_TYPE_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_MAP_TYPE_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_DAMMING_BODY_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_ME_DAMMING_BODY_TYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_DAMMING_BODY_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_ME_DAMMING_BODY_TYPE_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_DAMMING_BODY_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_ME_DAMMING_BODY_TYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_DAMMING_BODY_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_ME_DAMMING_BODY_TYPE_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_DAMMING_BODY_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_ME_DAMMING_BODY_TYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_DAMMING_BODY_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_ME_DAMMING_BODY_TYPE_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_DAMMING_BODY_TYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_ME_DAMMING_BODY_TYPE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_DAMMING_BODY_TYPE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_ME_DAMMING_BODY_TYPE_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_DAMMING_BODY_TYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_ME_DAMMING_BODY_TYPE_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_DAMMING_BODY_TYPE_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_ME_DAMMING_BODY_TYPE_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_DEVICE_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_ME_DEVICE_TYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_DEVICE_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_ME_DEVICE_TYPE_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_DEVICE_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_ME_DEVICE_TYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_DEVICE_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_ME_DEVICE_TYPE_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_DEVICE_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_ME_DEVICE_TYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_DEVICE_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_ME_DEVICE_TYPE_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_DEVICE_TYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_ME_DEVICE_TYPE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_DEVICE_TYPE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_ME_DEVICE_TYPE_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_DEVICE_TYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_ME_DEVICE_TYPE_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_DEVICE_TYPE_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_ME_DEVICE_TYPE_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_DEVICE_TYPE_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_ME_DEVICE_TYPE_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_DEVICE_TYPE_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_ME_DEVICE_TYPE_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_DEVICE_TYPE_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_ME_DEVICE_TYPE_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_DEVICE_TYPE_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueWW_ME_DEVICE_TYPE_TBD_7Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_DEVICE_TYPE_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueWW_ME_DEVICE_TYPE_TBD_8", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_DEVICE_TYPE_TBD_8Description {
            get {
                return ResourceManager.GetString("domainValueWW_ME_DEVICE_TYPE_TBD_8Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_DEVICE_TYPE_TBD_9 {
            get {
                return ResourceManager.GetString("domainValueWW_ME_DEVICE_TYPE_TBD_9", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_DEVICE_TYPE_TBD_9Description {
            get {
                return ResourceManager.GetString("domainValueWW_ME_DEVICE_TYPE_TBD_9Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_FACILITY_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_ME_FACILITY_TYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_FACILITY_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_ME_FACILITY_TYPE_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_FACILITY_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_ME_FACILITY_TYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_FACILITY_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_ME_FACILITY_TYPE_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_FACILITY_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_ME_FACILITY_TYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_FACILITY_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_ME_FACILITY_TYPE_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_FACILITY_TYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_ME_FACILITY_TYPE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_FACILITY_TYPE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_ME_FACILITY_TYPE_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_PURPOSE_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_ME_PURPOSE_TYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_PURPOSE_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_ME_PURPOSE_TYPE_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_PURPOSE_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_ME_PURPOSE_TYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_PURPOSE_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_ME_PURPOSE_TYPE_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_PURPOSE_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_ME_PURPOSE_TYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_PURPOSE_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_ME_PURPOSE_TYPE_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_PURPOSE_TYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_ME_PURPOSE_TYPE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_PURPOSE_TYPE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_ME_PURPOSE_TYPE_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_RESULTS_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_ME_RESULTS_TYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_RESULTS_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_ME_RESULTS_TYPE_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_RESULTS_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_ME_RESULTS_TYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_RESULTS_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_ME_RESULTS_TYPE_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_RESULTS_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_ME_RESULTS_TYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_RESULTS_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_ME_RESULTS_TYPE_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_RESULTS_TYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_ME_RESULTS_TYPE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_RESULTS_TYPE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_ME_RESULTS_TYPE_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_SERIES_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_ME_SERIES_TYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_SERIES_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_ME_SERIES_TYPE_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_SERIES_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_ME_SERIES_TYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_SERIES_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_ME_SERIES_TYPE_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_SERIES_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_ME_SERIES_TYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_SERIES_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_ME_SERIES_TYPE_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_SERIES_TYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_ME_SERIES_TYPE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_SERIES_TYPE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_ME_SERIES_TYPE_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_SERIES_TYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_ME_SERIES_TYPE_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_ME_SERIES_TYPE_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_ME_SERIES_TYPE_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MI_MEASUREMENT_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_MI_MEASUREMENT_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MI_MEASUREMENT_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_MI_MEASUREMENT_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MI_MEASUREMENT_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_MI_MEASUREMENT_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MI_MEASUREMENT_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_MI_MEASUREMENT_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MI_MEASUREMENT_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_MI_MEASUREMENT_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MI_MEASUREMENT_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_MI_MEASUREMENT_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_COATING_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_COATING_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_COATING_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_COATING_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_COATING_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_COATING_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_COATING_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_COATING_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_COATING_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_COATING_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_COATING_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_COATING_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_COATING_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_COATING_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_COATING_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_COATING_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_COATING_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_COATING_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_COATING_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_COATING_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_COATING_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_COATING_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_COATING_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_COATING_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_CONNECTION_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_CONNECTION_TYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_CONNECTION_TYPE_TBD_10 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_CONNECTION_TYPE_TBD_10", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_CONNECTION_TYPE_TBD_10Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_CONNECTION_TYPE_TBD_10Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_CONNECTION_TYPE_TBD_11 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_CONNECTION_TYPE_TBD_11", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_CONNECTION_TYPE_TBD_11Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_CONNECTION_TYPE_TBD_11Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_CONNECTION_TYPE_TBD_12 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_CONNECTION_TYPE_TBD_12", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_CONNECTION_TYPE_TBD_12Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_CONNECTION_TYPE_TBD_12Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_CONNECTION_TYPE_TBD_13 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_CONNECTION_TYPE_TBD_13", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_CONNECTION_TYPE_TBD_13Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_CONNECTION_TYPE_TBD_13Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_CONNECTION_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_CONNECTION_TYPE_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_CONNECTION_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_CONNECTION_TYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_CONNECTION_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_CONNECTION_TYPE_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_CONNECTION_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_CONNECTION_TYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_CONNECTION_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_CONNECTION_TYPE_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_CONNECTION_TYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_CONNECTION_TYPE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_CONNECTION_TYPE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_CONNECTION_TYPE_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_CONNECTION_TYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_CONNECTION_TYPE_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_CONNECTION_TYPE_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_CONNECTION_TYPE_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_CONNECTION_TYPE_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_CONNECTION_TYPE_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_CONNECTION_TYPE_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_CONNECTION_TYPE_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_CONNECTION_TYPE_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_CONNECTION_TYPE_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_CONNECTION_TYPE_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_CONNECTION_TYPE_TBD_7Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_CONNECTION_TYPE_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_CONNECTION_TYPE_TBD_8", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_CONNECTION_TYPE_TBD_8Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_CONNECTION_TYPE_TBD_8Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_CONNECTION_TYPE_TBD_9 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_CONNECTION_TYPE_TBD_9", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_CONNECTION_TYPE_TBD_9Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_CONNECTION_TYPE_TBD_9Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HIER_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HIER_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HIER_TBD_10 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HIER_TBD_10", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HIER_TBD_10Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HIER_TBD_10Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HIER_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HIER_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HIER_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HIER_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HIER_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HIER_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HIER_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HIER_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HIER_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HIER_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HIER_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HIER_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HIER_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HIER_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HIER_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HIER_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HIER_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HIER_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HIER_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HIER_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HIER_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HIER_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HIER_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HIER_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HIER_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HIER_TBD_7Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HIER_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HIER_TBD_8", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HIER_TBD_8Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HIER_TBD_8Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HIER_TBD_9 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HIER_TBD_9", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HIER_TBD_9Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HIER_TBD_9Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HYDR_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HYDR_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HYDR_TBD_10 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HYDR_TBD_10", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HYDR_TBD_10Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HYDR_TBD_10Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HYDR_TBD_11 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HYDR_TBD_11", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HYDR_TBD_11Description {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HYDR_TBD_11Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PI_FUNCTION_HYDR_TBD_12 {
            get {
                return ResourceManager.GetString("domainValueWW_PI_FUNCTION_HYDR_TBD_12", resourceCulture);
            }
        }
    }
}
