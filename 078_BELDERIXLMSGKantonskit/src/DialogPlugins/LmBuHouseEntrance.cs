/*
 * Adds a map-pick button to the LM_BU_HOUSE_ENTRANCE dialog that sets the current record's
 * FID_LO_LOCATION from a feature the user chooses on the map. The button is wired up on load only
 * if its control exists, and it is enabled only in View mode when running under IM. A picked road
 * section, named area or way supplies its own FID_LO_LOCATION. A picked location name table row
 * supplies the value from its LM_LO_LOCATION_NAME parent, and a feature of any other class is
 * rejected with a message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Settings;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Exception;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.ImageResources.Tiff;
using Autodesk.Map.IM.Config;

namespace BELDERIX.LM.SG.Kantonskit.DialogPlugins
{
	public class LmBuHouseEntrance : DialogPlugIn
	{
		private Autodesk.Map.IM.Forms.Button	btn_SelectLocation;
		
		/// <summary>
		/// Set once in the constructor and true only under IM; without it the button is never
		/// enabled.
		/// </summary>
		private bool IsMap;
		/// <summary>
		/// True only after the button was found on load; the mode handler checks it because
		/// btn_SelectLocation stays null otherwise.
		/// </summary>
		private bool IsContInit;


		public LmBuHouseEntrance()
		{
			Load		+=	new EventHandler(KKDPIBuHouseEntrance_Load);
			ModeChanged+=	new EventHandler(KKDPIBuHouseEntrance_ModeChanging);

			if (ProductInfo.CurrentlyRunning == Autodesk.Map.IM.Config.Product.IM)
			{
				IsMap = true;
			}
		}


		private void KKDPIBuHouseEntrance_Load(object sender, System.EventArgs e)
		{
			// rather check Control exists in Dialog on load, otherwise initComponent
			if (! Dialog.Controls.Contains("$GBHOUSEENTERSELECTLOCAL"))
			{
				IsContInit = false;

				return;
			}

			IsContInit				= true;
			btn_SelectLocation		= Dialog.Controls.ApiItem("$GBHOUSEENTERSELECTLOCAL") as Autodesk.Map.IM.Forms.Button;
			btn_SelectLocation.Desktop.Image = TiffFactory.GetImage(TiffNames.MoVec, true, false);
			btn_SelectLocation.Click+=new EventHandler(btn_SelectLocation_Click);

			if (!IsMap)
			{
				// Outside IM the button is disabled here, before any mode change has run.
				btn_SelectLocation.Enabled = false;
			}
		}

		
		#region eventhandler
		//===========================================================================================================================================================================
		private void btn_SelectLocation_Click(object sender, EventArgs e)
		{
			// Hands control to the map; LocationChoose runs as the interaction callback.
			Application.Interaction(new Autodesk.Map.IM.Forms.Events.InteractionEventHandler(LocationChoose));
		}

		
		private void LocationChoose(object sender, InteractionEventArgs e)
		{
			Document thisdoc = Application.Documents.Active;
			if (thisdoc == null)
			{
				Application.MessageBox("Bitte zuerst eine Fachschale öffnen", "KantonsKit: not connected!");
				return;
			}

			Feature feat			= null;
			FeatureClass featClass	= null;
			
			int level, featureConnection;

			if (thisdoc.Map.ChooseFeature("Wähle eine Lokalisierung aus: " ,out feat, out featClass, out level, out featureConnection) == true)
			{
				long location_FKT = feat.FID;

				FeatureClass featclass = Document.Connection.FeatureClasses["LM_BU_HOUSE_ENTRANCE"];
				// The current record is fetched before the class check, so a missing record stops
				// with an error even when the picked class would have been rejected.
				Feature feature	= featclass.GetFeature(Dialog.Record.Fid());

				if(feature == null)
				{
					Application.MessageBox("Konnte den aktuellen Datansatz nicht bestimmen!", "Hopperla...", MessageBoxIcon.Error);
					return;
				}

				// For these three classes the location key is copied straight from the picked
				// feature's FID_LO_LOCATION attribute, not from its FID.
				if (featClass.Name.Equals("LM_LO_ROAD_SECTION") || featClass.Name.Equals("LM_LO_NAMED_AREA") || featClass.Name.Equals("LM_LO_WAY"))
				{
					// Read-only job errors show the exception's own message, and any other failure
					// shows a generic update-failed message.
					try
					{
						feature.Attributes["FID_LO_LOCATION"].Value = feat.Attributes["FID_LO_LOCATION"].ValueLong;
						featclass.UpdateFeature(ref feature);

						Dialog.Refresh();
						Dialog.Activate();
					}
					catch(Autodesk.Map.IM.Exception.DbException.RootJobIsReadOnlyException jre)
					{
						Application.MessageBox(jre.Message.ToString(), "Hopperla...", MessageBoxIcon.Error);
					}
					catch(Autodesk.Map.IM.Exception.DbException.JobIsReadOnlyException jre)
					{
						Application.MessageBox(jre.Message.ToString(), "Hopperla...", MessageBoxIcon.Error);
					}
					catch
					{
						Application.MessageBox("Aktuallisierung ist fehlgeschlagen", "Hopperla...", MessageBoxIcon.Error);
					}
				}
				else if (featClass.Name.ToString() == "LM_LO_LOCATION_NAME_TBL")
				{
					try
					{
						// Only the first parent of class LM_LO_LOCATION_NAME is used. If there is
						// none, nothing is written, but the dialog is still refreshed.
						foreach (Feature feature_parent in feat.ParentFeatures)
						{
							if (feature_parent.FeatureClass.Name == "LM_LO_LOCATION_NAME")
							{
								feature.Attributes["FID_LO_LOCATION"].Value = feature_parent.Attributes["FID_LO_LOCATION"].ValueLong;
								featclass.UpdateFeature(ref feature);
								break;
							}
						}

						Dialog.Refresh();
						Dialog.Activate();
					}
					catch (Autodesk.Map.IM.Exception.DbException.RootJobIsReadOnlyException jre)
					{
						Application.MessageBox(jre.Message.ToString(), "Hopperla...", MessageBoxIcon.Error);
					}
					catch (Autodesk.Map.IM.Exception.DbException.JobIsReadOnlyException jre)
					{
						Application.MessageBox(jre.Message.ToString(), "Hopperla...", MessageBoxIcon.Error);
					}
					catch
					{
						Application.MessageBox("Aktuallisierung ist fehlgeschlagen", "Hopperla...", MessageBoxIcon.Error);
					}
				}
				else
				{
					Application.MessageBox("Es konnte kein passendes Objekt bestimmt werden!", "Vorgang abgebrochen", MessageBoxIcon.Error);
				}
			}
		}


		private void KKDPIBuHouseEntrance_ModeChanging(object sender, System.EventArgs e)
		{
			if (IsContInit)
			{
				// The button is enabled in View mode under IM and disabled in every other case.
				if (Dialog.Mode == DialogMode.View && IsMap)
				{
					btn_SelectLocation.Enabled = true;
				}
				else
				{
					btn_SelectLocation.Enabled = false;
				}
			}
		}


		#endregion
	}
}
