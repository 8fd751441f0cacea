namespace BELDERIX.IM.CH.Wastewater.DataModel {
    internal partial class DBResources {
        
        internal static string attrIS_COOPERATIVECaption {
            get {
                return ResourceManager.GetString("attrIS_COOPERATIVECaption", resourceCulture);
            }
        }
        
        internal static string attrIS_COOPERATIVEDescription {
            get {
                return ResourceManager.GetString("attrIS_COOPERATIVEDescription", resourceCulture);
            }
        }
        
        internal static string attrIS_CUSTOMERCaption {
            get {
                return ResourceManager.GetString("attrIS_CUSTOMERCaption", resourceCulture);
            }
        }
        
        internal static string attrIS_DATA_OWNERCaption {
            get {
                return ResourceManager.GetString("attrIS_DATA_OWNERCaption", resourceCulture);
            }
        }
        
        internal static string attrIS_DATA_OWNERDescription {
            get {
                return ResourceManager.GetString("attrIS_DATA_OWNERDescription", resourceCulture);
            }
        }
        
        internal static string attrIS_DATA_SUPPLIERCaption {
            get {
                return ResourceManager.GetString("attrIS_DATA_SUPPLIERCaption", resourceCulture);
            }
        }
        
        internal static string attrIS_DATA_SUPPLIERDescription {
            get {
                return ResourceManager.GetString("attrIS_DATA_SUPPLIERDescription", resourceCulture);
            }
        }
        
        internal static string attrIS_EXECUTIVE_COMPANYCaption {
            get {
                return ResourceManager.GetString("attrIS_EXECUTIVE_COMPANYCaption", resourceCulture);
            }
        }
        
        internal static string attrIS_INSTALLERCaption {
            get {
                return ResourceManager.GetString("attrIS_INSTALLERCaption", resourceCulture);
            }
        }
        
        internal static string attrIS_MAIN_COVERCaption {
            get {
                return ResourceManager.GetString("attrIS_MAIN_COVERCaption", resourceCulture);
            }
        }
        
        internal static string attrIS_MAIN_COVERDescription {
            get {
                return ResourceManager.GetString("attrIS_MAIN_COVERDescription", resourceCulture);
            }
        }
        
        internal static string attrIS_MAINTENANCECaption {
            get {
                return ResourceManager.GetString("attrIS_MAINTENANCECaption", resourceCulture);
            }
        }
        
        internal static string attrIS_MANUFACTURERCaption {
            get {
                return ResourceManager.GetString("attrIS_MANUFACTURERCaption", resourceCulture);
            }
        }
        
        internal static string attrIS_MOUSE1Caption {
            get {
                return ResourceManager.GetString("attrIS_MOUSE1Caption", resourceCulture);
            }
        }
        
        internal static string attrIS_OPERATORCaption {
            get {
                return ResourceManager.GetString("attrIS_OPERATORCaption", resourceCulture);
            }
        }
        
        internal static string attrIS_OWNERCaption {
            get {
                return ResourceManager.GetString("attrIS_OWNERCaption", resourceCulture);
            }
        }
        
        internal static string attrIS_PWSCaption {
            get {
                return ResourceManager.GetString("attrIS_PWSCaption", resourceCulture);
            }
        }
        
        internal static string attrIS_PWSDescription {
            get {
                return ResourceManager.GetString("attrIS_PWSDescription", resourceCulture);
            }
        }
        
        internal static string attrISVIRTUALCaption {
            get {
                return ResourceManager.GetString("attrISVIRTUALCaption", resourceCulture);
            }
        }
        
        internal static string attrJOB_DESCRIPTIONCaption {
            get {
                return ResourceManager.GetString("attrJOB_DESCRIPTIONCaption", resourceCulture);
            }
        }
        
        internal static string attrKLARA_APPROVAL_NUMBERCaption {
            get {
                return ResourceManager.GetString("attrKLARA_APPROVAL_NUMBERCaption", resourceCulture);
            }
        }
        
        internal static string attrKM_SECTOR_ENDCaption {
            get {
                return ResourceManager.GetString("attrKM_SECTOR_ENDCaption", resourceCulture);
            }
        }
        
        internal static string attrKM_SECTOR_ENDDescription {
            get {
                return ResourceManager.GetString("attrKM_SECTOR_ENDDescription", resourceCulture);
            }
        }
        
        internal static string attrKM_SECTOR_STARTCaption {
            get {
                return ResourceManager.GetString("attrKM_SECTOR_STARTCaption", resourceCulture);
            }
        }
        
        internal static string attrKM_SECTOR_STARTDescription {
            get {
                return ResourceManager.GetString("attrKM_SECTOR_STARTDescription", resourceCulture);
            }
        }
        
        internal static string attrLeapingWIDTHDescription {
            get {
                return ResourceManager.GetString("attrLeapingWIDTHDescription", resourceCulture);
            }
        }
        
        internal static string attrLENGTH_HYDRCaption {
            get {
                return ResourceManager.GetString("attrLENGTH_HYDRCaption", resourceCulture);
            }
        }
        
        internal static string attrLENGTH_HYDRDescription {
            get {
                return ResourceManager.GetString("attrLENGTH_HYDRDescription", resourceCulture);
            }
        }
        
        internal static string attrLENGTH_OF_MEASUREMENTCaption {
            get {
                return ResourceManager.GetString("attrLENGTH_OF_MEASUREMENTCaption", resourceCulture);
            }
        }
        
        internal static string attrLENGTHCaption {
            get {
                return ResourceManager.GetString("attrLENGTHCaption", resourceCulture);
            }
        }
        
        internal static string attrLENGTHDescription {
            get {
                return ResourceManager.GetString("attrLENGTHDescription", resourceCulture);
            }
        }
        
        internal static string attrMaConnectionFID_FEATURECaption {
            get {
                return ResourceManager.GetString("attrMaConnectionFID_FEATURECaption", resourceCulture);
            }
        }
        
        internal static string attrMaConnFID_MAINTENANCECaption {
            get {
                return ResourceManager.GetString("attrMaConnFID_MAINTENANCECaption", resourceCulture);
            }
        }
        
        internal static string attrMaInDaManDISTANCEDescription {
            get {
                return ResourceManager.GetString("attrMaInDaManDISTANCEDescription", resourceCulture);
            }
        }
        
        internal static string attrMaInDaManFID_MAINTENANCECaption {
            get {
                return ResourceManager.GetString("attrMaInDaManFID_MAINTENANCECaption", resourceCulture);
            }
        }
        
        internal static string attrMaInDaSecDISTANCEDescription {
            get {
                return ResourceManager.GetString("attrMaInDaSecDISTANCEDescription", resourceCulture);
            }
        }
        
        internal static string attrMaInDaSecFID_MAINTENANCECaption {
            get {
                return ResourceManager.GetString("attrMaInDaSecFID_MAINTENANCECaption", resourceCulture);
            }
        }
        
        internal static string attrMaInDataFileID_TYPECaption {
            get {
                return ResourceManager.GetString("attrMaInDataFileID_TYPECaption", resourceCulture);
            }
        }
        
        internal static string attrMaInDeviceID_TYPECaption {
            get {
                return ResourceManager.GetString("attrMaInDeviceID_TYPECaption", resourceCulture);
            }
        }
        
        internal static string attrMAINTENANCE_PERIOD_CANALCaption {
            get {
                return ResourceManager.GetString("attrMAINTENANCE_PERIOD_CANALCaption", resourceCulture);
            }
        }
        
        internal static string attrMAINTENANCE_PERIODCaption {
            get {
                return ResourceManager.GetString("attrMAINTENANCE_PERIODCaption", resourceCulture);
            }
        }
        
        internal static string attrMaintenanceID_TYPECaption {
            get {
                return ResourceManager.GetString("attrMaintenanceID_TYPECaption", resourceCulture);
            }
        }
        
        internal static string attrMaMeasurePlanID_TYPECaption {
            get {
                return ResourceManager.GetString("attrMaMeasurePlanID_TYPECaption", resourceCulture);
            }
        }
        
        internal static string attrManholeDEPTHCaption {
            get {
                return ResourceManager.GetString("attrManholeDEPTHCaption", resourceCulture);
            }
        }
        
        internal static string attrManholeDEPTHDescription {
            get {
                return ResourceManager.GetString("attrManholeDEPTHDescription", resourceCulture);
            }
        }
        
        internal static string attrManholeDIMENSION_1Caption {
            get {
                return ResourceManager.GetString("attrManholeDIMENSION_1Caption", resourceCulture);
            }
        }
        
        internal static string attrManholeDIMENSION_1Description {
            get {
                return ResourceManager.GetString("attrManholeDIMENSION_1Description", resourceCulture);
            }
        }
        
        internal static string attrManholeDIMENSION_2Caption {
            get {
                return ResourceManager.GetString("attrManholeDIMENSION_2Caption", resourceCulture);
            }
        }
        
        internal static string attrManholeDIMENSION_2Description {
            get {
                return ResourceManager.GetString("attrManholeDIMENSION_2Description", resourceCulture);
            }
        }
        
        internal static string attrManholeModDIMENSION_1Caption {
            get {
                return ResourceManager.GetString("attrManholeModDIMENSION_1Caption", resourceCulture);
            }
        }
        
        internal static string attrManholeModDIMENSION_2Caption {
            get {
                return ResourceManager.GetString("attrManholeModDIMENSION_2Caption", resourceCulture);
            }
        }
        
        internal static string attrMAX_ELEVATIONCaption {
            get {
                return ResourceManager.GetString("attrMAX_ELEVATIONCaption", resourceCulture);
            }
        }
        
        internal static string attrMAX_ELEVATIONDescription {
            get {
                return ResourceManager.GetString("attrMAX_ELEVATIONDescription", resourceCulture);
            }
        }
        
        internal static string attrMeasurementPointID_TYPECaption {
            get {
                return ResourceManager.GetString("attrMeasurementPointID_TYPECaption", resourceCulture);
            }
        }
        
        internal static string attrMechEquipeFID_FEATURECaption {
            get {
                return ResourceManager.GetString("attrMechEquipeFID_FEATURECaption", resourceCulture);
            }
        }
        
        internal static string attrMeFacilityFID_FEATURECaption {
            get {
                return ResourceManager.GetString("attrMeFacilityFID_FEATURECaption", resourceCulture);
            }
        }
        
        internal static string attrMeFacilityID_TYPECaption {
            get {
                return ResourceManager.GetString("attrMeFacilityID_TYPECaption", resourceCulture);
            }
        }
        
        internal static string attrMeFacilityID_TYPEDescription {
            get {
                return ResourceManager.GetString("attrMeFacilityID_TYPEDescription", resourceCulture);
            }
        }
        
        internal static string attrMeResultID_TYPECaption {
            get {
                return ResourceManager.GetString("attrMeResultID_TYPECaption", resourceCulture);
            }
        }
        
        internal static string attrMeResultID_TYPEDescription {
            get {
                return ResourceManager.GetString("attrMeResultID_TYPEDescription", resourceCulture);
            }
        }
        
        internal static string attrMeSeriesDIMENSIONCaption {
            get {
                return ResourceManager.GetString("attrMeSeriesDIMENSIONCaption", resourceCulture);
            }
        }
        
        internal static string attrMeSeriesDIMENSIONDescription {
            get {
                return ResourceManager.GetString("attrMeSeriesDIMENSIONDescription", resourceCulture);
            }
        }
        
        internal static string attrMIN_ELEVATIONCaption {
            get {
                return ResourceManager.GetString("attrMIN_ELEVATIONCaption", resourceCulture);
            }
        }
        
        internal static string attrMIN_ELEVATIONDescription {
            get {
                return ResourceManager.GetString("attrMIN_ELEVATIONDescription", resourceCulture);
            }
        }
        
        internal static string attrMIXED_SLIME_THICKENINGCaption {
            get {
                return ResourceManager.GetString("attrMIXED_SLIME_THICKENINGCaption", resourceCulture);
            }
        }
        
        internal static string attrMODEL_NAMECaption {
            get {
                return ResourceManager.GetString("attrMODEL_NAMECaption", resourceCulture);
            }
        }
        
        internal static string attrMODEL_NAMEDescription {
            get {
                return ResourceManager.GetString("attrMODEL_NAMEDescription", resourceCulture);
            }
        }
        
        internal static string attrMOISTENED_AREACaption {
            get {
                return ResourceManager.GetString("attrMOISTENED_AREACaption", resourceCulture);
            }
        }
        
        internal static string attrMOISTENED_AREADescription {
            get {
                return ResourceManager.GetString("attrMOISTENED_AREADescription", resourceCulture);
            }
        }
        
        internal static string attrMOISTENING_LOSSCaption {
            get {
                return ResourceManager.GetString("attrMOISTENING_LOSSCaption", resourceCulture);
            }
        }
        
        internal static string attrMOISTENING_LOSSDescription {
            get {
                return ResourceManager.GetString("attrMOISTENING_LOSSDescription", resourceCulture);
            }
        }
        
        internal static string attrMORE_BURDENCaption {
            get {
                return ResourceManager.GetString("attrMORE_BURDENCaption", resourceCulture);
            }
        }
        
        internal static string attrMORE_BURDENDescription {
            get {
                return ResourceManager.GetString("attrMORE_BURDENDescription", resourceCulture);
            }
        }
        
        internal static string attrMunicipHEIGHTCaption {
            get {
                return ResourceManager.GetString("attrMunicipHEIGHTCaption", resourceCulture);
            }
        }
        
        internal static string attrMunicipHEIGHTDescription {
            get {
                return ResourceManager.GetString("attrMunicipHEIGHTDescription", resourceCulture);
            }
        }
        
        internal static string attrNAME_NUMBERCaption {
            get {
                return ResourceManager.GetString("attrNAME_NUMBERCaption", resourceCulture);
            }
        }
        
        internal static string attrNAMECaption {
            get {
                return ResourceManager.GetString("attrNAMECaption", resourceCulture);
            }
        }
        
        internal static string attrNARRATIVECaption {
            get {
                return ResourceManager.GetString("attrNARRATIVECaption", resourceCulture);
            }
        }
        
        internal static string attrNECESSARY_TIME_DRY_WEATHERCaption {
            get {
                return ResourceManager.GetString("attrNECESSARY_TIME_DRY_WEATHERCaption", resourceCulture);
            }
        }
        
        internal static string attrNEED_FOR_ACTIONCaption {
            get {
                return ResourceManager.GetString("attrNEED_FOR_ACTIONCaption", resourceCulture);
            }
        }
        
        internal static string attrNH4Caption {
            get {
                return ResourceManager.GetString("attrNH4Caption", resourceCulture);
            }
        }
        
        internal static string attrNH4Description {
            get {
                return ResourceManager.GetString("attrNH4Description", resourceCulture);
            }
        }
        
        internal static string attrOBJECT_IDCaption {
            get {
                return ResourceManager.GetString("attrOBJECT_IDCaption", resourceCulture);
            }
        }
        
        internal static string attrOBJECT_IDDescription {
            get {
                return ResourceManager.GetString("attrOBJECT_IDDescription", resourceCulture);
            }
        }
        
        internal static string attrORI_ATTRIBUTECaption {
            get {
                return ResourceManager.GetString("attrORI_ATTRIBUTECaption", resourceCulture);
            }
        }
        
        internal static string attrORI_ATTRIBUTEDescription {
            get {
                return ResourceManager.GetString("attrORI_ATTRIBUTEDescription", resourceCulture);
            }
        }
        
        internal static string attrORI_CLASSCaption {
            get {
                return ResourceManager.GetString("attrORI_CLASSCaption", resourceCulture);
            }
        }
        
        internal static string attrORI_CLASSDescription {
            get {
                return ResourceManager.GetString("attrORI_CLASSDescription", resourceCulture);
            }
        }
        
        internal static string attrORI_OBJIDCaption {
            get {
                return ResourceManager.GetString("attrORI_OBJIDCaption", resourceCulture);
            }
        }
        
        internal static string attrORI_OBJIDDescription {
            get {
                return ResourceManager.GetString("attrORI_OBJIDDescription", resourceCulture);
            }
        }
        
        internal static string attrORI_VALUECaption {
            get {
                return ResourceManager.GetString("attrORI_VALUECaption", resourceCulture);
            }
        }
        
        internal static string attrORI_VALUEDescription {
            get {
                return ResourceManager.GetString("attrORI_VALUEDescription", resourceCulture);
            }
        }
        
        internal static string attrORIGINATORCaption {
            get {
                return ResourceManager.GetString("attrORIGINATORCaption", resourceCulture);
            }
        }
        
        internal static string attrOTHER_CATTLE_STALLCaption {
            get {
                return ResourceManager.GetString("attrOTHER_CATTLE_STALLCaption", resourceCulture);
            }
        }
        
        internal static string attrOuConveyingFID_FEATURECaption {
            get {
                return ResourceManager.GetString("attrOuConveyingFID_FEATURECaption", resourceCulture);
            }
        }
        
        internal static string attrOuFID_FEATURE_TOCaption {
            get {
                return ResourceManager.GetString("attrOuFID_FEATURE_TOCaption", resourceCulture);
            }
        }
        
        internal static string attrOuLeapingFID_FEATURECaption {
            get {
                return ResourceManager.GetString("attrOuLeapingFID_FEATURECaption", resourceCulture);
            }
        }
        
        internal static string attrOUTFALL_DURATIONCaption {
            get {
                return ResourceManager.GetString("attrOUTFALL_DURATIONCaption", resourceCulture);
            }
        }
        
        internal static string attrOUTFALL_DURATIONDescription {
            get {
                return ResourceManager.GetString("attrOUTFALL_DURATIONDescription", resourceCulture);
            }
        }
        
        internal static string attrOUTFALL_FREIGHTCaption {
            get {
                return ResourceManager.GetString("attrOUTFALL_FREIGHTCaption", resourceCulture);
            }
        }
        
        internal static string attrOUTFALL_FREIGHTDescription {
            get {
                return ResourceManager.GetString("attrOUTFALL_FREIGHTDescription", resourceCulture);
            }
        }
        
        internal static string attrOUTFALL_FREQUENCYCaption {
            get {
                return ResourceManager.GetString("attrOUTFALL_FREQUENCYCaption", resourceCulture);
            }
        }
        
        internal static string attrOUTFALL_QUANTITYCaption {
            get {
                return ResourceManager.GetString("attrOUTFALL_QUANTITYCaption", resourceCulture);
            }
        }
        
        internal static string attrOUTFALL_QUANTITYDescription {
            get {
                return ResourceManager.GetString("attrOUTFALL_QUANTITYDescription", resourceCulture);
            }
        }
        
        internal static string attrOUTFLOWCaption {
            get {
                return ResourceManager.GetString("attrOUTFLOWCaption", resourceCulture);
            }
        }
        
        internal static string attrOUTFLOWDescription {
            get {
                return ResourceManager.GetString("attrOUTFLOWDescription", resourceCulture);
            }
        }
        
        internal static string attrOUTLET_PIPE_HEADROOMCaption {
            get {
                return ResourceManager.GetString("attrOUTLET_PIPE_HEADROOMCaption", resourceCulture);
            }
        }
        
        internal static string attrOUTPUT_FALL_HEIGHTCaption {
            get {
                return ResourceManager.GetString("attrOUTPUT_FALL_HEIGHTCaption", resourceCulture);
            }
        }
        
        internal static string attrOUTPUT_TEXTCaption {
            get {
                return ResourceManager.GetString("attrOUTPUT_TEXTCaption", resourceCulture);
            }
        }
        
        internal static string attrOUTPUT_ZCaption {
            get {
                return ResourceManager.GetString("attrOUTPUT_ZCaption", resourceCulture);
            }
        }
        
        internal static string attrOuWeirFID_FEATURECaption {
            get {
                return ResourceManager.GetString("attrOuWeirFID_FEATURECaption", resourceCulture);
            }
        }
        
        internal static string attrOWNED_CATTLE_STALLCaption {
            get {
                return ResourceManager.GetString("attrOWNED_CATTLE_STALLCaption", resourceCulture);
            }
        }
        
        internal static string attrOWNER_MEASURINGCaption {
            get {
                return ResourceManager.GetString("attrOWNER_MEASURINGCaption", resourceCulture);
            }
        }
        
        internal static string attrOWNER_SYSTEMCaption {
            get {
                return ResourceManager.GetString("attrOWNER_SYSTEMCaption", resourceCulture);
            }
        }
        
        internal static string attrPHONE_FAXCaption {
            get {
                return ResourceManager.GetString("attrPHONE_FAXCaption", resourceCulture);
            }
        }
        
        internal static string attrPHONE_MOBILECaption {
            get {
                return ResourceManager.GetString("attrPHONE_MOBILECaption", resourceCulture);
            }
        }
        
        internal static string attrPHONE_OFFICECaption {
            get {
                return ResourceManager.GetString("attrPHONE_OFFICECaption", resourceCulture);
            }
        }
        
        internal static string attrPHOTO_PATHCaption {
            get {
                return ResourceManager.GetString("attrPHOTO_PATHCaption", resourceCulture);
            }
        }
        
        internal static string attrPIPE_LENGTHCaption {
            get {
                return ResourceManager.GetString("attrPIPE_LENGTHCaption", resourceCulture);
            }
        }
        
        internal static string attrPIPE_SLOPE_ON_PLANCaption {
            get {
                return ResourceManager.GetString("attrPIPE_SLOPE_ON_PLANCaption", resourceCulture);
            }
        }
        
        internal static string attrPIPE_SLOPE_ON_PLANDescription {
            get {
                return ResourceManager.GetString("attrPIPE_SLOPE_ON_PLANDescription", resourceCulture);
            }
        }
        
        internal static string attrPIPE_SLOPECaption {
            get {
                return ResourceManager.GetString("attrPIPE_SLOPECaption", resourceCulture);
            }
        }
        
        internal static string attrPLANT_NUMBERCaption {
            get {
                return ResourceManager.GetString("attrPLANT_NUMBERCaption", resourceCulture);
            }
        }
        
        internal static string attrPLANT_NUMBERDescription {
            get {
                return ResourceManager.GetString("attrPLANT_NUMBERDescription", resourceCulture);
            }
        }
        
        internal static string attrPOINT_QUANTITYCaption {
            get {
                return ResourceManager.GetString("attrPOINT_QUANTITYCaption", resourceCulture);
            }
        }
        
        internal static string attrPOINT_QUANTITYDescription {
            get {
                return ResourceManager.GetString("attrPOINT_QUANTITYDescription", resourceCulture);
            }
        }
        
        internal static string attrPOPULATION_EQUIVALENTCaption {
            get {
                return ResourceManager.GetString("attrPOPULATION_EQUIVALENTCaption", resourceCulture);
            }
        }
        
        internal static string attrPOS_XCaption {
            get {
                return ResourceManager.GetString("attrPOS_XCaption", resourceCulture);
            }
        }
        
        internal static string attrPOS_YCaption {
            get {
                return ResourceManager.GetString("attrPOS_YCaption", resourceCulture);
            }
        }
        
        internal static string attrPOSITIONCaption {
            get {
                return ResourceManager.GetString("attrPOSITIONCaption", resourceCulture);
            }
        }
        
        internal static string attrPRESSURE_RESISTANCECaption {
            get {
                return ResourceManager.GetString("attrPRESSURE_RESISTANCECaption", resourceCulture);
            }
        }
        
        internal static string attrPRESSURE_RESISTANCEDescription {
            get {
                return ResourceManager.GetString("attrPRESSURE_RESISTANCEDescription", resourceCulture);
            }
        }
        
        internal static string attrPRIMARY_SLIME_THICKENINGCaption {
            get {
                return ResourceManager.GetString("attrPRIMARY_SLIME_THICKENINGCaption", resourceCulture);
            }
        }
        
        internal static string attrPUTRID_SLIME_BURNINGCaption {
            get {
                return ResourceManager.GetString("attrPUTRID_SLIME_BURNINGCaption", resourceCulture);
            }
        }
        
        internal static string attrPUTRID_SLIME_BURNINGDescription {
            get {
                return ResourceManager.GetString("attrPUTRID_SLIME_BURNINGDescription", resourceCulture);
            }
        }
        
        internal static string attrQ347Caption {
            get {
                return ResourceManager.GetString("attrQ347Caption", resourceCulture);
            }
        }
        
        internal static string attrQUANTIFICATION_1Caption {
            get {
                return ResourceManager.GetString("attrQUANTIFICATION_1Caption", resourceCulture);
            }
        }
        
        internal static string attrQUANTIFICATION_2Caption {
            get {
                return ResourceManager.GetString("attrQUANTIFICATION_2Caption", resourceCulture);
            }
        }
        
        internal static string attrQUANTITY_DIMCaption {
            get {
                return ResourceManager.GetString("attrQUANTITY_DIMCaption", resourceCulture);
            }
        }
        
        internal static string attrQUANTITY_DIMDescription {
            get {
                return ResourceManager.GetString("attrQUANTITY_DIMDescription", resourceCulture);
            }
        }
        
        internal static string attrQUANTITY_ISCaption {
            get {
                return ResourceManager.GetString("attrQUANTITY_ISCaption", resourceCulture);
            }
        }
        
        internal static string attrQUANTITY_ISDescription {
            get {
                return ResourceManager.GetString("attrQUANTITY_ISDescription", resourceCulture);
            }
        }
        
        internal static string attrQUANTITY_OFFCaption {
            get {
                return ResourceManager.GetString("attrQUANTITY_OFFCaption", resourceCulture);
            }
        }
        
        internal static string attrQUANTITY_OFFDescription {
            get {
                return ResourceManager.GetString("attrQUANTITY_OFFDescription", resourceCulture);
            }
        }
        
        internal static string attrQUANTITY_ONCaption {
            get {
                return ResourceManager.GetString("attrQUANTITY_ONCaption", resourceCulture);
            }
        }
        
        internal static string attrQUANTITY_ONDescription {
            get {
                return ResourceManager.GetString("attrQUANTITY_ONDescription", resourceCulture);
            }
        }
        
        internal static string attrRATIO_H_WCaption {
            get {
                return ResourceManager.GetString("attrRATIO_H_WCaption", resourceCulture);
            }
        }
        
        internal static string attrRATIO_H_WDescription {
            get {
                return ResourceManager.GetString("attrRATIO_H_WDescription", resourceCulture);
            }
        }
        
        internal static string attrREASONCaption {
            get {
                return ResourceManager.GetString("attrREASONCaption", resourceCulture);
            }
        }
        
        internal static string attrREASONDescription {
            get {
                return ResourceManager.GetString("attrREASONDescription", resourceCulture);
            }
        }
        
        internal static string attrREF_ZCaption {
            get {
                return ResourceManager.GetString("attrREF_ZCaption", resourceCulture);
            }
        }
        
        internal static string attrREF_ZDescription {
            get {
                return ResourceManager.GetString("attrREF_ZDescription", resourceCulture);
            }
        }
        
        internal static string attrREFERENCE_LENGTHCaption {
            get {
                return ResourceManager.GetString("attrREFERENCE_LENGTHCaption", resourceCulture);
            }
        }
        
        internal static string attrREFERENCE_LENGTHDescription {
            get {
                return ResourceManager.GetString("attrREFERENCE_LENGTHDescription", resourceCulture);
            }
        }
        
        internal static string attrREFERENCECaption {
            get {
                return ResourceManager.GetString("attrREFERENCECaption", resourceCulture);
            }
        }
        
        internal static string attrRELATIVE_PATHCaption {
            get {
                return ResourceManager.GetString("attrRELATIVE_PATHCaption", resourceCulture);
            }
        }
        
        internal static string attrRELATIVE_PATHDescription {
            get {
                return ResourceManager.GetString("attrRELATIVE_PATHDescription", resourceCulture);
            }
        }
        
        internal static string attrRELEVANT_GRADIENTCaption {
            get {
                return ResourceManager.GetString("attrRELEVANT_GRADIENTCaption", resourceCulture);
            }
        }
        
        internal static string attrRELIEF_LOADCaption {
            get {
                return ResourceManager.GetString("attrRELIEF_LOADCaption", resourceCulture);
            }
        }
        
        internal static string attrRELIEF_SHARECaption {
            get {
                return ResourceManager.GetString("attrRELIEF_SHARECaption", resourceCulture);
            }
        }
        
        internal static string attrRENOVATION_CONCEPTCaption {
            get {
                return ResourceManager.GetString("attrRENOVATION_CONCEPTCaption", resourceCulture);
            }
        }
        
        internal static string attrRENOVATION_DATECaption {
            get {
                return ResourceManager.GetString("attrRENOVATION_DATECaption", resourceCulture);
            }
        }
        
        internal static string attrREPLACEMENT_BASE_YEARCaption {
            get {
                return ResourceManager.GetString("attrREPLACEMENT_BASE_YEARCaption", resourceCulture);
            }
        }
        
        internal static string attrREPLACEMENT_BASE_YEARDescription {
            get {
                return ResourceManager.GetString("attrREPLACEMENT_BASE_YEARDescription", resourceCulture);
            }
        }
        
        internal static string attrREPLACEMENT_COST_CANALCaption {
            get {
                return ResourceManager.GetString("attrREPLACEMENT_COST_CANALCaption", resourceCulture);
            }
        }
        
        internal static string attrREPLACEMENT_COSTCaption {
            get {
                return ResourceManager.GetString("attrREPLACEMENT_COSTCaption", resourceCulture);
            }
        }
        
        internal static string attrREPLACEMENT_COSTDescription {
            get {
                return ResourceManager.GetString("attrREPLACEMENT_COSTDescription", resourceCulture);
            }
        }
        
        internal static string attrREPLACEMENT_YEAR_CANALCaption {
            get {
                return ResourceManager.GetString("attrREPLACEMENT_YEAR_CANALCaption", resourceCulture);
            }
        }
        
        internal static string attrREPLACEMENT_YEARCaption {
            get {
                return ResourceManager.GetString("attrREPLACEMENT_YEARCaption", resourceCulture);
            }
        }
        
        internal static string attrREPLACEMENT_YEARDescription {
            get {
                return ResourceManager.GetString("attrREPLACEMENT_YEARDescription", resourceCulture);
            }
        }
        
        internal static string attrRESTAURA_SEAT_HALL_GARDENCaption {
            get {
                return ResourceManager.GetString("attrRESTAURA_SEAT_HALL_GARDENCaption", resourceCulture);
            }
        }
        
        internal static string attrRESTAURANT_SEATS_PERMCaption {
            get {
                return ResourceManager.GetString("attrRESTAURANT_SEATS_PERMCaption", resourceCulture);
            }
        }
        
        internal static string attrRESTRICTOR_OPENING_OPTIMIZEDCaption {
            get {
                return ResourceManager.GetString("attrRESTRICTOR_OPENING_OPTIMIZEDCaption", resourceCulture);
            }
        }
        
        internal static string attrRESTRICTOR_OPENING_OPTIMIZEDDescription {
            get {
                return ResourceManager.GetString("attrRESTRICTOR_OPENING_OPTIMIZEDDescription", resourceCulture);
            }
        }
        
        internal static string attrRESTRICTOR_OPENINGCaption {
            get {
                return ResourceManager.GetString("attrRESTRICTOR_OPENINGCaption", resourceCulture);
            }
        }
        
        internal static string attrRESTRICTOR_OPENINGDescription {
            get {
                return ResourceManager.GetString("attrRESTRICTOR_OPENINGDescription", resourceCulture);
            }
        }
        
        internal static string attrRestrictorFID_FEATURECaption {
            get {
                return ResourceManager.GetString("attrRestrictorFID_FEATURECaption", resourceCulture);
            }
        }
        
        internal static string attrRESULTCaption {
            get {
                return ResourceManager.GetString("attrRESULTCaption", resourceCulture);
            }
        }
        
        internal static string attrRESULTDescription {
            get {
                return ResourceManager.GetString("attrRESULTDescription", resourceCulture);
            }
        }
        
        internal static string attrRETENTION_VOLUMECaption {
            get {
                return ResourceManager.GetString("attrRETENTION_VOLUMECaption", resourceCulture);
            }
        }
        
        internal static string attrRETENTION_VOLUMEDescription {
            get {
                return ResourceManager.GetString("attrRETENTION_VOLUMEDescription", resourceCulture);
            }
        }
        
        internal static string attrRUNOFF_COEFFICIENT_PCaption {
            get {
                return ResourceManager.GetString("attrRUNOFF_COEFFICIENT_PCaption", resourceCulture);
            }
        }
        
        internal static string attrRUNOFF_COEFFICIENT_PDescription {
            get {
                return ResourceManager.GetString("attrRUNOFF_COEFFICIENT_PDescription", resourceCulture);
            }
        }
        
        internal static string attrRUNOFF_COEFFICIENT_RW_PCaption {
            get {
                return ResourceManager.GetString("attrRUNOFF_COEFFICIENT_RW_PCaption", resourceCulture);
            }
        }
    }
}
