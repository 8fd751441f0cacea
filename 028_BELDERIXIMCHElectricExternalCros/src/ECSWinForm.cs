/*
 * Lists the display definitions read from EL_ECS_DISPLAY when the form loads and preselects the
 * one whose ID the caller put into SelectedId. On OK it writes back the chosen ID and the
 * delete-existing choice. Document must be set before the form is shown, because loading queries
 * Document.Connection. Load resets SelectedId to -1, so only a click on OK gives it a display ID
 * again; Cancel or closing leaves -1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Document = Autodesk.Map.IM.Forms.Document;
using BELDERIX.IM.CH.Electric.ExternalCrossSection.DbTables;
using BELDERIX.IM.CH.Electric.ExternalCrossSection.Properties;

namespace BELDERIX.IM.CH.Electric.ExternalCrossSection
{
    /// <summary>
    /// Lets the user choose the display definition (EL_ECS_DISPLAY) of the external cross sections
    /// and whether the user's existing ones are deleted first. SelectedId is -1 when cancelled.
    /// </summary>
    internal class ECSWinForm : Form
    {
        private readonly ComboBox displayComboBox = new ComboBox { Name = "displayComboBox", Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly CheckBox deleteExistingCheckBox = new CheckBox { Name = "deleteExistingCheckBox", Text = "Delete existing", Checked = true, Dock = DockStyle.Top };
        /// <summary>
        /// OK has no DialogResult of its own. OkButton_Click sets it only once a display is found,
        /// so pressing Enter with nothing chosen keeps the form open.
        /// </summary>
        private readonly Button okButton = new Button { Name = "okButton", Text = "OK", Dock = DockStyle.Bottom };
        private readonly Button cancelButton = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
        /// <summary>
        /// Holds ID and name pairs in the same order as the combo box items, so an item index is
        /// also an index into this list.
        /// </summary>
        private List<KeyValuePair<long, string>> displays = new List<KeyValuePair<long, string>>();

        internal ECSWinForm()
        {
            Text = Resources.ExternalCrossSectionCommand12;
            Controls.Add(deleteExistingCheckBox);
            Controls.Add(displayComboBox);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            okButton.Click += OkButton_Click;
            // The list is read on Load, not in the constructor, because Document is not yet set
            // while the constructor runs.
            Load += ECSWinForm_Load;
        }

        internal Document Document { get; set; }

        /// <summary>
        /// The chosen display definition (the one chosen before, when shown); -1 when cancelled.
        /// </summary>
        internal long SelectedId { get; set; } = -1;

        internal bool DeleteExistingECS { get; private set; } = true;

        private void ECSWinForm_Load(object sender, EventArgs e)
        {
            displays = ReadDisplays();
            displayComboBox.Items.Clear();
            displayComboBox.Items.AddRange(displays.Select(d => (object)d.Value).ToArray());
            // Example: displays with IDs 3, 5 and 8 and SelectedId 5 select index 1. An unknown ID
            // selects index 0, and an empty table leaves no selection (-1).
            var selected = displays.FindIndex(d => d.Key == SelectedId);
            displayComboBox.SelectedIndex = selected >= 0 ? selected : displays.Count > 0 ? 0 : -1;
            // Cleared after preselecting, so a cancelled dialog reports -1 instead of the ID
            // passed in.
            SelectedId = -1;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // The index is used when set. Otherwise the displayed text is matched against the
            // names, and the first display with that name is taken.
            var index = displayComboBox.SelectedIndex >= 0 ? displayComboBox.SelectedIndex : displays.FindIndex(d => d.Value == displayComboBox.Text);
            // With no match the form stays open, and SelectedId and DeleteExistingECS keep their
            // values.
            if (index < 0)
            {
                return;
            }
            SelectedId = displays[index].Key;
            DeleteExistingECS = deleteExistingCheckBox.Checked;
            DialogResult = DialogResult.OK;
            Close();
        }

        private List<KeyValuePair<long, string>> ReadDisplays()
        {
            var result = new List<KeyValuePair<long, string>>();
            using (var command = Document.Connection.CreateCommand())
            {
                // Ordered by ID, so the combo box lists the displays in ascending ID order.
                command.CommandText = $"SELECT {ElEcsDisplayFields.Id}, {ElEcsDisplayFields.Name} FROM {ElEcsDisplay.TableName} ORDER BY {ElEcsDisplayFields.Id}";
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Column 0 is read as a 64-bit ID and column 1 as the name, matching the
                        // order of the SELECT.
                        result.Add(new KeyValuePair<long, string>(reader.GetInt64(0), reader.GetString(1)));
                    }
                }
            }
            return result;
        }
    }
}
