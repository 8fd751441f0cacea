/*
 * Keeps one shared FdoDataContext and the loaded map-layer list, and coordinates loading,
 * creating, converting and saving layer-manager definitions through FileController,
 * TbdmmapController and FdoLayerManagerConverter. GetDataContext must run before LoadFile,
 * CreateFile, AddSetting, RemoveSetting or ClearContext, because those use the context field
 * directly and it is only created there. After a definition is loaded, its settings are brought
 * into line with the first map entry's layers. Status and error texts go out through the
 * InformUser callback.
 */
using System;
using BELDERIX.IM.CH.FDOLayerManager.Exceptions;
using BELDERIX.IM.CH.FDOLayerManager.Converter;
using BELDERIX.IM.CH.FDOLayerManager.Model;
using System.Linq;
using BELDERIX.IM.CH.FDOLayerManager.Properties;
using System.Collections.Generic;

namespace BELDERIX.IM.CH.FDOLayerManager.Controller
{
  public class ContextController
  {
    /// <summary>
    /// Created lazily by GetDataContext and then reused, so callers holding the returned object see
    /// later changes.
    /// </summary>
    private FdoDataContext context;
    private readonly System.Action<string> InformUser;

    private TbdmmapController tbdmmap = new TbdmmapController();

    public ContextController(System.Action<string> informUser)
    {
      // A null callback becomes a no-op, so InformUser can be called without null checks.
      InformUser = informUser ?? (_ => { });
    }

    public FdoDataContext GetDataContext()
    {
      if (context == null)
      {
        context = new FdoDataContext()
        {
          FdoLayerManagerDefinition = new FdoLayerManagerDefinition()
        };
      }

      return context;
    }

    public void LoadFile(string filePath)
    {
      if (string.IsNullOrEmpty(filePath))
        return;

      // Clearing first means a failed read leaves an empty definition rather than the previous
      // one.
      ClearContext();
      var _fileController = new FileController(InformUser);
      // ReadFile returns null on any read, parse or version error, so the definition can be null
      // after this.
      context.FdoLayerManagerDefinition = _fileController.ReadFile(filePath);
      context.FilePath = filePath;
      // A null or empty map path leaves the previously loaded map layers in place.
      tbdmmap.Load(context?.FdoLayerManagerDefinition?.TbdmmapPath);
      CheckLayersWithTbdmMap();
    }

    /// <summary>
    /// Compares each setting's layers by name with the first map entry's layers, using only that
    /// entry. Layers missing from the map are removed, and map layers missing from the setting are
    /// added as selectable and visible. For example, setting {A,B} and map {B,C} becomes {B,C}.
    /// </summary>
    private void CheckLayersWithTbdmMap()
    {
      List<TbdmmapItem> tbdmmapLayers
            = tbdmmap?.GetItems()
            ?.FirstOrDefault()
            ?.GetMapLayers()
            ?.ToList();
      IList<FdoLayerManagerSetting> settings = context?.FdoLayerManagerDefinition?.Settings;

      if (tbdmmapLayers == null || settings == null)
        return;

      List<string> tbdmmapLayersAsString = tbdmmapLayers.Select(item => item.Name).ToList();

      foreach (FdoLayerManagerSetting setting in settings)
      {
        List<string> fileLayersAsString = setting.Layers.Select(item => item.Name).ToList();

        IEnumerable<FdoLayerManagerMapLayer> missingTbdmmapEntries
              = setting.Layers.Where(layer => !tbdmmapLayersAsString.Contains(layer.Name)).ToList();
        IEnumerable<TbdmmapItem> missingLayman
              = tbdmmapLayers.Where(layer => !fileLayersAsString.Contains(layer.Name)).ToList();

        missingTbdmmapEntries.ToList().ForEach(layer => setting.RemoveLayer(layer));
        missingLayman.ToList()
                     .ForEach(layer => setting.AddMapLayer(new FdoLayerManagerMapLayer()
                     {
                       Name = layer.Name,
                       Selectable = true,
                       Visible = true
                     }));
      }
    }

