namespace BELDERIX.LM.GR.Kantonskit.Properties {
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
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BELDERIX.LM.GR.Kantonskit.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change e-GRIS EGRID.
        /// </summary>
        internal static string OwDialog_mnuKKchangeEgris {
            get {
                return ResourceManager.GetString("OwDialog_mnuKKchangeEgris", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change e-GRIS EGRID without job.
        /// </summary>
        internal static string OwDialog_mnuKKchangeEgrisSpecial {
            get {
                return ResourceManager.GetString("OwDialog_mnuKKchangeEgrisSpecial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete EGRID.
        /// </summary>
        internal static string OwDialog_mnuKKdeleteEgris {
            get {
                return ResourceManager.GetString("OwDialog_mnuKKdeleteEgris", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to e-GRIS EGRID.
        /// </summary>
        internal static string OwDialog_mnuKKEgris {
            get {
                return ResourceManager.GetString("OwDialog_mnuKKEgris", resourceCulture);
            }
        }
    }
}
