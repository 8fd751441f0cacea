/*
 * A resizable tool window that shows a feature explorer control and a button that closes it.
 */
using System;
using System.Windows.Forms;

namespace BELDERIX.IM.CH.CheckerCommon;

public partial class CheckerResultForm : Form
{
    public CheckerResultForm()
    {
        // Creates both controls and applies their layout and text from the form's resources.
        InitializeComponent();
    }

    private void BtnClose_Click(object sender, EventArgs e)
    {
        Close();
    }
}
