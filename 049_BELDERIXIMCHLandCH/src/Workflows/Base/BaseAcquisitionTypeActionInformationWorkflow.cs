using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Map.IM.Collections.Generic;
using Autodesk.Map.IM.Configuration;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.ImageResources;
using Autodesk.Map.IM.Modules.Common.API;
using Autodesk.Map.IM.Settings;
using Autodesk.Map.IM.Tools.Localization;
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Workflows.Forms;
using BELDERIX.IM.CH.LandCH.API;
using BELDERIX.IM.CH.LandCH.Properties;
using BELDERIX.IM.CH.LandCH.Workflows.Forms;
using CommonResources=Autodesk.Map.IM.ImageResources.Resources;
using CommonStrings=Autodesk.Map.IM.Forms.Resources.CommonStrings;
using LandCHResources=BELDERIX.IM.CH.LandCH.Properties.Resources;

namespace BELDERIX.IM.CH.LandCH.Workflows.Base
{
	/// <summary>
	/// Base for workflows whose dialog offers a type combo box, a creation mode radio group and an
	/// information combo box with text box. Each Create*DataObject method stores its data object in
	/// a field and hooks its DataChanged event, so subclasses can override the matching handler.
	/// </summary>
	internal abstract class BaseAcquisitionTypeActionInformationWorkflow : BaseAcquisitionWorkflow
	{
		#region Private Members
		private ComboBoxData typeDataObject;
		private RadioButtonData creationModeDataObject;
		private InformationData informationDataObject;
		
		




		private bool isSetFocusInfoTextBox = true;
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="BaseAcquisitionTypeActionInformationWorkflow"/> class.
		/// </summary>
		/// <param name="workflowSupport">the workflow support</param>
		protected BaseAcquisitionTypeActionInformationWorkflow(WorkflowSupport workflowSupport)
			: base(workflowSupport)
		{
			// nothing to do
		}

		#region Protected Members
		/// <summary>
		/// Create the workflow data with the IWorkflowUserControl interface to the dataObjectKey of the Type combo-box
		/// </summary>
		/// <param name="dataObjectKey">the key of combo-box</param>
		/// <param name="title">the group box title of the combo-box</param>
		/// <param name="settingsKey">the settings key to store the last selected item of the combo-box</param>
		/// <param name="items">the type items of the combo-box</param>
		/// <returns>the created workflow user contol</returns>
		protected IWorkflowUserControl CreateTypeDataObject(string dataObjectKey, string title,
														  string settingsKey, ComboBoxData.DataItem[] items)
		{
			if (dataObjectKey == null)
			{
				throw new ArgumentNullException("dataObjectKey");
			}
			if (title == null)
			{
				throw new ArgumentNullException("title");
			}
			if (settingsKey == null)
			{
				throw new ArgumentNullException("settingsKey");
			}
			if (items == null)
			{
				throw new ArgumentNullException("items");
			}

			// The selection is persisted under SettingsThema plus settingsKey, so the last chosen
			// type comes back the next time the dialog opens.
			this.typeDataObject = new ComboBoxData(WorkflowSupport, dataObjectKey, title, SettingsThema, settingsKey);
			//// Sort items here to avoid item text conflicts in case of sorting mode is by value, especially for domains
		    var itemEntries = new List<ComboBoxData.DataItem>(items);
		    // Items are sorted by their text with a numeric-aware comparer, so "2" comes before
		    // "10". The control's own sorting is then turned off, so this order is the one shown.
		    itemEntries.Sort((item1, item2) => Autodesk.Map.IM.Collections.Generic.Comparers.StringNumericComparer.CurrentCulture.Compare(item1.Text, item2.Text));
		    items = itemEntries.ToArray();
            // This has to stay false. Otherwise the control would sort again and undo the
            // numeric-aware order above.
            typeDataObject.Sorted = false;
			typeDataObject.AvailableItems = items;
			this.typeDataObject.DataChanged += this.TypeDataObject_DataChanged;
			return WorkflowUserControlFactory.Create(this.typeDataObject);
		}

		/// <summary>
		/// Create the workflow data with the IWorkflowUserControl interface to the dataObjectKey and items of the
		/// Mode radio button.
		/// </summary>
		/// <param name="dataObjectKey">the key of the radio button</param>
		/// <param name="title">the group box title of the combo-box</param>
		/// <param name="isGroupBoxVisible">true, if the radio button is visible</param>
		/// <param name="settingsKey">the settings key to store the last selected item of the radio button</param>
		/// <param name="items">the mode items of the radio button</param>
		/// <returns>the created workflow user contol</returns>
		protected IWorkflowUserControl CreateModeDataObject(string dataObjectKey, string title, bool isGroupBoxVisible, string settingsKey, RadioButtonData.DataItem[] items)
		{
			if (dataObjectKey == null)
			{
				throw new ArgumentNullException("dataObjectKey");
			}
			if (settingsKey == null)
			{
				throw new ArgumentNullException("settingsKey");
			}
			if (items == null)
			{
				throw new ArgumentNullException("items");
			}
			// Unlike the other Create methods, title is not checked for null here, so a null title
			// is passed on to RadioButtonData.
			creationModeDataObject = new RadioButtonData(WorkflowSupport, dataObjectKey, title, isGroupBoxVisible, SettingsThema, settingsKey);
			// The handler is attached before AvailableItems is set. Any DataChanged raised while
			// the items are assigned therefore already reaches the override.
			this.creationModeDataObject.DataChanged += this.CreationModeDataObject_DataChanged;
			creationModeDataObject.AvailableItems = items;
			return WorkflowUserControlFactory.Create(this.creationModeDataObject);
		}

