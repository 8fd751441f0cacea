/*
 * Adds special-construction behaviour to a dialog for WW_PO_SC_SPEC_CONSTR: height calculations,
 * showing incoming or outgoing sections, creating cover equipment and OID nodes, an admin label
 * refresh, and record checks. The constructor hooks Load, ModeChanged, InitMenu and
 * RecordChecking. Load looks up each optional button by control name and sets a matching flag, and
 * ModeChanged uses those flags to enable the buttons only in mode None. Each calculation entry
 * point goes through CalculationsSpecConstr, which chooses fids, derives one of REF_Z, DEPTH or
 * BOTTOM_ELEVATION from the other two via CalculateResult, and saves the features that succeed.
 * Errors are gathered in a MultiExecutionHandler and reported at the end.
 */
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.DialogControls;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Forms.Report;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Settings;
using BELDERIX.API.Core.Extensions;
using BELDERIX.IM.API.Forms;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.MultiExecution;
using BELDERIX.IM.CH.Wastewater.Controllers;
using BELDERIX.IM.CH.Wastewater.DialogPlugins;
using BELDERIX.IM.CH.Wastewater.Functions;
using BELDERIX.IM.CH.Wastewater.Properties;
using log4net;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Button = Autodesk.Map.IM.Forms.Button;
using MenuItem = Autodesk.Map.IM.Forms.MenuItem;

namespace BELDERIX.IM.CH.Wastewater.DialogPlugIns
{
	public class SpecConstrDialogPlugIn : DialogPlugIn
	{
		// -- log  --------------------------------
		private ILog logger;

		/// <summary>
		/// Created once per plug-in instance and added to the dialog menu in InitMenu, where their
		/// click handlers are attached.
		/// </summary>
		public MenuItem mnuCalcSpecConstr = new MenuItem();
		public MenuItem mnuItemCalcRefZ = new MenuItem();
		public MenuItem mnuItemCalcDepth = new MenuItem();
		public MenuItem mnuItemCalcBotEle = new MenuItem();

		// -- release as Map or Mapadmin? --------------------------------
		private bool isMapConnect;

		// -- Calc height calculation --------------------------------
		private readonly ShowRelatedSections showRelatedSections = new ShowRelatedSections();
		/// <summary>
		/// Assigned in Load only if the dialog has a control named btnCalcSpecConstrCtrl; otherwise
		/// it stays null, and isBtnCalcScExists guards every access in ModeChanged.
		/// </summary>
		private Button btnCalcSpecConstr;
		private WasteWaterCalcLists wwSetContr = new WasteWaterCalcLists();
		private bool isBtnCalcScExists;
		private const string btnCalcSpecConstrCtrl = "$WWCALCSPECCONSTR";
		/// <summary>
		/// Shared instance across plug-ins, so settings loaded by one dialog are reused by the
		/// others; Load fills it only when IsLoadSettings is false.
		/// </summary>
		private WasteWaterSettings wwSettings = WasteWaterSettings.Instance;

		// -- equipment ------------------------------------------------
		private Button btnShowSectionsIn;
		/// <summary>
		/// Each exists flag is true only when Load found the matching control, so ModeChanged never
		/// touches a null button.
		/// </summary>
		private bool isBtnShowSecInExists;
		private const string btnShowSectionsInCtrl = "$WWSHOWSECTIONSIN";
		private Button btnShowSectionsOut;
		private bool isBtnShowSecOutExists;
		private const string btnShowSectionsOutCtrl = "$WWSHOWSECTIONSOUT";

		// -- create equipment ------------------------------------------
		private Button btnCreateCover;
		private bool btnCreateCoverExists;
		private const string btnCreateCoverName = "$WWCREATECOVER";
		private readonly EquipmentHandler equipmentHandler = new EquipmentHandler();

		// -- OID--------------------------------------------------------
		private Button btnCreateOIDNode;
		private bool btnCreateOIDNodeExists;
		private const string btnCreateOIDNodeName = "$APICREATEOIDNODE";
		/// <summary>
		/// Bound in the constructor to WW_POINT, FID_ATTR and FID; its controls are set up in Load
		/// and its label is reloaded on every RecordChecking.
		/// </summary>
		private readonly DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;

