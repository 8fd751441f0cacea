/*
 * Builds an FdoLayerManagerDefinition from a layer-manager file on disk. CreateFdoLayerManagerFile
 * deserializes the MgLayerMan, then reads one MgLayerSettings file for each entry in its MapLayer
 * array. Finally it copies the names and the Selectable and Visible flags into the new model
 * types. The settings are read lazily, so file access and any I/O or deserialization errors happen
 * inside CreateNewDefinition's loop, not when ReadLaysel is called.
 */
using BELDERIX.IM.CH.AcMgLayerMan;
using BELDERIX.IM.CH.FDOLayerManager.Model;
using BELDERIX.IM.CH.Serialization;
using System;
using System.Collections.Generic;
using System.IO;

namespace BELDERIX.IM.CH.FDOLayerManager.Converter
{
    class FdoLayerManagerConverter
    {
        internal FdoLayerManagerDefinition CreateFdoLayerManagerFile(string filePath, string tbdmmapPath)
        {
            MgLayerMan layman = ReadLayman(filePath);
            // Settings files are looked up beside the main file, because each ResourceId is
            // combined with its directory; an absolute ResourceId replaces the directory.
            var settings = ReadLaysel(layman.MapLayer, Path.GetDirectoryName(filePath));
            return CreateNewDefinition(tbdmmapPath, layman, settings);
        }

        private FdoLayerManagerDefinition CreateNewDefinition(string tbdmmapPath, MgLayerMan layman, IEnumerable<MgLayerSettings> settings)
        {
            FdoLayerManagerDefinition fdoLayerManagerDefinition = new FdoLayerManagerDefinition();
            fdoLayerManagerDefinition.Name = layman.Name;
            fdoLayerManagerDefinition.TbdmmapPath = tbdmmapPath;

            foreach (MgLayerSettings setting in settings)
            {
                FdoLayerManagerSetting fdoSetting = new FdoLayerManagerSetting();
                fdoSetting.Name = setting.Name;

                foreach (MgLayerSettingsMapLayer mapLayer in setting.MapLayer)
                {
                    FdoLayerManagerMapLayer fdoMapLayer = new FdoLayerManagerMapLayer();
                    fdoMapLayer.Name = mapLayer.Name;
                    fdoMapLayer.Selectable = mapLayer.Selectable;
                    fdoMapLayer.Visible = mapLayer.Visible;

                    fdoSetting.AddMapLayer(fdoMapLayer);
                }
                fdoLayerManagerDefinition.AddSetting(fdoSetting);
            }
            return fdoLayerManagerDefinition;
        }

        private MgLayerMan ReadLayman(string filePath)
        {
            Serializer<MgLayerMan> serializer = new Serializer<MgLayerMan>(new StreamReader(filePath));
            return serializer.Deserialize(filePath);
        }

        /// <summary>
        /// Iterator: each file is opened only when the caller advances to it, and enumerating the
        /// result twice reads every file again.
        /// </summary>
        private IEnumerable<MgLayerSettings> ReadLaysel(MgLayerManMapLayer[] layers, string dirPath)
        {
            foreach (var layer in layers)
            {
                string filePath = Path.Combine(dirPath, layer.ResourceId);
                Serializer<MgLayerSettings> serializer = new Serializer<MgLayerSettings>(new StreamReader(filePath));
                yield return serializer.Deserialize(filePath);
            }
        }

    }
}
