using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace BELDERIX.IM.DORVIVIO.BOXtools.MultiConfigImport
{
    /// <summary>
    /// Progress window whose Cancel flag the caller polls between steps.
    /// </summary>
    internal sealed class ProgressDialog : Form
    {
        #region Members

        private IContainer components;
        private ProgressBar ProgressBar;
        private Button ButtonCancel;

        #endregion

        #region Constructors

        internal ProgressDialog()
        {
            InitializeComponent();
            // Without a control box, the Cancel button is the only way to close it; setting
            // MinimumSize and MaximumSize to the designer size fixes the window size.
            this.ControlBox = false;
            this.MaximumSize = this.Size;
            this.MinimumSize = this.Size;
            // Each PerformStep advances one unit of the maximum set by SetMaxProgress.
            this.ProgressBar.Step = 1;

            Cancel = false;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Set only by the Cancel button and never reset.
        /// </summary>
        internal bool Cancel { get; private set; }

        #endregion

        #region Methods

        internal void SetMaxProgress(int maxProgress)
        {
            ProgressBar.Maximum = maxProgress;
        }

        internal void PerformStep()
        {
            ProgressBar.PerformStep();
        }

        #endregion

        #region EventHandlers

        /// <summary>
        /// Handles the Click event of the ButtonCancel control.
        /// Cancels the dialog.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // Set before Close so the caller still reads it after the window has closed.
            Cancel = true;

            Close();
        }

        #endregion

        #region Destructor

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Designer

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressDialog));
            ProgressBar = new System.Windows.Forms.ProgressBar();
            ButtonCancel = new System.Windows.Forms.Button();
            SuspendLayout();

            // ProgressBar
            resources.ApplyResources(ProgressBar, "ProgressBar");
            ProgressBar.Name = "ProgressBar";

            // ButtonCancel
            ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(ButtonCancel, "ButtonCancel");
            ButtonCancel.Name = "ButtonCancel";
            ButtonCancel.UseVisualStyleBackColor = true;
            ButtonCancel.Click += ButtonCancel_Click;

            // ProgressDialog
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = ButtonCancel;
            Controls.Add(ButtonCancel);
            Controls.Add(ProgressBar);
            Name = "ProgressDialog";
            ResumeLayout(false);
        }

        #endregion
    }
}
