/*
 * Keeps one shared record of the layers used for dynamic labels: display-model layers whose
 * visibility is switched, two lists of AutoCAD layer names, and the label scale. Callers register
 * layers with the Add methods, which ignore names or layers already present.
 * TurnOnOffLayersSwitched flips every registered layer, and TurnOnOffAcadLayers sets the AutoCAD
 * ones to a single state. On disable, EmptyAcadLayers and HandleLayersSwitched clean up.
 * Visibility and view-scale changes run under a document lock.
 */
using System;
using System.Collections.Generic;
using OSGeo.MapGuide;
using BELDERIX.IM.CH.AcadUtil;
using BELDERIX.IM.CH.DynamicLabels.Properties;
using AcAp = Autodesk.AutoCAD.ApplicationServices;
using AcDb = Autodesk.AutoCAD.DatabaseServices;
using AcGe = Autodesk.AutoCAD.Geometry;
using AcMp = Autodesk.Gis.Map.Platform;

namespace BELDERIX.IM.CH.DynamicLabels
{
    /// <summary>
    /// The LayerLabelManager instance holds the autocad layers and the switched 
    /// mapguide display model layers used for dynamic labels. 
    /// </summary>
    public sealed class LayerLabelManager
    {
        #region Variable
        /// <summary>
        /// These display-model layers are flipped together with the AutoCAD layers on each toggle.
        /// The first entry's visibility after flipping picks the message that is written.
        /// </summary>
        private List<MgLayerBase> mgLayersSwitched = new List<MgLayerBase>();
        private List<String> acadLayers = new List<String>();
        /// <summary>
        /// These AutoCAD layers are flipped and emptied like acadLayers, but they play no part in
        /// the toggle message.
        /// </summary>
        private List<String> acadLayersAlone = new List<String>();
        private static LayerLabelManager instance;
        private double scaleToUse;
        #endregion

        #region Constructor and testing for singelton

        private LayerLabelManager()
        {
        }

        /// <summary>
        /// Created lazily on first read. The setter allows a reset to null, after which the next
        /// read builds a new, empty manager.
        /// </summary>
        public static LayerLabelManager Instance
        {
            get
            {
                if (instance == null)
                    instance = new LayerLabelManager();
                return instance;
            }
            set
            {
                instance = value;
            }
        }
        #endregion
        
        #region Methods

        /// <summary>
        /// A requested scale of 0 means keep the current view scale, which GetActualMapScale rounds
        /// to a whole number. Any other value is stored and, if it differs from the rounded view
        /// scale, applied to the map view. Example: a view at 999.6 reads as 1000. Asking for 500
        /// stores 500 and sets the view to 500, while asking for 0 returns 1000 and leaves the view
        /// as it is.
        /// </summary>
        public double SetScaleToUse(double acLabelScale)
        {
            double ret = acLabelScale;
            double actualScale = this.GetActualMapScale();
            if (ret == 0.0)
                ret = actualScale;
            if (ret != this.scaleToUse)
                this.scaleToUse = ret;
            if (ret != actualScale)
                SetActualScaleToMapView(ret);
            return ret;
        }

        private double GetActualMapScale()
        {
            double ret = AcMp.AcMapMap.GetCurrentMap().GetViewScale();
            if (ret > 0.0)
                return System.Math.Round(ret);
            else
                return 0.0;
        }

        private void SetActualScaleToMapView(double scale)
        {
            // locked because manual changing of map scale
            using (AcAp.DocumentLock docLock = Ac.Doc().LockDocument())
            {
                AcMp.AcMapMap.GetCurrentMap().SetViewScale(scale);
            }
        }


