/*
 * Adds point spreading to a fitting dialog. For each chosen fitting record it finds the fitting's
 * single point geometry, collects the other water points within a snap radius, and writes a moved
 * copy of each one into the plan feature class for either the WP or the UP plan. The constructor
 * wires the load, record-checking and mode-change handlers to a site-selection control and a
 * coordinate control. OnInitMenu adds a spread submenu whose two items both go through spreadPoint
 * with a plan type. spreadPoint uses GetUtilityFeaturePoint, GetSnapRadiusPoints and
 * SearchGenObject, inserting a plan row by SQL when none exists and then searching again to get
 * its FID. Per-record problems are gathered and reported in one message at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Utilities;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Forms;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Water.Controls;
using BELDERIX.IM.CH.Water.Forms;
using BELDERIX.IM.CH.Water.Functions;
using BELDERIX.IM.CH.Water.Properties;
using log4net;
using CoordinatePair = BELDERIX.IM.API.CoordHelper.CoordinatePair;
using CoordinatePairCalculator = BELDERIX.IM.API.CoordHelper.CoordinatePairCalculator;

namespace BELDERIX.IM.CH.Water.DialogPlugIns;

public class ArmatureDialogPlugIn : DialogPlugIn
{
	private ILog logger;

	private bool isMapConnected;

	/// <summary>
	/// Same utility name that GetSnapRadiusPoints looks up as a literal.
	/// </summary>
	internal const string UtilityName = "WASSER";

	private SiteSelectControl siteSelect;

	private DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;

	public Autodesk.Map.IM.Forms.MenuItem mnuWASpread = new Autodesk.Map.IM.Forms.MenuItem();

	public Autodesk.Map.IM.Forms.MenuItem mnuWASpreadWP = new Autodesk.Map.IM.Forms.MenuItem();

	public Autodesk.Map.IM.Forms.MenuItem mnuSeperator = new Autodesk.Map.IM.Forms.MenuItem();

	public Autodesk.Map.IM.Forms.MenuItem mnuWASpreadUP = new Autodesk.Map.IM.Forms.MenuItem();

	public ArmatureDialogPlugIn()
	{
		if (Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning == Autodesk.Map.IM.Config.Product.Map)
		{
			isMapConnected = true;
		}
		siteSelect = new SiteSelectControl(this);
		// Coordinates are read from the WA_POINT class, which is linked to the dialog's feature
		// through the FID_ATTR and FID columns.
		dialogPlugInCoordinatesExtension = new DialogPlugInCoordinatesExtension(this, "WA_POINT", "FID_ATTR", "FID");
		base.RecordChecking += ArmatureDialogPlugIn_RecordChecking;
		base.Load += ArmatureDialogPlugin_Load;
		base.ModeChanged += ArmatureDialogPlugin_ModeChanging;
	}

	public sealed override bool LicenseAvailable()
	{
		Assembly assembly = GetType().Assembly;
		string product = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault()!.Product;
		// If the product is not registered, ?. gives a null title, and that null is passed on to
		// the license activation.
		string productTitle = ProductManager.GetInstance().GetProductByName(product)?.Title;
		return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Resources.genModulName, false, false);
	}

	private void ArmatureDialogPlugin_Load(object sender, EventArgs e)
	{
		// The logger is only created here, so it stays null until the dialog has loaded.
		logger = LogManager.GetLogger(GetType());
		siteSelect.InitControls();
		dialogPlugInCoordinatesExtension.InitControls();
	}

	public override void OnInitMenu(object sender, MenuEventArgs e)
	{
		base.OnInitMenu(sender, e);
		isMapConnected = true;
		if (isMapConnected)
		{
			e.Menu.MenuItems.Add(mnuWASpread, Resources.DialogPlugin_AR_mnuSpread);
			mnuWASpread.MenuItems.Add(mnuWASpreadWP, Resources.DialogPlugin_AR_mnuSpreadWP);
			// The "-" caption puts a separator between the WP and UP items.
			mnuWASpread.MenuItems.Add(mnuSeperator, "-");
			mnuWASpread.MenuItems.Add(mnuWASpreadUP, Resources.DialogPlugin_AR_mnuSpreadUP);
			mnuWASpreadWP.Click += mnuWASpreadWP_Click;
			mnuWASpreadUP.Click += mnuWASpreadUP_Click;
		}
	}

	private void ArmatureDialogPlugin_ModeChanging(object sender, EventArgs e)
	{
		siteSelect.ModeChange();
	}

	private void ArmatureDialogPlugIn_RecordChecking(object sender, RecordCheckingEventArgs e)
	{
		siteSelect.ReloadLabel();
		dialogPlugInCoordinatesExtension.ReloadLabel();
	}

	private void mnuWASpreadWP_Click(object sender, MenuItemClickEventArgs e)
	{
		// Spreading writes into the active document, so without one the user is only shown a
		// message.
		if (base.Application.Documents.Active == null)
		{
			ShowOpenFeatureFirstMessage();
		}
		else
		{
			spreadPoint(GENplanType.WP);
		}
	}

	private void ShowOpenFeatureFirstMessage()
	{
		base.Application.MessageBox(Resources.GenOpenFeatureFirstMessage, Resources.ArmatureDialogPluginOpenFeatureFirstTitle);
	}

	private void mnuWASpreadUP_Click(object sender, MenuItemClickEventArgs e)
	{
		if (base.Application.Documents.Active == null)
		{
			ShowOpenFeatureFirstMessage();
		}
		else
		{
			spreadPoint(GENplanType.UP);
		}
	}

	/// <summary>
	/// Returns true only when f belongs to an attribute feature class, a utility class is found for
	/// it, exactly one utility feature is linked, and that feature's geometry row has a geometry.
	/// On every false path uFeat is null.
	/// </summary>
	private bool GetUtilityFeaturePoint(Feature f, out UtilityFeature uFeat)
	{
		uFeat = null;
		if (f.FeatureClass.Type != FeatureClassType.Attribute)
		{
			return false;
		}
		UtilityFeatureClass instance = UtilityFeatureClassFactory.GetInstance(f);
		if (instance == null)
		{
			return false;
		}
		UtilityFeature[] utilityFeatures = instance.GetUtilityFeatures(f).ToArray();
		if (utilityFeatures.Length == 1)
		{
			uFeat = utilityFeatures[0];
			if (((Row)uFeat.GeomFeature).Geometry == null)
			{
				uFeat = null;
				return false;
			}
			return true;
		}
		return false;
	}

	private void spreadPoint(GENplanType planType)
	{
		// The settings check must pass first, because SnapRadius and SpreadDistance from the same
		// object drive the search and the move below.
		SpreadFunctions spreadFunctions = new SpreadFunctions(base.Document);
		if (!spreadFunctions.checkSettingsOK())
		{
			MessageBox.Show(Resources.spreadSettingsNOK, Resources.genModulName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return;
		}
		FeatureClass planGenP;
		if (planType.Equals(GENplanType.UP))
		{
			planGenP = base.Document.Connection.FeatureClasses["WA_GEN_UP_P"];
		}
		else if (planType.Equals(GENplanType.WP))
		{
			planGenP = base.Document.Connection.FeatureClasses["WA_GEN_WP_P"];
		}
		else
		{
			planGenP = null;
		}
		// An unknown plan type returns here, before the try, so the dialog is not refreshed.
		if (planGenP == null)
		{
			return;
		}
		try
		{
			if (base.Dialog.Record.Count < 1)
			{
				return;
			}
			// With several records the user is asked whether to spread all filtered records, and
			// No is the default. No, or a single record, processes only the current record; for
			// example, three records and No gives one fid.
			DialogResult dialogResult = ((base.Dialog.Record.Count <= 1) ? DialogResult.OK : MessageBox.Show(Resources.ArmatureDialogPluginFilterSpreadFilteredRecords, Resources.genModulName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2));
			long[] fids = ((dialogResult == DialogResult.Yes) ? base.Dialog.Record.Fids : new long[1] { base.Dialog.Record.Fid() });
			// Each fid is looked up in WA_PO_AR_ARMATURE. A missing feature or a disallowed
			// ID_TYPE adds an error and skips that fid.
			FeatureClass armatureClass = base.Document.Connection.FeatureClasses["WA_PO_AR_ARMATURE"];
			List<string> errors = new List<string>();
			for (int i = 0; i < fids.Length; i++)
			{
				long fid = fids[i];
				Feature feature = armatureClass.GetFeature(fid);
				if (feature == null)
				{
					errors.Add(string.Format(Resources.DialogPlugin_AR_ErrorNoRecord, fid));
					continue;
				}
				if (!spreadFunctions.checkAllowedArmature(feature.Attributes["ID_TYPE"].ValueInt))
				{
					errors.Add(string.Format(Resources.DialogPlugin_AR_ErrorFalseType, fid));
					continue;
				}
				try
				{
					FeatureClass valveClass = base.Document.Connection.FeatureClasses["WA_PO_VA_VALVE"];
					FeatureClass pointClass = base.Document.Connection.FeatureClasses["WA_POINT"];
					_ = valveClass.ID;
					_ = pointClass.ID;
					// These skip the current fitting and continue with the remaining ones.
					if (!GetUtilityFeaturePoint(feature, out var uFeat))
					{
						continue;
					}
					Autodesk.Map.IM.Graphic.Point fittingPoint = ((Row)uFeat.GeomFeature).Geometry as Autodesk.Map.IM.Graphic.Point;
					CoordinatePair orgPosition = new CoordinatePair(1L, fittingPoint.X, fittingPoint.Y);
					// The fitting's own geometry feature is removed from the result, so only
					// neighbouring points are spread.
					if (!GetSnapRadiusPoints(fittingPoint, uFeat.GeomFeature, spreadFunctions.SnapRadius, out var nearbyPoints))
					{
						continue;
					}
					foreach (Feature nearbyPoint in nearbyPoints)
					{
						long classId = nearbyPoint.FeatureClass.ID;
						long fID = nearbyPoint.FID;
						// The first parent's TID and FID identify the attribute feature that owns
						// the point, and they are the key for the plan row.
						long tID = nearbyPoint.ParentFeatures.TIDs.First();
						long fAttrFID = nearbyPoint.ParentFeatures.FIDs.First();
						Autodesk.Map.IM.Graphic.Point nearbyGeometry = ((Row)nearbyPoint).Geometry as Autodesk.Map.IM.Graphic.Point;
						CoordinatePair orgValve = new CoordinatePair(2L, nearbyGeometry.X, nearbyGeometry.Y);
						// The new position is computed by this calculator from the fitting and
						// point coordinates together with SpreadDistance.
						CoordinatePairCalculator coordinatePairCalculator = new CoordinatePairCalculator(orgPosition, orgValve);
						// When no plan row exists yet, one is inserted that links the attribute
						// feature and the geometry feature, and the search is run again to get its
						// FID. If that search still does not find exactly one row, newFID stays 0.
						if (!SearchGenObject(fAttrFID, tID, planGenP, out var newFID))
						{
							Autodesk.Map.IM.Data.Provider.Command command = new Autodesk.Map.IM.Data.Provider.Command($"INSERT INTO {planGenP.Name} (FID_ATTR, F_CLASS_ID_ATTR, FID_GEOM, F_CLASS_ID_GEOM) values ({fAttrFID}, {tID}, {fID}, {classId})", base.Document.Connection);
							command.ExecuteNonQuery();
							SearchGenObject(fAttrFID, tID, planGenP, out newFID);
						}
						Feature genFeature = planGenP.GetFeature(newFID);
						// A missing plan feature ends the whole run: the remaining points and
						// fittings and the summary are skipped, though the finally block still
						// refreshes the dialog.
						if (genFeature == null)
						{
							return;
						}
						CoordinatePair newPosition = coordinatePairCalculator.CalculateNewPosition(orgValve, spreadFunctions.SpreadDistance);
						((Row)genFeature).Geometry = new Autodesk.Map.IM.Graphic.Point(newPosition.CoordX, newPosition.CoordY);
						((Row)genFeature).Attributes["ORIENTATION"].Value = ((Row)nearbyPoint).Attributes["ORIENTATION"].Value;
						// Saves the moved geometry together with the orientation copied from the
						// source point.
						planGenP.UpdateFeature(ref genFeature);
					}
				}
				catch (Autodesk.Map.IM.Exception.DbException.RootJobIsReadOnlyException ex)
				{
					base.Application.MessageBox(string.Format("{0}\n{1}", Resources.genErrorTitle, ex.Message), Resources.genModulName, MessageBoxIcon.Hand);
				}
				catch (Autodesk.Map.IM.Exception.DbException.JobIsReadOnlyException ex)
				{
					base.Application.MessageBox(string.Format("{0}\n{1}", Resources.genErrorTitle, ex.Message), Resources.genModulName, MessageBoxIcon.Hand);
				}
				catch
				{
					base.Application.MessageBox(string.Format("{0}\n{1}", Resources.genErrorTitle, Resources.genErrorOperationFailed), Resources.genModulName, MessageBoxIcon.Hand);
				}
			}
			// The summary has four tiers: no errors gives success, one error is shown inline, two
			// to five are listed, and more than five only gives a count, so seven errors report
			// "7".
			if (errors.Count == 0)
			{
				base.Application.MessageBox(Resources.DialogPlugin_AR_FunctionSuccess, Resources.genModulName, MessageBoxIcon.Asterisk);
			}
			else if (errors.Count == 1)
			{
				base.Application.MessageBox(string.Format("{0}\n{1}", Resources.DialogPlugin_AR_FunctionWithError, errors.First()), Resources.genModulName, MessageBoxIcon.Hand);
			}
			else if (errors.Count <= 5)
			{
				string message = Resources.DialogPlugin_AR_FunctionWithErrors;
				foreach (string error in errors)
				{
					message = message + "\n" + error;
				}
				base.Application.MessageBox(message, Resources.genModulName, MessageBoxIcon.Hand);
			}
			else
			{
				base.Application.MessageBox(string.Format(Resources.DialogPlugin_AR_FunctionWithCountErrors, errors.Count.ToString()), Resources.genModulName, MessageBoxIcon.Hand);
			}
		}
		catch
		{
			base.Application.MessageBox(string.Format("{0}\n{1}", Resources.genErrorTitle, Resources.genErrorOperationFailed), Resources.genModulName, MessageBoxIcon.Hand);
		}
		finally
		{
			// Runs after the early returns inside the try as well, so the dialog always shows the
			// updated records.
			base.Dialog.Refresh();
			base.Dialog.Activate();
		}
	}

	/// <summary>
	/// Returns true only when exactly one row matches both FID_ATTR and F_CLASS_ID_ATTR. No match
	/// or several matches give false with newFID set to 0.
	/// </summary>
	private bool SearchGenObject(long fAttrFID, long fAttrClassID, FeatureClass fcGen, out long newFID)
	{
		newFID = 0L;
		string query = "FID_ATTR = " + fAttrFID + " and F_CLASS_ID_ATTR = " + fAttrClassID;
		FeatureList featureList = fcGen.GetFeatures(query);
		if (featureList.Count == 0)
		{
			return false;
		}
		if (featureList.Count == 1)
		{
			newFID = featureList.First().FID;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Searches the WASSER utility's point class for features with geometry within snapRadius of
	/// the point. Returns false when the utility is missing or nothing is found. A list holding
	/// only featureToRemove returns true but empty, so the caller's loop simply does nothing.
	/// </summary>
	private bool GetSnapRadiusPoints(Autodesk.Map.IM.Graphic.Point point, Feature featureToRemove, double snapRadius, out FeatureList list)
	{
		list = null;
		Autodesk.Map.IM.Data.Utility utility = base.Document.Connection.Utilities["WASSER"];
		if (utility == null)
		{
			return false;
		}
		list = utility.PointFeatureClass.GetFeatures(hasGeometry: true, point, snapRadius);
		if (list.Count == 0)
		{
			return false;
		}
		list.Remove(featureToRemove);
		return true;
	}
}
