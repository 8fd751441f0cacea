/*
 * A dialog plug-in for LM_OW_PROPERTY that adds a context menu for setting and removing the
 * property's EGRID. OnInitMenu attaches one submenu with a change entry and a delete entry to the
 * dialog menu. Both handlers reload the current record by FID and look at the three fields
 * EGRIS_EGRID, EGRIS_EGRID_PREFIX and EGRIS_EGRID_COUNTER. A change is allowed only when all three
 * are empty, and a delete only when all three are filled. Each handler saves through UpdateFeature
 * and then refreshes the dialog.
 */
using System;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using DbExcp = Autodesk.Map.IM.Exception.DbException;
using BELDERIX.LM.BE.Kantonskit.Properties;
using Autodesk.Map.IM.Config;

namespace BELDERIX.LM.BE.DialogPlugins
{
	public class LmOwPropertyEGRID : DialogPlugIn
	{
		/// <summary>
		/// The menu items are fields, so each rebuild of the menu adds the same item objects again.
		/// </summary>
		public MenuItem mnuKKEgris = new MenuItem();
		public MenuItem mnuKKchangeEgris = new MenuItem();
		public MenuItem mnuSeperator = new MenuItem();
		public MenuItem mnuKKdeleteEgris = new MenuItem();

		/// <summary>
		/// Ergänzt das Kontextmenü des Dialogs um die Menüpunkte
		/// zum Erfassen und Löschen des EGRID.
		/// </summary>
		public override void OnInitMenu(object sender, MenuEventArgs e)
		{
			base.OnInitMenu(sender, e);

			e.Menu.MenuItems.Add(mnuKKEgris, Resources.OwDialog_mnuKKEgris);
			mnuKKEgris.MenuItems.Add(mnuKKchangeEgris, Resources.OwDialog_mnuKKchangeEgris);
			mnuKKEgris.MenuItems.Add(mnuSeperator, "-");
			mnuKKEgris.MenuItems.Add(mnuKKdeleteEgris, Resources.OwDialog_mnuKKdeleteEgris);
			
			//
			// Menus plugin routines
			//
			mnuKKchangeEgris.Click -= new MenuItemClickEventHandler(mnuKKchangeEgris_Click);
			// Removing the handler before adding it keeps exactly one handler per item when
			// OnInitMenu runs several times.
			mnuKKchangeEgris.Click += new MenuItemClickEventHandler(mnuKKchangeEgris_Click);
			mnuKKdeleteEgris.Click -= new MenuItemClickEventHandler(mnuKKdeleteEgris_Click);
			mnuKKdeleteEgris.Click += new MenuItemClickEventHandler(mnuKKdeleteEgris_Click);
		}

