namespace BELDERIX.IM.DisplayTools.FdoLayerManager.PlugIn.Properties {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen lokalisierter Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die ResX-Datei und führen dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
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
        ///   Gibt die vom #gecachte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BELDERIX.IM.DisplayTools.FdoLayerManager.PlugIn.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcensuchvorgänge, die diese stark typisierte Ressourcenklasse verwenden.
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
        ///   Sucht eine lokalisierte Zeichenfolge, die Layer-Verwaltung ähnelt.
        /// </summary>
        internal static string AcMapLayerManPanel_Title {
            get {
                return ResourceManager.GetString("AcMapLayerManPanel_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die FDO-Layer-Verwaltungsdatei öffnen ähnelt.
        /// </summary>
        internal static string AcRibbon_OpenFdoLayerManagerFile {
            get {
                return ResourceManager.GetString("AcRibbon_OpenFdoLayerManagerFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Modul FDO Layer Manager ist ein hoch integriertes und leistungsfähiges Werkzeug für viele Anwendungsfälle in Autocad Map 3D. Durch vordefinierte Einstellungen auf Objektklassen oder datenbezogen können viele Anwendungen vereinfacht und visuell angezeigt werden (ähnelt.
        /// </summary>
        internal static string AcRibbonPanel_Title {
            get {
                return ResourceManager.GetString("AcRibbonPanel_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BELDERIX ähnelt.
        /// </summary>
        internal static string AcRibbonTab_Name {
            get {
                return ResourceManager.GetString("AcRibbonTab_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die FDO Layer Manager initialisiert... ähnelt.
        /// </summary>
        internal static string Application_initialized {
            get {
                return ResourceManager.GetString("Application_initialized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bearbeite Layermanagementdaten. ähnelt.
        /// </summary>
        internal static string b_Edit_Content {
            get {
                return ResourceManager.GetString("b_Edit_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bearbeiten ähnelt.
        /// </summary>
        internal static string b_Edit_ExpandedContent {
            get {
                return ResourceManager.GetString("b_Edit_ExpandedContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bearbeiten ähnelt.
        /// </summary>
        internal static string b_Edit_Text {
            get {
                return ResourceManager.GetString("b_Edit_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bearbeiten ähnelt.
        /// </summary>
        internal static string b_Edit_Title {
            get {
                return ResourceManager.GetString("b_Edit_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bearbeite Layermanagementdaten im Explorer. ähnelt.
        /// </summary>
        internal static string b_EditMan_Content {
            get {
                return ResourceManager.GetString("b_EditMan_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bearbeiten ähnelt.
        /// </summary>
        internal static string b_EditMan_ExpandedContent {
            get {
                return ResourceManager.GetString("b_EditMan_ExpandedContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bearbeiten ähnelt.
        /// </summary>
        internal static string b_EditMan_Text {
            get {
                return ResourceManager.GetString("b_EditMan_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bearbeiten ähnelt.
        /// </summary>
        internal static string b_EditMan_Title {
            get {
                return ResourceManager.GetString("b_EditMan_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neue Layermanagementdatei. ähnelt.
        /// </summary>
        internal static string b_New_Content {
            get {
                return ResourceManager.GetString("b_New_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neu ähnelt.
        /// </summary>
        internal static string b_New_ExpandedContent {
            get {
                return ResourceManager.GetString("b_New_ExpandedContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neu ähnelt.
        /// </summary>
        internal static string b_New_Text {
            get {
                return ResourceManager.GetString("b_New_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neu ähnelt.
        /// </summary>
        internal static string b_New_Title {
            get {
                return ResourceManager.GetString("b_New_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Erstelle neue Layermanagementdatei. ähnelt.
        /// </summary>
        internal static string b_NewMan_Content {
            get {
                return ResourceManager.GetString("b_NewMan_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neue Datei ähnelt.
        /// </summary>
        internal static string b_NewMan_ExpandedContent {
            get {
                return ResourceManager.GetString("b_NewMan_ExpandedContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neue Datei ähnelt.
        /// </summary>
        internal static string b_NewMan_Text {
            get {
                return ResourceManager.GetString("b_NewMan_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neue Datei ähnelt.
        /// </summary>
        internal static string b_NewMan_Title {
            get {
                return ResourceManager.GetString("b_NewMan_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Öffne Layermanagementdateien. ähnelt.
        /// </summary>
        internal static string b_OpenExplorerLayman_Content {
            get {
                return ResourceManager.GetString("b_OpenExplorerLayman_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Layermanagementdatei öffnen ähnelt.
        /// </summary>
        internal static string b_OpenExplorerLayman_Title {
            get {
                return ResourceManager.GetString("b_OpenExplorerLayman_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Weise spezielle Einstellungen zu. ähnelt.
        /// </summary>
        internal static string b_OpenSettings_Content {
            get {
                return ResourceManager.GetString("b_OpenSettings_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstellungen ähnelt.
        /// </summary>
        internal static string b_OpenSettings_ExpandedContent {
            get {
                return ResourceManager.GetString("b_OpenSettings_ExpandedContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstellungen ähnelt.
        /// </summary>
        internal static string b_OpenSettings_Text {
            get {
                return ResourceManager.GetString("b_OpenSettings_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstellungen ähnelt.
        /// </summary>
        internal static string b_OpenSettings_Title {
            get {
                return ResourceManager.GetString("b_OpenSettings_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Öffne Einstellungen ähnelt.
        /// </summary>
        internal static string b_Reload_TBSettings_Content {
            get {
                return ResourceManager.GetString("b_Reload_TBSettings_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Öffne Einstellungen ähnelt.
        /// </summary>
        internal static string b_Reload_TBSettings_Title {
            get {
                return ResourceManager.GetString("b_Reload_TBSettings_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Layermanagementdatei speichern. ähnelt.
        /// </summary>
        internal static string b_Save_Content {
            get {
                return ResourceManager.GetString("b_Save_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge.
        /// </summary>
        internal static string b_Save_DMSettings_Content {
            get {
                return ResourceManager.GetString("b_Save_DMSettings_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge.
        /// </summary>
        internal static string b_Save_DMSettings_ExpandedContent {
            get {
                return ResourceManager.GetString("b_Save_DMSettings_ExpandedContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge.
        /// </summary>
        internal static string b_Save_DMSettings_Title {
            get {
                return ResourceManager.GetString("b_Save_DMSettings_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speichern ähnelt.
        /// </summary>
        internal static string b_Save_ExpandedContent {
            get {
                return ResourceManager.GetString("b_Save_ExpandedContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speichern ähnelt.
        /// </summary>
        internal static string b_Save_Text {
            get {
                return ResourceManager.GetString("b_Save_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speichern ähnelt.
        /// </summary>
        internal static string b_Save_Title {
            get {
                return ResourceManager.GetString("b_Save_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speichern unter Layermanagementdatei. ähnelt.
        /// </summary>
        internal static string b_SaveAs_Content {
            get {
                return ResourceManager.GetString("b_SaveAs_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speichern unter ähnelt.
        /// </summary>
        internal static string b_SaveAs_ExpandedContent {
            get {
                return ResourceManager.GetString("b_SaveAs_ExpandedContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speichern unter ähnelt.
        /// </summary>
        internal static string b_SaveAs_Text {
            get {
                return ResourceManager.GetString("b_SaveAs_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speichern unter ähnelt.
        /// </summary>
        internal static string b_SaveAs_Title {
            get {
                return ResourceManager.GetString("b_SaveAs_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speichern unter Layermanagementdatei im Explorer. ähnelt.
        /// </summary>
        internal static string b_SaveAsMan_Content {
            get {
                return ResourceManager.GetString("b_SaveAsMan_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speichern unter ähnelt.
        /// </summary>
        internal static string b_SaveAsMan_ExpandedContent {
            get {
                return ResourceManager.GetString("b_SaveAsMan_ExpandedContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speichern unter ähnelt.
        /// </summary>
        internal static string b_SaveAsMan_Text {
            get {
                return ResourceManager.GetString("b_SaveAsMan_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speichern unter ähnelt.
        /// </summary>
        internal static string b_SaveAsMan_Title {
            get {
                return ResourceManager.GetString("b_SaveAsMan_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speichere Layermanagementdaten ab. ähnelt.
        /// </summary>
        internal static string b_SaveMan_Content {
            get {
                return ResourceManager.GetString("b_SaveMan_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speichern ähnelt.
        /// </summary>
        internal static string b_SaveMan_ExpandedContent {
            get {
                return ResourceManager.GetString("b_SaveMan_ExpandedContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speichern ähnelt.
        /// </summary>
        internal static string b_SaveMan_Text {
            get {
                return ResourceManager.GetString("b_SaveMan_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speichern ähnelt.
        /// </summary>
        internal static string b_SaveMan_Title {
            get {
                return ResourceManager.GetString("b_SaveMan_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speichere aktuelle Einstellungen. ähnelt.
        /// </summary>
        internal static string b_SaveTBSettings_Content {
            get {
                return ResourceManager.GetString("b_SaveTBSettings_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speichern ähnelt.
        /// </summary>
        internal static string b_SaveTBSettings_ExpandedContent {
            get {
                return ResourceManager.GetString("b_SaveTBSettings_ExpandedContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speichern ähnelt.
        /// </summary>
        internal static string b_SaveTBSettings_Text {
            get {
                return ResourceManager.GetString("b_SaveTBSettings_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speichern ähnelt.
        /// </summary>
        internal static string b_SaveTBSettings_Title {
            get {
                return ResourceManager.GetString("b_SaveTBSettings_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Selektierbarkeit aller Layer. ähnelt.
        /// </summary>
        internal static string b_SetSelectableAll_Content {
            get {
                return ResourceManager.GetString("b_SetSelectableAll_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle selektierbar ähnelt.
        /// </summary>
        internal static string b_SetSelectableAll_ExpandedContent {
            get {
                return ResourceManager.GetString("b_SetSelectableAll_ExpandedContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle selektierbar ähnelt.
        /// </summary>
        internal static string b_SetSelectableAll_Title {
            get {
                return ResourceManager.GetString("b_SetSelectableAll_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstellungen auf alle Layer anwenden. ähnelt.
        /// </summary>
        internal static string b_SetSettingsAll_Content {
            get {
                return ResourceManager.GetString("b_SetSettingsAll_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle ausgewählten Einstellungen setzen ähnelt.
        /// </summary>
        internal static string b_SetSettingsAll_ExpandedContent {
            get {
                return ResourceManager.GetString("b_SetSettingsAll_ExpandedContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle ausgewählten Einstellungen setzen ähnelt.
        /// </summary>
        internal static string b_SetSettingsAll_Title {
            get {
                return ResourceManager.GetString("b_SetSettingsAll_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sichtbarkeit aller Layer. ähnelt.
        /// </summary>
        internal static string b_SetVisibleAll_Content {
            get {
                return ResourceManager.GetString("b_SetVisibleAll_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle sichtbar ähnelt.
        /// </summary>
        internal static string b_SetVisibleAll_ExpandedContent {
            get {
                return ResourceManager.GetString("b_SetVisibleAll_ExpandedContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle sichtbar ähnelt.
        /// </summary>
        internal static string b_SetVisibleAll_Title {
            get {
                return ResourceManager.GetString("b_SetVisibleAll_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die FDO Layer Manager ähnelt.
        /// </summary>
        internal static string FDO_Layer_Manager {
            get {
                return ResourceManager.GetString("FDO Layer Manager", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei der Deserialisierung der Konfigurationsdatei &apos;{0}&apos; ist ein Fehler aufgetreten. ähnelt.
        /// </summary>
        internal static string FdoLayerManagerConfigReader_ErrDeserializationFailed {
            get {
                return ResourceManager.GetString("FdoLayerManagerConfigReader_ErrDeserializationFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Datei &apos;{0}&apos; konnte nicht gefunden werden. ähnelt.
        /// </summary>
        internal static string FdoLayerManagerController_ErrFileNotFound {
            get {
                return ResourceManager.GetString("FdoLayerManagerController_ErrFileNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datei nicht gefunden. ähnelt.
        /// </summary>
        internal static string File_not_found {
            get {
                return ResourceManager.GetString("File_not_found", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Layer Manager-Dateien ähnelt.
        /// </summary>
        internal static string Filter_AcMgLayerManager_Files {
            get {
                return ResourceManager.GetString("Filter_AcMgLayerManager_Files", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die FDO Layer Manager ähnelt.
        /// </summary>
        internal static string genModulName {
            get {
                return ResourceManager.GetString("genModulName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource vom Typ System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap lmchFdoLayManSetAll {
            get {
                object obj = ResourceManager.GetObject("lmchFdoLayManSetAll", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource vom Typ System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap lmchFlmGroupFile {
            get {
                object obj = ResourceManager.GetObject("lmchFlmGroupFile", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource vom Typ System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap lmchFlmGroupSetting {
            get {
                object obj = ResourceManager.GetObject("lmchFlmGroupSetting", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource vom Typ System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap lmchFlmSetAllStates {
            get {
                object obj = ResourceManager.GetObject("lmchFlmSetAllStates", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource vom Typ System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap lmchFlmSetRevert {
            get {
                object obj = ResourceManager.GetObject("lmchFlmSetRevert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource vom Typ System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap lmchFlmSetSelectable {
            get {
                object obj = ResourceManager.GetObject("lmchFlmSetSelectable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Ressource vom Typ System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap lmchFlmSetVisible {
            get {
                object obj = ResourceManager.GetObject("lmchFlmSetVisible", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Überschreiben ähnelt.
        /// </summary>
        internal static string Overwrite {
            get {
                return ResourceManager.GetString("Overwrite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Entfernen mit ähnelt.
        /// </summary>
        internal static string Remove_with {
            get {
                return ResourceManager.GetString("Remove_with", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BELDERIX-Menüband wurde vorher erstellt. ähnelt.
        /// </summary>
        internal static string RibbonPanel_was_previously_created {
            get {
                return ResourceManager.GetString("RibbonPanel_was_previously_created", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorherige Einstellungen wiederherstellen. ähnelt.
        /// </summary>
        internal static string RibbonRevertButtonContent {
            get {
                return ResourceManager.GetString("RibbonRevertButtonContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wiederherstellen ähnelt.
        /// </summary>
        internal static string RibbonRevertButtonExpandedContent {
            get {
                return ResourceManager.GetString("RibbonRevertButtonExpandedContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wiederherstellen ähnelt.
        /// </summary>
        internal static string RibbonRevertButtonText {
            get {
                return ResourceManager.GetString("RibbonRevertButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle selektierbar ähnelt.
        /// </summary>
        internal static string RibbonSetSelectableButtonContent {
            get {
                return ResourceManager.GetString("RibbonSetSelectableButtonContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle Layer auf selektierbar setzen ähnelt.
        /// </summary>
        internal static string RibbonSetSelectableButtonExpandedContent {
            get {
                return ResourceManager.GetString("RibbonSetSelectableButtonExpandedContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle setzen ähnelt.
        /// </summary>
        internal static string RibbonSetSelectableButtonTitle {
            get {
                return ResourceManager.GetString("RibbonSetSelectableButtonTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Menütitel ähnelt.
        /// </summary>
        internal static string RibbonSetSettingsButtonCaption {
            get {
                return ResourceManager.GetString("RibbonSetSettingsButtonCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstellungen setzen ähnelt.
        /// </summary>
        internal static string RibbonSetSettingsButtonContent {
            get {
                return ResourceManager.GetString("RibbonSetSettingsButtonContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle selektierbar ähnelt.
        /// </summary>
        internal static string RibbonSetSettingsButtonExpandedContent {
            get {
                return ResourceManager.GetString("RibbonSetSettingsButtonExpandedContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle setzen ähnelt.
        /// </summary>
        internal static string RibbonSetSettingsButtonTitle {
            get {
                return ResourceManager.GetString("RibbonSetSettingsButtonTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle sichtbar ähnelt.
        /// </summary>
        internal static string RibbonSetVisibleButtonContent {
            get {
                return ResourceManager.GetString("RibbonSetVisibleButtonContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle Layer auf sichtbar setzen ähnelt.
        /// </summary>
        internal static string RibbonSetVisibleButtonExpandedContent {
            get {
                return ResourceManager.GetString("RibbonSetVisibleButtonExpandedContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle setzen ähnelt.
        /// </summary>
        internal static string RibbonSetVisibleButtonTitle {
            get {
                return ResourceManager.GetString("RibbonSetVisibleButtonTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BELDERIX-Menü wurde vorher erstellt. ähnelt.
        /// </summary>
        internal static string RibbonTab_was_previously_created {
            get {
                return ResourceManager.GetString("RibbonTab_was_previously_created", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schema nicht gefunden ähnelt.
        /// </summary>
        internal static string schema_not_found {
            get {
                return ResourceManager.GetString("schema_not_found", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler bei der Deserialisierung ähnelt.
        /// </summary>
        internal static string Wrong_deserialization_from_file {
            get {
                return ResourceManager.GetString("Wrong_deserialization_from_file", resourceCulture);
            }
        }
    }
}
