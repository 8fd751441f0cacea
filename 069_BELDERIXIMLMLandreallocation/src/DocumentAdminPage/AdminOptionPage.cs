/*
 * Provides an admin page that lets a user choose another document and an NBIDENT value, check the
 * ILI tables for them, and then run an import with a chosen data state. Reset fills both selection
 * lists and preselects the first data state. LoadData_Click copies the selections into the shared
 * importMethodData, enables the import controls and runs the table check. RunImport_Click then
 * calls ImportData on the same object. Every handler writes its results into the message box and
 * reads the counters back from importMethodData, so that single object carries all state between
 * the clicks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Map.IM.Data.Sys;
using Autodesk.Map.IM.Forms.Desktop;
using BELDERIX.IM.LM.Landreallocation.Properties;

namespace BELDERIX.IM.LM.Landreallocation.DocumentAdminPage
{
    /// <summary>
    /// Hosted as a document admin page, so Document and its Connection come from the base class and
    /// are used by every data access here.
    /// </summary>
    public class AdminOptionPage : Autodesk.Map.IM.Forms.Desktop.DocumentAdminPage
    {
        private IContainer components;
        private Label lbl_titel;
        private Button LoadDataButton;
        private GroupBox grBo_FirstTime;
        private GroupBox StatisticGroupBox;
        private ComboBox SelectDocumentComboBox;
        private ComboBox SelectNbIdentComboBox;
        private Button RunImportButton;
        private ComboBox SelectDataStateComboBox;
        private Label SelectDataStateLabel;
        private Label ImportInfoLabel;
        private Label label2;
        private Label CountRealEstateLineDeletedLabel;
        private Label CountRealEstateUpdateLabel;
        private Label CountRealEstateLineInsert;
        private Label CountRealEstateInsertLabel;
        private Label CountRealEstateLineIliLabel;
        private Label CountRealEstateIliLabel;
        private Label label1;
        private Label label4;
        private Label label3;
        private Label InfoRealEstateLineTitleLabel;
        private Label InfoRealEstateTitleLabel;
        private Label label5;
        private RichTextBox MessagesRichTextBox;
        private GroupBox ImportGroupBox;

        /// <summary>
        /// A single instance lives as long as the page, so the document name, NbIdent and state
        /// type set by one handler are still there for the next. Both constructor arguments receive
        /// the same resource text.
        /// </summary>
        readonly ImportMethodData importMethodData = new ImportMethodData(Resources.AdminOptionPageMissingInformation, Resources.AdminOptionPageMissingInformation);

        #region Konstruktor

        /// <summary>
        /// Konstruktor 
        /// </summary>
        public AdminOptionPage()
        {
            InitializeComponent();

            // These are subscribed after InitializeComponent, so every control already exists when
            // Load or Reset fires.
            Load += AdminOptionPage_Load;
            Reset += AdminOptionPage_Reset;
        }

        #endregion Konstruktor

        #region Methoden

        /// <summary>
        /// Setzen der Übersetzungen für die globalen Texte.
        /// </summary>
        private void AdminOptionPage_Load(object sender, EventArgs e)
        {
            Text = Resources.AdminOptionPageDialogTitleText;
        }

        /// <summary>
        /// Rücksetzen des Forms:
        /// 1. Initialisieren der Labels
        /// 2. Vorauswählen des ersten Datenstatus
        /// 3. Setzen der Listen SelectDocumentComboBox und SelectNbIdentComboBox.
        /// </summary>
        private void AdminOptionPage_Reset(object sender, EventArgs e)
        {
            //Init der Labels
            SetImportInfoLabel();
            SetCounterInfoLabels();                

            // The designer adds three items, so index 0 always exists. When the index actually
            // changes, this raises SelectDataState_IndexChanged, which hands the first state to
            // importMethodData.
            SelectDataStateComboBox.SelectedIndex = 0;

            FillSelectDocumentComboBox();
            FillNbIdentComboBox();
        }

        /// <summary>
        /// Klick auf den Button LoadDataButton.
        /// Es wird eine Fehlermeldung angezeigt falls nicht Dokument und NBIdent ausgewählt wurden, die Import-Controls werden dann deaktiviert.
        /// Andernfalls werden die Auswahlwerte übernommen, die Import-Controls aktiviert und die ILI Tabellen geprüft.
        /// </summary>
        private void LoadData_Click(object sender, EventArgs e)
        {
            // Clearing first means the box shows only the output of this click.
            ClearMessages();

            //Fehlermeldung falls nicht alle Listen ausgewählt sind
            if (string.IsNullOrEmpty(SelectDocumentComboBox.Text)
                || string.IsNullOrEmpty(SelectNbIdentComboBox.Text))
            {
                // The blank first entry added by the fill methods counts as no selection, so the
                // user must pick a real value in both lists.
                SetOutMessage(Resources.AdminOptionPageNotEnoughLoadDataError);
                DisableImportControls();
                return;
            }

            //Daten in Importdataset lesen 
            importMethodData.DocumentName = SelectDocumentComboBox.Text;
            // The values must be copied before CheckIliTables runs, because the check is called on
            // this same object.
            importMethodData.NbIdent = SelectNbIdentComboBox.Text;

            SetImportInfoLabel();

            EnableImportControls();

            //Initial eine Prüfung der Importeingabewerte durchführen
            SetOutMessage(importMethodData.CheckIliTables(Document.Connection));

            // The counters are re-read from importMethodData after the check so the labels match
            // its current values.
            SetCounterInfoLabels();
        }

        /// <summary>
        /// Alle als Zeichenfolge formulierten Dokumente an die ComboBox SelectDocumentComboBox übergeben.
        /// Dabei wird das eigene Dokument ausgeblendet.
        /// </summary>
        private void FillSelectDocumentComboBox()
        {
            SelectDocumentComboBox.Items.Clear();
            // A blank entry is inserted and selected so nothing is chosen by default and
            // LoadData_Click rejects the form until the user picks.
            SelectDocumentComboBox.Items.Add("");
            SelectDocumentComboBox.SelectedItem = "";

            Autodesk.Map.IM.Data.Sys.Documents documents = Document.Connection.TBSysConnection.Documents;

            // With no document collection, the list keeps only the blank entry.
            if (documents == null) return;

            foreach (Autodesk.Map.IM.Forms.Document document in documents)
            {
                // The page's own document is skipped by an exact, case-sensitive name comparison.
                if (document.Name.Equals(Document.Name)) continue;

                SelectDocumentComboBox.Items.Add(document.Name);
            }
        }

        private void FillNbIdentComboBox()
        {
            SelectNbIdentComboBox.Items.Clear();
            SelectNbIdentComboBox.Items.Add("");
            SelectNbIdentComboBox.SelectedItem = "";

            // Reads every feature of that class; this throws here if the class or its features
            // cannot be loaded.
            Autodesk.Map.IM.Data.FeatureList gemeindeFeatures = Document.Connection.FeatureClasses["GM_AD_MUNICIPALITY_C"].GetFeatures();

            var nbIdents = new List<string>();

            foreach (Autodesk.Map.IM.Data.Feature gemeinde in gemeindeFeatures)
            {
                try
                {
                    // NULL values are skipped, and any exception for a single feature is
                    // swallowed, so one faulty feature does not stop the list from filling.
                    if (!gemeinde.Attributes["NBIDENT"].IsDBNull)
                        nbIdents.Add(gemeinde.Attributes["NBIDENT"].ValueString);
                }
                catch (Exception)
                {
                    // ignored
                }
            }

            if (nbIdents.Count > 0)
            {
                // Distinct drops repeats but keeps first-seen order, for example "A","B","A"
                // becomes "A","B". When nothing is collected, only the blank entry remains.
                SelectNbIdentComboBox.Items.AddRange(nbIdents.Distinct().ToArray());
            }
        }

        /// <summary>
        /// Startet den Import bzw. das Update der Daten mit dem gewählten Datenstatus.
        /// Ohne gewählten Datenstatus wird eine Fehlermeldung ausgegeben.
        /// </summary>
        private void RunImport_Click(object sender, EventArgs e)
        {
            ClearMessages();

            // The state list's text is empty only when nothing is selected in it.
            if (string.IsNullOrEmpty(SelectDataStateComboBox.Text))
            {
                SetOutMessage(Resources.AdminOptionPageImportNoStatusChosenError);
                return;
            }

            //Import oder Update starten
            string messages = importMethodData.ImportData(Document.Connection, SetOutMessage);
            SetOutMessage(messages);

            SetCounterInfoLabels();
        }
        #region EnableDisable Import Controls

        /// <summary>
        /// Aktivieren der Import-Controls
        /// </summary>
        private void EnableImportControls()
        {
            SwitchImportControls(true);
        }

        /// <summary>
        /// Deaktivieren der Import-Controls
        /// </summary>
        private void DisableImportControls()
        {
            SwitchImportControls(false);
        }

        /// <summary>
        /// Only the data state list and the run button are toggled; the document and NbIdent
        /// controls stay usable so the user can load again.
        /// </summary>
        private void SwitchImportControls(bool enable)
        {
            SelectDataStateComboBox.Enabled = enable;
            RunImportButton.Enabled = enable;
        }
        #endregion EnableDisable ILI Import Controls

        #region ILI Import

        /// <summary>
        /// Zuweisung des gewählten Datenstatus
        /// </summary>
        private void SelectDataState_IndexChanged(object sender, EventArgs e)
        {
            // Empty text leaves the previous state type in importMethodData unchanged, but the
            // info label is still refreshed.
            if (!string.IsNullOrEmpty(SelectDataStateComboBox.Text))
            {
                importMethodData.SetStateType(SelectDataStateComboBox.Text);
            }

            SetImportInfoLabel();
        }

        /// <summary>
        /// Befüllen Label ImportInfoLabel 
        /// </summary>
        private void SetImportInfoLabel()
        {
            ImportInfoLabel.Text = importMethodData.GetDocumentInfoText();
        }

        /// <summary>
        /// Befüllen der Zählerlabels.
        /// </summary>
        private void SetCounterInfoLabels()
        {
            CountRealEstateIliLabel.Text = importMethodData.CountIliRealEstate.ToString();
            CountRealEstateLineIliLabel.Text = importMethodData.CountIliRealEstateLine.ToString();

            CountRealEstateInsertLabel.Text = importMethodData.CountInsertRealEstate.ToString();
            CountRealEstateUpdateLabel.Text = importMethodData.CountUpdateRealEstate.ToString();

            CountRealEstateLineInsert.Text = importMethodData.CountInsertRealEstateLine.ToString();
            CountRealEstateLineDeletedLabel.Text = importMethodData.CountDeleteRealEstateLine.ToString();
        }

        /// <summary>
        /// Setzen der Meldungen in der MessagesRichTextBox
        /// </summary>
        /// <param name="message">Message</param>
        private void SetOutMessage(string message)
        {
            // Each message is followed by a newline. Refresh repaints the box at once, so messages
            // appended during a long call on the UI thread become visible before that call
            // returns.
            MessagesRichTextBox.AppendText(message);
            AddNewLineToMessagesRichTextBox();

            MessagesRichTextBox.Refresh();
        }
        #endregion ILI Import

        #region MessagesRichTextBox

        private void AddNewLineToMessagesRichTextBox()
        {
            MessagesRichTextBox.AppendText(Environment.NewLine);
        }

        private void ClearMessages()
        {
            MessagesRichTextBox.Clear();
        }
        #endregion
        #endregion Methoden

        #region Designer

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base page
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The texts, positions and sizes come from the page's resource file through
        /// ApplyResources. The three data state entries are resource strings, and their order
        /// decides which one index 0 preselects on Reset.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AdminOptionPage));
            lbl_titel = new Label();
            LoadDataButton = new Button();
            grBo_FirstTime = new GroupBox();
            SelectNbIdentComboBox = new ComboBox();
            SelectDocumentComboBox = new ComboBox();
            StatisticGroupBox = new GroupBox();
            label5 = new Label();
            MessagesRichTextBox = new RichTextBox();
            label2 = new Label();
            CountRealEstateLineDeletedLabel = new Label();
            CountRealEstateUpdateLabel = new Label();
            CountRealEstateLineInsert = new Label();
            CountRealEstateInsertLabel = new Label();
            CountRealEstateLineIliLabel = new Label();
            CountRealEstateIliLabel = new Label();
            label1 = new Label();
            label4 = new Label();
            label3 = new Label();
            InfoRealEstateLineTitleLabel = new Label();
            InfoRealEstateTitleLabel = new Label();
            ImportInfoLabel = new Label();
            SelectDataStateLabel = new Label();
            RunImportButton = new Button();
            SelectDataStateComboBox = new ComboBox();
            ImportGroupBox = new GroupBox();
            grBo_FirstTime.SuspendLayout();
            StatisticGroupBox.SuspendLayout();
            ImportGroupBox.SuspendLayout();
            SuspendLayout();
            // 
            // lbl_titel
            // 
            resources.ApplyResources(lbl_titel, "lbl_titel");
            lbl_titel.ForeColor = Color.MediumTurquoise;
            lbl_titel.Name = "lbl_titel";
            lbl_titel.UseCompatibleTextRendering = true;
            // 
            // LoadDataButton
            // 
            resources.ApplyResources(LoadDataButton, "LoadDataButton");
            LoadDataButton.Name = "LoadDataButton";
            LoadDataButton.UseVisualStyleBackColor = true;
            LoadDataButton.Click += LoadData_Click;
            // 
            // grBo_FirstTime
            // 
            grBo_FirstTime.Controls.Add(LoadDataButton);
            grBo_FirstTime.Controls.Add(SelectNbIdentComboBox);
            grBo_FirstTime.Controls.Add(SelectDocumentComboBox);
            resources.ApplyResources(grBo_FirstTime, "grBo_FirstTime");
            grBo_FirstTime.Name = "grBo_FirstTime";
            grBo_FirstTime.TabStop = false;
            // 
            // SelectNbIdentComboBox
            // 
            SelectNbIdentComboBox.FormattingEnabled = true;
            resources.ApplyResources(SelectNbIdentComboBox, "SelectNbIdentComboBox");
            SelectNbIdentComboBox.Name = "SelectNbIdentComboBox";
            // 
            // SelectDocumentComboBox
            // 
            SelectDocumentComboBox.FormattingEnabled = true;
            resources.ApplyResources(SelectDocumentComboBox, "SelectDocumentComboBox");
            SelectDocumentComboBox.Name = "SelectDocumentComboBox";
            // 
            // StatisticGroupBox
            // 
            StatisticGroupBox.Controls.Add(label5);
            StatisticGroupBox.Controls.Add(MessagesRichTextBox);
            StatisticGroupBox.Controls.Add(label2);
            StatisticGroupBox.Controls.Add(CountRealEstateLineDeletedLabel);
            StatisticGroupBox.Controls.Add(CountRealEstateUpdateLabel);
            StatisticGroupBox.Controls.Add(CountRealEstateLineInsert);
            StatisticGroupBox.Controls.Add(CountRealEstateInsertLabel);
            StatisticGroupBox.Controls.Add(CountRealEstateLineIliLabel);
            StatisticGroupBox.Controls.Add(CountRealEstateIliLabel);
            StatisticGroupBox.Controls.Add(label1);
            StatisticGroupBox.Controls.Add(label4);
            StatisticGroupBox.Controls.Add(label3);
            StatisticGroupBox.Controls.Add(InfoRealEstateLineTitleLabel);
            StatisticGroupBox.Controls.Add(InfoRealEstateTitleLabel);
            resources.ApplyResources(StatisticGroupBox, "StatisticGroupBox");
            StatisticGroupBox.Name = "StatisticGroupBox";
            StatisticGroupBox.TabStop = false;
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            // 
            // MessagesRichTextBox
            // 
            resources.ApplyResources(MessagesRichTextBox, "MessagesRichTextBox");
            MessagesRichTextBox.Name = "MessagesRichTextBox";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // CountRealEstateLineDeletedLabel
            // 
            resources.ApplyResources(CountRealEstateLineDeletedLabel, "CountRealEstateLineDeletedLabel");
            CountRealEstateLineDeletedLabel.Name = "CountRealEstateLineDeletedLabel";
            // 
            // CountRealEstateUpdateLabel
            // 
            resources.ApplyResources(CountRealEstateUpdateLabel, "CountRealEstateUpdateLabel");
            CountRealEstateUpdateLabel.Name = "CountRealEstateUpdateLabel";
            // 
            // CountRealEstateLineInsert
            // 
            resources.ApplyResources(CountRealEstateLineInsert, "CountRealEstateLineInsert");
            CountRealEstateLineInsert.Name = "CountRealEstateLineInsert";
            // 
            // CountRealEstateInsertLabel
            // 
            resources.ApplyResources(CountRealEstateInsertLabel, "CountRealEstateInsertLabel");
            CountRealEstateInsertLabel.Name = "CountRealEstateInsertLabel";
            // 
            // CountRealEstateLineIliLabel
            // 
            resources.ApplyResources(CountRealEstateLineIliLabel, "CountRealEstateLineIliLabel");
            CountRealEstateLineIliLabel.Name = "CountRealEstateLineIliLabel";
            // 
            // CountRealEstateIliLabel
            // 
            resources.ApplyResources(CountRealEstateIliLabel, "CountRealEstateIliLabel");
            CountRealEstateIliLabel.Name = "CountRealEstateIliLabel";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // InfoRealEstateLineTitleLabel
            // 
            resources.ApplyResources(InfoRealEstateLineTitleLabel, "InfoRealEstateLineTitleLabel");
            InfoRealEstateLineTitleLabel.Name = "InfoRealEstateLineTitleLabel";
            // 
            // InfoRealEstateTitleLabel
            // 
            resources.ApplyResources(InfoRealEstateTitleLabel, "InfoRealEstateTitleLabel");
            InfoRealEstateTitleLabel.Name = "InfoRealEstateTitleLabel";
            // 
            // ImportInfoLabel
            // 
            resources.ApplyResources(ImportInfoLabel, "ImportInfoLabel");
            ImportInfoLabel.Name = "ImportInfoLabel";
            // 
            // SelectDataStateLabel
            // 
            resources.ApplyResources(SelectDataStateLabel, "SelectDataStateLabel");
            SelectDataStateLabel.Name = "SelectDataStateLabel";
            // 
            // RunImportButton
            // 
            resources.ApplyResources(RunImportButton, "RunImportButton");
            RunImportButton.Name = "RunImportButton";
            RunImportButton.UseVisualStyleBackColor = true;
            RunImportButton.Click += RunImport_Click;
            // 
            // SelectDataStateComboBox
            // 
            resources.ApplyResources(SelectDataStateComboBox, "SelectDataStateComboBox");
            SelectDataStateComboBox.FormattingEnabled = true;
            SelectDataStateComboBox.Items.AddRange(new object[]
            {
                resources.GetString("SelectDataStateComboBox.Items"),
                resources.GetString("SelectDataStateComboBox.Items1"),
                resources.GetString("SelectDataStateComboBox.Items2")
            });
            SelectDataStateComboBox.Name = "SelectDataStateComboBox";
            SelectDataStateComboBox.SelectedIndexChanged += SelectDataState_IndexChanged;
            // 
            // ImportGroupBox
            // 
            ImportGroupBox.Controls.Add(SelectDataStateComboBox);
            ImportGroupBox.Controls.Add(SelectDataStateLabel);
            ImportGroupBox.Controls.Add(RunImportButton);
            ImportGroupBox.Controls.Add(ImportInfoLabel);
            resources.ApplyResources(ImportGroupBox, "ImportGroupBox");
            ImportGroupBox.Name = "ImportGroupBox";
            ImportGroupBox.TabStop = false;
            // 
            // AdminOptionPage
            // 
            Controls.Add(ImportGroupBox);
            Controls.Add(grBo_FirstTime);
            Controls.Add(StatisticGroupBox);
            Controls.Add(lbl_titel);
            Name = "AdminOptionPage";
            resources.ApplyResources(this, "$this");
            grBo_FirstTime.ResumeLayout(false);
            StatisticGroupBox.ResumeLayout(false);
            StatisticGroupBox.PerformLayout();
            ImportGroupBox.ResumeLayout(false);
            ImportGroupBox.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion Designer
    }
}
