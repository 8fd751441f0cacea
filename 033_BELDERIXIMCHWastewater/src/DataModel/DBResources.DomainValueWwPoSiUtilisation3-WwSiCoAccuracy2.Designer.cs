namespace BELDERIX.IM.CH.Wastewater.DataModel {
    internal partial class DBResources {

        internal static string domainValueWW_PO_SI_UTILISATION_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_SI_UTILISATION_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_SW_FUNCTION_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_SW_FUNCTION_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_SW_FUNCTION_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_SW_FUNCTION_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_SW_FUNCTION_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_SW_FUNCTION_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_SW_FUNCTION_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_SW_FUNCTION_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_SW_FUNCTION_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_SW_FUNCTION_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_SW_FUNCTION_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_SW_FUNCTION_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_SW_FUNCTION_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_SW_FUNCTION_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_SW_FUNCTION_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_SW_FUNCTION_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_SW_FUNCTION_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_SW_FUNCTION_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_SW_FUNCTION_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_SW_FUNCTION_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_SW_FUNCTION_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_SW_FUNCTION_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_SW_FUNCTION_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_SW_FUNCTION_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_SW_FUNCTION_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_SW_FUNCTION_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_SW_FUNCTION_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_SW_FUNCTION_TBD_7Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_SW_FUNCTION_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_SW_FUNCTION_TBD_8", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_SW_FUNCTION_TBD_8Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_SW_FUNCTION_TBD_8Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_SW_FUNCTION_TBD_9 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_SW_FUNCTION_TBD_9", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_SW_FUNCTION_TBD_9Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_SW_FUNCTION_TBD_9Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_SW_MONITORING_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_SW_MONITORING_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_SW_MONITORING_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_SW_MONITORING_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_SW_MONITORING_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_SW_MONITORING_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_SW_MONITORING_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_SW_MONITORING_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_SW_MONITORING_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_SW_MONITORING_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_SW_MONITORING_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_SW_MONITORING_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_SW_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_SW_TYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_SW_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_SW_TYPE_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_SW_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_SW_TYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_SW_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_SW_TYPE_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_SW_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_SW_TYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_SW_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_SW_TYPE_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_SW_TYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_SW_TYPE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_SW_TYPE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_SW_TYPE_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_SW_TYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_SW_TYPE_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_SW_TYPE_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_SW_TYPE_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_SW_TYPE_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_SW_TYPE_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_SW_TYPE_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_SW_TYPE_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_SW_TYPE_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_SW_TYPE_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_SW_TYPE_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_SW_TYPE_TBD_7Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_SW_TYPE_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_SW_TYPE_TBD_8", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_SW_TYPE_TBD_8Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_SW_TYPE_TBD_8Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_TYPE_USER_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_TYPE_USER_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_TYPE_USER_TBD_10 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_TYPE_USER_TBD_10", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_TYPE_USER_TBD_10Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_TYPE_USER_TBD_10Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_TYPE_USER_TBD_11 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_TYPE_USER_TBD_11", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_TYPE_USER_TBD_11Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_TYPE_USER_TBD_11Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_TYPE_USER_TBD_12 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_TYPE_USER_TBD_12", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_TYPE_USER_TBD_12Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_TYPE_USER_TBD_12Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_TYPE_USER_TBD_13 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_TYPE_USER_TBD_13", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_TYPE_USER_TBD_13Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_TYPE_USER_TBD_13Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_TYPE_USER_TBD_14 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_TYPE_USER_TBD_14", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_TYPE_USER_TBD_14Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_TYPE_USER_TBD_14Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_TYPE_USER_TBD_15 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_TYPE_USER_TBD_15", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_TYPE_USER_TBD_15Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_TYPE_USER_TBD_15Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_TYPE_USER_TBD_16 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_TYPE_USER_TBD_16", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_TYPE_USER_TBD_16Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_TYPE_USER_TBD_16Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_TYPE_USER_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_TYPE_USER_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_TYPE_USER_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_TYPE_USER_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_TYPE_USER_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_TYPE_USER_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_TYPE_USER_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_TYPE_USER_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_TYPE_USER_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_TYPE_USER_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_TYPE_USER_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_TYPE_USER_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_TYPE_USER_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_TYPE_USER_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_TYPE_USER_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_TYPE_USER_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_TYPE_USER_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_TYPE_USER_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_TYPE_USER_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_TYPE_USER_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_TYPE_USER_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_TYPE_USER_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_TYPE_USER_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_TYPE_USER_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_TYPE_USER_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_TYPE_USER_TBD_7Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_TYPE_USER_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_TYPE_USER_TBD_8", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_TYPE_USER_TBD_8Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_TYPE_USER_TBD_8Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_TYPE_USER_TBD_9 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_TYPE_USER_TBD_9", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_TYPE_USER_TBD_9Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_TYPE_USER_TBD_9Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_RENOVATION_DEMAND_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_RENOVATION_DEMAND_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_RENOVATION_DEMAND_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_RENOVATION_DEMAND_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_RENOVATION_DEMAND_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_RENOVATION_DEMAND_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_RENOVATION_DEMAND_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_RENOVATION_DEMAND_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_RENOVATION_DEMAND_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_RENOVATION_DEMAND_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_RENOVATION_DEMAND_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_RENOVATION_DEMAND_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_RENOVATION_DEMAND_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_RENOVATION_DEMAND_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_RENOVATION_DEMAND_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_RENOVATION_DEMAND_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_RENOVATION_DEMAND_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_RENOVATION_DEMAND_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_RENOVATION_DEMAND_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_RENOVATION_DEMAND_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_RENOVATION_DEMAND_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_RENOVATION_DEMAND_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_RENOVATION_DEMAND_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_RENOVATION_DEMAND_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_ACCESS_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_ACCESS_TYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_ACCESS_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_ACCESS_TYPE_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_ACCESS_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_ACCESS_TYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_ACCESS_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_ACCESS_TYPE_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_ACCESS_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_ACCESS_TYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_ACCESS_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_ACCESS_TYPE_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_ACCESS_TYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_ACCESS_TYPE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_ACCESS_TYPE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_ACCESS_TYPE_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_ACCESS_TYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_ACCESS_TYPE_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_ACCESS_TYPE_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_ACCESS_TYPE_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_ACCESS_TYPE_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_ACCESS_TYPE_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_ACCESS_TYPE_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_ACCESS_TYPE_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_ACCESS_TYPE_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_ACCESS_TYPE_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_ACCESS_TYPE_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_ACCESS_TYPE_TBD_7Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_ACCESS_TYPE_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_ACCESS_TYPE_TBD_8", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_ACCESS_TYPE_TBD_8Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_ACCESS_TYPE_TBD_8Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_ACCESS_TYPE_TBD_9 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_ACCESS_TYPE_TBD_9", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_ACCESS_TYPE_TBD_9Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_ACCESS_TYPE_TBD_9Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_BC_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_BC_TYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_BC_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_BC_TYPE_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_BC_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_BC_TYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_BC_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_BC_TYPE_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_BC_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_BC_TYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_BC_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_BC_TYPE_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_BC_TYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_BC_TYPE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_BC_TYPE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_BC_TYPE_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_BC_TYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_BC_TYPE_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_BC_TYPE_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_BC_TYPE_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_BC_TYPE_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_BC_TYPE_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_BC_TYPE_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_BC_TYPE_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_BC_TYPE_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_BC_TYPE_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_BC_TYPE_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_BC_TYPE_TBD_7Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_BC_TYPE_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_BC_TYPE_TBD_8", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_BC_TYPE_TBD_8Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_BC_TYPE_TBD_8Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_BC_TYPE_TBD_9 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_BC_TYPE_TBD_9", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_BC_TYPE_TBD_9Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_BC_TYPE_TBD_9Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_BE_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_BE_TYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_BE_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_BE_TYPE_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_BE_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_BE_TYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_BE_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_BE_TYPE_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_BE_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_BE_TYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_BE_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_BE_TYPE_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_BE_TYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_BE_TYPE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_BE_TYPE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_BE_TYPE_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_BE_TYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_BE_TYPE_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_BE_TYPE_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_BE_TYPE_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_BE_TYPE_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_BE_TYPE_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_BE_TYPE_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_BE_TYPE_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_BW_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_BW_TYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_BW_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_BW_TYPE_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_BW_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_BW_TYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_BW_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_BW_TYPE_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_BW_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_BW_TYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_BW_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_BW_TYPE_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_BW_TYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_BW_TYPE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_BW_TYPE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_BW_TYPE_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_BW_TYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_BW_TYPE_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_BW_TYPE_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_BW_TYPE_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_CO_ACCURACY_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_CO_ACCURACY_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_CO_ACCURACY_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_CO_ACCURACY_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_CO_ACCURACY_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_SI_CO_ACCURACY_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_SI_CO_ACCURACY_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_SI_CO_ACCURACY_TBD_2Description", resourceCulture);
            }
        }
    }
}
