/*
 * Holds the one FdoDataContext that the configurator GUI edits, and runs its commands: load,
 * create, convert, save, and add or remove settings. GetDataContext creates the context lazily and
 * must run before LoadFile or CreateFile, because ClearContext writes into it. The tbdmmap field
 * holds the map named by the definition. After a load, every setting's layers are aligned with
 * that map, and new settings are seeded from it. Each file read or write uses a new FileController
 * with the same InformUser callback.
 */
using BELDERIX.IM.CH.FDOLayerManager.Converter;
using BELDERIX.IM.CH.FDOLayerManager.Exceptions;
using BELDERIX.IM.CH.FDOLayerManager.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using Resources = BELDERIX.IM.CH.FDOLayerManager.Properties.Resources;

namespace BELDERIX.IM.DisplayTools.FdoLayerManager.Configurator.Controller
{
    public class ContextController
    {
        private FdoDataContext context;

        /// <summary>
        /// A null callback passed to the constructor becomes a no-op, so calls never need a null
        /// check.
        /// </summary>
        private readonly Action<string> InformUser;

        private TbdmmapController tbdmmap = new TbdmmapController();

        public ContextController(Action<string> informUser)
        {
            this.InformUser = informUser ?? (_ => { });
        }

        public FdoDataContext GetDataContext()
        {
            if (context == null)
            {
                context = new FdoDataContext() { FdoLayerManagerDefinition = new FdoLayerManagerDefinition() };
            }

            return context;
        }

        #region Commands called from GUI

        public void LoadFile(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }

            // Resets before reading, so nothing of the previous file survives. If ReadFile fails,
            // it returns null, which becomes the definition. The map load and layer check below
            // then do nothing.
            ClearContext();
            FileController fileController = new FileController(InformUser);
            context.FdoLayerManagerDefinition = fileController.ReadFile(filePath);
            context.FilePath = filePath;
            // With no map path, Load returns early, so the map controller is renewed first and the
            // checks below never compare against a previously loaded map.
            tbdmmap = new TbdmmapController();
            tbdmmap.Load(context?.FdoLayerManagerDefinition?.TbdmmapPath);
            CheckLayersWithTbdmMap();
        }

        /// <summary>
        /// Makes each setting's layers match the first loaded map by exact name. Layers missing
        /// from the map are removed. Map layers missing from the setting are appended as selectable
        /// and visible, whatever the map says. Example: setting A, B with map B, C gives B, C.
        /// </summary>
        private void CheckLayersWithTbdmMap()
        {
            var tbdmmapLayers = tbdmmap?.GetItems()?.FirstOrDefault()?.GetMapLayers()?.ToList();
            var settings = context?.FdoLayerManagerDefinition?.Settings;
            if (tbdmmapLayers == null || settings == null)
            {
                return;
            }

            var tbdmmapLayersAsString = tbdmmapLayers.Select(item => item.Name).ToList();
            foreach (var setting in settings)
            {
                var fileLayersAsString = setting.Layers.Select(item => item.Name).ToList();
                // Both lists are built with ToList before setting.Layers changes, so the
                // collection is not modified while being enumerated.
                var toRemove = setting.Layers.Where(layer => !tbdmmapLayersAsString.Contains(layer.Name)).ToList();
                var toAdd = tbdmmapLayers.Where(layer => !fileLayersAsString.Contains(layer.Name)).ToList();
                toRemove.ForEach(layer => setting.RemoveLayer(layer));
                toAdd.ForEach(layer => setting.AddMapLayer(new FdoLayerManagerMapLayer()
                {
                    Name = layer.Name,
                    Selectable = true,
                    Visible = true
                }));
            }
        }

