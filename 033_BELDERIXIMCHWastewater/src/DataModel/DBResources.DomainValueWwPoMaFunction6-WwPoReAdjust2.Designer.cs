namespace BELDERIX.IM.CH.Wastewater.DataModel {
    internal partial class DBResources {
        
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_7Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_8", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_8Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_8Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_9 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_9", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_FUNCTION_TBD_9Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_FUNCTION_TBD_9Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_INFLOW_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_INFLOW_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_INFLOW_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_INFLOW_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_INFLOW_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_INFLOW_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_INFLOW_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_INFLOW_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_INFLOW_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_INFLOW_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_INFLOW_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_INFLOW_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_INFLOW_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_INFLOW_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_INFLOW_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_INFLOW_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_INFLOW_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_INFLOW_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_INFLOW_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_INFLOW_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_MATERIAL_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_MATERIAL_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_MATERIAL_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_MATERIAL_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_MATERIAL_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_MATERIAL_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_MATERIAL_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_MATERIAL_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_MATERIAL_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_MATERIAL_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_MATERIAL_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_MATERIAL_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_MATERIAL_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_MATERIAL_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_MA_MATERIAL_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_MA_MATERIAL_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_ADJUST_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_ADJUST_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_ADJUST_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_ADJUST_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_ADJUST_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_ADJUST_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_ADJUST_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_ADJUST_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_ADJUST_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_ADJUST_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_ADJUST_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_ADJUST_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_CONTROL_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_CONTROL_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_CONTROL_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_CONTROL_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_CONTROL_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_CONTROL_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_CONTROL_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_CONTROL_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_CONTROL_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_CONTROL_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_CONTROL_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_CONTROL_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_CONTROL_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_CONTROL_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_CONTROL_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_CONTROL_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_CONV_DESIGN_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_CONV_DESIGN_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_CONV_DESIGN_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_CONV_DESIGN_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_CONV_DESIGN_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_CONV_DESIGN_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_CONV_DESIGN_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_CONV_DESIGN_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_CONV_DESIGN_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_CONV_DESIGN_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_CONV_DESIGN_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_CONV_DESIGN_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_CONV_DESIGN_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_CONV_DESIGN_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_CONV_DESIGN_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_CONV_DESIGN_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_CONV_DESIGN_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_CONV_DESIGN_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_CONV_DESIGN_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_CONV_DESIGN_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_CONV_DESIGN_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_CONV_DESIGN_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_CONV_DESIGN_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_CONV_DESIGN_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_CONV_DESIGN_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_CONV_DESIGN_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_CONV_DESIGN_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_CONV_DESIGN_TBD_7Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_CONV_MOTOR_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_CONV_MOTOR_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_CONV_MOTOR_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_CONV_MOTOR_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_CONV_MOTOR_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_CONV_MOTOR_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_CONV_MOTOR_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_CONV_MOTOR_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_CONV_MOTOR_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_CONV_MOTOR_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_CONV_MOTOR_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_CONV_MOTOR_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_CONV_UNIT_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_CONV_UNIT_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_CONV_UNIT_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_CONV_UNIT_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_CONV_UNIT_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_CONV_UNIT_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_CONV_UNIT_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_CONV_UNIT_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_CONV_UNIT_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_CONV_UNIT_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_CONV_UNIT_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_CONV_UNIT_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_DRIVE_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_DRIVE_TYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_DRIVE_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_DRIVE_TYPE_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_DRIVE_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_DRIVE_TYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_DRIVE_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_DRIVE_TYPE_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_DRIVE_TYPE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_DRIVE_TYPE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_DRIVE_TYPE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_DRIVE_TYPE_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_DRIVE_TYPE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_DRIVE_TYPE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_DRIVE_TYPE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_DRIVE_TYPE_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_DRIVE_TYPE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_DRIVE_TYPE_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_DRIVE_TYPE_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_DRIVE_TYPE_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_DRIVE_TYPE_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_DRIVE_TYPE_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_DRIVE_TYPE_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_DRIVE_TYPE_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_DRIVE_TYPE_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_DRIVE_TYPE_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_DRIVE_TYPE_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_DRIVE_TYPE_TBD_7Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_DRIVE_TYPE_TBD_8 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_DRIVE_TYPE_TBD_8", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_DRIVE_TYPE_TBD_8Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_DRIVE_TYPE_TBD_8Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_DRIVE_TYPE_TBD_9 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_DRIVE_TYPE_TBD_9", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_DRIVE_TYPE_TBD_9Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_DRIVE_TYPE_TBD_9Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_EDGE_SITE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_EDGE_SITE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_EDGE_SITE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_EDGE_SITE_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_EDGE_SITE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_EDGE_SITE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_EDGE_SITE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_EDGE_SITE_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_EDGE_SITE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_EDGE_SITE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_EDGE_SITE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_EDGE_SITE_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_EDGE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_EDGE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_EDGE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_EDGE_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_EDGE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_EDGE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_EDGE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_EDGE_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_EDGE_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_EDGE_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_EDGE_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_EDGE_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_EDGE_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_EDGE_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_EDGE_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_EDGE_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_EDGE_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_EDGE_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_EDGE_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_EDGE_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_FUNCTION_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_FUNCTION_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_FUNCTION_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_FUNCTION_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_FUNCTION_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_FUNCTION_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_FUNCTION_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_FUNCTION_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_FUNCTION_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_FUNCTION_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_FUNCTION_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_FUNCTION_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_FUNCTION_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_FUNCTION_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_FUNCTION_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_FUNCTION_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_FUNCTION_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_FUNCTION_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_FUNCTION_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_FUNCTION_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_FUNCTION_TBD_6 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_FUNCTION_TBD_6", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_FUNCTION_TBD_6Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_FUNCTION_TBD_6Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_FUNCTION_TBD_7 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_FUNCTION_TBD_7", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_FUNCTION_TBD_7Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_FUNCTION_TBD_7Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_OPEN_FORM_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_OPEN_FORM_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_OPEN_FORM_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_OPEN_FORM_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_OPEN_FORM_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_OPEN_FORM_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_OPEN_FORM_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_OPEN_FORM_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_OPEN_FORM_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_OPEN_FORM_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_OPEN_FORM_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_OPEN_FORM_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_OPEN_FORM_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_OPEN_FORM_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_OPEN_FORM_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_OPEN_FORM_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_OPEN_FORM_TBD_5 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_OPEN_FORM_TBD_5", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_OPEN_FORM_TBD_5Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_OPEN_FORM_TBD_5Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_SIGNAL_TRANS_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_SIGNAL_TRANS_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_SIGNAL_TRANS_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_SIGNAL_TRANS_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_SIGNAL_TRANS_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_SIGNAL_TRANS_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_SIGNAL_TRANS_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_SIGNAL_TRANS_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_SIGNAL_TRANS_TBD_3 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_SIGNAL_TRANS_TBD_3", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_SIGNAL_TRANS_TBD_3Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_SIGNAL_TRANS_TBD_3Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_SIGNAL_TRANS_TBD_4 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_SIGNAL_TRANS_TBD_4", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_SIGNAL_TRANS_TBD_4Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_SIGNAL_TRANS_TBD_4Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_WEIR_TYPE_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_WEIR_TYPE_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_WEIR_TYPE_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_WEIR_TYPE_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_WEIR_TYPE_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_WEIR_TYPE_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_OU_WEIR_TYPE_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_OU_WEIR_TYPE_TBD_2Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_RE_ADJUST_TBD_1 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_RE_ADJUST_TBD_1", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_RE_ADJUST_TBD_1Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_RE_ADJUST_TBD_1Description", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_RE_ADJUST_TBD_2 {
            get {
                return ResourceManager.GetString("domainValueWW_PO_RE_ADJUST_TBD_2", resourceCulture);
            }
        }
        
        internal static string domainValueWW_PO_RE_ADJUST_TBD_2Description {
            get {
                return ResourceManager.GetString("domainValueWW_PO_RE_ADJUST_TBD_2Description", resourceCulture);
            }
        }
    }
}
