using System;
using System.Collections;
using System.Globalization;
using System.Text;
using Autodesk.Map.IM.Settings;
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Workflows.Forms;

namespace BELDERIX.IM.CH.LandCH.Workflows.Forms
{
	/// <summary> The data in the box.
	/// This data includes the title of the groupbox, the title of the combobox
	/// and the title of the Text box.
	/// The selected item of the combobox and the content of the textbox are stored as well.
	/// Two Errorstrings are available if the textbox is not filled correctly.
	/// Also the maxlength of the two textboxes can be setted and the flag setFocus.
	/// The attribute Work flow usercontrol with workflow Desktop for the control itself
	/// must be set in the bindig with this class. </summary>
	[WorkflowUserControl(typeof(InformationButtonControlDesktop))]
	public class InformationButtonData : WorkflowData
	{
		#region FIELDS

		/// <summary>Title of the group box</summary>		
		private string title;

		/// <summary>Title of the combo box</summary>
		private string titleComboBox;

		/// <summary>Title of the first information box</summary>		
		private string titleTextBox1;

		/// <summary>Title of the second information box</summary>
		private string titleTextBox2;

		/// <summary>Determines whether the content of the first textbox is mandatory</summary>
		private bool isTextBox1ContentMandatory;
		
		/// <summary>Determines whether the content of the second textbox is mandatory</summary>
		private bool isTextBox2ContentMandatory;
		
		/// <summary>Determines whether the setting from document is active or not</summary>
		private bool isGetTextBox1SettingsActive;

		/// <summary>Determines whether the setting from document is active or not</summary>
		private bool isGetTextBox2SettingsActive;

		/// <summary>Last selected data item in the combo box </summary>
		private ComboBoxData.DataItem selectedItem;

		/// <summary>Content of the first Information box</summary>
		private string content1;

		/// <summary>Content of the second Information box</summary>
		private string content2;

		/// <summary>Maximum lenght of the first Content</summary>
		private int content1MaxLenght;

		/// <summary>Maximum lenght of the second Content</summary>
		private int content2MaxLenght;

		/// <summary>Error message of the first Content</summary>
		private string errorMessage1;

		/// <summary> Error message of the second Content </summary>
		private string errorMessage2;

		/// <summary>Flag to set the focus. Defines if the Cursor should be in the 
		/// first box after the wokflow is opened, so the user doesn't have to click
		///  in the box to write something in</summary>
		private bool isSetFocus1;

		/// <summary>Flag to set the focus. Defines if the Cursor should be in the 
		/// second box after the wokflow is opened, so the user doesn't have to click
		///  in the box to write something in</summary>
		private bool isSetFocus2;

		#endregion FIELDS

		#region CONSTRUCTORS

		/// <summary> Creates a new data item with all the informations that are needed for
		/// the workflow to run. </summary>
		/// <param name="title">Title for the workflow (groupbox).</param>
		/// <param name="titleComboBox">Combo box title.</param>
		/// <param name="key">Key under which this object should be stored in the workflow controller.</param>
		/// <param name="settingsThema">Settings thema in the CAD document in which the last selected data is stored.</param>
		/// <param name="settingsKey">SettingsKey in the CAD document in which the last selected data is stored.</param>
		/// <param name="titleTextBox1">Title of the first information text box.</param>
		/// <param name="titleTextBox2">Title of the second information text box.</param>
		internal InformationButtonData(WorkflowSupport workflowSupport, string key, string title, 
			string titleComboBox, string titleTextBox1, string titleTextBox2,
			string settingsThema, string settingsKey)
			: this(workflowSupport, key, title, titleComboBox, titleTextBox1, false,
			false, titleTextBox2, false, false, settingsThema, settingsKey)
		{
		} // Constructor.

