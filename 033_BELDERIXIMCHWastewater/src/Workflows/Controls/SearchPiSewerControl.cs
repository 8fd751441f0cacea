/*
 * Lets the user choose whether a sewer is assigned: none, an existing one or a new one. The
 * matching sub-control is shown in panelContainer. The constructor builds a sewer reference
 * control, and its combo box is later handed to CreateNewSewerControl. Each radio button change
 * writes the mode into the shared SearchPiSewerWorkflowData and rebuilds the panel.
 */
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Workflows.Forms;
using BELDERIX.IM.CH.Wastewater.Properties;

namespace BELDERIX.IM.CH.Wastewater.Workflows.Controls
{
    public partial class SearchPiSewerControl : WorkflowUserControlDesktop
    {
        public SearchPiSewerControl(SearchPiSewerWorkflowData data, int maxSearchResultLimit, IWorkflowContainer parentWorkflowContainer) : base(data)
        {
            _data = data;
            _maxSearchResultLimit = maxSearchResultLimit;
            _parentWorkflowContainer = parentWorkflowContainer;

            // The designer sets NoSewerRadioButton.Checked before attaching its handler, so no
            // CheckedChanged fires here. AssignSewerMode keeps the value _data already holds.
            InitializeComponent();
            PerformLayout();

            AddPiSewerReferenceControl();
            // Must run after InitializeComponent because it overwrites the texts the designer
            // assigned.
            AssignResources();
        }

        private void AssignResources()
        {
            SewerGroupBox.Text = Resources.SearchPiSewerControlSewerGroupBoxText;
            NoSewerRadioButton.Text = Resources.SearchPiSewerControlNoSewerText;
            AssignExistingSewerRadioButton.Text = Resources.SearchPiSewerControlExistingSewerText;
            NewSewerRadioButton.Text = Resources.SearchPiSewerControlNewSewerText;
        }

        private void AssignExistingSewerRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioButtonChanged(SearchPiSewerWorkflowData.AssignSewerModeEnum.Existing);
        }

        private void NoSewerRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioButtonChanged(SearchPiSewerWorkflowData.AssignSewerModeEnum.None);
        }

        private void NewSewerRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioButtonChanged(SearchPiSewerWorkflowData.AssignSewerModeEnum.New);
        }

        /// <summary>
        /// Handlers call this whether their button became checked or unchecked, so one switch runs
        /// it twice, and the mode and panel reflect whichever call comes last. The None case adds
        /// nothing and leaves the panel empty.
        /// </summary>
        private void RadioButtonChanged(SearchPiSewerWorkflowData.AssignSewerModeEnum newAssignSewerMode)
        {
            _data.AssignSewerMode = newAssignSewerMode;

            panelContainer.Controls.Clear();
            switch (newAssignSewerMode)
            {
                case SearchPiSewerWorkflowData.AssignSewerModeEnum.Existing:
                    var addExistingSewerControl = new AddExistingSewerControl(_data.Document, _data, _maxSearchResultLimit);
                    panelContainer.Controls.Add(addExistingSewerControl);
                    break;
                case SearchPiSewerWorkflowData.AssignSewerModeEnum.New:
                    var createNewSewerControl = new CreateNewSewerControl(_data, _sewerWorkFlowComboBox);
                    panelContainer.Controls.Add(createNewSewerControl);
                    break;
            }
        }

        private void AddPiSewerReferenceControl()
        {
            FeatureClass featureClass = _data.Document.Connection.FeatureClasses["WW_PI_SEWER"];
            var refFeatureData = new RefFeatureData(_data.WorkflowSupport, sewerRefDataKey, featureClass, string.Format(Resources.wfMsgChooseReferenceOf, featureClass.Caption));

            var workFlowControl = WorkflowUserControlFactory.Create(refFeatureData);
            _sewerWorkFlowControl = (System.Windows.Forms.UserControl) workFlowControl;
            // First() throws if the factory's control has no ComboBox child.
            _sewerWorkFlowComboBox = _sewerWorkFlowControl.Controls.OfType<System.Windows.Forms.ComboBox>().First();
            // Only the reference data is registered with the parent container; the control built
            // from it is kept in _sewerWorkFlowControl and not added to this control.
            _parentWorkflowContainer.AddWorkflowData(refFeatureData);
        }


        public void setCreateNewSewerControl()
        {
            // Setting Checked raises CheckedChanged only when the value changes, so the explicit
            // call rebuilds the New panel even when the button was already checked.
            NewSewerRadioButton.Checked = true;
            RadioButtonChanged(SearchPiSewerWorkflowData.AssignSewerModeEnum.New);
        }
    }
}
