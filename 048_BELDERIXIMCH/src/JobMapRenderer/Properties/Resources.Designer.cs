namespace BELDERIX.IM.CH.JobMapRenderer.Properties {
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
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BELDERIX.IM.CH.JobMapRenderer.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static string Ac_RibbonPanel_Title {
            get {
                return ResourceManager.GetString("Ac_RibbonPanel_Title", resourceCulture);
            }
        }
        
        internal static string Button1_Content {
            get {
                return ResourceManager.GetString("Button1_Content", resourceCulture);
            }
        }
        
        internal static string Button1_ExpandedContent {
            get {
                return ResourceManager.GetString("Button1_ExpandedContent", resourceCulture);
            }
        }
        
        internal static string Button1_Text {
            get {
                return ResourceManager.GetString("Button1_Text", resourceCulture);
            }
        }
        
        internal static string Button1000_Content {
            get {
                return ResourceManager.GetString("Button1000_Content", resourceCulture);
            }
        }
        
        internal static string Button1000_Text {
            get {
                return ResourceManager.GetString("Button1000_Text", resourceCulture);
            }
        }
        
        internal static string Button250_Content {
            get {
                return ResourceManager.GetString("Button250_Content", resourceCulture);
            }
        }
        
        internal static string Button250_Text {
            get {
                return ResourceManager.GetString("Button250_Text", resourceCulture);
            }
        }
        
        internal static string Button4_Content {
            get {
                return ResourceManager.GetString("Button4_Content", resourceCulture);
            }
        }
        
        internal static string Button4_Text {
            get {
                return ResourceManager.GetString("Button4_Text", resourceCulture);
            }
        }
        
        internal static string Button4_Title {
            get {
                return ResourceManager.GetString("Button4_Title", resourceCulture);
            }
        }
        
        internal static string Button500_Content {
            get {
                return ResourceManager.GetString("Button500_Content", resourceCulture);
            }
        }
        
        internal static string Button500_Text {
            get {
                return ResourceManager.GetString("Button500_Text", resourceCulture);
            }
        }
        
        internal static string Button5000_Content {
            get {
                return ResourceManager.GetString("Button5000_Content", resourceCulture);
            }
        }
        
        internal static string Button5000_Text {
            get {
                return ResourceManager.GetString("Button5000_Text", resourceCulture);
            }
        }
        
        internal static string can_not_build_Block_for_ErasedMarker {
            get {
                return ResourceManager.GetString("can_not_build_Block_for_ErasedMarker", resourceCulture);
            }
        }
        
        internal static string elapsed_Time {
            get {
                return ResourceManager.GetString("elapsed_Time", resourceCulture);
            }
        }
        
        internal static string File_not_found {
            get {
                return ResourceManager.GetString("File_not_found", resourceCulture);
            }
        }
        
        internal static string genModulName {
            get {
                return ResourceManager.GetString("genModulName", resourceCulture);
            }
        }
        
        internal static string JobMapRenderer__Defaults_will_be_used {
            get {
                return ResourceManager.GetString("JobMapRenderer__Defaults_will_be_used", resourceCulture);
            }
        }
        
        internal static string JobMapRendererObject_MsgDefaultJobDefinitionIsUsed {
            get {
                return ResourceManager.GetString("JobMapRendererObject_MsgDefaultJobDefinitionIsUsed", resourceCulture);
            }
        }
        
        internal static string Linefeatures {
            get {
                return ResourceManager.GetString("Linefeatures", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap lmchJobPlan24 {
            get {
                object obj = ResourceManager.GetObject("lmchJobPlan24", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap lmchScaleIcon1K_16 {
            get {
                object obj = ResourceManager.GetObject("lmchScaleIcon1K_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap lmchScaleIcon250_16 {
            get {
                object obj = ResourceManager.GetObject("lmchScaleIcon250_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap lmchScaleIcon500_16 {
            get {
                object obj = ResourceManager.GetObject("lmchScaleIcon500_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap lmchScaleIcon5K_16 {
            get {
                object obj = ResourceManager.GetObject("lmchScaleIcon5K_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap lmchScaleIconAct_16 {
            get {
                object obj = ResourceManager.GetObject("lmchScaleIconAct_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string MessageGenerateWithFile {
            get {
                return ResourceManager.GetString("MessageGenerateWithFile", resourceCulture);
            }
        }
        
        internal static string Pointfeatures {
            get {
                return ResourceManager.GetString("Pointfeatures", resourceCulture);
            }
        }
        
        internal static string Processing {
            get {
                return ResourceManager.GetString("Processing", resourceCulture);
            }
        }
        
        internal static string Segments {
            get {
                return ResourceManager.GetString("Segments", resourceCulture);
            }
        }
        
        internal static string Segments_not_overlaped {
            get {
                return ResourceManager.GetString("Segments_not_overlaped", resourceCulture);
            }
        }
        
        internal static string SettingsJMFilePathNotFound {
            get {
                return ResourceManager.GetString("SettingsJMFilePathNotFound", resourceCulture);
            }
        }
        
        internal static string Warning_Intersection_areas {
            get {
                return ResourceManager.GetString("Warning_Intersection_areas", resourceCulture);
            }
        }
    }
}
