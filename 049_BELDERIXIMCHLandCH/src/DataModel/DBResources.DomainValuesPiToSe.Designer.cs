namespace BELDERIX.IM.CH.LandCH.DataModel {
    internal partial class DBResources {
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_60 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_60", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_61 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_61", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_62 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_62", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_63 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_63", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_64 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_64", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_65 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_65", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_66 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_66", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_67 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_67", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_68 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_68", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_69 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_69", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_70 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_70", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_8", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_MULTI_POINTTYPE_TBD_9 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_MULTI_POINTTYPE_TBD_9", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_OBJECT_CATEGORY_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_OBJECT_CATEGORY_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_OBJECT_CATEGORY_TBD_10000 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_OBJECT_CATEGORY_TBD_10000", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_OBJECT_CATEGORY_TBD_10000Description {
            get {
                return ResourceManager.GetString("domainValueLM_PI_OBJECT_CATEGORY_TBD_10000Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_OBJECT_CATEGORY_TBD_10001 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_OBJECT_CATEGORY_TBD_10001", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_OBJECT_CATEGORY_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_OBJECT_CATEGORY_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_OBJECT_CATEGORY_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueLM_PI_OBJECT_CATEGORY_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_OBJECT_CATEGORY_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_OBJECT_CATEGORY_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_OBJECT_CATEGORY_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueLM_PI_OBJECT_CATEGORY_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_POINTTYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_POINTTYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_POINTTYPE_TBD_10000 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_POINTTYPE_TBD_10000", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_POINTTYPE_TBD_10001 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_POINTTYPE_TBD_10001", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_POINTTYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_POINTTYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_POINTTYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_POINTTYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_POINTTYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_POINTTYPE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_POINTTYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_POINTTYPE_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_POINTTYPE_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_POINTTYPE_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_SIGNALTYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_SIGNALTYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_SIGNALTYPE_TBD_10000 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_SIGNALTYPE_TBD_10000", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_SIGNALTYPE_TBD_10001 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_SIGNALTYPE_TBD_10001", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_SIGNALTYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_SIGNALTYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_SIGNALTYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_SIGNALTYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_SIGNALTYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_SIGNALTYPE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PI_SIGNALTYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueLM_PI_SIGNALTYPE_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_CROSSHAIRTYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_CROSSHAIRTYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_CROSSHAIRTYPE_TBD_10000 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_CROSSHAIRTYPE_TBD_10000", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_CROSSHAIRTYPE_TBD_10001 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_CROSSHAIRTYPE_TBD_10001", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_CROSSHAIRTYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_CROSSHAIRTYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_CROSSHAIRTYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_CROSSHAIRTYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_CROSSHAIRTYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_CROSSHAIRTYPE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_DESCRIPTIONTYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_DESCRIPTIONTYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_DESCRIPTIONTYPE_TBD_10 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_DESCRIPTIONTYPE_TBD_10", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_DESCRIPTIONTYPE_TBD_10000 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_DESCRIPTIONTYPE_TBD_10000", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_DESCRIPTIONTYPE_TBD_10001 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_DESCRIPTIONTYPE_TBD_10001", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_DESCRIPTIONTYPE_TBD_11 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_DESCRIPTIONTYPE_TBD_11", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_DESCRIPTIONTYPE_TBD_12 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_DESCRIPTIONTYPE_TBD_12", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_DESCRIPTIONTYPE_TBD_13 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_DESCRIPTIONTYPE_TBD_13", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_DESCRIPTIONTYPE_TBD_14 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_DESCRIPTIONTYPE_TBD_14", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_DESCRIPTIONTYPE_TBD_15 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_DESCRIPTIONTYPE_TBD_15", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_DESCRIPTIONTYPE_TBD_16 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_DESCRIPTIONTYPE_TBD_16", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_DESCRIPTIONTYPE_TBD_17 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_DESCRIPTIONTYPE_TBD_17", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_DESCRIPTIONTYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_DESCRIPTIONTYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_DESCRIPTIONTYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_DESCRIPTIONTYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_DESCRIPTIONTYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_DESCRIPTIONTYPE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_DESCRIPTIONTYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_DESCRIPTIONTYPE_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_DESCRIPTIONTYPE_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_DESCRIPTIONTYPE_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_DESCRIPTIONTYPE_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_DESCRIPTIONTYPE_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_DESCRIPTIONTYPE_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_DESCRIPTIONTYPE_TBD_8", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_DESCRIPTIONTYPE_TBD_9 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_DESCRIPTIONTYPE_TBD_9", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_ISLAND_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_ISLAND_TYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_ISLAND_TYPE_TBD_10000 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_ISLAND_TYPE_TBD_10000", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_ISLAND_TYPE_TBD_10001 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_ISLAND_TYPE_TBD_10001", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_ISLAND_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_ISLAND_TYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_ISLAND_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_ISLAND_TYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_LAYOUTTYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_LAYOUTTYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_LAYOUTTYPE_TBD_10 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_LAYOUTTYPE_TBD_10", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_LAYOUTTYPE_TBD_10000 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_LAYOUTTYPE_TBD_10000", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_LAYOUTTYPE_TBD_10001 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_LAYOUTTYPE_TBD_10001", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_LAYOUTTYPE_TBD_11 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_LAYOUTTYPE_TBD_11", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_LAYOUTTYPE_TBD_12 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_LAYOUTTYPE_TBD_12", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_LAYOUTTYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_LAYOUTTYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_LAYOUTTYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_LAYOUTTYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_LAYOUTTYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_LAYOUTTYPE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_LAYOUTTYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_LAYOUTTYPE_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_LAYOUTTYPE_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_LAYOUTTYPE_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_LAYOUTTYPE_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_LAYOUTTYPE_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_LAYOUTTYPE_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_LAYOUTTYPE_TBD_8", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_LAYOUTTYPE_TBD_9 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_LAYOUTTYPE_TBD_9", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_LINETYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_LINETYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_LINETYPE_TBD_10000 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_LINETYPE_TBD_10000", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_LINETYPE_TBD_10001 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_LINETYPE_TBD_10001", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_LINETYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_LINETYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_PLAN_SCALE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_PLAN_SCALE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_PLAN_SCALE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_PLAN_SCALE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_PLAN_SCALE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_PLAN_SCALE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_PLAN_SCALE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_PLAN_SCALE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_PLAN_SCALE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_PLAN_SCALE_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_PLAN_SCALE_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_PLAN_SCALE_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_PLAN_SCALE_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_PLAN_SCALE_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_PLAN_SCALE_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_PLAN_SCALE_TBD_8", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_PLOTTYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_PLOTTYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_PLOTTYPE_TBD_10000 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_PLOTTYPE_TBD_10000", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_PLOTTYPE_TBD_10001 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_PLOTTYPE_TBD_10001", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_PLOTTYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_PLOTTYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_PLOTTYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_PLOTTYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_PLOTTYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_PLOTTYPE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_PLOTTYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_PLOTTYPE_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_SURVEYOR_NAME_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_SURVEYOR_NAME_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_SURVEYOR_NAME_TBD_10000 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_SURVEYOR_NAME_TBD_10000", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_SURVEYOR_NAME_TBD_10001 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_SURVEYOR_NAME_TBD_10001", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_SURVEYOR_NAME_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_SURVEYOR_NAME_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PL_SURVEYOR_NAME_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_PL_SURVEYOR_NAME_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PO_FOREST_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_PO_FOREST_TYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PO_FOREST_TYPE_TBD_10000 {
            get {
                return ResourceManager.GetString("domainValueLM_PO_FOREST_TYPE_TBD_10000", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PO_FOREST_TYPE_TBD_10001 {
            get {
                return ResourceManager.GetString("domainValueLM_PO_FOREST_TYPE_TBD_10001", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PO_FOREST_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_PO_FOREST_TYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PO_FOREST_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_PO_FOREST_TYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PROJECT_CATEGORY_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_PROJECT_CATEGORY_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PROJECT_CATEGORY_TBD_10000 {
            get {
                return ResourceManager.GetString("domainValueLM_PROJECT_CATEGORY_TBD_10000", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PROJECT_CATEGORY_TBD_10001 {
            get {
                return ResourceManager.GetString("domainValueLM_PROJECT_CATEGORY_TBD_10001", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PROJECT_CATEGORY_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_PROJECT_CATEGORY_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PROJECT_CATEGORY_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_PROJECT_CATEGORY_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueLM_PROJECT_CATEGORY_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueLM_PROJECT_CATEGORY_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueLM_QUALITY_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_QUALITY_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueLM_QUALITY_TBD_10 {
            get {
                return ResourceManager.GetString("domainValueLM_QUALITY_TBD_10", resourceCulture);
            }
        }
        
        internal static string domainValueLM_QUALITY_TBD_10000 {
            get {
                return ResourceManager.GetString("domainValueLM_QUALITY_TBD_10000", resourceCulture);
            }
        }
        
        internal static string domainValueLM_QUALITY_TBD_10001 {
            get {
                return ResourceManager.GetString("domainValueLM_QUALITY_TBD_10001", resourceCulture);
            }
        }
        
        internal static string domainValueLM_QUALITY_TBD_11 {
            get {
                return ResourceManager.GetString("domainValueLM_QUALITY_TBD_11", resourceCulture);
            }
        }
        
        internal static string domainValueLM_QUALITY_TBD_12 {
            get {
                return ResourceManager.GetString("domainValueLM_QUALITY_TBD_12", resourceCulture);
            }
        }
        
        internal static string domainValueLM_QUALITY_TBD_13 {
            get {
                return ResourceManager.GetString("domainValueLM_QUALITY_TBD_13", resourceCulture);
            }
        }
        
        internal static string domainValueLM_QUALITY_TBD_13Description {
            get {
                return ResourceManager.GetString("domainValueLM_QUALITY_TBD_13Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_QUALITY_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueLM_QUALITY_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueLM_QUALITY_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueLM_QUALITY_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_QUALITY_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueLM_QUALITY_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueLM_QUALITY_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueLM_QUALITY_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueLM_QUALITY_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueLM_QUALITY_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueLM_QUALITY_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueLM_QUALITY_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueLM_QUALITY_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueLM_QUALITY_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueLM_QUALITY_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueLM_QUALITY_TBD_8", resourceCulture);
            }
        }
        
        internal static string domainValueLM_QUALITY_TBD_9 {
            get {
                return ResourceManager.GetString("domainValueLM_QUALITY_TBD_9", resourceCulture);
            }
        }
        
        internal static string domainValueLM_SE_CATEGORY_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueLM_SE_CATEGORY_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueLM_SE_CATEGORY_TBD_10 {
            get {
                return ResourceManager.GetString("domainValueLM_SE_CATEGORY_TBD_10", resourceCulture);
            }
        }
        
        internal static string domainValueLM_SE_CATEGORY_TBD_10000 {
            get {
                return ResourceManager.GetString("domainValueLM_SE_CATEGORY_TBD_10000", resourceCulture);
            }
        }
        
        internal static string domainValueLM_SE_CATEGORY_TBD_10001 {
            get {
                return ResourceManager.GetString("domainValueLM_SE_CATEGORY_TBD_10001", resourceCulture);
            }
        }
        
        internal static string domainValueLM_SE_CATEGORY_TBD_11 {
            get {
                return ResourceManager.GetString("domainValueLM_SE_CATEGORY_TBD_11", resourceCulture);
            }
        }
        
        internal static string domainValueLM_SE_CATEGORY_TBD_12 {
            get {
                return ResourceManager.GetString("domainValueLM_SE_CATEGORY_TBD_12", resourceCulture);
            }
        }
        
        internal static string domainValueLM_SE_CATEGORY_TBD_13 {
            get {
                return ResourceManager.GetString("domainValueLM_SE_CATEGORY_TBD_13", resourceCulture);
            }
        }
        
        internal static string domainValueLM_SE_CATEGORY_TBD_14 {
            get {
                return ResourceManager.GetString("domainValueLM_SE_CATEGORY_TBD_14", resourceCulture);
            }
        }
        
        internal static string domainValueLM_SE_CATEGORY_TBD_15 {
            get {
                return ResourceManager.GetString("domainValueLM_SE_CATEGORY_TBD_15", resourceCulture);
            }
        }
        
        internal static string domainValueLM_SE_CATEGORY_TBD_16 {
            get {
                return ResourceManager.GetString("domainValueLM_SE_CATEGORY_TBD_16", resourceCulture);
            }
        }
        
        internal static string domainValueLM_SE_CATEGORY_TBD_17 {
            get {
                return ResourceManager.GetString("domainValueLM_SE_CATEGORY_TBD_17", resourceCulture);
            }
        }
    }
}
