namespace BELDERIX.LM.SG.Kantonskit.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BELDERIX.LM.SG.Kantonskit.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string errmsgLMCHnotActivated {
            get {
                return ResourceManager.GetString("errmsgLMCHnotActivated", resourceCulture);
            }
        }
        
        internal static string FCheckBoundaryPointWithoutPointMark {
            get {
                return ResourceManager.GetString("FCheckBoundaryPointWithoutPointMark", resourceCulture);
            }
        }
        
        internal static string FCheckBoundaryPointWithoutType {
            get {
                return ResourceManager.GetString("FCheckBoundaryPointWithoutType", resourceCulture);
            }
        }
        
        internal static string FCheckBuildingCentroidWithoutBuilding {
            get {
                return ResourceManager.GetString("FCheckBuildingCentroidWithoutBuilding", resourceCulture);
            }
        }
        
        internal static string FCheckBuildingNoEntry {
            get {
                return ResourceManager.GetString("FCheckBuildingNoEntry", resourceCulture);
            }
        }
        
        internal static string FCheckBuildingNoNumber {
            get {
                return ResourceManager.GetString("FCheckBuildingNoNumber", resourceCulture);
            }
        }
        
        internal static string FCheckBuildingNoStatus {
            get {
                return ResourceManager.GetString("FCheckBuildingNoStatus", resourceCulture);
            }
        }
        
        internal static string FCheckDPRWithoutSurface {
            get {
                return ResourceManager.GetString("FCheckDPRWithoutSurface", resourceCulture);
            }
        }
        
        internal static string FCheckHEWithoutLabel {
            get {
                return ResourceManager.GetString("FCheckHEWithoutLabel", resourceCulture);
            }
        }
        
        internal static string FCheckLandcoverCentroidType {
            get {
                return ResourceManager.GetString("FCheckLandcoverCentroidType", resourceCulture);
            }
        }
        
        internal static string FCheckLCWithoutType {
            get {
                return ResourceManager.GetString("FCheckLCWithoutType", resourceCulture);
            }
        }
        
        internal static string FCheckLocalNameWithoutName {
            get {
                return ResourceManager.GetString("FCheckLocalNameWithoutName", resourceCulture);
            }
        }
        
        internal static string FCheckLocationWithoutName {
            get {
                return ResourceManager.GetString("FCheckLocationWithoutName", resourceCulture);
            }
        }
        
        internal static string FCheckNamedLocalityWithoutName {
            get {
                return ResourceManager.GetString("FCheckNamedLocalityWithoutName", resourceCulture);
            }
        }
        
        internal static string FCheckPlaceNameWithoutName {
            get {
                return ResourceManager.GetString("FCheckPlaceNameWithoutName", resourceCulture);
            }
        }
        
        internal static string FCheckPlanWithoutGeometry {
            get {
                return ResourceManager.GetString("FCheckPlanWithoutGeometry", resourceCulture);
            }
        }
        
        internal static string FCheckProjBuildingWrongStatusApplication {
            get {
                return ResourceManager.GetString("FCheckProjBuildingWrongStatusApplication", resourceCulture);
            }
        }
        
        internal static string FCheckProjBuildingWrongStatusBuilding {
            get {
                return ResourceManager.GetString("FCheckProjBuildingWrongStatusBuilding", resourceCulture);
            }
        }
        
        internal static string FCheckPropDPRWithoutSurface {
            get {
                return ResourceManager.GetString("FCheckPropDPRWithoutSurface", resourceCulture);
            }
        }
        
        internal static string FCheckPropDPRWithWrongType {
            get {
                return ResourceManager.GetString("FCheckPropDPRWithWrongType", resourceCulture);
            }
        }
        
        internal static string FCheckPropREWithoutCentroid {
            get {
                return ResourceManager.GetString("FCheckPropREWithoutCentroid", resourceCulture);
            }
        }
        
        internal static string FCheckPropREWithWrongType {
            get {
                return ResourceManager.GetString("FCheckPropREWithWrongType", resourceCulture);
            }
        }
        
        internal static string FCheckPropWithoutLabel {
            get {
                return ResourceManager.GetString("FCheckPropWithoutLabel", resourceCulture);
            }
        }
        
        internal static string FCheckPropWithoutLabelUP2 {
            get {
                return ResourceManager.GetString("FCheckPropWithoutLabelUP2", resourceCulture);
            }
        }
        
        internal static string FCheckPropWithoutLabelUP5 {
            get {
                return ResourceManager.GetString("FCheckPropWithoutLabelUP5", resourceCulture);
            }
        }
        
        internal static string FCheckPropWithoutNBIdent {
            get {
                return ResourceManager.GetString("FCheckPropWithoutNBIdent", resourceCulture);
            }
        }
        
        internal static string FCheckPropWithoutType {
            get {
                return ResourceManager.GetString("FCheckPropWithoutType", resourceCulture);
            }
        }
        
        internal static string FCheckREWithoutCentroid {
            get {
                return ResourceManager.GetString("FCheckREWithoutCentroid", resourceCulture);
            }
        }
        
        internal static string FCheckSOWithoutType {
            get {
                return ResourceManager.GetString("FCheckSOWithoutType", resourceCulture);
            }
        }
        
        internal static string FCheckUndergroundBildingNoArea {
            get {
                return ResourceManager.GetString("FCheckUndergroundBildingNoArea", resourceCulture);
            }
        }
        
        internal static string FRule_WarningDeletePerimeter_AD_Description {
            get {
                return ResourceManager.GetString("FRule_WarningDeletePerimeter_AD_Description", resourceCulture);
            }
        }
        
        internal static string FRule_WarningDeletePerimeter_LogMessage {
            get {
                return ResourceManager.GetString("FRule_WarningDeletePerimeter_LogMessage", resourceCulture);
            }
        }
        
        internal static string FRule_WarningDeletePerimeter_Message {
            get {
                return ResourceManager.GetString("FRule_WarningDeletePerimeter_Message", resourceCulture);
            }
        }
        
        internal static string norlavan09001msg {
            get {
                return ResourceManager.GetString("norlavan09001msg", resourceCulture);
            }
        }
        
        internal static string norlavan09002msg {
            get {
                return ResourceManager.GetString("norlavan09002msg", resourceCulture);
            }
        }
        
        internal static string genModuleName {
            get {
                return ResourceManager.GetString("genModuleName", resourceCulture);
            }
        }
        
        internal static string genModulNameRegistry {
            get {
                return ResourceManager.GetString("genModulNameRegistry", resourceCulture);
            }
        }
        
        internal static string ImportsExplorerManagerErrorExtension {
            get {
                return ResourceManager.GetString("ImportsExplorerManagerErrorExtension", resourceCulture);
            }
        }
        
        internal static string ImportsExplorerManagerInfoConfigurationCannotBeFound {
            get {
                return ResourceManager.GetString("ImportsExplorerManagerInfoConfigurationCannotBeFound", resourceCulture);
            }
        }
        
        internal static string ImportsExplorerManagerInfoMessageFailed {
            get {
                return ResourceManager.GetString("ImportsExplorerManagerInfoMessageFailed", resourceCulture);
            }
        }
        
        internal static string ImportsExplorerManagerInfoMessageProblemOccured {
            get {
                return ResourceManager.GetString("ImportsExplorerManagerInfoMessageProblemOccured", resourceCulture);
            }
        }
        
        internal static string ImportsExplorerManagerInfoMessageSuccess {
            get {
                return ResourceManager.GetString("ImportsExplorerManagerInfoMessageSuccess", resourceCulture);
            }
        }
        
        internal static string JobTemplateNameAD {
            get {
                return ResourceManager.GetString("JobTemplateNameAD", resourceCulture);
            }
        }
        
        internal static string JobTemplateNameCP {
            get {
                return ResourceManager.GetString("JobTemplateNameCP", resourceCulture);
            }
        }
        
        internal static string JobTemplateNameHE {
            get {
                return ResourceManager.GetString("JobTemplateNameHE", resourceCulture);
            }
        }
        
        internal static string JobTemplateNameLC {
            get {
                return ResourceManager.GetString("JobTemplateNameLC", resourceCulture);
            }
        }
        
        internal static string JobTemplateNameMJ {
            get {
                return ResourceManager.GetString("JobTemplateNameMJ", resourceCulture);
            }
        }
        
        internal static string JobTemplateNameMO {
            get {
                return ResourceManager.GetString("JobTemplateNameMO", resourceCulture);
            }
        }
        
        internal static string JobTemplateNameOW {
            get {
                return ResourceManager.GetString("JobTemplateNameOW", resourceCulture);
            }
        }
        
        internal static string JobTemplateNamePA {
            get {
                return ResourceManager.GetString("JobTemplateNamePA", resourceCulture);
            }
        }
        
        internal static string JobTemplateNameSE {
            get {
                return ResourceManager.GetString("JobTemplateNameSE", resourceCulture);
            }
        }
        
        internal static string JobTemplateNameTB {
            get {
                return ResourceManager.GetString("JobTemplateNameTB", resourceCulture);
            }
        }
        
        internal static string KK_Template_Dir_DataChecks {
            get {
                return ResourceManager.GetString("KK_Template_Dir_DataChecks", resourceCulture);
            }
        }
        
        internal static string KK_Template_Dir_ExplorerManager {
            get {
                return ResourceManager.GetString("KK_Template_Dir_ExplorerManager", resourceCulture);
            }
        }
        
        internal static string KK_Template_Dir_Forms {
            get {
                return ResourceManager.GetString("KK_Template_Dir_Forms", resourceCulture);
            }
        }
        
        internal static string KK_Template_Dir_Reports {
            get {
                return ResourceManager.GetString("KK_Template_Dir_Reports", resourceCulture);
            }
        }
        
        internal static string OptionPageOIDSettingsMenuTitle {
            get {
                return ResourceManager.GetString("OptionPageOIDSettingsMenuTitle", resourceCulture);
            }
        }
        
        internal static string OwDialog_mnuKKchangeEgris {
            get {
                return ResourceManager.GetString("OwDialog_mnuKKchangeEgris", resourceCulture);
            }
        }
        
        internal static string OwDialog_mnuKKdeleteEgris {
            get {
                return ResourceManager.GetString("OwDialog_mnuKKdeleteEgris", resourceCulture);
            }
        }
        
        internal static string OwDialog_mnuKKEgris {
            get {
                return ResourceManager.GetString("OwDialog_mnuKKEgris", resourceCulture);
            }
        }
        
        internal static string Version10002Description {
            get {
                return ResourceManager.GetString("Version10002Description", resourceCulture);
            }
        }
        
        internal static string Version10003Description {
            get {
                return ResourceManager.GetString("Version10003Description", resourceCulture);
            }
        }
        
        internal static string Version10004Description {
            get {
                return ResourceManager.GetString("Version10004Description", resourceCulture);
            }
        }
        
        internal static string Version10006Description {
            get {
                return ResourceManager.GetString("Version10006Description", resourceCulture);
            }
        }
        
        internal static string Version10008Description {
            get {
                return ResourceManager.GetString("Version10008Description", resourceCulture);
            }
        }
        
        internal static string Version10101Description {
            get {
                return ResourceManager.GetString("Version10101Description", resourceCulture);
            }
        }
        
        internal static string Version210000Description {
            get {
                return ResourceManager.GetString("Version210000Description", resourceCulture);
            }
        }
        
        internal static string Version220000Description {
            get {
                return ResourceManager.GetString("Version220000Description", resourceCulture);
            }
        }
        
        internal static string Version220003Description {
            get {
                return ResourceManager.GetString("Version220003Description", resourceCulture);
            }
        }
        
        internal static string Version300005Description {
            get {
                return ResourceManager.GetString("Version300005Description", resourceCulture);
            }
        }
        
        internal static string Version30001Description {
            get {
                return ResourceManager.GetString("Version30001Description", resourceCulture);
            }
        }
        
        internal static string Version30004Description {
            get {
                return ResourceManager.GetString("Version30004Description", resourceCulture);
            }
        }
        
        internal static string Version30100Description {
            get {
                return ResourceManager.GetString("Version30100Description", resourceCulture);
            }
        }
        
        internal static string Version50001Description {
            get {
                return ResourceManager.GetString("Version50001Description", resourceCulture);
            }
        }
        
        internal static string Version50002Description {
            get {
                return ResourceManager.GetString("Version50002Description", resourceCulture);
            }
        }
        
        internal static string Version50004Description {
            get {
                return ResourceManager.GetString("Version50004Description", resourceCulture);
            }
        }
        
        internal static string Version50104Description {
            get {
                return ResourceManager.GetString("Version50104Description", resourceCulture);
            }
        }
        
        internal static string Version60000Description {
            get {
                return ResourceManager.GetString("Version60000Description", resourceCulture);
            }
        }
        
        internal static string VersionCreateOrUpdateFeatureRulesDescription {
            get {
                return ResourceManager.GetString("VersionCreateOrUpdateFeatureRulesDescription", resourceCulture);
            }
        }
        
        internal static string wfBoundaryPoint {
            get {
                return ResourceManager.GetString("wfBoundaryPoint", resourceCulture);
            }
        }
        
        internal static string wfBuilding {
            get {
                return ResourceManager.GetString("wfBuilding", resourceCulture);
            }
        }
        
        internal static string wfDPR {
            get {
                return ResourceManager.GetString("wfDPR", resourceCulture);
            }
        }
        
        internal static string wfLandCover {
            get {
                return ResourceManager.GetString("wfLandCover", resourceCulture);
            }
        }
        
        internal static string wfLCBuilding {
            get {
                return ResourceManager.GetString("wfLCBuilding", resourceCulture);
            }
        }
        
        internal static string wfLCSinglePoint {
            get {
                return ResourceManager.GetString("wfLCSinglePoint", resourceCulture);
            }
        }
        
        internal static string wfLocalName {
            get {
                return ResourceManager.GetString("wfLocalName", resourceCulture);
            }
        }
        
        internal static string wfLocation {
            get {
                return ResourceManager.GetString("wfLocation", resourceCulture);
            }
        }
        
        internal static string wfNamedLocality {
            get {
                return ResourceManager.GetString("wfNamedLocality", resourceCulture);
            }
        }
        
        internal static string wfPipeObject {
            get {
                return ResourceManager.GetString("wfPipeObject", resourceCulture);
            }
        }
        
        internal static string wfPlaceName {
            get {
                return ResourceManager.GetString("wfPlaceName", resourceCulture);
            }
        }
        
        internal static string wfPlan {
            get {
                return ResourceManager.GetString("wfPlan", resourceCulture);
            }
        }
        
        internal static string wfPlanningPermission {
            get {
                return ResourceManager.GetString("wfPlanningPermission", resourceCulture);
            }
        }
        
        internal static string wfProjBuilding {
            get {
                return ResourceManager.GetString("wfProjBuilding", resourceCulture);
            }
        }
        
        internal static string wfProperty {
            get {
                return ResourceManager.GetString("wfProperty", resourceCulture);
            }
        }
        
        internal static string wfRealEstate {
            get {
                return ResourceManager.GetString("wfRealEstate", resourceCulture);
            }
        }
        
        internal static string wfSingleObject {
            get {
                return ResourceManager.GetString("wfSingleObject", resourceCulture);
            }
        }
        
        internal static string wfSOBuilding {
            get {
                return ResourceManager.GetString("wfSOBuilding", resourceCulture);
            }
        }
        
        internal static string wfSOLineElement {
            get {
                return ResourceManager.GetString("wfSOLineElement", resourceCulture);
            }
        }
        
        internal static string wfSOPointElement {
            get {
                return ResourceManager.GetString("wfSOPointElement", resourceCulture);
            }
        }
        
        internal static string wfSOSinglePoint {
            get {
                return ResourceManager.GetString("wfSOSinglePoint", resourceCulture);
            }
        }
        
        internal static string wfSOSurface {
            get {
                return ResourceManager.GetString("wfSOSurface", resourceCulture);
            }
        }
        
        internal static string Workflow {
            get {
                return ResourceManager.GetString("Workflow", resourceCulture);
            }
        }
        
        internal static string WorkflowCategoryCaptionAD {
            get {
                return ResourceManager.GetString("WorkflowCategoryCaptionAD", resourceCulture);
            }
        }
        
        internal static string WorkflowCategoryCaptionBU {
            get {
                return ResourceManager.GetString("WorkflowCategoryCaptionBU", resourceCulture);
            }
        }
        
        internal static string WorkflowCategoryCaptionLC {
            get {
                return ResourceManager.GetString("WorkflowCategoryCaptionLC", resourceCulture);
            }
        }
        
        internal static string WorkflowCategoryCaptionOW {
            get {
                return ResourceManager.GetString("WorkflowCategoryCaptionOW", resourceCulture);
            }
        }
        
        internal static string WorkflowCategoryCaptionPI {
            get {
                return ResourceManager.GetString("WorkflowCategoryCaptionPI", resourceCulture);
            }
        }
        
        internal static string WorkflowCategoryCaptionSO {
            get {
                return ResourceManager.GetString("WorkflowCategoryCaptionSO", resourceCulture);
            }
        }
    }
}
