namespace BELDERIX.IM.CH.Wastewater.DataModel {
    internal partial class DBResources {
        
        internal static string domainValueWW_AD_WPA_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_WPA_TYPE_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_WPA_TYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_WPA_TYPE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_WPA_TYPE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_WPA_TYPE_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_WPA_TYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_WPA_TYPE_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_WPA_TYPE_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_WPA_TYPE_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_WPA_TYPE_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_WPA_TYPE_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_WPA_TYPE_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_WPA_TYPE_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_WPA_TYPE_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_WPA_TYPE_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_WPA_TYPE_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_WPA_TYPE_TBD_7Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_WPA_TYPE_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueWW_AD_WPA_TYPE_TBD_8", resourceCulture);
            }
        }
        
        internal static string domainValueWW_AD_WPA_TYPE_TBD_8Description {
            get {
                return ResourceManager.GetString("domainValueWW_AD_WPA_TYPE_TBD_8Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CN_IA_ATTACHMENT_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_CN_IA_ATTACHMENT_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CN_IA_ATTACHMENT_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_CN_IA_ATTACHMENT_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CN_IA_ATTACHMENT_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_CN_IA_ATTACHMENT_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CN_IA_ATTACHMENT_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_CN_IA_ATTACHMENT_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CN_IA_ATTACHMENT_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_CN_IA_ATTACHMENT_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CN_IA_ATTACHMENT_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_CN_IA_ATTACHMENT_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CN_IA_ATTACHMENT_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_CN_IA_ATTACHMENT_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CN_IA_ATTACHMENT_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_CN_IA_ATTACHMENT_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CN_IA_ATTACHMENT_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_CN_IA_ATTACHMENT_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CN_IA_ATTACHMENT_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_CN_IA_ATTACHMENT_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CN_IA_ATTACHMENT_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_CN_IA_ATTACHMENT_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CN_IA_ATTACHMENT_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_CN_IA_ATTACHMENT_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CN_IA_FUNCTION_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_CN_IA_FUNCTION_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CN_IA_FUNCTION_TBD_10 {
            get {
                return ResourceManager.GetString("domainValueWW_CN_IA_FUNCTION_TBD_10", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CN_IA_FUNCTION_TBD_10Description {
            get {
                return ResourceManager.GetString("domainValueWW_CN_IA_FUNCTION_TBD_10Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CN_IA_FUNCTION_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_CN_IA_FUNCTION_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CN_IA_FUNCTION_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_CN_IA_FUNCTION_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CN_IA_FUNCTION_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_CN_IA_FUNCTION_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CN_IA_FUNCTION_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_CN_IA_FUNCTION_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CN_IA_FUNCTION_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_CN_IA_FUNCTION_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CN_IA_FUNCTION_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_CN_IA_FUNCTION_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CN_IA_FUNCTION_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_CN_IA_FUNCTION_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CN_IA_FUNCTION_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_CN_IA_FUNCTION_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CN_IA_FUNCTION_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_CN_IA_FUNCTION_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CN_IA_FUNCTION_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_CN_IA_FUNCTION_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CN_IA_FUNCTION_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_CN_IA_FUNCTION_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CN_IA_FUNCTION_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_CN_IA_FUNCTION_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CN_IA_FUNCTION_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueWW_CN_IA_FUNCTION_TBD_7Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CN_IA_FUNCTION_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueWW_CN_IA_FUNCTION_TBD_8", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CN_IA_FUNCTION_TBD_8Description {
            get {
                return ResourceManager.GetString("domainValueWW_CN_IA_FUNCTION_TBD_8Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CN_IA_FUNCTION_TBD_9 {
            get {
                return ResourceManager.GetString("domainValueWW_CN_IA_FUNCTION_TBD_9", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CN_IA_FUNCTION_TBD_9Description {
            get {
                return ResourceManager.GetString("domainValueWW_CN_IA_FUNCTION_TBD_9Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CONDITION_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_CONDITION_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CONDITION_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_CONDITION_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CONDITION_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_CONDITION_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CONDITION_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_CONDITION_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CONDITION_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_CONDITION_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CONDITION_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_CONDITION_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CONDITION_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_CONDITION_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CONDITION_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_CONDITION_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CONDITION_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_CONDITION_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CONDITION_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_CONDITION_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CONDITION_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_CONDITION_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_CONDITION_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_CONDITION_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DA_DRAIN_SYSTEM_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_DA_DRAIN_SYSTEM_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DA_DRAIN_SYSTEM_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_DA_DRAIN_SYSTEM_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DA_DRAIN_SYSTEM_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_DA_DRAIN_SYSTEM_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DA_DRAIN_SYSTEM_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_DA_DRAIN_SYSTEM_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DA_DRAIN_SYSTEM_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_DA_DRAIN_SYSTEM_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DA_DRAIN_SYSTEM_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_DA_DRAIN_SYSTEM_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DA_DRAIN_SYSTEM_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_DA_DRAIN_SYSTEM_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DA_DRAIN_SYSTEM_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_DA_DRAIN_SYSTEM_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DA_DRAIN_SYSTEM_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_DA_DRAIN_SYSTEM_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DA_DRAIN_SYSTEM_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_DA_DRAIN_SYSTEM_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DA_DRAIN_SYSTEM_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_DA_DRAIN_SYSTEM_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DA_DRAIN_SYSTEM_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_DA_DRAIN_SYSTEM_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DA_DRAIN_SYSTEM_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_DA_DRAIN_SYSTEM_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DA_DRAIN_SYSTEM_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueWW_DA_DRAIN_SYSTEM_TBD_7Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DA_DRAIN_SYSTEM_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueWW_DA_DRAIN_SYSTEM_TBD_8", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DA_DRAIN_SYSTEM_TBD_8Description {
            get {
                return ResourceManager.GetString("domainValueWW_DA_DRAIN_SYSTEM_TBD_8Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DA_DRAIN_SYSTEM_TBD_9 {
            get {
                return ResourceManager.GetString("domainValueWW_DA_DRAIN_SYSTEM_TBD_9", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DA_DRAIN_SYSTEM_TBD_9Description {
            get {
                return ResourceManager.GetString("domainValueWW_DA_DRAIN_SYSTEM_TBD_9Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DA_STATE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_DA_STATE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DA_STATE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_DA_STATE_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DA_STATE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_DA_STATE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DA_STATE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_DA_STATE_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DA_STATE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_DA_STATE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DA_STATE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_DA_STATE_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DA_STATE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_DA_STATE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DA_STATE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_DA_STATE_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DA_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_DA_TYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DA_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_DA_TYPE_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DA_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_DA_TYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DA_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_DA_TYPE_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DA_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_DA_TYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DA_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_DA_TYPE_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DA_TYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_DA_TYPE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DA_TYPE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_DA_TYPE_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DA_YESNO_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_DA_YESNO_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DA_YESNO_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_DA_YESNO_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DA_YESNO_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_DA_YESNO_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DA_YESNO_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_DA_YESNO_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DA_YESNO_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_DA_YESNO_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DA_YESNO_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_DA_YESNO_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_CON_SEW_PLANT_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_CON_SEW_PLANT_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_CON_SEW_PLANT_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_CON_SEW_PLANT_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_CON_SEW_PLANT_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_CON_SEW_PLANT_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_CON_SEW_PLANT_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_CON_SEW_PLANT_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_CON_SEW_PLANT_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_CON_SEW_PLANT_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_CON_SEW_PLANT_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_CON_SEW_PLANT_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_CONN_DUTY_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_CONN_DUTY_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_CONN_DUTY_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_CONN_DUTY_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_CONN_DUTY_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_CONN_DUTY_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_CONN_DUTY_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_CONN_DUTY_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_CONN_DUTY_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_CONN_DUTY_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_CONN_DUTY_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_CONN_DUTY_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_DRAI_SYS_PLAN_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_DRAI_SYS_PLAN_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_DRAI_SYS_PLAN_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_DRAI_SYS_PLAN_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_DRAI_SYS_PLAN_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_DRAI_SYS_PLAN_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_DRAI_SYS_PLAN_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_DRAI_SYS_PLAN_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_DRAI_SYS_PLAN_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_DRAI_SYS_PLAN_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_DRAI_SYS_PLAN_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_DRAI_SYS_PLAN_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_DRINK_WAT_OTH_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_DRINK_WAT_OTH_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_DRINK_WAT_OTH_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_DRINK_WAT_OTH_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_DRINK_WAT_OTH_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_DRINK_WAT_OTH_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_DRINK_WAT_OTH_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_DRINK_WAT_OTH_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_DRINK_WAT_OTH_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_DRINK_WAT_OTH_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_DRINK_WAT_OTH_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_DRINK_WAT_OTH_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_DRINK_WAT_OTH_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_DRINK_WAT_OTH_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_DRINK_WAT_OTH_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_DRINK_WAT_OTH_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_DRINK_WAT_OTH_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_DRINK_WAT_OTH_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_DRINK_WAT_OTH_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_DRINK_WAT_OTH_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_DRINK_WAT_SUP_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_DRINK_WAT_SUP_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_DRINK_WAT_SUP_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_DRINK_WAT_SUP_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_DRINK_WAT_SUP_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_DRINK_WAT_SUP_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_DRINK_WAT_SUP_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_DRINK_WAT_SUP_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_DRINK_WAT_SUP_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_DRINK_WAT_SUP_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_DRINK_WAT_SUP_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_DRINK_WAT_SUP_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_FUNCTION_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_FUNCTION_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_FUNCTION_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_FUNCTION_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_FUNCTION_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_FUNCTION_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_FUNCTION_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_FUNCTION_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_FUNCTION_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_FUNCTION_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_FUNCTION_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_FUNCTION_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_FUNCTION_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_FUNCTION_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_FUNCTION_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_FUNCTION_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_FUNCTION_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_FUNCTION_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_FUNCTION_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_FUNCTION_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_FUNCTION_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_FUNCTION_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_FUNCTION_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_FUNCTION_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_DI_BG_POW_CONN_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_DI_BG_POW_CONN_TBD_1", resourceCulture);
            }
        }
    }
}