		/// <summary>
		/// Create the workflow data with the IWorkflowUserControl interface to the dataObjectKey of information combo-box and textbox
		/// </summary>
		/// <param name="dataObjectKey">the key of combo-box</param>
		/// <param name="title">the group box title of information data</param>
		/// <param name="comboBoxTitle">the sub group box title of the combo-box</param>
		/// <param name="textBoxTitle">the sub group box title of the text-box</param>
		/// <param name="settingsKey">the settings key to store the last selected item of the combo-box and textbox</param>
		/// <param name="comboBoxItems">the type items of the combo-box</param>
		/// <param name="textBoxContent">the content of the text-box</param>
		/// <returns>the created workflow user contol</returns>
		protected IWorkflowUserControl CreateInformationDataObject(string dataObjectKey, string title, string comboBoxTitle, string textBoxTitle, 
			string settingsKey, ComboBoxData.DataItem[] comboBoxItems, string textBoxContent)
		{
			if (dataObjectKey == null)
			{
				throw new ArgumentNullException("dataObjectKey");
			}
			if (title == null)
			{
				throw new ArgumentNullException("title"); 
			}
			if (comboBoxTitle == null)
			{
				throw new ArgumentNullException("comboBoxTitle");
			}
			if (textBoxTitle == null)
			{
				throw new ArgumentNullException("textBoxTitle");
			}
			if (settingsKey == null)
			{
				throw new ArgumentNullException("settingsKey");
			}
			if (comboBoxItems == null)
			{
				throw new ArgumentNullException("comboBoxItems");
			}
			// One settings key covers both the combo box selection and the text box content.
			informationDataObject = new InformationData(WorkflowSupport, dataObjectKey, title, comboBoxTitle, textBoxTitle, SettingsThema, settingsKey);
			informationDataObject.DataChanged += this.InformationDataObject_DataChanged;
			informationDataObject.AvailableComboBoxItems = comboBoxItems;
			// Always sort the items by Text
			informationDataObject.SortedComboBox = true;
			// textBoxContent is not null-checked and is passed to Content unchanged.
			informationDataObject.Content = textBoxContent;
			return WorkflowUserControlFactory.Create(this.informationDataObject);
		}

		/// <summary>
		/// Called when [type data object changed].
		/// </summary>
		/// <param name="data">The data.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		protected virtual void TypeDataObject_DataChanged(WorkflowData data, EventArgs e)
		{
			//// please overwrite
		}

		/// <summary>
		/// Called when [creation mode data object changed].
		/// </summary>
		/// <param name="data">The data.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		protected virtual void CreationModeDataObject_DataChanged(WorkflowData data, EventArgs e)
		{
			//// please overwrite
		}

		/// <summary>
		/// InformationData_DataChanged
		/// </summary>
		/// <param name="data">the data object</param>
		/// <param name="e">the event arguments</param>
		protected virtual void InformationDataObject_DataChanged(WorkflowData data, EventArgs e)
		{
			//// please overwrite
		}
		#endregion




		#region Protected Properties
		/// <summary>
		/// Gets the type data object.
		/// </summary>
		/// <value>The type data object.</value>
		protected ComboBoxData TypeDataObject
		{
			get
			{
				return this.typeDataObject;
			}
		}

		/// <summary>
		/// Gets the creation mode data object.
		/// </summary>
		/// <value>The creation mode data object.</value>
		protected RadioButtonData CreationModeDataObject
		{
			get
			{
				return this.creationModeDataObject;
			}
		}

		/// <summary>
		/// Gets the information data object.
		/// </summary>
		/// <value>The information data object.</value>
		protected InformationData InformationDataObject
        {
            get
            {
                return this.informationDataObject;
            }
        }
		#endregion

		#region Internal Members
		/// <summary>
		/// Gets or sets a value indicating whether this instance is set focus information text box.
		/// </summary>
		/// <value>
		/// 	<c>true</c>, if this instance is set focus information text box; 
		/// otherwise, <c>false</c>.
		/// </value>
		internal bool IsSetFocusInfoTextBox
		{
			get
			{
				return this.isSetFocusInfoTextBox;
			}
			set
			{
				this.isSetFocusInfoTextBox = value;
			}
		}
		#endregion

		#region Protected Methods
		/// <summary>
		/// Handles the Closed event of the container.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		protected override void Container_Closed(object sender, EventArgs e)
		{
			// Focus handling applies only to a dialog confirmed with OK that has an information
			// control. When a feature form will be shown, it takes focus, so the info text box
			// must not.
			if (((IWorkflowContainer)sender).DialogResult == DialogResult.OK && this.InformationDataObject != null)
			{

				if (this.ShowForm)
				{
					this.InformationDataObject.IsSetFocus = false;
				}
				else
				{
					this.InformationDataObject.IsSetFocus = IsSetFocusInfoTextBox;
				}
			}
			// The base call runs last. It starts the interaction and cleanup, which therefore see
			// the IsSetFocus value set above.
			base.Container_Closed(sender, e);
		}
		#endregion
	}
}
