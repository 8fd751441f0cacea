using System;
using System.Globalization;
using System.Text;
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Workflows.Forms;

namespace BELDERIX.IM.CH.LandCH.Workflows.Forms
{
	/// <summary> The data in the box: the title of the groupbox, the title of the combobox and
	/// the title of the text box, the selected item of the combobox and the content of the
	/// textbox. The attribute binds the control that shows it. </summary>
	[WorkflowUserControl(typeof(InformationControlDesktop))]
	public class InformationData : WorkflowData
	{
		private string title;
		private string titleComboBox;
		private string titleTextBox;
		private ComboBoxData.DataItem selectedItem;
		private ComboBoxData.DataItem[] availableItems = new ComboBoxData.DataItem[0];
		private string content;
		private int contentMaxLenght;
		private string errorMessage;
		private bool isSetFocus;

		internal InformationData(WorkflowSupport workflowSupport, string key, string title,
			string titleComboBox, string titleTextBox, string settingsThema, string settingsKey)
			: base(workflowSupport, key, settingsThema, settingsKey)
		{
			this.title = title;
			this.titleComboBox = titleComboBox;
			this.titleTextBox = titleTextBox;
		}

		internal string Title
		{
			get { return title; }
			set { title = value; OnDataChanged(); }
		}

		internal string TitleComboBox
		{
			get { return titleComboBox; }
			set { titleComboBox = value; OnDataChanged(); }
		}

		internal string TitleTextBox
		{
			get { return titleTextBox; }
			set { titleTextBox = value; OnDataChanged(); }
		}

		/// <summary>The items of the combo box.</summary>
		internal ComboBoxData.DataItem[] AvailableComboBoxItems
		{
			get { return availableItems; }
			set { availableItems = value ?? new ComboBoxData.DataItem[0]; OnDataChanged(); }
		}

		internal ComboBoxData.DataItem SelectedItem
		{
			get { return selectedItem; }
			set { selectedItem = value; OnDataChanged(); }
		}

		internal string Content
		{
			get { return content; }
			set
			{
				if (content == value)
					return;
				content = value;
				OnDataChanged();
			}
		}

		internal int ContentMaxLenght
		{
			get { return contentMaxLenght; }
			set { contentMaxLenght = value; OnDataChanged(); }
		}

		internal string ErrorMessage
		{
			get { return errorMessage; }
			set { errorMessage = value; OnDataChanged(); }
		}

		internal bool IsTextBoxContentMandatory { get; set; }

		/// <summary>The content is the next free number, which the workflow proposes.</summary>
		internal bool IsContentNextNumber { get; set; }

		internal bool IsSetFocus
		{
			get { return isSetFocus; }
			set { isSetFocus = value; }
		}

		/// <summary> Sorted combobox alphabetically </summary>
		internal bool SortedComboBox { get; set; } = true;

		/// <summary> Complete with a selected item, the mandatory content and no error. </summary>
		public override bool DataComplete
		{
			get
			{
				return SelectedItem != null
					&& !(IsTextBoxContentMandatory && string.IsNullOrEmpty(Content))
					&& string.IsNullOrEmpty(ErrorMessage);
			}
		}

		/// <summary>The value is stored as "item;content" ("%" and ";" of the content as "%25" and
		/// "%3B"); the item is selected again, the content only when it is not the next free number.</summary>
		public override void RetrieveSettings()
		{
			if (SettingsThema == null)
				return;
			string parseString = Document.Settings.ReadString(SettingsThema, SettingsKey, SettingsDependency, "");
			if (string.IsNullOrEmpty(parseString))
				return;
			string[] parts = parseString.Split(';');
			if (parts.Length != 2)
				return;
			foreach (ComboBoxData.DataItem item in availableItems)
			{
				if (string.Compare(parts[0], item.Text, true, CultureInfo.InvariantCulture) == 0)
				{
					SelectedItem = item;
					break;
				}
			}
			if (!IsContentNextNumber && !string.IsNullOrEmpty(parts[1]))
			{
				Content = FromStored(parts[1]);
			}
		}

		public override void SaveSettings()
		{
			if (SettingsThema == null || SelectedItem == null || SelectedItem.Text == null)
				return;
			StringBuilder parseString = new StringBuilder(SelectedItem.Text).Append(";");
			if (!string.IsNullOrEmpty(Content))
			{
				parseString.Append(ToStored(Content));
			}
			Document.Settings.Write(SettingsThema, SettingsKey, SettingsDependency, parseString.ToString());
		}

		/// <summary>A content as stored: "%" and ";" as "%25" and "%3B", so ";" only separates the parts.</summary>
		internal static string ToStored(string content) => content.Replace("%", "%25").Replace(";", "%3B");

		/// <summary>A stored content read back, the reverse of <see cref="ToStored"/>.</summary>
		internal static string FromStored(string stored) => stored.Replace("%3B", ";").Replace("%25", "%");
	}
}
