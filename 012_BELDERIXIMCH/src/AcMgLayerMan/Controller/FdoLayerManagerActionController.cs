using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.Gis.Map.Platform;
using BELDERIX.IM.CH.AcadUtil;
using BELDERIX.IM.CH.AcMgLayerMan.Model;
using OSGeo.MapGuide;

namespace BELDERIX.IM.CH.AcMgLayerMan.Controller
{
    /// <summary>
    /// A class for create settings for layers
    /// </summary>
    public class FdoLayerManagerActionController
    {
        /// <summary>
        /// saves the setting to revert.
        /// The setting defines the visibility and selectable state of the layers before
        /// any change is executed.
        /// </summary>
        private FdoLayerManagerSetting revertDefault;

        /// <summary>
        /// create singleton instance
        /// </summary>
        static public FdoLayerManagerActionController GetInstance()
        {
            // Lazy creation without locking; relies on being called from the UI thread only.
            if (controller == null)
            {
                controller = new FdoLayerManagerActionController();
            }

            return controller;
        }

        /// <summary>
        /// Only Sets the selecatble state for the setting
        /// </summary>
        public void ApplySettingSetSelectable(FdoLayerManagerSetting setting)
        {
            ApplySetting(setting, true, false);
        }

        /// <summary>
        /// Only sets the visibility for the setting
        /// </summary>
        public void ApplySettingSetVisible(FdoLayerManagerSetting setting)
        {
            ApplySetting(setting, false, true);
        }

        /// <summary>
        /// Applies visibility and selectable state for the setting.
        /// </summary>
        public void ApplySetting(FdoLayerManagerSetting setting)
        {
            ApplySetting(setting, true, true);
        }

        /// <summary>
        /// Reverts the previosly shown setting.
        /// </summary>
        public void RevertSetting()
        {
            // Nothing to revert until some setting has been applied; after reverting, the next
            // apply captures a fresh snapshot.
            if (revertDefault == null)
            {
                return;
            }

            // The revert itself passes through SetDefaultToRevert, which at that point returns
            // early because revertDefault is still set; it is cleared only afterwards.
            ApplySetting(revertDefault);
            revertDefault = null;
        }

        private void ApplySetting(FdoLayerManagerSetting setting, bool setSelectable, bool setVisible)
        {
            // Map layers are changed only while the drawing is locked; the finally block always
            // releases the lock and restores the cursor.
            DocumentLock dlock = Ac.Doc().LockDocument();
            try
            {
                //Show Wait cursor
                Cursor.Current = Cursors.WaitCursor;

                // Snapshot of current states is taken before the early return below, so even an
                // empty or null setting records a revert point.
                MgLayerCollection layerCollection = AcMapMap.GetCurrentMap().GetLayers();

                //set the default setting to revert layer states.
                SetDefaultToRevert(layerCollection);

                //Handle new settings
                if (setting == null || setting.Count < 1 || (setSelectable == false && setVisible == false))
                {
                    return;
                }

                foreach (var layerSetting in setting.GetMapLayers())
                {
                    // Linear search per entry, so cost is entries times map layers; entries naming
                    // no map layer are skipped, and for duplicate names the first map layer wins.
                    MgLayerBase layerBase = layerCollection.FirstOrDefault(item => item.GetName().Equals(layerSetting.Name));
                    if (layerBase != null)
                    {
                        if (setSelectable)
                        {
                            layerBase.SetSelectable(layerSetting.Selectable);
                        }
                        if (setVisible)
                        {
                            layerBase.SetVisible(layerSetting.Visible);
                        }
                        // Each changed layer is refreshed individually so the new state shows on
                        // the map.
                        layerBase.ForceRefresh();
                    }
                }
            }
            finally
            {
                //Show default cursor
                Cursor.Current = Cursors.Default;
                dlock.Dispose();
            }
        }

        /// <summary>
        /// Captures only the first pre-change state; later applies do not overwrite it, so revert
        /// returns to the state before the first change.
        /// </summary>
        private void SetDefaultToRevert(MgLayerCollection layerCollection)
        {
            //create revert default
            if (revertDefault != null)
            {
                return;
            }

            revertDefault = new FdoLayerManagerSetting();
            foreach (MgLayerBase layer in layerCollection)
            {
                FdoLayerManagerMapLayer newLayer = new FdoLayerManagerMapLayer();
                newLayer.Name = layer.GetName();
                newLayer.Selectable = layer.GetSelectable();
                newLayer.Visible = layer.GetVisible();

                revertDefault.AddMapLayer(newLayer);
            }
        }

        private static FdoLayerManagerActionController controller;
    }
}
