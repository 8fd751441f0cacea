/*
 * Lets the user create segment features in the "DH_SEGMENT" class, by digitizing or by converting
 * existing features, and then adds pipe features to "DH_PIPE" that run parallel to each new
 * segment at a set offset. The Start button runs segment creation and then pipe creation, and any
 * exception from either step is shown in a message box. The two offset fields are filled from user
 * settings, updated when their textboxes validate, read by pipe creation and saved when the Close
 * button is pressed. The control subscribes to theme changes in its constructor and unsubscribes
 * when disposed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Utilities;
using Autodesk.Map.IM.Utilities.App;
using Autodesk.Map.IM.Workflows;
using AcMapThemeUtilMgd;
using Autodesk.Map.IM.Settings;
using BELDERIX.IM.CH.DistrictHeating.Properties;
using Autodesk.Map.IM.PlaneGeometry;
using Autodesk.Map.IM.Data.UnitSupport;

namespace BELDERIX.IM.CH.DistrictHeating.Workflows
{
    /// <summary>
    /// Workflow zum erzeugen von Fernwärmetrassen
    /// </summary>
    public partial class WfSegmentCreation : UserControl, IThemeChange
    {
        /// <summary>
        /// Set once in the constructor; every later method dereferences it with ! and assumes it is
        /// not null.
        /// </summary>
        private WorkflowSupport? workflowsupport;
        /// <summary>
        /// Offsets in the connection's distance unit, the unit the textbox tooltips name. They hold
        /// the last parsed textbox value, not the textbox text itself.
        /// </summary>
        private double feederOffset;
        private double returnOffset;
        /// <summary>
        /// Wrap the segment and pipe feature classes. The constructor throws if either one is null,
        /// so later code treats both as present.
        /// </summary>
        private UtilityFeatureClass? utilitySegmentFc;
        private UtilityFeatureClass? utilityPipeFc;

        /// <summary>
        /// Komponenten
        /// </summary>
        private System.ComponentModel.IContainer? components = null;

        /// <summary>
        /// Konstrukt
        /// </summary>
        /// <param name="wfsupport">Workflow support</param>
        public WfSegmentCreation(WorkflowSupport wfsupport)
        {
            // Must run before ReadSettings, because ReadSettings writes into the checkboxes,
            // textboxes and radio buttons.
            InitializeComponent();
            // Muss in der WF Konstrukt eingesetzt werden.
            Register();
            workflowsupport = wfsupport;
            
            // Needs workflowsupport, so it has to follow the assignment above.
            ReadSettings();

            utilitySegmentFc = UtilityFeatureClassFactory.GetInstance(workflowsupport.Document.Connection.FeatureClasses["DH_SEGMENT"]);
            utilityPipeFc = UtilityFeatureClassFactory.GetInstance(workflowsupport.Document.Connection.FeatureClasses["DH_PIPE"]);

            // A null result means the class could not be wrapped as a utility class, so no
            // segments or pipes could be created.
            if (utilitySegmentFc is null || utilityPipeFc is null)
            {
                throw new ApplicationException(Properties.Resources.SegmentPipeNotPartOfUtilities);
            }

            // Both tooltips insert the name of the connection's distance unit into the same
            // resource text.
            ToolTip.SetToolTip(TxtBxFeederOffset, string.Format(Properties.Resources.OffsetToolTip, workflowsupport.Document.Connection.GetUnit(MeasuringUnitType.Distance).ToString()));
            ToolTip.SetToolTip(TxtBxReturnOffset, string.Format(Properties.Resources.OffsetToolTip, workflowsupport.Document.Connection.GetUnit(MeasuringUnitType.Distance).ToString()));
        }

        /// <summary>
        /// Returns the geometry of each newly created segment as a Line2D; the list is empty when
        /// no features result. The cast requires that every new segment has a LineString geometry.
        /// </summary>
        private List<Line2D> CreateSegments()
        {
            var line2Ds = new List<Line2D>();

            UtilityFeature[] features;
            // The radio button chooses whether the user draws new segments or converts existing
            // features.
            if (RBtnDigitize.Checked == true)
            {
                features = utilitySegmentFc!.DigitizeMultiple(workflowsupport!.Document);
            }
            else
            {
                features = utilitySegmentFc!.ConvertMultipleFeatures(workflowsupport!.Document);
            }

            foreach (var feature in features)
            {
                line2Ds.Add(((LineString)feature.GeomFeature.Geometry).ToLine2D());
            }

            return line2Ds;
        }

        /// <summary>
        /// For every line, optionally inserts a feeder pipe offset by feederOffset and a return
        /// pipe offset by returnOffset and reversed. With the default offsets of -1 and 1, the two
        /// pipes lie on opposite sides of the segment, 1 unit away each, and run in opposite
        /// directions.
        /// </summary>
        private void CreatePipes(List<Line2D> lines)
        {
            foreach (var line in lines)
            {
                if (ChkBxCreateFeeder.Checked == true)
                {
                    var feedLine = line.GetOffsetLine(feederOffset);
                    // A null offset line is skipped silently, so that segment gets no feeder pipe.
                    if (feedLine is not null)
                    {
                        var newFeature = utilityPipeFc!.Create();
                        newFeature.GeomFeature.Geometry = GeomFactory.Default.BuildGeometry(feedLine);
                        // Operation mode 4 marks the feeder pipe; the return branch below uses 5.
                        newFeature.AttrFeature.Attributes["ID_OPERATION_MODE"].Value = 4;
                        utilityPipeFc!.InsertFeature(newFeature);
                    }
                }
                if (ChkBxCreateReturn.Checked == true)
                {
                    // The null-conditional operator keeps a null offset line from being reversed;
                    // the null check below then skips it.
                    var returnLine = line.GetOffsetLine(returnOffset)?.GetReversed();
                    if (returnLine is not null)
                    {
                        var newFeature = utilityPipeFc!.Create();
                        newFeature.GeomFeature.Geometry = GeomFactory.Default.BuildGeometry(returnLine);
                        newFeature.AttrFeature.Attributes["ID_OPERATION_MODE"].Value = 5;
                        utilityPipeFc!.InsertFeature(newFeature);
                    }
                }
            }
        }

        /// <summary>
        /// Defaults when no user setting exists: create both pipes, feeder offset -1, return offset
        /// 1, and digitize mode.
        /// </summary>
        private void ReadSettings()
        {
            ChkBxCreateFeeder.Checked = workflowsupport!.Document.Settings.ReadBoolean("DH_SEGM_CREATION", "CREATE_FEEDER", Dependency.User, true);
            // Set explicitly, because CheckedChanged does not fire when the stored value equals
            // the current state.
            TxtBxFeederOffset.Enabled = ChkBxCreateFeeder.Checked;
            feederOffset = workflowsupport.Document.Settings.ReadDouble("DH_SEGM_CREATION", "FEEDER_OFFSET", Dependency.User, -1);
            TxtBxFeederOffset.Text = feederOffset.ToString();

            ChkBxCreateReturn.Checked = workflowsupport.Document.Settings.ReadBoolean("DH_SEGM_CREATION", "CREATE_RETURN", Dependency.User, true);
            TxtBxReturnOffset.Enabled = ChkBxCreateReturn.Checked;
            returnOffset = workflowsupport.Document.Settings.ReadDouble("DH_SEGM_CREATION", "RETURN_OFFSET", Dependency.User, 1);
            TxtBxReturnOffset.Text = returnOffset.ToString();

            RBtnDigitize.Checked = workflowsupport.Document.Settings.ReadBoolean("DH_SEGM_CREATION", "DIGITIZE", Dependency.User, true);
            // Set explicitly, because unchecking RBtnDigitize in code does not check the other
            // radio button.
            RBtnCreate.Checked = !RBtnDigitize.Checked;
        }

        /// <summary>
        /// Saves the offset fields rather than the textbox text, so an unparsable entry is never
        /// written.
        /// </summary>
        private void StoreSettings()
        {
            workflowsupport!.Document.Settings.Write("DH_SEGM_CREATION", "CREATE_FEEDER", Dependency.User, ChkBxCreateFeeder.Checked);
            workflowsupport!.Document.Settings.Write("DH_SEGM_CREATION", "FEEDER_OFFSET", Dependency.User, feederOffset);
            workflowsupport!.Document.Settings.Write("DH_SEGM_CREATION", "CREATE_RETURN", Dependency.User, ChkBxCreateReturn.Checked);
            workflowsupport!.Document.Settings.Write("DH_SEGM_CREATION", "RETURN_OFFSET", Dependency.User, returnOffset);
            workflowsupport!.Document.Settings.Write("DH_SEGM_CREATION", "DIGITIZE", Dependency.User, RBtnDigitize.Checked);
        }

        private void BtnStart_Click(object sender, EventArgs e)
        {
            // Without a connected map, the button does nothing and shows no message.
            if (workflowsupport!.Document.Map.IsConnected(true) == false)
            {
                return;
            }

            // An exception ends the run at that point; segments already inserted before a failure
            // in CreatePipes are not removed here.
            try
            {
                var lines = CreateSegments();
                CreatePipes(lines);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.wfSegmentCreation, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void WfSegmentCreation_Load(object sender, EventArgs e)
        {
            // Reads the settings a second time after the constructor, so the controls show the
            // stored values once the control is loaded.
            ReadSettings();
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            // Settings are stored only through this button; closing the workflow any other way
            // keeps the old values.
            StoreSettings();
            workflowsupport!.WorkflowExplorerFlyIn.HideUserControls();
        }

        private void ChkBxCreateFeeder_CheckedChanged(object sender, EventArgs e)
        {
            TxtBxFeederOffset.Enabled = ChkBxCreateFeeder.Checked;
        }
        private void ChkBxCreateReturn_CheckedChanged(object sender, EventArgs e)
        {
            TxtBxReturnOffset.Enabled = ChkBxCreateReturn.Checked;
        }

        /// <summary>
        /// TryParse writes straight into feederOffset, and a failed parse leaves 0 there. Setting
        /// Cancel keeps focus in the textbox until the user enters a number.
        /// </summary>
        private void TxtBxFeederOffset_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!double.TryParse(TxtBxFeederOffset.Text, out feederOffset))
            {
                MessageBox.Show(Properties.Resources.OnlyNumericAllowed, Properties.Resources.FeederOffset, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
            }
        }

        private void TxtBxReturnOffset_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!double.TryParse(TxtBxReturnOffset.Text, out returnOffset))
            {
                MessageBox.Show(Properties.Resources.OnlyNumericAllowed, Properties.Resources.ReturnOffset, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
            }
        }

        #region Theme Änderung
        /// <summary>
        ///  Registriert das Control beim Theme-Reactor für Theme-Änderungen
        /// </summary>
        public void Register()
        {
            // Called from the constructor and paired with Unregister in Dispose, so the reactor
            // holds this control only while it is alive.
            AcMapThemeReactor.Instance.AddSubscriber(this);
        }

        /// <inheritdoc/>
        public void Unregister()
        {
            AcMapThemeReactor.Instance.RemoveSubscriber(this);
        }

        /// <inheritdoc/>
        public void OnThemeChanged()
        {
            UpdateTheme();
        }

        /// <summary>
        /// Formatiert das Control und seine Textfelder und Buttons gemäss aktuellem Theme
        /// </summary>
        private void UpdateTheme()
        {
            // Only the control background and text colour, the two textboxes and the two buttons
            // follow the theme.
            BackColor = AcMapCurrentTheme.PaletteTabBackgroundColor;
            ForeColor = AcMapCurrentTheme.ControlTextColor;
            TxtBxFeederOffset.SetThemeColor();
            TxtBxReturnOffset.SetThemeColor();
            BtnClose.SetThemeColor();
            BtnStart.SetThemeColor();
        }
        /// <summary>
        /// Dispose
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Unsubscribes only on explicit disposal, before the base class tears the control
            // down.
            if (disposing) Unregister();
            base.Dispose(disposing);
        }
        #endregion
    }
}