		public SpecConstrDialogPlugIn()
		{
			logger = LogManager.GetLogger(GetType());

			// Coordinates Extension
			dialogPlugInCoordinatesExtension =
				new DialogPlugInCoordinatesExtension(this, "WW_POINT", "FID_ATTR", "FID");

			// --- Special Constructures --- //
			Load += SpecConstrDialogPlugIn_Load;
			// The handler named ModeChanging is attached to ModeChanged, so it runs after the mode
			// has switched and reads the new Dialog.Mode.
			ModeChanged += SpecConstrDialogPlugIn_ModeChanging;
			InitMenu += SpecConstrDialogPlugIn_InitMenu;
			RecordChecking += SpecConstrDialogPlugIn_RecordChecking;

			// Release as Map / AdminMap?
			if (Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning == Autodesk.Map.IM.Config.Product.Map)
			{
				isMapConnect = true;
			}
		}

		/// <summary>
		/// Reads the product name from the assembly's AssemblyProductAttribute, which must be
		/// present because Product is read straight from FirstOrDefault. It looks up the product
		/// title, which is null if the name is unknown, and activates the licence with it.
		/// </summary>
		public sealed override bool LicenseAvailable()
		{
			var assembly = GetType().Assembly;
			var product = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
			var productTitle = BELDERIX.API.Core.Products.ProductManager.GetInstance().GetProductByName(product)?.Title;

			return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle,
				Resources.genModulName);
		}

		#region Events
			
		/// <summary>
		/// Load and initializes the dialog 
		/// </summary>  
		private void SpecConstrDialogPlugIn_Load(object sender, EventArgs e)
		{
			// Settings are loaded on the first Load only; any later dialog sees IsLoadSettings set
			// and skips the reload.
			if (!wwSettings.IsLoadSettings)
			{
				wwSettings.LoadSetting(Document);
			}
			dialogPlugInCoordinatesExtension.InitControls();

			// ----------------------------------------------------
			// -------------------- Controls ----------------------
			// ----------------------------------------------------

			// ---------- Calculate Height Button ----------
			if (!Dialog.Controls.Contains(btnCalcSpecConstrCtrl))
			{
				isBtnCalcScExists = false;            
			}
			else
			{
				btnCalcSpecConstr = Dialog.Controls.ApiItem(btnCalcSpecConstrCtrl) as Button;
				btnCalcSpecConstr.Click += btnCalcSpecConstr_Click;
				// A CalcPointsDefault of -1 means no calculation is configured. The button stays
				// disabled and isBtnCalcScExists stays false, so ModeChanged never re-enables it.
				if (wwSettings.CalcPointsDefault == -1)
				{
					isBtnCalcScExists = false;
					btnCalcSpecConstr.Enabled = false;
					btnCalcSpecConstr.Text = Resources.DlgPoCalcBtnTextNoSettings;
				}
				else
				{
					// The caption is the settings list text for the configured default; when that
					// lookup returns null the generic caption is used instead.
					btnCalcSpecConstr.Text = wwSetContr.getPointsCalcListTextFromSettings(
						wwSettings.CalcPointsDefault) ?? Resources.DlgScCalcBtnCaptionDefault;
					isBtnCalcScExists = true;
				}
			}

			// ---------- Show Section In Button ----------
			if (!Dialog.Controls.Contains(btnShowSectionsInCtrl))
			{
				isBtnShowSecInExists = false;
			}
			else
			{
				isBtnShowSecInExists = true;
				btnShowSectionsIn = Dialog.Controls.ApiItem(btnShowSectionsInCtrl) as Button;
				// The caption is set from resources, overriding whatever text the form designer
				// gave the control.
				btnShowSectionsIn.Text = Resources.DlgPoSecInBtnCaption;
				btnShowSectionsIn.Click += btnShowSectionsIn_Click;
			}

			// ---------- Show Section Out Button ----------
			if (!Dialog.Controls.Contains(btnShowSectionsOutCtrl))
			{
				isBtnShowSecOutExists = false;
			}
			else
			{
				isBtnShowSecOutExists = true;
				btnShowSectionsOut = Dialog.Controls.ApiItem(btnShowSectionsOutCtrl) as Button;
				btnShowSectionsOut.Text = Resources.DlgPoSecOutBtnCaption;
				btnShowSectionsOut.Click += btnShowSectionsOut_Click;
			}

			// ---------- Create Cover Button ----------
			if (!Dialog.Controls.Contains(btnCreateCoverName))
			{
				btnCreateCoverExists = false;
			}
			else
			{
				btnCreateCoverExists = true;
				btnCreateCover = Dialog.Controls.ApiItem(btnCreateCoverName) as Button;
				btnCreateCover.Text = Resources.DlgButtonEquipmentCoverTitle;
				btnCreateCover.Click += btnCreateCover_Click;
			}

			// ---------- Create OID Node button ----------
			if (!Dialog.Controls.Contains(btnCreateOIDNodeName))
			{
				btnCreateOIDNodeExists = false;
			}
			else
			{
				btnCreateOIDNodeExists = true;
				btnCreateOIDNode = Dialog.Controls.ApiItem(btnCreateOIDNodeName) as Button;
				btnCreateOIDNode.Text = Resources.DlgButtonCreateOIDNode;
				btnCreateOIDNode.Click += btnCreateOIDNode_Click;
			}
		}

