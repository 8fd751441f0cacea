/*
 * Shows a WinForms combo box with a title label for a ComboBoxGroupBoxData and keeps the two in
 * step. The constructor loads the stored settings and subscribes to the data's change events. When
 * the group box is to be hidden, it also lifts the combo box and label onto the control itself. On
 * Load and on every data or enabled change, InitializeUI copies the titles, fills the items and
 * mirrors the selected item. A choice the user commits is written back to data.SelectedItem.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BELDERIX.IM.CH.LandCH.Workflows.Forms
{
	public partial class ComboBoxGroupBoxControlDesktop : Autodesk.Map.IM.Workflows.Forms.WorkflowUserControlDesktop
	{
		private ComboBoxGroupBoxData data;

		public ComboBoxGroupBoxControlDesktop(ComboBoxGroupBoxData data)
			: base(data)
		{
			InitializeComponent();
			this.data = data;
			data.RetrieveSettings();

			//Add eventhandlers
			data.DataChanged += new Autodesk.Map.IM.Workflows.Forms.WorkflowData.DataChangedDelegate(Data_DataChanged);
			data.EnabledChanged += new Autodesk.Map.IM.Workflows.Forms.WorkflowData.EnabledChangedDelegate(Data_EnabledChanged);



			// arrange the controls in the case the group box is not visible.
			if (!this.data.IsGroupBoxVisible)
			{
				// Keeps the vertical gap between label and combo box from the designer layout, so
				// the gap survives the move out of the group box.
				int topDiff = comboBoxValues.Top - lblTitle.Top;
				Controls.Add(comboBoxValues);
				Controls.Add(lblTitle);

				lblTitle.Left = groupBoxTitle.Left;
				lblTitle.Top = groupBoxTitle.Top;

				comboBoxValues.Left = groupBoxTitle.Left;
				comboBoxValues.Top = groupBoxTitle.Top + topDiff;
				comboBoxValues.Width = groupBoxTitle.Width;

				// Leaves the same margin above and below: with groupBoxTitle.Top 3, topDiff 16 and
				// combo height 21, the control becomes 3*2+16+21 = 43 high.
				Height = groupBoxTitle.Top * 2 + topDiff + comboBoxValues.Height;
				groupBoxTitle.Visible = this.data.IsGroupBoxVisible;
			}
		}

		private void ComboBoxGroupBoxControlDesktop_Load(object sender, EventArgs e)
		{
			// Skips the data-bound setup while the designer hosts the control.
			if (DesignMode)
				return;

			InitializeUI();

			Enabled = data.ControlEnabled;
		}

		protected virtual void InitializeUI()
		{
			if (data.TitleGroupBox != null && groupBoxTitle.Text != data.TitleGroupBox)
				groupBoxTitle.Text = data.TitleGroupBox;

			if (data.Title != null && lblTitle.Text != data.Title)
				lblTitle.Text = data.Title;

			// Items are loaded only while the list is empty, so repeated calls from the change
			// handlers keep the items already shown.
			if (comboBoxValues.Items.Count == 0)
				FillComboBox();

			// Setting SelectedItem from code does not raise SelectionChangeCommitted, so this step
			// does not write back into data.
			if (data.SelectedItem != null && comboBoxValues.SelectedItem != data.SelectedItem)
				comboBoxValues.SelectedItem = data.SelectedItem;
		}

		private void FillComboBox()
		{
			comboBoxValues.Items.Clear();
			// Sorting works on this copy and leaves data.AvailableItems in its own order.
			List<Autodesk.Map.IM.Workflows.Forms.ComboBoxData.DataItem> items =
				new List<Autodesk.Map.IM.Workflows.Forms.ComboBoxData.DataItem>(data.AvailableItems);
			if (data.SortedComboBox)
				items.Sort(
					delegate(Autodesk.Map.IM.Workflows.Forms.ComboBoxData.DataItem item1, Autodesk.Map.IM.Workflows.Forms.ComboBoxData.DataItem item2)
					{
						return Autodesk.Map.IM.Collections.Generic.Comparers.StringNumericComparer.CurrentCulture.Compare(item1.Text, item2.Text);
					}
				);
			foreach (Autodesk.Map.IM.Workflows.Forms.ComboBoxData.DataItem item in items)
				comboBoxValues.Items.Add(item);
		}

		private void Data_DataChanged(Autodesk.Map.IM.Workflows.Forms.WorkflowData data, EventArgs e)
		{
			InitializeUI();
		}

		private void Data_EnabledChanged(Autodesk.Map.IM.Workflows.Forms.WorkflowData data, EventArgs e)
		{
			Enabled = this.data.ControlEnabled;
			InitializeUI();
		}

		private void comboBoxValues_SelectionChangeCommitted(object sender, EventArgs e)
		{
			data.SelectedItem = (Autodesk.Map.IM.Workflows.Forms.ComboBoxData.DataItem)comboBoxValues.SelectedItem;
		}

		protected override void RefreshForTheme()
		{
			base.RefreshForTheme();
			UpdateTheme();
		}

		private void UpdateTheme()
		{
			BackColor = AcMapThemeUtilMgd.AcMapCurrentTheme.PaletteTabBackgroundColor;
			ForeColor = AcMapThemeUtilMgd.AcMapCurrentTheme.ControlTextColor;
		}
	}
}
