namespace BELDERIX.IM.CH.Wastewater.DataModel {
    internal partial class DBResources {
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_1.
        /// </summary>
        internal static string domainValueWW_SI_SR_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_SR_TYPE_TBD_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_1.
        /// </summary>
        internal static string domainValueWW_SI_SR_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_SR_TYPE_TBD_1Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_2.
        /// </summary>
        internal static string domainValueWW_SI_SR_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_SR_TYPE_TBD_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_2.
        /// </summary>
        internal static string domainValueWW_SI_SR_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_SR_TYPE_TBD_2Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_3.
        /// </summary>
        internal static string domainValueWW_SI_SR_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_SR_TYPE_TBD_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_3.
        /// </summary>
        internal static string domainValueWW_SI_SR_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_SR_TYPE_TBD_3Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_4.
        /// </summary>
        internal static string domainValueWW_SI_SR_TYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_SR_TYPE_TBD_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_4.
        /// </summary>
        internal static string domainValueWW_SI_SR_TYPE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_SR_TYPE_TBD_4Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_5.
        /// </summary>
        internal static string domainValueWW_SI_SR_TYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_SR_TYPE_TBD_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_5.
        /// </summary>
        internal static string domainValueWW_SI_SR_TYPE_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_SR_TYPE_TBD_5Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_6.
        /// </summary>
        internal static string domainValueWW_SI_SR_TYPE_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_SR_TYPE_TBD_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_6.
        /// </summary>
        internal static string domainValueWW_SI_SR_TYPE_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_SR_TYPE_TBD_6Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_7.
        /// </summary>
        internal static string domainValueWW_SI_SR_TYPE_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_SR_TYPE_TBD_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_7.
        /// </summary>
        internal static string domainValueWW_SI_SR_TYPE_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_SR_TYPE_TBD_7Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_8.
        /// </summary>
        internal static string domainValueWW_SI_SR_TYPE_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_SR_TYPE_TBD_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_8.
        /// </summary>
        internal static string domainValueWW_SI_SR_TYPE_TBD_8Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_SR_TYPE_TBD_8Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_1.
        /// </summary>
        internal static string domainValueWW_SI_TO_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_TO_TYPE_TBD_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_1.
        /// </summary>
        internal static string domainValueWW_SI_TO_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_TO_TYPE_TBD_1Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_2.
        /// </summary>
        internal static string domainValueWW_SI_TO_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_TO_TYPE_TBD_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_2.
        /// </summary>
        internal static string domainValueWW_SI_TO_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_TO_TYPE_TBD_2Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_3.
        /// </summary>
        internal static string domainValueWW_SI_TO_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_TO_TYPE_TBD_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_3.
        /// </summary>
        internal static string domainValueWW_SI_TO_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_TO_TYPE_TBD_3Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_4.
        /// </summary>
        internal static string domainValueWW_SI_TO_TYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_TO_TYPE_TBD_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_4.
        /// </summary>
        internal static string domainValueWW_SI_TO_TYPE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_TO_TYPE_TBD_4Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_5.
        /// </summary>
        internal static string domainValueWW_SI_TO_TYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_TO_TYPE_TBD_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_5.
        /// </summary>
        internal static string domainValueWW_SI_TO_TYPE_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_TO_TYPE_TBD_5Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_1.
        /// </summary>
        internal static string domainValueWW_UTILISATION_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_UTILISATION_TBD_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_1.
        /// </summary>
        internal static string domainValueWW_UTILISATION_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_UTILISATION_TBD_1Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_2.
        /// </summary>
        internal static string domainValueWW_UTILISATION_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_UTILISATION_TBD_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_2.
        /// </summary>
        internal static string domainValueWW_UTILISATION_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_UTILISATION_TBD_2Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_3.
        /// </summary>
        internal static string domainValueWW_UTILISATION_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_UTILISATION_TBD_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_3.
        /// </summary>
        internal static string domainValueWW_UTILISATION_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_UTILISATION_TBD_3Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_4.
        /// </summary>
        internal static string domainValueWW_UTILISATION_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_UTILISATION_TBD_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_4.
        /// </summary>
        internal static string domainValueWW_UTILISATION_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_UTILISATION_TBD_4Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_5.
        /// </summary>
        internal static string domainValueWW_UTILISATION_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_UTILISATION_TBD_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_5.
        /// </summary>
        internal static string domainValueWW_UTILISATION_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_UTILISATION_TBD_5Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_6.
        /// </summary>
        internal static string domainValueWW_UTILISATION_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_UTILISATION_TBD_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_6.
        /// </summary>
        internal static string domainValueWW_UTILISATION_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_UTILISATION_TBD_6Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_7.
        /// </summary>
        internal static string domainValueWW_UTILISATION_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_UTILISATION_TBD_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_7.
        /// </summary>
        internal static string domainValueWW_UTILISATION_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueWW_UTILISATION_TBD_7Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_8.
        /// </summary>
        internal static string domainValueWW_UTILISATION_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueWW_UTILISATION_TBD_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_8.
        /// </summary>
        internal static string domainValueWW_UTILISATION_TBD_8Description {
            get {
                return ResourceManager.GetString("domainValueWW_UTILISATION_TBD_8Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_9.
        /// </summary>
        internal static string domainValueWW_UTILISATION_TBD_9 {
            get {
                return ResourceManager.GetString("domainValueWW_UTILISATION_TBD_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_9.
        /// </summary>
        internal static string domainValueWW_UTILISATION_TBD_9Description {
            get {
                return ResourceManager.GetString("domainValueWW_UTILISATION_TBD_9Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_1.
        /// </summary>
        internal static string domainValueWW_WA_BED_CONST_LEVEL_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_BED_CONST_LEVEL_TBD_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_1.
        /// </summary>
        internal static string domainValueWW_WA_BED_CONST_LEVEL_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_BED_CONST_LEVEL_TBD_1Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_2.
        /// </summary>
        internal static string domainValueWW_WA_BED_CONST_LEVEL_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_BED_CONST_LEVEL_TBD_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_2.
        /// </summary>
        internal static string domainValueWW_WA_BED_CONST_LEVEL_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_BED_CONST_LEVEL_TBD_2Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_3.
        /// </summary>
        internal static string domainValueWW_WA_BED_CONST_LEVEL_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_BED_CONST_LEVEL_TBD_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_3.
        /// </summary>
        internal static string domainValueWW_WA_BED_CONST_LEVEL_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_BED_CONST_LEVEL_TBD_3Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_4.
        /// </summary>
        internal static string domainValueWW_WA_BED_CONST_LEVEL_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_BED_CONST_LEVEL_TBD_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_4.
        /// </summary>
        internal static string domainValueWW_WA_BED_CONST_LEVEL_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_BED_CONST_LEVEL_TBD_4Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_5.
        /// </summary>
        internal static string domainValueWW_WA_BED_CONST_LEVEL_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_BED_CONST_LEVEL_TBD_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_5.
        /// </summary>
        internal static string domainValueWW_WA_BED_CONST_LEVEL_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_BED_CONST_LEVEL_TBD_5Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_6.
        /// </summary>
        internal static string domainValueWW_WA_BED_CONST_LEVEL_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_BED_CONST_LEVEL_TBD_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_6.
        /// </summary>
        internal static string domainValueWW_WA_BED_CONST_LEVEL_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_BED_CONST_LEVEL_TBD_6Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_7.
        /// </summary>
        internal static string domainValueWW_WA_BED_CONST_LEVEL_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_BED_CONST_LEVEL_TBD_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_7.
        /// </summary>
        internal static string domainValueWW_WA_BED_CONST_LEVEL_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_BED_CONST_LEVEL_TBD_7Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_1.
        /// </summary>
        internal static string domainValueWW_WA_BED_CONST_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_BED_CONST_TYPE_TBD_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_1.
        /// </summary>
        internal static string domainValueWW_WA_BED_CONST_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_BED_CONST_TYPE_TBD_1Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_2.
        /// </summary>
        internal static string domainValueWW_WA_BED_CONST_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_BED_CONST_TYPE_TBD_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_2.
        /// </summary>
        internal static string domainValueWW_WA_BED_CONST_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_BED_CONST_TYPE_TBD_2Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_3.
        /// </summary>
        internal static string domainValueWW_WA_BED_CONST_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_BED_CONST_TYPE_TBD_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_3.
        /// </summary>
        internal static string domainValueWW_WA_BED_CONST_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_BED_CONST_TYPE_TBD_3Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_4.
        /// </summary>
        internal static string domainValueWW_WA_BED_CONST_TYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_BED_CONST_TYPE_TBD_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_4.
        /// </summary>
        internal static string domainValueWW_WA_BED_CONST_TYPE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_BED_CONST_TYPE_TBD_4Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_5.
        /// </summary>
        internal static string domainValueWW_WA_BED_CONST_TYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_BED_CONST_TYPE_TBD_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_5.
        /// </summary>
        internal static string domainValueWW_WA_BED_CONST_TYPE_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_BED_CONST_TYPE_TBD_5Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_6.
        /// </summary>
        internal static string domainValueWW_WA_BED_CONST_TYPE_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_BED_CONST_TYPE_TBD_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_6.
        /// </summary>
        internal static string domainValueWW_WA_BED_CONST_TYPE_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_BED_CONST_TYPE_TBD_6Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_1.
        /// </summary>
        internal static string domainValueWW_WA_BED_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_BED_TYPE_TBD_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_1.
        /// </summary>
        internal static string domainValueWW_WA_BED_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_BED_TYPE_TBD_1Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_2.
        /// </summary>
        internal static string domainValueWW_WA_BED_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_BED_TYPE_TBD_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_2.
        /// </summary>
        internal static string domainValueWW_WA_BED_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_BED_TYPE_TBD_2Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_3.
        /// </summary>
        internal static string domainValueWW_WA_BED_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_BED_TYPE_TBD_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_3.
        /// </summary>
        internal static string domainValueWW_WA_BED_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_BED_TYPE_TBD_3Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TDB_1.
        /// </summary>
        internal static string domainValueWW_WA_CATCHMENT_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CATCHMENT_TYPE_TBD_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TDB_1.
        /// </summary>
        internal static string domainValueWW_WA_CATCHMENT_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CATCHMENT_TYPE_TBD_1Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TDB_2.
        /// </summary>
        internal static string domainValueWW_WA_CATCHMENT_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CATCHMENT_TYPE_TBD_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TDB_2.
        /// </summary>
        internal static string domainValueWW_WA_CATCHMENT_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CATCHMENT_TYPE_TBD_2Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TDB_3.
        /// </summary>
        internal static string domainValueWW_WA_CATCHMENT_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CATCHMENT_TYPE_TBD_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TDB_3.
        /// </summary>
        internal static string domainValueWW_WA_CATCHMENT_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CATCHMENT_TYPE_TBD_3Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_1.
        /// </summary>
        internal static string domainValueWW_WA_CO_BARRAGE_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_BARRAGE_TYPE_TBD_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_1.
        /// </summary>
        internal static string domainValueWW_WA_CO_BARRAGE_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_BARRAGE_TYPE_TBD_1Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_2.
        /// </summary>
        internal static string domainValueWW_WA_CO_BARRAGE_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_BARRAGE_TYPE_TBD_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_2.
        /// </summary>
        internal static string domainValueWW_WA_CO_BARRAGE_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_BARRAGE_TYPE_TBD_2Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_3.
        /// </summary>
        internal static string domainValueWW_WA_CO_BARRAGE_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_BARRAGE_TYPE_TBD_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_3.
        /// </summary>
        internal static string domainValueWW_WA_CO_BARRAGE_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_BARRAGE_TYPE_TBD_3Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_4.
        /// </summary>
        internal static string domainValueWW_WA_CO_BARRAGE_TYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_BARRAGE_TYPE_TBD_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_4.
        /// </summary>
        internal static string domainValueWW_WA_CO_BARRAGE_TYPE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_BARRAGE_TYPE_TBD_4Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_5.
        /// </summary>
        internal static string domainValueWW_WA_CO_BARRAGE_TYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_BARRAGE_TYPE_TBD_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_5.
        /// </summary>
        internal static string domainValueWW_WA_CO_BARRAGE_TYPE_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_BARRAGE_TYPE_TBD_5Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_1.
        /// </summary>
        internal static string domainValueWW_WA_CO_CHUTE_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_CHUTE_TYPE_TBD_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_1.
        /// </summary>
        internal static string domainValueWW_WA_CO_CHUTE_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_CHUTE_TYPE_TBD_1Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_2.
        /// </summary>
        internal static string domainValueWW_WA_CO_CHUTE_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_CHUTE_TYPE_TBD_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_2.
        /// </summary>
        internal static string domainValueWW_WA_CO_CHUTE_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_CHUTE_TYPE_TBD_2Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_3.
        /// </summary>
        internal static string domainValueWW_WA_CO_CHUTE_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_CHUTE_TYPE_TBD_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_3.
        /// </summary>
        internal static string domainValueWW_WA_CO_CHUTE_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_CHUTE_TYPE_TBD_3Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_4.
        /// </summary>
        internal static string domainValueWW_WA_CO_CHUTE_TYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_CHUTE_TYPE_TBD_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_4.
        /// </summary>
        internal static string domainValueWW_WA_CO_CHUTE_TYPE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_CHUTE_TYPE_TBD_4Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_5.
        /// </summary>
        internal static string domainValueWW_WA_CO_CHUTE_TYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_CHUTE_TYPE_TBD_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_5.
        /// </summary>
        internal static string domainValueWW_WA_CO_CHUTE_TYPE_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_CHUTE_TYPE_TBD_5Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_6.
        /// </summary>
        internal static string domainValueWW_WA_CO_CHUTE_TYPE_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_CHUTE_TYPE_TBD_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_6.
        /// </summary>
        internal static string domainValueWW_WA_CO_CHUTE_TYPE_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_CHUTE_TYPE_TBD_6Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_7.
        /// </summary>
        internal static string domainValueWW_WA_CO_CHUTE_TYPE_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_CHUTE_TYPE_TBD_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_7.
        /// </summary>
        internal static string domainValueWW_WA_CO_CHUTE_TYPE_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_CHUTE_TYPE_TBD_7Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_1.
        /// </summary>
        internal static string domainValueWW_WA_CO_DROP_MAT_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_DROP_MAT_TBD_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_1.
        /// </summary>
        internal static string domainValueWW_WA_CO_DROP_MAT_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_DROP_MAT_TBD_1Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_2.
        /// </summary>
        internal static string domainValueWW_WA_CO_DROP_MAT_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_DROP_MAT_TBD_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_2.
        /// </summary>
        internal static string domainValueWW_WA_CO_DROP_MAT_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_DROP_MAT_TBD_2Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_3.
        /// </summary>
        internal static string domainValueWW_WA_CO_DROP_MAT_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_DROP_MAT_TBD_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_3.
        /// </summary>
        internal static string domainValueWW_WA_CO_DROP_MAT_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_DROP_MAT_TBD_3Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_4.
        /// </summary>
        internal static string domainValueWW_WA_CO_DROP_MAT_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_DROP_MAT_TBD_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_4.
        /// </summary>
        internal static string domainValueWW_WA_CO_DROP_MAT_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_DROP_MAT_TBD_4Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_5.
        /// </summary>
        internal static string domainValueWW_WA_CO_DROP_MAT_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_DROP_MAT_TBD_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_5.
        /// </summary>
        internal static string domainValueWW_WA_CO_DROP_MAT_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_DROP_MAT_TBD_5Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_6.
        /// </summary>
        internal static string domainValueWW_WA_CO_DROP_MAT_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_DROP_MAT_TBD_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_6.
        /// </summary>
        internal static string domainValueWW_WA_CO_DROP_MAT_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_DROP_MAT_TBD_6Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_1.
        /// </summary>
        internal static string domainValueWW_WA_CO_DROP_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_DROP_TYPE_TBD_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_1.
        /// </summary>
        internal static string domainValueWW_WA_CO_DROP_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_DROP_TYPE_TBD_1Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_2.
        /// </summary>
        internal static string domainValueWW_WA_CO_DROP_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_DROP_TYPE_TBD_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_2.
        /// </summary>
        internal static string domainValueWW_WA_CO_DROP_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_DROP_TYPE_TBD_2Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_3.
        /// </summary>
        internal static string domainValueWW_WA_CO_DROP_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_DROP_TYPE_TBD_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_3.
        /// </summary>
        internal static string domainValueWW_WA_CO_DROP_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_CO_DROP_TYPE_TBD_3Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_1.
        /// </summary>
        internal static string domainValueWW_WA_SEC_DEADWOOD_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_SEC_DEADWOOD_TBD_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_1.
        /// </summary>
        internal static string domainValueWW_WA_SEC_DEADWOOD_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_SEC_DEADWOOD_TBD_1Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_2.
        /// </summary>
        internal static string domainValueWW_WA_SEC_DEADWOOD_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_SEC_DEADWOOD_TBD_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_2.
        /// </summary>
        internal static string domainValueWW_WA_SEC_DEADWOOD_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_SEC_DEADWOOD_TBD_2Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_3.
        /// </summary>
        internal static string domainValueWW_WA_SEC_DEADWOOD_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_SEC_DEADWOOD_TBD_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_3.
        /// </summary>
        internal static string domainValueWW_WA_SEC_DEADWOOD_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_SEC_DEADWOOD_TBD_3Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_4.
        /// </summary>
        internal static string domainValueWW_WA_SEC_DEADWOOD_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_SEC_DEADWOOD_TBD_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_4.
        /// </summary>
        internal static string domainValueWW_WA_SEC_DEADWOOD_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_SEC_DEADWOOD_TBD_4Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_1.
        /// </summary>
        internal static string domainValueWW_WA_SEC_DEPTH_VAR_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_SEC_DEPTH_VAR_TBD_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_1.
        /// </summary>
        internal static string domainValueWW_WA_SEC_DEPTH_VAR_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_SEC_DEPTH_VAR_TBD_1Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_2.
        /// </summary>
        internal static string domainValueWW_WA_SEC_DEPTH_VAR_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_SEC_DEPTH_VAR_TBD_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_2.
        /// </summary>
        internal static string domainValueWW_WA_SEC_DEPTH_VAR_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_SEC_DEPTH_VAR_TBD_2Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_3.
        /// </summary>
        internal static string domainValueWW_WA_SEC_DEPTH_VAR_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_SEC_DEPTH_VAR_TBD_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_3.
        /// </summary>
        internal static string domainValueWW_WA_SEC_DEPTH_VAR_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_SEC_DEPTH_VAR_TBD_3Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_4.
        /// </summary>
        internal static string domainValueWW_WA_SEC_DEPTH_VAR_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_SEC_DEPTH_VAR_TBD_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_4.
        /// </summary>
        internal static string domainValueWW_WA_SEC_DEPTH_VAR_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_WA_SEC_DEPTH_VAR_TBD_4Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD_1.
        /// </summary>
        internal static string domainValueWW_WA_SEC_ECO_CLASS_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_WA_SEC_ECO_CLASS_TBD_1", resourceCulture);
            }
        }
    }
}
