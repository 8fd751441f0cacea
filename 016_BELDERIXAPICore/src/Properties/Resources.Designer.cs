namespace BELDERIX.API.Core.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BELDERIX.API.Core.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static string EnumerableOfTExtensions_ChunkSizeIsSmallerThan1 {
            get {
                return ResourceManager.GetString("EnumerableOfTExtensions_ChunkSizeIsSmallerThan1", resourceCulture);
            }
        }
        
        internal static string EXITCODE_0 {
            get {
                return ResourceManager.GetString("EXITCODE_0", resourceCulture);
            }
        }
        
        internal static string EXITCODE_301 {
            get {
                return ResourceManager.GetString("EXITCODE_301", resourceCulture);
            }
        }
        
        internal static string norlavan00001msg {
            get {
                return ResourceManager.GetString("norlavan00001msg", resourceCulture);
            }
        }
        
        internal static string norlavan00003msg {
            get {
                return ResourceManager.GetString("norlavan00003msg", resourceCulture);
            }
        }
        
        internal static string norlavan00500msg {
            get {
                return ResourceManager.GetString("norlavan00500msg", resourceCulture);
            }
        }
        
        internal static string norlavan00501msg {
            get {
                return ResourceManager.GetString("norlavan00501msg", resourceCulture);
            }
        }
        
        internal static string genCodeNotFoundMessage {
            get {
                return ResourceManager.GetString("genCodeNotFoundMessage", resourceCulture);
            }
        }
        
        internal static string genExecutionHandlerRunInformation {
            get {
                return ResourceManager.GetString("genExecutionHandlerRunInformation", resourceCulture);
            }
        }
        
        internal static string genMessageBoxTitleError {
            get {
                return ResourceManager.GetString("genMessageBoxTitleError", resourceCulture);
            }
        }
        
        internal static string genMessageBoxTitleQuestion {
            get {
                return ResourceManager.GetString("genMessageBoxTitleQuestion", resourceCulture);
            }
        }
        
        internal static string genRunFuncSuccess {
            get {
                return ResourceManager.GetString("genRunFuncSuccess", resourceCulture);
            }
        }
        
        internal static string genRunFuncUnknownError {
            get {
                return ResourceManager.GetString("genRunFuncUnknownError", resourceCulture);
            }
        }
        
        internal static string genRunFuncWithWarning {
            get {
                return ResourceManager.GetString("genRunFuncWithWarning", resourceCulture);
            }
        }
        
        internal static string genRunFuncWithWarnings {
            get {
                return ResourceManager.GetString("genRunFuncWithWarnings", resourceCulture);
            }
        }
        
        internal static string genSettingsThema {
            get {
                return ResourceManager.GetString("genSettingsThema", resourceCulture);
            }
        }
        
        internal static string IMModule_AVGBS_Title {
            get {
                return ResourceManager.GetString("IMModule_AVGBS_Title", resourceCulture);
            }
        }

        internal static string IMModule_BT_Title {
            get {
                return ResourceManager.GetString("IMModule_BT_Title", resourceCulture);
            }
        }

        internal static string IMModule_CA_Title {
            get {
                return ResourceManager.GetString("IMModule_CA_Title", resourceCulture);
            }
        }
        
        internal static string IMModule_CC_Title {
            get {
                return ResourceManager.GetString("IMModule_CC_Title", resourceCulture);
            }
        }
        
        internal static string IMModule_DH_Title {
            get {
                return ResourceManager.GetString("IMModule_DH_Title", resourceCulture);
            }
        }
        
        internal static string IMModule_EL_Title {
            get {
                return ResourceManager.GetString("IMModule_EL_Title", resourceCulture);
            }
        }
        
        internal static string IMModule_GA_Title {
            get {
                return ResourceManager.GetString("IMModule_GA_Title", resourceCulture);
            }
        }
        
        internal static string IMModule_GD_Title {
            get {
                return ResourceManager.GetString("IMModule_GD_Title", resourceCulture);
            }
        }
        
        internal static string IMModule_LMAG_Title {
            get {
                return ResourceManager.GetString("IMModule_LMAG_Title", resourceCulture);
            }
        }
        
        internal static string IMModule_LMBE_Title {
            get {
                return ResourceManager.GetString("IMModule_LMBE_Title", resourceCulture);
            }
        }
        
        internal static string IMModule_LMCH_Title {
            get {
                return ResourceManager.GetString("IMModule_LMCH_Title", resourceCulture);
            }
        }

        internal static string IMModule_LMGR_Title {
            get {
                return ResourceManager.GetString("IMModule_LMGR_Title", resourceCulture);
            }
        }
        
        internal static string IMModule_LMSG_Title {
            get {
                return ResourceManager.GetString("IMModule_LMSG_Title", resourceCulture);
            }
        }
        
        internal static string IMModule_LMSO_Title {
            get {
                return ResourceManager.GetString("IMModule_LMSO_Title", resourceCulture);
            }
        }
        
        internal static string IMModule_LMTG_Title {
            get {
                return ResourceManager.GetString("IMModule_LMTG_Title", resourceCulture);
            }
        }
        
        internal static string IMModule_LMZH_Title {
            get {
                return ResourceManager.GetString("IMModule_LMZH_Title", resourceCulture);
            }
        }
        
        internal static string IMModule_LR_Title {
            get {
                return ResourceManager.GetString("IMModule_LR_Title", resourceCulture);
            }
        }
        
        internal static string IMModule_SM_Title {
            get {
                return ResourceManager.GetString("IMModule_SM_Title", resourceCulture);
            }
        }
        
        internal static string IMModule_TP_Title {
            get {
                return ResourceManager.GetString("IMModule_TP_Title", resourceCulture);
            }
        }
        
        internal static string IMModule_WA_Title {
            get {
                return ResourceManager.GetString("IMModule_WA_Title", resourceCulture);
            }
        }
        
        internal static string IMModule_WW_Title {
            get {
                return ResourceManager.GetString("IMModule_WW_Title", resourceCulture);
            }
        }
        
        internal static string LogWriterFooterMessageError {
            get {
                return ResourceManager.GetString("LogWriterFooterMessageError", resourceCulture);
            }
        }
        
        internal static string LogWriterFooterMessageSuccess {
            get {
                return ResourceManager.GetString("LogWriterFooterMessageSuccess", resourceCulture);
            }
        }
        
        internal static string LogWriterHeaderDocumentLine {
            get {
                return ResourceManager.GetString("LogWriterHeaderDocumentLine", resourceCulture);
            }
        }
        
        internal static string LogWriterHeaderModuleLine {
            get {
                return ResourceManager.GetString("LogWriterHeaderModuleLine", resourceCulture);
            }
        }
        
        internal static string NullOrEmptyValueException {
            get {
                return ResourceManager.GetString("NullOrEmptyValueException", resourceCulture);
            }
        }
        
        internal static string Product_GBAPI_Title {
            get {
                return ResourceManager.GetString("Product_GBAPI_Title", resourceCulture);
            }
        }
        
        internal static string Product_GBBOX_Title {
            get {
                return ResourceManager.GetString("Product_GBBOX_Title", resourceCulture);
            }
        }
        
        internal static string Product_GBCL_Title {
            get {
                return ResourceManager.GetString("Product_GBCL_Title", resourceCulture);
            }
        }
        
        internal static string Product_GBGCO_Title {
            get {
                return ResourceManager.GetString("Product_GBGCO_Title", resourceCulture);
            }
        }
        
        internal static string Product_GBGIS_Title {
            get {
                return ResourceManager.GetString("Product_GBGIS_Title", resourceCulture);
            }
        }
        
        internal static string Product_GBINIM_Title {
            get {
                return ResourceManager.GetString("Product_GBINIM_Title", resourceCulture);
            }
        }
        
        internal static string Product_GBINTO_Title {
            get {
                return ResourceManager.GetString("Product_GBINTO_Title", resourceCulture);
            }
        }
        
        internal static string Product_GBLAM_Title {
            get {
                return ResourceManager.GetString("Product_GBLAM_Title", resourceCulture);
            }
        }
        
        internal static string Product_GBSW_Title {
            get {
                return ResourceManager.GetString("Product_GBSW_Title", resourceCulture);
            }
        }
        
        internal static string Product_GBTEM_Title {
            get {
                return ResourceManager.GetString("Product_GBTEM_Title", resourceCulture);
            }
        }
        
        internal static string s {
            get {
                return ResourceManager.GetString("s", resourceCulture);
            }
        }
        
        internal static string Some_ArgumentNullException {
            get {
                return ResourceManager.GetString("Some_ArgumentNullException", resourceCulture);
            }
        }
        
        internal static string SupportMailFromAddress {
            get {
                return ResourceManager.GetString("SupportMailFromAddress", resourceCulture);
            }
        }
        
        internal static string SupportMailSubject {
            get {
                return ResourceManager.GetString("SupportMailSubject", resourceCulture);
            }
        }
        
        internal static string SupportMailToAddress {
            get {
                return ResourceManager.GetString("SupportMailToAddress", resourceCulture);
            }
        }
    }
}
