namespace BELDERIX.IM.CH.Wastewater.DataModel {
    internal partial class DBResources {

        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_78 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_78", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_78Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_78Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_79 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_79", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_79Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_79Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_7Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_8", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_80 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_80", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_80Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_80Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_81 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_81", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_81Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_81Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_82 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_82", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_82Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_82Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_83 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_83", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_83Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_83Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_84 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_84", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_84Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_84Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_85 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_85", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_85Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_85Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_86 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_86", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_86Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_86Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_87 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_87", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_87Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_87Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_88 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_88", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_88Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_88Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_89 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_89", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_89Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_89Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_8Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_8Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_9 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_9", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_90 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_90", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_90Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_90Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_91 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_91", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_91Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_91Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_92 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_92", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_92Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_92Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_93 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_93", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_93Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_93Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_94 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_94", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_94Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_94Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_95 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_95", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_95Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_95Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_96 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_96", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_96Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_96Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_97 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_97", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_97Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_97Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_98 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_98", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_98Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_98Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_99 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_99", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_99Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_99Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_DF_CLASS_TBD_9Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_CLASS_TBD_9Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_DF_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_TYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DF_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_TYPE_TBD_1Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_DF_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_TYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DF_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_TYPE_TBD_2Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_DF_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_TYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DF_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_TYPE_TBD_3Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_DF_TYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_TYPE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DF_TYPE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_TYPE_TBD_4Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_DF_TYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_TYPE_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DF_TYPE_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_TYPE_TBD_5Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_DF_TYPE_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_TYPE_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DF_TYPE_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_TYPE_TBD_6Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_DF_TYPE_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_TYPE_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DF_TYPE_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_TYPE_TBD_7Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_DF_TYPE_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_TYPE_TBD_8", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DF_TYPE_TBD_8Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DF_TYPE_TBD_8Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_SINGLE_CODE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_SINGLE_CODE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_SINGLE_CODE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_SINGLE_CODE_TBD_1Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_SINGLE_CODE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_SINGLE_CODE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_SINGLE_CODE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_SINGLE_CODE_TBD_2Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_SINGLE_CODE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_SINGLE_CODE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_SINGLE_CODE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_SINGLE_CODE_TBD_3Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_SINGLE_CODE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_SINGLE_CODE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_SINGLE_CODE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_SINGLE_CODE_TBD_4Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_SINGLE_CODE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_SINGLE_CODE_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_SINGLE_CODE_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_SINGLE_CODE_TBD_5Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_SINGLE_CODE_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_SINGLE_CODE_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_SINGLE_CODE_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_SINGLE_CODE_TBD_6Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_SURV_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_SURV_TYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_SURV_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_SURV_TYPE_TBD_1Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_SURV_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_SURV_TYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_SURV_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_SURV_TYPE_TBD_2Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_SURV_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_SURV_TYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_SURV_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_SURV_TYPE_TBD_3Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_SURV_TYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_SURV_TYPE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_SURV_TYPE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_SURV_TYPE_TBD_4Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_SURV_TYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_SURV_TYPE_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_SURV_TYPE_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_SURV_TYPE_TBD_5Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_SURV_TYPE_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_SURV_TYPE_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_SURV_TYPE_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_SURV_TYPE_TBD_6Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_SURV_TYPE_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_SURV_TYPE_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_SURV_TYPE_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_SURV_TYPE_TBD_7Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_WEATER_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_WEATER_TYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_WEATER_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_WEATER_TYPE_TBD_1Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_WEATER_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_WEATER_TYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_WEATER_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_WEATER_TYPE_TBD_2Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_WEATER_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_WEATER_TYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_WEATER_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_WEATER_TYPE_TBD_3Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_WEATER_TYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_WEATER_TYPE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_WEATER_TYPE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_WEATER_TYPE_TBD_4Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_WEATER_TYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_WEATER_TYPE_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_WEATER_TYPE_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_WEATER_TYPE_TBD_5Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_IN_WEATER_TYPE_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_WEATER_TYPE_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_WEATER_TYPE_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_WEATER_TYPE_TBD_6Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_INF_AUX_INDIC_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_INF_AUX_INDIC_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_INF_AUX_INDIC_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_INF_AUX_INDIC_TBD_1Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_INF_AUX_INDIC_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_INF_AUX_INDIC_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_INF_AUX_INDIC_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_INF_AUX_INDIC_TBD_2Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_INF_AUX_INDIC_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_INF_AUX_INDIC_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_INF_AUX_INDIC_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_INF_AUX_INDIC_TBD_3Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_INF_AUX_INDIC_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_INF_AUX_INDIC_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_INF_AUX_INDIC_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_INF_AUX_INDIC_TBD_4Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_INF_AUX_INDIC_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_INF_AUX_INDIC_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_INF_AUX_INDIC_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_INF_AUX_INDIC_TBD_5Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_INF_AUX_INDIC_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_INF_AUX_INDIC_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_INF_AUX_INDIC_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_INF_AUX_INDIC_TBD_6Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_INF_OUT_ASP_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_INF_OUT_ASP_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_INF_OUT_ASP_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_INF_OUT_ASP_TBD_1Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_INF_OUT_ASP_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_INF_OUT_ASP_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_INF_OUT_ASP_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_INF_OUT_ASP_TBD_2Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_INF_OUT_ASP_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_INF_OUT_ASP_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_INF_OUT_ASP_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_INF_OUT_ASP_TBD_3Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_INF_OUT_ASP_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_INF_OUT_ASP_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_INF_OUT_ASP_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_INF_OUT_ASP_TBD_4Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_INF_OUT_ASP_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_INF_OUT_ASP_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_INF_OUT_ASP_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_INF_OUT_ASP_TBD_5Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_INF_OUT_ASP_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_INF_OUT_ASP_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_INF_OUT_ASP_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_INF_OUT_ASP_TBD_6Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_INFL_MACROINV_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_INFL_MACROINV_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_INFL_MACROINV_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_INFL_MACROINV_TBD_1Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_INFL_MACROINV_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_INFL_MACROINV_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_INFL_MACROINV_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_INFL_MACROINV_TBD_2Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_INFL_MACROINV_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_INFL_MACROINV_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_INFL_MACROINV_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_INFL_MACROINV_TBD_3Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_INFL_MACROINV_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_INFL_MACROINV_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_INFL_MACROINV_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_INFL_MACROINV_TBD_4Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_INFL_MACROINV_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_INFL_MACROINV_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_INFL_MACROINV_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_INFL_MACROINV_TBD_5Description", resourceCulture);
            }
        }

        internal static string domainValueWW_MA_INFL_MACROINV_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_INFL_MACROINV_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_INFL_MACROINV_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_INFL_MACROINV_TBD_6Description", resourceCulture);
            }
        }
    }
}
