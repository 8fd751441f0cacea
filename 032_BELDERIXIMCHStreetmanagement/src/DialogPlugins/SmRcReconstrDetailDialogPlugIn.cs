/*
 * Adds a cost calculation to the SM_RC_RECONSTR_DETAIL dialog. COST_DETAIL is set to COST_PER_UNIT
 * times QUANTITY, and the same rule is checked whenever a record is validated. Load finds the
 * optional $SMCALCCOST button. ModeChanged enables that button only while viewing. InitMenu adds a
 * menu entry for the same calculation. The button always computes only the current record, while
 * the menu can also cover every record in the filter. Both routes go through CalculateCost, which
 * calls CalculateCostResult once per fid and saves the feature only when that call returns true.
 */
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.DialogControls;
using Autodesk.Map.IM.Forms.Events;
using static Autodesk.Map.IM.ImageResources.Desktop.Icons;

using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.MultiExecution;
using BELDERIX.IM.CH.Streetmanagement.Functions;

using log4net;
using Product = Autodesk.Map.IM.Config.Product;

using System;
using System.Linq;
using System.Reflection;

using Control = Autodesk.Map.IM.Forms.DialogControls.Control;

namespace BELDERIX.IM.CH.Streetmanagement.DialogPlugins {
	public class SmRcReconstrDetailDialogPlugIn : DialogPlugIn {
		private ILog logger;

		/// <summary>
		/// True only when the running product is the Gis product; it is set once, in the
		/// constructor.
		/// </summary>
		private bool isMapConnected;

		/// <summary>
		/// Set in Load only when the $SMCALCCOST control is on the form; btnCalcCost stays null
		/// otherwise, so every access to the button is guarded by this flag.
		/// </summary>
		private bool isExistsBtnCalcCost;
		private const string btnCalcCostName = "$SMCALCCOST";
		private Button btnCalcCost;

		public MenuItem mnuCalcReconstrDetail = new MenuItem();
		public MenuItem mnuItemCalcCost = new MenuItem();

		public SmRcReconstrDetailDialogPlugIn() {
			this.Load += new EventHandler(SmRcReconstrDetail_Load);
			this.ModeChanged += new EventHandler(SmRcReconstrDetail_ModeChanging);
			this.InitMenu += new MenuEventHandler(SmRcReconstrDetail_InitMenu);
			this.RecordChecking += new RecordCheckingEventHandler(SmRcReconstrDetail_RecordChecking);

			if (ProductInfo.CurrentlyRunning == Product.Gis) {
				this.isMapConnected = true;
			}
		}

		/// <summary>
		/// Reads the product name from this assembly's AssemblyProductAttribute and looks up that
		/// product's title, which becomes null if no product matches. It then asks the license
		/// manager to activate a license for the assembly under that title and the module name.
		/// </summary>
		public sealed override bool LicenseAvailable() {
			var assembly = this.GetType().Assembly;
			var productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
			var productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;

			return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Properties.Resources.genModulName, false, false);
		}

		private void SmRcReconstrDetail_Load(object sender, EventArgs e) {
			this.logger = LogManager.GetLogger(this.GetType());

			// The button's image, tooltip and click handler are set only if the control exists, so
			// dialogs without it still load.
			if (DialogExtensions.CheckIsControlOnForm(this, btnCalcCostName)) {
				this.isExistsBtnCalcCost = true;
				this.btnCalcCost = this.Dialog.Controls.ApiItem(btnCalcCostName) as Button;
				((System.Windows.Forms.ButtonBase)this.btnCalcCost.Desktop).Image = Copy16.ToBitmap();
				this.btnCalcCost.ToolTipText = Properties.Resources.DlgCoReconstrCalcCostBtnToolTip;
				this.btnCalcCost.Click += new System.EventHandler(this.btnCalcCost_Click);
			}
		}

		private void SmRcReconstrDetail_ModeChanging(object sender, EventArgs e) {
			// Only View mode enables the button; new, edit, delete, detached and any other mode
			// reached through default disable it.
			switch (this.Dialog.Mode) {
				case DialogMode.View:
					if (this.isExistsBtnCalcCost == true) { this.btnCalcCost.Enabled = true; };

					break;
				case DialogMode.NewRecord:
				case DialogMode.Edit:
				case DialogMode.Delete:
				case DialogMode.Detached:
				default:
					if (this.isExistsBtnCalcCost == true) { this.btnCalcCost.Enabled = false; };
					break;
			}
		}