		/// <summary>
		/// Lock and release floating menu buttons
		/// </summary> 
		private void SpecConstrDialogPlugIn_ModeChanging(object sender, EventArgs e)
		{
			// Mode None enables every existing button; any other mode, such as edit, new or
			// locate, disables them so they cannot act on a record being changed.
			if (Dialog.Mode == DialogMode.None)
			{
				// Release menu buttons
				// calculate
				if (isBtnCalcScExists)
				{
					btnCalcSpecConstr.Enabled = true;
				}

				if (isBtnShowSecInExists)
				{
					btnShowSectionsIn.Enabled = true;
				}

				if (isBtnShowSecOutExists)
				{
					btnShowSectionsOut.Enabled = true;
				}

				// create cover equipment
				if (btnCreateCoverExists)
				{
					btnCreateCover.Enabled = true;
				}

				if (btnCreateOIDNodeExists)
				{
					btnCreateOIDNode.Enabled = true;
				}
			}
			else
			{
				// Lock menu buttons as Map, AdminMap
				// calculate
				if (isBtnCalcScExists)
				{
					btnCalcSpecConstr.Enabled = false;
				}

				if (isBtnShowSecInExists)
				{
					btnShowSectionsIn.Enabled = false;
				}

				if (isBtnShowSecOutExists)
				{
					btnShowSectionsOut.Enabled = false;
				}

				// create  cover equipment
				if (btnCreateCoverExists)
				{
					btnCreateCover.Enabled = false;
				}

				if (btnCreateOIDNodeExists)
				{
					btnCreateOIDNode.Enabled = false;
				}
			}
		}                

		/// <summary>
		/// Initializes User menu
		/// </summary> 
		private void SpecConstrDialogPlugIn_InitMenu(object sender, MenuEventArgs e)
		{
			// ------------------ calculate  -------------------            
			e.Menu.MenuItems.Add(mnuCalcSpecConstr, Resources.DlgScMenuCalcTitle);
			// Each caption is the settings list text at the given index; the menu order is
			// reference height, depth, bottom elevation, while the indices are 0, 2, 1.
			mnuCalcSpecConstr.MenuItems.Add(mnuItemCalcRefZ, wwSetContr.getPointsCalcListTextFromSettings(0));
			mnuCalcSpecConstr.MenuItems.Add(mnuItemCalcDepth, wwSetContr.getPointsCalcListTextFromSettings(2));
			mnuCalcSpecConstr.MenuItems.Add(mnuItemCalcBotEle, wwSetContr.getPointsCalcListTextFromSettings(1));            
			mnuItemCalcRefZ.Click += mnuItemCalcRefZ_Click;
			mnuItemCalcDepth.Click += mnuItemCalcDepth_Click;
			mnuItemCalcBotEle.Click += mnuItemCalcBotEle_Click;

			// ------------------ create equipment -------------------          
			e.Menu.MenuItems.Add(
				CreateEquipmentMenuExtension.Create(this, logger, new WasteWaterEquipmentList()).CreateEquipmentMenuItem);
			
			// Admin items are added last, below the calculation and equipment menus.
			InitializeAdministrationMenuItems(e);
		}

	    private void InitializeAdministrationMenuItems(MenuEventArgs menuEventArgs)
	    {
		    // Only the Topobase system user gets the admin menu; for everyone else neither the
		    // items nor the click handler are added.
		    if (!Application.Connection.IsTopobaseSystemUser)
		    {
			    return;
		    }

			mnuAdminRoot.MenuItems.Add(mnuAdminRefreshComplexLabel, Resources.DlgMenuAdminRefreshComplexLabel);
			menuEventArgs.Menu.MenuItems.Add(mnuAdminRoot, Resources.DlgMenuAdminFunctions);

			mnuAdminRefreshComplexLabel.Click += MenuAdminRefreshComplexLabelClick;
		}

