using Autodesk.Map.IM.Data;
using BELDERIX.IM.BOXtools.Common.Fdo;
using BELDERIX.IM.DisplayTools.TemporaryLayer.Properties;
using BELDERIX.IM.DisplayTools.TemporaryLayer.Settings;
using BELDERIX.IM.DisplayTools.TemporaryLayer.Symbols;
using OSGeo.MapGuide;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;

namespace BELDERIX.IM.DisplayTools.TemporaryLayer.Map
{
  /// <summary>
  /// This class is used to draw layers with symbols depending on their geometry type.
  /// </summary>
  internal class SymbolController
  {
    /// <summary>
    /// The configuration from which symbols are read.
    /// </summary>
    private Configuration configuration;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="config">The configuration to use for getting symbols.</param>
    public SymbolController(Configuration config)
    {
      configuration = config;
    }

    #region Private methods

    /// <summary>
    /// Provides a dictionair with all actions for each geometry type.
    /// </summary>
    /// <returns>a dictionair with the key as the fcType and the function as value</returns>
    private Dictionary<FeatureClassType, Func<IEnumerable<Setting>>> GetActions()
    {
      // Add throws ArgumentException if a FeatureClassType appears in more than one SymbolTypes
      // group, so the groups must not overlap. The lambdas defer FindSettings until a type is
      // looked up.
      Dictionary<FeatureClassType, Func<IEnumerable<Setting>>> dict = new Dictionary<FeatureClassType, Func<IEnumerable<Setting>>>();

      SymbolTypes.GetPoints().ToList().ForEach(type => dict.Add(type, () => FindSettings(Setting.Types.Point)));
      SymbolTypes.GetLines().ToList().ForEach(type => dict.Add(type, () => FindSettings(Setting.Types.Line)));
      SymbolTypes.GetSurfaces().ToList().ForEach(type => dict.Add(type, () => FindSettings(Setting.Types.Area)));
      SymbolTypes.GetLabels().ToList().ForEach(type => dict.Add(type, () => FindSettings(Setting.Types.Text)));

      return dict;
    }

    /// <summary>
    /// Finds the satings from configuration for the specified type
    /// </summary>
    /// <param name="type">the type</param>
    /// <returns>enumerator with found settings</returns>
    private IEnumerable<Setting> FindSettings(Setting.Types type)
    {
      // Deferred query: configuration.GetSettings() runs each time the result is enumerated.
      return from setting in configuration.GetSettings() where setting.Type == type select setting;
    }

    /// <summary>
    /// Gets the default setting based on the FeatureClassType.
    /// </summary>
    /// <param name="fcType">The type for which to search.</param>
    /// <returns>The predefinded setting or null</returns>
    private Setting GetDefaultSetting(FeatureClassType fcType)
    {
      // If several settings are marked default, the first in configuration order wins.
      Setting def = GetSymbolsFrom(fcType).FirstOrDefault(item => item.isDefault);
      if (def == null)
      {
        // if there is no default setting take the one with the global defaults
        string fallBackSymbol = BELDERIX.IM.CH.TbDisplayTools.Symbols.FdoSymbolLibrary.GetSymbol(fcType);

        if (string.IsNullOrEmpty(fallBackSymbol))
          return null;

        // XElement.Parse throws XmlException when the library symbol is not well-formed XML; that
        // exception is not caught here.
        def = new Setting() { Name = "NORLAVAN_DEFAULT", Xml = XElement.Parse(fallBackSymbol) };        
        // The fallback always carries Transparent, and DrawStandardSymbolWithoutPrompt passes it
        // unchanged to DrawCustomLayer.
        def.SymbolColor = System.Drawing.Color.Transparent; 
      }

      return def;
    }

    /// <summary>
    /// Gets the settings attached to the configuration based on the FeatureClassType.
    /// </summary>
    /// <param name="fcType">The FeatureClassType to use.</param>
    /// <returns>The settings or an emtpy enumerator.</returns>
    private IEnumerable<Setting> GetSymbolsFrom(FeatureClassType fcType)
    {
      // The dictionary is rebuilt on every call, and only the entry for fcType is invoked.
      Dictionary<FeatureClassType, Func<IEnumerable<Setting>>> actions = GetActions();
      if (actions.ContainsKey(fcType))
      {
        return actions[fcType]();
      }

      // Unmapped geometry types get no configured symbols, which sends callers to the library
      // fallback.
      return Enumerable.Empty<Setting>();
    }
    #endregion

    #region Public methods

