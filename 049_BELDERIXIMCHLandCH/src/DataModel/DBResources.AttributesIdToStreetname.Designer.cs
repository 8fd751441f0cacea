namespace BELDERIX.IM.CH.LandCH.DataModel {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde automatisch von einem Tool wie ResGen oder Visual Studio generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die ResX-Datei und führen Sie ResGen
    // mit der /str-Option erneut aus, oder erstellen Sie Ihr VS-Projekt neu.
#pragma warning disable CS1591
    internal partial class DBResources {
        
        internal static string attrID_EQUIDISTANCEDescription {
            get {
                return ResourceManager.GetString("attrID_EQUIDISTANCEDescription", resourceCulture);
            }
        }
        
        internal static string attrID_FONTSIZECaption {
            get {
                return ResourceManager.GetString("attrID_FONTSIZECaption", resourceCulture);
            }
        }
        
        internal static string attrID_FONTSIZEDescription {
            get {
                return ResourceManager.GetString("attrID_FONTSIZEDescription", resourceCulture);
            }
        }
        
        internal static string attrID_HEIGHT_CLASSCaption {
            get {
                return ResourceManager.GetString("attrID_HEIGHT_CLASSCaption", resourceCulture);
            }
        }
        
        internal static string attrID_HEIGHT_CLASSDescription {
            get {
                return ResourceManager.GetString("attrID_HEIGHT_CLASSDescription", resourceCulture);
            }
        }
        
        internal static string attrID_JOBCaption {
            get {
                return ResourceManager.GetString("attrID_JOBCaption", resourceCulture);
            }
        }
        
        internal static string attrID_JOBDescription {
            get {
                return ResourceManager.GetString("attrID_JOBDescription", resourceCulture);
            }
        }
        
        internal static string attrID_LANGUAGECaption {
            get {
                return ResourceManager.GetString("attrID_LANGUAGECaption", resourceCulture);
            }
        }
        
        internal static string attrID_LANGUAGEDescription {
            get {
                return ResourceManager.GetString("attrID_LANGUAGEDescription", resourceCulture);
            }
        }
        
        internal static string attrID_LAYOUT_TYPECaption {
            get {
                return ResourceManager.GetString("attrID_LAYOUT_TYPECaption", resourceCulture);
            }
        }
        
        internal static string attrID_LAYOUT_TYPEDescription {
            get {
                return ResourceManager.GetString("attrID_LAYOUT_TYPEDescription", resourceCulture);
            }
        }
        
        internal static string attrID_LC_TYPECaption {
            get {
                return ResourceManager.GetString("attrID_LC_TYPECaption", resourceCulture);
            }
        }
        
        internal static string attrID_LC_TYPEDescription {
            get {
                return ResourceManager.GetString("attrID_LC_TYPEDescription", resourceCulture);
            }
        }
        
        internal static string attrID_LINETYPE_OVCaption {
            get {
                return ResourceManager.GetString("attrID_LINETYPE_OVCaption", resourceCulture);
            }
        }
        
        internal static string attrID_LINETYPE_OVDescription {
            get {
                return ResourceManager.GetString("attrID_LINETYPE_OVDescription", resourceCulture);
            }
        }
        
        internal static string attrID_LINETYPECaption {
            get {
                return ResourceManager.GetString("attrID_LINETYPECaption", resourceCulture);
            }
        }
        
        internal static string attrID_LINETYPEDescription {
            get {
                return ResourceManager.GetString("attrID_LINETYPEDescription", resourceCulture);
            }
        }
        
        internal static string attrID_MAP_TYPECaption {
            get {
                return ResourceManager.GetString("attrID_MAP_TYPECaption", resourceCulture);
            }
        }
        
        internal static string attrID_MI_STATECaption {
            get {
                return ResourceManager.GetString("attrID_MI_STATECaption", resourceCulture);
            }
        }
        
        internal static string attrID_MUTTYPECaption {
            get {
                return ResourceManager.GetString("attrID_MUTTYPECaption", resourceCulture);
            }
        }
        
        internal static string attrID_NAME_ORIGINCaption {
            get {
                return ResourceManager.GetString("attrID_NAME_ORIGINCaption", resourceCulture);
            }
        }
        
        internal static string attrID_NAME_ORIGINDescription {
            get {
                return ResourceManager.GetString("attrID_NAME_ORIGINDescription", resourceCulture);
            }
        }
        
        internal static string attrID_NAME_TYPECaption {
            get {
                return ResourceManager.GetString("attrID_NAME_TYPECaption", resourceCulture);
            }
        }
        
        internal static string attrID_NAME_TYPEDescription {
            get {
                return ResourceManager.GetString("attrID_NAME_TYPEDescription", resourceCulture);
            }
        }
        
        internal static string attrID_NDCATEGORYCaption {
            get {
                return ResourceManager.GetString("attrID_NDCATEGORYCaption", resourceCulture);
            }
        }
        
        internal static string attrID_NDCATEGORYDescription {
            get {
                return ResourceManager.GetString("attrID_NDCATEGORYDescription", resourceCulture);
            }
        }
        
        internal static string attrID_NUMBERING_PRINCIPLECaption {
            get {
                return ResourceManager.GetString("attrID_NUMBERING_PRINCIPLECaption", resourceCulture);
            }
        }
        
        internal static string attrID_NUMBERING_PRINCIPLEDescription {
            get {
                return ResourceManager.GetString("attrID_NUMBERING_PRINCIPLEDescription", resourceCulture);
            }
        }
        
        internal static string attrID_ORIGINCaption {
            get {
                return ResourceManager.GetString("attrID_ORIGINCaption", resourceCulture);
            }
        }
        
        internal static string attrID_ORIGINDescription {
            get {
                return ResourceManager.GetString("attrID_ORIGINDescription", resourceCulture);
            }
        }
        
        internal static string attrID_PLAN_CATEGORYCaption {
            get {
                return ResourceManager.GetString("attrID_PLAN_CATEGORYCaption", resourceCulture);
            }
        }
        
        internal static string attrID_PLAN_CATEGORYDescription {
            get {
                return ResourceManager.GetString("attrID_PLAN_CATEGORYDescription", resourceCulture);
            }
        }
        
        internal static string attrID_POINT_MARKCaption {
            get {
                return ResourceManager.GetString("attrID_POINT_MARKCaption", resourceCulture);
            }
        }
        
        internal static string attrID_POINT_MARKDescription {
            get {
                return ResourceManager.GetString("attrID_POINT_MARKDescription", resourceCulture);
            }
        }
        
        internal static string attrID_POINT_TYPECaption {
            get {
                return ResourceManager.GetString("attrID_POINT_TYPECaption", resourceCulture);
            }
        }
        
        internal static string attrID_POINT_TYPEDescription {
            get {
                return ResourceManager.GetString("attrID_POINT_TYPEDescription", resourceCulture);
            }
        }
        
        internal static string attrID_POINTTYPECaption {
            get {
                return ResourceManager.GetString("attrID_POINTTYPECaption", resourceCulture);
            }
        }
        
        internal static string attrID_POINTTYPEDescription {
            get {
                return ResourceManager.GetString("attrID_POINTTYPEDescription", resourceCulture);
            }
        }
        
        internal static string attrID_PROJECTCaption {
            get {
                return ResourceManager.GetString("attrID_PROJECTCaption", resourceCulture);
            }
        }
        
        internal static string attrID_PROJECTDescription {
            get {
                return ResourceManager.GetString("attrID_PROJECTDescription", resourceCulture);
            }
        }
        
        internal static string attrID_PROPERTY_TYPECaption {
            get {
                return ResourceManager.GetString("attrID_PROPERTY_TYPECaption", resourceCulture);
            }
        }
        
        internal static string attrID_PROPERTY_TYPEDescription {
            get {
                return ResourceManager.GetString("attrID_PROPERTY_TYPEDescription", resourceCulture);
            }
        }
        
        internal static string attrID_PROTECTION_TYPECaption {
            get {
                return ResourceManager.GetString("attrID_PROTECTION_TYPECaption", resourceCulture);
            }
        }
        
        internal static string attrID_PROTECTION_TYPEDescription {
            get {
                return ResourceManager.GetString("attrID_PROTECTION_TYPEDescription", resourceCulture);
            }
        }
        
        internal static string attrID_QUALITYCaption {
            get {
                return ResourceManager.GetString("attrID_QUALITYCaption", resourceCulture);
            }
        }
        
        internal static string attrID_QUALITYDescription {
            get {
                return ResourceManager.GetString("attrID_QUALITYDescription", resourceCulture);
            }
        }
        
        internal static string attrID_ROAD_CLASSIFICATIONCaption {
            get {
                return ResourceManager.GetString("attrID_ROAD_CLASSIFICATIONCaption", resourceCulture);
            }
        }
        
        internal static string attrID_ROAD_CLASSIFICATIONDescription {
            get {
                return ResourceManager.GetString("attrID_ROAD_CLASSIFICATIONDescription", resourceCulture);
            }
        }
        
        internal static string attrID_SCALECaption {
            get {
                return ResourceManager.GetString("attrID_SCALECaption", resourceCulture);
            }
        }
        
        internal static string attrID_SCALEDescription {
            get {
                return ResourceManager.GetString("attrID_SCALEDescription", resourceCulture);
            }
        }
        
        internal static string attrID_STAKEOUT_TYPECaption {
            get {
                return ResourceManager.GetString("attrID_STAKEOUT_TYPECaption", resourceCulture);
            }
        }
        
        internal static string attrID_STAKEOUT_TYPEDescription {
            get {
                return ResourceManager.GetString("attrID_STAKEOUT_TYPEDescription", resourceCulture);
            }
        }
        
        internal static string attrID_STATECaption {
            get {
                return ResourceManager.GetString("attrID_STATECaption", resourceCulture);
            }
        }
        
        internal static string attrID_STATEDescription {
            get {
                return ResourceManager.GetString("attrID_STATEDescription", resourceCulture);
            }
        }
        
        internal static string attrID_SURFACE_TYPECaption {
            get {
                return ResourceManager.GetString("attrID_SURFACE_TYPECaption", resourceCulture);
            }
        }
        
        internal static string attrID_SURFACE_TYPEDescription {
            get {
                return ResourceManager.GetString("attrID_SURFACE_TYPEDescription", resourceCulture);
            }
        }
        
        internal static string attrID_SURVEYOR_NAMECaption {
            get {
                return ResourceManager.GetString("attrID_SURVEYOR_NAMECaption", resourceCulture);
            }
        }
        
        internal static string attrID_SURVEYOR_NAMEDescription {
            get {
                return ResourceManager.GetString("attrID_SURVEYOR_NAMEDescription", resourceCulture);
            }
        }
        
        internal static string attrID_SYMBOL_TYPECaption {
            get {
                return ResourceManager.GetString("attrID_SYMBOL_TYPECaption", resourceCulture);
            }
        }
        
        internal static string attrID_SYMBOL_TYPEDescription {
            get {
                return ResourceManager.GetString("attrID_SYMBOL_TYPEDescription", resourceCulture);
            }
        }
        
        internal static string attrID_SYMBOLSIZECaption {
            get {
                return ResourceManager.GetString("attrID_SYMBOLSIZECaption", resourceCulture);
            }
        }
        
        internal static string attrID_SYMBOLSIZEDescription {
            get {
                return ResourceManager.GetString("attrID_SYMBOLSIZEDescription", resourceCulture);
            }
        }
        
        internal static string attrID_TEXTSTYLECaption {
            get {
                return ResourceManager.GetString("attrID_TEXTSTYLECaption", resourceCulture);
            }
        }
        
        internal static string attrID_TEXTSTYLEDescription {
            get {
                return ResourceManager.GetString("attrID_TEXTSTYLEDescription", resourceCulture);
            }
        }
        
        internal static string attrID_TYPECaption {
            get {
                return ResourceManager.GetString("attrID_TYPECaption", resourceCulture);
            }
        }
        
        internal static string attrID_TYPEDescription {
            get {
                return ResourceManager.GetString("attrID_TYPEDescription", resourceCulture);
            }
        }
        
        internal static string attrID_UPDATING_SURVEYORCaption {
            get {
                return ResourceManager.GetString("attrID_UPDATING_SURVEYORCaption", resourceCulture);
            }
        }
        
        internal static string attrID_UPDATING_SURVEYORDescription {
            get {
                return ResourceManager.GetString("attrID_UPDATING_SURVEYORDescription", resourceCulture);
            }
        }
        
        internal static string attrID_VALIDITYCaption {
            get {
                return ResourceManager.GetString("attrID_VALIDITYCaption", resourceCulture);
            }
        }
        
        internal static string attrID_VALIDITYDescription {
            get {
                return ResourceManager.GetString("attrID_VALIDITYDescription", resourceCulture);
            }
        }
        
        internal static string attrID_VISIBLECaption {
            get {
                return ResourceManager.GetString("attrID_VISIBLECaption", resourceCulture);
            }
        }
        
        internal static string attrID_VISIBLEDescription {
            get {
                return ResourceManager.GetString("attrID_VISIBLEDescription", resourceCulture);
            }
        }
        
        internal static string attrID_WAY_TYPECaption {
            get {
                return ResourceManager.GetString("attrID_WAY_TYPECaption", resourceCulture);
            }
        }
        
        internal static string attrID_WAY_TYPEDescription {
            get {
                return ResourceManager.GetString("attrID_WAY_TYPEDescription", resourceCulture);
            }
        }
        
        internal static string attrIDENTIFICATIONCaption {
            get {
                return ResourceManager.GetString("attrIDENTIFICATIONCaption", resourceCulture);
            }
        }
        
        internal static string attrIDENTIFICATIONDescription {
            get {
                return ResourceManager.GetString("attrIDENTIFICATIONDescription", resourceCulture);
            }
        }
        
        internal static string attrILI2_OIDCaption {
            get {
                return ResourceManager.GetString("attrILI2_OIDCaption", resourceCulture);
            }
        }
        
        internal static string attrINDEX_NAMECaption {
            get {
                return ResourceManager.GetString("attrINDEX_NAMECaption", resourceCulture);
            }
        }
        
        internal static string attrINDEX_NAMEDescription {
            get {
                return ResourceManager.GetString("attrINDEX_NAMEDescription", resourceCulture);
            }
        }
        
        internal static string attrINDEX_SERVITUDECaption {
            get {
                return ResourceManager.GetString("attrINDEX_SERVITUDECaption", resourceCulture);
            }
        }
        
        internal static string attrINDEX_SERVITUDEDescription {
            get {
                return ResourceManager.GetString("attrINDEX_SERVITUDEDescription", resourceCulture);
            }
        }
        
        internal static string attrINDEX_TEXTCaption {
            get {
                return ResourceManager.GetString("attrINDEX_TEXTCaption", resourceCulture);
            }
        }
        
        internal static string attrINDEX_TEXTDescription {
            get {
                return ResourceManager.GetString("attrINDEX_TEXTDescription", resourceCulture);
            }
        }
        
        internal static string attrINSURANCE_NUMBER_INDEXCaption {
            get {
                return ResourceManager.GetString("attrINSURANCE_NUMBER_INDEXCaption", resourceCulture);
            }
        }
        
        internal static string attrINSURANCE_NUMBER_INDEXDescription {
            get {
                return ResourceManager.GetString("attrINSURANCE_NUMBER_INDEXDescription", resourceCulture);
            }
        }
        
        internal static string attrINSURANCE_NUMBERCaption {
            get {
                return ResourceManager.GetString("attrINSURANCE_NUMBERCaption", resourceCulture);
            }
        }
        
        internal static string attrINSURANCE_NUMBERDescription {
            get {
                return ResourceManager.GetString("attrINSURANCE_NUMBERDescription", resourceCulture);
            }
        }
        
        internal static string attrINUSE_FLAGCaption {
            get {
                return ResourceManager.GetString("attrINUSE_FLAGCaption", resourceCulture);
            }
        }
        
        internal static string attrINUSE_FLAGDescription {
            get {
                return ResourceManager.GetString("attrINUSE_FLAGDescription", resourceCulture);
            }
        }
        
        internal static string attrIS_AXECaption {
            get {
                return ResourceManager.GetString("attrIS_AXECaption", resourceCulture);
            }
        }
        
        internal static string attrIS_AXEDescription {
            get {
                return ResourceManager.GetString("attrIS_AXEDescription", resourceCulture);
            }
        }
        
        internal static string attrIS_EMPTYCaption {
            get {
                return ResourceManager.GetString("attrIS_EMPTYCaption", resourceCulture);
            }
        }
        
        internal static string attrIS_EMPTYDescription {
            get {
                return ResourceManager.GetString("attrIS_EMPTYDescription", resourceCulture);
            }
        }
        
        internal static string attrIS_FICTIONALCaption {
            get {
                return ResourceManager.GetString("attrIS_FICTIONALCaption", resourceCulture);
            }
        }
        
        internal static string attrIS_TEMPORARY_ATTRIBUTECaption {
            get {
                return ResourceManager.GetString("attrIS_TEMPORARY_ATTRIBUTECaption", resourceCulture);
            }
        }
        
        internal static string attrIS_TEMPORARY_ATTRIBUTEDescription {
            get {
                return ResourceManager.GetString("attrIS_TEMPORARY_ATTRIBUTEDescription", resourceCulture);
            }
        }
        
        internal static string attrLABELSIZECaption {
            get {
                return ResourceManager.GetString("attrLABELSIZECaption", resourceCulture);
            }
        }
        
        internal static string attrLABELSIZEDescription {
            get {
                return ResourceManager.GetString("attrLABELSIZEDescription", resourceCulture);
            }
        }
        
        internal static string attrLC_CODECaption {
            get {
                return ResourceManager.GetString("attrLC_CODECaption", resourceCulture);
            }
        }
        
        internal static string attrLC_CODEDescription {
            get {
                return ResourceManager.GetString("attrLC_CODEDescription", resourceCulture);
            }
        }
        
        internal static string attrLEGALLY_VALIDCaption {
            get {
                return ResourceManager.GetString("attrLEGALLY_VALIDCaption", resourceCulture);
            }
        }
        
        internal static string attrLEGALLY_VALIDDescription {
            get {
                return ResourceManager.GetString("attrLEGALLY_VALIDDescription", resourceCulture);
            }
        }
        
        internal static string attrLN_NAMECaption {
            get {
                return ResourceManager.GetString("attrLN_NAMECaption", resourceCulture);
            }
        }
        
        internal static string attrLN_NAMEDescription {
            get {
                return ResourceManager.GetString("attrLN_NAMEDescription", resourceCulture);
            }
        }
        
        internal static string attrLN_NUMBERCaption {
            get {
                return ResourceManager.GetString("attrLN_NUMBERCaption", resourceCulture);
            }
        }
        
        internal static string attrLN_NUMBERDescription {
            get {
                return ResourceManager.GetString("attrLN_NUMBERDescription", resourceCulture);
            }
        }
        
        internal static string attrLOCATION_NAMECaption {
            get {
                return ResourceManager.GetString("attrLOCATION_NAMECaption", resourceCulture);
            }
        }
        
        internal static string attrLOCATION_NAMEDescription {
            get {
                return ResourceManager.GetString("attrLOCATION_NAMEDescription", resourceCulture);
            }
        }
        
        internal static string attrLOCATION_NUMBERCaption {
            get {
                return ResourceManager.GetString("attrLOCATION_NUMBERCaption", resourceCulture);
            }
        }
        
        internal static string attrLOCATION_NUMBERDescription {
            get {
                return ResourceManager.GetString("attrLOCATION_NUMBERDescription", resourceCulture);
            }
        }
        
        internal static string attrMUTATION_NUMBERCaption {
            get {
                return ResourceManager.GetString("attrMUTATION_NUMBERCaption", resourceCulture);
            }
        }
        
        internal static string attrMUTATION_NUMBERDescription {
            get {
                return ResourceManager.GetString("attrMUTATION_NUMBERDescription", resourceCulture);
            }
        }
        
        internal static string attrMUTPER_DATE_LEGALIZEDCaption {
            get {
                return ResourceManager.GetString("attrMUTPER_DATE_LEGALIZEDCaption", resourceCulture);
            }
        }
        
        internal static string attrMUTPER_DATE_LEGALIZEDDescription {
            get {
                return ResourceManager.GetString("attrMUTPER_DATE_LEGALIZEDDescription", resourceCulture);
            }
        }
        
        internal static string attrMUTPER_DATE_REGISTEREDCaption {
            get {
                return ResourceManager.GetString("attrMUTPER_DATE_REGISTEREDCaption", resourceCulture);
            }
        }
        
        internal static string attrMUTPER_DATE_REGISTEREDDescription {
            get {
                return ResourceManager.GetString("attrMUTPER_DATE_REGISTEREDDescription", resourceCulture);
            }
        }
        
        internal static string attrNAME_EXTCaption {
            get {
                return ResourceManager.GetString("attrNAME_EXTCaption", resourceCulture);
            }
        }
        
        internal static string attrNAME_EXTDescription {
            get {
                return ResourceManager.GetString("attrNAME_EXTDescription", resourceCulture);
            }
        }
        
        internal static string attrNAME_NUMBERCaption {
            get {
                return ResourceManager.GetString("attrNAME_NUMBERCaption", resourceCulture);
            }
        }
        
        internal static string attrNAME_NUMBERDescription {
            get {
                return ResourceManager.GetString("attrNAME_NUMBERDescription", resourceCulture);
            }
        }
        
        internal static string attrNAME_SCADCaption {
            get {
                return ResourceManager.GetString("attrNAME_SCADCaption", resourceCulture);
            }
        }
        
        internal static string attrNAME_SCADDescription {
            get {
                return ResourceManager.GetString("attrNAME_SCADDescription", resourceCulture);
            }
        }
        
        internal static string attrNAME_SECTORCaption {
            get {
                return ResourceManager.GetString("attrNAME_SECTORCaption", resourceCulture);
            }
        }
        
        internal static string attrNAME_SECTORDescription {
            get {
                return ResourceManager.GetString("attrNAME_SECTORDescription", resourceCulture);
            }
        }
        
        internal static string attrNAMECaption {
            get {
                return ResourceManager.GetString("attrNAMECaption", resourceCulture);
            }
        }
        
        internal static string attrNAMEDescription {
            get {
                return ResourceManager.GetString("attrNAMEDescription", resourceCulture);
            }
        }
        
        internal static string attrNARRATIVECaption {
            get {
                return ResourceManager.GetString("attrNARRATIVECaption", resourceCulture);
            }
        }
        
        internal static string attrNARRATIVEDescription {
            get {
                return ResourceManager.GetString("attrNARRATIVEDescription", resourceCulture);
            }
        }
        
        internal static string attrNL_NAMECaption {
            get {
                return ResourceManager.GetString("attrNL_NAMECaption", resourceCulture);
            }
        }
        
        internal static string attrNL_NAMEDescription {
            get {
                return ResourceManager.GetString("attrNL_NAMEDescription", resourceCulture);
            }
        }
        
        internal static string attrNL_NUMBERCaption {
            get {
                return ResourceManager.GetString("attrNL_NUMBERCaption", resourceCulture);
            }
        }
        
        internal static string attrNL_NUMBERDescription {
            get {
                return ResourceManager.GetString("attrNL_NUMBERDescription", resourceCulture);
            }
        }
        
        internal static string attrNPACaption {
            get {
                return ResourceManager.GetString("attrNPACaption", resourceCulture);
            }
        }
        
        internal static string attrNPADescription {
            get {
                return ResourceManager.GetString("attrNPADescription", resourceCulture);
            }
        }
        
        internal static string attrNUMBERNDCaption {
            get {
                return ResourceManager.GetString("attrNUMBERNDCaption", resourceCulture);
            }
        }
        
        internal static string attrNUMBERNDDescription {
            get {
                return ResourceManager.GetString("attrNUMBERNDDescription", resourceCulture);
            }
        }
        
        internal static string attrOBJECT_NAMECaption {
            get {
                return ResourceManager.GetString("attrOBJECT_NAMECaption", resourceCulture);
            }
        }
        
        internal static string attrOBJECT_NAMEDescription {
            get {
                return ResourceManager.GetString("attrOBJECT_NAMEDescription", resourceCulture);
            }
        }
        
        internal static string attrOBJECT_NUMBERCaption {
            get {
                return ResourceManager.GetString("attrOBJECT_NUMBERCaption", resourceCulture);
            }
        }
        
        internal static string attrOBJECT_NUMBERDescription {
            get {
                return ResourceManager.GetString("attrOBJECT_NUMBERDescription", resourceCulture);
            }
        }
        
        internal static string attrOFFICIAL_DESIGNATIONCaption {
            get {
                return ResourceManager.GetString("attrOFFICIAL_DESIGNATIONCaption", resourceCulture);
            }
        }
        
        internal static string attrOFFICIAL_DESIGNATIONDescription {
            get {
                return ResourceManager.GetString("attrOFFICIAL_DESIGNATIONDescription", resourceCulture);
            }
        }
        
        internal static string attrOPERATORCaption {
            get {
                return ResourceManager.GetString("attrOPERATORCaption", resourceCulture);
            }
        }
        
        internal static string attrOPERATORDescription {
            get {
                return ResourceManager.GetString("attrOPERATORDescription", resourceCulture);
            }
        }
        
        internal static string attrORDERINGCaption {
            get {
                return ResourceManager.GetString("attrORDERINGCaption", resourceCulture);
            }
        }
        
        internal static string attrORDERINGDescription {
            get {
                return ResourceManager.GetString("attrORDERINGDescription", resourceCulture);
            }
        }
        
        internal static string attrORIGINCaption {
            get {
                return ResourceManager.GetString("attrORIGINCaption", resourceCulture);
            }
        }
        
        internal static string attrORIGINDescription {
            get {
                return ResourceManager.GetString("attrORIGINDescription", resourceCulture);
            }
        }
        
        internal static string attrPL_NAMECaption {
            get {
                return ResourceManager.GetString("attrPL_NAMECaption", resourceCulture);
            }
        }
        
        internal static string attrPL_NAMEDescription {
            get {
                return ResourceManager.GetString("attrPL_NAMEDescription", resourceCulture);
            }
        }
        
        internal static string attrPL_NUMBERCaption {
            get {
                return ResourceManager.GetString("attrPL_NUMBERCaption", resourceCulture);
            }
        }
        
        internal static string attrPL_NUMBERDescription {
            get {
                return ResourceManager.GetString("attrPL_NUMBERDescription", resourceCulture);
            }
        }
        
        internal static string attrPLAN_CODECaption {
            get {
                return ResourceManager.GetString("attrPLAN_CODECaption", resourceCulture);
            }
        }
        
        internal static string attrPLAN_CODEDescription {
            get {
                return ResourceManager.GetString("attrPLAN_CODEDescription", resourceCulture);
            }
        }
        
        internal static string attrPLAN_NUMBERCaption {
            get {
                return ResourceManager.GetString("attrPLAN_NUMBERCaption", resourceCulture);
            }
        }
        
        internal static string attrPLAN_NUMBERDescription {
            get {
                return ResourceManager.GetString("attrPLAN_NUMBERDescription", resourceCulture);
            }
        }
        
        internal static string attrPLOT_TITLECaption {
            get {
                return ResourceManager.GetString("attrPLOT_TITLECaption", resourceCulture);
            }
        }
        
        internal static string attrPLOT_TITLEDescription {
            get {
                return ResourceManager.GetString("attrPLOT_TITLEDescription", resourceCulture);
            }
        }
        
        internal static string attrPOINT_NUMBERCaption {
            get {
                return ResourceManager.GetString("attrPOINT_NUMBERCaption", resourceCulture);
            }
        }
        
        internal static string attrPOINT_NUMBERDescription {
            get {
                return ResourceManager.GetString("attrPOINT_NUMBERDescription", resourceCulture);
            }
        }
        
        internal static string attrPOLICE_NUMBERCaption {
            get {
                return ResourceManager.GetString("attrPOLICE_NUMBERCaption", resourceCulture);
            }
        }
        
        internal static string attrPOLICE_NUMBERDescription {
            get {
                return ResourceManager.GetString("attrPOLICE_NUMBERDescription", resourceCulture);
            }
        }
        
        internal static string attrPROPERTY_INDEXCaption {
            get {
                return ResourceManager.GetString("attrPROPERTY_INDEXCaption", resourceCulture);
            }
        }
        
        internal static string attrPROPERTY_INDEXDescription {
            get {
                return ResourceManager.GetString("attrPROPERTY_INDEXDescription", resourceCulture);
            }
        }
        
        internal static string attrPROPERTY_NUMBERCaption {
            get {
                return ResourceManager.GetString("attrPROPERTY_NUMBERCaption", resourceCulture);
            }
        }
        
        internal static string attrPROPERTY_NUMBERDescription {
            get {
                return ResourceManager.GetString("attrPROPERTY_NUMBERDescription", resourceCulture);
            }
        }
        
        internal static string attrPROTOCOLECaption {
            get {
                return ResourceManager.GetString("attrPROTOCOLECaption", resourceCulture);
            }
        }
        
        internal static string attrPROTOCOLEDescription {
            get {
                return ResourceManager.GetString("attrPROTOCOLEDescription", resourceCulture);
            }
        }
        
        internal static string attrREGBL_EDIDCaption {
            get {
                return ResourceManager.GetString("attrREGBL_EDIDCaption", resourceCulture);
            }
        }
        
        internal static string attrREGBL_EDIDDescription {
            get {
                return ResourceManager.GetString("attrREGBL_EDIDDescription", resourceCulture);
            }
        }
        
        internal static string attrREGBL_EGIDCaption {
            get {
                return ResourceManager.GetString("attrREGBL_EGIDCaption", resourceCulture);
            }
        }
        
        internal static string attrREGBL_EGIDDescription {
            get {
                return ResourceManager.GetString("attrREGBL_EGIDDescription", resourceCulture);
            }
        }
        
        internal static string attrSCALE_NUMBERCaption {
            get {
                return ResourceManager.GetString("attrSCALE_NUMBERCaption", resourceCulture);
            }
        }
        
        internal static string attrSCALE_NUMBERDescription {
            get {
                return ResourceManager.GetString("attrSCALE_NUMBERDescription", resourceCulture);
            }
        }
        
        internal static string attrSEQUENCE_NUMBERCaption {
            get {
                return ResourceManager.GetString("attrSEQUENCE_NUMBERCaption", resourceCulture);
            }
        }
        
        internal static string attrSEQUENCE_NUMBERDescription {
            get {
                return ResourceManager.GetString("attrSEQUENCE_NUMBERDescription", resourceCulture);
            }
        }
        
        internal static string attrSERVITUDE_NUMBERCaption {
            get {
                return ResourceManager.GetString("attrSERVITUDE_NUMBERCaption", resourceCulture);
            }
        }
        
        internal static string attrSERVITUDE_NUMBERDescription {
            get {
                return ResourceManager.GetString("attrSERVITUDE_NUMBERDescription", resourceCulture);
            }
        }
        
        internal static string attrSHORT_NAMECaption {
            get {
                return ResourceManager.GetString("attrSHORT_NAMECaption", resourceCulture);
            }
        }
        
        internal static string attrSHORT_NAMEDescription {
            get {
                return ResourceManager.GetString("attrSHORT_NAMEDescription", resourceCulture);
            }
        }
        
        internal static string attrSHORT_TEXTCaption {
            get {
                return ResourceManager.GetString("attrSHORT_TEXTCaption", resourceCulture);
            }
        }
        
        internal static string attrSHORT_TEXTDescription {
            get {
                return ResourceManager.GetString("attrSHORT_TEXTDescription", resourceCulture);
            }
        }
        
        internal static string attrSIGNAL_NUMBERCaption {
            get {
                return ResourceManager.GetString("attrSIGNAL_NUMBERCaption", resourceCulture);
            }
        }
        
        internal static string attrSIGNAL_NUMBERDescription {
            get {
                return ResourceManager.GetString("attrSIGNAL_NUMBERDescription", resourceCulture);
            }
        }
        
        internal static string attrSO_CODECaption {
            get {
                return ResourceManager.GetString("attrSO_CODECaption", resourceCulture);
            }
        }
        
        internal static string attrSO_CODEDescription {
            get {
                return ResourceManager.GetString("attrSO_CODEDescription", resourceCulture);
            }
        }
        
        internal static string attrSPECIAL_OLD_MARKCaption {
            get {
                return ResourceManager.GetString("attrSPECIAL_OLD_MARKCaption", resourceCulture);
            }
        }
        
        internal static string attrSPECIAL_OLD_MARKDescription {
            get {
                return ResourceManager.GetString("attrSPECIAL_OLD_MARKDescription", resourceCulture);
            }
        }
        
        internal static string attrSTART_INDEXCaption {
            get {
                return ResourceManager.GetString("attrSTART_INDEXCaption", resourceCulture);
            }
        }
        
        internal static string attrSTART_INDEXDescription {
            get {
                return ResourceManager.GetString("attrSTART_INDEXDescription", resourceCulture);
            }
        }
        
        internal static string attrSTREETNAME_NUMBERCaption {
            get {
                return ResourceManager.GetString("attrSTREETNAME_NUMBERCaption", resourceCulture);
            }
        }
        
        internal static string attrSTREETNAME_NUMBERDescription {
            get {
                return ResourceManager.GetString("attrSTREETNAME_NUMBERDescription", resourceCulture);
            }
        }
    }
}
#pragma warning restore CS1591