		private void SmRcReconstrDetail_InitMenu(object sender, MenuEventArgs e) {
			e.Menu.MenuItems.Add(this.mnuCalcReconstrDetail, Properties.Resources.DlgCoReconstrMenuCalcTitle);
			this.mnuCalcReconstrDetail.MenuItems.Add(this.mnuItemCalcCost, Properties.Resources.DlgCoReconstrMenuCalcCostTitel);
			// Removing the handler before adding it keeps exactly one subscription when InitMenu
			// runs more than once.
			this.mnuItemCalcCost.Click -= new MenuItemClickEventHandler(this.mnuItemCalcCost_Click);
			this.mnuItemCalcCost.Click += new MenuItemClickEventHandler(this.mnuItemCalcCost_Click);
		}

		private void SmRcReconstrDetail_RecordChecking(object sender, RecordCheckingEventArgs e) {
			// Validation is skipped when no record is loaded and in Detached mode.
			if (this.Dialog.Record.Available && this.Dialog.Mode != DialogMode.Detached) {
				try {
					Control costPerUnit = this.Dialog.Controls.Item("COST_PER_UNIT");
					Control quantity = this.Dialog.Controls.Item("QUANTITY");
					Control costDetail = this.Dialog.Controls.Item("COST_DETAIL");

					// All three controls must exist; if any is missing, a warning is logged
					// instead and nothing is checked.
					if (costPerUnit != null && quantity != null && costDetail != null) {
						if (!costPerUnit.ColumnValue.Equals(DBNull.Value) && !quantity.ColumnValue.Equals(DBNull.Value)) {
							// With both inputs set but COST_DETAIL empty, only a hint that the
							// cost can be calculated is attached.
							if (costDetail.ColumnValue.Equals(DBNull.Value)) {
								e.AddWarning(costDetail, "Die Kosten können berechnet werden!");
							}
							else {
								// Both sides are rounded to two decimals before comparing, for
								// example 12.5 × 3 = 37.50 against a stored 37.5 passes, while a
								// stored 37.49 puts the mismatch warning on all three fields.
								decimal result_cost_detail = Math.Round((Convert.ToDecimal(costPerUnit.ColumnValue) * Convert.ToDecimal(quantity.ColumnValue)), 2);

								if (!result_cost_detail.Equals(Math.Round(Convert.ToDecimal(costDetail.ColumnValue), 2))) {
									e.AddWarning(costPerUnit, "Die Werte stimmen nicht überein!");
									e.AddWarning(quantity, "Die Werte stimmen nicht überein!");
									e.AddWarning(costDetail, "Die Werte stimmen nicht überein!");
								}
							}
						}
					}
					else {
						// If several controls are missing, the last one checked wins, so
						// COST_DETAIL is reported over QUANTITY and QUANTITY over COST_PER_UNIT.
						string fieldName = "unknow";
						if (costPerUnit == null) { fieldName = "COST_PER_UNIT"; }
						if (quantity == null) { fieldName = "QUANTITY"; }
						if (costDetail == null) { fieldName = "COST_DETAIL"; }

						this.logger.WarnFormat(Properties.Resources.norlavan00004msg, "Record Checking", fieldName, "SM_RC_RECONSTR_DETAIL");
					}
				}
				catch {
					this.logger.ErrorFormat(Properties.Resources.norlavan00100msg, "SM_CO_SECTION");
				}
			}
		}

		private void btnCalcCost_Click(object sender, System.EventArgs e) {
			CalculateCost(sender, e, true);
		}

		private void mnuItemCalcCost_Click(object sender, MenuItemClickEventArgs e) {
			CalculateCost(sender, e, false);
		}

