/*
 * Lets the user search existing sewer features by designation and pick one. The filter text box
 * enables the search button only while it holds text. A click runs a case-insensitive LIKE query
 * on the WW_PI_SEWER feature class, capped at the result limit, and lists each hit as "designation
 * (FID)" with the Feature in the item's Tag. The selected row's feature is written to the shared
 * workflow data, which the search clears first and the list's selection event keeps current.
 */
#nullable enable
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using BELDERIX.IM.CH.Wastewater.Properties;

namespace BELDERIX.IM.CH.Wastewater.Workflows.Controls
{
    public class AddExistingSewerControl : UserControl
    {
        private readonly int _maxSearchResultLimit;

        private readonly SearchPiSewerWorkflowData _data;

        private Document? _document;

        private IContainer? components = null;

        private AcMapThemedLabel SewerResultWarningLabel = null!;

        private AcMapThemedLabel SewerSearchResultLabel = null!;

        private AcMapThemedListView SewersListView = null!;

        private AcMapThemedButton SearchSewersButton = null!;

        private AcMapThemedTextBox SewerDesignationFilterTextBox = null!;
        
        /// <summary>
        /// Designer controls must exist before the list view is set up, and the limit must be
        /// stored before AssignResources formats it into the warning text.
        /// </summary>
        public AddExistingSewerControl(Document document, SearchPiSewerWorkflowData data, int maxSearchResultLimit)
        {
            InitializeComponent();
            InitializeSewersListView();
            _document = document;
            _maxSearchResultLimit = maxSearchResultLimit;
            _data = data;
            AssignResources();
        }

        private void AssignResources()
        {
            SearchSewersButton.Text = Resources.SearchPiSewerControlSearchText;
            SewerResultWarningLabel.Text = string.Format(CultureInfo.InvariantCulture, Resources.SearchPiSewerControlSearchResultLimitText, _maxSearchResultLimit);
        }

        private void InitializeSewersListView()
        {
            SewersListView.Columns.Add("Item Column", -2, HorizontalAlignment.Left);
            // Sizes the single header-less column to fit inside the list beside a vertical scroll
            // bar: with a 17-pixel bar, 322 - 4 - 17 gives 301.
            SewersListView.Columns[0].Width = SewersListView.Width - 4 - SystemInformation.VerticalScrollBarWidth;
            SewersListView.View = View.Details;
            SewersListView.HeaderStyle = ColumnHeaderStyle.None;
            SewersListView.MultiSelect = false;
        }

        private void SewerDesignationFilterTextBox_TextChanged(object? sender, EventArgs e)
        {
            SearchSewersButton.Enabled = SewerDesignationFilterTextBox.Text.Length > 0;
        }
        
        private void FindSewersButton_Click(object? sender, EventArgs e)
        {
            try
            {
                // Requires the control to be hosted in a parent.
                Parent!.UseWaitCursor = true;
                SewersListView.SuspendLayout();
                SewersListView.Items.Clear();
                // Cleared first so a failed or empty search leaves no feature selected.
                _data.SelectedFeature = null;

                var piSewers = _document!.Connection.FeatureClasses["WW_PI_SEWER"];
                if (piSewers is { })
                {
                    // Both sides are lowercased for a case-insensitive match, and single quotes
                    // are doubled so the text stays inside the SQL literal: "Ab'C" becomes LIKE
                    // '%ab''c%'.
                    var query = $"LOWER(DESIGNATION) LIKE '%{SewerDesignationFilterTextBox.Text.ToLower().Replace("'", "''")}%'";
                    var lineStrings = piSewers.GetFeatures(query).Take(_maxSearchResultLimit).ToArray();

                    AddListViewItems(SewersListView, lineStrings);
                    SelectFirstSewerItem();

                    // Shown whenever the count reaches the limit, including when exactly that many
                    // features match.
                    SewerResultWarningLabel.Visible = lineStrings.Length >= _maxSearchResultLimit;
                }
            }
            catch (Exception ex)
            {
                // Errors are only traced; the finally block still restores layout and cursor.
                Trace.WriteLine(ex.ToString());
            }
            finally
            {
                SewersListView.ResumeLayout(true);
                Parent!.UseWaitCursor = false;
            }
        }

        private void AddListViewItems(ListView listView, Feature[] features)
        { 
            foreach (var feature in features)
            {
                // Features whose DESIGNATION attribute is null are left out of the list.
                if (feature.Attributes["DESIGNATION"] is { } designation)
                {
                    listView.Items.Add(new ListViewItem()
                    {
                        Text = string.Format(CultureInfo.InvariantCulture, "{0} ({1})", designation.ValueString, feature.FID),
                        Tag = feature
                    });
                }
            }
        }

