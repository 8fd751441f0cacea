using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Gis.Map.Platform;
using BELDERIX.AC.API.AcUtils;
using BELDERIX.AC.API.Entities;
using OSGeo.MapGuide;
using System;
using System.Collections.Generic;

namespace BELDERIX.IM.API.Modules.DynamicLabels
{
	//*--------------------------------------------------------------------------------------
	/// <summary>
	/// This class provides function to manage (BELDERIX-)dynamic labels and label/autocad layers.
	/// </summary>
	/// <remarks>
	/// Singleton class.
	/// </remarks>
	//*--------------------------------------------------------------------------------------
	public sealed class LayerLabelManager
	{
		/// <summary>
		/// Stays 0 until SetScaleToUse runs.
		/// </summary>
		private double scaleToUse;

		/// <summary>
		/// Created on first access. Setting null makes the next access create a fresh instance with
		/// empty lists.
		/// </summary>
		private static LayerLabelManager instance;
		/// <summary>
		/// The Add methods keep these lists free of duplicates.
		/// </summary>
		private List<MgLayerBase> mgLayersSwitched = new List<MgLayerBase>();
		private List<string> acadLayers = new List<string>();
		private List<string> acadLayersAlone = new List<string>();
		private LayerLabelManager() { }


//#########################################################################################################
		public static LayerLabelManager Instance
		{ get { return instance ?? (instance = new LayerLabelManager()); } set { instance = value; } }



		//*--------------------------------------------------------------------------------------
		/// <summary>
		/// Set the scale to use for evaluating and setting dynamic labels.
		/// </summary>
		/// <param name="acLabelScale">
		/// Scale value assigned from menu.	0 to set to current mapview-scale.
		/// </param>
		//*--------------------------------------------------------------------------------------
		public double SetScaleToUse(double acLabelScale)
		{
			double scaleToSetMapSystem = acLabelScale;
			double scaleOfMapView = GetActualMapScale();
			// 0 means "use the current view scale". A view at 1234.4 gives 1234; with no positive
			// view scale the result stays 0.
			if (scaleToSetMapSystem == 0) { scaleToSetMapSystem = scaleOfMapView; }
			if (scaleToSetMapSystem != scaleToUse) { scaleToUse = scaleToSetMapSystem; }
			// Compared against the rounded view scale. Asking for 500 with the view at 499.6
			// leaves the view unchanged, while asking for 500 with the view at 1234 sets it to
			// 500.
			if (scaleToSetMapSystem != scaleOfMapView)
			{
				SetActualScaleToMapView(scaleToSetMapSystem);
			}
			return scaleToUse;
		}

		//*--------------------------------------------------------------------------------------
		/// <summary>
		/// Get the actual (rounded) map scale value, 0 if none.
		/// </summary>
		//*--------------------------------------------------------------------------------------
		private double GetActualMapScale()
		{
			double retVal = AcMapMap.GetCurrentMap().GetViewScale();
			// A non-positive view scale reads as 0.
			if (retVal > 0)
			{
				var scaleToSet = System.Math.Round(retVal);
				return scaleToSet;
			}
			return 0;
		}

		//*--------------------------------------------------------------------------------------
		/// <summary>
		/// Set the actual scale for the map view directly for checking purposes
		/// </summary>
		//*--------------------------------------------------------------------------------------
		private void SetActualScaleToMapView(double scale)
		{
			// Changing the view scale needs the document lock. It is released even if SetViewScale
			// throws.
			Autodesk.AutoCAD.ApplicationServices.DocumentLock acLockDoc = AcHelper.Doc().LockDocument();
			try
			{
				AcMapMap.GetCurrentMap().SetViewScale(scale);
			}
			finally { acLockDoc.Dispose(); }
		}

		//*--------------------------------------------------------------------------------------
		/// <summary>
		/// Turn on and off all layers with dynamic labels switched off.
		/// </summary>
		//*--------------------------------------------------------------------------------------
		public void TurnOnOffLayersSwitched()
		{
			// Each layer is inverted on its own, so layers with mixed visibility stay mixed. The
			// message reflects the first layer only.
			bool isOn = false;
			if (mgLayersSwitched.Count > 0)
			{
				DocumentLock acLockDoc = AcHelper.Doc().LockDocument();
				try
				{
					foreach (MgLayerBase mgLayer in mgLayersSwitched)
					{
						if (mgLayer.Visible) { mgLayer.Visible = false; } else { mgLayer.Visible = true; }
					}
					if (mgLayersSwitched[0].GetVisible()) { isOn = true; }
					// AutoCAD layers are toggled only when there is at least one switched MgLayer.
					if (acadLayers.Count > 0)
					{
						foreach (string layerName in acadLayers)
						{
							AcLayer acLayer = new AcLayer(layerName);
							acLayer.ChangeVisibility();
						}
						if (isOn)
						{
							AcHelper.WriteMessage("MgLayer On...  ");
						}
						else AcHelper.WriteMessage("AutoCAD Layer On... ");

					}
					if (acadLayersAlone.Count > 0)
					{
						foreach (string layerName in acadLayersAlone)
						{
							AcLayer acLayer = new AcLayer(layerName);
							acLayer.ChangeVisibility();
						}
					}
				}
				finally { acLockDoc.Dispose(); }
			}
		}

