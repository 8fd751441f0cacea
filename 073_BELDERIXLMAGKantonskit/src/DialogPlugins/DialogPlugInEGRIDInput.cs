/*
 * Modal dialog that takes a 14-character E-GRID and enables the OK button only when its last two
 * digits equal a mod-97 check value of characters 3 to 12. OK exposes the typed text through Egrid
 * and sets EgridIsOk; Cancel clears both. Callers read the two properties after ShowDialog
 * returns.
 */
using System;
using System.Windows.Forms;

namespace BELDERIX.LM.AG.Kantonskit.DialogPlugins
{
    public partial class DialogPlugInEGRIDInput : Form
    {
        private const string lblEgridNok = "E-GRID ist ungültig!";
        private const string lblEgridOk = "E-GRID ist gültig!";
        private const string lblEgridKurz = "... E-GRID zu kurz!";
        private string _Egrid = string.Empty;        

        public string Egrid
        {
            get { return _Egrid; }
            set { _Egrid = value; }
        }
        private bool _EgridIsOk;

        public bool EgridIsOk
        {
            get { return _EgridIsOk; }
            set { _EgridIsOk = value; }
        }


        public DialogPlugInEGRIDInput()
        {
            InitializeComponent();            
        }
        
        /// <summary>
        /// Also wired to TextChanged, so pasted text is checked too. The single &amp; makes both
        /// parses always run. Example: for "CH000000010094" the rest is 100, and 100 % 97 = 3, so
        /// the check value is 97 - 3 = 94, which matches the last two digits. The first two
        /// characters are never checked.
        /// </summary>
        private void txtBo_EGRIDinput_KeyUp(object sender, EventArgs e)
        {                                    
            if (txtBo_EGRIDinput.TextLength == 14)
            {
	            Int64 egrisExtracted;
	            Int64 restEGRISWithoutExtract;
	            bool parsed = Int64.TryParse(txtBo_EGRIDinput.Text.Substring(12, 2), out egrisExtracted) &
	                          Int64.TryParse(txtBo_EGRIDinput.Text.Substring(2, 10), out restEGRISWithoutExtract);
                Int64 egrisCalculated = 97 - (restEGRISWithoutExtract % 97);                
	            if(parsed && egrisExtracted == egrisCalculated)
	            {
		            lbl_MsgEgrid.Text=lblEgridOk;
		            btn_OK.Enabled=true;
	            }
	            else
	            {
		            lbl_MsgEgrid.Text=lblEgridNok;
		            btn_OK.Enabled=false;
	            }
            }
            else
            {
                lbl_MsgEgrid.Text=lblEgridKurz;
                btn_OK.Enabled=false;
            }            
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {                        
            DialogResult = DialogResult.OK;
            // Stores the raw text exactly as it was validated, because OK can only be clicked
            // while the check passes.
            Egrid = txtBo_EGRIDinput.Text;
            EgridIsOk = true;
            this.Close();             
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {            
            DialogResult = DialogResult.Cancel;
            Egrid = string.Empty;
            EgridIsOk = false;
            this.Close();
        }
        
    }
}