        /// <summary>
        /// Method to  turn off \ on layers that are ready for rendering because the 
        /// toggle function is used on this instance switched layers.
        /// </summary>
        public void TurnOnOffLayersSwitched()
        {
            // When no display-model layer is registered, nothing is toggled, not even the AutoCAD
            // layers.
            bool mgLayerVisible = false;
            if (mgLayersSwitched.Count > 0)
            {
                using (AcAp.DocumentLock docLock = Ac.Doc().LockDocument())
                {
                    foreach (MgLayerBase mgLayer in mgLayersSwitched)
                    {
                         if (mgLayer.Visible) 
                            mgLayer.Visible = false;
                         else
                            mgLayer.Visible = true;
                    }
                    // The first layer's state after flipping decides which message is written, and
                    // a message is written only when acadLayers has entries.
                    if (mgLayersSwitched[0].GetVisible())
                        mgLayerVisible = true;

                    if (acadLayers.Count > 0)
                    {
                        foreach (String acadLayerName in acadLayers)
                        {
                            AcLayer acadLayer = new AcLayer(acadLayerName);
                            acadLayer.changeVisibility();
                        }
                   
                        if (mgLayerVisible)
                            BELDERIX.IM.CH.AcadUtil.Ac.WriteMessage("MgLayer On...  ");
                        else
                            BELDERIX.IM.CH.AcadUtil.Ac.WriteMessage("AutoCAD Layer On... ");
                    }
                

                    if (acadLayersAlone.Count > 0)
                    {
                        foreach (String acadLayerAloneName in acadLayersAlone)
                        {
                            AcLayer acadLayerAlone = new AcLayer(acadLayerAloneName);
                            acadLayerAlone.changeVisibility();
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Only turns layers on. HandleLayersSwitched calls this before clearing the list, so no
        /// switched layer is left hidden once it is forgotten.
        /// </summary>
        private void TurnOnMgLayersSwitched()
        {
            if (mgLayersSwitched.Count > 0)
            {
                using (AcAp.DocumentLock docLock = Ac.Doc().LockDocument())
                {
                    foreach (MgLayerBase mgLayer in mgLayersSwitched)
                    {                        
                        if(mgLayer.Visible == false)
                            mgLayer.Visible = true;
                    }
                }
            }
        }


        public void HandleLayersSwitched()
        {
            TurnOnMgLayersSwitched();
            mgLayersSwitched.Clear();
        }


        /// <summary>
        /// Unlike TurnOnOffLayersSwitched, this sets both AutoCAD lists to one given state and
        /// leaves display-model layers untouched.
        /// </summary>
        public void TurnOnOffAcadLayers(bool visible)
        {
            using (AcAp.DocumentLock docLock = Ac.Doc().LockDocument())
            {
                if (acadLayers.Count > 0)
                {
                    foreach (String acadLayerName in acadLayers)
                    {
                        AcLayer acadLayer = new AcLayer(acadLayerName);
                        
                        acadLayer.setVisibility(visible);
                    }
                }

                if (acadLayersAlone.Count > 0)
                {
                    foreach (String acadLayerAloneName in acadLayersAlone)
                    {
                        AcLayer acadLayerAlone = new AcLayer(acadLayerAloneName);

                        acadLayerAlone.setVisibility(visible);
                    }
                }
            }
        }
   
        /// <summary>
        /// Emptying the labels layers when command "ac_dynamiclabels_disable" entered
        /// </summary>
        public void EmptyAcadLayers()
        {
            // Ids from both lists are gathered and passed to AcLayers.empty in one call. When
            // acadLayers has no entries, nothing is emptied, including the layers in
            // acadLayersAlone.
            if (acadLayers.Count > 0)
            {
                AcDb.ObjectIdCollection idsLayer = new AcDb.ObjectIdCollection();
               
                foreach (String acadLayerName in acadLayers)
                {
                    AcLayer acadLayer = new AcLayer(acadLayerName);
                    idsLayer.Add(acadLayer.getObjectId());
                }

                foreach (String acadLayerAloneName in acadLayersAlone)
                {
                    AcLayer acadLayerAlone = new AcLayer(acadLayerAloneName);
                    idsLayer.Add(acadLayerAlone.getObjectId());
                }
                AcLayers.empty(idsLayer);
            }
        }

        /// <summary>
        /// List.Contains compares strings case-sensitively, so a name that is already present is
        /// ignored, but the same name in another case is added again.
        /// </summary>
        public void AddAcadLayer(String acadLayerName)
        {
            if (!acadLayers.Contains(acadLayerName))
            {
                acadLayers.Add(acadLayerName);
            }
        }

        public void AddAcadLayersAlone(String acadLayerName)
        {
            if (!acadLayersAlone.Contains(acadLayerName))
            {
                acadLayersAlone.Add(acadLayerName);
            }
        }

        public void AddSwitchedMgLayer(MgLayerBase mgLayer)
        {
            if (!mgLayersSwitched.Contains(mgLayer))
                mgLayersSwitched.Add(mgLayer);
        }
        #endregion

    }
}
