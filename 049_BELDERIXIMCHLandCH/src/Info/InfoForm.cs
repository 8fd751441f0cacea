/*
 * Wraps a details-view ListView that callers fill with columns, named groups and rows, then size
 * and show. Groups are also kept in a list so that rows can be assigned to them by key.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace BELDERIX.IM.CH.LandCH.Info
{
    public partial class InfoForm : Form
    {
        /// <summary>
        /// Mirrors InfoListView.Groups for lookup by key; ClearGroups empties both together.
        /// </summary>
        List<ListViewGroup> groups = new List<ListViewGroup>();

        public InfoForm(string title)
        {
            InitializeComponent();
            this.Text = title;
        }

        public void ClearAll()
        {
            this.Clear();
            this.ClearGroups();
            this.ClearColumns();
        }

        public void Clear()
        {
            InfoListView.Items.Clear();
        }

        public void ClearGroups()
        {
            this.groups.Clear();
            InfoListView.Groups.Clear();
        }

        public void ClearColumns()
        {
            InfoListView.Columns.Clear();
        }

        public void AddGroup(string key, string title)
        {
            ListViewGroup group = new ListViewGroup(key, title);
            this.groups.Add(group);
            InfoListView.Groups.Add(group);
        }

        /// <summary>
        /// The width is passed straight to the ListView; the controllers pass -1, which WinForms
        /// treats as sizing the column to its content.
        /// </summary>
        public void AddColumn(string text, int width)
        {
            InfoListView.Columns.Add(text, width);
        }

        public void AddRow(ListViewItem item)
        {
            InfoListView.Items.Add(item);
        }

        public int GetRowCount()
        {
            return InfoListView.Items.Count;
        }

        public ListViewGroup GetGroup(string key)
        {
            // Returns the first group whose name equals the key exactly, or null if no such group
            // was added.
            return this.groups.FirstOrDefault(group => group.Name.Equals(key));
        }

        public void ResizeColumns()
        {
            InfoListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            InfoListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }

    }
}
