/*
 * Lets a user of a feature dialog link the current record to a network area found in the map. On
 * Load, a select-in-map button is created when its placeholder control is on the form. On every
 * mode change, the button is enabled only in display mode, with a record loaded, and when running
 * inside the Map product. Clicking it asks the active map for geometrically related
 * DH_NETWORK_AREA features. When exactly one is found, its FID is written into the record's
 * FID_NETWORK_AREA and the feature is saved.
 */
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Forms;
using System;
using System.Diagnostics.CodeAnalysis;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Utilities;

namespace BELDERIX.IM.CH.DistrictHeating.Functions
{
	internal class DhNetworkAreaLocator
	{
		private const string btnSelectNetworkAreaName = "$APISELECTNETWORKAREA";
		private Button btnSelectNetworkArea;

		private DialogPlugIn plugin;
		/// <summary>
		/// Set once at construction from the running product and never changed afterwards.
		/// </summary>
		private bool isMapConnected = false;

		public DhNetworkAreaLocator(DialogPlugIn dialog)
		{
			this.plugin = dialog;

			this.plugin.Load += this.Plugin_Load;
			this.plugin.ModeChanged += this.Plugin_ModeChanging;

			if (ProductInfo.CurrentlyRunning == Product.Map)
			{
				this.isMapConnected = true;
			}
		}

		private void Plugin_Load(object sender, EventArgs e)
		{
			if (plugin.CheckIsControlOnForm(btnSelectNetworkAreaName))
			{
				btnSelectNetworkArea = ButtonHelper.CreateSelectInMapButton(plugin, btnSelectNetworkAreaName, string.Empty, this.SelectArea_Click);
			}
		}

		private void Plugin_ModeChanging(object sender, EventArgs e)
		{
			this.ControlModechange();
		}

		private void ControlModechange()
		{
			if (plugin.Dialog.Mode == DialogMode.Display)
			{
				if (plugin.CheckIsControlOnForm(btnSelectNetworkAreaName))
				{
					this.btnSelectNetworkArea.Enabled = (this.plugin.Dialog.Record.Count > 0 && this.isMapConnected);
				}
			}
			else
			{
				if (plugin.CheckIsControlOnForm(btnSelectNetworkAreaName))
				{
					this.btnSelectNetworkArea.Enabled = false;
				}
			}
		}

		public void SelectArea_Click(object sender, System.EventArgs e)
		{
			var networkArea = this.GetSelectedArea();

			this.SetNetworkArea(plugin.Dialog.FeatureClass, plugin.Dialog.Record.Fid(), networkArea);
		}

		[SuppressMessage("ReSharper", "UseNullPropagation")]
		private Autodesk.Map.IM.Data.Feature? GetSelectedArea()
		{
			try
			{
				var conn = plugin.Dialog.Connection;
				var networkAreaFC = conn.FeatureClasses["DH_NETWORK_AREA"];

				var activeMap = plugin.Document.Map;
				var networkAreas = activeMap.GetGeometricRelatedFeatures(networkAreaFC);

				// No area and several areas both return null, but only the second case shows a
				// message to the user.
				if (networkAreas == null || networkAreas.Count < 1)
				{
					return null;
				}

				if (networkAreas.Count > 1)
				{
					System.Windows.Forms.MessageBox.Show(Properties.Resources.DhNetworkAreaLocator_SelectArea_ErrMsgMultipleNetAreas);
					return null;
				}

				var networkArea = networkAreas[0];

				return networkArea;
			}
			catch (Exception)
			{
				return null;
			}
		}

		private void SetNetworkArea(Autodesk.Map.IM.Data.FeatureClass featureClass, long fid, Autodesk.Map.IM.Data.Feature networkArea)
		{
			try
			{
				// Any missing input, including a record FID below 1, leaves the data unchanged;
				// errors while reading or saving are ignored.
				if (featureClass == null || fid < 1 | networkArea == null)
				{
					return;
				}

				var feature = featureClass.GetFeature(fid);

				if (feature == null)
				{
					return;
				}

				feature.TrySetAttributeValue("FID_NETWORK_AREA", networkArea.FID);

				featureClass.UpdateFeature(ref feature);
			}
			catch { }
		}
	}
}