		/// <summary>
		/// singleExecute is true from the button and false from the menu. The active document and a
		/// loaded record are checked before any feature is touched; these early returns skip the
		/// finally block, so the handler is not finished then.
		/// </summary>
		private void CalculateCost(object sender, EventArgs e, bool singleExecute) {
			MultiExecutionHandler multiExeHandler = new MultiExecutionHandler(true, true);
			Document doc = this.Application.Documents.Active;
			TBConnection connection = this.Document.Connection;

			if (doc == null) {
				logger.Error(Properties.Resources.norlavan00001msg);
				this.Application.MessageBox(Properties.Resources.norlavan00001msg, Properties.Resources.genModulName);
				return;
			}

			if (this.Dialog.Record.Count < 1)
				return;

			long[] fids;

			// Only the menu route with more than one record asks whether to process the whole
			// filter or the current record; cancelling aborts. Every other case processes the
			// current fid with handler messages suppressed.
			if (!singleExecute && this.Dialog.Record.Count > 1) {
				MultiExecutionDialog multiDlg = new MultiExecutionDialog(this.Dialog.Record.Count, "Sanierungs-Detail berechnen");
				if (multiDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
					if (multiDlg.AllInFilter)
						fids = this.Dialog.Record.Fids;
					else
						fids = new long[] { this.Dialog.Record.Fid() };
				}
				else {
					return;
				}
			}
			else {
				multiExeHandler.SetNoMessage();
				fids = new long[] { this.Dialog.Record.Fid() };
			}

			FeatureClass featureClass = this.Document.Connection.FeatureClasses["SM_RC_RECONSTR_DETAIL"];

			try {
				bool multiExe = false;
				int pos = 0;

				// The progress bar is shown only for more than one fid, and pos counts 1..n as
				// each fid is reached.
				if (fids.Count() > 1) {
					multiExeHandler.RunProgressBar("Details werden berechnet...", fids.Count());
					multiExe = true;
				}

				foreach (long featureFid in fids) {
					if (multiExe) {
						pos++;
						multiExeHandler.SetProgressBarValue(pos);
					}

					// A fid that no longer resolves to a feature is recorded as an error and the
					// loop moves on; a feature is written back only when the calculation reports
					// success.
					Feature feature = (Feature)featureClass.GetFeature(featureFid);
					if (feature == null) {
						multiExeHandler.AddError(featureFid, "Datensatz nicht gefunden!");
					}
					else if (CalculateCostResult(ref feature, ref multiExeHandler, ref connection)) {
						featureClass.UpdateFeature(ref feature);
					}
				}
			}
			catch (Autodesk.Map.IM.Exception.DbException.RootJobIsReadOnlyException readOnlyEx) {
				this.Application.MessageBox(readOnlyEx.Message, Properties.Resources.genModulName, System.Windows.Forms.MessageBoxIcon.Error);
			}
			catch (Autodesk.Map.IM.Exception.DbException.JobIsReadOnlyException readOnlyEx) {
				this.Application.MessageBox(readOnlyEx.Message, Properties.Resources.genModulName, System.Windows.Forms.MessageBoxIcon.Error);
			}
			catch (Exception ex) {
				this.Dialog.ApplicationObject.MessageBox(ex.Message, Properties.Resources.genModulName, System.Windows.Forms.MessageBoxIcon.Error);
			}
			finally {
				// Always reports the collected errors, refreshes the dialog to show the new
				// COST_DETAIL values and reactivates the dialog.
				multiExeHandler.Finish(this.Application, Properties.Resources.genModulName);
				this.Dialog.Refresh();
				this.Dialog.Activate();
			}
		}

		/// <summary>
		/// Returns true only when both COST_PER_UNIT and QUANTITY are non-null and the product was
		/// assigned. Missing inputs or any exception add an error for the feature's FID and return
		/// false, so the caller skips the update.
		/// </summary>
		private bool CalculateCostResult(ref Feature rec, ref MultiExecutionHandler multiExeHandler, ref TBConnection connection) {
			bool processed = false;
			try {
				if (!rec.Attributes["COST_PER_UNIT"].IsDBNull && !rec.Attributes["QUANTITY"].IsDBNull) {
					// Multiplies the double values without rounding, for example 12.5 × 3 = 37.5;
					// RecordChecking rounds both sides to two decimals before comparing.
					rec.Attributes["COST_DETAIL"].Value = rec.Attributes["COST_PER_UNIT"].ValueDouble * rec.Attributes["QUANTITY"].ValueDouble;
					processed = true;
				}
				else {
					multiExeHandler.AddError(rec.FID, "Kosten konnte nicht berechnet werden.!");
					processed = false;
				}
			}
			catch (DivideByZeroException) {
				multiExeHandler.AddError(rec.FID, "Teilung durch 0 (Zero) ist nicht möglich!");
				return false;
			}
			catch (Exception e) {
				multiExeHandler.AddError(rec.FID, e.Message);
				return false;
			}
			return processed;
		}
	}
}
