namespace BELDERIX.IM.CH.Water.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BELDERIX.IM.CH.Water.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string ArmatureDialogPluginFilterSpreadFilteredRecords
        {
            get
            {
                return ResourceManager.GetString("ArmatureDialogPluginFilterSpreadFilteredRecords", resourceCulture);
            }
        }

        internal static string ArmatureDialogPluginOpenFeatureFirstTitle
        {
            get
            {
                return ResourceManager.GetString("ArmatureDialogPluginOpenFeatureFirstTitle", resourceCulture);
            }
        }

        internal static string ChangeDataTypeCannotUpdateTable
        {
            get
            {
                return ResourceManager.GetString("ChangeDataTypeCannotUpdateTable", resourceCulture);
            }
        }

        internal static string ChooseNetworkPoint
        {
            get
            {
                return ResourceManager.GetString("ChooseNetworkPoint", resourceCulture);
            }
        }

        internal static string ChooseNetworkSection
        {
            get
            {
                return ResourceManager.GetString("ChooseNetworkSection", resourceCulture);
            }
        }

        internal static string ComplexLabelDrawHelpLine
        {
            get
            {
                return ResourceManager.GetString("ComplexLabelDrawHelpLine", resourceCulture);
            }
        }

        internal static string ComplexLabelHelperNameNumberFormat
        {
            get
            {
                return ResourceManager.GetString("ComplexLabelHelperNameNumberFormat", resourceCulture);
            }
        }

        internal static string ComplexLabelHelperOverFlowElevationFormat
        {
            get
            {
                return ResourceManager.GetString("ComplexLabelHelperOverFlowElevationFormat", resourceCulture);
            }
        }

        internal static string ComplexLabelHelperPumpingStationTextLabelTextFormat
        {
            get
            {
                return ResourceManager.GetString("ComplexLabelHelperPumpingStationTextLabelTextFormat", resourceCulture);
            }
        }

        internal static string ComplexLabelHelperWaterExtinReserveFormat
        {
            get
            {
                return ResourceManager.GetString("ComplexLabelHelperWaterExtinReserveFormat", resourceCulture);
            }
        }

        internal static string ComplexLabelHelperWaterReserveFormat
        {
            get
            {
                return ResourceManager.GetString("ComplexLabelHelperWaterReserveFormat", resourceCulture);
            }
        }

        internal static string ComplexLabelRefreshDialogTitle
        {
            get
            {
                return ResourceManager.GetString("ComplexLabelRefreshDialogTitle", resourceCulture);
            }
        }

        internal static string ComplexLabelRefreshProgressbarText
        {
            get
            {
                return ResourceManager.GetString("ComplexLabelRefreshProgressbarText", resourceCulture);
            }
        }

        internal static string DamageDialogPluginChoosePipe
        {
            get
            {
                return ResourceManager.GetString("DamageDialogPluginChoosePipe", resourceCulture);
            }
        }

        internal static string DamageDialogPlugInWrongObjectsError
        {
            get
            {
                return ResourceManager.GetString("DamageDialogPlugInWrongObjectsError", resourceCulture);
            }
        }

        internal static string DialogPlugin_AR_ErrorFalseType
        {
            get
            {
                return ResourceManager.GetString("DialogPlugin_AR_ErrorFalseType", resourceCulture);
            }
        }

        internal static string DialogPlugin_AR_ErrorNoRecord
        {
            get
            {
                return ResourceManager.GetString("DialogPlugin_AR_ErrorNoRecord", resourceCulture);
            }
        }

        internal static string DialogPlugin_AR_FunctionSuccess
        {
            get
            {
                return ResourceManager.GetString("DialogPlugin_AR_FunctionSuccess", resourceCulture);
            }
        }

        internal static string DialogPlugin_AR_FunctionWithCountErrors
        {
            get
            {
                return ResourceManager.GetString("DialogPlugin_AR_FunctionWithCountErrors", resourceCulture);
            }
        }

        internal static string DialogPlugin_AR_FunctionWithError
        {
            get
            {
                return ResourceManager.GetString("DialogPlugin_AR_FunctionWithError", resourceCulture);
            }
        }

        internal static string DialogPlugin_AR_FunctionWithErrors
        {
            get
            {
                return ResourceManager.GetString("DialogPlugin_AR_FunctionWithErrors", resourceCulture);
            }
        }

        internal static string DialogPlugin_AR_mnuSpread
        {
            get
            {
                return ResourceManager.GetString("DialogPlugin_AR_mnuSpread", resourceCulture);
            }
        }

        internal static string DialogPlugin_AR_mnuSpreadUP
        {
            get
            {
                return ResourceManager.GetString("DialogPlugin_AR_mnuSpreadUP", resourceCulture);
            }
        }

        internal static string DialogPlugin_AR_mnuSpreadWP
        {
            get
            {
                return ResourceManager.GetString("DialogPlugin_AR_mnuSpreadWP", resourceCulture);
            }
        }

        internal static string DialogPlugin_Site_ContextMenu_RemoveItem
        {
            get
            {
                return ResourceManager.GetString("DialogPlugin_Site_ContextMenu_RemoveItem", resourceCulture);
            }
        }

        internal static string DialogPlugin_SiteCA_MouseOver
        {
            get
            {
                return ResourceManager.GetString("DialogPlugin_SiteCA_MouseOver", resourceCulture);
            }
        }

        internal static string DialogPlugin_SiteLI_MouseOver
        {
            get
            {
                return ResourceManager.GetString("DialogPlugin_SiteLI_MouseOver", resourceCulture);
            }
        }

        internal static string DialogPlugin_SitePO_MouseOver
        {
            get
            {
                return ResourceManager.GetString("DialogPlugin_SitePO_MouseOver", resourceCulture);
            }
        }

        internal static string DialogPluginPipeCopyLengthDialogProgress
        {
            get
            {
                return ResourceManager.GetString("DialogPluginPipeCopyLengthDialogProgress", resourceCulture);
            }
        }

        internal static string DialogPluginPipeCopyLengthDialogTitle
        {
            get
            {
                return ResourceManager.GetString("DialogPluginPipeCopyLengthDialogTitle", resourceCulture);
            }
        }

        internal static string DialogPluginPipeMenuCopyLength
        {
            get
            {
                return ResourceManager.GetString("DialogPluginPipeMenuCopyLength", resourceCulture);
            }
        }

        internal static string DialogPluginPipeMneuCalculateTitle
        {
            get
            {
                return ResourceManager.GetString("DialogPluginPipeMneuCalculateTitle", resourceCulture);
            }
        }

        internal static string DlgMenuAdminFunctions
        {
            get
            {
                return ResourceManager.GetString("DlgMenuAdminFunctions", resourceCulture);
            }
        }

        internal static string DlgMenuAdminRefreshComplexLabel
        {
            get
            {
                return ResourceManager.GetString("DlgMenuAdminRefreshComplexLabel", resourceCulture);
            }
        }

        internal static string DMmsgTextFailUpdateType
        {
            get
            {
                return ResourceManager.GetString("DMmsgTextFailUpdateType", resourceCulture);
            }
        }

        internal static string ErrMsgWrongNetworkPoints
        {
            get
            {
                return ResourceManager.GetString("ErrMsgWrongNetworkPoints", resourceCulture);
            }
        }

        internal static string FCDescriptionSetHydraulicLineAIU
        {
            get
            {
                return ResourceManager.GetString("FCDescriptionSetHydraulicLineAIU", resourceCulture);
            }
        }

        internal static string FCDescriptionSetHydraulicLineBD
        {
            get
            {
                return ResourceManager.GetString("FCDescriptionSetHydraulicLineBD", resourceCulture);
            }
        }

        internal static string FCDescriptionSetHydraulicPointAIU
        {
            get
            {
                return ResourceManager.GetString("FCDescriptionSetHydraulicPointAIU", resourceCulture);
            }
        }

        internal static string FCDescriptionSetHydraulicPointBD
        {
            get
            {
                return ResourceManager.GetString("FCDescriptionSetHydraulicPointBD", resourceCulture);
            }
        }

        internal static string FCDescriptionSetPressureZoneABI
        {
            get
            {
                return ResourceManager.GetString("FCDescriptionSetPressureZoneABI", resourceCulture);
            }
        }

        internal static string FCDescriptionSetPressureZoneAI
        {
            get
            {
                return ResourceManager.GetString("FCDescriptionSetPressureZoneAI", resourceCulture);
            }
        }

        internal static string FCDescriptionSetPressureZoneGBI
        {
            get
            {
                return ResourceManager.GetString("FCDescriptionSetPressureZoneGBI", resourceCulture);
            }
        }

        internal static string FRDescriptionComplexLabelInsert
        {
            get
            {
                return ResourceManager.GetString("FRDescriptionComplexLabelInsert", resourceCulture);
            }
        }

        internal static string FRDescriptionComplexLabelUpdate
        {
            get
            {
                return ResourceManager.GetString("FRDescriptionComplexLabelUpdate", resourceCulture);
            }
        }

        internal static string FRDescriptionDateCreationBI
        {
            get
            {
                return ResourceManager.GetString("FRDescriptionDateCreationBI", resourceCulture);
            }
        }

        internal static string FRDescriptionDateModificationBIBU
        {
            get
            {
                return ResourceManager.GetString("FRDescriptionDateModificationBIBU", resourceCulture);
            }
        }

        internal static string GB_Length_MsgBox_Question
        {
            get
            {
                return ResourceManager.GetString("GB_Length_MsgBox_Question", resourceCulture);
            }
        }

        internal static string GB_Length_MsgBox_Success
        {
            get
            {
                return ResourceManager.GetString("GB_Length_MsgBox_Success", resourceCulture);
            }
        }

        internal static string WelbeTroFeatureRulesPrintZoneSelection
        {
            get
            {
                return ResourceManager.GetString("WelbeTroFeatureRulesPrintZoneSelection", resourceCulture);
            }
        }

        internal static string WelbeTroFeatureRulesSeveralPrintZonesFoundMessage
        {
            get
            {
                return ResourceManager.GetString("WelbeTroFeatureRulesSeveralPrintZonesFoundMessage", resourceCulture);
            }
        }

        internal static string WelbeTroWorkflowsChoosePipe
        {
            get
            {
                return ResourceManager.GetString("WelbeTroWorkflowsChoosePipe", resourceCulture);
            }
        }

        internal static string WelbeTroWorkflowsSelectGeneralization
        {
            get
            {
                return ResourceManager.GetString("WelbeTroWorkflowsSelectGeneralization", resourceCulture);
            }
        }

        internal static string WelbeTroWorkflowsSelectWorldViewGeom
        {
            get
            {
                return ResourceManager.GetString("WelbeTroWorkflowsSelectWorldViewGeom", resourceCulture);
            }
        }

        internal static string WelbeTroWorkflowsSettings
        {
            get
            {
                return ResourceManager.GetString("WelbeTroWorkflowsSettings", resourceCulture);
            }
        }

        internal static string norlavan00001msg
        {
            get
            {
                return ResourceManager.GetString("norlavan00001msg", resourceCulture);
            }
        }

        internal static string norlavan00002msg
        {
            get
            {
                return ResourceManager.GetString("norlavan00002msg", resourceCulture);
            }
        }

        internal static string norlavan00003msg
        {
            get
            {
                return ResourceManager.GetString("norlavan00003msg", resourceCulture);
            }
        }

        internal static string norlavan00011error
        {
            get
            {
                return ResourceManager.GetString("norlavan00011error", resourceCulture);
            }
        }

        internal static string norlavan00100msg
        {
            get
            {
                return ResourceManager.GetString("norlavan00100msg", resourceCulture);
            }
        }

        internal static string norlavan09001msg
        {
            get
            {
                return ResourceManager.GetString("norlavan09001msg", resourceCulture);
            }
        }

        internal static string norlavan09002msg
        {
            get
            {
                return ResourceManager.GetString("norlavan09002msg", resourceCulture);
            }
        }

        internal static string norlavan10014error
        {
            get
            {
                return ResourceManager.GetString("norlavan10014error", resourceCulture);
            }
        }

        internal static string genErrorOperationFailed
        {
            get
            {
                return ResourceManager.GetString("genErrorOperationFailed", resourceCulture);
            }
        }

        internal static string genErrorTitle
        {
            get
            {
                return ResourceManager.GetString("genErrorTitle", resourceCulture);
            }
        }

        internal static string GenInvalidRecord
        {
            get
            {
                return ResourceManager.GetString("GenInvalidRecord", resourceCulture);
            }
        }

        internal static string genModulName
        {
            get
            {
                return ResourceManager.GetString("genModulName", resourceCulture);
            }
        }

        internal static string genModulNameRegistry
        {
            get
            {
                return ResourceManager.GetString("genModulNameRegistry", resourceCulture);
            }
        }

        internal static string genNameNumberAlreadyExistsWarning
        {
            get
            {
                return ResourceManager.GetString("genNameNumberAlreadyExistsWarning", resourceCulture);
            }
        }

        internal static string genNameNumberIsEmptyWarning
        {
            get
            {
                return ResourceManager.GetString("genNameNumberIsEmptyWarning", resourceCulture);
            }
        }

        internal static string GenObjectNotFoundMessage
        {
            get
            {
                return ResourceManager.GetString("GenObjectNotFoundMessage", resourceCulture);
            }
        }

        internal static string GenOpenFeatureFirstMessage
        {
            get
            {
                return ResourceManager.GetString("GenOpenFeatureFirstMessage", resourceCulture);
            }
        }

        internal static string genSettingsThema
        {
            get
            {
                return ResourceManager.GetString("genSettingsThema", resourceCulture);
            }
        }

        internal static string GenUpdateFailed
        {
            get
            {
                return ResourceManager.GetString("GenUpdateFailed", resourceCulture);
            }
        }

        internal static string GenWrongObjectsError
        {
            get
            {
                return ResourceManager.GetString("GenWrongObjectsError", resourceCulture);
            }
        }

        internal static string ImportsExplorerManagerErrorExtension
        {
            get
            {
                return ResourceManager.GetString("ImportsExplorerManagerErrorExtension", resourceCulture);
            }
        }

        internal static string ImportsExplorerManagerInfoConfigurationCannotBeFound
        {
            get
            {
                return ResourceManager.GetString("ImportsExplorerManagerInfoConfigurationCannotBeFound", resourceCulture);
            }
        }

        internal static string ImportsExplorerManagerInfoMessageFailed
        {
            get
            {
                return ResourceManager.GetString("ImportsExplorerManagerInfoMessageFailed", resourceCulture);
            }
        }

        internal static string ImportsExplorerManagerInfoMessageProblemOccured
        {
            get
            {
                return ResourceManager.GetString("ImportsExplorerManagerInfoMessageProblemOccured", resourceCulture);
            }
        }

        internal static string ImportsExplorerManagerInfoMessageSuccess
        {
            get
            {
                return ResourceManager.GetString("ImportsExplorerManagerInfoMessageSuccess", resourceCulture);
            }
        }

        internal static string LoggerDialogPlugInChooseLine
        {
            get
            {
                return ResourceManager.GetString("LoggerDialogPlugInChooseLine", resourceCulture);
            }
        }

        internal static string MapDigitizeLineString
        {
            get
            {
                return ResourceManager.GetString("MapDigitizeLineString", resourceCulture);
            }
        }

        internal static string MapDigitizePoint
        {
            get
            {
                return ResourceManager.GetString("MapDigitizePoint", resourceCulture);
            }
        }

        internal static string MapSelectLabel
        {
            get
            {
                return ResourceManager.GetString("MapSelectLabel", resourceCulture);
            }
        }

        internal static string MapSelectSite
        {
            get
            {
                return ResourceManager.GetString("MapSelectSite", resourceCulture);
            }
        }

        internal static string MapSelectSiteError
        {
            get
            {
                return ResourceManager.GetString("MapSelectSiteError", resourceCulture);
            }
        }

        internal static string NetworkTracingCostLenghtPipeAdd
        {
            get
            {
                return ResourceManager.GetString("NetworkTracingCostLenghtPipeAdd", resourceCulture);
            }
        }

        internal static string NetworkTracingCostLengthPipeAddCommentary
        {
            get
            {
                return ResourceManager.GetString("NetworkTracingCostLengthPipeAddCommentary", resourceCulture);
            }
        }

        internal static string NetworkTracingFindCostLenghtPipeAddCondition
        {
            get
            {
                return ResourceManager.GetString("NetworkTracingFindCostLenghtPipeAddCondition", resourceCulture);
            }
        }

        internal static string NetworkTracingFindShortestPath
        {
            get
            {
                return ResourceManager.GetString("NetworkTracingFindShortestPath", resourceCulture);
            }
        }

        internal static string NetworkTracingFindShortestPathComment
        {
            get
            {
                return ResourceManager.GetString("NetworkTracingFindShortestPathComment", resourceCulture);
            }
        }

        internal static string NetworkTracingReachabilityConditionDead
        {
            get
            {
                return ResourceManager.GetString("NetworkTracingReachabilityConditionDead", resourceCulture);
            }
        }

        internal static string NetworkTracingReachabilityConditionDeadComment
        {
            get
            {
                return ResourceManager.GetString("NetworkTracingReachabilityConditionDeadComment", resourceCulture);
            }
        }

        internal static string NetworkTracingReachabilityConditionStreckenschieber
        {
            get
            {
                return ResourceManager.GetString("NetworkTracingReachabilityConditionStreckenschieber", resourceCulture);
            }
        }

        internal static string NetworkTracingReachabilityConditionStreckenschieberComment
        {
            get
            {
                return ResourceManager.GetString("NetworkTracingReachabilityConditionStreckenschieberComment", resourceCulture);
            }
        }

        internal static string NetworkTracingReachabilityConditionValve
        {
            get
            {
                return ResourceManager.GetString("NetworkTracingReachabilityConditionValve", resourceCulture);
            }
        }

        internal static string NetworkTracingReachabilityConditionValveComment
        {
            get
            {
                return ResourceManager.GetString("NetworkTracingReachabilityConditionValveComment", resourceCulture);
            }
        }

        internal static string NetworkTracingReachabilityConditionZonenschieber
        {
            get
            {
                return ResourceManager.GetString("NetworkTracingReachabilityConditionZonenschieber", resourceCulture);
            }
        }

        internal static string NetworkTracingReachabilityConditionZonenschieberComment
        {
            get
            {
                return ResourceManager.GetString("NetworkTracingReachabilityConditionZonenschieberComment", resourceCulture);
            }
        }

        internal static string NetworkTracingSearchLinkedItems
        {
            get
            {
                return ResourceManager.GetString("NetworkTracingSearchLinkedItems", resourceCulture);
            }
        }

        internal static string NetworkTracingSearchLinkedItemsComment
        {
            get
            {
                return ResourceManager.GetString("NetworkTracingSearchLinkedItemsComment", resourceCulture);
            }
        }

        internal static string NetworkTracingWaterTopologyNotFoundInformation
        {
            get
            {
                return ResourceManager.GetString("NetworkTracingWaterTopologyNotFoundInformation", resourceCulture);
            }
        }

        internal static string OptionPageAutofieldsSettingsMenuTitle
        {
            get
            {
                return ResourceManager.GetString("OptionPageAutofieldsSettingsMenuTitle", resourceCulture);
            }
        }

        internal static string OptionPageOIDSettingsMenuTitle
        {
            get
            {
                return ResourceManager.GetString("OptionPageOIDSettingsMenuTitle", resourceCulture);
            }
        }

        internal static string OptionPageReportWaterReportMenuTitle
        {
            get
            {
                return ResourceManager.GetString("OptionPageReportWaterReportMenuTitle", resourceCulture);
            }
        }

        internal static string PipeDialogPluginCopyLenghtButtonText
        {
            get
            {
                return ResourceManager.GetString("PipeDialogPluginCopyLenghtButtonText", resourceCulture);
            }
        }

        internal static string PipeDialogPluginLengthIsEmptyWarning
        {
            get
            {
                return ResourceManager.GetString("PipeDialogPluginLengthIsEmptyWarning", resourceCulture);
            }
        }

        internal static string PipeDialogPluginLengthIsNotGeomLengthWarning
        {
            get
            {
                return ResourceManager.GetString("PipeDialogPluginLengthIsNotGeomLengthWarning", resourceCulture);
            }
        }

        internal static string PipeDialogPlugInPipeLenghtAlreadyExistsOverwriteQuestion
        {
            get
            {
                return ResourceManager.GetString("PipeDialogPlugInPipeLenghtAlreadyExistsOverwriteQuestion", resourceCulture);
            }
        }

        internal static string PositionFinderNameDamage
        {
            get
            {
                return ResourceManager.GetString("PositionFinderNameDamage", resourceCulture);
            }
        }

        internal static string PositionFinderNameHydrant
        {
            get
            {
                return ResourceManager.GetString("PositionFinderNameHydrant", resourceCulture);
            }
        }

        internal static string PositionFinderPrintZone
        {
            get
            {
                return ResourceManager.GetString("PositionFinderPrintZone", resourceCulture);
            }
        }

        internal static string PositionFinderPrintZoneConveyorSystem
        {
            get
            {
                return ResourceManager.GetString("PositionFinderPrintZoneConveyorSystem", resourceCulture);
            }
        }

        internal static string PositionFinderPrintZoneFountain
        {
            get
            {
                return ResourceManager.GetString("PositionFinderPrintZoneFountain", resourceCulture);
            }
        }

        internal static string PositionFinderPrintZoneHydrant
        {
            get
            {
                return ResourceManager.GetString("PositionFinderPrintZoneHydrant", resourceCulture);
            }
        }

        internal static string PositionFinderPrintZoneSpecialSite
        {
            get
            {
                return ResourceManager.GetString("PositionFinderPrintZoneSpecialSite", resourceCulture);
            }
        }

        internal static string PositionFinderPrintZoneWaterRecoveryPlant
        {
            get
            {
                return ResourceManager.GetString("PositionFinderPrintZoneWaterRecoveryPlant", resourceCulture);
            }
        }

        internal static string PositionFinderReservoir
        {
            get
            {
                return ResourceManager.GetString("PositionFinderReservoir", resourceCulture);
            }
        }

        internal static string PositionFinderStatementTitle
        {
            get
            {
                return ResourceManager.GetString("PositionFinderStatementTitle", resourceCulture);
            }
        }

        internal static string PositionFinderStreetHouseConnection
        {
            get
            {
                return ResourceManager.GetString("PositionFinderStreetHouseConnection", resourceCulture);
            }
        }

        internal static string PositionFinderStreetHouseConnectionStatementHouseNumber
        {
            get
            {
                return ResourceManager.GetString("PositionFinderStreetHouseConnectionStatementHouseNumber", resourceCulture);
            }
        }

        internal static string PositionFinderStreetHouseConnectionStatementStreet
        {
            get
            {
                return ResourceManager.GetString("PositionFinderStreetHouseConnectionStatementStreet", resourceCulture);
            }
        }

        internal static string PositionFinderStreetSpecialBuilding
        {
            get
            {
                return ResourceManager.GetString("PositionFinderStreetSpecialBuilding", resourceCulture);
            }
        }

        internal static string PositionFinderStreetSpecialBuildingStatementHouseNumber
        {
            get
            {
                return ResourceManager.GetString("PositionFinderStreetSpecialBuildingStatementHouseNumber", resourceCulture);
            }
        }

        internal static string PositionFinderStreetSpecialBuildingStatementStreet
        {
            get
            {
                return ResourceManager.GetString("PositionFinderStreetSpecialBuildingStatementStreet", resourceCulture);
            }
        }

        internal static string refRowFeatureclassInexisted
        {
            get
            {
                return ResourceManager.GetString("refRowFeatureclassInexisted", resourceCulture);
            }
        }

        internal static string SiteDialogPlugInCouldNotFindConstruction
        {
            get
            {
                return ResourceManager.GetString("SiteDialogPlugInCouldNotFindConstruction", resourceCulture);
            }
        }

        internal static string SiteDialogPlugInInvalidObjectClassError
        {
            get
            {
                return ResourceManager.GetString("SiteDialogPlugInInvalidObjectClassError", resourceCulture);
            }
        }

        internal static string SiteDialogPlugInNoObjectDigitized
        {
            get
            {
                return ResourceManager.GetString("SiteDialogPlugInNoObjectDigitized", resourceCulture);
            }
        }

        internal static string SiteDialogPlugInPleaseDigitizeFeature
        {
            get
            {
                return ResourceManager.GetString("SiteDialogPlugInPleaseDigitizeFeature", resourceCulture);
            }
        }

        internal static string spreadSettingsNOK
        {
            get
            {
                return ResourceManager.GetString("spreadSettingsNOK", resourceCulture);
            }
        }

        internal static string UpdatePluginCodeText
        {
            get
            {
                return ResourceManager.GetString("UpdatePluginCodeText", resourceCulture);
            }
        }

        internal static string Version10007Description
        {
            get
            {
                return ResourceManager.GetString("Version10007Description", resourceCulture);
            }
        }

        internal static string Version220003Description
        {
            get
            {
                return ResourceManager.GetString("Version220003Description", resourceCulture);
            }
        }

        internal static string Version2X0000Description
        {
            get
            {
                return ResourceManager.GetString("Version2X0000Description", resourceCulture);
            }
        }

        internal static string Version30002Description
        {
            get
            {
                return ResourceManager.GetString("Version30002Description", resourceCulture);
            }
        }

        internal static string Version30004Description
        {
            get
            {
                return ResourceManager.GetString("Version30004Description", resourceCulture);
            }
        }

        internal static string Version30006Description
        {
            get
            {
                return ResourceManager.GetString("Version30006Description", resourceCulture);
            }
        }

        internal static string Version30101Description
        {
            get
            {
                return ResourceManager.GetString("Version30101Description", resourceCulture);
            }
        }

        internal static string Version90902Description
        {
            get
            {
                return ResourceManager.GetString("Version90902Description", resourceCulture);
            }
        }

        internal static string VersionCreateOrReplaceWorkflowsDescription
        {
            get
            {
                return ResourceManager.GetString("VersionCreateOrReplaceWorkflowsDescription", resourceCulture);
            }
        }

        internal static string VersionCreateOrUpdateFeatureRulesDescription
        {
            get
            {
                return ResourceManager.GetString("VersionCreateOrUpdateFeatureRulesDescription", resourceCulture);
            }
        }

        internal static string VersionCreateOrUpdateInfoRedirectDescription
        {
            get
            {
                return ResourceManager.GetString("VersionCreateOrUpdateInfoRedirectDescription", resourceCulture);
            }
        }

        internal static string VersionCreateOrUpdateNetworkTracingDescription
        {
            get
            {
                return ResourceManager.GetString("VersionCreateOrUpdateNetworkTracingDescription", resourceCulture);
            }
        }

        internal static string VersionCreateOrUpdatePositionFindersDescription
        {
            get
            {
                return ResourceManager.GetString("VersionCreateOrUpdatePositionFindersDescription", resourceCulture);
            }
        }

        internal static string VersionCreateOrUpdateReferenceRowsDescription
        {
            get
            {
                return ResourceManager.GetString("VersionCreateOrUpdateReferenceRowsDescription", resourceCulture);
            }
        }

        internal static string VersionImportExplorerManagerDescription
        {
            get
            {
                return ResourceManager.GetString("VersionImportExplorerManagerDescription", resourceCulture);
            }
        }

        internal static string VersionUpdateLabelDefsDescription
        {
            get
            {
                return ResourceManager.GetString("VersionUpdateLabelDefsDescription", resourceCulture);
            }
        }

        internal static string WA_Template_Dir_DataChecks
        {
            get
            {
                return ResourceManager.GetString("WA_Template_Dir_DataChecks", resourceCulture);
            }
        }

        internal static string WA_Template_Dir_ExplorerManager
        {
            get
            {
                return ResourceManager.GetString("WA_Template_Dir_ExplorerManager", resourceCulture);
            }
        }

        internal static string WA_Template_Dir_Forms
        {
            get
            {
                return ResourceManager.GetString("WA_Template_Dir_Forms", resourceCulture);
            }
        }

        internal static string WA_Template_Dir_Reports
        {
            get
            {
                return ResourceManager.GetString("WA_Template_Dir_Reports", resourceCulture);
            }
        }

        internal static string WASettingsOptionPageWaterSettingsMenuTitle
        {
            get
            {
                return ResourceManager.GetString("WASettingsOptionPageWaterSettingsMenuTitle", resourceCulture);
            }
        }

        internal static string wfCreateCustomHelpLine
        {
            get
            {
                return ResourceManager.GetString("wfCreateCustomHelpLine", resourceCulture);
            }
        }

        internal static string wfCreateDamage
        {
            get
            {
                return ResourceManager.GetString("wfCreateDamage", resourceCulture);
            }
        }

        internal static string wfCreateGeneralization
        {
            get
            {
                return ResourceManager.GetString("wfCreateGeneralization", resourceCulture);
            }
        }

        internal static string wfCreateGeneralization_Message
        {
            get
            {
                return ResourceManager.GetString("wfCreateGeneralization_Message", resourceCulture);
            }
        }

        internal static string wfCreateLogger
        {
            get
            {
                return ResourceManager.GetString("wfCreateLogger", resourceCulture);
            }
        }

        internal static string wfCreateNetworkPipe
        {
            get
            {
                return ResourceManager.GetString("wfCreateNetworkPipe", resourceCulture);
            }
        }

        internal static string wfCreateNetworkPoints
        {
            get
            {
                return ResourceManager.GetString("wfCreateNetworkPoints", resourceCulture);
            }
        }

        internal static string wfCreatePressurezone
        {
            get
            {
                return ResourceManager.GetString("wfCreatePressurezone", resourceCulture);
            }
        }

        internal static string wfCreateSite
        {
            get
            {
                return ResourceManager.GetString("wfCreateSite", resourceCulture);
            }
        }

        internal static string wfCSaddGeomTitleLine
        {
            get
            {
                return ResourceManager.GetString("wfCSaddGeomTitleLine", resourceCulture);
            }
        }

        internal static string wfCSaddGeomTitlePoint
        {
            get
            {
                return ResourceManager.GetString("wfCSaddGeomTitlePoint", resourceCulture);
            }
        }

        internal static string wfCSaddGeomTitleSurface
        {
            get
            {
                return ResourceManager.GetString("wfCSaddGeomTitleSurface", resourceCulture);
            }
        }

        internal static string wfFindNonSplitPointOnPipe
        {
            get
            {
                return ResourceManager.GetString("wfFindNonSplitPointOnPipe", resourceCulture);
            }
        }

        internal static string wfGenerateReport
        {
            get
            {
                return ResourceManager.GetString("wfGenerateReport", resourceCulture);
            }
        }

        internal static string wfMsgChooseReferenceOf
        {
            get
            {
                return ResourceManager.GetString("wfMsgChooseReferenceOf", resourceCulture);
            }
        }

        internal static string wfMsgDamageNotOnAPipe
        {
            get
            {
                return ResourceManager.GetString("wfMsgDamageNotOnAPipe", resourceCulture);
            }
        }

        internal static string wfMsgDigitize
        {
            get
            {
                return ResourceManager.GetString("wfMsgDigitize", resourceCulture);
            }
        }

        internal static string wfMsgDigitizeDamage
        {
            get
            {
                return ResourceManager.GetString("wfMsgDigitizeDamage", resourceCulture);
            }
        }

        internal static string wfMsgDigitizeDamageESC
        {
            get
            {
                return ResourceManager.GetString("wfMsgDigitizeDamageESC", resourceCulture);
            }
        }

        internal static string wfMsgDigitizeESC
        {
            get
            {
                return ResourceManager.GetString("wfMsgDigitizeESC", resourceCulture);
            }
        }

        internal static string wfMsgDigitizeLogger
        {
            get
            {
                return ResourceManager.GetString("wfMsgDigitizeLogger", resourceCulture);
            }
        }

        internal static string wfMsgDigitizeLoggerESC
        {
            get
            {
                return ResourceManager.GetString("wfMsgDigitizeLoggerESC", resourceCulture);
            }
        }

        internal static string wfMsgDigitizePressurezone
        {
            get
            {
                return ResourceManager.GetString("wfMsgDigitizePressurezone", resourceCulture);
            }
        }

        internal static string wfMsgDigitizePressurezoneESC
        {
            get
            {
                return ResourceManager.GetString("wfMsgDigitizePressurezoneESC", resourceCulture);
            }
        }

        internal static string wfMsgErrorDataModelInvalid
        {
            get
            {
                return ResourceManager.GetString("wfMsgErrorDataModelInvalid", resourceCulture);
            }
        }

        internal static string wfMsgErrorTopologyNotInitialized
        {
            get
            {
                return ResourceManager.GetString("wfMsgErrorTopologyNotInitialized", resourceCulture);
            }
        }

        internal static string wfMsgFinishedNoPointFeature
        {
            get
            {
                return ResourceManager.GetString("wfMsgFinishedNoPointFeature", resourceCulture);
            }
        }

        internal static string wfRemovePressurezone
        {
            get
            {
                return ResourceManager.GetString("wfRemovePressurezone", resourceCulture);
            }
        }

        internal static string wfRemovePressureZoneCheckBox
        {
            get
            {
                return ResourceManager.GetString("wfRemovePressureZoneCheckBox", resourceCulture);
            }
        }

        internal static string wfRemovePressurezoneErrorDeletingChild
        {
            get
            {
                return ResourceManager.GetString("wfRemovePressurezoneErrorDeletingChild", resourceCulture);
            }
        }

        internal static string wfRemovePressureZoneMessage
        {
            get
            {
                return ResourceManager.GetString("wfRemovePressureZoneMessage", resourceCulture);
            }
        }

        internal static string wfSelectWorldView
        {
            get
            {
                return ResourceManager.GetString("wfSelectWorldView", resourceCulture);
            }
        }

        internal static string wfSPMsgSelectArmature
        {
            get
            {
                return ResourceManager.GetString("wfSPMsgSelectArmature", resourceCulture);
            }
        }

        internal static string wfSPMsgSelectArmatureESC
        {
            get
            {
                return ResourceManager.GetString("wfSPMsgSelectArmatureESC", resourceCulture);
            }
        }

        internal static string wfSpreadNetworkPoints
        {
            get
            {
                return ResourceManager.GetString("wfSpreadNetworkPoints", resourceCulture);
            }
        }

        internal static string wfSPselectGenUEP
        {
            get
            {
                return ResourceManager.GetString("wfSPselectGenUEP", resourceCulture);
            }
        }

        internal static string wfSPselectGenWP
        {
            get
            {
                return ResourceManager.GetString("wfSPselectGenWP", resourceCulture);
            }
        }

        internal static string WorkflowCategoryCaptionAC
        {
            get
            {
                return ResourceManager.GetString("WorkflowCategoryCaptionAC", resourceCulture);
            }
        }

        internal static string WorkflowCategoryCaptionAN
        {
            get
            {
                return ResourceManager.GetString("WorkflowCategoryCaptionAN", resourceCulture);
            }
        }

        internal static string WorkflowCategoryCaptionRP
        {
            get
            {
                return ResourceManager.GetString("WorkflowCategoryCaptionRP", resourceCulture);
            }
        }

        internal static string WorkflowGeneralization_GeneralizationsAreBeingCreated
        {
            get
            {
                return ResourceManager.GetString("WorkflowGeneralization_GeneralizationsAreBeingCreated", resourceCulture);
            }
        }
    }
}
