namespace BELDERIX.IM.BT.DBMaintenance.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BELDERIX.IM.BT.DBMaintenance.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Looks up a localized string similar to Attribute.
        /// </summary>
        internal static string Attribute {
            get {
                return ResourceManager.GetString("Attribute", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Feature Class.
        /// </summary>
        internal static string FeatureClass {
            get {
                return ResourceManager.GetString("FeatureClass", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reading every feature of every feature class can take a long time. Continue?.
        /// </summary>
        internal static string OneClickIli2OidValue_AnalyzeMessage {
            get {
                return ResourceManager.GetString("OneClickIli2OidValue_AnalyzeMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Finds features with an empty INTERLIS 2 OID (ILI2_OID, ILI2_OID_MODEL, ILI2_OID_NODE) and fills it with a new OID.
        /// </summary>
        internal static string OneClickIli2OidValue_Description {
            get {
                return ResourceManager.GetString("OneClickIli2OidValue_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Empty OID.
        /// </summary>
        internal static string OneClickIli2OidValue_Error_EmptyOID {
            get {
                return ResourceManager.GetString("OneClickIli2OidValue_Error_EmptyOID", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Write new OIDs into the empty OID attributes found? This can take a long time..
        /// </summary>
        internal static string OneClickIli2OidValue_FixMessage {
            get {
                return ResourceManager.GetString("OneClickIli2OidValue_FixMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The OID settings of the document could not be read or are not valid.
        /// </summary>
        internal static string OneClickIli2OidValue_Fix_CouldNotReadOIDSettings {
            get {
                return ResourceManager.GetString("OneClickIli2OidValue_Fix_CouldNotReadOIDSettings", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {0} FID {1}: no OID written into {2}.
        /// </summary>
        internal static string OneClickIli2OidValue_Fix_Error {
            get {
                return ResourceManager.GetString("OneClickIli2OidValue_Fix_Error", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The OID prefix is missing in the document settings.
        /// </summary>
        internal static string OneClickIli2OidValue_Fix_PrefixMissing {
            get {
                return ResourceManager.GetString("OneClickIli2OidValue_Fix_PrefixMissing", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to {0} OID values written.
        /// </summary>
        internal static string OneClickIli2OidValue_Fix_Result {
            get {
                return ResourceManager.GetString("OneClickIli2OidValue_Fix_Result", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Writing OID values.
        /// </summary>
        internal static string OneClickIli2OidValue_Fix_Status {
            get {
                return ResourceManager.GetString("OneClickIli2OidValue_Fix_Status", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The OID value check is not available in batch mode.
        /// </summary>
        internal static string OneClickIli2OidValue_NotAvailableInBatch {
            get {
                return ResourceManager.GetString("OneClickIli2OidValue_NotAvailableInBatch", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Checking OID values.
        /// </summary>
        internal static string OneClickIli2OidValue_Status {
            get {
                return ResourceManager.GetString("OneClickIli2OidValue_Status", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 1-Click INTERLIS 2 OID values.
        /// </summary>
        internal static string OneClickIli2OidValue_Title {
            get {
                return ResourceManager.GetString("OneClickIli2OidValue_Title", resourceCulture);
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
        ///   Looks up a localized string similar to BELDERIX DB Maintenance.
        /// </summary>
        internal static string genModulName {
            get {
                return ResourceManager.GetString("genModulName", resourceCulture);
            }
        }
    }
}
