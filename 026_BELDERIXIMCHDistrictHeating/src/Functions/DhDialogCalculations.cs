/*
 * Adds two height calculations to a feature dialog. One derives the pipe-axis height from the
 * pipe-top height and the outside diameter of connected pipes; the other copies a point's Z value
 * into the pipe-top height. The constructor subscribes to the dialog's Load and InitMenu events:
 * Load adds a button for each calculation when its placeholder control is on the form, and
 * InitMenu adds menu entries. Buttons run a calculation on the current record only, while menu
 * entries run it across the multi-execution selection. Each feature goes through CalculateResult
 * and is saved only when that reports success.
 */
#region

using Autodesk.Map.IM.Batch.Path;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Utilities;
using BELDERIX.IM.API.MultiExecution;
using log4net;
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

#endregion

namespace BELDERIX.IM.CH.DistrictHeating.Functions
{
	internal class DhDialogCalculations
	{
		private const string btnNameCalcHeight = "$APIBTNCALCHEIGHT";
		private Button btnCalcHeight;

		private const string btnNameCopyHeight = "$APIBTNCOPYZTO";
		private Button btnCopyHeight;

		public MenuItem mnuCalcMain = new MenuItem();
		public MenuItem mnuItemCalcHeight = new MenuItem();
		public MenuItem mnuItemCopyHeight = new MenuItem();

		private DialogPlugIn plugin;
		private ILog logger;

		public DhDialogCalculations(DialogPlugIn dialog)
		{
			plugin = dialog;
			logger = LogManager.GetLogger(GetType());

			plugin.Load += DhDialogCalculationsPlugIn_Load;
			plugin.InitMenu += DhDialogCalculationsPlugIn_InitMenu;
		}

		private void DhDialogCalculationsPlugIn_Load(object sender, EventArgs e)
		{
			if (plugin.CheckIsControlOnForm(btnNameCalcHeight))
			{
				btnCalcHeight = ButtonHelper.CreateTextButton(plugin, btnNameCalcHeight, Properties.Resources.CalculationsHeightPipeAxisTitel, Properties.Resources.CalculationsHeightPipeAxisBtnToolTip, true, BtnCalcHeighPipeAxis_Click);
			}

			if (plugin.CheckIsControlOnForm(btnNameCopyHeight))
			{
				btnCopyHeight = ButtonHelper.CreateCopyButton(plugin, btnNameCopyHeight, Properties.Resources.CalculationsCopyZToPipeTopBtnToolTip, true, BtnCopyZToPipeTop_Click);
			}
		}

		private void DhDialogCalculationsPlugIn_InitMenu(object sender, MenuEventArgs e)
		{
			e.Menu.MenuItems.Add(mnuCalcMain, Properties.Resources.CalculationsMnuCalcMainTitle);
			mnuCalcMain.MenuItems.Add(mnuItemCalcHeight, Properties.Resources.CalculationsHeightPipeAxisTitel);
			mnuCalcMain.MenuItems.Add(mnuItemCopyHeight, Properties.Resources.DlgCopyZToPipeTopTitel);

			// Removing before adding keeps a single handler per item even if InitMenu is raised
			// more than once.
			mnuItemCalcHeight.Click -= MnuItemCalcHeighPipeAxis_Click;
			mnuItemCalcHeight.Click += MnuItemCalcHeighPipeAxis_Click;
			mnuItemCopyHeight.Click -= MnuItemCopyZToPipeTop_Click;
			mnuItemCopyHeight.Click += MnuItemCopyZToPipeTop_Click;
		}

		private void BtnCalcHeighPipeAxis_Click(object sender, EventArgs e)
		{
			Calculations(sender, e, CalculateMethods.HeightPipeAxis, true);
		}

		private void MnuItemCalcHeighPipeAxis_Click(object sender, EventArgs e)
		{
			Calculations(sender, e, CalculateMethods.HeightPipeAxis, false);
		}

		private void BtnCopyZToPipeTop_Click(object sender, EventArgs e)
		{
			Calculations(sender, e, CalculateMethods.CopyHeight, true);
		}

		private void MnuItemCopyZToPipeTop_Click(object sender, EventArgs e)
		{
			Calculations(sender, e, CalculateMethods.CopyHeight, false);
		}

		private void Calculations(object sender, EventArgs e, CalculateMethods method, bool singleExecute)
		{
			var featureClass = plugin.Dialog.FeatureClass;

			string featureClassName = featureClass.Name;

			// The callback runs once per feature; rec is passed by ref, so CalculateResult edits
			// the same object that UpdateFeature then writes, and the result pairs the input
			// feature with that edited record.
			MultiExecutionHelper.Execute(new MultiExecutionSettings(plugin.Dialog, logger, Properties.Resources.CalculationsMultiExecTitel, Properties.Resources.CalculationsMultiExecText, featureClassName, Properties.Resources.genModulName, (feature, multiExecutionHandler, multiExecutionSettings) =>
			{
				var rec = feature;
				if (CalculateResult(method, ref rec, ref multiExecutionHandler))
				{
					featureClass.UpdateFeature(ref rec);
				}
				return new MultiExecutionResult(feature, rec);
			})
			{ ExecuteCurrentRecordOnly = singleExecute });
		}

