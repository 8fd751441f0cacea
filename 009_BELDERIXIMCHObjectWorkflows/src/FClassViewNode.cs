/*
 * Shows one feature class as a node in a workflow structure tree and lets the user manage that
 * class's features from a context menu: create, digitize, import from drawing entities, attach
 * existing, delete, highlight, select, and pick a reference row. The node never holds a feature
 * itself; it gathers features, checks and deletions from its child nodes. The menu is built once
 * in the constructor, with item visibility fixed by the kind of feature class, and enabled states
 * and check marks are recomputed each time it opens. Every path that creates or attaches features
 * ends in HandleNewCreatedFeatures, which writes the relation column on the child or the parent
 * feature and then rebuilds the subtree through StructureNode.BuildTreeView.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Reference;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.ImageResources.Desktop;
using Autodesk.Map.IM.Map;
using Autodesk.Map.IM.Map.MapLogic;
using Autodesk.Map.IM.Map.PromptResults;
using BELDERIX.IM.CH.ObjectWorkflows.Properties;
using BELDERIX.IM.CH.ObjectWorkflows.FeatureChecks;
using System.Collections.Generic;

namespace BELDERIX.IM.CH.ObjectWorkflows
{
	/// <summary>
	/// Tree node for a feature class; child nodes are expected to be BaseViewNode instances,
	/// because every loop over Nodes casts to that type.
	/// </summary>
	public sealed class FClassViewNode : BaseViewNode
	{
		/// <summary>
		/// Gives access to the map, the class dialogs and the connection's reference rows; it must
		/// be set before BuildContextMnu runs, because that method reads the reference rows.
		/// </summary>
		private Document document;

		/// <summary>
		/// Initialisierung des Objektes.
		/// </summary>
		/// <param name="structurenode"></param>
		/// <param name="doc"></param>
		/// <param name="imagekey"></param>
		public FClassViewNode(WfStructureNode structurenode, Document doc, string imagekey)
			: base(structurenode)
		{
			ImageKey = imagekey;
			SelectedImageKey = imagekey;
			// StructureNode is set by the base constructor, so the caption is available here.
			Text = StructureNode.FeatureClass.Caption;
			document = doc;
			// The strip must exist before BuildContextMnu adds items to it.
			ContextMenuStrip = new ContextMenuStrip();
			BuildContextMnu();
		}

		/// <summary>
		/// Is it a feature?
		/// </summary>
		public override bool IsFeature
		{
			// A class node is never a feature, so a child of this node sees no parent feature
			// through GetParentFeature.
			get { return false; }
		}

		/// <summary>
		/// Delete the features of the child nodes, if these child nodes are features.
		/// </summary>
		/// <returns>true, if the delete procedure doesn't cause problems</returns>
		public override bool DeleteFeatures()
		{
			// The check runs before any child is touched, so a read-only class deletes nothing and
			// shows a warning.
			if (!StructureNode.FeatureClass.ModifiableInSelectedJob)
			{
				MessageBox.Show(
					string.Format(Resources.FeatureClassNotModifiable, StructureNode.FeatureClass.Caption),
					Resources.DeleteFeatures, MessageBoxButtons.OK, MessageBoxIcon.Warning
					);
				return false;
			}
			// Deletion stops at the first child that reports failure; children already processed
			// are not revisited, and later ones are skipped.
			foreach (BaseViewNode node in Nodes)
			{
				if (!node.DeleteFeatures())
				{
					return false;
				}
			}
			// A node without children counts as a success.
			return true;
		}

		/// <summary>
		/// Get the features of the child nodes, if these child nodes are features.
		/// </summary>
		/// <returns>A FeatureList with the features.</returns>
		public override FeatureList GetFeatures()
		{
			FeatureList list = new FeatureList();
			foreach (BaseViewNode node in Nodes)
			{
				// Only direct children that are features contribute, unlike GetAllFeatures, which
				// asks every child whatever its kind.
				if (node.IsFeature)
				{
					list.AddRange(node.GetFeatures());
				}
			}
			return list;
		}

		public override FeatureList GetAllFeatures()
		{
			FeatureList list = new FeatureList();
			foreach (BaseViewNode node in Nodes)
			{
				// Each child decides what it returns, so nested results come in through the
				// children's own overrides.
				list.AddRange(node.GetAllFeatures());
			}
			return list;
		}

		/// <summary>
		/// Get the parent feature
		/// </summary>
		/// <returns>A feature, if the node has a feature as parent, otherwise null.</returns>
		public override Feature GetParentFeature()
		{
			Feature feature = null;
			// A root node has no Parent and returns null; the cast assumes that the parent is a
			// BaseViewNode.
			if (Parent != null && ((BaseViewNode)Parent).IsFeature)
			{
				feature = ((BaseViewNode)Parent).Feature;
			}
			return feature;
		}

		/// <summary>
		/// Show the dialog of the relevant feature class.
		/// </summary>
		public override void ShowDialog()
		{
			// Opens the class dialog on the FIDs of the child features; with no children the list
			// is empty.
			document.Dialogs.Item(StructureNode.FeatureClass).Show(GetFeatures().FIDs);
		}

		/// <summary>
		/// Zu prüfende Features ermitteln
		/// </summary>
		/// <returns></returns>
		public override List<FeatureCheckPair> GetFeatureChecks()
		{
			List<FeatureCheckPair> featurechecks = new List<FeatureCheckPair>();
			foreach (BaseViewNode node in Nodes)
			{
				// Collects from every child in tree order, with no filtering on IsFeature.
				featurechecks.AddRange(node.GetFeatureChecks());
			}
			return featurechecks;
		}

		#region Contextmenu

		private void BuildContextMnu()
		{
			// Items are added with string keys ("create", "digitize", and so on);
			// EnableDisableContextMnuItems and SetContextMnuRefRowChecked look them up by these
			// keys, so renaming a key breaks those lookups.
			ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.CreateFeature, null, new EventHandler(CreateFeature_Click), "create"));
			ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.DigitizeFeature, null, new EventHandler(DigitizeFeature_Click), "digitize"));
			ContextMenuStrip.Items["digitize"].Image = IconAsImage.Digitize;
			ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.CreateFromGeom, null, new EventHandler(CreateFeatureFromEntity_Click), "createfromnative"));

			// Je nachdem ob es eine Feature oder eine Attribut-Objektklasse ist Menüeintrag "create" (keine Geometrie) oder Menüeintrage "digitize" (Point, Line, Area, Geometry) anzeigen.
			if (StructureNode.FeatureClass.IsAttributeTable)
			{
				ContextMenuStrip.Items["create"].Visible = true;
				ContextMenuStrip.Items["digitize"].Visible = false;
				ContextMenuStrip.Items["createfromnative"].Visible = false;
			}
			else
			{
				ContextMenuStrip.Items["create"].Visible = false;
				ContextMenuStrip.Items["digitize"].Visible = true;
				ContextMenuStrip.Items["createfromnative"].Visible = true;
			}
			// Der Menüeintrag "createfromnative" kann auch dann nicht aktiviert werden, wenn es sich um ein Label- oder RasterImage-Objekt handelt.
			if(StructureNode.FeatureClass.Type == FeatureClassType.Label || StructureNode.FeatureClass.Type == FeatureClassType.RasterImage)
			{
				ContextMenuStrip.Items["createfromnative"].Visible = false;
			}

			ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.AddFeature, null, new EventHandler(AddFeature_Click), "add"));
			// Without a relation there is no column to link an existing feature into, so "add" is
			// hidden for good.
			if (StructureNode.RelationType == WfStructureNodeRelationType.NoRelation)
			{
				ContextMenuStrip.Items["add"].Visible = false;
			}
			ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.DeleteFeatures, null, new EventHandler(DelFeatures_Click), "delete"));
			ContextMenuStrip.Items["delete"].Image = IconAsImage.DeleteFeature;
			ContextMenuStrip.Items.Add(new ToolStripSeparator());
			// The reference submenu has no click handler of its own; its entries are added at the
			// end of this method.
			var refMenu = new ToolStripMenuItem(Resources.RefRecords, null, null, "reference");
			ContextMenuStrip.Items.Add(refMenu);
			ContextMenuStrip.Items.Add(new ToolStripSeparator());
			ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.ShowDlgForm, null, new EventHandler(ShowDialog_Click), "show"));
			ContextMenuStrip.Items["show"].Image = IconAsImage.Attributes;

			ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.HighlightFeatures, null, new EventHandler(Highlight_Click), "highlight"));
			ContextMenuStrip.Items["highlight"].Image = IconAsImage.HighlightFeature;
			// highlight funktioniert bei Attributtabellen nicht. Zeitweilse blinkt dann der Kartenausschnitt.
			if (StructureNode.FeatureClass.IsAttributeTable)
			{
				ContextMenuStrip.Items["highlight"].Visible = false;
			}

			ContextMenuStrip.Items.Add(new ToolStripSeparator());
			ContextMenuStrip.Items.Add(new ToolStripMenuItem(Resources.SelectObject, null, new EventHandler(SelectObject_Click), "select"));
			ContextMenuStrip.Items["select"].Image = IconAsImage.SelectFeature;

			// Enabled states depend on the current parent and children, so they are recomputed on
			// every opening, not here.
			ContextMenuStrip.Opening += new CancelEventHandler(nodeContextMnu_Opening);

			//create the reference entries
			refMenu.DropDownItems.Add(new ToolStripMenuItem(Resources.NoRefRecord, null, new EventHandler(SelectRefRow_Click), "norefrow"));
			// Reference rows are read once, when the node is built; rows that appear later get no
			// menu entry until the node is rebuilt.
			foreach (ReferenceRow row in document.Connection.ReferenceRows[StructureNode.FeatureClass])
			{
				ToolStripMenuItem item = new ToolStripMenuItem(row.Name, null, new EventHandler(SelectRefRow_Click), "refrow_" + row.Name);
				// The row is kept in Tag; the "norefrow" entry has no Tag, and the null Tag means
				// "clear the selection" in SelectRefRow_Click and "no row selected" in
				// SetContextMnuRefRowChecked.
				item.Tag = row;
				refMenu.DropDownItems.Add(item);
			}
		}

		private void EnableDisableContextMnuItems()
		{
			//Disable "create", "digitize", "create from entity" if node is a child node
			if (!HasParent || (HasParent && ((BaseViewNode)Parent).IsFeature && (StructureNode.RelationType != WfStructureNodeRelationType.ParentIsChild || !HasChildFeatures())))
			{
				ContextMenuStrip.Items["create"].Enabled = true;
				ContextMenuStrip.Items["digitize"].Enabled = true;
				ContextMenuStrip.Items["createfromnative"].Enabled = true;
			}
			else
			{
				ContextMenuStrip.Items["create"].Enabled = false;
				ContextMenuStrip.Items["digitize"].Enabled = false;
				ContextMenuStrip.Items["createfromnative"].Enabled = false;
			}

			// Unlike creating, attaching needs a parent feature, since HandleNewCreatedFeatures
			// writes its FID or writes into it; a root node never enables "add".
			if (HasParent && ((BaseViewNode)Parent).IsFeature && (StructureNode.RelationType != WfStructureNodeRelationType.ParentIsChild || !HasChildFeatures()))
			{
				ContextMenuStrip.Items["add"].Enabled = true;
			}
			else
			{
				ContextMenuStrip.Items["add"].Enabled = false;
			}

			//Disable "delete", "highlight" if node has no child
			if (HasChildFeatures())
			{
				ContextMenuStrip.Items["delete"].Enabled = true;
				ContextMenuStrip.Items["highlight"].Enabled = true;
			}
			else
			{
				ContextMenuStrip.Items["delete"].Enabled = false;
				ContextMenuStrip.Items["highlight"].Enabled = false;
			}
		}

		private void SetContextMnuRefRowChecked()
		{
			// Presumably null when no reference row is selected for the class.
			ReferenceRow selRow = document.Connection.ReferenceRows.GetSelectedRow(StructureNode.FeatureClass);
			// Every drop-down entry is cast to ToolStripMenuItem; only menu items are added in
			// BuildContextMnu.
			foreach (ToolStripMenuItem item in ((ToolStripMenuItem)ContextMenuStrip.Items["reference"]).DropDownItems)
			{
				// Rows are compared by reference; when nothing is selected, the untagged "no
				// reference" entry gets the check mark.
				if (((ReferenceRow)item.Tag) == selRow)
				{
					item.Image = Icons.GetIcon(IconNames.check).ToBitmap();
				}
				else
				{
					item.Image = null;
				}
			}
		}
		#endregion

		#region private methods

		/// <summary>
		/// Select a feature from graphics.
		/// </summary>
		/// <returns>The feature, or null if nothing has been chosen.</returns>
		private Feature SelectFeatureFromGraphics()
		{
			Feature feature;
			FeatureClass fclass;
			int dummy1;
			int dummy2;
			// The two trailing out values are not used.
			document.Map.ChooseFeature(string.Format(Resources.SelectAFeatureFromGraphics, StructureNode.FeatureClass.Caption), out feature, out fclass, out dummy1, out dummy2);
			// No class returned means nothing was picked, and the caller gets null.
			if (fclass == null)
			{
				return null;
			}
			// A feature from another class is refused with an error message, not returned.
			if (fclass != StructureNode.FeatureClass)
			{
				MessageBox.Show(
					string.Format(Resources.WrongSelectedFeature, fclass.Caption),
					Resources.SelectFeature, MessageBoxButtons.OK, MessageBoxIcon.Error
					);
				return null;
			}
			return feature;
		}

		/// <summary>
		/// Select a feature from dialog.
		/// </summary>
		/// <returns>The feature, or null if nothing has been chosen.</returns>
		private Feature SelectFeatureFromDialog()
		{
			Feature feature = null;
			// The user is expected to have moved the class dialog to the wanted record before
			// pressing OK; the dialog's current record supplies the FID.
			if (MessageBox.Show(
					 Resources.SelectAFeatureFromDlg,
					 Resources.SelectFeature, MessageBoxButtons.OKCancel, MessageBoxIcon.Question
					 ) == DialogResult.OK)
			{
				// An empty dialog record gives null, the same as Cancel.
				if (document.Dialogs.Item(StructureNode.FeatureClass).Record.Count > 0)
				{
					feature = StructureNode.FeatureClass.GetFeature(document.Dialogs.Item(StructureNode.FeatureClass).Record.Fid());
				}
			}
			return feature;
		}

		/// <summary>
		/// Update Relations
		/// </summary>
		/// <param name="featurelist"></param>
		private void HandleNewCreatedFeatures(FeatureList featurelist)
		{
			// Parent can be null for a root node; it is read only in the relation branches, which
			// are reachable only when "add" or creating is enabled under a parent feature.
			BaseViewNode parent = (BaseViewNode)Parent;
			for (int i = 0; i < featurelist.Count; i++)
			{
				var feat = featurelist[i];
				// Returned features from another feature class are skipped.
				if (feat.FeatureClass != StructureNode.FeatureClass)
					continue;

				switch (StructureNode.RelationType)
				{
					case WfStructureNodeRelationType.NoRelation:
						continue;

					case WfStructureNodeRelationType.ParentIsParent:
						// ParentIsParent: the new child stores the parent's FID in the relation
						// column and is saved.
						feat.Attributes[StructureNode.ParentRelation.ChildColumnName].Value = parent.Feature.FID;
						StructureNode.FeatureClass.UpdateFeature(ref feat);
						break;

					case WfStructureNodeRelationType.ParentIsChild:
						// ParentIsChild: the parent stores the child's FID. With several features,
						// each pass overwrites it, so for FIDs 11 then 12 the parent ends up
						// pointing to 12.
						parent.Feature.Attributes[StructureNode.ParentRelation.ChildColumnName].Value = feat.FID;
						// UpdateFeature takes a ref argument, so the property value is copied into
						// a local first.
						Feature parentFeature = parent.Feature;
						parent.Feature.FeatureClass.UpdateFeature(ref parentFeature);
						break;
					default:
						continue;
				}
			}

			// neuen FClass Knoten anlegen und feature(s) einfügen
			if (StructureNode.RelationType != WfStructureNodeRelationType.NoRelation)
			{
				// Rebuilding under the parent feature makes the linked features appear as child
				// nodes.
				StructureNode.BuildTreeView(parent.Feature, parent);
			}
			else
			{
				// Relies on a non-empty list; all callers pass either a single feature or a list
				// already checked for Count > 0.
				StructureNode.SelectObject((featurelist)[0]);
			}
		}

		/// <summary>
		/// Fragt nach dem Geometrie-Typ Point, Line oder Area.
		/// </summary>
		/// <param name="fclasstype">out: Art der Geometrie</param>
		/// <returns>false, wenn es keinen Geometrie-Typ gibt</returns>
		private bool GetDigiType(ref Autodesk.Map.IM.Data.FeatureClassType fclasstype)
		{
			// The returned index follows the order of the keyword array: 0 point, 1 line, 2
			// polygon.
			switch (document.Map.GetKeyword(new MapPromptKeywordOptions(Resources.SelectGeometryType, new string[] { Resources.GeomTypePoint, Resources.GeomTypeLine, Resources.GeomTypePolygon })))
			{
				case 0:
					fclasstype = Autodesk.Map.IM.Data.FeatureClassType.Point;
					break;
				case 1:
					fclasstype = Autodesk.Map.IM.Data.FeatureClassType.Line;
					break;
				case 2:
					fclasstype = Autodesk.Map.IM.Data.FeatureClassType.Polygon;
					break;
				default:
					// Any other result, such as a cancelled prompt, leaves fclasstype unchanged
					// and reports false.
					return false;
			}
			return true;
		}

		#endregion

		#region contextmenu events

		private void nodeContextMnu_Opening(object sender, CancelEventArgs e)
		{
			// Enabled states are set first, then the check marks of the reference submenu.
			EnableDisableContextMnuItems();
			SetContextMnuRefRowChecked();
		}

		private void SelectRefRow_Click(object sender, EventArgs e)
		{
			ReferenceRow row = (ReferenceRow)((ToolStripMenuItem)sender).Tag;
			// Null comes from the "no reference" entry, whose Tag is never set.
			if (row == null)
			{
				document.Connection.ReferenceRows.DeleteSelection(StructureNode.FeatureClass);
				return;
			}
			document.Connection.ReferenceRows.SelectReferenceRow(row);
		}

		/// <summary>
		/// Create a new feature.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CreateFeature_Click(object sender, EventArgs e)
		{
			try
			{
				if (!StructureNode.FeatureClass.ModifiableInSelectedJob)
				{
					throw new ApplicationException(string.Format(Resources.FeatureClassNotModifiable, StructureNode.FeatureClass.Caption));
				}
				// With ParentIsChild the parent feature is written as well, so its class must also
				// be modifiable.
				if (StructureNode.RelationType == WfStructureNodeRelationType.ParentIsChild && !StructureNode.ParentNode.FeatureClass.ModifiableInSelectedJob)
				{
					throw new ApplicationException(string.Format(Resources.FeatureClassNotModifiable, StructureNode.ParentNode.FeatureClass.Caption));
				}
				Feature feature = StructureNode.FeatureClass.CreateFeature();
				// Inserting first gives the feature its FID, which HandleNewCreatedFeatures then
				// writes into a relation column.
				StructureNode.FeatureClass.InsertFeature(ref feature);
				HandleNewCreatedFeatures(new FeatureList(feature));
				if (StructureNode.ShowDlgAfterCreateFeature)
				{
					document.Dialogs.Item(StructureNode.FeatureClass).Show(feature);
				}
			}
			catch (ApplicationException ex)
			{
				MessageBox.Show(
					ex.Message,
						Resources.CreateFeature, MessageBoxButtons.OK, MessageBoxIcon.Error
					);
			}
		}

		/// <summary>
		/// Digitize one, or more features.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DigitizeFeature_Click(object sender, EventArgs e)
		{
			try
			{
				if (!StructureNode.FeatureClass.ModifiableInSelectedJob)
				{
					throw new ApplicationException(string.Format(Resources.FeatureClassNotModifiable, StructureNode.FeatureClass.Caption));
				}
				if (StructureNode.RelationType == WfStructureNodeRelationType.ParentIsChild && !StructureNode.ParentNode.FeatureClass.ModifiableInSelectedJob)
				{
					throw new ApplicationException(string.Format(Resources.FeatureClassNotModifiable, StructureNode.ParentNode.FeatureClass.Caption));
				}
				// Without a connected map the action ends silently, with no message.
				if (!document.Map.IsConnected(true))
				{
					return;
				}
				FeatureClassType type = StructureNode.FeatureClass.Type;
				// A generic class has no fixed geometry, so the user is asked for one; cancelling
				// the prompt ends the action.
				if (type == FeatureClassType.Generic)
				{
					if (!GetDigiType(ref type))
					{
						return;
					}
				}
				FeatureList list = null;

				// The last argument is the negation of DigitizeMultipleFeatures, so it is true
				// when only one feature should be digitized.
				list = document.Map.DigitizeFeatures(
					StructureNode.FeatureClass,
					type,
					string.Format(Resources.AskToDigitizeFeature, StructureNode.FeatureClass.Caption),
					null,
					!StructureNode.DigitizeMultipleFeatures
					);

				// A null or empty result, such as a cancelled digitizing, changes nothing.
				if (list != null && list.Count > 0)
				{
					HandleNewCreatedFeatures(list);
					if (StructureNode.ShowDlgAfterCreateFeature)
					{
						document.Dialogs.Item(StructureNode.FeatureClass).Show(list.FIDs);
					}
				}
			}
			catch (ApplicationException ex)
			{
				MessageBox.Show(
					ex.Message,
						Resources.DigitizeFeature, MessageBoxButtons.OK, MessageBoxIcon.Error
					);
			}
		}

		/// <summary>
		/// Create a feature from a native entity(s).
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CreateFeatureFromEntity_Click(object sender, EventArgs e)
		{
			try
			{
				if (!StructureNode.FeatureClass.ModifiableInSelectedJob)
				{
					throw new ApplicationException(string.Format(Resources.FeatureClassNotModifiable, StructureNode.FeatureClass.Caption));
				}
				if (StructureNode.RelationType == WfStructureNodeRelationType.ParentIsChild && !StructureNode.ParentNode.FeatureClass.ModifiableInSelectedJob)
				{
					throw new ApplicationException(string.Format(Resources.FeatureClassNotModifiable, StructureNode.ParentNode.FeatureClass.Caption));
				}
				if (!document.Map.IsConnected(true))
				{
					return;
				}

				// As with digitizing, the last argument is true when only one feature should be
				// created.
				FeatureList list = document.Map.InsertEntitiesFromGraphics(
					StructureNode.FeatureClass,
					Resources.SelectAGeomFromGraphics,
					!StructureNode.DigitizeMultipleFeatures);

				if (list != null && list.Count > 0)
				{
					HandleNewCreatedFeatures(list);
					if (StructureNode.ShowDlgAfterCreateFeature)
					{
						document.Dialogs.Item(StructureNode.FeatureClass).Show(list.FIDs);
					}
				}
			}
			catch (ApplicationException ex)
			{
				MessageBox.Show(
					ex.Message,
						Resources.CreateFromGeom, MessageBoxButtons.OK, MessageBoxIcon.Error
					);
			}
		}

		/// <summary>
		/// Add an existing feature.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void AddFeature_Click(object sender, EventArgs e)
		{
			try
			{
				// With ParentIsParent only the chosen child is written, so only its class is
				// checked; with ParentIsChild only the parent feature is written.
				if (StructureNode.RelationType == WfStructureNodeRelationType.ParentIsParent && !StructureNode.FeatureClass.ModifiableInSelectedJob)
				{
					throw new ApplicationException(string.Format(Resources.FeatureClassNotModifiable, StructureNode.FeatureClass.Caption));
				}
				if (StructureNode.RelationType == WfStructureNodeRelationType.ParentIsChild && !StructureNode.ParentNode.FeatureClass.ModifiableInSelectedJob)
				{
					throw new ApplicationException(string.Format(Resources.FeatureClassNotModifiable, StructureNode.ParentNode.FeatureClass.Caption));
				}
				Feature featchoosed = null;
				// Attribute tables have no geometry, and without a connected map graphic picking
				// is impossible, so both cases fall back to the dialog record.
				if (!StructureNode.FeatureClass.IsAttributeTable && document.Map.IsConnected(true))
				{
					featchoosed = SelectFeatureFromGraphics();
				}
				else
				{
					featchoosed = SelectFeatureFromDialog();
				}
				if (featchoosed != null)
				{
					HandleNewCreatedFeatures(new FeatureList(featchoosed));
				}
			}
			catch (ApplicationException ex)
			{
				MessageBox.Show(
					ex.Message,
						Resources.AddFeature, MessageBoxButtons.OK, MessageBoxIcon.Error
					);
			}
		}

		/// <summary>
		/// Show the dialog of the relevant feature class.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ShowDialog_Click(object sender, EventArgs e)
		{
			ShowDialog();
		}

		/// <summary>
		/// Delete the relevant feature and all included childs.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DelFeatures_Click(object sender, EventArgs e)
		{
			// Button2, Cancel, is the default, so pressing Enter does not delete.
			DialogResult result = MessageBox.Show(
				Resources.AskToDeleteFeatureAndChilds,
				Resources.DeleteFeatures, MessageBoxButtons.OKCancel,
				MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2
				);
			if (result == DialogResult.OK)
			{
				try
				{
					// The deletion runs inside a draw burst that is disposed once all children
					// have been processed.
					using (document.Map.InitiateDrawBurst())
					{
						DeleteFeatures();
					}
					// After deleting, the subtree is rebuilt from the parent feature; for a root
					// node both arguments are null.
					Feature parentfeature = GetParentFeature();
					BaseViewNode parentnode = null;
					if (Parent != null)
					{
						parentnode = (BaseViewNode)Parent;
					}
					StructureNode.BuildTreeView(parentfeature, parentnode);
				}
				catch (ApplicationException ex)
				{
					MessageBox.Show(
						ex.Message,
						Resources.DeleteFeatures, MessageBoxButtons.OK,
						MessageBoxIcon.Error
						);
				}
			}
		}

		/// <summary>
		/// Highlight the relevant feature and all included childs.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Highlight_Click(object sender, EventArgs e)
		{
			// Uses the child features only; the menu item is disabled when there are none and
			// hidden for attribute tables.
			document.Map.HighlightFeatures(GetFeatures(), HighlightModes.Both, false);
		}

		/// <summary>
		/// Select one feature.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SelectObject_Click(object sender, EventArgs e)
		{
			try
			{
				Feature featcheckout = null;
				// Same choice between graphic picking and dialog record as in AddFeature_Click,
				// but IsConnected is called with false here.
				if (!StructureNode.FeatureClass.IsAttributeTable && document.Map.IsConnected(false))
				{
					featcheckout = SelectFeatureFromGraphics();
				}
				else
				{
					featcheckout = SelectFeatureFromDialog();
				}
				if (featcheckout != null)
				{
					// No relation is written; the chosen feature is passed straight to
					// StructureNode.SelectObject.
					StructureNode.SelectObject(featcheckout);
				}
			}
			catch (ApplicationException ex)
			{
				MessageBox.Show(
					ex.Message,
						Resources.SelectObject, MessageBoxButtons.OK, MessageBoxIcon.Error
					);
			}
		}
		#endregion
	}
}
