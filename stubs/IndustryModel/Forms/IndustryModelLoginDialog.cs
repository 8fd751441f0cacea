// Stand-in for the Industry Model's login dialog: the user signs in to a server installation (the
// stand-in's server databases are played by SQLite, see ConnectionIdentifier).
using Autodesk.Map.IM.Data.Provider;
using WinForms = System.Windows.Forms;

namespace Autodesk.Map.IM.Forms
{
    public class IndustryModelLoginDialog : WinForms.Form
    {
        private readonly WinForms.TextBox userTextBox = new WinForms.TextBox { Dock = WinForms.DockStyle.Top };
        private readonly WinForms.TextBox passwordTextBox = new WinForms.TextBox { Dock = WinForms.DockStyle.Top, UseSystemPasswordChar = true };

        public IndustryModelLoginDialog(bool serverOnly)
        {
            Text = "Login";
            var okButton = new WinForms.Button { Text = "OK", DialogResult = WinForms.DialogResult.OK, Dock = WinForms.DockStyle.Bottom };
            var cancelButton = new WinForms.Button { Text = "Cancel", DialogResult = WinForms.DialogResult.Cancel, Dock = WinForms.DockStyle.Bottom };
            Controls.AddRange(new WinForms.Control[] { passwordTextBox, userTextBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        /// <summary>The server installation signed in to.</summary>
        public ConnectionIdentifier ConnectionIdentifier { get; } = ConnectionIdentifier.Create<ConnectionIdentifier.Oracle>();

        public string Username => userTextBox.Text;

        public string Password => passwordTextBox.Text;
    }
}