		/// <summary>
		/// Returns true only when an attribute was set. Failures are recorded on the handler
		/// against the feature's FID, and any exception is turned into such an error with false,
		/// including the one thrown for an unknown method.
		/// </summary>
		private bool CalculateResult(CalculateMethods method, ref Autodesk.Map.IM.Data.Feature rec, ref MultiExecutionHandler multiExeHandler)
		{
			double? heightPipeAxis;
			bool isValid = false;
			long FID = rec.FID;

			try
			{
				switch (method)
				{
					case CalculateMethods.HeightPipeAxis:
					{
						if (GetHeightPipeAxis(FID, out heightPipeAxis))
						{
							// A successful lookup with a null height adds no error and leaves the
							// record unchanged.
							if (!heightPipeAxis.HasValue)
							{
								break;
							}

							rec.Attributes["HEIGHT_PIPE_AXIS"].Value = heightPipeAxis.Value;
							isValid = true;
						}
						else
						{
							multiExeHandler.AddError(rec.FID, Properties.Resources.CalculationsHeightPipeAxisError);
						}

						break;
					}
					case CalculateMethods.CopyHeight:
					{
						// Takes the first DH_POINT whose FID_ATTR equals this feature's FID; when
						// none exists, the indexing throws and the catch below records the message
						// as the error.
						var Z = plugin?.Document.Connection.FeatureClasses.Get("DH_POINT")?
							.GetFeatures("FID_ATTR = " + FID).ToList()[0]?.Attributes?
							.Get("Z").ValueDouble;

						if (Z.HasValue)
						{
							rec.Attributes["HEIGHT_PIPE_TOP"].Value = Z.Value;
							isValid = true;
						}
						else
						{
							multiExeHandler.AddError(rec.FID, Properties.Resources.CalculationsCopyHeightError);
						}

						break;
					}
					default:
						isValid = false;
						throw new ArgumentException(Properties.Resources.ExceptionMessageInvalidCalculateMethods);
				}
			}
			catch (Exception exc)
			{
				multiExeHandler.AddError(rec.FID, exc.Message);
				return false;
			}

			return isValid;
		}

		[SuppressMessage("ReSharper", "InvertIf")]
		private bool GetHeightPipeAxis(long fid, out double? result)
		{
			result = null;
			if (plugin == null)
			{
				return false;
			}

			double? pipeOutsideDiameter = null;

			var conn = plugin.Document.Connection;
			// The pipe-top height is read from the dialog's feature class by FID, while the point
			// is found through its FID_ATTR link to that FID.
			var heightPipeTop = plugin.Dialog.FeatureClass.GetFeature(fid)?.Attributes["HEIGHT_PIPE_TOP"]?.ValueDouble;
			var fclassLine = conn.FeatureClasses.Get("DH_LINE").ID;
			var fidPoint = conn.FeatureClasses.Get("DH_POINT")?.GetFeatures("FID_ATTR = " + fid).ToList()[0].FID;

			if (!fidPoint.HasValue || !heightPipeTop.HasValue)
			{
				return false;
			}

			// Gathers the FIDs of DH_LINE features linked to the point in DH_CONN, whether the
			// point is the FROM end or the TO end of the connection.
			var conns =
				(conn.FeatureClasses["DH_CONN"]?.GetFeatures($"FID_FROM = {fidPoint} AND F_CLASS_ID_TO = {fclassLine}")
					.Select(feature => feature.Attributes["FID_TO"].ValueLong))
				.Concat(conn.FeatureClasses["DH_CONN"]?.GetFeatures($"FID_TO = {fidPoint} AND F_CLASS_ID_FROM = {fclassLine}")
					.Select(feature => feature.Attributes["FID_FROM"].ValueLong));

			foreach (var fidLine in conns)
			{
				// Each line's FID_ATTR leads to the DH_PIPE record that carries the outside
				// diameter.
				long? linesAttrFID = conn.FeatureClasses["DH_LINE"]?.GetFeatures($"FID = {fidLine}")
					.Select(feature => feature.Attributes["FID_ATTR"].ValueLong).ToList()[0];
				if (!linesAttrFID.HasValue)
				{
					continue;
				}

				var outsideDiameters = conn.FeatureClasses["DH_PIPE"]?.GetFeatures($"FID = {linesAttrFID}")
					.Select(feature => feature.Attributes["DIAMETER_OUTSIDE"].ValueNullableDouble).ToList();

				var linesDiameter = outsideDiameters?[0];

				// All connected lines must share one diameter, so the first differing value
				// returns false. A null diameter seen before any value is not a mismatch, because
				// the next line's value simply replaces it.
				if (pipeOutsideDiameter.HasValue && !(pipeOutsideDiameter == linesDiameter))
				{
					return false;
				}

				pipeOutsideDiameter = linesDiameter;
			}

			// No connected line, no diameter or a zero diameter all give no result.
			if (pipeOutsideDiameter == null || pipeOutsideDiameter == 0)
			{
				return false;
			}

			// Subtracts half the diameter divided by 1000: for example, a top of 450.30 and a
			// diameter of 219.1 give 450.30 - 0.10955 = 450.19045.
			result = heightPipeTop - pipeOutsideDiameter / 2000;
			return true;
		}
	}
}
