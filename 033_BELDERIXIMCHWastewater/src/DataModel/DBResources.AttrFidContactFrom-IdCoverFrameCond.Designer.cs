namespace BELDERIX.IM.CH.Wastewater.DataModel {
    internal partial class DBResources {

        internal static string attrFID_CONTACT_FROMCaption {
            get {
                return ResourceManager.GetString("attrFID_CONTACT_FROMCaption", resourceCulture);
            }
        }

        internal static string attrFID_CONTACT_MAINTENANCECaption {
            get {
                return ResourceManager.GetString("attrFID_CONTACT_MAINTENANCECaption", resourceCulture);
            }
        }

        internal static string attrFID_CONTACT_MANUFACTURERCaption {
            get {
                return ResourceManager.GetString("attrFID_CONTACT_MANUFACTURERCaption", resourceCulture);
            }
        }

        internal static string attrFID_CONTACT_MANUFACTURERDescription {
            get {
                return ResourceManager.GetString("attrFID_CONTACT_MANUFACTURERDescription", resourceCulture);
            }
        }

        internal static string attrFID_CONTACT_MUNICIPALITYCaption {
            get {
                return ResourceManager.GetString("attrFID_CONTACT_MUNICIPALITYCaption", resourceCulture);
            }
        }

        internal static string attrFID_CONTACT_OFFICECaption {
            get {
                return ResourceManager.GetString("attrFID_CONTACT_OFFICECaption", resourceCulture);
            }
        }

        internal static string attrFID_CONTACT_OPERATOR_CANALCaption {
            get {
                return ResourceManager.GetString("attrFID_CONTACT_OPERATOR_CANALCaption", resourceCulture);
            }
        }

        internal static string attrFID_CONTACT_OPERATORCaption {
            get {
                return ResourceManager.GetString("attrFID_CONTACT_OPERATORCaption", resourceCulture);
            }
        }

        internal static string attrFID_CONTACT_OWNER_CANALCaption {
            get {
                return ResourceManager.GetString("attrFID_CONTACT_OWNER_CANALCaption", resourceCulture);
            }
        }

        internal static string attrFID_CONTACT_OWNERCaption {
            get {
                return ResourceManager.GetString("attrFID_CONTACT_OWNERCaption", resourceCulture);
            }
        }

        internal static string attrFID_CONTACT_RESPONSIBLECaption {
            get {
                return ResourceManager.GetString("attrFID_CONTACT_RESPONSIBLECaption", resourceCulture);
            }
        }

        internal static string attrFID_CONTACTCaption {
            get {
                return ResourceManager.GetString("attrFID_CONTACTCaption", resourceCulture);
            }
        }

        internal static string attrFID_CONTACTDescription {
            get {
                return ResourceManager.GetString("attrFID_CONTACTDescription", resourceCulture);
            }
        }

        internal static string attrFID_CONTROL_CENTERCaption {
            get {
                return ResourceManager.GetString("attrFID_CONTROL_CENTERCaption", resourceCulture);
            }
        }

        internal static string attrFID_CONVEYINGCaption {
            get {
                return ResourceManager.GetString("attrFID_CONVEYINGCaption", resourceCulture);
            }
        }

        internal static string attrFID_DATA_DEVICECaption {
            get {
                return ResourceManager.GetString("attrFID_DATA_DEVICECaption", resourceCulture);
            }
        }

        internal static string attrFID_DISCHARGECaption {
            get {
                return ResourceManager.GetString("attrFID_DISCHARGECaption", resourceCulture);
            }
        }

        internal static string attrFID_DRAIN_AREACaption {
            get {
                return ResourceManager.GetString("attrFID_DRAIN_AREACaption", resourceCulture);
            }
        }

        internal static string attrFID_FEATURE_ADDITIONALCaption {
            get {
                return ResourceManager.GetString("attrFID_FEATURE_ADDITIONALCaption", resourceCulture);
            }
        }

        internal static string attrFID_FEATURE_FROMCaption {
            get {
                return ResourceManager.GetString("attrFID_FEATURE_FROMCaption", resourceCulture);
            }
        }

        internal static string attrFID_FEATURE_MAIN_CONSTRCaption {
            get {
                return ResourceManager.GetString("attrFID_FEATURE_MAIN_CONSTRCaption", resourceCulture);
            }
        }

        internal static string attrFID_FEATURE_PRIMCaption {
            get {
                return ResourceManager.GetString("attrFID_FEATURE_PRIMCaption", resourceCulture);
            }
        }

        internal static string attrFID_FEATURE_TO_CONSTRCaption {
            get {
                return ResourceManager.GetString("attrFID_FEATURE_TO_CONSTRCaption", resourceCulture);
            }
        }

        internal static string attrFID_FEATURE_TOCaption {
            get {
                return ResourceManager.GetString("attrFID_FEATURE_TOCaption", resourceCulture);
            }
        }

        internal static string attrFID_FEATURECaption {
            get {
                return ResourceManager.GetString("attrFID_FEATURECaption", resourceCulture);
            }
        }

        internal static string attrFID_FEATUREDescription {
            get {
                return ResourceManager.GetString("attrFID_FEATUREDescription", resourceCulture);
            }
        }

        internal static string attrFID_FROM_POINTCaption {
            get {
                return ResourceManager.GetString("attrFID_FROM_POINTCaption", resourceCulture);
            }
        }

        internal static string attrFID_FROM_POINTDescription {
            get {
                return ResourceManager.GetString("attrFID_FROM_POINTDescription", resourceCulture);
            }
        }

        internal static string attrFID_GEOMCaption {
            get {
                return ResourceManager.GetString("attrFID_GEOMCaption", resourceCulture);
            }
        }

        internal static string attrFID_HAZARD_SOURCECaption {
            get {
                return ResourceManager.GetString("attrFID_HAZARD_SOURCECaption", resourceCulture);
            }
        }

        internal static string attrFID_HY_GEOMETRYCaption {
            get {
                return ResourceManager.GetString("attrFID_HY_GEOMETRYCaption", resourceCulture);
            }
        }

        internal static string attrFID_HY_HYDRAULICCaption {
            get {
                return ResourceManager.GetString("attrFID_HY_HYDRAULICCaption", resourceCulture);
            }
        }

        internal static string attrFID_LOCALITYCaption {
            get {
                return ResourceManager.GetString("attrFID_LOCALITYCaption", resourceCulture);
            }
        }

        internal static string attrFID_LOCATION_CANALCaption {
            get {
                return ResourceManager.GetString("attrFID_LOCATION_CANALCaption", resourceCulture);
            }
        }

        internal static string attrFID_LOCATIONCaption {
            get {
                return ResourceManager.GetString("attrFID_LOCATIONCaption", resourceCulture);
            }
        }

        internal static string attrFID_LOCATIONDescription {
            get {
                return ResourceManager.GetString("attrFID_LOCATIONDescription", resourceCulture);
            }
        }

        internal static string attrFID_MA_IMPORTCaption {
            get {
                return ResourceManager.GetString("attrFID_MA_IMPORTCaption", resourceCulture);
            }
        }

        internal static string attrFID_MASTER_DATA_PCaption {
            get {
                return ResourceManager.GetString("attrFID_MASTER_DATA_PCaption", resourceCulture);
            }
        }

        internal static string attrFID_MASTER_DATA_RW_PCaption {
            get {
                return ResourceManager.GetString("attrFID_MASTER_DATA_RW_PCaption", resourceCulture);
            }
        }

        internal static string attrFID_MASTER_DATA_RWCaption {
            get {
                return ResourceManager.GetString("attrFID_MASTER_DATA_RWCaption", resourceCulture);
            }
        }

        internal static string attrFID_MASTER_DATACaption {
            get {
                return ResourceManager.GetString("attrFID_MASTER_DATACaption", resourceCulture);
            }
        }

        internal static string attrFID_ME_DEVICECaption {
            get {
                return ResourceManager.GetString("attrFID_ME_DEVICECaption", resourceCulture);
            }
        }

        internal static string attrFID_ME_FACILITY_REFERENCECaption {
            get {
                return ResourceManager.GetString("attrFID_ME_FACILITY_REFERENCECaption", resourceCulture);
            }
        }

        internal static string attrFID_ME_FACILITYCaption {
            get {
                return ResourceManager.GetString("attrFID_ME_FACILITYCaption", resourceCulture);
            }
        }

        internal static string attrFID_ME_SERIESCaption {
            get {
                return ResourceManager.GetString("attrFID_ME_SERIESCaption", resourceCulture);
            }
        }

        internal static string attrFID_MEASURE_PLANCaption {
            get {
                return ResourceManager.GetString("attrFID_MEASURE_PLANCaption", resourceCulture);
            }
        }

        internal static string attrFID_OU_CHARACTERCaption {
            get {
                return ResourceManager.GetString("attrFID_OU_CHARACTERCaption", resourceCulture);
            }
        }

        internal static string attrFID_OUTFALLCaption {
            get {
                return ResourceManager.GetString("attrFID_OUTFALLCaption", resourceCulture);
            }
        }

        internal static string attrFID_PARENTCaption {
            get {
                return ResourceManager.GetString("attrFID_PARENTCaption", resourceCulture);
            }
        }

        internal static string attrFID_PI_SECTION_PROFILECaption {
            get {
                return ResourceManager.GetString("attrFID_PI_SECTION_PROFILECaption", resourceCulture);
            }
        }

        internal static string attrFID_PI_SEWERCaption {
            get {
                return ResourceManager.GetString("attrFID_PI_SEWERCaption", resourceCulture);
            }
        }

        internal static string attrFID_POINT_FROMCaption {
            get {
                return ResourceManager.GetString("attrFID_POINT_FROMCaption", resourceCulture);
            }
        }

        internal static string attrFID_POINT_FROMDescription {
            get {
                return ResourceManager.GetString("attrFID_POINT_FROMDescription", resourceCulture);
            }
        }

        internal static string attrFID_POINT_TOCaption {
            get {
                return ResourceManager.GetString("attrFID_POINT_TOCaption", resourceCulture);
            }
        }

        internal static string attrFID_POINT_TODescription {
            get {
                return ResourceManager.GetString("attrFID_POINT_TODescription", resourceCulture);
            }
        }

        internal static string attrFID_PROFILECaption {
            get {
                return ResourceManager.GetString("attrFID_PROFILECaption", resourceCulture);
            }
        }

        internal static string attrFID_RESTRICTORCaption {
            get {
                return ResourceManager.GetString("attrFID_RESTRICTORCaption", resourceCulture);
            }
        }

        internal static string attrFID_SECTION_PCaption {
            get {
                return ResourceManager.GetString("attrFID_SECTION_PCaption", resourceCulture);
            }
        }

        internal static string attrFID_SECTION_PDescription {
            get {
                return ResourceManager.GetString("attrFID_SECTION_PDescription", resourceCulture);
            }
        }

        internal static string attrFID_SECTIONCaption {
            get {
                return ResourceManager.GetString("attrFID_SECTIONCaption", resourceCulture);
            }
        }

        internal static string attrFID_SEWAGE_PLANTCaption {
            get {
                return ResourceManager.GetString("attrFID_SEWAGE_PLANTCaption", resourceCulture);
            }
        }

        internal static string attrFID_SITECaption {
            get {
                return ResourceManager.GetString("attrFID_SITECaption", resourceCulture);
            }
        }

        internal static string attrFID_TO_POINTCaption {
            get {
                return ResourceManager.GetString("attrFID_TO_POINTCaption", resourceCulture);
            }
        }

        internal static string attrFID_TO_POINTDescription {
            get {
                return ResourceManager.GetString("attrFID_TO_POINTDescription", resourceCulture);
            }
        }

        internal static string attrFID_WA_AQUIFERCaption {
            get {
                return ResourceManager.GetString("attrFID_WA_AQUIFERCaption", resourceCulture);
            }
        }

        internal static string attrFID_WA_FEATURECaption {
            get {
                return ResourceManager.GetString("attrFID_WA_FEATURECaption", resourceCulture);
            }
        }

        internal static string attrFID_WA_SECTIONCaption {
            get {
                return ResourceManager.GetString("attrFID_WA_SECTIONCaption", resourceCulture);
            }
        }

        internal static string attrFID_WA_STREAMCaption {
            get {
                return ResourceManager.GetString("attrFID_WA_STREAMCaption", resourceCulture);
            }
        }

        internal static string attrFID_WA_WS_SECTOR_PREVIOUSCaption {
            get {
                return ResourceManager.GetString("attrFID_WA_WS_SECTOR_PREVIOUSCaption", resourceCulture);
            }
        }

        internal static string attrFID_WA_WS_SECTORCaption {
            get {
                return ResourceManager.GetString("attrFID_WA_WS_SECTORCaption", resourceCulture);
            }
        }

        internal static string attrFiFittingFID_FEATURECaption {
            get {
                return ResourceManager.GetString("attrFiFittingFID_FEATURECaption", resourceCulture);
            }
        }

        internal static string attrFiFittingFID_FEATUREDescription {
            get {
                return ResourceManager.GetString("attrFiFittingFID_FEATUREDescription", resourceCulture);
            }
        }

        internal static string attrFILE_PATHCaption {
            get {
                return ResourceManager.GetString("attrFILE_PATHCaption", resourceCulture);
            }
        }

        internal static string attrFIRST_NAMECaption {
            get {
                return ResourceManager.GetString("attrFIRST_NAMECaption", resourceCulture);
            }
        }

        internal static string attrFishLadderDROP_HEIGHTDescription {
            get {
                return ResourceManager.GetString("attrFishLadderDROP_HEIGHTDescription", resourceCulture);
            }
        }

        internal static string attrFLOW_MAXCaption {
            get {
                return ResourceManager.GetString("attrFLOW_MAXCaption", resourceCulture);
            }
        }

        internal static string attrFLOW_MAXDescription {
            get {
                return ResourceManager.GetString("attrFLOW_MAXDescription", resourceCulture);
            }
        }

        internal static string attrFLOW_MINCaption {
            get {
                return ResourceManager.GetString("attrFLOW_MINCaption", resourceCulture);
            }
        }

        internal static string attrFLOW_MINDescription {
            get {
                return ResourceManager.GetString("attrFLOW_MINDescription", resourceCulture);
            }
        }

        internal static string attrFLOW_RATECaption {
            get {
                return ResourceManager.GetString("attrFLOW_RATECaption", resourceCulture);
            }
        }

        internal static string attrFLOW_RATEDescription {
            get {
                return ResourceManager.GetString("attrFLOW_RATEDescription", resourceCulture);
            }
        }

        internal static string attrFLOWPATH_GRADIENTCaption {
            get {
                return ResourceManager.GetString("attrFLOWPATH_GRADIENTCaption", resourceCulture);
            }
        }

        internal static string attrFLOWPATH_GRADIENTDescription {
            get {
                return ResourceManager.GetString("attrFLOWPATH_GRADIENTDescription", resourceCulture);
            }
        }

        internal static string attrFLOWPATH_LENGTHCaption {
            get {
                return ResourceManager.GetString("attrFLOWPATH_LENGTHCaption", resourceCulture);
            }
        }

        internal static string attrFLUID_CLEARING_SLIME_STACKCaption {
            get {
                return ResourceManager.GetString("attrFLUID_CLEARING_SLIME_STACKCaption", resourceCulture);
            }
        }

        internal static string attrFlushNozzleFID_FEATURECaption {
            get {
                return ResourceManager.GetString("attrFlushNozzleFID_FEATURECaption", resourceCulture);
            }
        }

        internal static string attrFORTIFIED_AREA_RATIO_PCaption {
            get {
                return ResourceManager.GetString("attrFORTIFIED_AREA_RATIO_PCaption", resourceCulture);
            }
        }

        internal static string attrFORTIFIED_AREA_RATIO_PDescription {
            get {
                return ResourceManager.GetString("attrFORTIFIED_AREA_RATIO_PDescription", resourceCulture);
            }
        }

        internal static string attrFORTIFIED_AREA_RATIO_RW_PCaption {
            get {
                return ResourceManager.GetString("attrFORTIFIED_AREA_RATIO_RW_PCaption", resourceCulture);
            }
        }

        internal static string attrFORTIFIED_AREA_RATIO_RW_PDescription {
            get {
                return ResourceManager.GetString("attrFORTIFIED_AREA_RATIO_RW_PDescription", resourceCulture);
            }
        }

        internal static string attrFORTIFIED_AREA_RATIO_RWCaption {
            get {
                return ResourceManager.GetString("attrFORTIFIED_AREA_RATIO_RWCaption", resourceCulture);
            }
        }

        internal static string attrFORTIFIED_AREA_RATIO_RWDescription {
            get {
                return ResourceManager.GetString("attrFORTIFIED_AREA_RATIO_RWDescription", resourceCulture);
            }
        }

        internal static string attrFORTIFIED_AREA_RATIOCaption {
            get {
                return ResourceManager.GetString("attrFORTIFIED_AREA_RATIOCaption", resourceCulture);
            }
        }

        internal static string attrFORTIFIED_AREA_RATIODescription {
            get {
                return ResourceManager.GetString("attrFORTIFIED_AREA_RATIODescription", resourceCulture);
            }
        }

        internal static string attrFOS_NUMBERCaption {
            get {
                return ResourceManager.GetString("attrFOS_NUMBERCaption", resourceCulture);
            }
        }

        internal static string attrFOS_UIDCaption {
            get {
                return ResourceManager.GetString("attrFOS_UIDCaption", resourceCulture);
            }
        }

        internal static string attrFOS_UIDDescription {
            get {
                return ResourceManager.GetString("attrFOS_UIDDescription", resourceCulture);
            }
        }

        internal static string attrFRESH_SLIME_BURNINGCaption {
            get {
                return ResourceManager.GetString("attrFRESH_SLIME_BURNINGCaption", resourceCulture);
            }
        }

        internal static string attrFRESH_SLIME_BURNINGDescription {
            get {
                return ResourceManager.GetString("attrFRESH_SLIME_BURNINGDescription", resourceCulture);
            }
        }

        internal static string attrGAS_ENGINECaption {
            get {
                return ResourceManager.GetString("attrGAS_ENGINECaption", resourceCulture);
            }
        }

        internal static string attrGAS_ENGINEDescription {
            get {
                return ResourceManager.GetString("attrGAS_ENGINEDescription", resourceCulture);
            }
        }

        internal static string attrGEP_YEARCaption {
            get {
                return ResourceManager.GetString("attrGEP_YEARCaption", resourceCulture);
            }
        }

        internal static string attrGEP_YEARDescription {
            get {
                return ResourceManager.GetString("attrGEP_YEARDescription", resourceCulture);
            }
        }

        internal static string attrGRADIENTCaption {
            get {
                return ResourceManager.GetString("attrGRADIENTCaption", resourceCulture);
            }
        }

        internal static string attrGRADIENTDescription {
            get {
                return ResourceManager.GetString("attrGRADIENTDescription", resourceCulture);
            }
        }

        internal static string attrGROSS_COSTS_CANALCaption {
            get {
                return ResourceManager.GetString("attrGROSS_COSTS_CANALCaption", resourceCulture);
            }
        }

        internal static string attrGROSS_COSTSCaption {
            get {
                return ResourceManager.GetString("attrGROSS_COSTSCaption", resourceCulture);
            }
        }

        internal static string attrGROSS_COSTSDescription {
            get {
                return ResourceManager.GetString("attrGROSS_COSTSDescription", resourceCulture);
            }
        }

        internal static string attrGROUNDWATER_LEVEL_AVGCaption {
            get {
                return ResourceManager.GetString("attrGROUNDWATER_LEVEL_AVGCaption", resourceCulture);
            }
        }

        internal static string attrGROUNDWATER_LEVEL_AVGDescription {
            get {
                return ResourceManager.GetString("attrGROUNDWATER_LEVEL_AVGDescription", resourceCulture);
            }
        }

        internal static string attrGROUNDWATER_LEVEL_MAXCaption {
            get {
                return ResourceManager.GetString("attrGROUNDWATER_LEVEL_MAXCaption", resourceCulture);
            }
        }

        internal static string attrGROUNDWATER_LEVEL_MAXDescription {
            get {
                return ResourceManager.GetString("attrGROUNDWATER_LEVEL_MAXDescription", resourceCulture);
            }
        }

        internal static string attrGROUNDWATER_LEVEL_MINCaption {
            get {
                return ResourceManager.GetString("attrGROUNDWATER_LEVEL_MINCaption", resourceCulture);
            }
        }

        internal static string attrGROUNDWATER_LEVEL_MINDescription {
            get {
                return ResourceManager.GetString("attrGROUNDWATER_LEVEL_MINDescription", resourceCulture);
            }
        }

        internal static string attrGULLY_APPROVAL_YEARCaption {
            get {
                return ResourceManager.GetString("attrGULLY_APPROVAL_YEARCaption", resourceCulture);
            }
        }

        internal static string attrGULLY_COMMENTCaption {
            get {
                return ResourceManager.GetString("attrGULLY_COMMENTCaption", resourceCulture);
            }
        }

        internal static string attrGULLY_VOLUME_ACTUALCaption {
            get {
                return ResourceManager.GetString("attrGULLY_VOLUME_ACTUALCaption", resourceCulture);
            }
        }

        internal static string attrGULLY_VOLUME_TARGETCaption {
            get {
                return ResourceManager.GetString("attrGULLY_VOLUME_TARGETCaption", resourceCulture);
            }
        }

        internal static string attrGULLY_VOLUME_TREATEDCaption {
            get {
                return ResourceManager.GetString("attrGULLY_VOLUME_TREATEDCaption", resourceCulture);
            }
        }

        internal static string attrGWDISTANCECaption {
            get {
                return ResourceManager.GetString("attrGWDISTANCECaption", resourceCulture);
            }
        }

        internal static string attrGYM_AREACaption {
            get {
                return ResourceManager.GetString("attrGYM_AREACaption", resourceCulture);
            }
        }

        internal static string attrHEAT_PUMPCaption {
            get {
                return ResourceManager.GetString("attrHEAT_PUMPCaption", resourceCulture);
            }
        }

        internal static string attrHEAT_PUMPDescription {
            get {
                return ResourceManager.GetString("attrHEAT_PUMPDescription", resourceCulture);
            }
        }

        internal static string attrHIGH_WATER_LEVELCaption {
            get {
                return ResourceManager.GetString("attrHIGH_WATER_LEVELCaption", resourceCulture);
            }
        }

        internal static string attrHIGH_WATER_LEVELDescription {
            get {
                return ResourceManager.GetString("attrHIGH_WATER_LEVELDescription", resourceCulture);
            }
        }

        internal static string attrHOLIDAY_OVERNIGHT_STAYCaption {
            get {
                return ResourceManager.GetString("attrHOLIDAY_OVERNIGHT_STAYCaption", resourceCulture);
            }
        }

        internal static string attrHOSPITAL_BEDSCaption {
            get {
                return ResourceManager.GetString("attrHOSPITAL_BEDSCaption", resourceCulture);
            }
        }

        internal static string attrHOTEL_BEDCaption {
            get {
                return ResourceManager.GetString("attrHOTEL_BEDCaption", resourceCulture);
            }
        }

        internal static string attrHOTEL_OVERNIGHT_STAYCaption {
            get {
                return ResourceManager.GetString("attrHOTEL_OVERNIGHT_STAYCaption", resourceCulture);
            }
        }

        internal static string attrHOUSE_NUMBERCaption {
            get {
                return ResourceManager.GetString("attrHOUSE_NUMBERCaption", resourceCulture);
            }
        }

        internal static string attrHOUSE_SUPPLEMENTCaption {
            get {
                return ResourceManager.GetString("attrHOUSE_SUPPLEMENTCaption", resourceCulture);
            }
        }

        internal static string attrHqRelHEIGHTCaption {
            get {
                return ResourceManager.GetString("attrHqRelHEIGHTCaption", resourceCulture);
            }
        }

        internal static string attrHqRelHEIGHTDescription {
            get {
                return ResourceManager.GetString("attrHqRelHEIGHTDescription", resourceCulture);
            }
        }

        internal static string attrHYDRAULIC_FRICTIONCaption {
            get {
                return ResourceManager.GetString("attrHYDRAULIC_FRICTIONCaption", resourceCulture);
            }
        }

        internal static string attrHYDRAULIC_FRICTIONDescription {
            get {
                return ResourceManager.GetString("attrHYDRAULIC_FRICTIONDescription", resourceCulture);
            }
        }

        internal static string attrHYDRAULIC_LOADCaption {
            get {
                return ResourceManager.GetString("attrHYDRAULIC_LOADCaption", resourceCulture);
            }
        }

        internal static string attrHyRelDEPTHCaption {
            get {
                return ResourceManager.GetString("attrHyRelDEPTHCaption", resourceCulture);
            }
        }

        internal static string attrID_ACCESS_CONDCaption {
            get {
                return ResourceManager.GetString("attrID_ACCESS_CONDCaption", resourceCulture);
            }
        }

        internal static string attrID_ACCESSIBILITY_CANALCaption {
            get {
                return ResourceManager.GetString("attrID_ACCESSIBILITY_CANALCaption", resourceCulture);
            }
        }

        internal static string attrID_ACCESSIBILITYCaption {
            get {
                return ResourceManager.GetString("attrID_ACCESSIBILITYCaption", resourceCulture);
            }
        }

        internal static string attrID_ACCURACYCaption {
            get {
                return ResourceManager.GetString("attrID_ACCURACYCaption", resourceCulture);
            }
        }

        internal static string attrID_ACCURACYDescription {
            get {
                return ResourceManager.GetString("attrID_ACCURACYDescription", resourceCulture);
            }
        }

        internal static string attrID_ADJUSTABILITYCaption {
            get {
                return ResourceManager.GetString("attrID_ADJUSTABILITYCaption", resourceCulture);
            }
        }

        internal static string attrID_AERATIONCaption {
            get {
                return ResourceManager.GetString("attrID_AERATIONCaption", resourceCulture);
            }
        }

        internal static string attrID_AMPHIBIEN_EXITCaption {
            get {
                return ResourceManager.GetString("attrID_AMPHIBIEN_EXITCaption", resourceCulture);
            }
        }

        internal static string attrID_ATTACHMENTCaption {
            get {
                return ResourceManager.GetString("attrID_ATTACHMENTCaption", resourceCulture);
            }
        }

        internal static string attrID_AUTO_STARTCaption {
            get {
                return ResourceManager.GetString("attrID_AUTO_STARTCaption", resourceCulture);
            }
        }

        internal static string attrID_AUTO_STARTDescription {
            get {
                return ResourceManager.GetString("attrID_AUTO_STARTDescription", resourceCulture);
            }
        }

        internal static string attrID_BENCH_CONDCaption {
            get {
                return ResourceManager.GetString("attrID_BENCH_CONDCaption", resourceCulture);
            }
        }

        internal static string attrID_BYPASSCaption {
            get {
                return ResourceManager.GetString("attrID_BYPASSCaption", resourceCulture);
            }
        }

        internal static string attrID_CATCHPIT_CONDCaption {
            get {
                return ResourceManager.GetString("attrID_CATCHPIT_CONDCaption", resourceCulture);
            }
        }

        internal static string attrID_CATCHPITCaption {
            get {
                return ResourceManager.GetString("attrID_CATCHPITCaption", resourceCulture);
            }
        }

        internal static string attrID_CATTLE_STALLCaption {
            get {
                return ResourceManager.GetString("attrID_CATTLE_STALLCaption", resourceCulture);
            }
        }

        internal static string attrID_CHAMBER_CONDCaption {
            get {
                return ResourceManager.GetString("attrID_CHAMBER_CONDCaption", resourceCulture);
            }
        }

        internal static string attrID_CHANNEL_CONDCaption {
            get {
                return ResourceManager.GetString("attrID_CHANNEL_CONDCaption", resourceCulture);
            }
        }

        internal static string attrID_CHARACTERISTIC_TYPECaption {
            get {
                return ResourceManager.GetString("attrID_CHARACTERISTIC_TYPECaption", resourceCulture);
            }
        }

        internal static string attrID_CLASSCaption {
            get {
                return ResourceManager.GetString("attrID_CLASSCaption", resourceCulture);
            }
        }

        internal static string attrID_CO_ACCURACYCaption {
            get {
                return ResourceManager.GetString("attrID_CO_ACCURACYCaption", resourceCulture);
            }
        }

        internal static string attrID_COATING_INSIDECaption {
            get {
                return ResourceManager.GetString("attrID_COATING_INSIDECaption", resourceCulture);
            }
        }

        internal static string attrID_COATING_OUTSIDECaption {
            get {
                return ResourceManager.GetString("attrID_COATING_OUTSIDECaption", resourceCulture);
            }
        }

        internal static string attrID_COMP_LAST_SURVEYCaption {
            get {
                return ResourceManager.GetString("attrID_COMP_LAST_SURVEYCaption", resourceCulture);
            }
        }

        internal static string attrID_CONDITION_CANALCaption {
            get {
                return ResourceManager.GetString("attrID_CONDITION_CANALCaption", resourceCulture);
            }
        }

        internal static string attrID_CONDITIONCaption {
            get {
                return ResourceManager.GetString("attrID_CONDITIONCaption", resourceCulture);
            }
        }

        internal static string attrID_CONE_CONDCaption {
            get {
                return ResourceManager.GetString("attrID_CONE_CONDCaption", resourceCulture);
            }
        }

        internal static string attrID_CONFORMITYCaption {
            get {
                return ResourceManager.GetString("attrID_CONFORMITYCaption", resourceCulture);
            }
        }

        internal static string attrID_CONN_DUTYCaption {
            get {
                return ResourceManager.GetString("attrID_CONN_DUTYCaption", resourceCulture);
            }
        }

        internal static string attrID_CONN_SEWAGE_PLANTCaption {
            get {
                return ResourceManager.GetString("attrID_CONN_SEWAGE_PLANTCaption", resourceCulture);
            }
        }

        internal static string attrID_CONNECTION_POSCaption {
            get {
                return ResourceManager.GetString("attrID_CONNECTION_POSCaption", resourceCulture);
            }
        }

        internal static string attrID_CONNECTION_TYPE_CANALCaption {
            get {
                return ResourceManager.GetString("attrID_CONNECTION_TYPE_CANALCaption", resourceCulture);
            }
        }

        internal static string attrID_CONNECTION_TYPECaption {
            get {
                return ResourceManager.GetString("attrID_CONNECTION_TYPECaption", resourceCulture);
            }
        }

        internal static string attrID_CONST_LEVELCaption {
            get {
                return ResourceManager.GetString("attrID_CONST_LEVELCaption", resourceCulture);
            }
        }

        internal static string attrID_CONST_TYPECaption {
            get {
                return ResourceManager.GetString("attrID_CONST_TYPECaption", resourceCulture);
            }
        }

        internal static string attrID_CONTACT_TYPECaption {
            get {
                return ResourceManager.GetString("attrID_CONTACT_TYPECaption", resourceCulture);
            }
        }

        internal static string attrID_CONTINUED_EXISTENCECaption {
            get {
                return ResourceManager.GetString("attrID_CONTINUED_EXISTENCECaption", resourceCulture);
            }
        }

        internal static string attrID_CONTROLCaption {
            get {
                return ResourceManager.GetString("attrID_CONTROLCaption", resourceCulture);
            }
        }

        internal static string attrID_CONV_DESIGNCaption {
            get {
                return ResourceManager.GetString("attrID_CONV_DESIGNCaption", resourceCulture);
            }
        }

        internal static string attrID_CONV_MOTORCaption {
            get {
                return ResourceManager.GetString("attrID_CONV_MOTORCaption", resourceCulture);
            }
        }

        internal static string attrID_CONV_UNITCaption {
            get {
                return ResourceManager.GetString("attrID_CONV_UNITCaption", resourceCulture);
            }
        }

        internal static string attrID_COVER_CONDCaption {
            get {
                return ResourceManager.GetString("attrID_COVER_CONDCaption", resourceCulture);
            }
        }

        internal static string attrID_COVER_FRAME_CONDCaption {
            get {
                return ResourceManager.GetString("attrID_COVER_FRAME_CONDCaption", resourceCulture);
            }
        }
    }
}
