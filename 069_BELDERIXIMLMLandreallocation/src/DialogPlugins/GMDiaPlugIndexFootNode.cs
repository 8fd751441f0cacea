/*
 * Adds an index button to the footnote dialog that gives the shown GM_RE_FOOTNODE the next
 * FOOT_INDEX for its real estate. Load finds the button and hooks its click, and ModeChanged
 * enables the button only in Edit mode. A click reads the record's FID, loads that footnode and
 * queries the highest FOOT_INDEX among footnodes with the same FID_REAL_ESTATE. It then writes
 * that value plus one back and refreshes the dialog.
 */
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Forms;
using System;

namespace BELDERIX.IM.LM.Landreallocation.DialogPlugins
{
    /// <summary>
    /// dialog plugin for dialog <c>dlgGmFootNode</c>
    /// </summary>
    [DialogPlugin(MDFPath = "mdf.d.GmRealEstateFootnodeF4")]
    internal class GMDiaPlugIndexFootNode : DialogPlugIn
    {
        /// <summary>
        /// Null until Load finds the API button, so every later handler has to check it first.
        /// </summary>
        private Autodesk.Map.IM.Forms.Button indexButton;

        public GMDiaPlugIndexFootNode()
        {
            this.Load += this.GMDiaPlugIndexFootNode_Load;
            // Although the handler is named Changing, it is attached to ModeChanged and reads
            // Dialog.Mode after each mode switch.
            this.ModeChanged += this.GMDiaPlugIndexFootNode_ModeChanging;
        }

        private void GMDiaPlugIndexFootNode_Load(object sender, EventArgs e)
        {
            // The button is wired only when the layout contains $APIGMFNINDEX; otherwise
            // indexButton stays null and ModeChanged returns early.
            if (this.Dialog.Controls.ApiItem("$APIGMFNINDEX") != null)
            {
                this.indexButton = this.Dialog.Controls.ApiItem("$APIGMFNINDEX") as Autodesk.Map.IM.Forms.Button;
                // The caption is set in code, so it replaces whatever text the layout gives this
                // control.
                this.indexButton.Text = "Index erstellen";
                this.indexButton.Click += this.indexButton_Click;
            }
        }

        private void GMDiaPlugIndexFootNode_ModeChanging(object sender, EventArgs e)
        {
            if (this.indexButton == null)
            {
                return;
            }

            // Only Edit mode enables the button, so every other mode, including New, leaves it
            // disabled.
            if(this.Dialog.Mode == DialogMode.Edit)
            {
                this.indexButton.Enabled = true;
            }
            else
            {
                this.indexButton.Enabled = false;
            }
        }

        private void indexButton_Click(object sender, EventArgs e)
        { 
            // If the footnode's FID_REAL_ESTATE is 0, fidReal stays 0 and the click ends in the
            // "Keine FID" message.
            long fidReal = 0;
            // 9999 means that no index has been read; it survives only if the reader yields no
            // row, and then nothing is written.
            long foot_index = 9999;

            // read out reFid of this footnode
            var fc = this.Document.Connection.FeatureClasses["GM_RE_FOOTNODE"];
            string fidFootstr = this.Dialog.Controls.Item("FID").Value; // der FID von dieser GM_RE_FOOTNODE
            // long.Parse throws if the FID control is empty or not numeric.
            long fidFoot = long.Parse(fidFootstr);

            var feat = fc.GetFeature(fidFoot);
            if (feat == null)
            {
                System.Windows.Forms.MessageBox.Show("Feature with this FID not found");
                return;
            }

            // read from GM_RE_FOOTNODE --> column FID_REAL_ESTATE
            fidReal = feat.Attributes["FID_REAL_ESTATE"].ValueLong; // der FID von der REAL_ESTATE 

            if (fidReal != 0)
            {
                // NVL turns an empty maximum into 0, so the first indexed footnode of a real
                // estate gets 1. The maximum includes this footnode itself, because it shares
                // FID_REAL_ESTATE: indexes 1, 2 and 3 give 3, so this node becomes 4, and a second
                // click raises it again.
                DataReader dr = new Command("select nvl(max(FOOT_INDEX), 0) idx from GM_RE_FOOTNODE where FID_REAL_ESTATE = " + fidReal, this.Document.Connection).ExecuteReader();
                while (dr.Read())
                {
                    // Going through ToString and Convert.ToInt64 accepts whatever numeric type the
                    // provider returns for IDX.
                    foot_index = Convert.ToInt64(dr["IDX"].ToString());
                }
                dr.Close();

                if (foot_index != 9999)
                {
                    feat.Attributes["FOOT_INDEX"].Value = foot_index + 1;
                    // The feature is passed by ref and the new FOOT_INDEX is stored in the
                    // database.
                    fc.UpdateFeature(ref feat);
                }
                else
                {
                    this.Application.MessageBox("Kein INDEX erstellen können", "Hopperla!");
                }
            }
            else
            {
                this.Application.MessageBox("Keine FID gefunden!", "Hopperla!");
            }

            // Runs after the message branches as well, so the dialog always redisplays the stored
            // record.
            Dialog.Refresh();
        }
    }
}
