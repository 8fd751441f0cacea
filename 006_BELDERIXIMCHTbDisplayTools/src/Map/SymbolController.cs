/*
 * Picks a symbol setting for a feature class type and draws a layer through FdoTools, either
 * directly or after the user picks a symbol in a SymbolSelector dialog. Settings come from the
 * configuration, filtered by the Setting type that GetActions maps to each point, line, surface or
 * label class type. GetDefaultSetting uses the setting marked default, or else builds one from
 * FdoSymbolLibrary. The colorized variants start the dialog with the last used color read through
 * SettingsReader and store the chosen color through SettingsWriter. Every path warns when the
 * filter text contains "FID IN", the form produced by the fallback filter.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.CH.TbDisplayTools.Properties;
using BELDERIX.IM.CH.TbDisplayTools.Settings.IO;
using BELDERIX.IM.CH.TbDisplayTools.Symbols;
using OSGeo.MapGuide;
using Setting = BELDERIX.IM.CH.TbDisplayTools.Settings.Setting;

namespace BELDERIX.IM.CH.TbDisplayTools.Map
{
    internal class SymbolController
    {
        private Settings.Configuration configuration;

        public SymbolController(Settings.Configuration config)
        {
            configuration = config;
        }


        /// <summary>
        /// The map is rebuilt on every call. If a type appears in two of the SymbolTypes lists, Add
        /// throws on the duplicate key.
        /// </summary>
        private Dictionary<FeatureClassType, System.Func<IEnumerable<Setting>>> GetActions()
        {
            Dictionary<FeatureClassType, System.Func<IEnumerable<Setting>>> dict = new Dictionary<FeatureClassType, System.Func<IEnumerable<Setting>>>();

            SymbolTypes.GetPoints().ToList().ForEach(type => dict.Add(type, () => FindSettings(Settings.Setting.Types.Point)));
            SymbolTypes.GetLines().ToList().ForEach(type => dict.Add(type, () => FindSettings(Settings.Setting.Types.Line)));
            SymbolTypes.GetSurfaces().ToList().ForEach(type => dict.Add(type, () => FindSettings(Settings.Setting.Types.Area)));
            SymbolTypes.GetLabels().ToList().ForEach(type => dict.Add(type, () => FindSettings(Settings.Setting.Types.Text)));

            return dict;
        }

        /// <summary>
        /// The query is lazy, so it reads the configuration again each time it is enumerated.
        /// </summary>
        private IEnumerable<Setting> FindSettings(Setting.Types type)
        {
            return configuration.GetSettings().Where(setting => setting.Type == type);
        }

        /// <summary>
        /// Returns the first setting marked default, or a generated NORLAVAN_DEFAULT built from the
        /// symbol library, or null when the library has none.
        /// </summary>
        private Setting GetDefaultSetting(FeatureClassType fcType)
        {
            // Types with no GetActions entry yield no settings and so always reach the symbol
            // library lookup.
            Setting setting = GetSymbolsFrom(fcType).FirstOrDefault(item => item.isDefault);

            if (setting == null)
            {
                string xmlDocument = FdoSymbolLibrary.GetSymbol(fcType);
                if (string.IsNullOrEmpty(xmlDocument))
                {
                    return null;
                }

                setting = new Setting()
                {
                    Name = "NORLAVAN_DEFAULT",
                    Xml = System.Xml.Linq.XElement.Parse(xmlDocument),
                };
                // The generated setting has a transparent SymbolColor.
                // DrawStandardSymbolWithoutPrompt draws with it, while the colorized paths replace
                // it with the color chosen in the dialog.
                setting.SymbolColor = System.Drawing.Color.Transparent;
            }

            return setting;
        }

        private IEnumerable<Setting> GetSymbolsFrom(FeatureClassType fcType)
        {
            var dict = GetActions();
            if (dict.ContainsKey(fcType))
            {
                return dict[fcType]();
            }

            return Enumerable.Empty<Setting>();
        }

        public void DrawDefaultStandard(FeatureClass featureClass, MgResourceIdentifier fdoConn, string filter, string caption)
        {
            // This overload receives a finished filter string rather than a delegate, and draws
            // the default layer without any setting lookup.
            if (IsFallBackFilter(filter))
            {
                MessageBox.Show(Resources.FeatureSelectionPlugin_GetFilter_InfoQueryReplaced);
            }

            FdoTools.DrawDefaultLayer(featureClass, fdoConn, filter, caption);
        }

        public void DrawStandardSymbolWithoutPrompt(FeatureClass featureClass, MgResourceIdentifier fdoConn, System.Func<string> filter, string caption)
        {
            // No dialog is shown here. If there is no default setting, or it has validation errors
            // (which IsSettingValid shows first), nothing is drawn.
            Setting setting = GetDefaultSetting(featureClass.Type);

            if (!IsSettingValid(setting))
                return;

            if (setting != null && setting.Xml != null)
            {
                // The filter delegate runs only after a usable setting is found, so its feature
                // lookups are skipped when nothing will be drawn.
                string fidFilter = filter();
                if (IsFallBackFilter(fidFilter))
                {
                    MessageBox.Show(Resources.FeatureSelectionPlugin_GetFilter_InfoQueryReplaced);
                }
                FdoTools.DrawCustomLayer(featureClass, fdoConn, fidFilter, caption, setting.Xml, setting.SymbolColor);
            }
        }

        public void DrawStandardSymbolColorized(Document document, FeatureClass featureClass, MgResourceIdentifier fdoConn, System.Func<string> filter, string caption)
        {
            Setting setting = GetDefaultSetting(featureClass.Type);

            if (!IsSettingValid(setting))
                return;

            // The selector holds only the default setting, which LockFirstItem pins; only the
            // color is left to the user.
            SymbolSelector symbolSelector = new SymbolSelector(true);
            symbolSelector.AddSymbols(new List<Setting>() { setting });
            symbolSelector.SetColor(GetLastUsedColor(document));
            symbolSelector.LockFirstItem();
            string fidFilter = filter();
            if (IsFallBackFilter(fidFilter))
            {
                symbolSelector.AddError(Resources.FeatureSelectionPlugin_GetFilter_InfoQueryReplaced);
            }

            if (DialogResult.OK == symbolSelector.ShowDialog())
            {
                System.Drawing.Color selColor = symbolSelector.SelectedColor;

                // The color is stored only when the dialog returns OK, and it is stored before the
                // layer is drawn.
                SetLastUsedColor(document, selColor);

                symbolSelector.Close();

                FdoTools.DrawCustomLayer(featureClass, fdoConn, fidFilter, caption, setting.Xml, selColor);
            }
        }

        public void DrawCustomSymbol(FeatureClass featureClass, MgResourceIdentifier fdoConn, System.Func<string> filter, string caption)
        {
            // If the configuration has no setting for this type, the default is offered instead.
            // If there is no default either, the method returns without opening a dialog.
            List<Setting> symbols = GetSymbolsFrom(featureClass.Type).ToList();

            if (symbols.Count < 1)
            {
                Setting setting = GetDefaultSetting(featureClass.Type);

                if (setting == null)
                    return;

                symbols.Add(setting);
            }

            SymbolSelector symbolSelector = new SymbolSelector(false);
            symbolSelector.AddSymbols(symbols);
            // The filter is evaluated before the dialog opens, so the warning can be shown inside
            // it.
            string fidFilter = filter();
            if (IsFallBackFilter(fidFilter))
            {
                symbolSelector.AddError(Resources.FeatureSelectionPlugin_GetFilter_InfoQueryReplaced);
            }

            if (DialogResult.OK == symbolSelector.ShowDialog())
            {
                Setting setting = symbolSelector.SelectedSetting;

                if (!IsSettingValid(setting))
                {
                    // A null or invalid selection falls back to the default symbol. That call gets
                    // the original delegate, so the filter is evaluated again.
                    DrawStandardSymbolWithoutPrompt(featureClass, fdoConn, filter, caption);
                }
                else
                {
                    symbolSelector.Close();
                    FdoTools.DrawCustomLayer(featureClass, fdoConn, fidFilter, caption, setting.Xml, setting.SymbolColor);
                }
            }
        }

        public void DrawCustomSymbolColorized(Document document, FeatureClass featureClass, MgResourceIdentifier fdoConn, System.Func<string> filter, string caption)
        {
            List<Setting> symbols = GetSymbolsFrom(featureClass.Type).ToList();

            if (symbols.Count < 1)
            {
                Setting setting = GetDefaultSetting(featureClass.Type);

                if (setting == null)
                    return;

                symbols.Add(setting);
            }

            SymbolSelector symbolSelector = new SymbolSelector(true);
            symbolSelector.AddSymbols(symbols);
            symbolSelector.SetColor(GetLastUsedColor(document));
            string fidFilter = filter();
            if (IsFallBackFilter(fidFilter))
            {
                symbolSelector.AddError(Resources.FeatureSelectionPlugin_GetFilter_InfoQueryReplaced);
            }

            if (DialogResult.OK == symbolSelector.ShowDialog())
            {
                Setting setting = symbolSelector.SelectedSetting;

                if (!IsSettingValid(setting))
                {
                    // This fallback opens a second dialog, seeded with the default setting and the
                    // stored color.
                    DrawStandardSymbolColorized(document, featureClass, fdoConn, filter, caption);
                }
                else
                {
                    System.Drawing.Color selColor = symbolSelector.SelectedColor;

                    SetLastUsedColor(document, selColor);

                    symbolSelector.Close();

                    FdoTools.DrawCustomLayer(featureClass, fdoConn, fidFilter, caption, setting.Xml, selColor);
                }
            }
        }


        /// <summary>
        /// Besides returning false, this shows any validation errors in a message box, so callers
        /// need not report them.
        /// </summary>
        private bool IsSettingValid(Setting setting)
        {
            if (setting == null)
            {
                return false;
            }

            if (setting.HasErrors())
            {
                MessageBox.Show(setting.ValidationErrors());
                return false;
            }

            return true;
        }

        private System.Drawing.Color GetLastUsedColor(Document document)
        {
            BELDERIX.IM.CH.TbDisplayTools.Settings.IO.SettingsReader reader = new BELDERIX.IM.CH.TbDisplayTools.Settings.IO.SettingsReader(document);
            return reader.ReadLastUsedColor();
        }

        private void SetLastUsedColor(Document document, System.Drawing.Color color)
        {
            BELDERIX.IM.CH.TbDisplayTools.Settings.IO.SettingsWriter writer = new BELDERIX.IM.CH.TbDisplayTools.Settings.IO.SettingsWriter(document);
            writer.WriteLastUsedColor(color);
        }

        private bool IsFallBackFilter(string filterString)
        {
            // The check ignores case. The empty string returned by a failed fallback contains no
            // "FID IN" and so triggers no warning.
            return filterString.ToUpper().Contains("FID IN");
        }
    }
}
