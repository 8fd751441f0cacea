using System;
using System.Windows.Forms;
using Autodesk.Map.IM.Data.Provider;

namespace BELDERIX.IM.Data.Transfer.Core.UI;

/// <summary>
/// Asks for the login to an industry model on a database server: the server's system database,
/// user and password.
/// </summary>
public class IndustryModelLoginDialog : Form
{
    private readonly TextBox usernameTextBox = new() { Left = 100, Top = 12, Width = 180, Name = "usernameTextBox" };
    private readonly TextBox passwordTextBox = new() { Left = 100, Top = 40, Width = 180, UseSystemPasswordChar = true, Name = "passwordTextBox" };

    public ConnectionIdentifier ConnectionIdentifier { get; private set; }

    public string Username => usernameTextBox.Text;

    public string Password => passwordTextBox.Text;

    /// <param name="serverOnly">Only server databases (Oracle) are offered.</param>
    public IndustryModelLoginDialog(bool serverOnly)
    {
        Text = "Industry Model Login";
        FormBorderStyle = FormBorderStyle.FixedDialog;
        ClientSize = new System.Drawing.Size(300, 110);
        Button okButton = new() { Text = "OK", Left = 124, Top = 74, DialogResult = DialogResult.OK };
        Button cancelButton = new() { Text = "Cancel", Left = 205, Top = 74, DialogResult = DialogResult.Cancel };
        okButton.Click += (sender, e) => ConnectionIdentifier = ConnectionIdentifier.Create<ConnectionIdentifier.Oracle>();
        Controls.AddRange(new Control[]
        {
            new Label { Text = "User", Left = 12, Top = 15, Width = 80 }, usernameTextBox,
            new Label { Text = "Password", Left = 12, Top = 43, Width = 80 }, passwordTextBox,
            okButton, cancelButton
        });
        AcceptButton = okButton;
        CancelButton = cancelButton;
    }
}