		/// <summary> Creates a new data item with all the informations that are needed for
		/// the workflow to run. </summary>
		/// <param name="title">Title for the workflow (groupbox).</param>
		/// <param name="titleComboBox">Combo box title.</param>
		/// <param name="key">Key under which this object should be stored in the workflow controller.</param>
		/// <param name="settingsThema">Settings thema in the CAD document in which the last selected data is stored.</param>
		/// <param name="settingsKey">SettingsKey in the CAD document in which the last selected data is stored.</param>
		/// <param name="titleTextBox1">Title of the first information text box.</param>
		/// <param name="isTextBox1ContentMandatory">If true the Workflow cannot be finished without content in this textbox.</param>
		/// <param name="isGetTextBox1SettingsActive">True if automatic content should be written in this box.</param>
		/// <param name="titleTextBox2">Title of the second information text box.</param>
		/// <param name="isTextBox2ContentMandatory">If true the Workflow cannot be finished without content in this textbox.</param>
		/// <param name="isGetTextBox2SettingsActive">True if automatic content should be written in this box.</param>
		internal InformationButtonData(WorkflowSupport workflowSupport, string key, string title,
			string titleComboBox, string titleTextBox1, bool isTextBox1ContentMandatory,
			bool isGetTextBox1SettingsActive, string titleTextBox2, bool isTextBox2ContentMandatory,
			bool isGetTextBox2SettingsActive, string settingsThema, string settingsKey):
			base(workflowSupport, key, settingsThema, settingsKey)
		{
			// The shorter constructor passes false for both mandatory flags and both settings
			// flags.
			this.title = title;
			this.titleComboBox = titleComboBox;
			this.titleTextBox1 = titleTextBox1;
			this.isTextBox1ContentMandatory = isTextBox1ContentMandatory;
			this.isGetTextBox1SettingsActive = isGetTextBox1SettingsActive;
			this.titleTextBox2 = titleTextBox2;
			this.isTextBox2ContentMandatory = isTextBox2ContentMandatory;
			this.isGetTextBox2SettingsActive = isGetTextBox2SettingsActive;
		} // Constructor.

		#endregion

		#region METHODS
		internal event EventHandler ButtonClick;
		/// <summary>
		/// Raises ButtonClick to any subscriber; without one, the call does nothing.
		/// </summary>
		internal void ButtonClicked()
		{
			if (ButtonClick != null)
				ButtonClick(this, EventArgs.Empty);
		}
		#endregion

		#region PROPERTIES
		
		/// <summary> title.
		/// </summary>
		internal string Title
		{
			get
			{
				return this.title;
			}
			set
			{
				// An empty string is rejected too, with ArgumentNullException. Each title change
				// raises DataChanged.
				if (value == null || value.Length == 0)
					throw new System.ArgumentNullException("value");
				title = value;
				OnDataChanged();
			}
		}
		// Property Title.

		/// <summary>Title of the comboBox.
		/// </summary>
		internal string TitleComboBox
		{
			get
			{
				return this.titleComboBox;
			}
			set
			{
				if (value == null || value.Length == 0)
					throw new System.ArgumentNullException("value");
				titleComboBox = value;
				OnDataChanged();
			}
		}
		// Property TitleComboBox.

		/// <summary>Title of the first textBox.
		/// </summary>
		internal string TitleTextBox1
		{
			get
			{
				return this.titleTextBox1;
			}
			set
			{
				if (value == null || value.Length == 0)
					throw new System.ArgumentNullException("value");
				titleTextBox1 = value;
				OnDataChanged();
			}
		}
		// Property TitleTextBox1.

		/// <summary>Title of the second textBox.
		/// </summary>
		internal string TitleTextBox2
		{
			get
			{
				return this.titleTextBox2;
			}
			set
			{
				if (value == null || value.Length == 0)
					throw new System.ArgumentNullException("value");
				titleTextBox2 = value;
				OnDataChanged();
			}
		}
		// Property TitleTextBox2.

		/// <summary>Is first Content of the first TextBox mandatory.
		/// </summary>
		internal bool IsTextBox1ContentMandatory
		{
			get
			{
				return this.isTextBox1ContentMandatory;
			}
			set
			{
				// The mandatory flags raise no DataChanged; DataComplete reads them each time it
				// is asked.
				isTextBox1ContentMandatory = value;
			}
		}
		// Property IsTextBox1ContentMandatory.

		/// <summary> Is first Content of the second TextBox mandatory.
		/// </summary>
		internal bool IsTextBox2ContentMandatory
		{
			get
			{
				return this.isTextBox2ContentMandatory;
			}
			set
			{
				isTextBox2ContentMandatory = value;
			}
		}
		// Property IsTextBox2ContentMandatory.

		/// <summary> Is settings automatic set in the first textbox
		/// </summary>
		internal bool IsGetTextBox1SettingsActive
		{
			get
			{
				return this.isGetTextBox1SettingsActive;
			}
			set
			{
				isGetTextBox1SettingsActive = value;
			}
		}

