namespace BELDERIX.IM.CH.Wastewater.DataModel {
    internal partial class DBResources {
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-1.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_PRIO_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_PRIO_TBD_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-1.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_PRIO_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_PRIO_TBD_1Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TDB-2.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_PRIO_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_PRIO_TBD_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TDB-2.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_PRIO_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_PRIO_TBD_2Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-3.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_PRIO_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_PRIO_TBD_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-3.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_PRIO_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_PRIO_TBD_3Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-4.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_PRIO_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_PRIO_TBD_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-4.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_PRIO_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_PRIO_TBD_4Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-5.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_PRIO_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_PRIO_TBD_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-5.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_PRIO_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_PRIO_TBD_5Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-6.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_PRIO_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_PRIO_TBD_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-6.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_PRIO_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_PRIO_TBD_6Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-1.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_STATE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_STATE_TBD_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-1.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_STATE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_STATE_TBD_1Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TFB-2.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_STATE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_STATE_TBD_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-2.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_STATE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_STATE_TBD_2Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-3.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_STATE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_STATE_TBD_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-3.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_STATE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_STATE_TBD_3Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-4.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_STATE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_STATE_TBD_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-4.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_STATE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_STATE_TBD_4Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-5.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_STATE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_STATE_TBD_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-5.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_STATE_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_STATE_TBD_5Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-1.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-10.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_10 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-10.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_10Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_10Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-11.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_11 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-11.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_11Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_11Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-12.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_12 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-12.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_12Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_12Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-13.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_13 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-13.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_13Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_13Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-14.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_14 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-14.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_14Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_14Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-15.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_15 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-15.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_15Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_15Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-16.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_16 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-16.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_16Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_16Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-17.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_17 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_17", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-17.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_17Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_17Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-18.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_18 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_18", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-18.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_18Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_18Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-19.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_19 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_19", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-19.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_19Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_19Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-1.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_1Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-2.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-20.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_20 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-20.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_20Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_20Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-21.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_21 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_21", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-21.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_21Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_21Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-22.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_22 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_22", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-22.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_22Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_22Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-23.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_23 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_23", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-23.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_23Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_23Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-24.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_24 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-24.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_24Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_24Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-25.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_25 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_25", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-25.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_25Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_25Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-26.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_26 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_26", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-26.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_26Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_26Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-27.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_27 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_27", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-27.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_27Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_27Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-28 .
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_28 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_28", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-28 .
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_28Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_28Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-2.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_2Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-3.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-3.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_3Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-4.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-4.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_4Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-5.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-5.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_5Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-6.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-6.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_6Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-7.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-7.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_7Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TFB-8.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TDB-8.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_8Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_8Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-9.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_9 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-9.
        /// </summary>
        internal static string domainValueWW_MA_MEASURE_TYPE_TBD_9Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_MEASURE_TYPE_TBD_9Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-1.
        /// </summary>
        internal static string domainValueWW_MA_NEED_FOR_ACTI_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_NEED_FOR_ACTI_TBD_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-1.
        /// </summary>
        internal static string domainValueWW_MA_NEED_FOR_ACTI_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_NEED_FOR_ACTI_TBD_1Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-2.
        /// </summary>
        internal static string domainValueWW_MA_NEED_FOR_ACTI_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_NEED_FOR_ACTI_TBD_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-2.
        /// </summary>
        internal static string domainValueWW_MA_NEED_FOR_ACTI_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_NEED_FOR_ACTI_TBD_2Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-3.
        /// </summary>
        internal static string domainValueWW_MA_NEED_FOR_ACTI_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_NEED_FOR_ACTI_TBD_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-3.
        /// </summary>
        internal static string domainValueWW_MA_NEED_FOR_ACTI_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_NEED_FOR_ACTI_TBD_3Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-4.
        /// </summary>
        internal static string domainValueWW_MA_NEED_FOR_ACTI_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_NEED_FOR_ACTI_TBD_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-4.
        /// </summary>
        internal static string domainValueWW_MA_NEED_FOR_ACTI_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_NEED_FOR_ACTI_TBD_4Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-5.
        /// </summary>
        internal static string domainValueWW_MA_NEED_FOR_ACTI_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_NEED_FOR_ACTI_TBD_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-5.
        /// </summary>
        internal static string domainValueWW_MA_NEED_FOR_ACTI_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_NEED_FOR_ACTI_TBD_5Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TDB-6.
        /// </summary>
        internal static string domainValueWW_MA_NEED_FOR_ACTI_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_NEED_FOR_ACTI_TBD_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-6.
        /// </summary>
        internal static string domainValueWW_MA_NEED_FOR_ACTI_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_NEED_FOR_ACTI_TBD_6Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-1.
        /// </summary>
        internal static string domainValueWW_MA_RELEV_MATRIX_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_RELEV_MATRIX_TBD_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-1.
        /// </summary>
        internal static string domainValueWW_MA_RELEV_MATRIX_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_RELEV_MATRIX_TBD_1Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-2.
        /// </summary>
        internal static string domainValueWW_MA_RELEV_MATRIX_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_RELEV_MATRIX_TBD_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-2.
        /// </summary>
        internal static string domainValueWW_MA_RELEV_MATRIX_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_RELEV_MATRIX_TBD_2Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-3.
        /// </summary>
        internal static string domainValueWW_MA_RELEV_MATRIX_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_RELEV_MATRIX_TBD_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-3.
        /// </summary>
        internal static string domainValueWW_MA_RELEV_MATRIX_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_RELEV_MATRIX_TBD_3Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-1.
        /// </summary>
        internal static string domainValueWW_MA_STATE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_STATE_TBD_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-1.
        /// </summary>
        internal static string domainValueWW_MA_STATE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_STATE_TBD_1Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-2.
        /// </summary>
        internal static string domainValueWW_MA_STATE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_STATE_TBD_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TDB-2.
        /// </summary>
        internal static string domainValueWW_MA_STATE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_STATE_TBD_2Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-3.
        /// </summary>
        internal static string domainValueWW_MA_STATE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_STATE_TBD_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TDB-3.
        /// </summary>
        internal static string domainValueWW_MA_STATE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_STATE_TBD_3Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-4.
        /// </summary>
        internal static string domainValueWW_MA_STATE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_STATE_TBD_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TDB-4.
        /// </summary>
        internal static string domainValueWW_MA_STATE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_STATE_TBD_4Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-1.
        /// </summary>
        internal static string domainValueWW_MA_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_TYPE_TBD_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-1.
        /// </summary>
        internal static string domainValueWW_MA_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_TYPE_TBD_1Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TFB-2.
        /// </summary>
        internal static string domainValueWW_MA_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_TYPE_TBD_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TDB-2.
        /// </summary>
        internal static string domainValueWW_MA_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_TYPE_TBD_2Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-3.
        /// </summary>
        internal static string domainValueWW_MA_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_TYPE_TBD_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TFB-3.
        /// </summary>
        internal static string domainValueWW_MA_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_TYPE_TBD_3Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-4.
        /// </summary>
        internal static string domainValueWW_MA_TYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_TYPE_TBD_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-4.
        /// </summary>
        internal static string domainValueWW_MA_TYPE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_TYPE_TBD_4Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-5.
        /// </summary>
        internal static string domainValueWW_MA_TYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_TYPE_TBD_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-5.
        /// </summary>
        internal static string domainValueWW_MA_TYPE_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_TYPE_TBD_5Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TDB-6.
        /// </summary>
        internal static string domainValueWW_MA_TYPE_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_TYPE_TBD_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-6.
        /// </summary>
        internal static string domainValueWW_MA_TYPE_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_TYPE_TBD_6Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-7.
        /// </summary>
        internal static string domainValueWW_MA_TYPE_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_TYPE_TBD_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-7.
        /// </summary>
        internal static string domainValueWW_MA_TYPE_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_TYPE_TBD_7Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD-8.
        /// </summary>
        internal static string domainValueWW_MA_TYPE_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_TYPE_TBD_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TDB-8.
        /// </summary>
        internal static string domainValueWW_MA_TYPE_TBD_8Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_TYPE_TBD_8Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type_TBD-1.
        /// </summary>
        internal static string domainValueWW_MA_TYPE_WATER_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_TYPE_WATER_TBD_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type_TBD-10.
        /// </summary>
        internal static string domainValueWW_MA_TYPE_WATER_TBD_10 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_TYPE_WATER_TBD_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type_TBD-10.
        /// </summary>
        internal static string domainValueWW_MA_TYPE_WATER_TBD_10Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_TYPE_WATER_TBD_10Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type_TBD-11.
        /// </summary>
        internal static string domainValueWW_MA_TYPE_WATER_TBD_11 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_TYPE_WATER_TBD_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type_TBD-11.
        /// </summary>
        internal static string domainValueWW_MA_TYPE_WATER_TBD_11Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_TYPE_WATER_TBD_11Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type_TBD-12.
        /// </summary>
        internal static string domainValueWW_MA_TYPE_WATER_TBD_12 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_TYPE_WATER_TBD_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type_TBD-12.
        /// </summary>
        internal static string domainValueWW_MA_TYPE_WATER_TBD_12Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_TYPE_WATER_TBD_12Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type_TBD-1.
        /// </summary>
        internal static string domainValueWW_MA_TYPE_WATER_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_TYPE_WATER_TBD_1Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type_TBD-2.
        /// </summary>
        internal static string domainValueWW_MA_TYPE_WATER_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_TYPE_WATER_TBD_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type_TBD-2.
        /// </summary>
        internal static string domainValueWW_MA_TYPE_WATER_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_TYPE_WATER_TBD_2Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type_TBD-3.
        /// </summary>
        internal static string domainValueWW_MA_TYPE_WATER_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_TYPE_WATER_TBD_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type_TBD-3.
        /// </summary>
        internal static string domainValueWW_MA_TYPE_WATER_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_TYPE_WATER_TBD_3Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type_TBD-4.
        /// </summary>
        internal static string domainValueWW_MA_TYPE_WATER_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_TYPE_WATER_TBD_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type_TBD-4.
        /// </summary>
        internal static string domainValueWW_MA_TYPE_WATER_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_TYPE_WATER_TBD_4Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type_TBD-5.
        /// </summary>
        internal static string domainValueWW_MA_TYPE_WATER_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_TYPE_WATER_TBD_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type_TBD-5.
        /// </summary>
        internal static string domainValueWW_MA_TYPE_WATER_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_TYPE_WATER_TBD_5Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type_TBD-6.
        /// </summary>
        internal static string domainValueWW_MA_TYPE_WATER_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_TYPE_WATER_TBD_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type_TBD-6.
        /// </summary>
        internal static string domainValueWW_MA_TYPE_WATER_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_TYPE_WATER_TBD_6Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type_TBD-7.
        /// </summary>
        internal static string domainValueWW_MA_TYPE_WATER_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_TYPE_WATER_TBD_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type_TBD-7.
        /// </summary>
        internal static string domainValueWW_MA_TYPE_WATER_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_TYPE_WATER_TBD_7Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type_TBD-8.
        /// </summary>
        internal static string domainValueWW_MA_TYPE_WATER_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_TYPE_WATER_TBD_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type_TBD-8.
        /// </summary>
        internal static string domainValueWW_MA_TYPE_WATER_TBD_8Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_TYPE_WATER_TBD_8Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type_TBD-9.
        /// </summary>
        internal static string domainValueWW_MA_TYPE_WATER_TBD_9 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_TYPE_WATER_TBD_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type_TBD-9.
        /// </summary>
        internal static string domainValueWW_MA_TYPE_WATER_TBD_9Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_TYPE_WATER_TBD_9Description", resourceCulture);
            }
        }
    }
}
