using System;
using System.Collections.Generic;
using Autodesk.Map.IM.Settings;
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Workflows.Forms;

namespace BELDERIX.IM.CH.LandCH.Workflows.Forms
{
	/// <summary> The data in the box.
	/// This data includes the title and the list
	/// of available text strings in the input fields. The selected item is stored as well.
	/// The control itself must know the class. Therefore the attribute is included.</summary>
	[WorkflowUserControl(typeof(GenericTextInputControlDesktop))]
	public class GenericTextInputData : WorkflowData
	{
		/// <summary> Title of the group box. Main title for the workflow. </summary>
		private readonly string title;

		/// <summary>Definitions of the input fields.</summary>
		private readonly IList<GenericTextInputDefinition> definitions;

		internal GenericTextInputData(WorkflowSupport workflowSupport, string key, string title,
			string settingsThema, string settingsKey, IList<GenericTextInputDefinition> definitions) :
			base(workflowSupport, key, settingsThema, settingsKey)
		{
			this.title = title;

			this.definitions = definitions;
			// A definition can belong to only one data object. When one already has a parent, the
			// definitions checked before it keep this object as parent.
			foreach (var definition in definitions)
			{
				if (definition.Parent != null)
					throw new NotSupportedException(
						"The given definitions are already used by an other control.");

				definition.Parent = this;
			}
		}

		private bool dataIsChanging;
		public String Title
		{
			get { return title; }
		}

		public IList<GenericTextInputDefinition> Items
		{
			get
			{
				return definitions;
			}
		}

		internal void OnDataChangedInternal()
		{
			// A handler that changes a definition while DataChanged is being raised causes no
			// nested DataChanged.
			if (dataIsChanging)
				return;

			try
			{
				dataIsChanging = true;
				OnDataChanged();
			}
			finally
			{
				dataIsChanging = false;
			}
		}

		public override bool DataComplete
		{
			get
			{
				// An empty Items list counts as complete.
				foreach (var generic in definitions)
				{
					if (!generic.IsDataComplete)
						return false;
				}
				return true;
			}
		}

		public override void RetrieveSettings()
		{
			if (SettingsThema == null)
				return;

			// The stored list is positional: entry i belongs to Items[i]. It must hold at least as
			// many entries as Items.
			var list = Document.Settings.ReadCollection<string>(SettingsThema, SettingsKey, SettingsDependency);
			if (list == null)
				return;

			var index = 0;
			foreach (var definition in Items)
			{
				if (definition.IsInSettings)
				{
					definition.ValueInitialize = list[index];
				}

				// This advances for every definition, matching the null placeholders written by
				// SaveSettings.
				index++;
			}
		}

		public override void SaveSettings()
		{
			if (SettingsThema == null)
				return;

			var list = new List<string>(Items.Count);

			var save = false;
			foreach (var definition in Items)
			{
				if (definition.IsInSettings)
				{
					save = true;
					list.Add(definition.ValueInitialize);
				}
				else
				{
					list.Add(null);
				}
			}

			// Nothing is written unless at least one definition is in the settings, so otherwise
			// the stored list stays as it was.
			if (save)
				Document.Settings.Write(SettingsThema, SettingsKey, SettingsDependency, list);

		}

	}
}
