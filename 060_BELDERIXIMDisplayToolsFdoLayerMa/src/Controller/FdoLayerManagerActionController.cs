namespace BELDERIX.IM.DisplayTools.FdoLayerManager.PlugIn.Controller
{
    using System.Windows.Forms;

    using System.Linq;
    using BELDERIX.AC.API.AcUtils;
    using BELDERIX.IM.DisplayTools.FdoLayerManager.PlugIn.Model;
    using Autodesk.Gis.Map.Platform;
    using OSGeo.MapGuide;

    using DocumentLock = Autodesk.AutoCAD.ApplicationServices.DocumentLock;

    /// <summary>
    /// Applies presets to the layers of the current map and keeps one revert snapshot.
    /// </summary>
    public class FdoLayerManagerActionController
    {
        /// <summary>
        /// Default settings backup for recall revert
        /// </summary>
        private FdoLayerManagerSetting revertDefault;

        /// <summary>
        /// Singleton instance
        /// </summary>
        private static FdoLayerManagerActionController controller;

        /// <summary>Gets the FDOLayerManagerActionController singleton</summary>>
        public static FdoLayerManagerActionController GetInstance()
        {
            // Lazy creation, not thread safe; meant for use from the CAD UI thread.
            if (controller == null)
            {
                controller = new FdoLayerManagerActionController();
            }

            return controller;
        }
        #region Apply to Map
        /// <summary> Apply Settings to all currently loaded maplayers with given FdoLayerManagerSetting. </summary>
        /// <param name="setting">FdoLayerManager Setting</param>
        public void ApplySettingSetSelectable(FdoLayerManagerSetting setting)
        {
            this.ApplySetting(setting, true, false);
        }


        /// <summary> Apply Settings to all currently loaded maplayers with given FdoLayerManagerSetting. </summary>
        /// <param name="setting">FdoLayerManager Setting</param>
        public void ApplySettingSetVisible(FdoLayerManagerSetting setting)
        {
            this.ApplySetting(setting, false, true);
        }


        /// <summary> Apply Settings to all currently loaded maplayers with given FdoLayerManagerSetting. </summary>
        /// <param name="setting">FdoLayerManager Setting</param>
        public void ApplySetting(FdoLayerManagerSetting setting)
        {
            this.ApplySetting(setting, true, true);
        }


        /// <summary>Revert Settings to last known applied FdoLayerManagerSetting. </summary>
        public void RevertSetting()
        {
            // Nothing has been applied since the last revert, so there is nothing to restore.
            if (this.revertDefault == null)
            {
                return;
            }

            // This call takes a new snapshot first, which the next line discards so the revert
            // cannot be undone.
            this.ApplySetting(this.revertDefault);

            // reset revert store
            this.revertDefault = null;
        }
        #endregion Apply to Map

        #region TBDependend
        /// <summary>
        /// Apply the selectable Property of the given FdoLayerManagerSetting with all their childlayers to all loaded MapLayers.
        /// </summary>.
        /// <param name="setting">FdoLayerManagerSetting</param>
        /// <param name="setSelectable">Selectable-Property</param>
        /// <param name="setVisible">Visible-Property</param>
        private void ApplySetting(FdoLayerManagerSetting setting, bool setSelectable, bool setVisible)
        {
            // The document must be locked while map layers change; the finally block releases it.
            DocumentLock docLock = AcHelper.Doc().LockDocument();
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                MgLayerCollection mgMapLayers = AcMapMap.GetCurrentMap().GetLayers();

                // The snapshot is taken before the checks below, so even an empty or null setting
                // fixes the revert state.
                this.SetDefaultToRevert(mgMapLayers);

                // Null or empty settings, or a call that sets neither property, change no layer.
                if (setting == null || setting.Count < 1 || (!setSelectable && !setVisible))
                {
                    return;
                }

                foreach (FdoLayerManagerMapLayer layerSetting in setting.GetMapLayers())
                {
                    // Names must match exactly, case included; only the first layer with that name
                    // is changed.
                    MgLayerBase mapLayer = mgMapLayers
                                       .FirstOrDefault(item => item.GetName().Equals(layerSetting.Name));

                    // Preset entries with no matching layer in the map are skipped.
                    if (mapLayer != null)
                    {
                        if (setSelectable)
                        {
                            mapLayer.SetSelectable(layerSetting.Selectable);
                        }

                        if (setVisible)
                        {
                            mapLayer.SetVisible(layerSetting.Visible);
                        }

                        // Needed so the changed layer state shows up in the map.
                        mapLayer.ForceRefresh();
                    }
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                docLock.Dispose();
            }
        }

        /// <summary> Serializes the applied FdoLayerManagerSetting to History instance field
        /// so that the user has a 1 step revert action available. </summary>
        /// <param name="layerCollection">Collection of currently loaded MapLayer</param>
        private void SetDefaultToRevert(MgLayerCollection layerCollection)
        {
            // Only the state before the first apply is kept; later applies keep that snapshot
            // until RevertSetting clears it.
            if (this.revertDefault != null)
            {
                return;
            }

            this.revertDefault = new FdoLayerManagerSetting();
            // Captures every loaded layer, not only those named in the preset, so a revert
            // restores all of them.
            foreach (MgLayerBase layer in layerCollection)
            {
                FdoLayerManagerMapLayer revert = new FdoLayerManagerMapLayer();
                revert.Name = layer.GetName();
                revert.Selectable = layer.GetSelectable();
                revert.Visible = layer.GetVisible();
                this.revertDefault.AddMapLayer(revert);
            }
        }
        #endregion TBDependend
    }
}
