/*
 * A fixed-size dialog that lists the given features by a name column, lets the user filter that
 * list by a search text and pick one entry; after an OK result the caller reads the chosen FID.
 * The constructor builds all controls in code, wires the search button and the selection change,
 * and runs one search at once so the full list shows on opening. The OK button stays disabled
 * until an item is selected, and each new search disables it again because the list is rebuilt.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.CH.Streetmanagement.Properties;

namespace BELDERIX.IM.CH.Streetmanagement.Forms
{
    /// <summary>
    /// Lets the user search and pick one street or section of the given features, to be added to a
    /// reconstruction. The list shows the street's NAME_NUMBER or the section's SECTION_NAME.
    /// </summary>
    public class AddForm : Form
    {
        /// <summary>
        /// Chooses the window title, the label text and the column each list entry is named by.
        /// </summary>
        public enum Types
        {
            Street,
            Section,
        }

        private readonly Types type;
        private readonly FeatureList features;
        private readonly TextBox textBoxSearch = new TextBox { Name = "textBoxSearch", Location = new Point(12, 60), Width = 260 };
        private readonly Button buttonSearch = new Button { Name = "buttonSearch", Text = "Suchen", Location = new Point(280, 58) };
        private readonly ListBox listBoxFeatures = new ListBox { Name = "listBoxFeatures", Location = new Point(12, 90), Size = new Size(343, 160) };
        /// <summary>
        /// OK starts disabled and is enabled only by a selection in the list, which is what lets
        /// GetSelectedID cast the selected item.
        /// </summary>
        private readonly Button buttonOk = new Button { Name = "buttonOk", DialogResult = DialogResult.OK, Enabled = false, Location = new Point(12, 260), Width = 200 };
        private readonly Button buttonCancel = new Button { Name = "buttonCancel", Text = "Abbrechen", DialogResult = DialogResult.Cancel, Location = new Point(280, 260) };

        public AddForm(Types type, FeatureList features, Point location)
        {
            this.type = type;
            this.features = features;
            Text = type == Types.Street ? Resources.DlgAddFormStreetTitle : Resources.DlgAddFormSectionTitle;
            StartPosition = FormStartPosition.Manual;
            Location = location;
            ClientSize = new Size(367, 295);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            buttonOk.Text = Resources.DlgAddFormButtonText;
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            Controls.Add(new Label
            {
                Text = type == Types.Street ? Resources.DlgAddFormStreetSearchText : Resources.DlgAddFormSectionSearchText,
                Location = new Point(12, 9),
                Size = new Size(343, 45),
            });
            Controls.AddRange(new Control[] { textBoxSearch, buttonSearch, listBoxFeatures, buttonOk, buttonCancel });
            buttonSearch.Click += (sender, e) => Search();
            listBoxFeatures.SelectedIndexChanged += (sender, e) => buttonOk.Enabled = listBoxFeatures.SelectedItem != null;
            // The first search runs with an empty text box, and IndexOf of an empty string is 0,
            // so every feature is listed.
            Search();
        }

        /// <summary>The FID of the chosen street or section.</summary>
        public long GetSelectedID() => ((Item)listBoxFeatures.SelectedItem).Fid;

        /// <summary>Lists the features whose name contains the search text (all for an empty text).</summary>
        private void Search()
        {
            listBoxFeatures.Items.Clear();
            // Each feature becomes an Item with its FID and display text; the filter is a
            // case-insensitive substring match in the current culture, so the search text bahn
            // keeps an entry named Bahnhofstrasse 3.
            listBoxFeatures.Items.AddRange(features
                .Select(feature => new Item(feature.FID, Name(feature)))
                .Where(item => item.Text.IndexOf(textBoxSearch.Text, StringComparison.CurrentCultureIgnoreCase) >= 0)
                .ToArray());
            // Clearing the items drops any selection, so OK is disabled to match.
            buttonOk.Enabled = false;
        }

        private string Name(Feature feature)
        {
            var column = type == Types.Street ? "NAME_NUMBER" : "SECTION_NAME";
            // Falls back to the FID as text when the class lacks the column or the value is null,
            // so every feature still gets a searchable entry; a section with FID 1234 and no
            // SECTION_NAME shows as 1234.
            return feature.Attributes.Contains(column) && !feature.Attributes[column].IsDBNull
                ? Convert.ToString(feature.Attributes[column].Value)
                : feature.FID.ToString();
        }

        private class Item
        {
            public Item(long fid, string text)
            {
                Fid = fid;
                Text = text;
            }

            public long Fid { get; }

            public string Text { get; }

            /// <summary>
            /// The list box shows each item through ToString, so this is the text the user sees and
            /// the search matches.
            /// </summary>
            public override string ToString() => Text;
        }
    }
}