		public MenuItem mnuAdminRoot = new MenuItem();

		public MenuItem mnuAdminRefreshComplexLabel = new MenuItem();

		private void MenuAdminRefreshComplexLabelClick(object sender, MenuItemClickEventArgs menuItemClickEventArgs)
	    {
		    // The updater targets WW_PO_SC_SPEC_CONSTR_TBL and builds label text with
		    // GetSpecialConstrLabelText.
		    IComplexLabelUpdater complexLabelUpdater = new ComplexLabelHelper("WW_PO_SC_SPEC_CONSTR_TBL",
			    Document.Connection, ComplexLabelHelper.GetSpecialConstrLabelText);

		    // MultiExecutionHelper runs the lambda once for each WW_PO_SC_SPEC_CONSTR feature it
		    // processes, showing the given title and progress text.
		    MultiExecutionHelper.Execute(Dialog, logger, Resources.ComplexLabelRefreshDialogTitle,
			    Resources.ComplexLabelRefreshProgressbarText, "WW_PO_SC_SPEC_CONSTR",
			    Resources.genModulName,
			    (feature, multiExecutionHandler, multiExecutionSettings) =>
			    {
				    return RefreshComplexLabels(complexLabelUpdater, feature, multiExecutionHandler);
			    });
	    }

		private MultiExecutionResult RefreshComplexLabels(IComplexLabelUpdater complexLabelUpdater, Autodesk.Map.IM.Data.Feature feature,
		    MultiExecutionHandler multiExecutionHandler)
	    {
		    // Collects the complex-label fids that belong to this feature and updates them in one
		    // call; the feature itself is not changed and is returned as both input and result.
		    complexLabelUpdater.UpdateLabel(ComplexLabelHelper.GetComplexLabelFids(feature, Document.Connection));
		    return new MultiExecutionResult(feature, feature);
	    }

