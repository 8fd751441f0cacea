using System.Collections.Generic;
using System.Windows.Forms;

namespace BELDERIX.IM.Data.Tools.Core.UI
{
    /// <summary>
    /// Lets the user pick one of the industry models offered; OK is possible only with one picked.
    /// </summary>
    public class SelectIndustyModel : Form
    {
        private readonly ComboBox industryModelsComboBox = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };

        public SelectIndustyModel(List<string> industryModels)
        {
            Text = "Industry Model";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Controls.Add(industryModelsComboBox);
            Controls.Add(okButton);
            AcceptButton = okButton;

            industryModelsComboBox.Items.AddRange(industryModels.ToArray());
            okButton.Enabled = industryModels.Count > 0;
            if (industryModels.Count > 0)
            {
                industryModelsComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The name picked; empty when the list was empty.
        /// </summary>
        public string SelectedIndustryModelName => industryModelsComboBox.SelectedItem as string ?? string.Empty;
    }
}
