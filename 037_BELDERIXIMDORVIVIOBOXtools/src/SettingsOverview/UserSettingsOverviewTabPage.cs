using System.Windows.Forms;

namespace BELDERIX.IM.DORVIVIO.BOXtools.SettingsOverview
{
    /// <summary>
    /// Tab of the settings overview: one tree of the users' settings filling the tab.
    /// </summary>
    internal sealed class UserSettingsOverviewTabPage : TabPage
    {
        public UserSettingsOverviewTabPage()
        {
            UserSettingsTreeView = new TreeView { Name = "UserSettingsTreeView", Dock = DockStyle.Fill };
            Controls.Add(UserSettingsTreeView);
        }

        public TreeView UserSettingsTreeView { get; }
    }
}