		/// <summary>
		/// Check if the information is adequate 
		/// </summary> 
		private void SpecConstrDialogPlugIn_RecordChecking(object sender, RecordCheckingEventArgs e)
		{
			dialogPlugInCoordinatesExtension.ReloadLabel();

			// Checks run only when a record is loaded and the dialog is not in Locate mode.
			if (Dialog.Record.Available && (Dialog.Mode != DialogMode.Locate))
			{
				try
				{
					// checkDone makes the height rules stop at the first one that fires, so one
					// check adds at most one group of warnings.
					bool checkDone = false;

					Autodesk.Map.IM.Forms.DialogControls.Control refControl = Dialog.Controls.Item("REF_Z");
					Autodesk.Map.IM.Forms.DialogControls.Control depthControl = Dialog.Controls.Item("DEPTH");
					Autodesk.Map.IM.Forms.DialogControls.Control botEleControl = Dialog.Controls.Item("BOTTOM_ELEVATION");

					if (refControl != null && depthControl != null && botEleControl != null)
					{
						if (!checkDone)
						{
							// An empty bottom elevation is reported first, and nothing else about
							// heights is checked.
							if (botEleControl.ColumnValue.Equals(DBNull.Value))
							{
								e.AddWarning(botEleControl, Resources.SpecConstrDialogPluginBottomIsEmptyWarning);
								checkDone = true;
							}
						}

						if (!checkDone)
						{
							// When REF_Z is empty, a filled DEPTH yields a hint that REF_Z can be
							// calculated. In both cases the later rules are skipped because they
							// need REF_Z.
							if (refControl.ColumnValue.Equals(DBNull.Value))
							{
								if (!depthControl.ColumnValue.Equals(DBNull.Value))
								{
									e.AddWarning(refControl, Resources.SpecConstrDialogPluginDephtCanBeCalculatedWarning);
									checkDone = true;
								}

								checkDone = true;
							}
						}

						if (!checkDone)
						{
							// A bottom at or above the reference height is flagged on both
							// controls, for example BOTTOM_ELEVATION 421.0 with REF_Z 420.5.
							if (botEleControl.ValueNumeric >= refControl.ValueNumeric)
							{
								e.AddWarning(botEleControl, Resources.SpecConstrDialogPluginBottomElevationIsHigherThanReferenceWarning);
								e.AddWarning(refControl, Resources.SpecConstrDialogPluginBottomElevationIsHigherThanReferenceWarning);
								checkDone = true;
							}
						}

						if (!checkDone)
						{
							// Reached only with REF_Z and bottom set and the bottom below REF_Z,
							// so an empty depth can be derived.
							if (depthControl.ColumnValue.Equals(DBNull.Value))
							{
								e.AddWarning(depthControl, Resources.SpecConstrDialogPluginDephtCanBeCalculatedWarning);
								checkDone = true;
							}
						}

						if (!checkDone)
						{
							// Compared as decimals so that values such as 420.50 − 418.20 give
							// exactly 2.30 without binary rounding. A stored depth of 2.30 passes,
							// while 2.31 puts the mismatch warning on all three controls.
							if (Convert.ToDecimal(depthControl.ColumnValue) !=
								Convert.ToDecimal(refControl.ColumnValue) - Convert.ToDecimal(botEleControl.ColumnValue))
							{
								e.AddWarning(depthControl, Resources.SpecConstrDialogPluginValueDoNotMatchWarning);
								e.AddWarning(refControl, Resources.SpecConstrDialogPluginValueDoNotMatchWarning);
								e.AddWarning(botEleControl, Resources.SpecConstrDialogPluginValueDoNotMatchWarning);
								checkDone = true;
							}
						}
					}
					else
					{
						// When several controls are missing, the later assignments win, so REF_Z
						// is logged over BOTTOM_ELEVATION, which is logged over DEPTH.
						string controlName = "unknow";

						if (depthControl == null)
						{
							controlName = "DEPTH";
						}

						if (botEleControl == null)
						{
							controlName = "BOTTOM_ELEVATION";
						}

						if (refControl == null)
						{
							controlName = "REF_Z";
						}

						logger.WarnFormat(Resources.norlavan00004msg, "Record Checking", controlName, "WW_PO_SC_SPEC_CONSTR");
					}

					// unique designation name
					Autodesk.Map.IM.Forms.DialogControls.Control designationControl = Dialog.Controls.Item("DESIGNATION");

					if (designationControl != null)
					{
						// Checks the designation against the other records of this feature class,
						// excluding the current fid, and reports through the same warning
						// callback.
						UniqueDesignationChecker.CheckIsUniqueDesignationName(designationControl, Dialog.Record.Fid(),
							e.AddWarning, Dialog.Connection, Dialog.FeatureClass, false);
					}

					// The equipment, section and maintenance tree views are filled for the current
					// fid on every record check, whatever the height checks found.
					long fid = Dialog.Record.Fid();

					// equipmentTreeView
					EquipmentsTreeviewHelper.InitializeTreeview(Dialog, fid);

					// treeview
					SectionsTreeviewHelper.InitializeTreeview(Dialog, fid);

					// maintenance treeview
					MaintenaceTreeviewHelper.InitializeTreeview(Dialog, fid, false);
				}
				catch
				{
					// Any exception in the checks is logged by feature class name; warnings added
					// before it remain, and later steps such as the tree views are skipped.
					logger.ErrorFormat(Resources.norlavan00100msg, "WW_PO_SC_SPEC_CONSTR");
				}
			}
		}
		#endregion

		#region ButtonActionsCreateCover
		private void btnCreateCover_Click(object sender, EventArgs e)
		{
			// Creates a cover equipment for the record shown in the dialog, passing the document
			// name along.
			equipmentHandler.CreateEquipment(Dialog, EquipmentCreateType.Cover, true, logger,
				Document.Name);
		}
		#endregion

		#region Calculation Menu & Buttons
		/// <summary>
		/// Compute the reference height measured from top
		/// </summary> 
		private void mnuItemCalcRefZ_Click(object sender, MenuItemClickEventArgs e)
		{
			CalculationsSpecConstr(sender, e, PointsCalculateMethods.TopHeight, false);
		}

		/// <summary>
		/// Compute the depth of construction
		/// </summary> 
		private void mnuItemCalcDepth_Click(object sender, MenuItemClickEventArgs e)
		{
			CalculationsSpecConstr(sender, e, PointsCalculateMethods.Depth, false);
		}

		/// <summary>
		/// Compute bottom height 
		/// </summary> 
		private void mnuItemCalcBotEle_Click(object sender, MenuItemClickEventArgs e)
		{
			CalculationsSpecConstr(sender, e, PointsCalculateMethods.BottomHeight, false);
		}