    public FdoLayerManagerDefinition ConvertLaymanFile(string filePath, string tbdmmapPath)
    {
      // Both paths are required; otherwise null is returned and no message is sent.
      if (string.IsNullOrEmpty(filePath) || string.IsNullOrEmpty(tbdmmapPath))
        return null;

      InformUser(Resources.ContextController_InfoFileWillBeConverted);
      FdoLayerManagerConverter _converter = new FdoLayerManagerConverter();
      return !string.IsNullOrEmpty(tbdmmapPath) ? _converter.CreateFdoLayerManagerFile(filePath, tbdmmapPath) : null;
    }

    /// <summary>
    /// Delegates to the definition overload, which writes to fileName and ignores the context's own
    /// FilePath.
    /// </summary>
    public void SaveFile(FdoDataContext context, string fileName)
    {
      if (context == null || string.IsNullOrEmpty(fileName))
        return;

      SaveFile(context.FdoLayerManagerDefinition, fileName);
    }

    /// <summary>
    /// Saves back to the context's current path, and only if that file already exists; otherwise it
    /// throws InvalidFilePathException.
    /// </summary>
    public void SaveFile(FdoDataContext context)
    {
      if (context == null)
        return;

      FileController _writer = new FileController(InformUser);
      string _currentFilePath = context?.FilePath;
      if (string.IsNullOrEmpty(_currentFilePath)
          || !System.IO.File.Exists(context.FilePath))
      {
        throw new InvalidFilePathException(Resources.ErrChooseValidFilePath);
      }

      _writer.CreateOrOverrideFile(_currentFilePath, context.FdoLayerManagerDefinition);
    }

    public void SaveFile(FdoLayerManagerDefinition definition, string filePath)
    {
      if (definition == null || string.IsNullOrEmpty(filePath))
        return;

      FileController _writer = new FileController(InformUser);
      _writer.CreateOrOverrideFile(filePath, definition);
    }

    /// <summary>
    /// Starts a fresh definition bound to the map file, with one setting seeded from its layers and
    /// an empty name.
    /// </summary>
    internal void CreateFile(string tbdmmapPath)
    {
      if (string.IsNullOrEmpty(tbdmmapPath))
        return;

      ClearContext();
      context.FdoLayerManagerDefinition.TbdmmapPath = tbdmmapPath;
      tbdmmap.Load(tbdmmapPath);
      AddSetting();
      context.FdoLayerManagerDefinition.Name = string.Empty;
    }

    /// <summary>
    /// Copies the name, Selectable and Visible of every layer of the first map entry into a new
    /// setting named "NewSetting". With no map loaded, the setting is returned without being added
    /// to the definition.
    /// </summary>
    internal FdoLayerManagerSetting AddSetting()
    {
      FdoLayerManagerSetting _newSetting = new FdoLayerManagerSetting()
      {
        Name = "NewSetting"
      };

      if (!(tbdmmap?.GetItems()?.Any() ?? false))
        return _newSetting;

      var _tbdmapLayersAsIListForm = tbdmmap.GetItems()?.FirstOrDefault()?.GetMapLayers();

      foreach (var item in _tbdmapLayersAsIListForm)
      {
        var _newLayer = new FdoLayerManagerMapLayer();
        _newLayer.Name = item.Name;
        _newLayer.Selectable = item.Selectable;
        _newLayer.Visible = item.Visible;
        _newSetting.AddMapLayer(_newLayer);
      }

      context.FdoLayerManagerDefinition.AddSetting(_newSetting);
      return _newSetting;
    }

    internal bool RemoveSetting(FdoLayerManagerSetting setting)
    {
      // Returns false when the setting is not in the list, instead of attempting a removal.
      return context.FdoLayerManagerDefinition.Settings.Contains(setting)
          ? context.FdoLayerManagerDefinition.Settings.Remove(setting)
          : false;
    }

    /// <summary>
    /// Resets the definition and path but keeps the same context object, so references from
    /// GetDataContext stay valid.
    /// </summary>
    private void ClearContext()
    {
      context.FdoLayerManagerDefinition
            = new FdoLayerManagerDefinition();
      context.FilePath = string.Empty;
    }
  }
}
