/*
 * Provides a docked fly-in panel that checks properties for additional vertex points on their
 * real-estate polygons and shows the findings as a feature tree. The mode list offers three ways
 * to pick properties: one property by number or "f=" FID, typed in or picked in the map; all
 * real-estate polygons touching the selected job's perimeter; or every property after a
 * confirmation. Each path resolves property, real estate, centroid link and polygon through
 * foreign keys and keeps only properties whose type is among the real-estate entries of the
 * category domain. It then runs AdditionalVertexPointFinder.Check on the polygon FID and hands the
 * tuples to FillResultContainer, which turns them into nested nodes. The Load handler must run
 * before any search, because it creates the UniversalController that all result and message
 * methods write into; it also registers a toggle command that OnUnload removes again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AcMapThemeUtilMgd;
using Autodesk.Map.IM.CommandRegistry.API;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Data.Tools;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Desktop;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls;
using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer;
using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Controller;
using Autodesk.Map.IM.Graphic;

using Autodesk.Map.IM.ImageResources.Tiff;
using BELDERIX.API.Core.ImageResources;
using BELDERIX.IM.API.Forms;
using BELDERIX.IM.API.Functions;
using BELDERIX.IM.CH.LandCH.Helpers;
using BELDERIX.IM.CH.LandCH.PropertiesInJob;
using BELDERIX.IM.CH.LandCH.UI.UserControls;
using ImageFactory = BELDERIX.API.Core.ImageResources.ImageFactory;

namespace BELDERIX.IM.CH.LandCH.AdditionalVertexPoint
{
    /// <summary>
    /// Dokument: Zusätzliche Knoten
    /// </summary>
    public class DocumentFlyInAdditionalVertexPoint : DocumentFlyIn
    {
        /// <summary>
        /// Command name used both for the toolbar entry added to the map and for the command
        /// registry; RegisterCommand and UnregisterCommand must use the same value.
        /// </summary>
        private const string GB_COMMAND_AdditionalVertexPoint = "GB_AdditionalVertexPoint";

        /// <summary>
        /// Fid-Suchprefix
        /// </summary>
        private const string FID_SEARCH_PREFIX = "f=";

        /// <summary>
        /// icon error
        /// </summary>
        private const string PIC_NAME_ERROR = "Error";

        /// <summary>
        /// icon success
        /// </summary>
        private const string PIC_NAME_SUCCESS = "Success";

        /// <summary>
        /// Tabellenname ow_property
        /// </summary>
        private const string FC_NAME_PROPERTY = "LM_OW_PROPERTY";

        /// <summary>
        /// Feldname PROPERTY_NUMBER
        /// </summary>
        private const string ATTR_NAME_PROPERTY_NUMBER = "PROPERTY_NUMBER";

        /// <summary>
        /// Feldname der Domänen Id der Property Art
        /// </summary>
        private const string ATTR_NAME_PROPERTY_TYPE = "ID_PROPERTY_TYPE";

        /// <summary>
        /// Tabellenname ow_property_tbl
        /// </summary>
        private const string FC_NAME_PROPERTY_TBL = "LM_OW_PROPERTY_TBL";

        /// <summary>
        /// Tabellenname ow_real_estate
        /// </summary>
        private const string FC_NAME_REALESTATE = "LM_OW_REAL_ESTATE";

        /// <summary>
        /// FK Name ow_real_estate (ow_property)
        /// </summary>
        private const string FK_NAME_REALESTATE_PROPERTY = "FID_OW_PROPERTY";

        /// <summary>
        /// Tabellenname Flur im Grundeigentum
        /// </summary>
        private const string FC_NAME_REALESTATE_TCEN = "LM_REAL_ESTATE_TCEN";

        /// <summary>
        /// FK Name ow_real_estate Flur im Grundeigentum (fid_centroid)
        /// </summary>
        private const string FK_NAME_REALESTATE_TCEN_CENTROID = "FID_CENTROID";

        /// <summary>
        /// FK Name ow_real_estate Flur im Grundeigentum (fid_tsur)
        /// </summary>
        private const string FK_NAME_REALESTATE_TCEN_TSUR = "FID_TSUR";

        /// <summary>
        /// Tabellenname ow_real_estate_tsur
        /// </summary>
        private const string FC_NAME_REALESTATE_TSUR = "LM_REAL_ESTATE_TSUR";

        /// <summary>
        /// FK name ow_property_tbl
        /// </summary>
        private const string FK_PARENT = "FID_PARENT";

        /// <summary>
        /// Domänenname lm_prop_category_tbd
        /// </summary>
        private const string DOM_NAME_PROPERTY_CATEGORY = "LM_OW_PROP_CATEGORY_TBD";

        /// <summary>
        /// Wraps ResultTreeView and is created in the Load handler, so every Set...Message,
        /// ClearResultContainer and FillResultContainer call depends on Load having run first.
        /// </summary>
        private UniversalController featureController;
        private IContainer components;
        private AcMapThemedLabel TitleLabel;
        private FeatureExplorerUserControl ResultTreeView;
        private AcMapThemedButton SearchButton;
        private ToolTip SearchButtonToolTip;
        private AcMapThemedButton ChooseInMapButton;
        private ToolTip ChooseInMapButtonToolTip;
        private AcMapThemedGroupBox NavigationGroupBox;
        private AcMapThemedTextBox SearchTextBox;
        private ToolTip SearchTextBoxToolTip;
        private ComboBox SearchModeComboBox;

        private readonly FeatureExplorerHelper featureExplorerHelper = new FeatureExplorerHelper();

        /// <summary>
        /// Used to resolve a feature from the FID text that follows the f= prefix in
        /// FindByPropertyNumberOrFid.
        /// </summary>
        private readonly MapObjects mapObject = new MapObjects();

        /// <inheritdoc />
        public DocumentFlyInAdditionalVertexPoint()
        {
            // Designer setup comes first so the controls exist before scaling, layout and titles
            // are applied to them.
            InitializeComponent();
            // Scaling is declared against the standard DPI in Dpi mode, so the layout from the
            // resources is rescaled for the current screen.
            AutoScaleDimensions = new SizeF(ControlHiPPIHelper.StandardDPIX,
                ControlHiPPIHelper.StandardDPIY);
            AutoScaleMode = AutoScaleMode.Dpi;
            PerformLayout();
            Text = Properties.Resources.AdditionalVertexPointTitel;
            TitleLabel.Text = Properties.Resources.AdditionalVertexPointTitel;
            Name = "BELDERIX.IM.CH.LandCH.AdditionalVertexPoint.Views.DocumentFlyInAdditionalVertexPoint";

            // The remaining setup runs in DocumentFlyIn_Load, which needs Document for the
            // controller and for the command services.
            Load += DocumentFlyIn_Load;
        }

        private void DocumentFlyIn_Load(object sender, EventArgs e)
        {
            RefreshForTheme();
            Register();
            RegisterCommand();
            // Must be created before the first message call just below and before the combo
            // handler can fire, since both write into its Nodes.
            featureController = new UniversalController(Document, ResultTreeView);
            SetNoCheckMessage();
            SearchTextBox.KeyPress += CheckEnterKeyPress;

            // The handler is attached before FillComboBox, so setting SelectedIndex to 0 there
            // already fires it: UpdateSearchControls runs and the no-check text is shown, and the
            // call after FillComboBox repeats the control update.
            SearchModeComboBox.SelectedIndexChanged += SearchModeComboBoxChanged;

            FillComboBox();
            UpdateSearchControls();
        }

        /// <inheritdoc />
        public override void OnUnload(object sender, EventArgs e)
        {
            UnregisterCommand();
        }

        /// <inheritdoc />
        public override string PictureFile()
        {
            // Picks the light icon unless the current theme is dark.
            return !AcMapCurrentTheme.IsDarkTheme
                ? "LMCHAdditionalVertexPoints_light_016.png"
                : "LMCHAdditionalVertexPoints_dark_016.png";
        }

        /// <summary>
        /// Füllt die Drop-down-Liste.
        /// </summary>
        private void FillComboBox()
        {
            // The insert positions are the mode indices that SearchModeComboBoxChanged and
            // UpdateSearchControls switch on: 0 single property, 1 current job, 2 all properties.
            SearchModeComboBox.Items.Insert(0, Properties.Resources.DocumentFlyInAdditionalVertexPointSelectProperty);
            SearchModeComboBox.Items.Insert(1, Properties.Resources.DocumentFlyInAdditionalVertexPointCurrentJob);
            SearchModeComboBox.Items.Insert(2, Properties.Resources.DocumentFlyInAdditionalVertexPointAllProperties);
            SearchModeComboBox.SelectedIndex = 0;
        }

        private void FindByPropertyNumberOrFid()
        {
            // Surrounding spaces are dropped; an empty or whitespace-only entry returns at once
            // and leaves the current tree unchanged.
            var search = SearchTextBox.Text.Trim();
            if (string.IsNullOrEmpty(search))
            {
                return;
            }

            Feature fProperty;
            // Text starting with f= in any letter case, such as F=1234, is treated as a FID; the
            // two prefix characters are cut off and the rest goes to SearchFeature.
            if (search.StartsWith(FID_SEARCH_PREFIX, StringComparison.CurrentCultureIgnoreCase))
            {
                fProperty = mapObject.SearchFeature(search.Remove(0, FID_SEARCH_PREFIX.Length));
                // A null result makes the ?? yield true, so the negated test is false and the null
                // case falls through to the not-found check below; only a found feature of another
                // class gets the not-a-property message here.
                if (!(fProperty?.FeatureClass.Name.Equals(FC_NAME_PROPERTY) ?? true))
                {
                    Application.MessageBox(
                        Properties.Resources.DocumentFlyInAdditionalVertexPointNotAProperty,
                        Properties.Resources.genModulName, MessageBoxIcon.Hand);
                    SetNoCheckMessage();
                    return;
                }
            }
            else
            {
                // The text is matched with LIKE against PROPERTY_NUMBER, with single quotes
                // doubled so the value stays inside the literal; any wildcard typed by the user
                // takes part in the match.
                var fl = Application.Documents.Active.Connection.FeatureClasses[FC_NAME_PROPERTY]
                    .GetFeatures($"PROPERTY_NUMBER like '{search.Replace("'", "''")}'");
                // The search has to hit exactly one property; zero matches and several matches
                // both end with the no-property text.
                if (fl == null || fl.Count() != 1)
                {
                    SetNoPropertyMessage();
                    return;
                }

                fProperty = fl.FirstOrDefault();
            }

            if (fProperty == null)
            {
                Application.MessageBox(
                    Properties.Resources.DocumentFlyInAdditionalVertexPointNoPropertyFound,
                    Properties.Resources.genModulName, MessageBoxIcon.Hand);
                SetNoCheckMessage();
                return;
            }

            // Only properties whose type ID appears among the real-estate entries of the category
            // domain are checked further.
            if (!GetRealEstateValuesFromPropertyCategoryTbd().Contains(fProperty.Attributes[ATTR_NAME_PROPERTY_TYPE].ValueInt))
            {
                Application.MessageBox(
                    Properties.Resources.DocumentFlyInAdditionalVertexPointNotARealEstate,
                    Properties.Resources.genModulName, MessageBoxIcon.Hand);
                SetNoCheckMessage();
                return;
            }


            // The finder is set up for the real-estate polygon class and is then asked once per
            // polygon FID.
            var additionalVertexPointFinder =
                new AdditionalVertexPointFinder(Application.Documents.Active.Connection,
                    FC_NAME_REALESTATE_TSUR);

            // The single result is wrapped in a list so the same FillResultContainer serves all
            // modes; the tuple can carry nulls for a broken chain, which ToNodeInformation shows
            // as placeholder nodes.
            var properties = new List<(Feature, Feature, Feature, AdditionalVertexPointResult)>
            {
                FindAdditionalVertexPoints(fProperty, additionalVertexPointFinder)
            };

            if (properties == null || properties.Count == 0)
            {
                SetNoPropertyMessage();
                return;
            }

            FillResultContainer(properties);
        }

        /// <summary>
        /// Callback handed to Application.Interaction by ChooseInMap_Click: the user picks one
        /// feature in the map, and the property is derived from it depending on which of three
        /// classes it belongs to.
        /// </summary>
        private void FindByMapSelect(object sender, InteractionEventArgs e)
        {
            var document = Application.Documents.Active;
            if (document == null)
            {
                Application.MessageBox(Properties.Resources.norlavan00001msg, Properties.Resources.genModulName,
                    MessageBoxIcon.Hand);
                SetNoCheckMessage();
                return;
            }

            // Cancelling the pick clears the search box and leaves the tree as it is.
            if (!document.Map.ChooseFeature(Properties.Resources.AdditionalVertexPointSelectObjectInMap, out var selFeature,
                out var selFeatureClass, out _, out _))
            {
                // keine Selektion
                SearchTextBox.Text = string.Empty;
                return;
            }

            // Accepted picks are a property table row, a real-estate feature or a real-estate
            // polygon; any other class is rejected with a message.
            if (!selFeatureClass.Name.Equals(FC_NAME_PROPERTY_TBL) && !selFeatureClass.Name.Equals(FC_NAME_REALESTATE) &&
                !selFeatureClass.Name.Equals(FC_NAME_REALESTATE_TSUR))
            {
                Application.MessageBox(Properties.Resources.DocumentFlyInAdditionalVertexPointOnlyProperty,
                    Properties.Resources.genModulName,
                    MessageBoxIcon.Hand);
                SetNoCheckMessage();
                return;
            }

            Feature fProperty = null;
            if (selFeatureClass.Name.Equals(FC_NAME_REALESTATE))
            {
                // Real estate: the property is its parent via FID_OW_PROPERTY.
                fProperty = FeatureHelper.GetParentFeature(FC_NAME_PROPERTY, FK_NAME_REALESTATE_PROPERTY, selFeature);
            }

            if (selFeatureClass.Name.Equals(FC_NAME_REALESTATE_TSUR))
            {
                // Polygon: the path runs upward through the centroid link row that references this
                // polygon via FID_TSUR, then to its real estate via FID_CENTROID and finally to
                // the property.
                var fTcen =
                    FeatureHelper.GetChildFeature(FC_NAME_REALESTATE_TCEN, FK_NAME_REALESTATE_TCEN_TSUR, selFeature);
                Feature fRe = FeatureHelper.GetParentFeature(FC_NAME_REALESTATE, FK_NAME_REALESTATE_TCEN_CENTROID, fTcen);
                fProperty =
                    FeatureHelper.GetParentFeature(FC_NAME_PROPERTY, FK_NAME_REALESTATE_PROPERTY, fRe);
            }

            if (selFeatureClass.Name.Equals(FC_NAME_PROPERTY_TBL))
            {
                // Property table row: the property is the parent referenced by FID_PARENT.
                fProperty = FeatureHelper.GetParentFeature(FC_NAME_PROPERTY, FK_PARENT, selFeature);
            }


            if (fProperty == null)
            {
                Application.MessageBox(Properties.Resources.DocumentFlyInAdditionalVertexPointNotFound,
                    Properties.Resources.genModulName,
                    MessageBoxIcon.Hand);
                SetNoCheckMessage();
                return;
            }

            if (!GetRealEstateValuesFromPropertyCategoryTbd().Contains(fProperty.Attributes[ATTR_NAME_PROPERTY_TYPE].ValueInt))
            {
                Application.MessageBox(
                    Properties.Resources.DocumentFlyInAdditionalVertexPointNotARealEstate,
                    Properties.Resources.genModulName, MessageBoxIcon.Hand);
                SetNoCheckMessage();
                return;
            }

            // The resolved property number is written back to the box, so a later Enter or search
            // click checks the same property again through the number search.
            SearchTextBox.Text = fProperty.Attributes[ATTR_NAME_PROPERTY_NUMBER].ValueString;


            var additionalVertexPointFinder =
                new AdditionalVertexPointFinder(Application.Documents.Active.Connection,
                    FC_NAME_REALESTATE_TSUR);

            var properties = new List<(Feature, Feature, Feature, AdditionalVertexPointResult)>
            {
                FindAdditionalVertexPoints(fProperty, additionalVertexPointFinder)
            };

            if (properties == null || properties.Count == 0)
            {
                SetNoPropertyMessage();
                return;
            }

            FillResultContainer(properties);
        }

        /// <summary>
        /// Checks every real-estate polygon that touches the perimeter of the job selected in the
        /// connection; the wait cursor is restored by the finally block on every exit, including
        /// the early returns.
        /// </summary>
        private void FindByJob()
        {
            var lastMouseCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                Job job = Application.Documents.Active.Connection.Jobs.Selected;
                var foundFeatures = new List<(Feature, Feature, Feature, AdditionalVertexPointResult)>();
                if (!CheckJob(job))
                {
                    SetNoCheckMessage();
                    return;
                }

                // Null here means the job has no AnyInteract perimeter geometry, not that no
                // polygon was found.
                FeatureList realEstateTsurJob = GetRealestateTsurAnyInteractJobPerimeter(job);

                if (realEstateTsurJob == null)
                {
                    Application.MessageBox(Properties.Resources.JobNoPerimeterSelected,
                      Properties.Resources.genModulName, MessageBoxIcon.Hand);
                    SetNoCheckMessage();
                    return;
                }

                var additionalVertexPointFinder =
                    new AdditionalVertexPointFinder(Application.Documents.Active.Connection,
                        FC_NAME_REALESTATE_TSUR);

                // The domain is read once before the loop, and its ID list is reused for every
                // polygon.
                var validPropertyTypeList = GetRealEstateValuesFromPropertyCategoryTbd();

                // Each polygon is walked upward to its centroid link, real estate and property,
                // the same path the map pick uses for polygons.
                foreach (Feature fTsurr in realEstateTsurJob)
                {
                    var fTcen = FeatureHelper.GetChildFeature(FC_NAME_REALESTATE_TCEN,
                        FK_NAME_REALESTATE_TCEN_TSUR, fTsurr);
                    var fRe = FeatureHelper.GetParentFeature(FC_NAME_REALESTATE,
                        FK_NAME_REALESTATE_TCEN_CENTROID, fTcen);
                    var fProp = FeatureHelper.GetParentFeature(FC_NAME_PROPERTY,
                        FK_NAME_REALESTATE_PROPERTY, fRe);

                    // A null property is also added without a check. FillResultContainer then
                    // skips it because the first tuple item is null.
                    if (fProp == null || validPropertyTypeList.Contains(fProp.Attributes[ATTR_NAME_PROPERTY_TYPE].ValueInt))
                    {
                        foundFeatures.Add((fProp, fRe, fTsurr,
                            fProp == null ? null : additionalVertexPointFinder.Check(fTsurr.FID)));
                    }
                }

                // The list stays empty when no polygon lies in the perimeter or every polygon
                // belongs to a property of a non-real-estate type.
                if (foundFeatures == null || foundFeatures.Count == 0)
                {
                    SetNoPropertyMessage();
                    return;
                }

                FillResultContainer(foundFeatures);
            }
            finally
            {
                Cursor.Current = lastMouseCursor;
            }

        }

        /// <summary>
        /// Shows a message and returns false for a refused job, after which FindByJob only shows
        /// the no-check text; a job passes only when it is open or pending and not in a final
        /// state.
        /// </summary>
        private bool CheckJob(Job job)
        {
            // verhindern, dass der Default-Job oder unknown ausgewählt ist
            if (job.ID == 1L || job.ID == 2L)
            {
                Application.MessageBox(Properties.Resources.JobNoValidJobSelected,
                    Properties.Resources.genModulName, MessageBoxIcon.Hand);
                return false;
            }

            // prueft ob ein offener Job oder ein pending Job ausgewaehlt ist
            if (!(JobStateChecker.IsJobStateInOpen(job) || JobStateChecker.IsJobStateInPending(job)) ||
                job.IsInFinalState)
            {
                Application.MessageBox(Properties.Resources.JobNoPropertyMutationSelected,
                    Properties.Resources.genModulName,
                    MessageBoxIcon.Hand);
                return false;
            }

            return true;
        }

        private FeatureList GetRealestateTsurAnyInteractJobPerimeter(Job job)
        {
            // Either the perimeter or its geometry can be null; both give a null result, which
            // FindByJob reports as a missing perimeter.
            var jobPerimeter = job.GetJobPerimeter(PerimeterType.AnyInteract)?.Geometry;

            if (jobPerimeter is null)
            {
                return null;
            }
            
            // Spatial query on the polygon class with the AnyInteract mask against the perimeter
            // geometry, returning the polygons that interact with the perimeter in any way.
            return Application.Documents.Active.Connection.FeatureClasses[FC_NAME_REALESTATE_TSUR]
                .GetFeatures(false, Spatial_Mask.GetStruct("AnyInteract"), jobPerimeter);
        }


        /// <summary>
        /// Checks every property in the connection after a Yes/No confirmation; answering No shows
        /// the no-check text and nothing is read.
        /// </summary>
        private void FindAllProperties()
        {
            //mit Absicht Native-Dialog, Wird normalerweise zugeklappt sonst
            if (MessageBox.Show(Properties.Resources.DocumentFlyInAdditionalVertexPointSearchConformation,
                    Properties.Resources.DocumentFlyInAdditionalVertexPointSearchConformationTitle, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Exclamation) !=
                DialogResult
                    .Yes)
            {
                SetNoCheckMessage();
                return;
            }

            // The wait cursor is set only after the dialog, so the confirmation appears with the
            // normal cursor.
            var lastMouseCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                var connection = Application.Documents.Active.Connection;
                var ow_property = connection.FeatureClasses[FC_NAME_PROPERTY];
                if (ow_property == null)
                {
                    SetErrorMessage();
                    return;
                }

                var additionalVertexPointFinder =
                    new AdditionalVertexPointFinder(connection, FC_NAME_REALESTATE_TSUR);
                var additionalVertexPoints = new List<(Feature, Feature, Feature, AdditionalVertexPointResult)>();
                var validPropertyTypeList = GetRealEstateValuesFromPropertyCategoryTbd();
                // Every property row is read, and those with a type outside the real-estate list
                // are skipped.
                foreach (Feature fProperty in ow_property.GetFeatures())
                {
                    if (validPropertyTypeList.Contains(fProperty.Attributes[ATTR_NAME_PROPERTY_TYPE].ValueInt))
                    {
                        var foundAdditionalVertexPoint =
                            FindAdditionalVertexPoints(fProperty, additionalVertexPointFinder);
                        // Properties whose check found no additional vertex are dropped, so the
                        // tree lists only findings and broken chains; a null result (no real
                        // estate, centroid link or polygon) is kept so the gap becomes visible.
                        if (foundAdditionalVertexPoint.Item4 == null || foundAdditionalVertexPoint.Item4.Status !=
                            AdditionalVertexPointStatus.NoAdditionalVerticeFound)
                        {
                            additionalVertexPoints.Add(foundAdditionalVertexPoint);
                        }
                    }
                }

                // Empty means all checked properties were free of additional vertices, hence the
                // no-points text instead of the no-property text.
                if (additionalVertexPoints == null || additionalVertexPoints.Count == 0)
                {
                    SetNoPointsMessage();
                    return;
                }

                FillResultContainer(additionalVertexPoints);
            }
            finally
            {
                Cursor.Current = lastMouseCursor;
            }
        }

        private void Search_Click(object sender, EventArgs e)
        {
            FindByPropertyNumberOrFid();
        }

        private void CheckEnterKeyPress(object sender, KeyPressEventArgs e)
        {
            // Return typed in the search box starts the same search as the button.
            if (e.KeyChar == (char)Keys.Return) FindByPropertyNumberOrFid();
        }

        /// <summary>
        /// A mode change first resets the controls and clears the search text; job and
        /// all-properties modes start their search right away, while mode 0 waits for input.
        /// </summary>
        private void SearchModeComboBoxChanged(object sender, EventArgs e)
        {
            UpdateSearchControls();

            switch (SearchModeComboBox.SelectedIndex)
            {
                case 0:
                    SetNoCheckMessage();
                    break;
                case 1:
                    FindByJob();
                    break;
                case 2:
                    FindAllProperties();
                    break;
            }
        }

        private void ChooseInMap_Click(object sender, EventArgs e)
        {
            // The map pick is started only when the document's map is connected; otherwise the
            // click does nothing.
            if (IsMapConnected())
            {
                Application.Interaction(FindByMapSelect);
            }
        }

        /// <summary>
        /// Rebuilds the tree from scratch; tuples without a property are skipped, which drops the
        /// job-mode entries whose polygon led to no property.
        /// </summary>
        private void FillResultContainer(
            List<(Feature, Feature, Feature, AdditionalVertexPointResult)> features)
        {
            ClearResultContainer();

            foreach ((Feature fProperty, Feature fRe, Feature fTsurr, AdditionalVertexPointResult additionalVertexPoints) in
                     features)
            {
                if (fProperty == null)
                {
                    continue;
                }

                featureController.Nodes.Add(ToNodeInformation(fProperty, fRe, fTsurr,
                    additionalVertexPoints));
            }

            RefreshDataContainer();
        }

        /// <summary>
        /// Replaces the tree content with a single text node; the other three Set...Message methods
        /// follow the same clear, add and refresh steps with another text.
        /// </summary>
        private void SetNoCheckMessage()
        {
            ClearResultContainer();

            featureController.Nodes.Add(new CustomNodeInformation
            {
                Text = Properties.Resources.DocumentFlyInAdditionalVertexPointNoCheck
            });
            RefreshDataContainer();
        }

        private void SetNoPointsMessage()
        {
            ClearResultContainer();

            featureController.Nodes.Add(new CustomNodeInformation
            {
                Text = Properties.Resources.DocumentFlyInAdditionalVertexPointNoPoints
            });
            RefreshDataContainer();
        }

        private void SetNoPropertyMessage()
        {
            ClearResultContainer();

            featureController.Nodes.Add(new CustomNodeInformation
            {
                Text = Properties.Resources.DocumentFlyInAdditionalVertexPointNoProperty
            });
            RefreshDataContainer();
        }



        private void SetErrorMessage()
        {
            ClearResultContainer();

            featureController.Nodes.Add(new CustomNodeInformation
            {
                Text = Properties.Resources.DocumentFlyInAdditionalVertexPointError
            });
            RefreshDataContainer();
        }

        /// <summary>
        /// Builds a three-level branch: the property node, the real-estate node below it, and below
        /// that the polygon node with one subnode per finding. The error flag decides the property
        /// icon and becomes true for a missing polygon, missing real estate or any status other
        /// than NoAdditionalVerticeFound. Example: AdditionalVerticeLineFound with two points gives
        /// two point subnodes with the on-line prefix and an error icon; NoAdditionalVerticeFound
        /// with both features present gives a success icon and no subnodes.
        /// </summary>
        private INodeInformation ToNodeInformation(Feature property, Feature realEstate, Feature realEstateTsur,
            AdditionalVertexPointResult additionalVertexPoints)
        {
            var error = false;
            INodeInformation fTsurrNode;

            // A missing polygon becomes a placeholder text node so the branch keeps its shape.
            if (realEstateTsur == null)
            {
                fTsurrNode = new CustomNodeInformation
                {
                    Text = Properties.Resources.DocumentFlyInAdditionalVertexPointNoRealestatePolygon
                };
                error = true;
            }
            else
            {
                fTsurrNode = new FeatureNodeInformation(realEstateTsur);
            }

            if (additionalVertexPoints != null)
            {
                // zusätzliche Knoten

                if (!additionalVertexPoints.Status.Equals(AdditionalVertexPointStatus
                        .NoAdditionalVerticeFound))
                {
                    // A status other than NoAdditionalVerticeFound that comes without points is
                    // shown as one subnode: the finder's status message in brackets, or a generic
                    // text when that status has no message.
                    if (additionalVertexPoints?.AdditionalPoints is null ||
                        !additionalVertexPoints.AdditionalPoints.Any())
                    {
                        error = true;
                        var statusText = additionalVertexPoints != null &&
                                         AdditionalVertexPointFinder.StatusMessages.ContainsKey(additionalVertexPoints
                                             .Status)
                            ? "[" + AdditionalVertexPointFinder.StatusMessages[additionalVertexPoints.Status] + "]"
                            : Properties.Resources.DocumentFlyInAdditionalVertexPointUnknownError;

                        fTsurrNode.GetSubnodes().Add(new CustomNodeInformation
                        {
                            Text = statusText,
                        });
                    }
                    else
                    {
                        error = true;
                        // Points found on a line get the line prefix; every other status with
                        // points gets the polygon prefix.
                        var statusText =
                            additionalVertexPoints.Status == AdditionalVertexPointStatus
                                .AdditionalVerticeLineFound
                                ? Properties.Resources.DocumentFlyInAdditionalVertexPointPointOnLine
                                : Properties.Resources.DocumentFlyInAdditionalVertexPointPointOnTsur;

                        foreach (CoordinatePairWithTextValue additionalVertexPointValues in additionalVertexPoints
                                     .AdditionalPoints)
                        {
                            // Each point node carries its coordinate pair as Key, so the node
                            // keeps the position of that finding.
                            var foundPoint = new CustomNodeInformation
                            {
                                Text = statusText + additionalVertexPointValues.Text,
                                Key = additionalVertexPointValues.CoordinatePair
                            };

                            fTsurrNode.GetSubnodes().Add(foundPoint);
                        }
                    }
                }
            }

            INodeInformation fReNode;
            if (realEstate == null)
            {
                fReNode = new CustomNodeInformation
                {
                    Text = Properties.Resources.DocumentFlyInAdditionalVertexPointNoRealestateCentriod
                };
                error = true;
            }
            else
            {
                fReNode = new FeatureNodeInformation(realEstate);
            }


            // The polygon node, with its finding subnodes, always hangs below the real-estate
            // node, even when either one is only a placeholder.
            fReNode.GetSubnodes().Add(fTsurrNode);

            INodeInformation fPropertyNode;
            if (property == null)
            {
                // A missing property becomes a text node with the error icon, whatever the flag
                // says.
                fPropertyNode = new CustomNodeInformation
                {
                    Text = Properties.Resources.DocumentFlyInAdditionalVertexPointPropertyMissing,
                    ImageName = PIC_NAME_ERROR
                };
            }
            else
            {
                fPropertyNode = new FeatureNodeInformation(property, error ? PIC_NAME_ERROR : PIC_NAME_SUCCESS);
            }

            fPropertyNode.GetSubnodes().Add(fReNode);
            return fPropertyNode;
        }

        private void ClearResultContainer()
        {
            // Empties the tree and redraws it at once; callers that add nodes afterwards refresh
            // again.
            featureController.Nodes.Clear();
            RefreshDataContainer();
        }

        private void RefreshDataContainer()
        {
            featureController.RefreshExplorer();
        }

        #region Liefert alle Liegenschaftstypen zurk Verarbeitung

        /// <summary>
        /// Collects the IDs of all domain entries whose short value is R, for comparison against a
        /// property's type ID; the domain is read from the active document's connection on every
        /// call.
        /// </summary>
        private List<int> GetRealEstateValuesFromPropertyCategoryTbd()
        {
            var domain = Application.Documents.Active.Connection.Domains[DOM_NAME_PROPERTY_CATEGORY];

            var foundList = new List<int>();
            foreach (DomainEntry entry in domain.Entries)
            {
                if (entry.ShortValue == "R") foundList.Add((int)entry.ID);
            }

            return foundList;
        }

        #endregion

        #region Gui Helper Methods

        /// <summary>
        /// Aktiviert / Deaktiviert den SearchButton und die SearText Textbox.
        /// </summary>
        private void UpdateSearchControls()
        {
            // Search box, search button and map pick are usable only in mode 0, and the map pick
            // also needs AutoCAD Map as the running product; the search text is cleared on every
            // call, including the one from Load.
            var byFileNo = SearchModeComboBox.SelectedIndex == 0;
            ChooseInMapButton.Enabled = ProductInfo.CurrentlyRunning == Product.AutoCADMap && byFileNo;
            SearchButton.Enabled = byFileNo;
            SearchTextBox.Text = string.Empty;
            SearchTextBox.Enabled = byFileNo;
        }

        private bool IsMapConnected()
        {
            return Document.Map.IsConnected(false);
        }

        /// <summary>
        /// Walks downward from a property: the real estate is its child via FID_OW_PROPERTY, the
        /// centroid link is the real estate's child via FID_CENTROID, and the polygon is the link's
        /// parent via FID_TSUR. The walk stops at the first missing link and returns the features
        /// found so far with null for the rest, e.g. a property with real estate but no link yields
        /// (property, realEstate, null, null). The finder runs only when the polygon exists.
        /// </summary>
        private (Feature fProperty, Feature fRe, Feature fTsurr, AdditionalVertexPointResult
            additionalVertexPoints) FindAdditionalVertexPoints(Feature fProperty,
                AdditionalVertexPointFinder additionalVertexPointFinder)
        {
            var fRe = FeatureHelper.GetChildFeature(FC_NAME_REALESTATE,
                FK_NAME_REALESTATE_PROPERTY, fProperty);
            if (fRe == null)
            {
                return (fProperty, null, null, null);
            }

            var fTcen = FeatureHelper.GetChildFeature(FC_NAME_REALESTATE_TCEN,
                FK_NAME_REALESTATE_TCEN_CENTROID, fRe);
            if (fTcen == null)
            {
                return (fProperty, fRe, null, null);
            }

            var fTsurr =
                FeatureHelper.GetParentFeature(FC_NAME_REALESTATE_TSUR, FK_NAME_REALESTATE_TCEN_TSUR, fTcen);
            if (fTsurr == null)
            {
                return (fProperty, fRe, null, null);
            }

            var additionalVertexPoints = additionalVertexPointFinder
                .Check(fTsurr.FID);

            return (fProperty, fRe, fTsurr, additionalVertexPoints);
        }

        #endregion

        #region Command

        /// <summary>
        /// Inhalt für den Command
        /// </summary>
        public static class Commands
        {
            /// <summary>
            /// Read-only access to the command name this fly-in registers.
            /// </summary>
            public static string AdditionalVertexPointCommand => GB_COMMAND_AdditionalVertexPoint;
        }

        /// <summary>
        /// Needs both the command adapter and the command registry; if either service is missing,
        /// nothing is registered. The same toggle handler is added to the map as a keyboard-tab
        /// command under the fixed toolbar GUID and registered under the document name.
        /// </summary>
        private void RegisterCommand()
        {
            var parser = Document.ApplicationObject.Services.GetService(typeof(ICommandRegistry)) as
                ICommandRegistry;
            var manager = Document.ApplicationObject.Services.GetService(typeof(ICommandAdapter)) as
                ICommandAdapter;

            if (manager != null && parser != null)
            {
                var toolBarId = new Guid("{6042C3EF-1163-4961-9972-91B2DADD0FA1}");
                var toolbarAttributes = new List<TBCommandAttribute>();
                var attribute = new TBCommandAttribute(GB_COMMAND_AdditionalVertexPoint,
                    GB_COMMAND_AdditionalVertexPoint,
                    TBCommandFlags.AddToKeyboardTab, toolBarId.ToString())
                {
                    CommandExecute = DocumentFlyInAdditionalVertexPoint_Command,
                };
                toolbarAttributes.Add(attribute);
                manager.AddCommandToMap(toolbarAttributes);

                parser.Register(GB_COMMAND_AdditionalVertexPoint, Document.Name,
                    DocumentFlyInAdditionalVertexPoint_Command);
            }
        }

        /// <summary>
        /// Toggles the fly-in: hidden when shown, shown in any other mode.
        /// </summary>
        private void DocumentFlyInAdditionalVertexPoint_Command(object[] args)
        {
            FlyIn flyin = DesktopFlyIn;
            if (flyin.FlyInMode == FlyInMode.Shown)
                flyin.FlyInMode = FlyInMode.Hidden;
            else
                flyin.FlyInMode = FlyInMode.Shown;
        }

        /// <summary>
        /// Called on unload to remove the registry entry; returns false when the registry service
        /// is unavailable, otherwise the result of Unregister.
        /// </summary>
        private bool UnregisterCommand()
        {
            bool result = false;
            var parser = Document.ApplicationObject.Services.GetService(typeof(ICommandRegistry)) as
                ICommandRegistry;

            if (parser != null) result = parser.Unregister(GB_COMMAND_AdditionalVertexPoint);
            return result;
        }

        #endregion

        #region Hippy und Themes
        /// <inheritdoc />
        protected override void RefreshForTheme()
        {
            // The helper themes the controls first; UpdateTheme then sets the button images and
            // colours that depend on the theme.
            AcMapThemeHelper.RefreshForTheme(this);
            UpdateTheme();
        }

        private void UpdateTheme()
        {
            // Images are reloaded on each theme refresh so the light and dark variants follow the
            // current theme.
            SearchButton.Image = AcMapTifImage.LoadFromResourceThemeAware(ImageFactory.GetResourceManager(),
                ImageNames.search.ToString(), null, true);
            ChooseInMapButton.Image = TiffFactory.GetImage(TiffNames.MapSelectObjectMask, true, true);
            SearchButton.SetThemeColor();
            ChooseInMapButton.SetThemeColor();
            SearchTextBox.SetThemeColor();
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components container before the base cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DocumentFlyInAdditionalVertexPoint));
            this.TitleLabel = new global::Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedLabel();
            this.ResultTreeView = new global::Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.FeatureExplorerUserControl();
            this.SearchButton = new global::Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton();
            this.SearchButtonToolTip = new global::System.Windows.Forms.ToolTip();
            this.ChooseInMapButton = new global::Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton();
            this.ChooseInMapButtonToolTip = new global::System.Windows.Forms.ToolTip();
            this.NavigationGroupBox = new global::Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedGroupBox();
            this.SearchTextBox = new global::Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedTextBox(true, null);
            this.SearchTextBoxToolTip = new global::System.Windows.Forms.ToolTip();
            this.SearchModeComboBox = new global::System.Windows.Forms.ComboBox();
            resources.ApplyResources(this.TitleLabel, "TitleLabel");
            this.TitleLabel.ForeColor = global::System.Drawing.Color.MediumTurquoise;
            resources.ApplyResources(this.ResultTreeView, "ResultTreeView");
            this.ResultTreeView.Dock = global::System.Windows.Forms.DockStyle.Fill;
            resources.ApplyResources(this.SearchButton, "SearchButton");
            this.SearchButton.Click += new global::System.EventHandler(this.Search_Click);
            this.SearchButtonToolTip.SetToolTip(this.SearchButton, "Grundstück suchen");
            resources.ApplyResources(this.ChooseInMapButton, "ChooseInMapButton");
            this.ChooseInMapButton.Click += new global::System.EventHandler(this.ChooseInMap_Click);
            this.ChooseInMapButtonToolTip.SetToolTip(this.ChooseInMapButton, "Grundstück in Karte auswählen");
            resources.ApplyResources(this.SearchModeComboBox, "SearchModeComboBox");
            this.SearchModeComboBox.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SearchModeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.NavigationGroupBox, "NavigationGroupBox");
            this.NavigationGroupBox.Controls.Add(this.TitleLabel);
            this.NavigationGroupBox.Controls.Add(this.SearchModeComboBox);
            this.NavigationGroupBox.Controls.Add(this.ChooseInMapButton);
            this.NavigationGroupBox.Controls.Add(this.SearchTextBox);
            this.NavigationGroupBox.Controls.Add(this.SearchButton);
            this.NavigationGroupBox.Dock = global::System.Windows.Forms.DockStyle.Top;
            resources.ApplyResources(this.SearchTextBox, "SearchTextBox");
            this.SearchTextBox.MaxLength = 32767;
            this.SearchTextBoxToolTip.SetToolTip(this.SearchTextBox, "Suche nach der Grundstücksnummer oder f=FID");
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.ResultTreeView);
            this.Controls.Add(this.NavigationGroupBox);
            this.Fill = true;
            this.FlyInHeight = 500;
        }

        #endregion
    }
}