		/// <summary>
		/// Errors while fetching the class or record reach the outer catch (norlavan00006), while
		/// errors during the check and save reach the inner catches.
		/// </summary>
		private void mnuKKdeleteEgris_Click(object sender, MenuItemClickEventArgs e)
		{
			if (Application.Documents.Active == null)
			{
				Application.MessageBox(Resources.norlavan00001msg, Resources.genModulName);
				return;
			}
			try
			{
				Autodesk.Map.IM.Data.FeatureClass featclass = Document.Connection.FeatureClasses["LM_OW_PROPERTY"];
				Autodesk.Map.IM.Data.Feature currentFeature = featclass.GetFeature(Dialog.Record.Fid());
				if (currentFeature == null)
				{
					Application.MessageBox(Resources.norlavan00002msg, Resources.genModulName, System.Windows.Forms.MessageBoxIcon.Error);
					return;
				}
				try
				{
					// An EGRID with empty prefix and counter is refused here and stays in place.
					if (!(currentFeature.Attributes["EGRIS_EGRID"].Value == null) && String.IsNullOrEmpty(currentFeature.Attributes["EGRIS_EGRID_PREFIX"].ValueString) && String.IsNullOrEmpty(currentFeature.Attributes["EGRIS_EGRID_COUNTER"].ValueString))
					{
						Application.MessageBox(Resources.DlgOwPropertyEGRIDMsgNotDeleteExternEgrid, Resources.DlgOwPropertyEGRIDMsgMessageTitle, System.Windows.Forms.MessageBoxIcon.Error);
					}
					else if (!String.IsNullOrEmpty(currentFeature.Attributes["EGRIS_EGRID"].ValueString) && !String.IsNullOrEmpty(currentFeature.Attributes["EGRIS_EGRID_PREFIX"].ValueString) && !String.IsNullOrEmpty(currentFeature.Attributes["EGRIS_EGRID_COUNTER"].ValueString))
					{
						currentFeature.Attributes["EGRIS_EGRID"].Value = null;
						currentFeature.Attributes["EGRIS_EGRID_PREFIX"].Value = null;
						currentFeature.Attributes["EGRIS_EGRID_COUNTER"].Value = null;
						featclass.UpdateFeature(ref currentFeature);
						Application.MessageBox(Resources.DlgPlugInEGRIDInputEgridSuccessRemove, Resources.DlgOwPropertyEGRIDMsgSuccesTitle, System.Windows.Forms.MessageBoxIcon.Information);
					}
					else
					{
						// Every other mix of filled and empty fields is refused with the
						// wrong-count message, and nothing is saved.
						Application.MessageBox(Resources.DlgOwPropertyEGRIDMsgWrongCountOfParameter, Resources.DlgOwPropertyEGRIDMsgMessageTitle, System.Windows.Forms.MessageBoxIcon.Error);
					}
					Dialog.Refresh();
					Dialog.Activate();
				}
				catch (Autodesk.Map.IM.Exception.DbException.RootJobIsReadOnlyException ex)
				{
					Application.MessageBox(ex.Message, "Hopperla...", System.Windows.Forms.MessageBoxIcon.Error);
				}
				catch (Autodesk.Map.IM.Exception.DbException.JobIsReadOnlyException ex)
				{
					Application.MessageBox(ex.Message, "Hopperla...", System.Windows.Forms.MessageBoxIcon.Error);
				}
				catch
				{
					Application.MessageBox(Resources.norlavan00003msg, Resources.genModulName, System.Windows.Forms.MessageBoxIcon.Error);
				}
			}
			catch
			{
				Application.MessageBox(Resources.norlavan00006msg, "Hopperla...", System.Windows.Forms.MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// The same two levels of try apply as in the delete handler, with the same messages.
		/// </summary>
		private void mnuKKchangeEgris_Click(object sender, MenuItemClickEventArgs e)
		{
			if (Application.Documents.Active == null)
			{
				Application.MessageBox(Resources.norlavan00001msg, Resources.genModulName);
				return;
			}
			try
			{
				Autodesk.Map.IM.Data.FeatureClass featclass = Document.Connection.FeatureClasses["LM_OW_PROPERTY"];
				Autodesk.Map.IM.Data.Feature currentFeature = featclass.GetFeature(Dialog.Record.Fid());
				if (currentFeature == null)
				{
					Application.MessageBox(Resources.norlavan00002msg, Resources.genModulName, System.Windows.Forms.MessageBoxIcon.Error);
					return;
				}
				try
				{
					// A new EGRID is entered only when all three fields are empty; if any one is
					// filled, the wrong-count message is shown instead.
					if (String.IsNullOrEmpty(currentFeature.Attributes["EGRIS_EGRID"].ValueString) && String.IsNullOrEmpty(currentFeature.Attributes["EGRIS_EGRID_PREFIX"].ValueString) && String.IsNullOrEmpty(currentFeature.Attributes["EGRIS_EGRID_COUNTER"].ValueString))
					{
						DialogPlugInEGRIDInput dialogIMInptEgr = new DialogPlugInEGRIDInput();
						// The input dialog is modal; Cancel or an EGRID that is not marked as
						// valid leaves the record unchanged.
						if (dialogIMInptEgr.ShowDialog() == System.Windows.Forms.DialogResult.OK)
						{
							if (dialogIMInptEgr.EgridIsOk)
							{
								// Only EGRIS_EGRID is written; prefix and counter stay empty.
								currentFeature.Attributes["EGRIS_EGRID"].Value = dialogIMInptEgr.Egrid;
								featclass.UpdateFeature(ref currentFeature);
								Application.MessageBox(Resources.DlgOwPropertyEGRIDMsgEgridSuccessSave, Resources.DlgOwPropertyEGRIDMsgSuccesTitle, System.Windows.Forms.MessageBoxIcon.Information);
							}
							else
							{
								Dialog.Refresh();
							}
							Dialog.Refresh();
						}
						else
						{
							Dialog.Refresh();
						}
					}
					else
					{
						Application.MessageBox(Resources.DlgOwPropertyEGRIDMsgWrongCountOfParameter, Resources.DlgOwPropertyEGRIDMsgMessageTitle, System.Windows.Forms.MessageBoxIcon.Error);
					}
					// Runs after every branch that does not throw, so the dialog shows what the
					// database now holds.
					Dialog.Refresh();
					Dialog.Activate();
				}
				catch (Autodesk.Map.IM.Exception.DbException.RootJobIsReadOnlyException ex)
				{
					Application.MessageBox(ex.Message, "Hopperla...", System.Windows.Forms.MessageBoxIcon.Error);
				}
				catch (Autodesk.Map.IM.Exception.DbException.JobIsReadOnlyException ex)
				{
					Application.MessageBox(ex.Message, "Hopperla...", System.Windows.Forms.MessageBoxIcon.Error);
				}
				catch
				{
					Application.MessageBox(Resources.norlavan00003msg, Resources.genModulName, System.Windows.Forms.MessageBoxIcon.Error);
				}
			}
			catch
			{
				Application.MessageBox(Resources.norlavan00006msg, "Hopperla...", System.Windows.Forms.MessageBoxIcon.Error);
			}
		}
	}
}