		/// <summary> Is settings automatic set in the second textbox
		/// </summary>
		internal bool IsGetTextBox2SettingsActive
		{
			get 
			{
				return this.isGetTextBox2SettingsActive;
			}
			set 
			{
				isGetTextBox2SettingsActive = value;
			}
		}

		/// <summary>Data items which are presented in the combo box.
		/// </summary>
		internal ComboBoxData.DataItem[] AvailableComboBoxItems
		{
			get
			{
				// A new array is returned on each call, so changing it does not change the
				// available items.
				return availableItems.ToArray(typeof(ComboBoxData.DataItem)) as ComboBoxData.DataItem[];
			}
			set
			{
				if (value == null)
					throw new System.ArgumentNullException("value");
				// SelectedItem is kept as it is, even when it is not among the new items.
				availableItems.Clear();
				availableItems.AddRange(value);
				OnDataChanged();
			}
		}
		/// <summary>
		/// This is initialized before any constructor body runs, so the list is never null.
		/// </summary>
		private ArrayList availableItems = new ArrayList();

		/// <summary>Selected item of the combo box.
		/// </summary>
		internal ComboBoxData.DataItem SelectedItem
		{
			get
			{
				return selectedItem;
			}
			set
			{
				// DataChanged is raised on every set, also when the value is the same.
				selectedItem = value;
				OnDataChanged();
			}
		} // Property SelectedItem.

		/// <summary>Content of the first Information Box.
		/// </summary>
		internal string Content1
		{
			get
			{
				return content1;
			}
			set
			{
				content1 = value;
				OnDataChanged();
			}
		} // Property Content1.

		/// <summary> Content of the second Information Box.
		/// </summary>
		internal string Content2
		{
			get
			{
				return content2;
			}
			set
			{
				content2 = value;
				OnDataChanged();
			}
		} // Property Content2.

		/// <summary>Maximum number of charachters in the first textbox
		/// can be 0 (no maxlength) or greater then 0. If empty no maxlength is set </summary>
		internal int Content1MaxLenght
		{
			get
			{
				return content1MaxLenght;
			}
			set
			{
				// The value is stored as given; this class applies no range check.
				content1MaxLenght = value;
				OnDataChanged();
			}
		} // Property Content1MaxLenght.

		/// <summary>Maximum number of charachters in the second textbox
		/// can be 0 (no maxlength) or greater then 0. If empty no maxlength is set</summary>
		internal int Content2MaxLenght
		{
			get
			{
				return content2MaxLenght;
			}
			set
			{
				content2MaxLenght = value;
				OnDataChanged();
			}
		} // Property Content2MaxLenght.

		/// <summary> Erromessage of the first content
		/// </summary>
		internal string ErrorMessage1
		{
			get
			{
				return errorMessage1;
			}
			set
			{
				errorMessage1 = value;
				OnDataChanged();
			}
		} // Property ErrorMessage1.

		/// <summary>Erromessage of the second Content
		/// </summary>
		internal string ErrorMessage2
		{
			get
			{
				return errorMessage2;
			}
			set
			{
				errorMessage2 = value;
				OnDataChanged();
			}
		} // Property ErrorMessage2.


		/// <summary>Sets the focus to the textBox1.
		/// </summary>
		internal bool IsSetFocus1
		{
			get
			{
				return isSetFocus1;
			}
			set
			{
				// Setting one focus flag to true clears the other, so at most one box gets the
				// focus. Setting false leaves the other flag alone. Neither flag raises
				// DataChanged.
				isSetFocus1 = value;
				if (value)
				{
					if (isSetFocus2)
						isSetFocus2 = false;
				}
			}
		} // Property IsSetFocus1.

		/// <summary>Sets the focus to the textBox2.
		/// </summary>
		internal bool IsSetFocus2
		{
			get
			{
				return isSetFocus2;
			}
			set
			{
				isSetFocus2 = value;
				if (value)
				{
					if (isSetFocus1)
						isSetFocus1 = false;
				}
			}
		} // Property IsSetFocus2.

		/// <summary> Sorted combobox alphabetically </summary>
		internal bool SortedComboBox
		{
			get { return sortedCombobox; }
			set { sortedCombobox = value; }
		}
		private bool sortedCombobox = true;
		#endregion

		#region OVERRIDES