		/// <summary>
		/// Compute with settings from Button
		/// </summary> 
		private void btnCalcSpecConstr_Click(object sender, EventArgs e)
		{
			// Casts the configured default to a calculation method and always works on the current
			// record only. The -1 default never reaches here because Load leaves the button
			// disabled.
			CalculationsSpecConstr(sender, e, (PointsCalculateMethods)wwSettings.CalcPointsDefault, true);
		}                
		#endregion        

		#region Show sections
		/// <summary>
		/// Show sections charge in and insert into highlight table and rubber band success
		/// </summary> 
		private void btnShowSectionsIn_Click(object sender, System.EventArgs e)
		{
			showRelatedSections.showSections(sender, e, SelectRelatedSections.In, Dialog);
		}

		/// <summary>
		/// Show sections charge out and insert into highlight table and rubber band success
		/// </summary> 
		private void btnShowSectionsOut_Click(object sender, System.EventArgs e)
		{
			showRelatedSections.showSections(sender, e, SelectRelatedSections.Out, Dialog);
		}
		#endregion

		#region Functions of Calculation Menu     
		// ---------------------------------------------------
		// --------- general Calculation Function  -----------
		// ---------------------------------------------------

		/// <summary>
		/// Calculate result
		/// </summary> 
		private void CalculationsSpecConstr(object sender, System.EventArgs e, PointsCalculateMethods method, bool singleExecute)
		{
			// Manages successful and error outputs prepared by the controller
			var MultiExeHandler = new MultiExecutionHandler(true,true);

			// -- check document --
			if (Application.Documents.Active == null)
			{
				// Without an active document nothing can be calculated, so the user is told and
				// the method returns before any record is touched.
				logger.Error( Resources.norlavan00001msg);
				Application.MessageBox(Resources.norlavan00001msg, Resources.genModulName);
				return;
			}

			if (Dialog.Record.Count < 1)
			{
				return;
			}

			long[] selectedFids;
			
			// With several records from a menu item, the user chooses between all records in the
			// filter and the current one; cancelling aborts without changes.
			if (!singleExecute && Dialog.Record.Count > 1)
			{
				var multiExecutionDialog = new MultiExecutionDialog(Dialog.Record.Count, Resources.SpecConstrDialogPluginSpecialConstructionCalculationDialogTitle);

				if (multiExecutionDialog.ShowDialog() == DialogResult.OK)
				{
					if (multiExecutionDialog.AllInFilter)
					{
						selectedFids = Dialog.Record.Fids;
					}
					else
					{
						selectedFids = new long[1] { Dialog.Record.Fid() };
					}
				}
				else
				{
				    return;
				}
			}
			else
			{
				// A single-record run switches the handler to its no-message mode and works only
				// on the current fid.
				MultiExeHandler.SetNoMessage();
				selectedFids = new long[1] { Dialog.Record.Fid() };
			}

			// The feature class is fetched by fixed name, not taken from the dialog, so features
			// are read and saved in WW_PO_SC_SPEC_CONSTR.
			var featureClass = Document.Connection.FeatureClasses["WW_PO_SC_SPEC_CONSTR"];

			try
			{
				bool showProgressBar = false;
				int progressOffset = 0;

				// A progress bar is shown only for more than one fid; with 5 fids it advances 1,
				// 2, 3, 4, 5 before each feature is processed.
				if (selectedFids.Length > 1)
				{
					MultiExeHandler.RunProgressBar(Resources.SpecConstrDialogPluginCalculatingSpecialConstructionProgressbarText, selectedFids.Length);
					showProgressBar = true;
				}

				foreach (var fid in selectedFids)
				{
					if (showProgressBar)
					{
						progressOffset++;
						MultiExeHandler.SetProgressBarValue(progressOffset);
					}

					var feature = featureClass.GetFeature(fid);

					// A fid with no feature is recorded as an error and the loop moves on to the
					// next one.
					if (feature == null)
					{
						MultiExeHandler.AddError(fid, Resources.ErrorMessageRecordNotFound);
					}
					else
					{
						// Only features whose calculation reports success are saved; failures have
						// already been added to the handler.
						if (CalculateResult(method, ref feature, ref MultiExeHandler))
						{
							featureClass.UpdateFeature(ref feature);
						}
					}
				}
			}
			catch (Autodesk.Map.IM.Exception.DbException.RootJobIsReadOnlyException ex)
			{
				Application.MessageBox(ex.Message, Resources.genModulName, MessageBoxIcon.Error);
			}
			catch (Autodesk.Map.IM.Exception.DbException.JobIsReadOnlyException ex)
			{
				Application.MessageBox(ex.Message, Resources.genModulName, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				Dialog.ApplicationObject.MessageBox(ex.Message, Resources.genModulName, MessageBoxIcon.Error);
			}
			finally
			{
				// Runs after success or any caught error: the handler reports what it collected,
				// then the dialog is refreshed and reactivated so saved values show.
				MultiExeHandler.Finish(Application, Resources.genModulName);
				Dialog.Refresh();
				Dialog.Activate();
			}
		}

		/// <summary>
		/// Calculate result 
		/// </summary> 
		private bool CalculateResult(PointsCalculateMethods method, ref Autodesk.Map.IM.Data.Feature rec, ref MultiExecutionHandler multiExeHandler)
		{
			// -- variables --
			double resultValue = -1;
			// Stays false unless a result is written, so a result of -1 or zero returns false
			// without adding any error entry.
			bool success = false;
			Document doc = Application.Documents.Active;

			try
			{
				switch (method)
				{
					case PointsCalculateMethods.BottomHeight:

						// Calculate from top height and save new values....
						resultValue = ((ICalculateBottomValue)new HeightCalculations()).Calculate(rec.Attributes["REF_Z"].ValueDouble, rec.Attributes["DEPTH"].ValueDouble);
						// A result of -1 or zero is treated as no result, and BOTTOM_ELEVATION
						// keeps its old value.
						if (resultValue != -1 && !resultValue.EqualsZero())
						{
							rec.Attributes["BOTTOM_ELEVATION"].Value = resultValue;
							success = true;
						}

						break;
					case PointsCalculateMethods.TopHeight:

						// Calculate from bootom height and save new values....
						resultValue = ((ICalculateTopValue)new HeightCalculations()).Calculate(rec.Attributes["BOTTOM_ELEVATION"].ValueDouble, rec.Attributes["DEPTH"].ValueDouble);
						// The same -1 or zero rule applies, leaving REF_Z unchanged.
						if (resultValue != -1 && !resultValue.EqualsZero())
						{
							rec.Attributes["REF_Z"].Value = resultValue;
							success = true;
						}

						break;
					case PointsCalculateMethods.Depth:

						// Calculate from bootom and top height and save new values....
						resultValue = ((ICalculateDepth)new HeightCalculations()).Calculate(rec.Attributes["REF_Z"].ValueDouble, rec.Attributes["BOTTOM_ELEVATION"].ValueDouble);
						// The same -1 or zero rule applies, leaving DEPTH unchanged.
						if (resultValue != -1 && !resultValue.EqualsZero())
						{
							rec.Attributes["DEPTH"].Value = resultValue;
							success = true;
						}

						break;
					default:
						success = false;
						// An unknown method, such as a cast settings value outside the enum,
						// throws here; the general catch below records it as an error for this
						// fid.
						throw new ArgumentException(Resources.SpecConstrDialogPluginPointsCalculateMethodsIsInvalidException);
				}
			}
			catch (DivideByZeroException)
			{
				// Division by zero from the height calculation gets its own message instead of the
				// exception text.
				multiExeHandler.AddError(rec.FID, Resources.ErrorMessageDivideByZeroException);
				return false;
			}
			catch (Exception ex)
			{
				multiExeHandler.AddError(rec.FID, ex.Message);
				return false;
			}

			return success;
		}
		#endregion

		#region OID
		/// <summary>
		/// With several records, all fids in the dialog are used without asking; a single record
		/// sets the single-execution flag passed to the helper.
		/// </summary>
		private void btnCreateOIDNode_Click(object sender, System.EventArgs e)
		{
			long[] fids;
			bool singleExecution = false;

			if (Dialog.Record.Count < 1)
			{
				return;
			}

			if (Dialog.Record.Count > 1)
			{
				fids = Dialog.Record.Fids;
			}
			else
			{
				fids = new long[1] { Dialog.Record.Fid() };
				singleExecution = true;
			}

			var createOIDNode = new CreateOIDNodeHelper(Document);
			createOIDNode.CreateAndUpdateFeature(fids, singleExecution, Dialog.FeatureClass);
			// Refreshes the dialog so values written by the helper are shown.
			Dialog.Refresh();
		}
		#endregion
	}     
}
