/*
 * Provides a document option page. It loads three groups of file-level document settings when
 * first activated and writes some back when unloaded without cancellation. The JobMap renderer
 * config path is always saved. The EGRID prefix and range are shown read-only and never written.
 * The AVGBS sender name is editable and saved only when the document's DMCodes contain 3.3.2 and
 * the connection is not a guest. The browse button only fills the path box, so nothing is stored
 * before unload.
 */
using System;
using System.Windows.Forms;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Desktop;
using DocumentOptionPage = Autodesk.Map.IM.Forms.Desktop.DocumentOptionPage;
using Autodesk.Map.IM.ImageResources.Tiff;
using Autodesk.Map.IM.Settings;
using BELDERIX.IM.API;

namespace BELDERIX.LM.AG.Kantonskit.Options
{
    public partial class DocOptionsKKSettings : DocumentOptionPage
    {
        private const string MenueTitle = "KK: Einstellungen";
        private const string ItemThemaJobMap = "AC_JOBMAPRENDERER";
        private const string ItemThemaAVGBS = "AVGBS";
        private const string ItemThemaEGRID = "BELDERIX.IM.CH.LANDCH.EGRID";
        /// <summary>
        /// After the constructor this is true for non-guest connections and false for guest ones;
        /// if reading IsGuestUser throws, it keeps its default of false.
        /// </summary>
        private bool IsAdminUser = default;
        public DocOptionsKKSettings()
        {
            InitializeComponent();

            AutoScaleDimensions = new System.Drawing.SizeF(ControlHiPPIHelper.StandardDPIX, ControlHiPPIHelper.StandardDPIY);
            AutoScaleMode = AutoScaleMode.Dpi;

            PerformLayout();
            Unload += DocumentOptionPage_Unload;
            Load += DocumentOptionPage_Load;
            ActivatedFirstTime += DocumentOptionPage_ActivatedFirstTime;
            try
            {
                if (Application.Connection.IsGuestUser)
                    IsAdminUser = true;

                if (!Application.Connection.IsGuestUser)
                    IsAdminUser = true;
                else
                    IsAdminUser = false;
            }
            catch (Exception)
            {
                
            }
        }

        private void DocumentOptionPage_Load(object sender, EventArgs e)
        {
            Text = MenueTitle;
            piBo_Banner.Image = EmbResHelper.GetLogoSmallBitmap();
            btn_ChoosJMRFile.Image = TiffFactory.GetImage(TiffNames.TextDocument, true);
        }

        private void DocumentOptionPage_ActivatedFirstTime(object sender, EventArgs e)
        {
            // JobMap Renderer
            txtBo_JobMap_Path.Text = Document.Settings.ReadString(ItemThemaJobMap, "JMRCONFIGFILE", Dependency.File);

            // CH - EGRID Prefixeinstellungen laden
            txBo_EGRID_Prefix.Text = Document.Settings.ReadString(ItemThemaEGRID, "PREFIX", Dependency.File);
            txBo_EGRID_min.Text = Document.Settings.ReadString(ItemThemaEGRID, "MINRANGE", Dependency.File);
            txBo_EGRID_max.Text = Document.Settings.ReadString(ItemThemaEGRID, "MAXRANGE", Dependency.File);
            txBo_EGRID_Prefix.Enabled = false;
            txBo_EGRID_min.Enabled = false;
            txBo_EGRID_max.Enabled = false;

            // AVGBS 
            if (Document.DMCodes.IndexOf("3.3.2") >= 0)
            {
                // Only with DM code 3.3.2 is the sender loaded, and it is editable only for
                // non-guests. Otherwise the else branch disables the box and fills it with a
                // notice, which unload never saves because it checks the same code.
                txBo_AVGBS_Sender.Text = Document.Settings.ReadString(ItemThemaAVGBS, "SENDERNAME", Dependency.File);
                if (IsAdminUser == false)
                {
                    txBo_AVGBS_Sender.Enabled = false;
                }
                else if (IsAdminUser == true)
                {
                    txBo_AVGBS_Sender.Enabled = true;
                }
            }
            else
            {
                txBo_AVGBS_Sender.Enabled = false;
                txBo_AVGBS_Sender.Text = "AVGBS-Erweiterung nicht aktiviert";
            }

        }

        private void DocumentOptionPage_Reset(object sender, EventArgs e)
        {
        }

        private void DocumentOptionPage_Unload(object sender, Autodesk.Map.IM.Forms.Events.CancelEventArgs e)
        {
            // A cancelled unload saves nothing; otherwise the JobMap path is written even when
            // empty.
            if (e.Cancel)
                return;

            // JobMap Renderer
            Document.Settings.Write(ItemThemaJobMap, "JMRCONFIGFILE", Dependency.File, txtBo_JobMap_Path.Text);

            // AVGBS
            if (Document.DMCodes.IndexOf("3.3.2") >= 0)
            {
                // The sender name needs both the DM code and a non-guest connection, matching when
                // the box was enabled.
                if (IsAdminUser == true)
                {
                    Document.Settings.Write(ItemThemaAVGBS, "SENDERNAME", Dependency.File, txBo_AVGBS_Sender.Text);
                }
            }
        }

        /// <summary>
        /// Starts the file dialog in the folder of the path already entered, and falls back to
        /// C:\Temp when the box is empty.
        /// </summary>
        private void btn_ChoosJMRFile_Click(object sender, EventArgs e)
        {
            var initialDir = @"C:\Temp";

            // wenn im Menu ein Eintrag vorhanden ist dann das Verzeichnis im Kopf der Datei nehmen
            if (txtBo_JobMap_Path.Text != string.Empty)
            {
                string svcLine = txtBo_JobMap_Path.Text;
                try
                {
                    // 'D:\cfg\jmr.xml' gives 'D:\cfg'; a path without a backslash makes
                    // LastIndexOf return -1 and Substring throw, which falls back to C:\Temp.
                    string newLine = svcLine.Substring(0, svcLine.LastIndexOf("\\"));
                    initialDir = newLine;
                }
                catch
                {
                    initialDir = @"C:\Temp";
                }
            }

            // Any start folder that does not exist, C:\Temp included, is replaced by the user's
            // desktop.
            if (System.IO.Directory.Exists(initialDir))
            {
                opFileDia_ChooseJobMapRenderer.InitialDirectory = initialDir;
            }
            else
            {
                opFileDia_ChooseJobMapRenderer.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
            }
            var result = opFileDia_ChooseJobMapRenderer.ShowDialog();
            // Only OK copies the chosen file into the box; cancelling keeps the old path.
            if (result == DialogResult.OK)
            {
                string file = opFileDia_ChooseJobMapRenderer.FileName;
                txtBo_JobMap_Path.Text = file;
           }
        }
    }
}