		/// <summary> The data is complete if all the values have a valid value,
		///	errorMessage is empty and if the first or second content are mandatory
		/// if the user had not typed something into the textboxes. </summary>
		public override bool DataComplete
		{
			get
			{
				// A selected item marked ValidSelection is needed. A null or empty mandatory
				// content, or any error message, makes the data incomplete.
				if (SelectedItem == null || !SelectedItem.ValidSelection ||
					(IsTextBox1ContentMandatory && (Content1 == null || Content1 == string.Empty)) ||
					!string.IsNullOrEmpty(ErrorMessage1) || 
					(IsTextBox2ContentMandatory && (Content2 == null || Content2 == string.Empty)) || 
					!string.IsNullOrEmpty(ErrorMessage2))
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>With the settings these data can be saved and retrieved from the document settings.
		/// <para>The Last selected data item becomes immediately selected. </para></summary>
		public override void RetrieveSettings()
		{
			if (SettingsThema == null)
				return;
			CultureInfo invariantCulture = CultureInfo.InvariantCulture;
			// The value is stored as "item;content1;content2", with "%" and ";" of the contents as
			// "%25" and "%3B". The empty default means nothing has been saved yet.
			string parseString = Document.Settings.ReadString(SettingsThema, SettingsKey,
				SettingsDependency, "");
			if (!string.IsNullOrEmpty(parseString))
			{
				string[] splittedString = parseString.Split(';');
				// Exactly three parts are required. Any other count leaves the selection and
				// contents unchanged.
				if (splittedString != null && splittedString.Length == 3)
				{
					try
					{
						String key = Convert.ToString(splittedString[0]);
						bool matched = false;
						foreach (ComboBoxData.DataItem dataItem1 in availableItems)
						{
							// Item text is matched ignoring case, with invariant culture, and the
							// first match wins.
							if (string.Compare(key, dataItem1.Text, true, invariantCulture) == 0)
							{
								SelectedItem = dataItem1;
								matched = true;
								break;
							}
						}
						// With no match, the first item in list order is selected, so
						// AvailableComboBoxItems must be set before this runs. With no items, the
						// selection stays as it was.
						if (availableItems.Count > 0 && !matched)
							SelectedItem = (ComboBoxData.DataItem)availableItems[0];
						// When the flag is false the stored content is skipped. An empty stored
						// content never overwrites the current one.
						if (IsGetTextBox1SettingsActive)
						{
							String content1 = InformationData.FromStored(Convert.ToString(splittedString[1]));
							if (!string.IsNullOrEmpty(content1))
							{
								Content1 = content1;
							}
						}
						if (IsGetTextBox2SettingsActive)
						{
							String content2 = InformationData.FromStored(Convert.ToString(splittedString[2]));
							if (!string.IsNullOrEmpty(content2))
							{
								Content2 = content2;
							}
						}
					}
					catch (InvalidCastException)
					{
					}
					catch (FormatException)
					{
					}
				}
			}
		} // Method RetrieveSettings.

		/// <summary> Save in the document settings.
		/// If the combobox item is not available the Settings are not updated. To update these
		/// settings the user must open the combobox and select one of the items. </summary>
		public override void SaveSettings()
		{
			if (SettingsThema == null)
				return;
			StringBuilder parseString = new StringBuilder();
			CultureInfo invariantCulture = CultureInfo.InvariantCulture;
			// Without a selected item that has text, nothing is written and the last stored value
			// remains.
			if (SelectedItem != null && SelectedItem.Text != null)
			{
				try
				{
					// ToString with a format provider returns the same string, so the culture has
					// no effect on the text.
					parseString.Append(SelectedItem.Text.ToString(invariantCulture)).Append(";");
					if (!string.IsNullOrEmpty(Content1))
					{
						parseString.Append(InformationData.ToStored(Content1.ToString(invariantCulture)));
					}
					// The separators are always written, so empty contents still give three parts.
					// Example: item "A" with no contents is stored as "A;;".
					parseString.Append(";");
					if (!string.IsNullOrEmpty(Content2))
					{
						parseString.Append(InformationData.ToStored(Content2.ToString(invariantCulture)));
					}
					Document.Settings.Write(SettingsThema, SettingsKey, SettingsDependency,
						parseString.ToString());
				}
				catch (ArgumentOutOfRangeException)
				{
				}
			}
		} // Method SaveSettings.

		#endregion
		
	} // Class InformationButtonData.
} // Namespace
