/*
 * Lays out the transfer tab by fixed pixel positions, not docking: two equal-size trees sit side
 * by side with labels above them, and a third label and the button run along the bottom. The
 * controls are exposed as get-only properties, so the code that creates the page can fill the
 * trees and handle the button.
 */
using System.Windows.Forms;

namespace BELDERIX.IM.DORVIVIO.BOXtools.SettingsOverview
{
    /// <summary>
    /// Tab of the settings transfer: the standard settings on the left ("from"), the other users
    /// to check on the right ("to"), the transfer button below.
    /// </summary>
    internal sealed class UserSettingsTransferTabPage : TabPage
    {
        public UserSettingsTransferTabPage()
        {
            FromLabel = new Label { Name = "FromLabel", Location = new System.Drawing.Point(5, 5), AutoSize = true };
            ToLabel = new Label { Name = "ToLabel", Location = new System.Drawing.Point(290, 5), AutoSize = true };
            // It sits at y 360, just below the trees, whose bottom edge is 25 + 330 = 355.
            NonStandardUserLabel = new Label { Name = "NonStandardUserLabel", Location = new System.Drawing.Point(5, 360), AutoSize = true };
            StandardUserTreeView = new TreeView { Name = "StandardUserTreeView", Location = new System.Drawing.Point(5, 25), Size = new System.Drawing.Size(275, 330) };
            // Both trees are 275 by 330 at y 25, at x 5 and x 290, which leaves a 10-pixel gap
            // between them.
            NonStandardUsersTreeView = new TreeView { Name = "NonStandardUsersTreeView", Location = new System.Drawing.Point(290, 25), Size = new System.Drawing.Size(275, 330) };
            // The right edge, 465 + 100 = 565, lines up with the right tree's 290 + 275.
            TransferButton = new Button { Name = "TransferButton", Location = new System.Drawing.Point(465, 360), Size = new System.Drawing.Size(100, 25) };
            Controls.AddRange(new Control[] { FromLabel, ToLabel, NonStandardUserLabel, StandardUserTreeView, NonStandardUsersTreeView, TransferButton });
        }

        public Label FromLabel { get; }

        public Label ToLabel { get; }

        public Label NonStandardUserLabel { get; }

        public TreeView StandardUserTreeView { get; }

        public TreeView NonStandardUsersTreeView { get; }

        public Button TransferButton { get; }
    }
}
