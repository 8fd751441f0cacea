namespace BELDERIX.IM.CH.LandCH.DataModel {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class DBResources {
        
        internal static string domainValueLM_LC_CATEGORY_TBD_18 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_18", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_18Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_18Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_19 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_19", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_19Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_19Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_20 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_20", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_20Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_20Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_21 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_21", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_21Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_21Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_22 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_22", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_22Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_22Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_23 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_23", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_23Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_23Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_24 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_24", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_24Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_24Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_25 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_25", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_25Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_25Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_26 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_26", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_26Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_26Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_27 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_27", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_27Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_27Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_28 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_28", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_28Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_28Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_29 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_29", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_29Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_29Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_30 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_30", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_30Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_30Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_31 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_31", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_31Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_31Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_32 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_32", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_32Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_32Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_33 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_33", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_33Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_33Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_34 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_34", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_34Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_34Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_35 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_35", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_35Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_35Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_36 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_36", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_36Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_36Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_37 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_37", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_37Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_37Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_38 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_38", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_38Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_38Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_39 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_39", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_39Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_39Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_40 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_40", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_40Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_40Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_41 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_41", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_41Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_41Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_42 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_42", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_42Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_42Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_43 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_43", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_43Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_43Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_44 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_44", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_44Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_44Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_45 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_45", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_45Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_45Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_46 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_46", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_46Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_46Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_47 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_47", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_47Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_47Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_48 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_48", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_48Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_48Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_49 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_49", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_49Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_49Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_50 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_50", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_50Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_50Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_51 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_51", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_51Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_51Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_52 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_52", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_52Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_52Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_53 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_53", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_53Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_53Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_54 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_54", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_54Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_54Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_55 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_55", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_55Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_55Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_56 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_56", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_56Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_56Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_57 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_57", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_57Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_57Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_58 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_58", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_58Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_58Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_59 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_59", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_59Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_59Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_60 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_60", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_60Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_60Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_61 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_61", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_61Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_61Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_63 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_63", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_63Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_63Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_64 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_64", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_64Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_64Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_65 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_65", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_65Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_65Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_66 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_66", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_66Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_66Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_67 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_67", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_67Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_67Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_68 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_68", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_68Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_68Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_69 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_69", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_69Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_69Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_70 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_70", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_70Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_70Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_71 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_71", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_71Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_71Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_72 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_72", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_72Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_72Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_73 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_73", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_73Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_73Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_74 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_74", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_74Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_74Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_75 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_75", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_75Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_75Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_76 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_76", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_76Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_76Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_77 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_77", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_77Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_77Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_78 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_78", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_78Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_78Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_79 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_79", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_79Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_79Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_7Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_8", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_80 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_80", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_80Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_80Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_81 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_81", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_81Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_81Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_82 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_82", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_82Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_82Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_83 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_83", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_83Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_83Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_8Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_8Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_9 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_9", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_CATEGORY_TBD_9Description {
            get {
                return ResourceManager.GetString("domainValueLM_LC_CATEGORY_TBD_9Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_LINETYPE_OV_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_LINETYPE_OV_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_LINETYPE_OV_TBD_10000 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_LINETYPE_OV_TBD_10000", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_LINETYPE_OV_TBD_10001 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_LINETYPE_OV_TBD_10001", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_LINETYPE_OV_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_LINETYPE_OV_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_LINETYPE_OV_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_LINETYPE_OV_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_LINETYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_LINETYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueLM_LC_LINETYPE_TBD_10 {
            get {
                return ResourceManager.GetString("domainValueLM_LC_LINETYPE_TBD_10", resourceCulture);
            }
        }
    }
}
