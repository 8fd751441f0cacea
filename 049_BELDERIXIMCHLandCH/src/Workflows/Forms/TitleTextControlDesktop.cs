using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AcMapThemeUtilMgd;
using Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls;
using Autodesk.Map.IM.Workflows.Forms;

namespace BELDERIX.IM.CH.LandCH.Workflows.Forms
{
    /// <summary>
    /// Class <c>TitleTextControlDesktop</c> Base for a UI element that just shows text (no user input). For desktop.
    /// </summary>
    /// <remarks>
    /// Some rules for anonymous user interface elements:
    /// <para>1. If the data of workflow changes, then all anonymous user interface elements must reload the data they need from
    /// the definition. Therefore the UpdateUI method must get called then as well.</para>
    /// <para>2. Never let a controller overwrite the title or content text after set once per instantiation. Use the title as
    /// reference point of the UI element. Identify the UI element by a control number.</para>
    /// </remarks>
    public class TitleTextControlDesktop : UserControl, IThemeChange
    {
        [Obsolete("This constructor is only for the designer.", true)]
        public TitleTextControlDesktop()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates the Control <c>TitleTextControlDesktop</c> Class
        /// </summary>
        /// <param name="definition">The definition.</param>
        public TitleTextControlDesktop(GenericTextInputDefinition definition)
        {
            // Every other member reads the definition without a null check, so it is refused here.
            if (definition == null)
                throw new ArgumentNullException("definition");

            this.definition = definition;
            InitializeComponent();
        }

        public GenericTextInputDefinition Definition
        {
            get
            {
                return definition;
            }
        }

        /// <summary>
        /// Returns null when the definition is not of type T; callers that dereference the result
        /// rely on the matching definition type.
        /// </summary>
        public T DefinitionTyped<T>()
            where T : GenericTextInputDefinition
        {
            return (definition as T);
        }

        protected virtual void InitializeUI()
        {
            labelTextTitle.Text = definition.Title;
        }

        protected virtual void UpdateUI()
        {
        }

		/// <summary>
		/// Set the size of the control to the width of the parent for automatic layout.
		/// </summary>
		/// <param name="proposedSize"></param>
		/// <returns></returns>
		public override Size GetPreferredSize(Size proposedSize)
        {
            Size size = base.GetPreferredSize(proposedSize);

            // Fills the parent's width for automatic layout, keeping the base height; in the
            // designer the base size stands.
            if (Parent != null && !DesignMode)
                size = new Size(Parent.Width, size.Height);

            return size;
        }

        void TitleTextControlDesktop_Load(object sender, EventArgs e)
        {
            // Only the designer constructor leaves the definition null; such an instance is not
            // wired up.
            if (definition == null)
                return;

            // InitializeUI runs before UpdateUI so the title and subclass settings such as the
            // length limit exist before content is loaded.
            InitializeUI();
            UpdateUI();
            Register();
            // Every change to the workflow data reloads this control from its definition, as the
            // rule above requires.
            Definition.Parent.DataChanged += new WorkflowData.DataChangedDelegate(Parent_DataChanged);
        }

        private void Parent_DataChanged(WorkflowData data, EventArgs e)
        {
            UpdateUI();
        }

        public void Register()
        {
            AcMapThemeSingleton<AcMapThemeReactor>.Instance.AddSubscriber(this);
        }

        public void Unregister()
        {
            AcMapThemeSingleton<AcMapThemeReactor>.Instance.RemoveSubscriber(this);
        }

        /// <summary>
        /// Called by the theme reactor once Register has added this control as a subscriber.
        /// </summary>
        public void OnThemeChanged()
        {
            RefreshForTheme();
        }

        /// <summary>
        /// Updates the UI based on the current theme
        /// </summary>
        protected virtual void RefreshForTheme()
        {
            UpdateTheme();
        }

        private void UpdateTheme()
        {
            BackColor = AcMapCurrentTheme.PaletteTabBackgroundColor;
            ForeColor = AcMapCurrentTheme.ControlTextColor;
        }

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Unregistering only when components exists keeps designer-built instances out of the
            // theme reactor, and stops the reactor from calling into a disposed control.
            if (disposing && (components != null))
            {
                Unregister();
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TitleTextControlDesktop));
            labelTextTitle = new AcMapThemedLabel();
            errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(errorProvider)).BeginInit();
            SuspendLayout();
            // 
            // labelTextTitle
            // 
            resources.ApplyResources(labelTextTitle, "labelTextTitle");
            labelTextTitle.Name = "labelTextTitle";
            // 
            // errorProvider
            // 
            errorProvider.ContainerControl = this;
            // 
            // TitleTextControlDesktop
            // 
            AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            Controls.Add(labelTextTitle);
            Name = "TitleTextControlDesktop";
            Load += new System.EventHandler(this.TitleTextControlDesktop_Load);
            ((System.ComponentModel.ISupportInitialize)(errorProvider)).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion

        private readonly GenericTextInputDefinition definition;
        private System.ComponentModel.IContainer components;
        protected AcMapThemedLabel labelTextTitle;
        protected System.Windows.Forms.ErrorProvider errorProvider;
    }
}
