namespace BELDERIX.IM.CH.Wastewater.DataModel {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class DBResources {
        
        internal static string domainValueWW_MA_COND_BENCH_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_BENCH_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_BENCH_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_BENCH_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_BENCH_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_BENCH_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_BENCH_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_BENCH_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_BENCH_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_BENCH_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_BENCH_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_BENCH_TBD_8", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_CATCHPIT_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_CATCHPIT_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_CATCHPIT_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_CATCHPIT_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_CATCHPIT_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_CATCHPIT_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_CATCHPIT_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_CATCHPIT_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_CATCHPIT_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_CATCHPIT_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_CATCHPIT_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_CATCHPIT_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_CHAMBER_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_CHAMBER_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_CHAMBER_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_CHAMBER_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_CHAMBER_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_CHAMBER_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_CHAMBER_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_CHAMBER_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_CHAMBER_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_CHAMBER_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_CHAMBER_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_CHAMBER_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_CHAMBER_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_CHAMBER_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_CHANNEL_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_CHANNEL_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_CHANNEL_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_CHANNEL_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_CHANNEL_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_CHANNEL_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_CHANNEL_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_CHANNEL_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_CHANNEL_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_CHANNEL_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_CHANNEL_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_CHANNEL_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_COFRAME_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_COFRAME_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_COFRAME_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_COFRAME_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_COFRAME_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_COFRAME_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_COFRAME_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_COFRAME_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_COFRAME_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_COFRAME_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_COFRAME_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_COFRAME_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_COFRAME_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_COFRAME_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_COFRAME_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_COFRAME_TBD_8", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_CONE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_CONE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_CONE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_CONE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_CONE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_CONE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_CONE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_CONE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_CONE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_CONE_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_CONE_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_CONE_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_CONNECTOR_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_CONNECTOR_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_CONNECTOR_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_CONNECTOR_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_CONNECTOR_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_CONNECTOR_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_CONNECTOR_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_CONNECTOR_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_CONNECTOR_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_CONNECTOR_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_COVER_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_COVER_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_COVER_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_COVER_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_COVER_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_COVER_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_COVER_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_COVER_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_COVER_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_COVER_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_COVER_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_COVER_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_COVER_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_COVER_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_COND_COVER_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_COND_COVER_TBD_8", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IMMISSION_CAL_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IMMISSION_CAL_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IMMISSION_CAL_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IMMISSION_CAL_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IMMISSION_CAL_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IMMISSION_CAL_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IMMISSION_CAL_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IMMISSION_CAL_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IMMISSION_CAL_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IMMISSION_CAL_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IMMISSION_CAL_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IMMISSION_CAL_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_CONN_POS_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_CONN_POS_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_CONN_POS_TBD_10 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_CONN_POS_TBD_10", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_CONN_POS_TBD_10Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_CONN_POS_TBD_10Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_CONN_POS_TBD_11 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_CONN_POS_TBD_11", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_CONN_POS_TBD_11Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_CONN_POS_TBD_11Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_CONN_POS_TBD_12 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_CONN_POS_TBD_12", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_CONN_POS_TBD_12Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_CONN_POS_TBD_12Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_CONN_POS_TBD_13 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_CONN_POS_TBD_13", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_CONN_POS_TBD_13Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_CONN_POS_TBD_13Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_CONN_POS_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_CONN_POS_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_CONN_POS_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_CONN_POS_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_CONN_POS_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_CONN_POS_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_CONN_POS_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_CONN_POS_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_CONN_POS_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_CONN_POS_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_CONN_POS_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_CONN_POS_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_CONN_POS_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_CONN_POS_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_CONN_POS_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_CONN_POS_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_CONN_POS_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_CONN_POS_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_CONN_POS_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_CONN_POS_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_CONN_POS_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_CONN_POS_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_CONN_POS_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_CONN_POS_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_CONN_POS_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_CONN_POS_TBD_7Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_CONN_POS_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_CONN_POS_TBD_8", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_CONN_POS_TBD_8Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_CONN_POS_TBD_8Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_CONN_POS_TBD_9 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_CONN_POS_TBD_9", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_CONN_POS_TBD_9Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_CONN_POS_TBD_9Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_AREA_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_AREA_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_AREA_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_AREA_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_AREA_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_AREA_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_AREA_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_AREA_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_AREA_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_AREA_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_AREA_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_AREA_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_AREA_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_AREA_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_AREA_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_AREA_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_AREA_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_AREA_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_AREA_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_AREA_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_AREA_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_AREA_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_AREA_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_AREA_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_AREA_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_AREA_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_AREA_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_AREA_TBD_7Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_10 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_10", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_100 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_100", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_100Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_100Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_101 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_101", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_101Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_101Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_102 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_102", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_102Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_102Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_103 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_103", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_103Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_103Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_104 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_104", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_104Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_104Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_105 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_105", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_105Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_105Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_106 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_106", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_106Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_106Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_107 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_107", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_107Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_107Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_108 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_108", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_108Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_108Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_109 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_109", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_109Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_109Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_10Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_10Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_11 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_11", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_110 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_110", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_110Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_110Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_111 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_111", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_111Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_111Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_112 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_112", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_112Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_112Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_113 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_113", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_113Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_113Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_114 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_114", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_114Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_114Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_115 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_115", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_115Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_115Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_116 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_116", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_116Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_116Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_117 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_117", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_117Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_117Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_118 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_118", resourceCulture);
            }
        }
    }
}