    /// <summary>
    /// Draws a the default vector layer with the default symbol.
    /// </summary>
    /// <param name="featureClass">the FeatureClass</param>
    /// <param name="fdoConn">the FDO Connection</param>
    /// <param name="filter">then optional filter</param>
    /// <param name="caption">the name of the layer</param>
    public void DrawDefaultStandard (FeatureClass featureClass, MgResourceIdentifier fdoConn, string filter, string caption)
    {
      // Notify the user that the fallback for not unique queries was triggered
      if (IsFallBackFilter(filter))
      {
        // The notice blocks until dismissed, and the default layer is drawn afterwards anyway.
        System.Windows.Forms.MessageBox.Show(BELDERIX.IM.DisplayTools.TemporaryLayer.Properties.Resources.FeatureSelectionPlugin_GetFilter_InfoQueryReplaced); }

      // Draw Default Layer
      BOXtools.Common.Fdo.FdoTools.DrawDefaultLayer(featureClass, fdoConn, filter, caption);
    }

    /// <summary>
    /// Displays the specified vector data with the default symbol.
    /// </summary>
    /// <param name="featureClass">the FeatureClass</param>
    /// <param name="fdoConn">the FDO Connection</param>
    /// <param name="filter">then optional filter</param>
    /// <param name="caption">the name of the layer</param>
    public void DrawStandardSymbolWithoutPrompt (FeatureClass featureClass, MgResourceIdentifier fdoConn, Func<string> filter, string caption)
    {
      // get default settings from configuration
      Setting setting = GetDefaultSetting(featureClass.Type);

      // A null or erroneous setting draws nothing; IsSettingValid has already shown any errors.
      if (!IsSettingValid(setting))
        return;

      if (setting != null  && setting.Xml != null)
      {
        // The filter is evaluated only after the setting has passed, so no query is built when
        // nothing will be drawn.
        string queryFilter = filter();

        // Notify the user that the fallback for not unique queries was triggered
        if (IsFallBackFilter(queryFilter))
        {
          System.Windows.Forms.MessageBox.Show(BELDERIX.IM.DisplayTools.TemporaryLayer.Properties.Resources.FeatureSelectionPlugin_GetFilter_InfoQueryReplaced);
        }
        FdoTools.DrawCustomLayer(featureClass, fdoConn, queryFilter, caption, setting.Xml, setting.SymbolColor);
      }
    }

    /// <summary>
    /// Displays the specified vector data with the default symbol and the indiviual color from the last use.
    /// </summary>
    /// <param name="document">For interaction with the map.</param>
    /// <param name="featureClass">the FeatureClass</param>
    /// <param name="fdoConn">the FDO Connection</param>
    /// <param name="filter">then optional filter</param>
    /// <param name="caption">the name of the layer</param>
    public void DrawStandardSymbolColorized(Autodesk.Map.IM.Forms.Document document, FeatureClass featureClass, MgResourceIdentifier fdoConn, Func<string> filter, string caption)
    {
      // get default settings from configuration
      Setting setting = GetDefaultSetting(featureClass.Type);

      if (!IsSettingValid(setting))
        return;

      SymbolSelector selector = new SymbolSelector(true);
      selector.AddSymbols(new List<Setting>() { setting });
      // Preset with the colour stored by the previous colorized draw.
      selector.SetColor(GetLastUsedColor(document));
      selector.LockFirstItem();

      string queryFilter = filter();

      // Notify the user that the fallback for not unique queries was triggered
      if (IsFallBackFilter(queryFilter))
      {
        // Inside the dialog flows, the fallback notice goes to the selector instead of a separate
        // message box.
        selector.AddError(Resources.FeatureSelectionPlugin_GetFilter_InfoQueryReplaced);
      }

      if (System.Windows.Forms.DialogResult.OK == selector.ShowDialog())
      {
        Color selectedColor = selector.SelectedColor;
        // The colour is stored only on OK. Cancelling keeps the previous colour and draws nothing.
        SetLastUsedColor(document, selectedColor);
        selector.Close();
        FdoTools.DrawCustomLayer(featureClass, fdoConn, queryFilter, caption, setting.Xml, selectedColor);
      }
    }

    /// <summary>
    /// Displays the specified vector data with the symbol chosen from the SymbolSelector
    /// </summary>
    /// <param name="featureClass">the FeatureClass</param>
    /// <param name="fdoConn">the FDO Connection</param>
    /// <param name="filter">then optional filter</param>
    /// <param name="caption">the name of the layer</param>
    /// 
    public void DrawCustomSymbol(FeatureClass featureClass, MgResourceIdentifier fdoConn, Func<string> filter, string caption)
    {
      // get symbols from configuration
      List<Setting> settings = GetSymbolsFrom(featureClass.Type).ToList();

      // if there are no settings configured just use default
      if (settings.Count < 1)
      {
        // The default is added only when the type has no configured settings at all. Configured
        // settings with none marked default are offered as they are.
        Setting defSetting = GetDefaultSetting(featureClass.Type);

        if (defSetting == null)
          return;
        settings.Add(defSetting);
      }

      SymbolSelector ss = new SymbolSelector(false);
      ss.AddSymbols(settings);

      string queryFilter = filter();

      // Notify the user that the fallback for not unique queries was triggered
      if (IsFallBackFilter(queryFilter))
      {
        ss.AddError(Resources.FeatureSelectionPlugin_GetFilter_InfoQueryReplaced);
      }
      if (System.Windows.Forms.DialogResult.OK == ss.ShowDialog())
      {
        Setting symbol = ss.SelectedSetting;

        if (!IsSettingValid(symbol))
        {
          // The filter delegate is passed on, so it is evaluated a second time in this fallback.
          DrawStandardSymbolWithoutPrompt(featureClass, fdoConn, filter, caption);
          return;
        }

        ss.Close();
        FdoTools.DrawCustomLayer(featureClass, fdoConn, queryFilter, caption, symbol.Xml, symbol.SymbolColor);
      }
    }

