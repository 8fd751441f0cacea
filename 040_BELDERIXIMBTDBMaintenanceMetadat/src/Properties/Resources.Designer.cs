namespace BELDERIX.IM.BT.DBMaintenance.Metadata.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BELDERIX.IM.BT.DBMaintenance.Metadata.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to BELDERIX Metadaten.
        /// </summary>
        internal static string OneClickMetadataRelationsCheck_Caption {
            get {
                return ResourceManager.GetString("OneClickMetadataRelationsCheck_Caption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 1-Klick-Repatriation für die Metadaten.
        /// </summary>
        internal static string OneClickMetadataRelationsCheck_Title {
            get {
                return ResourceManager.GetString("OneClickMetadataRelationsCheck_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Fehlender Metadaten-Fachobjekt-Verweis.
        /// </summary>
        internal static string OneClickMetadataRelations_Error_ObjectMissing {
            get {
                return ResourceManager.GetString("OneClickMetadataRelations_Error_ObjectMissing", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Repariere.
        /// </summary>
        internal static string OneClickMetadataRelations_Fix {
            get {
                return ResourceManager.GetString("OneClickMetadataRelations_Fix", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Ok.
        /// </summary>
        internal static string OneClickMetadataRelations_Status {
            get {
                return ResourceManager.GetString("OneClickMetadataRelations_Status", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to BELDERIX Metadaten für WELRIRIO.
        /// </summary>
        internal static string genModulName {
            get {
                return ResourceManager.GetString("genModulName", resourceCulture);
            }
        }
    }
}
