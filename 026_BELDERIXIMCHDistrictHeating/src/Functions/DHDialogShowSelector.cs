/*
 * Shows a modal dialog with a label, a drop-down and OK/Cancel buttons, built in code and sized to
 * the measured width of the prompt text. Show fills the drop-down from a key-to-name dictionary
 * and blocks until the form closes. It then stores the chosen key in Value (as text) and
 * returnFID, and returns the dialog result.
 */
#region

using BELDERIX.IM.CH.DistrictHeating.Model;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace BELDERIX.IM.CH.DistrictHeating.Functions
{
	internal class DHDialogShowSelector
	{
		/// <summary>
		/// Starts at -1 and changes only when the selected entry matches a key, so otherwise it
		/// keeps its earlier value.
		/// </summary>
		private long _returnFID = -1;
		private string _value;

		public string Value
		{
			get
			{
				return _value;
			}
		}

		public long returnFID
		{
			get
			{
				return _returnFID;
			}
		}

		public DialogResult Show(string caption, string text, Dictionary<long, string> list)
		{
			var form = new Form();
			var defaultButton = new Button();
			var label = new Label();
			var comboBox = new ComboBox();
			label.Text = text;

			// The form is exactly as wide as the prompt text, and both the drop-down width and the
			// Cancel button position are derived from this width.
			var textSize = form.CreateGraphics().MeasureString(text, label.Font);
			var width = (int)textSize.Width;
			const int Height = 45;

			form.Text = caption;
			form.FormBorderStyle = FormBorderStyle.FixedDialog;
			form.StartPosition = FormStartPosition.CenterScreen;

			var buttonOk = CreateButton(form, Properties.Resources.InputBox_Button_OK, DialogResult.OK, new Point(6, Height));
			form.AcceptButton = buttonOk;
			form.CancelButton = CreateButton(form, Properties.Resources.InputBox_Button_Abbrechen, DialogResult.Cancel, new Point(width - defaultButton.Width - 6, Height));

			form.ClientSize = new Size(width, Height + buttonOk.Height);

			label.AutoSize = true;
			label.Parent = form;
			comboBox.Parent = form;
			comboBox.Bounds = new Rectangle(6, 20, width - 14, comboBox.Height);

			foreach (var l in list)
			{
				// For key 7 and name "Main" the entry reads "(ID: 7) Main".
				string it = $"(ID: {l.Key}) {l.Value}";

				ComboBoxItem item = new ComboBoxItem(l.Key, it);
				comboBox.Items.Add(item);
			}

			if (comboBox.Items.Count > 0)
			{
				comboBox.SelectedIndex = 0;
			}

			form.ShowDialog();
			var result = form.DialogResult;

			_value = null;

			// Runs whether the dialog was accepted or cancelled; _value stays null when nothing is
			// selected or no key matches the selected entry's Id.
			foreach (var pair in list)
			{
				var item = comboBox.SelectedItem as ComboBoxItem;

				if (item == null || item.Id != pair.Key) continue;

				_value = pair.Key.ToString();

				_returnFID = pair.Key;
			}

			form.Dispose();

			return result;
		}

		private Button CreateButton(Form form, string text, DialogResult res, Point location)
		{
			var btn = new Button()
			{
				Parent = form,
				Text = text,
				DialogResult = res
			};
			btn.Bounds = new Rectangle(location, new Size(btn.Width, btn.Height));
			return btn;
		}
	}
}