		//*--------------------------------------------------------------------------------------
		/// <summary>
		/// Turn on all layers with dynamic labels switched off.
		/// </summary>
		//*--------------------------------------------------------------------------------------
		private void TurnOnMgLayersSwitched()
		{
			if (mgLayersSwitched.Count > 0)
			{
				DocumentLock acLockDoc = AcHelper.Doc().LockDocument();
				try
				{
					foreach (MgLayerBase mgLayer in mgLayersSwitched)
					{
						if (!mgLayer.Visible) { mgLayer.Visible = true; }
					}
				}
				finally { acLockDoc.Dispose(); }
			}
		}

		//*--------------------------------------------------------------------------------------
		/// <summary>
		/// Turn on all layers with dynamic labels switched off and empty list.
		/// </summary>
		//*--------------------------------------------------------------------------------------
		public void HandleLayersSwitched()
		{
			// Layers are turned on before the list is cleared, so no layer stays hidden once it is
			// no longer tracked.
			TurnOnMgLayersSwitched();
			mgLayersSwitched.Clear();
		}

		//*--------------------------------------------------------------------------------------
		/// <summary>
		/// Turn on/off all AutoCAD layers of related mgLayers in the mgLayerList.
		/// </summary>
		/// <param name="visible">
		/// True the layers are turned on, false the layers are turned off.
		/// </param>
		//*--------------------------------------------------------------------------------------
		public void TurnOnOffAcadLayers(Boolean visible)
		{
			DocumentLock acLockDoc = AcHelper.Doc().LockDocument();
			try
			{
				if (acadLayers.Count > 0)
				{
					foreach (string layerName in acadLayers)
					{
						new AcLayer(layerName).SetVisibility(visible);
					}
				}
				if (acadLayersAlone.Count > 0)
				{
					foreach (string layerName in acadLayersAlone)
					{
						new AcLayer(layerName).SetVisibility(visible);
					}
				}
			}
			finally { acLockDoc.Dispose(); }
		}

		//*--------------------------------------------------------------------------------------
		/// <summary>
		/// Erase all AutoCAD labels on the listed AutoCAD layers.
		/// </summary>		
		//*--------------------------------------------------------------------------------------
		public void EmptyAcadLayers()
		{
			// When acadLayers is empty, the layers in acadLayersAlone are not emptied either.
			if (acadLayers.Count > 0)
			{   // make ObjectIdCollection and empty
				ObjectIdCollection collIds = new ObjectIdCollection();
				foreach (string layerName in acadLayers)
				{
					AcLayer acLayer = new AcLayer(layerName);
					collIds.Add(acLayer.GetObjectId());
				}
				foreach (string layerName in acadLayersAlone)
				{
					AcLayer acLayer = new AcLayer(layerName);
					collIds.Add(acLayer.GetObjectId());
				}
				// The labels on both lists' layers are erased in one call.
				AcLayers.Empty(collIds);
			}
		}

		//*--------------------------------------------------------------------------------------
		/// <summary>
		/// Add AutoCAD layer to the list of related AutoCAD labels.
		/// </summary>		
		//*--------------------------------------------------------------------------------------
		public void AddAcadLayer(string acadLayerName)
		{
			// Names are compared case-sensitively, so "Label" and "LABEL" are both kept.
			if (!acadLayers.Contains(acadLayerName))
			{
				acadLayers.Add(acadLayerName);
			}
		}

		//*--------------------------------------------------------------------------------------
		/// <summary>
		/// Add AutoCAD layer (no parent layer) to the list of related AutoCAD labels..
		/// </summary>		
		//*--------------------------------------------------------------------------------------
		public void AddAcadLayersAlone(string acadLayerName)
		{
			if (!acadLayersAlone.Contains(acadLayerName))
			{
				acadLayersAlone.Add(acadLayerName);
			}
		}

		//*--------------------------------------------------------------------------------------
		/// <summary>
		/// Add switched off MgLayer to the list of layers for dynamic labeling.
		/// </summary>
		//*--------------------------------------------------------------------------------------
		public void AddSwitchedMgLayer(MgLayerBase mgLayer)
		{
			// Each layer is listed once.
			if (!mgLayersSwitched.Contains(mgLayer))
			{
				mgLayersSwitched.Add(mgLayer);
			}
		}
	}
}
