namespace BELDERIX.IM.CH.Wastewater.DataModel {
    internal partial class DBResources {
        
        internal static string domainValueWW_AD_CO_SP_SET_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_CO_SP_SET_TYPE_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_CO_SP_SET_TYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_CO_SP_SET_TYPE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_CO_SP_SET_TYPE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_CO_SP_SET_TYPE_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_CO_SP_SET_TYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_CO_SP_SET_TYPE_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_CO_SP_SET_TYPE_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_CO_SP_SET_TYPE_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_CO_SP_SET_TYPE_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_CO_SP_SET_TYPE_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_CO_SP_SET_TYPE_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_CO_SP_SET_TYPE_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_CO_SP_SLT_STAB_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_CO_SP_SLT_STAB_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_CO_SP_SLT_STAB_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_CO_SP_SLT_STAB_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_CO_SP_SLT_STAB_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_CO_SP_SLT_STAB_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_CO_SP_SLT_STAB_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_CO_SP_SLT_STAB_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_CO_SP_SLT_STAB_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_CO_SP_SLT_STAB_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_CO_SP_SLT_STAB_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_CO_SP_SLT_STAB_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_CO_SP_SLT_STAB_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_CO_SP_SLT_STAB_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_CO_SP_SLT_STAB_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_CO_SP_SLT_STAB_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_CO_SP_SLT_STAB_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_CO_SP_SLT_STAB_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_CO_SP_SLT_STAB_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_CO_SP_SLT_STAB_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_CO_SP_SLT_STAB_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_CO_SP_SLT_STAB_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_CO_SP_SLT_STAB_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_CO_SP_SLT_STAB_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_CO_SP_SLT_STAB_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_CO_SP_SLT_STAB_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_CO_SP_SLT_STAB_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_CO_SP_SLT_STAB_TBD_7Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_CONTACT_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_CONTACT_TYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_CONTACT_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_CONTACT_TYPE_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_CONTACT_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_CONTACT_TYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_CONTACT_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_CONTACT_TYPE_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_CONTACT_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_CONTACT_TYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_CONTACT_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_CONTACT_TYPE_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_CONTACT_TYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_CONTACT_TYPE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_CONTACT_TYPE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_CONTACT_TYPE_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_CONTACT_TYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_CONTACT_TYPE_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_CONTACT_TYPE_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_CONTACT_TYPE_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_CONTACT_TYPE_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_CONTACT_TYPE_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_CONTACT_TYPE_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_CONTACT_TYPE_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_CONTACT_TYPE_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_CONTACT_TYPE_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_CONTACT_TYPE_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_CONTACT_TYPE_TBD_7Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_CONTACT_TYPE_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_CONTACT_TYPE_TBD_8", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_CONTACT_TYPE_TBD_8Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_CONTACT_TYPE_TBD_8Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_DS_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_DS_TYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_DS_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_DS_TYPE_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_DS_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_DS_TYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_DS_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_DS_TYPE_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_DS_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_DS_TYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_DS_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_DS_TYPE_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_DS_TYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_DS_TYPE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_DS_TYPE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_DS_TYPE_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_DS_TYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_DS_TYPE_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_DS_TYPE_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_DS_TYPE_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_DS_TYPE_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_DS_TYPE_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_DS_TYPE_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_DS_TYPE_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_GWZ_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_GWZ_TYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_GWZ_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_GWZ_TYPE_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_GWZ_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_GWZ_TYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_GWZ_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_GWZ_TYPE_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_GWZ_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_GWZ_TYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_GWZ_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_GWZ_TYPE_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_GWZ_TYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_GWZ_TYPE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_GWZ_TYPE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_GWZ_TYPE_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_MUTATION_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_MUTATION_TYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_MUTATION_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_MUTATION_TYPE_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_MUTATION_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_MUTATION_TYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_MUTATION_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_MUTATION_TYPE_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_MUTATION_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_MUTATION_TYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_MUTATION_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_MUTATION_TYPE_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_OU_HY_PUMP_REGIME_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_OU_HY_PUMP_REGIME_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_OU_HY_PUMP_REGIME_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_OU_HY_PUMP_REGIME_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_OU_HY_PUMP_REGIME_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_OU_HY_PUMP_REGIME_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_OU_HY_PUMP_REGIME_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_OU_HY_PUMP_REGIME_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_OU_HY_PUMP_REGIME_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_OU_HY_PUMP_REGIME_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_OU_HY_PUMP_REGIME_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_OU_HY_PUMP_REGIME_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_OU_HY_PUMP_REGIME_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_OU_HY_PUMP_REGIME_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_OU_HY_PUMP_REGIME_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_OU_HY_PUMP_REGIME_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_OU_HY_PUMP_REGIME_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_OU_HY_PUMP_REGIME_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_OU_HY_PUMP_REGIME_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_OU_HY_PUMP_REGIME_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_OU_HY_STATE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_OU_HY_STATE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_OU_HY_STATE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_OU_HY_STATE_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_OU_HY_STATE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_OU_HY_STATE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_OU_HY_STATE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_OU_HY_STATE_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_OU_HY_STATE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_OU_HY_STATE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_OU_HY_STATE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_OU_HY_STATE_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_OU_HY_WEIR_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_OU_HY_WEIR_TYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_OU_HY_WEIR_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_OU_HY_WEIR_TYPE_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_OU_HY_WEIR_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_OU_HY_WEIR_TYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_OU_HY_WEIR_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_OU_HY_WEIR_TYPE_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_OU_HY_WEIR_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_OU_HY_WEIR_TYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_OU_HY_WEIR_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_OU_HY_WEIR_TYPE_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_OU_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_OU_TYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_OU_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_OU_TYPE_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_OU_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_OU_TYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_OU_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_OU_TYPE_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_OU_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_OU_TYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_OU_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_OU_TYPE_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_PA_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_PA_TYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_PA_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_PA_TYPE_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_PA_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_PA_TYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_PA_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_PA_TYPE_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_PA_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_PA_TYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_PA_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_PA_TYPE_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_PA_TYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_PA_TYPE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_PA_TYPE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_PA_TYPE_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_PA_TYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_PA_TYPE_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_PA_TYPE_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_PA_TYPE_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_PA_TYPE_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_PA_TYPE_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_PA_TYPE_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_PA_TYPE_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_SA_POSSIBILITY_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_SA_POSSIBILITY_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_SA_POSSIBILITY_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_SA_POSSIBILITY_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_SA_POSSIBILITY_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_SA_POSSIBILITY_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_SA_POSSIBILITY_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_SA_POSSIBILITY_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_SA_POSSIBILITY_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_SA_POSSIBILITY_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_SA_POSSIBILITY_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_SA_POSSIBILITY_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_SA_POSSIBILITY_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_SA_POSSIBILITY_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_SA_POSSIBILITY_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_SA_POSSIBILITY_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_SA_POSSIBILITY_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_SA_POSSIBILITY_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_SA_POSSIBILITY_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_SA_POSSIBILITY_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_SA_POSSIBILITY_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_SA_POSSIBILITY_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_SA_POSSIBILITY_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_SA_POSSIBILITY_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_SEW_PLANT_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_SEW_PLANT_TYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_SEW_PLANT_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_SEW_PLANT_TYPE_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_SEW_PLANT_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_SEW_PLANT_TYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_SEW_PLANT_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_SEW_PLANT_TYPE_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_SEW_PLANT_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_SEW_PLANT_TYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_SEW_PLANT_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_SEW_PLANT_TYPE_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_SEW_PLANT_TYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_SEW_PLANT_TYPE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_SEW_PLANT_TYPE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_SEW_PLANT_TYPE_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_SEW_PLANT_TYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_SEW_PLANT_TYPE_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_SEW_PLANT_TYPE_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_SEW_PLANT_TYPE_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_SEW_PLANT_TYPE_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_SEW_PLANT_TYPE_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_SEW_PLANT_TYPE_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_SEW_PLANT_TYPE_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_SEW_PLANT_TYPE_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_SEW_PLANT_TYPE_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_SEW_PLANT_TYPE_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_SEW_PLANT_TYPE_TBD_7Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_SEW_PLANT_TYPE_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_SEW_PLANT_TYPE_TBD_8", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_SEW_PLANT_TYPE_TBD_8Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_SEW_PLANT_TYPE_TBD_8Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_SEW_PLANT_TYPE_TBD_9 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_SEW_PLANT_TYPE_TBD_9", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_SEW_PLANT_TYPE_TBD_9Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_SEW_PLANT_TYPE_TBD_9Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_WPA_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_WPA_TYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_WPA_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_WPA_TYPE_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_WPA_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_WPA_TYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_WPA_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_WPA_TYPE_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_WPA_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_WPA_TYPE_TBD_3", resourceCulture);
            }
        }
    }
}
