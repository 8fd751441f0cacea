namespace BELDERIX.IM.LM.Landreallocation.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BELDERIX.IM.LM.Landreallocation.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Looks up a localized string similar to Import Liegenschaften aus AV.
        /// </summary>
        internal static string AdminOptionPageDialogTitleText {
            get {
                return ResourceManager.GetString("AdminOptionPageDialogTitleText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bitte einen Zustand auswählen..
        /// </summary>
        internal static string AdminOptionPageImportNoStatusChosenError {
            get {
                return ResourceManager.GetString("AdminOptionPageImportNoStatusChosenError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fehlende Angabe.
        /// </summary>
        internal static string AdminOptionPageMissingInformation {
            get {
                return ResourceManager.GetString("AdminOptionPageMissingInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bitte Dokument und NBIdent angeben..
        /// </summary>
        internal static string AdminOptionPageNotEnoughLoadDataError {
            get {
                return ResourceManager.GetString("AdminOptionPageNotEnoughLoadDataError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Differenz: {0}.
        /// </summary>
        internal static string GmRaFarmTurnaroundADialogPlugInValidateAreaDifference {
            get {
                return ResourceManager.GetString("GmRaFarmTurnaroundADialogPlugInValidateAreaDifference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keine Differenz: {0}.
        /// </summary>
        internal static string GmRaFarmTurnaroundADialogPlugInValidateAreaNoDifference {
            get {
                return ResourceManager.GetString("GmRaFarmTurnaroundADialogPlugInValidateAreaNoDifference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kein Wert gefunden.
        /// </summary>
        internal static string GmRaFarmTurnaroundADialogPlugInValidateAreaNoValueFound {
            get {
                return ResourceManager.GetString("GmRaFarmTurnaroundADialogPlugInValidateAreaNoValueFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Neue Fussnote.
        /// </summary>
        internal static string GmRealEstateDialogPlugInCreateNewFootnoteMenuCaption {
            get {
                return ResourceManager.GetString("GmRealEstateDialogPlugInCreateNewFootnoteMenuCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erstellt eine neue Fussnote zur Liegenschaft.
        /// </summary>
        internal static string GmRealEstateDialogPlugInCreateNewFootnoteMenuDescription {
            get {
                return ResourceManager.GetString("GmRealEstateDialogPlugInCreateNewFootnoteMenuDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fussnoten.
        /// </summary>
        internal static string GmRealEstateDialogPlugInFootnotesTreeview {
            get {
                return ResourceManager.GetString("GmRealEstateDialogPlugInFootnotesTreeview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} Liegenschaften gelesen.
        /// </summary>
        internal static string ImportMethodDataAlreadyReadRealEstatesCountInfo {
            get {
                return ResourceManager.GetString("ImportMethodDataAlreadyReadRealEstatesCountInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verbindung zum Dokument nicht möglich..
        /// </summary>
        internal static string ImportMethodDataConnectionNotPossibleError {
            get {
                return ResourceManager.GetString("ImportMethodDataConnectionNotPossibleError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Daten erfolgreich geladen..
        /// </summary>
        internal static string ImportMethodDataDataSuccessfullyLoadedInfo {
            get {
                return ResourceManager.GetString("ImportMethodDataDataSuccessfullyLoadedInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import wegen Verbindungsproblemen fehlgeschlagen..
        /// </summary>
        internal static string ImportMethodDataImportFailedDueToConnectionProblemsError {
            get {
                return ResourceManager.GetString("ImportMethodDataImportFailedDueToConnectionProblemsError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import beendet, bitte Daten prüfen..
        /// </summary>
        internal static string ImportMethodDataImportFinishedCheckDataInfo {
            get {
                return ResourceManager.GetString("ImportMethodDataImportFinishedCheckDataInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} Linien gelöscht.
        /// </summary>
        internal static string ImportMethodDataImportLinesDeleteLinesInfo {
            get {
                return ResourceManager.GetString("ImportMethodDataImportLinesDeleteLinesInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Linie {0} als {1} eingefügt.
        /// </summary>
        internal static string ImportMethodDataImportLinesInsertedLineInfo {
            get {
                return ResourceManager.GetString("ImportMethodDataImportLinesInsertedLineInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Linien werden aktualisiert.
        /// </summary>
        internal static string ImportMethodDataImportLinesUpdateInfo {
            get {
                return ResourceManager.GetString("ImportMethodDataImportLinesUpdateInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import neu {0}.
        /// </summary>
        internal static string ImportMethodDataImportNewInfo {
            get {
                return ResourceManager.GetString("ImportMethodDataImportNewInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import aktualisiert {0}.
        /// </summary>
        internal static string ImportMethodDataImportUpdatedInfo {
            get {
                return ResourceManager.GetString("ImportMethodDataImportUpdatedInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Liegenschaft {0} eingefügt.
        /// </summary>
        internal static string ImportMethodDataInsertedRealestateInfo {
            get {
                return ResourceManager.GetString("ImportMethodDataInsertedRealestateInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Probleme beim Import der Linien..
        /// </summary>
        internal static string ImportMethodDataProblemsImportingLinesError {
            get {
                return ResourceManager.GetString("ImportMethodDataProblemsImportingLinesError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Probleme beim Import der Liegenschaften und Linien..
        /// </summary>
        internal static string ImportMethodDataProblemsImportingRealEstatesAndImportLines {
            get {
                return ResourceManager.GetString("ImportMethodDataProblemsImportingRealEstatesAndImportLines", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Probleme beim Import der Liegenschaften..
        /// </summary>
        internal static string ImportMethodDataProblemsImportingRealestatesError {
            get {
                return ResourceManager.GetString("ImportMethodDataProblemsImportingRealestatesError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gemeindedaten werden gelesen.
        /// </summary>
        internal static string ImportMethodDataReadingMunicipalityDataInfo {
            get {
                return ResourceManager.GetString("ImportMethodDataReadingMunicipalityDataInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Liegenschaftsdaten werden gelesen.
        /// </summary>
        internal static string ImportMethodDataReadingRealEstateDataInfo {
            get {
                return ResourceManager.GetString("ImportMethodDataReadingRealEstateDataInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Änderungen der Liegenschaften gespeichert.
        /// </summary>
        internal static string ImportMethodDataRealestateChangesSavedInfo {
            get {
                return ResourceManager.GetString("ImportMethodDataRealestateChangesSavedInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Liegenschaften werden aktualisiert.
        /// </summary>
        internal static string ImportMethodDataRealestatesAreUpdated {
            get {
                return ResourceManager.GetString("ImportMethodDataRealestatesAreUpdated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Importhinweise der Liegenschaften zurückgesetzt.
        /// </summary>
        internal static string ImportMethodDataResetRealestateImportHintsInfo {
            get {
                return ResourceManager.GetString("ImportMethodDataResetRealestateImportHintsInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mehrere Tabellen nicht gefunden..
        /// </summary>
        internal static string ImportMethodDataSeveralTablesNotFoundError {
            get {
                return ResourceManager.GetString("ImportMethodDataSeveralTablesNotFoundError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Liegenschaft {0} aktualisiert.
        /// </summary>
        internal static string ImportMethodDataUpdatedRealestateInfo {
            get {
                return ResourceManager.GetString("ImportMethodDataUpdatedRealestateInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gemeinden.
        /// </summary>
        internal static string InfosTreeviewMunicipalityGroupText {
            get {
                return ResourceManager.GetString("InfosTreeviewMunicipalityGroupText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pläne.
        /// </summary>
        internal static string InfosTreeviewPlanGroupText {
            get {
                return ResourceManager.GetString("InfosTreeviewPlanGroupText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version 21.0.0.
        /// </summary>
        internal static string Version210000Description {
            get {
                return ResourceManager.GetString("Version210000Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version 22.0.0.
        /// </summary>
        internal static string Version220000Description {
            get {
                return ResourceManager.GetString("Version220000Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Landumlegung.
        /// </summary>
        internal static string genModulName {
            get {
                return ResourceManager.GetString("genModulName", resourceCulture);
            }
        }
        
    }
}
