namespace BELDERIX.IM.CH.Wastewater.DataModel {
    internal partial class DBResources {
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_53 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_53", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_53Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_53Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_54 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_54", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_54Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_54Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_55 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_55", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_55Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_55Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_56 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_56", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_56Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_56Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_57 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_57", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_57Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_57Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_58 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_58", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_58Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_58Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_59 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_59", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_59Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_59Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_60 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_60", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_60Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_60Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_61 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_61", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_61Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_61Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_62 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_62", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_62Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_62Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_63 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_63", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_63Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_63Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_64 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_64", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_64Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_64Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_65 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_65", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_65Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_65Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_66 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_66", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_66Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_66Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_67 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_67", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_67Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_67Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_68 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_68", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_68Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_68Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_69 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_69", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_69Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_69Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_70 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_70", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_70Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_70Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_71 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_71", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_71Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_71Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_72 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_72", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_72Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_72Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_73 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_73", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_73Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_73Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_74 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_74", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_74Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_74Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_75 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_75", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_75Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_75Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_76 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_76", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_76Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_76Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_77 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_77", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_77Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_77Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_78 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_78", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_78Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_78Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_79 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_79", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_79Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_79Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_7Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_8", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_80 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_80", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_80Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_80Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_81 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_81", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_81Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_81Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_82 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_82", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_82Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_82Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_83 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_83", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_83Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_83Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_84 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_84", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_84Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_84Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_85 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_85", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_85Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_85Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_86 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_86", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_86Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_86Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_87 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_87", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_87Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_87Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_88 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_88", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_88Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_88Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_89 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_89", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_89Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_89Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_8Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_8Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_9 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_9", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_90 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_90", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_90Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_90Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_91 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_91", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_91Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_91Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_92 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_92", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_92Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_92Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_93 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_93", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_93Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_93Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_94 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_94", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_94Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_94Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_95 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_95", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_95Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_95Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_96 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_96", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_96Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_96Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_97 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_97", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_97Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_97Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_98 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_98", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_98Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_98Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_99 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_99", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_99Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_99Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_MAN_CODE_TBD_9Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_MAN_CODE_TBD_9Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_10 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_10", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_100 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_100", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_100Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_100Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_101 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_101", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_101Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_101Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_102 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_102", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_102Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_102Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_103 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_103", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_103Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_103Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_104 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_104", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_104Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_104Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_105 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_105", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_105Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_105Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_106 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_106", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_106Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_106Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_107 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_107", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_107Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_107Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_108 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_108", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_108Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_108Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_109 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_109", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_109Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_109Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_10Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_10Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_11 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_11", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_110 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_110", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_110Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_110Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_111 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_111", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_111Description {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_111Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_MA_IN_DA_SEC_CODE_TBD_112 {
            get {
                return ResourceManager.GetString("domainValueWW_MA_IN_DA_SEC_CODE_TBD_112", resourceCulture);
            }
        }
    }
}
