using System;
using System.Windows.Forms;

namespace BELDERIX.IM.API.ObjectWorkflows.Views
{
    /// <summary>
    /// Window that lists the findings of the object checks in a feature explorer.
    /// </summary>
    public partial class CheckerResultForm : Form
    {
        public CheckerResultForm()
        {
            InitializeComponent();
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            // Closing a modeless form disposes it; after ShowDialog it is only hidden.
            Close();
        }
    }
}
