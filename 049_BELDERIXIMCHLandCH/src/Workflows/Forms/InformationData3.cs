/*
 * Adds a third titled text box to the combo box and text box data, shown by
 * InformationControlDesktop3. The title, content, maximum length and error setters raise
 * DataChanged, while the mandatory and focus flags do not; the completeness check adds the third
 * box's rules to the base ones.
 */
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Workflows.Forms;

namespace BELDERIX.IM.CH.LandCH.Workflows.Forms
{
	/// <summary> The information data with a third text box. </summary>
	[WorkflowUserControl(typeof(InformationControlDesktop3))]
	public class InformationData3 : InformationData
	{
		private string titleTextBox3;
		private string content3;
		private int content3MaxLenght;
		private string errorMessage3;

		internal InformationData3(WorkflowSupport workflowSupport, string key, string title,
			string titleComboBox, string titleTextBox, string titleTextBox3, string settingsThema, string settingsKey)
			: base(workflowSupport, key, title, titleComboBox, titleTextBox, settingsThema, settingsKey)
		{
			this.titleTextBox3 = titleTextBox3;
		}

		internal string TitleTextBox3
		{
			get { return titleTextBox3; }
			set { titleTextBox3 = value; OnDataChanged(); }
		}

		internal string Content3
		{
			get { return content3; }
			set
			{
				// An equal value, null included, returns early without raising DataChanged, unlike
				// the title, length and error setters.
				if (content3 == value)
					return;
				content3 = value;
				OnDataChanged();
			}
		}

		internal int Content3MaxLenght
		{
			get { return content3MaxLenght; }
			set { content3MaxLenght = value; OnDataChanged(); }
		}

		internal string ErrorMessage3
		{
			get { return errorMessage3; }
			set { errorMessage3 = value; OnDataChanged(); }
		}

		internal bool IsTextBox3ContentMandatory { get; set; }

		internal bool IsSetFocus3 { get; set; }

		/// <summary> Complete also needs the mandatory third content and no error on it. </summary>
		public override bool DataComplete
		{
			get
			{
				// For example, with an item selected and no errors, but IsTextBox3ContentMandatory
				// true and Content3 empty, the data is incomplete.
				return base.DataComplete
					&& !(IsTextBox3ContentMandatory && string.IsNullOrEmpty(Content3))
					&& string.IsNullOrEmpty(ErrorMessage3);
			}
		}
	}
}
