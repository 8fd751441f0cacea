namespace BELDERIX.IM.Data.Transfer.Sync.Admin.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BELDERIX.IM.Data.Transfer.Sync.Admin.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Checks that every feature class has the active data synchronization feature rules (before insert, update and delete) and adds or activates the missing ones..
        /// </summary>
        internal static string DatabaseCheck_ResetTriggers_Description {
            get {
                return ResourceManager.GetString("DatabaseCheck_ResetTriggers_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Feature class.
        /// </summary>
        internal static string DatabaseCheck_ResetTriggers_FeatureClass {
            get {
                return ResourceManager.GetString("DatabaseCheck_ResetTriggers_FeatureClass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Feature class name.
        /// </summary>
        internal static string DatabaseCheck_ResetTriggers_FeatureClassName {
            get {
                return ResourceManager.GetString("DatabaseCheck_ResetTriggers_FeatureClassName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data synchronization feature rules.
        /// </summary>
        internal static string DatabaseCheck_ResetTriggers_Title {
            get {
                return ResourceManager.GetString("DatabaseCheck_ResetTriggers_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Equalization.
        /// </summary>
        internal static string genModulName {
            get {
                return ResourceManager.GetString("genModulName", resourceCulture);
            }
        }
    }
}