        private void SelectFirstSewerItem()
        {
            if (SewersListView.Items.Count > 0)
            {
                SewersListView.Items[0].Selected = true;
                // Assigns the feature explicitly as well as through the selection event.
                _data.SelectedFeature = SewersListView.Items[0].Tag as Feature;
            }
        }

        private void SewersListView_SelectedIndexChanged(object? sender, EventArgs e)
        {
            // An empty selection clears the shared feature.
            _data.SelectedFeature = SewersListView.SelectedItems.Count > 0 ? SewersListView.SelectedItems[0].Tag as Feature : null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components is { }))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SewerResultWarningLabel = new AcMapThemedLabel();
            SewerSearchResultLabel = new AcMapThemedLabel();
            SewersListView = new AcMapThemedListView();
            SearchSewersButton = new AcMapThemedButton();
            SewerDesignationFilterTextBox = new AcMapThemedTextBox(true, (IFocusController?)null);
            SuspendLayout();
            // 
            // SewerResultWarningLabel
            // 
            SewerResultWarningLabel.AutoSize = true;
            SewerResultWarningLabel.ForeColor = Color.Red;
            SewerResultWarningLabel.Location = new Point(5, 58);
            SewerResultWarningLabel.Margin = new Padding(4, 0, 4, 0);
            SewerResultWarningLabel.Name = "SewerResultWarningLabel";
            SewerResultWarningLabel.Size = new Size(261, 15);
            SewerResultWarningLabel.TabIndex = 10;
            SewerResultWarningLabel.Text = "Nur die ersten 100 Datensätze werden angezeigt.";
            SewerResultWarningLabel.Visible = false;
            // 
            // SewerSearchResultLabel
            // 
            SewerSearchResultLabel.AutoSize = true;
            SewerSearchResultLabel.Location = new Point(5, 35);
            SewerSearchResultLabel.Margin = new Padding(4, 0, 4, 0);
            SewerSearchResultLabel.Name = "SewerSearchResultLabel";
            SewerSearchResultLabel.Size = new Size(78, 15);
            SewerSearchResultLabel.TabIndex = 9;
            SewerSearchResultLabel.Text = "Suchergebnis";
            // 
            // SewersListView
            // 
            SewersListView.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            SewersListView.FullRowSelect = true;
            SewersListView.Location = new Point(5, 76);
            SewersListView.Margin = new Padding(4, 3, 4, 3);
            SewersListView.MultiSelect = false;
            SewersListView.Name = "SewersListView";
            SewersListView.ShowGroups = false;
            SewersListView.Size = new Size(322, 140);
            SewersListView.TabIndex = 11;
            SewersListView.UseCompatibleStateImageBehavior = false;
            SewersListView.SelectedIndexChanged += new EventHandler(SewersListView_SelectedIndexChanged);
            SewersListView.View = View.Details;
            // 
            // SearchSewersButton
            // 
            SearchSewersButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            SearchSewersButton.Location = new Point(224, 3);
            SearchSewersButton.Margin = new Padding(4, 3, 4, 3);
            SearchSewersButton.Name = "SearchSewersButton";
            SearchSewersButton.Size = new Size(104, 30);
            SearchSewersButton.TabIndex = 8;
            SearchSewersButton.Text = "Suchen";
            SearchSewersButton.UseVisualStyleBackColor = true;
            SearchSewersButton.Click += new EventHandler(FindSewersButton_Click);
            // 
            // SewerDesignationFilterTextBox
            // 
            SewerDesignationFilterTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            SewerDesignationFilterTextBox.Location = new Point(5, 8);
            SewerDesignationFilterTextBox.Margin = new Padding(4, 3, 4, 3);
            SewerDesignationFilterTextBox.Name = "SewerDesignationFilterTextBox";
            SewerDesignationFilterTextBox.Size = new Size(212, 23);
            SewerDesignationFilterTextBox.TabIndex = 7;
            SewerDesignationFilterTextBox.TextChanged += new EventHandler(SewerDesignationFilterTextBox_TextChanged);
            // 
            // AddExistingSewerControl
            // 
            AutoScaleDimensions = new SizeF(7f, 15f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(SewerResultWarningLabel);
            Controls.Add(SewerSearchResultLabel);
            Controls.Add(SewersListView);
            Controls.Add(SearchSewersButton);
            Controls.Add(SewerDesignationFilterTextBox);
            Margin = new Padding(4, 3, 4, 3);
            Name = "AddExistingSewerControl";
            Size = new Size(331, 222);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
