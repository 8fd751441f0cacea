namespace BELDERIX.IM.CH.Wastewater.DataModel {
    internal partial class DBResources
    {
        internal static string attrID_COVER_SHAPECaption {
            get {
                return ResourceManager.GetString("attrID_COVER_SHAPECaption", resourceCulture);
            }
        }
        internal static string attrID_DAMAGE_CODECaption {
            get {
                return ResourceManager.GetString("attrID_DAMAGE_CODECaption", resourceCulture);
            }
        }
        internal static string attrID_DAMAGE_POS_ENDCaption {
            get {
                return ResourceManager.GetString("attrID_DAMAGE_POS_ENDCaption", resourceCulture);
            }
        }
        internal static string attrID_DAMAGE_POS_STARTCaption {
            get {
                return ResourceManager.GetString("attrID_DAMAGE_POS_STARTCaption", resourceCulture);
            }
        }
        internal static string attrID_DAMMING_BODY_TYPECaption {
            get {
                return ResourceManager.GetString("attrID_DAMMING_BODY_TYPECaption", resourceCulture);
            }
        }
        internal static string attrID_DEADWOODCaption {
            get {
                return ResourceManager.GetString("attrID_DEADWOODCaption", resourceCulture);
            }
        }
        internal static string attrID_DEFECTCaption {
            get {
                return ResourceManager.GetString("attrID_DEFECTCaption", resourceCulture);
            }
        }
        internal static string attrID_DEPTH_VARCaption {
            get {
                return ResourceManager.GetString("attrID_DEPTH_VARCaption", resourceCulture);
            }
        }
        internal static string attrID_DRAIN_SYSTEM_PCaption {
            get {
                return ResourceManager.GetString("attrID_DRAIN_SYSTEM_PCaption", resourceCulture);
            }
        }
        internal static string attrID_DRAIN_SYSTEM_PDescription {
            get {
                return ResourceManager.GetString("attrID_DRAIN_SYSTEM_PDescription", resourceCulture);
            }
        }
        internal static string attrID_DRAIN_SYSTEM_PLANCaption {
            get {
                return ResourceManager.GetString("attrID_DRAIN_SYSTEM_PLANCaption", resourceCulture);
            }
        }
        internal static string attrID_DRAIN_SYSTEMCaption {
            get {
                return ResourceManager.GetString("attrID_DRAIN_SYSTEMCaption", resourceCulture);
            }
        }
        internal static string attrID_DRAIN_SYSTEMDescription {
            get {
                return ResourceManager.GetString("attrID_DRAIN_SYSTEMDescription", resourceCulture);
            }
        }
        internal static string attrID_DRINKING_WATER_OTHERCaption {
            get {
                return ResourceManager.GetString("attrID_DRINKING_WATER_OTHERCaption", resourceCulture);
            }
        }
        internal static string attrID_DRINKING_WATER_SUPPLYCaption {
            get {
                return ResourceManager.GetString("attrID_DRINKING_WATER_SUPPLYCaption", resourceCulture);
            }
        }
        internal static string attrID_DRIVE_TYPECaption {
            get {
                return ResourceManager.GetString("attrID_DRIVE_TYPECaption", resourceCulture);
            }
        }
        internal static string attrID_ECO_CLASSCaption {
            get {
                return ResourceManager.GetString("attrID_ECO_CLASSCaption", resourceCulture);
            }
        }
        internal static string attrID_ECO_CLASSDescription {
            get {
                return ResourceManager.GetString("attrID_ECO_CLASSDescription", resourceCulture);
            }
        }
        internal static string attrID_EDGE_SITECaption {
            get {
                return ResourceManager.GetString("attrID_EDGE_SITECaption", resourceCulture);
            }
        }
        internal static string attrID_EDGE_SITEDescription {
            get {
                return ResourceManager.GetString("attrID_EDGE_SITEDescription", resourceCulture);
            }
        }
        internal static string attrID_EDGECaption {
            get {
                return ResourceManager.GetString("attrID_EDGECaption", resourceCulture);
            }
        }
        internal static string attrID_EMERGENCY_OVERFLOWCaption {
            get {
                return ResourceManager.GetString("attrID_EMERGENCY_OVERFLOWCaption", resourceCulture);
            }
        }
        internal static string attrID_ENVIRONSCaption {
            get {
                return ResourceManager.GetString("attrID_ENVIRONSCaption", resourceCulture);
            }
        }
        internal static string attrID_FILLING_MATERIALCaption {
            get {
                return ResourceManager.GetString("attrID_FILLING_MATERIALCaption", resourceCulture);
            }
        }
        internal static string attrID_FINANCING_CANALCaption {
            get {
                return ResourceManager.GetString("attrID_FINANCING_CANALCaption", resourceCulture);
            }
        }
        internal static string attrID_FINANCINGCaption {
            get {
                return ResourceManager.GetString("attrID_FINANCINGCaption", resourceCulture);
            }
        }
        internal static string attrID_FINANCINGDescription {
            get {
                return ResourceManager.GetString("attrID_FINANCINGDescription", resourceCulture);
            }
        }
        internal static string attrID_FUNCTION_HIER_CANALCaption {
            get {
                return ResourceManager.GetString("attrID_FUNCTION_HIER_CANALCaption", resourceCulture);
            }
        }
        internal static string attrID_FUNCTION_HIERCaption {
            get {
                return ResourceManager.GetString("attrID_FUNCTION_HIERCaption", resourceCulture);
            }
        }
        internal static string attrID_FUNCTION_HYDR_CANALCaption {
            get {
                return ResourceManager.GetString("attrID_FUNCTION_HYDR_CANALCaption", resourceCulture);
            }
        }
        internal static string attrID_FUNCTION_HYDRCaption {
            get {
                return ResourceManager.GetString("attrID_FUNCTION_HYDRCaption", resourceCulture);
            }
        }
        internal static string attrID_FUNCTION_MELIOCaption {
            get {
                return ResourceManager.GetString("attrID_FUNCTION_MELIOCaption", resourceCulture);
            }
        }
        internal static string attrID_FUNCTION_PO_MELIOCaption {
            get {
                return ResourceManager.GetString("attrID_FUNCTION_PO_MELIOCaption", resourceCulture);
            }
        }
        internal static string attrID_FUNCTION_USERCaption {
            get {
                return ResourceManager.GetString("attrID_FUNCTION_USERCaption", resourceCulture);
            }
        }
        internal static string attrID_FUNCTIONCaption {
            get {
                return ResourceManager.GetString("attrID_FUNCTIONCaption", resourceCulture);
            }
        }
        internal static string attrID_GRADIENTCaption {
            get {
                return ResourceManager.GetString("attrID_GRADIENTCaption", resourceCulture);
            }
        }
        internal static string attrID_GULLY_VOLUMECaption {
            get {
                return ResourceManager.GetString("attrID_GULLY_VOLUMECaption", resourceCulture);
            }
        }
        internal static string attrID_HARDNESSCaption {
            get {
                return ResourceManager.GetString("attrID_HARDNESSCaption", resourceCulture);
            }
        }
        internal static string attrID_HEIGHT_ACCURACYCaption {
            get {
                return ResourceManager.GetString("attrID_HEIGHT_ACCURACYCaption", resourceCulture);
            }
        }
        internal static string attrID_HEIGHT_LVLCaption {
            get {
                return ResourceManager.GetString("attrID_HEIGHT_LVLCaption", resourceCulture);
            }
        }
        internal static string attrID_IMMISSION_CALCULCaption {
            get {
                return ResourceManager.GetString("attrID_IMMISSION_CALCULCaption", resourceCulture);
            }
        }
        internal static string attrID_INFLOWCaption {
            get {
                return ResourceManager.GetString("attrID_INFLOWCaption", resourceCulture);
            }
        }
        internal static string attrID_INFLUE_AQUA_PLANTCaption {
            get {
                return ResourceManager.GetString("attrID_INFLUE_AQUA_PLANTCaption", resourceCulture);
            }
        }
        internal static string attrID_INFLUE_AUX_INDICATORCaption {
            get {
                return ResourceManager.GetString("attrID_INFLUE_AUX_INDICATORCaption", resourceCulture);
            }
        }
        internal static string attrID_INFLUE_MACROINVERTECaption {
            get {
                return ResourceManager.GetString("attrID_INFLUE_MACROINVERTECaption", resourceCulture);
            }
        }
        internal static string attrID_INFLUE_OUT_ASPECTCaption {
            get {
                return ResourceManager.GetString("attrID_INFLUE_OUT_ASPECTCaption", resourceCulture);
            }
        }
        internal static string attrID_INLET_CONDCaption {
            get {
                return ResourceManager.GetString("attrID_INLET_CONDCaption", resourceCulture);
            }
        }
        internal static string attrID_INPUT_CONDCaption {
            get {
                return ResourceManager.GetString("attrID_INPUT_CONDCaption", resourceCulture);
            }
        }
        internal static string attrID_INTERVENTIONCaption {
            get {
                return ResourceManager.GetString("attrID_INTERVENTIONCaption", resourceCulture);
            }
        }
        internal static string attrID_KLARA_DISTANT_MONITORCaption {
            get {
                return ResourceManager.GetString("attrID_KLARA_DISTANT_MONITORCaption", resourceCulture);
            }
        }
        internal static string attrID_KLARA_FUNCTIONCaption {
            get {
                return ResourceManager.GetString("attrID_KLARA_FUNCTIONCaption", resourceCulture);
            }
        }
        internal static string attrID_LABELLINGCaption {
            get {
                return ResourceManager.GetString("attrID_LABELLINGCaption", resourceCulture);
            }
        }
        internal static string attrID_LAYING_TYPE_CANALCaption {
            get {
                return ResourceManager.GetString("attrID_LAYING_TYPE_CANALCaption", resourceCulture);
            }
        }
        internal static string attrID_LAYING_TYPECaption {
            get {
                return ResourceManager.GetString("attrID_LAYING_TYPECaption", resourceCulture);
            }
        }
        internal static string attrID_LEAK_PROTECTIONCaption {
            get {
                return ResourceManager.GetString("attrID_LEAK_PROTECTIONCaption", resourceCulture);
            }
        }
        internal static string attrID_LINE_LAYOUTCaption {
            get {
                return ResourceManager.GetString("attrID_LINE_LAYOUTCaption", resourceCulture);
            }
        }
        internal static string attrID_LINE_TYPECaption {
            get {
                return ResourceManager.GetString("attrID_LINE_TYPECaption", resourceCulture);
            }
        }
        internal static string attrID_LOCKCaption {
            get {
                return ResourceManager.GetString("attrID_LOCKCaption", resourceCulture);
            }
        }
        internal static string attrID_MACROPHYTCaption {
            get {
                return ResourceManager.GetString("attrID_MACROPHYTCaption", resourceCulture);
            }
        }
        internal static string attrID_MANHOLE_AREACaption {
            get {
                return ResourceManager.GetString("attrID_MANHOLE_AREACaption", resourceCulture);
            }
        }
        internal static string attrID_MAP_TYPECaption {
            get {
                return ResourceManager.GetString("attrID_MAP_TYPECaption", resourceCulture);
            }
        }
        internal static string attrID_MATERIALCaption {
            get {
                return ResourceManager.GetString("attrID_MATERIALCaption", resourceCulture);
            }
        }
        internal static string attrID_MOTORCaption {
            get {
                return ResourceManager.GetString("attrID_MOTORCaption", resourceCulture);
            }
        }
        internal static string attrID_NEARSHORECaption {
            get {
                return ResourceManager.GetString("attrID_NEARSHORECaption", resourceCulture);
            }
        }
        internal static string attrID_NEED_FOR_ACTIONCaption {
            get {
                return ResourceManager.GetString("attrID_NEED_FOR_ACTIONCaption", resourceCulture);
            }
        }
        internal static string attrID_OPEN_FORMCaption {
            get {
                return ResourceManager.GetString("attrID_OPEN_FORMCaption", resourceCulture);
            }
        }
        internal static string attrID_OPERATOR_TYPECaption {
            get {
                return ResourceManager.GetString("attrID_OPERATOR_TYPECaption", resourceCulture);
            }
        }
        internal static string attrID_OUTLET_CONDCaption {
            get {
                return ResourceManager.GetString("attrID_OUTLET_CONDCaption", resourceCulture);
            }
        }
        internal static string attrID_OUTLET_MOULDCaption {
            get {
                return ResourceManager.GetString("attrID_OUTLET_MOULDCaption", resourceCulture);
            }
        }
        internal static string attrID_PIPE_PLUGCaption {
            get {
                return ResourceManager.GetString("attrID_PIPE_PLUGCaption", resourceCulture);
            }
        }
        internal static string attrID_POSSIBILITYCaption {
            get {
                return ResourceManager.GetString("attrID_POSSIBILITYCaption", resourceCulture);
            }
        }
        internal static string attrID_POWER_CONNECTORCaption {
            get {
                return ResourceManager.GetString("attrID_POWER_CONNECTORCaption", resourceCulture);
            }
        }
        internal static string attrID_PRIORITYCaption {
            get {
                return ResourceManager.GetString("attrID_PRIORITYCaption", resourceCulture);
            }
        }
        internal static string attrID_PROFILECaption {
            get {
                return ResourceManager.GetString("attrID_PROFILECaption", resourceCulture);
            }
        }
        internal static string attrID_PUMP_REGIMECaption {
            get {
                return ResourceManager.GetString("attrID_PUMP_REGIMECaption", resourceCulture);
            }
        }
        internal static string attrID_PURPOSE_TYPECaption {
            get {
                return ResourceManager.GetString("attrID_PURPOSE_TYPECaption", resourceCulture);
            }
        }
        internal static string attrID_RE_UTILISATIONCaption {
            get {
                return ResourceManager.GetString("attrID_RE_UTILISATIONCaption", resourceCulture);
            }
        }
        internal static string attrID_REGIMECaption {
            get {
                return ResourceManager.GetString("attrID_REGIMECaption", resourceCulture);
            }
        }
        internal static string attrID_REINSTATEMENTCaption {
            get {
                return ResourceManager.GetString("attrID_REINSTATEMENTCaption", resourceCulture);
            }
        }
        internal static string attrID_RELEVANCECaption {
            get {
                return ResourceManager.GetString("attrID_RELEVANCECaption", resourceCulture);
            }
        }
        internal static string attrID_RELEVANT_MATRIXCaption {
            get {
                return ResourceManager.GetString("attrID_RELEVANT_MATRIXCaption", resourceCulture);
            }
        }
        internal static string attrID_RELINER_CONSTR_TECHCaption {
            get {
                return ResourceManager.GetString("attrID_RELINER_CONSTR_TECHCaption", resourceCulture);
            }
        }
        internal static string attrID_RELINER_MATERIALCaption {
            get {
                return ResourceManager.GetString("attrID_RELINER_MATERIALCaption", resourceCulture);
            }
        }
        internal static string attrID_RELINER_TYPECaption {
            get {
                return ResourceManager.GetString("attrID_RELINER_TYPECaption", resourceCulture);
            }
        }
        internal static string attrID_RENOVATION_DEMAND_CANALCaption {
            get {
                return ResourceManager.GetString("attrID_RENOVATION_DEMAND_CANALCaption", resourceCulture);
            }
        }
        internal static string attrID_RENOVATION_DEMANDCaption {
            get {
                return ResourceManager.GetString("attrID_RENOVATION_DEMANDCaption", resourceCulture);
            }
        }
        internal static string attrID_RENOVATION_TYPECaption {
            get {
                return ResourceManager.GetString("attrID_RENOVATION_TYPECaption", resourceCulture);
            }
        }
        internal static string attrID_REPLACEMENT_TYPE_CANALCaption {
            get {
                return ResourceManager.GetString("attrID_REPLACEMENT_TYPE_CANALCaption", resourceCulture);
            }
        }
        internal static string attrID_REPLACEMENT_TYPECaption {
            get {
                return ResourceManager.GetString("attrID_REPLACEMENT_TYPECaption", resourceCulture);
            }
        }
        internal static string attrID_REPLACEMENT_TYPEDescription {
            get {
                return ResourceManager.GetString("attrID_REPLACEMENT_TYPEDescription", resourceCulture);
            }
        }
        internal static string attrID_RETENTION_PCaption {
            get {
                return ResourceManager.GetString("attrID_RETENTION_PCaption", resourceCulture);
            }
        }
        internal static string attrID_RETENTION_PDescription {
            get {
                return ResourceManager.GetString("attrID_RETENTION_PDescription", resourceCulture);
            }
        }
        internal static string attrID_RETENTIONCaption {
            get {
                return ResourceManager.GetString("attrID_RETENTIONCaption", resourceCulture);
            }
        }
        internal static string attrID_RETENTIONDescription {
            get {
                return ResourceManager.GetString("attrID_RETENTIONDescription", resourceCulture);
            }
        }
        internal static string attrID_RW_BASIN_ORDERCaption {
            get {
                return ResourceManager.GetString("attrID_RW_BASIN_ORDERCaption", resourceCulture);
            }
        }
        internal static string attrID_SEEPAGE_PCaption {
            get {
                return ResourceManager.GetString("attrID_SEEPAGE_PCaption", resourceCulture);
            }
        }
        internal static string attrID_SEEPAGE_PDescription {
            get {
                return ResourceManager.GetString("attrID_SEEPAGE_PDescription", resourceCulture);
            }
        }
        internal static string attrID_SEEPAGE_TYPECaption {
            get {
                return ResourceManager.GetString("attrID_SEEPAGE_TYPECaption", resourceCulture);
            }
        }
        internal static string attrID_SEEPAGECaption {
            get {
                return ResourceManager.GetString("attrID_SEEPAGECaption", resourceCulture);
            }
        }
        internal static string attrID_SEEPAGEDescription {
            get {
                return ResourceManager.GetString("attrID_SEEPAGEDescription", resourceCulture);
            }
        }
        internal static string attrID_SHEPHERD_HUT_WASTECaption {
            get {
                return ResourceManager.GetString("attrID_SHEPHERD_HUT_WASTECaption", resourceCulture);
            }
        }
        internal static string attrID_SI_MD_CONTROLCaption {
            get {
                return ResourceManager.GetString("attrID_SI_MD_CONTROLCaption", resourceCulture);
            }
        }
        internal static string attrID_SIGNAL_TRANSCaption {
            get {
                return ResourceManager.GetString("attrID_SIGNAL_TRANSCaption", resourceCulture);
            }
        }
        internal static string attrID_SINGLE_CODECaption {
            get {
                return ResourceManager.GetString("attrID_SINGLE_CODECaption", resourceCulture);
            }
        }
        internal static string attrID_SITECaption {
            get {
                return ResourceManager.GetString("attrID_SITECaption", resourceCulture);
            }
        }
        internal static string attrID_SOURCE_INFORMATIONCaption {
            get {
                return ResourceManager.GetString("attrID_SOURCE_INFORMATIONCaption", resourceCulture);
            }
        }
        internal static string attrID_SPILLWAYCaption {
            get {
                return ResourceManager.GetString("attrID_SPILLWAYCaption", resourceCulture);
            }
        }
        internal static string attrID_STABILISATIONCaption {
            get {
                return ResourceManager.GetString("attrID_STABILISATIONCaption", resourceCulture);
            }
        }
        internal static string attrID_STATE_CANALCaption {
            get {
                return ResourceManager.GetString("attrID_STATE_CANALCaption", resourceCulture);
            }
        }
        internal static string attrID_STATECaption {
            get {
                return ResourceManager.GetString("attrID_STATECaption", resourceCulture);
            }
        }
        internal static string attrID_SUCKMOBCaption {
            get {
                return ResourceManager.GetString("attrID_SUCKMOBCaption", resourceCulture);
            }
        }
        internal static string attrID_SURV_TYPECaption {
            get {
                return ResourceManager.GetString("attrID_SURV_TYPECaption", resourceCulture);
            }
        }
        internal static string attrID_TIGHTNESSCaption {
            get {
                return ResourceManager.GetString("attrID_TIGHTNESSCaption", resourceCulture);
            }
        }
        internal static string attrID_TYPE_USERCaption {
            get {
                return ResourceManager.GetString("attrID_TYPE_USERCaption", resourceCulture);
            }
        }
        internal static string attrID_TYPE_WATERCaption {
            get {
                return ResourceManager.GetString("attrID_TYPE_WATERCaption", resourceCulture);
            }
        }
        internal static string attrID_TYPECaption {
            get {
                return ResourceManager.GetString("attrID_TYPECaption", resourceCulture);
            }
        }
        internal static string attrID_UTILISATION_CANALCaption {
            get {
                return ResourceManager.GetString("attrID_UTILISATION_CANALCaption", resourceCulture);
            }
        }
        internal static string attrID_UTILISATION_PLANNED_CANALCaption {
            get {
                return ResourceManager.GetString("attrID_UTILISATION_PLANNED_CANALCaption", resourceCulture);
            }
        }
        internal static string attrID_UTILISATION_PLANNEDCaption {
            get {
                return ResourceManager.GetString("attrID_UTILISATION_PLANNEDCaption", resourceCulture);
            }
        }
        internal static string attrID_UTILISATION_PLANNEDDescription {
            get {
                return ResourceManager.GetString("attrID_UTILISATION_PLANNEDDescription", resourceCulture);
            }
        }
        internal static string attrID_UTILISATIONCaption {
            get {
                return ResourceManager.GetString("attrID_UTILISATIONCaption", resourceCulture);
            }
        }
        internal static string attrID_UTILISATIONDescription {
            get {
                return ResourceManager.GetString("attrID_UTILISATIONDescription", resourceCulture);
            }
        }
        internal static string attrID_UTILIZATIONCaption {
            get {
                return ResourceManager.GetString("attrID_UTILIZATIONCaption", resourceCulture);
            }
        }
        internal static string attrID_VEGETALCaption {
            get {
                return ResourceManager.GetString("attrID_VEGETALCaption", resourceCulture);
            }
        }
        internal static string attrID_VEGETATIONCaption {
            get {
                return ResourceManager.GetString("attrID_VEGETATIONCaption", resourceCulture);
            }
        }
        internal static string attrID_WA_DISCHARGE_PCaption {
            get {
                return ResourceManager.GetString("attrID_WA_DISCHARGE_PCaption", resourceCulture);
            }
        }
        internal static string attrID_WA_DISCHARGE_PDescription {
            get {
                return ResourceManager.GetString("attrID_WA_DISCHARGE_PDescription", resourceCulture);
            }
        }
        internal static string attrID_WA_DISCHARGECaption {
            get {
                return ResourceManager.GetString("attrID_WA_DISCHARGECaption", resourceCulture);
            }
        }
        internal static string attrID_WA_DISCHARGEDescription {
            get {
                return ResourceManager.GetString("attrID_WA_DISCHARGEDescription", resourceCulture);
            }
        }
        internal static string attrID_WASTE_DISPOS_PLACE_PCaption {
            get {
                return ResourceManager.GetString("attrID_WASTE_DISPOS_PLACE_PCaption", resourceCulture);
            }
        }
        internal static string attrID_WASTE_DISPOS_PLACECaption {
            get {
                return ResourceManager.GetString("attrID_WASTE_DISPOS_PLACECaption", resourceCulture);
            }
        }
        internal static string attrID_WEATHERCaption {
            get {
                return ResourceManager.GetString("attrID_WEATHERCaption", resourceCulture);
            }
        }
        internal static string attrID_WEIR_TYPE_OuWeirCaption {
            get {
                return ResourceManager.GetString("attrID_WEIR_TYPE_OuWeirCaption", resourceCulture);
            }
        }
        internal static string attrID_WEIR_TYPECaption {
            get {
                return ResourceManager.GetString("attrID_WEIR_TYPECaption", resourceCulture);
            }
        }
        internal static string attrID_WIDTH_VARCaption {
            get {
                return ResourceManager.GetString("attrID_WIDTH_VARCaption", resourceCulture);
            }
        }
        internal static string attrILI2_OID_NODECaption {
            get {
                return ResourceManager.GetString("attrILI2_OID_NODECaption", resourceCulture);
            }
        }
        internal static string attrILI2_OIDCaption {
            get {
                return ResourceManager.GetString("attrILI2_OIDCaption", resourceCulture);
            }
        }
        internal static string attrImageFID_FEATURECaption {
            get {
                return ResourceManager.GetString("attrImageFID_FEATURECaption", resourceCulture);
            }
        }
        internal static string attrIMP_FROM_POINTCaption {
            get {
                return ResourceManager.GetString("attrIMP_FROM_POINTCaption", resourceCulture);
            }
        }
        internal static string attrIMP_FROM_POINTDescription {
            get {
                return ResourceManager.GetString("attrIMP_FROM_POINTDescription", resourceCulture);
            }
        }
        internal static string attrIMP_OID_SECTION_PCaption {
            get {
                return ResourceManager.GetString("attrIMP_OID_SECTION_PCaption", resourceCulture);
            }
        }
        internal static string attrIMP_OID_SECTION_PDescription {
            get {
                return ResourceManager.GetString("attrIMP_OID_SECTION_PDescription", resourceCulture);
            }
        }
        internal static string attrIMP_OID_WW_CONSTRUCTIONCaption {
            get {
                return ResourceManager.GetString("attrIMP_OID_WW_CONSTRUCTIONCaption", resourceCulture);
            }
        }
        internal static string attrIMP_OID_WW_CONSTRUCTIONDescription {
            get {
                return ResourceManager.GetString("attrIMP_OID_WW_CONSTRUCTIONDescription", resourceCulture);
            }
        }
        internal static string attrIMP_TO_POINTCaption {
            get {
                return ResourceManager.GetString("attrIMP_TO_POINTCaption", resourceCulture);
            }
        }
        internal static string attrIMP_TO_POINTDescription {
            get {
                return ResourceManager.GetString("attrIMP_TO_POINTDescription", resourceCulture);
            }
        }
        internal static string attrIMPORTUSERCaption {
            get {
                return ResourceManager.GetString("attrIMPORTUSERCaption", resourceCulture);
            }
        }
        internal static string attrINDUSTRY_EMPLOYEECaption {
            get {
                return ResourceManager.GetString("attrINDUSTRY_EMPLOYEECaption", resourceCulture);
            }
        }
        internal static string attrINFLOWCaption {
            get {
                return ResourceManager.GetString("attrINFLOWCaption", resourceCulture);
            }
        }
        internal static string attrINFLOWDescription {
            get {
                return ResourceManager.GetString("attrINFLOWDescription", resourceCulture);
            }
        }
        internal static string attrINHABITANT_CONNCaption {
            get {
                return ResourceManager.GetString("attrINHABITANT_CONNCaption", resourceCulture);
            }
        }
        internal static string attrINHABITANT_DENSITY_PCaption {
            get {
                return ResourceManager.GetString("attrINHABITANT_DENSITY_PCaption", resourceCulture);
            }
        }
        internal static string attrINHABITANT_DENSITY_PDescription {
            get {
                return ResourceManager.GetString("attrINHABITANT_DENSITY_PDescription", resourceCulture);
            }
        }
        internal static string attrINHABITANT_DENSITYCaption {
            get {
                return ResourceManager.GetString("attrINHABITANT_DENSITYCaption", resourceCulture);
            }
        }
        internal static string attrINHABITANT_DENSITYDescription {
            get {
                return ResourceManager.GetString("attrINHABITANT_DENSITYDescription", resourceCulture);
            }
        }
        internal static string attrINHABITANT_DIMCaption {
            get {
                return ResourceManager.GetString("attrINHABITANT_DIMCaption", resourceCulture);
            }
        }
        internal static string attrINHABITANT_NUMBERCaption {
            get {
                return ResourceManager.GetString("attrINHABITANT_NUMBERCaption", resourceCulture);
            }
        }
        internal static string attrINHABITANT_TOTALCaption {
            get {
                return ResourceManager.GetString("attrINHABITANT_TOTALCaption", resourceCulture);
            }
        }
        internal static string attrINHABITANT_VALUECaption {
            get {
                return ResourceManager.GetString("attrINHABITANT_VALUECaption", resourceCulture);
            }
        }
        internal static string attrINHABITANTCaption {
            get {
                return ResourceManager.GetString("attrINHABITANTCaption", resourceCulture);
            }
        }
        internal static string attrINHABITANTDescription {
            get {
                return ResourceManager.GetString("attrINHABITANTDescription", resourceCulture);
            }
        }
        internal static string attrINPUT_STEPCaption {
            get {
                return ResourceManager.GetString("attrINPUT_STEPCaption", resourceCulture);
            }
        }
        internal static string attrINPUT_TEXTCaption {
            get {
                return ResourceManager.GetString("attrINPUT_TEXTCaption", resourceCulture);
            }
        }
        internal static string attrINPUT_ZCaption {
            get {
                return ResourceManager.GetString("attrINPUT_ZCaption", resourceCulture);
            }
        }
        internal static string attrINSPECTION_DEVICECaption {
            get {
                return ResourceManager.GetString("attrINSPECTION_DEVICECaption", resourceCulture);
            }
        }
        internal static string attrINSPECTION_DEVICEDescription {
            get {
                return ResourceManager.GetString("attrINSPECTION_DEVICEDescription", resourceCulture);
            }
        }
        internal static string attrINSPECTION_LENGTHCaption {
            get {
                return ResourceManager.GetString("attrINSPECTION_LENGTHCaption", resourceCulture);
            }
        }
        internal static string attrINSPECTION_LENGTHDescription {
            get {
                return ResourceManager.GetString("attrINSPECTION_LENGTHDescription", resourceCulture);
            }
        }
        internal static string attrINSPECTION_OPARATORCaption {
            get {
                return ResourceManager.GetString("attrINSPECTION_OPARATORCaption", resourceCulture);
            }
        }
        internal static string attrINSPECTION_OPARATORDescription {
            get {
                return ResourceManager.GetString("attrINSPECTION_OPARATORDescription", resourceCulture);
            }
        }
        internal static string attrINSPECTION_OPERATORCaption {
            get {
                return ResourceManager.GetString("attrINSPECTION_OPERATORCaption", resourceCulture);
            }
        }
        internal static string attrINSPECTION_OPERATORDescription {
            get {
                return ResourceManager.GetString("attrINSPECTION_OPERATORDescription", resourceCulture);
            }
        }
        internal static string attrINSPECTION_PERIOD_CANALCaption {
            get {
                return ResourceManager.GetString("attrINSPECTION_PERIOD_CANALCaption", resourceCulture);
            }
        }
        internal static string attrINSPECTION_PERIODCaption {
            get {
                return ResourceManager.GetString("attrINSPECTION_PERIODCaption", resourceCulture);
            }
        }
        internal static string attrINSPECTION_VEHICLECaption {
            get {
                return ResourceManager.GetString("attrINSPECTION_VEHICLECaption", resourceCulture);
            }
        }
        internal static string attrINSPECTION_VEHICLEDescription {
            get {
                return ResourceManager.GetString("attrINSPECTION_VEHICLEDescription", resourceCulture);
            }
        }
        internal static string attrINTER_WASTE_DISPOS_TARGETCaption {
            get {
                return ResourceManager.GetString("attrINTER_WASTE_DISPOS_TARGETCaption", resourceCulture);
            }
        }
        internal static string attrINTERNETCaption {
            get {
                return ResourceManager.GetString("attrINTERNETCaption", resourceCulture);
            }
        }
        internal static string attrINTERVAL_WASTE_DISPOSALCaption {
            get {
                return ResourceManager.GetString("attrINTERVAL_WASTE_DISPOSALCaption", resourceCulture);
            }
        }
        internal static string attrIS_CHARACTERISTICCaption {
            get {
                return ResourceManager.GetString("attrIS_CHARACTERISTICCaption", resourceCulture);
            }
        }
        internal static string attrIS_CONCESSIONAIRECaption {
            get {
                return ResourceManager.GetString("attrIS_CONCESSIONAIRECaption", resourceCulture);
            }
        }
        internal static string attrIS_CONNECTEDCaption {
            get {
                return ResourceManager.GetString("attrIS_CONNECTEDCaption", resourceCulture);
            }
        }
    }
}
