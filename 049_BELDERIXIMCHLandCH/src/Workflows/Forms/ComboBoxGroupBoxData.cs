using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Workflows.Forms;

namespace BELDERIX.IM.CH.LandCH.Workflows.Forms
{
    /// <summary> The data in the box.
    /// This data includes the title and the list
	/// of available text strings in the combo box. The selected item is stored as well.
	/// The control itself must know the class. Therefore the attribute is included.</summary>
	[WorkflowUserControl(typeof(ComboBoxGroupBoxControlDesktop))]
	public class ComboBoxGroupBoxData : ComboBoxData
	{
		/// <summary> Title of the group box. Main title for the workflow.
		/// TitleComboBox is the name of the combohox. </summary>
		private string titleGroupBox;

        /// <summary>The group box has to be visible or not.</summary>
		private bool isGroupBoxVisible;

		/// <summary>
		/// The list is sorted by item text unless this is set to false before the control first
		/// fills its list.
		/// </summary>
		private bool sortedCombobox = true;

        /// <summary> Creates a new data item with the title, the list and the
        /// last selected value which become stored in the CAD document (settings).
		/// The last selected data item becomes immediately selected. </summary>
		/// <param name="titleGroupBox"> The title of the group box.</param>
		/// <param name="titleComboBox"> The combo box title.</param>
		/// <param name="key"> The Key under which this object should be stored in the workflow controller.</param>
		/// <param name="settingsThema"> The settings thema in the CAD document in which the last selected data is stored.</param>
		/// <param name="settingsKey"> The settingsKey in the CAD document in which the last selected data is stored.</param>
		/// <param name="isGroupBoxVisible"> The groupbox has to be visible or not.</param>
		internal ComboBoxGroupBoxData(WorkflowSupport workflowSupport, string key, string titleGroupBox, string titleComboBox,
			string settingsThema, string settingsKey, bool isGroupBoxVisible) :
			base(workflowSupport, key, titleComboBox, settingsThema, settingsKey)
		{
			// The group box title and visibility are fixed here; neither has a setter.
			this.titleGroupBox = titleGroupBox;
			this.isGroupBoxVisible = isGroupBoxVisible;
		}

		/// <summary>Title group box. Don't change the title later on.
		/// Create a new and more convenient constructor to do so.</summary>
		internal string TitleGroupBox
		{
			get
			{
				return this.titleGroupBox;
			}
		}

		/// <summary>The group box has to be visible or not</summary>
		internal bool IsGroupBoxVisible
		{
			// Read only in the control's constructor. When false, label and list are moved out of
			// the group box and the control is made shorter.
			get
			{
				return this.isGroupBoxVisible;
			}
		}

		/// <summary> Sorted combobox alphabetically </summary>
		internal bool SortedComboBox
		{
			get { return sortedCombobox; }
			set { sortedCombobox = value; }
		}

	} // Class ComboBoxGroupBoxData.
} // Namespace