        /// <summary>
        /// Returns the converted definition without touching the context, or null if either path is
        /// empty.
        /// </summary>
        public FdoLayerManagerDefinition ConvertLaymanFile(string filePath, string tbdmmapPath)
        {
            if (string.IsNullOrEmpty(filePath) || string.IsNullOrEmpty(tbdmmapPath))
            {
                return null;
            }

            InformUser.Invoke(Resources.ContextController_InfoFileWillBeConverted);
            FdoLayerManagerConverter converter = new FdoLayerManagerConverter();
            if (string.IsNullOrEmpty(tbdmmapPath))
            {
                return null;
            }
            else
            {
                return converter.CreateFdoLayerManagerFile(filePath, tbdmmapPath);
            }
        }

        /// <summary>
        /// Saves under the given name but leaves context.FilePath unchanged.
        /// </summary>
        public void SaveFile(FdoDataContext context, string fileName)
        {
            if (context == null || string.IsNullOrEmpty(fileName))
            {
                return;
            }

            SaveFile(context.FdoLayerManagerDefinition, fileName);
        }

        /// <summary>
        /// Only overwrites a file that already exists at context.FilePath. An empty or missing path
        /// throws InvalidFilePathException instead of creating a file.
        /// </summary>
        public void SaveFile(FdoDataContext context)
        {
            if (context == null )
            {
                return;
            }

            FileController fileController = new FileController(InformUser);
            string filePath = context?.FilePath;
            if (string.IsNullOrEmpty(filePath) || !System.IO.File.Exists(context.FilePath))
            {
                throw new InvalidFilePathException(Resources.ErrChooseValidFilePath);
            }
            fileController.CreateOrOverrideFile(filePath, context.FdoLayerManagerDefinition);
        }

        public void SaveFile(FdoLayerManagerDefinition definition, string filePath)
        {
            if (definition == null || string.IsNullOrEmpty(filePath))
            {
                return;
            }

            FileController fileController = new FileController(InformUser);
            fileController.CreateOrOverrideFile(filePath, definition);
        }

        /// <summary>
        /// Starts a new definition bound to the map, with one setting holding the map's layers and
        /// an empty name. Load clears the controller's old items first.
        /// </summary>
        internal void CreateFile(string tbdmmapPath)
        {
            if (string.IsNullOrEmpty(tbdmmapPath))
            {
                return;
            }

            ClearContext();
            context.FdoLayerManagerDefinition.TbdmmapPath = tbdmmapPath;
            tbdmmap.Load(tbdmmapPath);
            AddSetting();
            context.FdoLayerManagerDefinition.Name = string.Empty;
        }

        /// <summary>
        /// Copies each layer's name and its selectable and visible flags from the first loaded map.
        /// With no map items, the setting is returned but not added to the definition.
        /// </summary>
        internal FdoLayerManagerSetting AddSetting()
        {
            FdoLayerManagerSetting newSetting = new FdoLayerManagerSetting() { Name = "NewSetting" };
            if (tbdmmap?.GetItems()?.Any() == false)
            {
                return newSetting;
            }

            var mapLayers = tbdmmap.GetItems()?.FirstOrDefault()?.GetMapLayers();
            foreach (var item in mapLayers)
            {
                var layer = new FdoLayerManagerMapLayer();
                layer.Name = item.Name;
                layer.Selectable = item.Selectable;
                layer.Visible = item.Visible;
                newSetting.AddMapLayer(layer);
            }

            context.FdoLayerManagerDefinition?.AddSetting(newSetting);
            return newSetting;
        }

        /// <summary>
        /// True only when the setting was present and got removed.
        /// </summary>
        internal bool RemoveSetting(FdoLayerManagerSetting setting)
        {
            if (context.FdoLayerManagerDefinition.Settings.Contains(setting))
            {
                return context.FdoLayerManagerDefinition.Settings.Remove(setting);
            }
            return false;
        }

        #endregion

        #region Context modifier

        private void ClearContext()
        {
            context.FdoLayerManagerDefinition = new FdoLayerManagerDefinition();
            context.FilePath = string.Empty;
        }

        #endregion
    }
}
