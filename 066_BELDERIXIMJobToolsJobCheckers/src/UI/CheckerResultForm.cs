/*
 * Tool window holding the feature explorer that shows check results; its Close button closes the
 * form, and for a form opened with Show this also disposes it.
 */
using System.Windows.Forms;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.JobTools.JobCheckers.UI;

namespace BELDERIX.IM.JobTools.JobCheckers.UI
{
    public partial class CheckerResultForm : Form
    {
        public CheckerResultForm()
        {
            InitializeComponent();            
        }

        private void BtnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
    }
}
