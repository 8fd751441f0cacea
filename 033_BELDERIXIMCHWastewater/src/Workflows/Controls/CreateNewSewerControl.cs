/*
 * Collects the designation for a new sewer: each edit of the text box copies its whole text into
 * the shared workflow data. The constructor also adds a caller-supplied combo box to the control,
 * after the designer-created controls.
 */
#nullable enable
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls;
using BELDERIX.IM.CH.Wastewater.Properties;

namespace BELDERIX.IM.CH.Wastewater.Workflows.Controls
{
    public class CreateNewSewerControl : UserControl
    {
        private readonly ComboBox? _combobox;

        private readonly SearchPiSewerWorkflowData? _data;

        private IContainer? components = null;

        private AcMapThemedTextBox NewSewerDesignationTextBox = null!;

        private AcMapThemedLabel NewSewerDesignationLabel = null!;
        
        public CreateNewSewerControl(SearchPiSewerWorkflowData data, ComboBox combobox)
        {
            _combobox = combobox;
            _data = data;
            // The designer controls are built before resources are assigned and the combo box is
            // added.
            InitializeComponent();
            PerformLayout();
            AssignResources();
            InitControls();
        }

        private void InitControls()
        {
            // Skips a null combo box.
            if (_combobox is { })
            {
                Controls.Add(_combobox);
            }
        }

        private void AssignResources()
        {
            NewSewerDesignationLabel.Text = Resources.SearchPiSewerControlNewSewerDesignationText;
        }

        private void NewSewerDesignationTextBox_TextChanged(object? sender, EventArgs e)
        {
            // Relies on the constructor having stored the data object; an empty box stores an
            // empty string.
            _data!.NewSewerDesignationText = NewSewerDesignationTextBox.Text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components is { }))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            NewSewerDesignationTextBox = new AcMapThemedTextBox(true, (IFocusController?)null);
            NewSewerDesignationLabel = new AcMapThemedLabel();
            SuspendLayout();
            // 
            // NewSewerDesignationTextBox
            // 
            NewSewerDesignationTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            NewSewerDesignationTextBox.Location = new Point(91, 8);
            NewSewerDesignationTextBox.Margin = new Padding(4, 3, 4, 3);
            NewSewerDesignationTextBox.Name = "NewSewerDesignationTextBox";
            NewSewerDesignationTextBox.Size = new Size(236, 23);
            NewSewerDesignationTextBox.TabIndex = 11;
            NewSewerDesignationTextBox.TextChanged += new EventHandler(NewSewerDesignationTextBox_TextChanged);
            // 
            // NewSewerDesignationLabel
            // 
            NewSewerDesignationLabel.AutoSize = true;
            NewSewerDesignationLabel.Location = new Point(4, 12);
            NewSewerDesignationLabel.Margin = new Padding(4, 0, 4, 0);
            NewSewerDesignationLabel.Name = "NewSewerDesignationLabel";
            NewSewerDesignationLabel.Size = new Size(75, 15);
            NewSewerDesignationLabel.TabIndex = 10;
            NewSewerDesignationLabel.Text = "Bezeichnung";
            // 
            // CreateNewSewerControl
            // 
            AutoScaleDimensions = new SizeF(7f, 15f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(NewSewerDesignationTextBox);
            Controls.Add(NewSewerDesignationLabel);
            Margin = new Padding(4, 3, 4, 3);
            Name = "CreateNewSewerControl";
            Size = new Size(331, 39);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
