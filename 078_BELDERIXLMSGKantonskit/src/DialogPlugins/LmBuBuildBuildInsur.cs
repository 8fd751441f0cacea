/*
 * Extends the dialog for LM_BU_BUILD_BUILD_INSUR records in two independent ways, each active only
 * if its control is found on the dialog at load time. A button lets the user pick a building on
 * the map, and the picked feature's FID is written into the current record's FID_BU_BUILDING
 * before the dialog is refreshed. A label is refilled on every record move with each
 * INSURANCE_NUMBER_INDEX used by link records whose insurance has the same insurance number and
 * district number. The IsMap flag, set once in the constructor, and the dialog mode together
 * decide whether the button is enabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Exception;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.ImageResources.Tiff;
using Autodesk.Map.IM.Config;

namespace BELDERIX.LM.SG.Kantonskit.DialogPlugins
{
	public class LmBuBuildBuildInsur : DialogPlugIn
	{
		private Autodesk.Map.IM.Forms.Button	btn_SelectBuild;
		private Autodesk.Map.IM.Forms.Label	lbl_InfoIndex;

		/// <summary>
		/// True only when the running product is IM; otherwise the building button stays disabled
		/// in every mode.
		/// </summary>
		private bool IsMap;
		/// <summary>
		/// Set on load to whether the button control was found; the mode handler checks it because
		/// btn_SelectBuild stays null when the control is absent.
		/// </summary>
		private bool IsContInitBut;
		/// <summary>
		/// Set on load to whether the label control was found; OnRecordMoved checks it because
		/// lbl_InfoIndex stays null when the control is absent.
		/// </summary>
		private bool IsContInitLbl;


		public LmBuBuildBuildInsur()
		{
			// Load wires up the controls, and ModeChanged keeps the button's enabled state in step
			// with the dialog mode.
			Load		+=	new EventHandler(KKDPIBuBuildBuildInsur_Load);
			ModeChanged+=	new EventHandler(KKDPIBuBuildBuildInsur_ModeChanging);

			if (ProductInfo.CurrentlyRunning == Autodesk.Map.IM.Config.Product.IM)
			{
				IsMap = true;
			}
		}

		private void KKDPIBuBuildBuildInsur_Load(object sender, System.EventArgs e)
		{
			// check Control exists in Dialog on load
			if (!Dialog.Controls.Contains("$GBINSUSELECTBUILDING"))
			{
				IsContInitBut			= false;
			}
			else
			{
				IsContInitBut			= true;
				btn_SelectBuild			= Dialog.Controls.ApiItem("$GBINSUSELECTBUILDING") as Autodesk.Map.IM.Forms.Button;
				btn_SelectBuild.Desktop.Image = TiffFactory.GetImage(TiffNames.MoVec, true, false);
				btn_SelectBuild.Click	+=	new EventHandler(btn_SelectBuild_Click);

				if (! IsMap)
				{
					// Outside IM the button is disabled here, before any mode change has run.
					btn_SelectBuild.Enabled = false;
				}
			}
			
			// check Control exists in Dialog on load
			if (!Dialog.Controls.Contains("$GBLASTINSURANCEINDEX"))
			{
				IsContInitLbl = false;

				return;
			}

			IsContInitLbl		= true;
			lbl_InfoIndex		= Dialog.Controls.ApiItem("$GBLASTINSURANCEINDEX") as Autodesk.Map.IM.Forms.Label;
			lbl_InfoIndex.Text	= "letze Laufnummer: -";	
		}


		#region eventhandler

		private void btn_SelectBuild_Click(object sender, EventArgs e)
		{
			// Hands control to the map; BuildingChoose runs as the interaction callback.
			Application.Interaction(new Autodesk.Map.IM.Forms.Events.InteractionEventHandler(BuildingChoose));
		}


		private void BuildingChoose(object sender, InteractionEventArgs e)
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

			// When ChooseFeature returns false, the method ends without a message.
			if (thisdoc.Map.ChooseFeature("Wähle ein Gebäude aus: " ,out feat, out featClass, out level, out featureConnection) == true)
			{
				// Only LM_BU_BUILDING features are accepted; a feature of any other class gets the
				// error in the else branch.
				if (featClass.Name.ToString() == "LM_BU_BUILDING")
				{
					long address_FKT = feat.FID;

					FeatureClass featclass = Document.Connection.FeatureClasses["LM_BU_BUILD_BUILD_INSUR"];
					// The current dialog record is read again as a feature by its FID, so the
					// attribute can be set and written back through UpdateFeature.
					Feature feature	= featclass.GetFeature(Dialog.Record.Fid());

					if(feature == null)
					{
						Application.MessageBox("Konnte den aktuellen Datansatz nicht bestimmen!", "Hopperla...", MessageBoxIcon.Error);
						return;
					}

					// Read-only job errors show the exception's own message, and any other failure
					// shows a generic update-failed message.
					try
					{
						feature.Attributes["FID_BU_BUILDING"].Value = address_FKT;
						featclass.UpdateFeature(ref feature);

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


		private void KKDPIBuBuildBuildInsur_ModeChanging(object sender, System.EventArgs e)
		{
			if (IsContInitBut)
			{
				if (Dialog.Mode == DialogMode.View && IsMap)
				{
					btn_SelectBuild.Enabled = true;
				}
				else
				{
					btn_SelectBuild.Enabled = false;
				}
			}
		}


		/// <summary>
		/// Handle the OnRecordMoved event
		/// </summary>
		public override void OnRecordMoved(object sender, RecordMovedEventArgs e)
		{
			// The lookup runs only if the label exists. Any exception in it, such as an empty or
			// non-numeric FID text that Int64.Parse rejects, leaves the label showing that the
			// info is not available.
			if (IsContInitLbl)
			{
				try
				{
					// Getting Feature Building insurance and property INSURANCE_NUMBER
					long fid_building = Int64.Parse(Dialog.Controls.Item("FID_BU_BUILDING_INSURANCE").Value);
					Feature feature = Document.Connection.FeatureClasses["LM_BU_BUILDING_INSURANCE"].GetFeature(fid_building);

					// An FID of 0 means no insurance is linked, and the label shows that the info
					// is not available.
					if (fid_building != 0)
					{
						
						string insurance_number			= feature.Attributes["INSURANCE_NUMBER"].Value.ToString();
						string building_districtnumber	= feature.Attributes["BUILDING_DISTRICTNUMBER"].Value.ToString();

						string strIndex					= "";

						// Single quotes in both values are doubled so that each value stays inside
						// its SQL string literal. The query returns IDX for every link record
						// whose insurance matches both the number and the district number.
						DataReader reader	= new Command("select INSURANCE_NUMBER_INDEX IDX from LM_BU_BUILD_BUILD_INSUR where FID_BU_BUILDING_INSURANCE in (select FID from LM_BU_BUILDING_INSURANCE where INSURANCE_NUMBER = '" + insurance_number.Replace("'", "''") + "' and BUILDING_DISTRICTNUMBER = '" + building_districtnumber.Replace("'", "''") + "')", Document.Connection).ExecuteReader();

						// i counts the rows read. It decides when a separator is added and tells
						// an empty result apart. For example, rows 3, 5 and 7 give "3 | 5 | 7".
						int i = 0;

						while (reader.Read())
						{
							if (i != 0)
							{
								strIndex += " | ";
							}

							strIndex += reader["IDX"].ToString();

							i++;
						}

						if (i != 0)
						{							
							lbl_InfoIndex.Text = "Verwendet: " + strIndex;
						}
						else
						{
							lbl_InfoIndex.Text = "Keine Laufnummern gefunden";
						}
					}
					else
					{
						lbl_InfoIndex.Text = "Info nicht verfügbar";
					}
				}
				catch
				{
					lbl_InfoIndex.Text = "Info nicht verfügbar";
				}
			}
		}

		#endregion
	}
}