    /// <summary>
    /// Displays the specified vector data with the symbol chosen from the SymbolSelector and the individual color selected in the SymbolSelector
    /// </summary>
    /// <param name="featureClass">the FeatureClass</param>
    /// <param name="fdoConn">the FDO Connection</param>
    /// <param name="filter">then optional filter</param>
    /// <param name="caption">the name of the layer</param>
    /// 
    public void DrawCustomSymbolColorized(Autodesk.Map.IM.Forms.Document document, FeatureClass featureClass, MgResourceIdentifier fdoConn, Func<string> filter, string caption)
    {
      // get symbols from configuration
      List<Setting> settings = GetSymbolsFrom(featureClass.Type).ToList();

      // if there are no settings configured just use default
      if (settings.Count < 1)
      {
        Setting defSetting = GetDefaultSetting(featureClass.Type);

        if (defSetting == null)
          return;
        settings.Add(defSetting);
      }

      SymbolSelector ss = new SymbolSelector(true);
      ss.AddSymbols(settings);
      ss.SetColor(GetLastUsedColor(document));

      string queryFilter = filter();

      // Notify the user that the fallback for not unique queries was triggered
      if (IsFallBackFilter(queryFilter))
      {
        ss.AddError(Resources.FeatureSelectionPlugin_GetFilter_InfoQueryReplaced);
      }

      if (System.Windows.Forms.DialogResult.OK == ss.ShowDialog())
      {
        Setting symbol = ss.SelectedSetting;

        if (!IsSettingValid(symbol))
        {
          // Opens a second dialog for the default symbol; the colour picked in the first dialog is
          // not stored.
          DrawStandardSymbolColorized(document, featureClass, fdoConn, filter, caption);
          return;
        }
        var col = ss.SelectedColor;
        // WriteLastUsedColor ignores Color.Empty, so an empty selection leaves the stored colour
        // unchanged.
        SetLastUsedColor(document, col);        
        ss.Close();
        FdoTools.DrawCustomLayer(featureClass, fdoConn, queryFilter, caption, symbol.Xml, col);
      }
    }

    /// <summary>
    /// Checks wheter the specified Setting is valid for usage in drawing layers
    /// </summary>
    /// <param name="setting">the setting to check</param>
    /// <returns>true if valid, false otherwise</returns>
    private bool IsSettingValid (Setting setting)
    {
      // no setting available, therefore abort
      if (setting == null)
      {
        return false;
      }

      // if setting contains errors, keep on drawing with the standard-symbol
      if (setting.HasErrors())
      {
        // Shows all validation errors, then lets the caller decide between a fallback and
        // aborting.
        System.Windows.Forms.MessageBox.Show(setting.ValidationErrors());
        return false;
      }
      return true;
    }
    /// <summary>
    /// Reads the last color the user selected in the SymbolSelector
    /// </summary>
    /// <param name="document">Docmuent for interaction with the map.</param>
    /// <returns>the last used color or Color.Transparent, if none is available</returns>
    private Color GetLastUsedColor (Autodesk.Map.IM.Forms.Document document)
    {
      // A new reader on each call, so the colour is re-read from the settings every time.
      Settings.IO.SettingsReader reader = new Settings.IO.SettingsReader(document);
      return reader.ReadLastUsedColor();
    }

    /// <summary>
    /// Writes the color to the databse to be read at next usage of SymboSelector
    /// </summary>
    /// <param name="document">Docmuent for interaction with the map.</param>
    /// <param name="color">the color to write</param>
    private void SetLastUsedColor (Autodesk.Map.IM.Forms.Document document, Color color)
    {
      Settings.IO.SettingsWriter writer = new Settings.IO.SettingsWriter(document);
      writer.WriteLastUsedColor(color);
    }

    /// <summary>
    /// checks whether the unique filter string is unusable for displaying a vector / raster layer
    /// </summary>
    /// <param name="filterString"></param>
    /// <returns></returns>
    private bool IsFallBackFilter (string filterString)
    {
      // Case-insensitive substring match: "fid in (3, 7)" counts as a fallback, while null or
      // empty does not.
      return !string.IsNullOrEmpty(filterString) && filterString.ToUpper().Contains("FID IN");
    }
    #endregion
  }
}
