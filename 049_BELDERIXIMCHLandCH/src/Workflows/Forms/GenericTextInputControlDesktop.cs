/*
 * Builds a vertical stack of input controls inside a titled group box, one control for each
 * GenericTextInputDefinition in a GenericTextInputData. The constructor reads the stored settings
 * first, so the definitions hold their stored values before any control is created on Load. Load
 * then builds the layout and only afterwards subscribes to the data's change events.
 */
using System;
using System.Windows.Forms;

namespace BELDERIX.IM.CH.LandCH.Workflows.Forms
{
	public partial class GenericTextInputControlDesktop : Autodesk.Map.IM.Workflows.Forms.WorkflowUserControlDesktop
	{
		/// <summary>
		/// This constructor is only for the designer.
		/// </summary>
		[Obsolete("This constructor is only for the designer.", true)]
		public GenericTextInputControlDesktop()
		{
			InitializeComponent();
		}

		private GenericTextInputData data;

		public GenericTextInputControlDesktop(GenericTextInputData data)
			: base(data)
		{
			InitializeComponent();
			this.data = data;
			data.RetrieveSettings();
		}

		private void GenericTextInputControlDesktop_Load(object sender, EventArgs e)
		{
			InitializeUI();

			//Add eventhandlers
			data.DataChanged += Data_DataChanged;
			data.EnabledChanged += Data_EnabledChanged;
		}

		private void Data_DataChanged(Autodesk.Map.IM.Workflows.Forms.WorkflowData data, EventArgs e)
		{
			UpdateUI();
		}

		private void Data_EnabledChanged(Autodesk.Map.IM.Workflows.Forms.WorkflowData data, EventArgs e)
		{
			// Enabled follows data.ControlEnabled each time the data reports a change.
			Enabled = this.data.ControlEnabled;
			UpdateUI();
		}

		private void InitializeUI()
		{
			groupBoxTitle.Text = data.Title;

			layoutPanel.ColumnStyles.Clear();
			layoutPanel.RowStyles.Clear();

			layoutPanel.ColumnCount = 1;
			// One AutoSize row per definition, in list order, so the fields appear in the same
			// order as in data.Items.
			layoutPanel.RowCount = data.Items.Count;

			layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));

			// Starts from the height outside the panel. For example, a control 100 high with a
			// 60-high panel leaves 40, and two fields of height 20 with margins 3 and 3 then give
			// 40+26+26 = 92.
			var height = Size.Height - layoutPanel.Size.Height;

			foreach (var definition in data.Items)
			{
				layoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));

				// The type named by TypeUIControl needs a public constructor that takes the
				// definition as its only argument.
				var control = (Control)Activator.CreateInstance(definition.TypeUIControl, new object[] {definition});

				height += control.Size.Height + control.Margin.Top + control.Margin.Bottom;

				layoutPanel.Controls.Add(control);
			}

			Height = height;
		}

		private void UpdateUI()
		{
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
