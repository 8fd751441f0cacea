/*
 * Lets the user pick one segment of a line or polygon feature, reshape it as a straight segment or
 * an arc, preview the result and write the changed geometry back to the feature. ClickNew chooses
 * the feature, keeps its geometry as _originalPoly or _originalLineString, records the picked
 * segment in _selSeg (and, for polygons, its ring in _holeIndex), and loads that segment into the
 * element block _eb1 that drives the matrix rows. Radius edits, the switch button and a digitised
 * middle point each build a proposed SelectedSegment; UpdateSelectSegInfo, UpdateSwitchedSegInfo
 * or ChangeSegToArc splice it into the original geometry through the two Validate methods and keep
 * the result in _newPoly or _newLineString. _validModifiedGeom and _allowSaveChanges together gate
 * ClickSave, while failed edits call UndoChanges to rebuild the element from the last accepted
 * _selSeg. CalculateAndDraw redraws the element with a lowered tolerance and safe mode off, and
 * restores both settings afterwards.
 */
using System;
using System.Windows.Forms;

using Autodesk.Map.IM.Construct;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Map;
using Autodesk.Map.IM.Math;
using BELDERIX.IM.CH.ConstructionTools.AcUtils;

using Menu = Autodesk.Map.IM.Forms.Menu;
using MenuItem = Autodesk.Map.IM.Forms.MenuItem;
using ToolBarButton = Autodesk.Map.IM.Forms.ToolBarButton;

namespace BELDERIX.IM.CH.ConstructionTools
{
    /// <summary>
    /// Matrix form whose state lives in private fields shared by every handler, so handlers rely on
    /// ClickNew having chosen a feature first.
    /// </summary>
    public class CogoArcRadius : MatrixForm
    {
        #region Constant and Read-only Fields

        const int NUMBER_OF_COLUMNS                   = 6;

        // Construct handle keys
        const int HT_KEY_ELEMENT_1                    = 1;
        const int HT_KEY_POINT_1                      = 2; // Intermediate points
        const int HT_KEY_POINT_2                      = 3;
        /// <summary>
        /// Row key of the middle-point row, which InitializeMatrix adds after the three rows owned
        /// by the element block; UpdateMatrixMiddlePoints fills it only while the segment is an
        /// arc.
        /// </summary>
        const int HT_KEY_MID_POINT                    = 4;
        const int HT_KEY_ELEMENT_2                    = 5; // Shifted Element (New element)
        const int HT_KEY_POINT_3                      = 6; // Shifted Points
        const int HT_KEY_POINT_4                      = 7; // Intermediate points
        const int HT_KEY_MID_POINT_2                  = 8; // Shifted Points

        // Matrix and Column keys
        const int HT_KEY_NAME_OF_ROWS                 = 101;
        /// <summary>
        /// Column keys, registered by InitializeMatrix in this order after the row-name column,
        /// each 120 pixels wide.
        /// </summary>
        const int HT_KEY_X_COORDINATE                 = 102;
        const int HT_KEY_Y_COORDINATE                 = 103;
        const int HT_KEY_Z_COORDINATE                 = 104;
        const int HT_KEY_OFFSET                       = 105;
        const int HT_KEY_RADIUS                       = 106;
        const int HT_KEY_TANGENT                      = 107;

        #endregion // Constant and Read-only Fields

        /// <summary>
        /// Document passed to the constructor; ClickNew uses its map to let the user choose the
        /// feature and edge.
        /// </summary>
        Document                _doc;

        # region Private data members

        /// <summary>
        /// Radius typed into a matrix text box and confirmed with Return; NaN until a value parses
        /// or after a failed parse. Because NaN never equals anything, the check in EditRadiusText
        /// treats it as a changed radius.
        /// </summary>
        double                  _radiusValue          = double.NaN;

        /// <summary>
        /// Last error or status text; null means nothing to report. The validators clear it on
        /// success and set it on failure, and the handlers show it through SetInformationText.
        /// </summary>
        string                  _message;
        /// <summary>
        /// Written by GetSelectSegment for polygons: -1 means the picked segment lies on the outer
        /// ring, otherwise it is the index of the hole that holds it. It is read only while
        /// _originalPoly is set.
        /// </summary>
        private int _holeIndex = -1; // Flag to indicate if it is a polygon/hole
        /// <summary>
        /// Element block bound to the Element 1, Point 1 and Point 2 rows; its Element, P1, P2 and
        /// Radius are the values every edit reads.
        /// </summary>
        ElementBlock            _eb1;

        /// <summary>
        /// Point digitised by the user; ChangeSegToArc uses it as the third point of the arc
        /// between the segment's end points.
        /// </summary>
        Point3D                 _midPoint;
        /// <summary>
        /// Last accepted segment, with StartIndex and EndIndex giving its vertex range in the
        /// original ring or line. It is replaced only after a proposed segment validates, so
        /// UndoChanges can fall back to it.
        /// </summary>
        SelectedSegment         _selSeg;

        /// <summary>
        /// Geometry of the feature as chosen in ClickNew or as last saved.
        /// </summary>
        Geometry                _originalGeom;
        /// <summary>
        /// After a successful ClickNew exactly one of _originalLineString and _originalPoly is set,
        /// matching the feature's geometry type.
        /// </summary>
        LineString              _originalLineString;
        /// <summary>
        /// Candidate geometries from the last successful validation; ClickSave writes _newPoly when
        /// it is set, otherwise _newLineString.
        /// </summary>
        LineString              _newLineString;
        Polygon                 _originalPoly;
        Polygon                 _newPoly;

        FeatureClass            _fc; // the featureclass to be created
        Feature                 _feat; // the newly created feature

        /// <summary>
        /// True after the last proposed segment passed validation and false after one failed;
        /// ClickSave requires it.
        /// </summary>
        bool                    _validModifiedGeom;
        /// <summary>
        /// Set by edit handlers on success and cleared on failure and after each save, so one
        /// validated edit allows one save.
        /// </summary>
        bool                    _allowSaveChanges;

        #endregion // Private data members

        #region Constructor

        /// <summary>
        /// Builds the matrix and _eb1 before base.InitializeForm runs, then wires toolbar, menu and
        /// button handlers; most of them defer their work through Application.Interaction rather
        /// than acting in the click event.
        /// </summary>
        public CogoArcRadius(Document doc)
            : base(doc)
        {
            _doc = doc;
            this.InitializeComponent();
            InitializeMatrix();
            SetSizeForMatrix(); // Set matrix size; needs to be done after passing matrix columns to base

            // Initialize Construct 
            base.InitializeForm();
            HelpUrl   = "ConstructArcRadius.htm";

            // Wire-up Events
            tbbNew.Click                     += new EventHandler(this.tbbNew_Click);
            tbbSave.Click                    += new EventHandler(this.tbbSave_Click);
            tbbElement1.Click                += new EventHandler(this.tbbElement1_Click);
            tbbInfo.Click                    += new EventHandler(this.tbbInfo_Click);
            menuViewHighlightElement1.Click  += new MenuItemClickEventHandler(this.menuViewHighlightElement1_Click);
            buttonNew.Click                  += new EventHandler(this.buttonNew_Click);
            // The calculate button is wired to the save handler and labelled as a save button, so
            // pressing it writes the feature instead of recalculating.
            buttonCalculate.Click            += new EventHandler(this.buttonSaveFeature_Click);

            this.Text                        = Properties.Resources.TitleRadius;
            this.buttonNew.Text              = Properties.Resources.ButtonNew;
            this.buttonCalculate.Text        = Properties.Resources.ButtonSaveFeature;
        }

        /// <summary>
        /// Returns false without showing the form when the CoGo data model cannot be ensured.
        /// Otherwise ClickNew asks for a feature before the form appears; its result is not
        /// checked, so the form opens even if the selection is cancelled.
        /// </summary>
        public bool Show()
        {
            if (!this.MapOperations.EnsureCoGoDataModel(true))
            {
                return false;
            }

            this.ClickNew();
            base.Show();
            return true;
        }

        #endregion // Constructor

        #region Public methods on Construct

        /// <summary>
        /// Draws the element and its shifted form, then shows any message. The map's
        /// auto-regeneration is switched off while drawing and, if it was on, re-enabled in the
        /// finally block with a single regeneration from the modification log.
        /// </summary>
        public override void CalculateAndDraw()
        {
            bool recalcMode = false;
            // Tolerance and safe mode are captured before the try so the finally block can restore
            // them even if drawing throws.
            double tol = Calculations.Tolerance;
            bool safeMode = Calculations.SafeModus;

            try
            {
                recalcMode = MapOperations.MapLogic.AutoRegenerate;
                MapOperations.MapLogic.AutoRegenerate = false;

                // To calculate, we need to differentiate between the tolerance to be used for the calculations and the one
                // used for internal checks.
                Calculations.Tolerance = 1E-10;

                // This needs to be disabled because the AC API is able to generate consistent geometries.
                // If SafeModus is on, then the standard checks will be executed that look for inconsistencies and such,
                // but fail if they encounter the inconsistent input geometry of a horseshoe. This means we can't
                // import such geometries anymore.
                Calculations.SafeModus = false;

                // An undefined element means no segment is loaded, as after
                // InitializeMatrixMembers.
                if (_eb1.Element is Element.Undefined)
                    _message = string.Format(Properties.Resources.ElementNumNotDefined, 1);

                Element es = _eb1.ShiftedElement();

                // _message is not cleared here, so a message already set, such as one from a
                // validator, takes priority over the shifted-element check.
                if (_message == null && (es is Element.Undefined))
                    _message = string.Format(Properties.Resources.ShiftedElementNumNotDefined, 1);

                MapOperations.DrawElementsConditionally
                (
                    _eb1.Element,
                    string.Format(Properties.Resources.LabelElement, "1", "1"),
                    true,
                    string.Format(Properties.Resources.LabelPoint, "1", "1"),
                    string.Format(Properties.Resources.LabelPoint, "1", "2"),
                    es,
                    string.Format(Properties.Resources.LabelShiftedElement, "1", "1"),
                    string.Format(Properties.Resources.LabelShiftedPoint, "1", "1"),
                    string.Format(Properties.Resources.LabelShiftedPoint, "1", "2"),
                    _eb1.ShiftP1,
                    _eb1.ShiftP2,
                    _eb1.ShiftElement,
                    1,
                    1431655764
                );

                SetInformationText(this._message == null ? "" : _message);
            }
            finally
            {
                Calculations.SafeModus = safeMode;
                Calculations.Tolerance = tol;
                if (recalcMode)
                {
                    MapOperations.MapLogic.AutoRegenerate = true;
                    MapOperations.MapLogic.RegenenerateFromModificationLog();
                }
            }

            // On the classic desktop, when the map interface supports the active-form call, focus
            // goes back to the map and then the form is raised above it.
            if (Autodesk.Map.IM.Config.Product.NewDesktop != ProductInfo.CurrentlyRunning &&
                Application.MapInterface.IsImplemented(MapInterface.ImplementedMask.ActiveForm))
            {
                Application.MapInterface.SetFocus();
                this.BringToFront();
            }
        }

        /// <summary>
        /// Splices the proposed segment into the original line over its StartIndex..EndIndex vertex
        /// range. A null splice result sets the invalid-geometry message and returns false. Missing
        /// inputs return false with a null line and leave _message untouched. Success clears
        /// _message.
        /// </summary>
        private bool ValidateProposedLineStringGeom(SelectedSegment proposedSeg, out LineString proposedLineString)
        {
            if (_originalLineString != null && proposedSeg != null)
            {
                proposedLineString = GeometryUtils.ReplaceLineStringSegment(_originalLineString, proposedSeg,
                    proposedSeg.StartIndex, proposedSeg.EndIndex);
                if (proposedLineString == null)
                {
                    _message = Properties.Resources.InvalidProposedGeometry;
                    return false;
                }
            }
            else
            {
                proposedLineString = null;
                return false;
            }

            _message = null;
            return true;
        }

        /// <summary>
        /// Rebuilds the whole polygon with the proposed segment spliced into the ring named by
        /// _holeIndex and copies the other rings unchanged. It rejects the result if the integrity
        /// test throws or if any hole lies outside the outer ring, and sets the matching message in
        /// each case.
        /// </summary>
        private bool ValidateProposedPolyGeom(SelectedSegment proposedSeg, out Polygon proposedPolygon)
        {
            LineString newRing = null;
            proposedPolygon = null;

            if (_originalPoly != null && proposedSeg != null)
            {
                // to test it we try to create a polygon with the proposed Segment
                // For ring0
                newRing = GeometryUtils.ReplaceLineStringSegment((_holeIndex == -1) ? _originalPoly : _originalPoly.GetHoleAt(_holeIndex), proposedSeg,
                    proposedSeg.StartIndex, proposedSeg.EndIndex);
                 
                if (newRing == null)
                {
                    _message = Properties.Resources.InvalidProposedGeometry;
                    return false;
                }

                // For the other rings (holes) we just copy them from the original polygon
                Polygon proposedGeom;
                // The outer ring comes from newRing when the outer ring was edited, otherwise from
                // the original polygon.
                proposedGeom = new Polygon((_holeIndex != -1) ? _originalPoly : newRing);
                // Holes are re-added in their original order, with the edited hole replaced by
                // newRing, so hole indices stay stable for later edits and for ClickSave.
                for (int i = 0; i < _originalPoly.HolesCount; i++)
                {
                    proposedGeom.AddHoleUnsafe((i == _holeIndex) ? new Polygon(newRing) : _originalPoly.GetHoleAt(i));
                }

                // Any exception from the integrity test is treated as an invalid geometry rather
                // than passed on.
                try
                {
                    proposedGeom.TestIntegrity(); // TestIntegrity() doesn't consider wether holes are inside the outer ring
                }
                catch
                {
                    _message = Properties.Resources.InvalidProposedGeometry;
                    return false;
                }
                 
                // Holes are checked against the outer ring with a tolerance of 0.0001, because the
                // integrity test above does not do this. For example, an arc that bends a hole's
                // edge past the outer boundary is rejected here.
                var polygon = new Polygon(proposedGeom);
                for (int i = 0; i < proposedGeom.HolesCount; i++)
                {
                    if (!polygon.IsInOuterRing(proposedGeom.GetHoleAt(i), 0.0001))
                    {
                        _message = Properties.Resources.InnerRingMustBeInsideOuterRing;
                        return false;
                    }
                }
                
                proposedPolygon = proposedGeom;
            }
            else
            {
                return false;
            }

            _message = null;
            return true;
        }

        #region UpdateInfo

        /// <summary>
        /// Builds a segment from _eb1's P1 and P2: an arc when Radius is non-zero, a straight
        /// segment when it is zero. It keeps the old vertex range. If radius, bulge (both rounded
        /// to three decimals) and direction all match _selSeg, it returns true without touching any
        /// geometry. Otherwise it validates against the polygon or line, stores the candidate and
        /// makes the new segment current.
        /// </summary>
        private bool UpdateSelectSegInfo()
        {
            if (_selSeg == null)
                return false;

            SelectedSegment newSeg = null;
            LineString newLineString = null;
            Polygon newPolygon = null;

            if (_eb1.Radius != 0d)
            {
                newSeg = new SelectedSegment(_eb1.P1, _eb1.P2, _eb1.Radius);
                // Both branches copy the vertex range unchanged, so the splice overwrites exactly
                // the vertices of the segment being replaced.
                if (_selSeg.Radius == 0d)
                {
                    newSeg.StartIndex = _selSeg.StartIndex;
                    newSeg.EndIndex = _selSeg.EndIndex;
                }
                else
                {
                    newSeg.StartIndex = _selSeg.StartIndex;
                    newSeg.EndIndex = _selSeg.EndIndex;
                }
            }
            else
            {
                newSeg = new SelectedSegment(_eb1.P1, _eb1.P2);
                newSeg.StartIndex = _selSeg.StartIndex;
                newSeg.EndIndex = _selSeg.EndIndex;
            }
            
            // New arccenter is not considered!
            if (System.Math.Round(newSeg.Radius, 3) != System.Math.Round(_selSeg.Radius, 3) 
                || System.Math.Round(newSeg.Bulge, 3) != System.Math.Round(_selSeg.Bulge, 3) 
                || newSeg.Clockwise != _selSeg.Clockwise)
            {
                // Polygons are checked before lines; ClickNew leaves only one of the two originals
                // set.
                if (_originalPoly != null)
                {
                    if (!ValidateProposedPolyGeom(newSeg, out newPolygon))
                    {
                        _validModifiedGeom = false;
                        return _validModifiedGeom;
                    }
                    _newPoly = newPolygon;

                    // A straight segment spans one vertex less than an arc, matching the
                    // StartIndex + 1 span ClickSave assigns to straight segments, so after the
                    // splice an arc at 4..6 becomes a straight segment at 4..5.
                    if (newSeg.Radius == 0d)
                    {
                        newSeg.EndIndex -= 1;
                    }
                }
                else if (_originalLineString != null)
                {
                    if (!ValidateProposedLineStringGeom(newSeg, out newLineString))
                    {
                        _validModifiedGeom = false;
                        return _validModifiedGeom;
                    }
                    _newLineString = newLineString;

                    if (newSeg.Radius == 0d)
                    {
                        newSeg.EndIndex -= 1;
                    }
                }
                
                // The new segment becomes the current one only after validation, so UndoChanges
                // reverts to it from now on.
                _selSeg = newSeg;
                _validModifiedGeom = true;
                return _validModifiedGeom;
            }
            // Unchanged values report success without altering _validModifiedGeom, so a later save
            // still depends on an earlier validated edit.
            return true;
        }

        /// <summary>
        /// Like UpdateSelectSegInfo, but for a non-zero radius it takes the arc directly from the
        /// circle element's end points, centre and direction. If the element is not a circle or its
        /// centre is undefined, no segment is built and the method returns false.
        /// </summary>
        private bool UpdateSwitchedSegInfo()
        {
            if (_selSeg == null)
                return false;

            SelectedSegment newSeg = null;
            LineString newLineString = null;
            Polygon newPolygon = null;

            if (_eb1.Radius != 0d)
            {
                Element.Circle c = _eb1.Element as Element.Circle;
                if (c != null && (c.Arc.Center as Autodesk.Map.IM.Math.Point).IsDefined())
                {
                    newSeg = new SelectedSegment(c.P1, c.P2, c.Arc.Center, c.Arc.Clockwise);
                    if (_selSeg.Radius == 0d)
                    {
                        newSeg.StartIndex = _selSeg.StartIndex;
                        newSeg.EndIndex = _selSeg.EndIndex;
                    }
                    else
                    {
                        newSeg.StartIndex = _selSeg.StartIndex;
                        newSeg.EndIndex = _selSeg.EndIndex;
                    }
                }
            }
            else
            {
                newSeg = new SelectedSegment(_eb1.P1, _eb1.P2);
                newSeg.StartIndex = _selSeg.StartIndex;
                newSeg.EndIndex = _selSeg.EndIndex;
            }

            if (newSeg == null)
                return false;

            // New arccenter is not considered!
            if (System.Math.Round(newSeg.Radius, 3) != System.Math.Round(_selSeg.Radius, 3)
                || System.Math.Round(newSeg.Bulge, 3) != System.Math.Round(_selSeg.Bulge, 3)
                || newSeg.Clockwise != _selSeg.Clockwise)
            {
                if (_originalPoly != null)
                {
                    if (!ValidateProposedPolyGeom(newSeg, out newPolygon))
                    {
                        _validModifiedGeom = false;
                        return _validModifiedGeom;
                    }
                    _newPoly = newPolygon;
                }
                else if (_originalLineString != null)
                {
                    if (!ValidateProposedLineStringGeom(newSeg, out newLineString))
                    {
                        _validModifiedGeom = false;
                        return _validModifiedGeom;
                    }
                    _newLineString = newLineString;
                }
                
                _selSeg = newSeg;
                _validModifiedGeom = true;
                return _validModifiedGeom;
            }
            return true;
        }

        #endregion // UpdateInfo
        #endregion // Public methods on Construct

        #region Abstract methods on BaseForm

        /// <summary>
        /// Clears the drawn preview before reading the matrix into _eb1, so stale graphics do not
        /// stay on the map while values change.
        /// </summary>
        public override void UpdateMembersFromMatrix()
        {
            MapOperations.RemoveAllFeatures();
            _eb1.UpdateMembersFromMatrix();
        }

        /// <summary>
        /// Rebuilds the element from the last accepted segment (vertex index 0, zero tolerance),
        /// writes it back to the matrix and redraws. Because _selSeg changes only after validation,
        /// this discards the rejected edit.
        /// </summary>
        private void UndoChanges()
        {
            if (_selSeg != null)
            {
                _eb1.Element = Element.CreateElement(GeometryUtils.CreateLineString(_selSeg), 0, 0d);
                _eb1.SetFidAndFclass(_feat);
                this.UpdateMatrixFromMembers();

                MapOperations.RemoveAllFeatures();
                this.CalculateAndDraw();
            }
        }

        #endregion // Abstract methods on BaseForm

        #region UpdateMatrix

        /// <summary>
        /// Needs _selSeg to be set. For arcs it writes the segment's middle point, with Z only when
        /// the connection's default dimension is 3. For straight segments it blanks both
        /// middle-point rows with NaN.
        /// </summary>
        private void UpdateMatrixMiddlePoints()
        {
            if (_selSeg.Type == SelectedSegment.SegmentType.Arc)
            {
                SetFieldDouble(HT_KEY_MID_POINT, HT_KEY_X_COORDINATE, _selSeg.MiddlePoint.X);
                SetFieldDouble(HT_KEY_MID_POINT, HT_KEY_Y_COORDINATE, _selSeg.MiddlePoint.Y);
                SetFieldDouble(HT_KEY_MID_POINT, HT_KEY_Z_COORDINATE, this.Document.Connection.DefaultDimension == 3 ? _selSeg.MiddlePoint.Z : double.NaN);
            }
            else
            {
                SetFieldDouble(HT_KEY_MID_POINT, HT_KEY_X_COORDINATE, double.NaN);
                SetFieldDouble(HT_KEY_MID_POINT, HT_KEY_Y_COORDINATE, double.NaN);
                SetFieldDouble(HT_KEY_MID_POINT, HT_KEY_Z_COORDINATE, double.NaN);

                SetFieldDouble(HT_KEY_MID_POINT_2, HT_KEY_X_COORDINATE, double.NaN);
                SetFieldDouble(HT_KEY_MID_POINT_2, HT_KEY_Y_COORDINATE, double.NaN);
                SetFieldDouble(HT_KEY_MID_POINT_2, HT_KEY_Z_COORDINATE, double.NaN);
            }
        }

        /// <summary>
        /// The element block is written first, then the middle-point row it does not own, then the
        /// form is repainted.
        /// </summary>
        public override void UpdateMatrixFromMembers()
        {
            _eb1.UpdateMatrixFromMembers();
            UpdateMatrixMiddlePoints();
            this.Refresh();
        }

        #endregion // UpdateMatrix

        #region Event handler on matrix interaction

        private void buttonRadius_Click(object sender, EventArgs e)
        {
            Application.Interaction(this.ClickRadius);
        }

        /// <summary>
        /// Re-binds the feature id and class and refreshes the matrix, then validates the radius
        /// edit. On success it redraws and allows saving; on failure it reverts to the last
        /// accepted segment and blocks saving. The message is shown in both cases.
        /// </summary>
        private void ClickRadius(object sender, InteractionEventArgs e)
        {
            if (_feat != null)
            {
                _eb1.SetFidAndFclass(_feat);
                UpdateMatrixFromMembers();
            }
            if (UpdateSelectSegInfo())
            {
                UpdateMatrixMiddlePoints();
                MapOperations.RemoveAllFeatures();
                CalculateAndDraw();
                _allowSaveChanges = true; // Now you can save changes
            }
            else
            {
                UndoChanges();
                _allowSaveChanges = false;
            }
            SetInformationText(_message == null ? string.Empty : _message);
            this.BringToFront();
        }

        /// <summary>
        /// Acts only when the element's radius, rounded to three decimals, differs from the typed
        /// value; for example 12.3456 rounds to 12.346 and matches a typed 12.346, so nothing
        /// happens. Any exception is stored as the invalid-radius message.
        /// </summary>
        private void EditRadiusText(object sender, InteractionEventArgs e)
        {
            try
            {
                if (System.Math.Round(_eb1.Radius, 3) != _radiusValue)
                {
                    this.UpdateMembersFromMatrix();
                    if (UpdateSelectSegInfo())
                    {
                        this.CalculateAndDraw();
                        this.UpdateMatrixFromMembers();
                        _allowSaveChanges = true; // Now you can save changes
                    }
                    else
                    {
                        _allowSaveChanges = false;
                        UndoChanges();
                    }
                }
            }
            catch
            {
                _message = Properties.Resources.InvalidRadiusValue;
            }
            finally
            {
                this.BringToFront();
            }
        }

        /// <summary>
        /// Clears earlier highlighting so only element 1 is highlighted and zoomed to.
        /// </summary>
        private void ClickHighlightElement1(object sender, InteractionEventArgs e)
        {
            MapOperations.UnHighlightFeatures();
            MapOperations.HighlightFeaturesAndZoom(1);
            this.BringToFront();
        }

        /// <summary>
        /// Asks the user to digitise a point. Cancelling repaints and returns with nothing changed;
        /// otherwise the point's coordinates become _midPoint and the segment is turned into an arc
        /// through it.
        /// </summary>
        private void ClickSelectMiddlePoint(object sender, InteractionEventArgs e)
        {
            MapOperations.UnHighlightFeatures();
            Autodesk.Map.IM.Construct.Element.Point midPoint = null;
            bool cancel = false;

            midPoint = MapOperations.SelectPoint(Properties.Resources.DigitisePoint, ref cancel);
            if (cancel)
            {
                Refresh();
                this.BringToFront();
                return;
            }

            this._midPoint = new Point3D(midPoint.Point3D.X, midPoint.Point3D.Y, midPoint.Point3D.Z);
            UpdateSegMiddlePoint();
            SetInformationText(this._message == null ? "" : this._message);
            this.BringToFront();
        }

        private void buttonSwitch_Click(object sender, EventArgs e)
        {
            Application.Interaction(this.ClickSwitch);
        }

        /// <summary>
        /// Same success and failure handling as ClickRadius, applied to the switched segment.
        /// </summary>
        private void ClickSwitch(object sender, InteractionEventArgs e)
        {
            if (UpdateSwitchedSegInfo())
            {
                this.UpdateMatrixMiddlePoints();

                MapOperations.RemoveAllFeatures();
                this.CalculateAndDraw();
                _allowSaveChanges = true; // Now you can save changes
            }
            else
            {
                UndoChanges();
                _allowSaveChanges = false;
            }
            SetInformationText(_message == null ? string.Empty : _message);
            this.BringToFront();
        }

        /// <summary>
        /// Resets the element block to an undefined element with zero shifts and shows that in the
        /// matrix, so a new selection does not display the previous run's values.
        /// </summary>
        private void InitializeMatrixMembers()
        {
            _eb1.Element = new Element.Undefined();
            _eb1.ShiftP1 = 0;
            _eb1.ShiftP2 = 0;
            _eb1.ShiftElement = 0;

            _eb1.UpdateMatrixFromMembers();
        }

        /// <summary>
        /// Saves only when a feature and class are loaded, the last proposal validated and an edit
        /// has been accepted since the last save. The candidate becomes the new original, so later
        /// edits splice into the saved geometry. Exceptions go to HandleException and are rethrown
        /// only when it reports them as not handled.
        /// </summary>
        protected override void ClickSave()
        {
            
            try
            {
                if (_feat != null && _fc != null && _validModifiedGeom && _allowSaveChanges)
                {
                    if (_newPoly != null)
                    {
                        _feat.Geometry = _newPoly;
                        _originalPoly = _newPoly;
                    }
                    else if (_newLineString != null)
                    {
                        _feat.Geometry = _newLineString;
                        _originalLineString = _newLineString;
                    }

                    // The feature is passed by reference, so the updated instance is what _feat
                    // holds from here on.
                    _fc.UpdateFeature(ref _feat, true);
                    this.MapOperations.RemoveAllFeatures();

                    _originalGeom = _feat.Geometry;
                    // Saving is blocked again until another edit succeeds, which prevents writing
                    // the same candidate twice.
                    _allowSaveChanges = false;

                    // Save feature to Construct matrix
                    if (_newPoly != null)
                    {
                        // The matrix element is rebuilt from the stored geometry (the edited ring)
                        // at the edited segment's start index. This uses the class tolerance, so the
                        // matrix shows what was actually saved.
                        _eb1.Element = Element.CreateElement((_holeIndex == -1) ? (Polygon)_feat.Geometry : ((Polygon)_feat.Geometry).GetHoleAt(_holeIndex), _selSeg.StartIndex, _fc.Tolerance);
                    }
                    else if (_newLineString != null)
                    {
                        _eb1.Element = Element.CreateElement((LineString)_feat.Geometry, _selSeg.StartIndex, _fc.Tolerance);
                    }

                    _eb1.SetFidAndFclass(_feat);
                    // The segment's vertex range now fits the saved line (an arc spans three vertices).
                    _selSeg.EndIndex = _selSeg.StartIndex + (_selSeg.Type == SelectedSegment.SegmentType.Arc ? 2 : 1);
                    this.UpdateMatrixFromMembers();
                }
            }
            catch (Exception ex)
            {
                if (!ex.HandleException(this.Document, Properties.Resources.Construct))
                {
                    throw;
                }
            }
            finally
            {
                this.BringToFront();
            }
        }

        /// <summary>
        /// Returns false if no interactive selection is possible, if the user cancels, if the
        /// feature has no geometry, if it belongs to a point or multipoint class, or if any step
        /// throws. A geometry that is neither polygon nor line fails the LineString cast and ends
        /// in the catch.
        /// </summary>
        protected override bool ClickNew()
        {
            int edgeCode = 0;
            int edgeId = 0;

            try
            {
                if (!this.MapOperations.TestForSelectOperationInteractive())
                {
                    return false;
                }

                // Initialize all matrixMembers
                InitializeMatrixMembers();

                // Cleanup from past runs
                SetInformationText("");
                MapOperations.RemoveAllFeatures();

                // The chosen feature, class, edge id and edge code come back by reference and
                // identify the segment that GetSelectSegment extracts.
                if (!_doc.Map.ChooseFeature(Properties.Resources.SelectElement, ref _feat, ref _fc, ref edgeId, ref edgeCode))
                {
                    return false;
                }

                // All candidate and original state is cleared before the new feature is read, so
                // nothing from the previous feature can be saved onto this one.
                _newLineString = null;
                _newPoly = null;
                _originalPoly = null;
                _originalLineString = null;
                _validModifiedGeom = false;
                _allowSaveChanges = false;

                FeatureClassType ct = _feat.FeatureClass.Type;

                _originalGeom = _feat.Geometry;
                if (_originalGeom == null)
                {
                    MapOperations.MapLogic.WriteMessage(Properties.Resources.FeatureWithoutGeometry);
                    return false;
                }

                if (ct == FeatureClassType.Point || ct == FeatureClassType.MultiPoint)
                {
                    MapOperations.MapLogic.WriteMessage(Properties.Resources.UnsupportedParentGeometryType);
                    return false;
                }

                _originalPoly = _feat.Geometry as Polygon;
                if (_originalPoly != null) // This should handle a polygon with holes
                {
                    _originalLineString = null;
                    _selSeg = GeometryUtils.GetSelectSegment((Polygon)_originalGeom, edgeId, edgeCode, out _holeIndex);
                }
                else
                {
                    _originalLineString = (LineString)_originalGeom;
                    _selSeg = GeometryUtils.GetSelectSegment((LineString)_originalGeom, edgeId, edgeCode);
                }

                // The element is built from the segment alone, starting at vertex 0 with zero
                // tolerance, so the matrix shows just the picked segment.
                _eb1.Element = Element.CreateElement(GeometryUtils.CreateLineString(_selSeg), 0, 0d);
                _eb1.SetFidAndFclass(_feat);
                _newLineString = null;
                _newPoly = null;

                CalculateAndDraw();
                UpdateMatrixFromMembers();
                this.BringToFront();

                return true;
            }
            catch (Exception) 
            {
                return false;
            }
        }

        /// <summary>
        /// Creates the columns, the element block's three rows and the middle-point row, then sets
        /// which cells are read-only and which carry buttons. It must run before SetSizeForMatrix
        /// and base.InitializeForm in the constructor.
        /// </summary>
        private void InitializeMatrix()
        {
            htRows.Clear();
            htColumns.Clear();

            matrix.RowCount = 1;
            matrix.ColCount = 0;
            Menu matrixMenu = new Menu();
            // The context menu holds only separators.
            matrixMenu.MenuItems.Add(new MenuItem(), "-");
            matrixMenu.MenuItems.Add(new MenuItem(), "-");
            matrixMenu.MenuItems.Add(new MenuItem(), "-");
            matrix.ContextMenu = matrixMenu;

            matrix.BorderStyle = BorderStyle.Fixed3D;
            matrix.Height = 400;

            AddColumn(HT_KEY_NAME_OF_ROWS, "", 120);
            AddColumn(HT_KEY_X_COORDINATE, Properties.Resources.MatrixEasting, 120);
            AddColumn(HT_KEY_Y_COORDINATE, Properties.Resources.MatrixNorthing, 120);
            AddColumn(HT_KEY_Z_COORDINATE, Properties.Resources.MatrixElevation, 120);
            AddColumn(HT_KEY_OFFSET, Properties.Resources.MatrixOffset, 120);
            AddColumn(HT_KEY_RADIUS, Properties.Resources.MatrixRadius, 120);
            AddColumn(HT_KEY_TANGENT, Properties.Resources.MatrixAzimuth , 120);

            int[] matrixKeys = new int[] { HT_KEY_NAME_OF_ROWS, HT_KEY_X_COORDINATE, HT_KEY_Y_COORDINATE, 
                    HT_KEY_Z_COORDINATE, HT_KEY_OFFSET, HT_KEY_RADIUS, HT_KEY_TANGENT};

            //
            // Create ElementBlock.
            // The main element (Element 1) is created with sequence start row being 1.
            _eb1 = new ElementBlock(this, new int[3] { HT_KEY_ELEMENT_1, HT_KEY_POINT_1, HT_KEY_POINT_2 }, matrixKeys,
                new string[3] { Properties.Resources.MenuElementOne, string.Format(Properties.Resources.MatrixPoint, "1"), string.Format(Properties.Resources.MatrixPoint, "2") }, 1);

            AddRow(HT_KEY_MID_POINT, Properties.Resources.MatrixMiddlePoint);

            AddEmptyRow(true);

            // During construction enableFlag is false, so you actually need to set the form read-only.
            MatrixCell cell = GetCell(HT_KEY_ELEMENT_1, HT_KEY_Z_COORDINATE);
            cell.Button = false;
            cell.Readonly = true;
            cell.BackColor = BACKCOLOR_OF_READ_ONLY_CELL;
            cell = GetCell(HT_KEY_ELEMENT_1, HT_KEY_OFFSET);
            cell.Button = false;
            cell.Readonly = true;
            cell.BackColor = BACKCOLOR_OF_READ_ONLY_CELL;
            cell = GetCell(HT_KEY_ELEMENT_1, HT_KEY_TANGENT);
            cell.Button = false;
            cell.Readonly = true;
            cell.BackColor = BACKCOLOR_OF_READ_ONLY_CELL;

            // The coordinate and offset cells of Point 1 and Point 2 are set read-only, so the
            // segment's end points stay those of the selected feature.
            cell = GetCell(HT_KEY_POINT_1, HT_KEY_X_COORDINATE);
            cell.Readonly = true;
            cell.BackColor = BACKCOLOR_OF_READ_ONLY_CELL;
            cell = GetCell(HT_KEY_POINT_1, HT_KEY_Y_COORDINATE);
            cell.Button = false;
            cell.Readonly = true;
            cell.BackColor = BACKCOLOR_OF_READ_ONLY_CELL;
            cell = GetCell(HT_KEY_POINT_1, HT_KEY_Z_COORDINATE);
            cell.Button = false;
            cell.Readonly = true;
            cell.BackColor = BACKCOLOR_OF_READ_ONLY_CELL;
            cell = GetCell(HT_KEY_POINT_1, HT_KEY_OFFSET);
            cell.Button = false;
            cell.Readonly = true;
            cell.BackColor = BACKCOLOR_OF_READ_ONLY_CELL;

            cell = GetCell(HT_KEY_POINT_2, HT_KEY_X_COORDINATE);
            cell.Button = false;
            cell.Readonly = true;
            cell.BackColor = BACKCOLOR_OF_READ_ONLY_CELL;
            cell = GetCell(HT_KEY_POINT_2, HT_KEY_Y_COORDINATE);
            cell.Button = false;
            cell.Readonly = true;
            cell.BackColor = BACKCOLOR_OF_READ_ONLY_CELL;
            cell = GetCell(HT_KEY_POINT_2, HT_KEY_Z_COORDINATE);
            cell.Button = false;
            cell.Readonly = true;
            cell.BackColor = BACKCOLOR_OF_READ_ONLY_CELL;
            cell = GetCell(HT_KEY_POINT_2, HT_KEY_OFFSET);
            cell.Button = false;
            cell.Readonly = true;
            cell.BackColor = BACKCOLOR_OF_READ_ONLY_CELL;
            cell = GetCell(HT_KEY_POINT_2, HT_KEY_RADIUS);
            cell.Button = false;
            cell.Readonly = true;
            cell.BackColor = BACKCOLOR_OF_READ_ONLY_CELL;
            cell = GetCell(HT_KEY_POINT_2, HT_KEY_TANGENT);
            cell.Button = false;
            cell.Readonly = true;
            cell.BackColor = BACKCOLOR_OF_READ_ONLY_CELL;

            // The middle-point row is read-only and gets values only by digitising through its
            // row-name button.
            cell = GetCell(HT_KEY_MID_POINT, HT_KEY_X_COORDINATE);
            cell.Readonly = true;
            cell.BackColor = BACKCOLOR_OF_READ_ONLY_CELL;
            cell = GetCell(HT_KEY_MID_POINT, HT_KEY_Y_COORDINATE);
            cell.Readonly = true;
            cell.BackColor = BACKCOLOR_OF_READ_ONLY_CELL;
            cell = GetCell(HT_KEY_MID_POINT, HT_KEY_Z_COORDINATE);
            cell.Readonly = true;
            cell.BackColor = BACKCOLOR_OF_READ_ONLY_CELL;
            cell = GetCell(HT_KEY_MID_POINT, HT_KEY_OFFSET);
            cell.Button = false;
            cell.Readonly = true;
            // The offset of the middle point has no meaning, so it shows NaN.
            SetFieldDouble(HT_KEY_MID_POINT, HT_KEY_OFFSET, double.NaN);
            cell.BackColor = BACKCOLOR_OF_READ_ONLY_CELL;
            cell = GetCell(HT_KEY_MID_POINT, HT_KEY_RADIUS);
            cell.Readonly = true;
            cell.BackColor = BACKCOLOR_OF_READ_ONLY_CELL;
            cell = GetCell(HT_KEY_MID_POINT, HT_KEY_TANGENT);
            cell.Readonly = true;
            cell.BackColor = BACKCOLOR_OF_READ_ONLY_CELL;

            // Buttons
            cell = GetCell(HT_KEY_ELEMENT_1, HT_KEY_NAME_OF_ROWS);
	        cell.Button = true;
            cell.ButtonClick+=new EventHandler(cell_HighlightElement1Click);
            // On the classic desktop the button shows an image with no text; on the new desktop a
            // web icon path is used instead.
            if (Autodesk.Map.IM.Config.Product.NewDesktop != ProductInfo.CurrentlyRunning)
            {
                cell.Desktop.Button.Image = Highlight;
                cell.Desktop.Button.Text = string.Empty;
            }
            else
            {
                cell.WebIconFilePath = WebHighlightImgName;
            }

            cell = GetCell(HT_KEY_ELEMENT_1, HT_KEY_X_COORDINATE);
            cell.Button = false;

            // The radius cell of Element 1 gets a button that applies the radius in the element
            // block.
            cell = GetCell(HT_KEY_ELEMENT_1, HT_KEY_RADIUS);
            cell.Button = true;
            cell.ButtonClick += new EventHandler(this.buttonRadius_Click);
            if (Autodesk.Map.IM.Config.Product.NewDesktop != ProductInfo.CurrentlyRunning)
            {
                cell.Desktop.Button.Image = GetGeometry;
                cell.Desktop.Button.Text = string.Empty;
            }
            else
            {
                cell.WebIconFilePath = WebHighlightImgName;
            }

            // The radius cell of Point 1 gets the switch button, which rebuilds the arc from the
            // circle element's centre and direction.
            cell = GetCell(HT_KEY_POINT_1, HT_KEY_RADIUS);
            cell.Button = true;
            cell.ButtonClick += new EventHandler(this.buttonSwitch_Click);
            if (Autodesk.Map.IM.Config.Product.NewDesktop != ProductInfo.CurrentlyRunning)
            {
                cell.Desktop.Button.Image = SwitchImage;
                cell.Desktop.Button.Text = string.Empty;
            }
            else
            {
                cell.WebIconFilePath = WebHighlightImgName;
            }

            cell = GetCell(HT_KEY_POINT_1, HT_KEY_TANGENT);
            cell.Text = string.Empty;
            cell.Button = false;

            // The row-name cell of the middle point starts the digitising of a point for
            // ChangeSegToArc.
            cell = GetCell(HT_KEY_MID_POINT, HT_KEY_NAME_OF_ROWS);
            cell.Button = true;
            cell.ButtonClick += new EventHandler(this.cell_SelectMiddlePointClick);
            if (Autodesk.Map.IM.Config.Product.NewDesktop != ProductInfo.CurrentlyRunning)
            {
                cell.Desktop.Button.Image = GetGeometry;
                cell.Desktop.Button.Text = string.Empty;
            }
            else
            {
                cell.WebIconFilePath = WebGetGeometryImgName;
            }
        }

        #endregion // Event handler on matrix interaction

        #region Event handler of BaseForm

        /// <summary>
        /// Builds the File and View menus; the View menu ends with a separator.
        /// </summary>
        protected override void MatrixForm_InitMenu(object sender, MenuEventArgs e)
        {
            e.Menu.MenuItems.Add(this.menuFile, Properties.Resources.MenuFile);
            this.menuFile.MenuItems.Add(this.menuFileNew, Properties.Resources.MenuNew);
            this.menuFile.MenuItems.Add(new MenuItem(), "-");
            this.menuFile.MenuItems.Add(this.menuFileSave, Properties.Resources.MenuSave);
            this.menuFile.MenuItems.Add(new MenuItem(), "-");
            this.menuFile.MenuItems.Add(this.menuFileClose, Properties.Resources.MenuClose);

            e.Menu.MenuItems.Add(this.menuView, Properties.Resources.MenuView);
            this.menuView.MenuItems.Add(this.menuViewHighlightElement1, Properties.Resources.MenuHighlightElementOne);

            this.menuView.MenuItems.Add(new MenuItem(), "-");
        }

        /// <summary>
        /// Toolbar buttons are registered with their command names before the base load runs.
        /// </summary>
        protected override void MatrixForm_Load(object sender, EventArgs e)
        {
            this.baseToolBarDef.Buttons.Add(tbbNew, "ConstructNew", Properties.Resources.MenuNew);
            this.baseToolBarDef.Buttons.Add(tbbSave, "ConstructSave", Properties.Resources.MenuSave);
            this.baseToolBarDef.Buttons.Add(tbbCalculate, "ConstructCalculate", Properties.Resources.MenuCalculate);
            this.baseToolBarDef.Buttons.Add(tbbElement1, "ConstructElement1", Properties.Resources.MenuElementOne);
            this.baseToolBarDef.Buttons.Add(tbbPoint1, "ConstructPoint1", string.Format(Properties.Resources.MatrixPoint, "1"));
            this.baseToolBarDef.Buttons.Add(tbbPoint2, "ConstructPoint2", string.Format(Properties.Resources.MatrixPoint, "2"));

            base.MatrixForm_Load(sender, e);
        }

        private void tbbNew_Click(object sender, EventArgs e)
        {
            this.Application.Interaction(this.ClickNew);
        }

        private void tbbSave_Click(object sender, EventArgs e)
        {
            this.Application.Interaction(this.ClickSave);
        }

        private void tbbElement1_Click(object sender, EventArgs e)
        {
            this.Application.Interaction(this._eb1.ElementClick);
        }

        private void tbbInfo_Click(object sender, EventArgs e)
        {

        }

        private void menuViewHighlightElement1_Click(object sender, MenuItemClickEventArgs e)
        {
            this.Application.Interaction(this.ClickHighlightElement1);
        }

        private void menuElementsElement1_Click(object sender, MenuItemClickEventArgs e)
        {
            this.Application.Interaction(this._eb1.ElementClick);
        }

        /// <summary>
        /// Return parses the text box as a double using the current culture; a parse failure or a
        /// sender that is not a text box sets the radius to NaN and stores the invalid-radius
        /// message. Escape closes the form.
        /// </summary>
        protected override void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    try
                    {
                        TextBoxBase txt = sender as TextBoxBase;
                        _radiusValue = Convert.ToDouble(txt.Text);
                        this.Application.Interaction(this.Textbox_EditText);
                    }
                    catch
                    {
                        _radiusValue = double.NaN;
                        _message = Properties.Resources.InvalidRadiusValue;
                    }
                    break;

                case Keys.Escape:
                    this.Application.Interaction(this.ClickClose);
                    break;
            }
        }

        private void cell_HighlightElement1Click(object sender, EventArgs e)
        {
            this.Application.Interaction(this.ClickHighlightElement1);
        }

        /// <summary>
        /// Schedules EditRadiusText as a further interaction, so the radius check runs inside the
        /// application's interaction handling.
        /// </summary>
        private void Textbox_EditText(object sender, EventArgs e)
        {
            this.Application.Interaction(this.EditRadiusText);
        }

        private void cell_SelectMiddlePointClick(object sender, EventArgs e)
        {
            this.Application.Interaction(this.ClickSelectMiddlePoint);
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            this.Application.Interaction(this.ClickNew);
        }

        private void buttonSaveFeature_Click(object sender, EventArgs e)
        {
            this.Application.Interaction(this.ClickSave);
        }
        #endregion

        /// <summary>
        /// Shows the calculate button, which acts as the save button, hides the save options group
        /// and sets the container name.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogoArcRadius));

            this.buttonCalculate.Visible = true;
            this.groupBoxSaveOptions.Visible = false;

            this.ContainerName = "CogoArcRadius";

        }

        /// <summary>
        /// Redraws only when the arc validated. Saving is marked allowed even when the arc was
        /// rejected, but a rejected validation has cleared _validModifiedGeom, which ClickSave also
        /// requires. Any exception, including one from building the arc, blocks saving.
        /// </summary>
        private void UpdateSegMiddlePoint()
        {
            try
            {
                if (ChangeSegToArc())
                {
                    this.UpdateMatrixFromMembers();

                    this.MapOperations.RemoveAllFeatures();
                    this.CalculateAndDraw();
                }

                _allowSaveChanges = true;
            }
            catch (Exception)
            {
                _allowSaveChanges = false;
            }
        }

        /// <summary>
        /// Builds an arc through the segment's start point, the digitised middle point and its end
        /// point, keeping the segment's vertex range. It validates the result against the polygon
        /// or line and, on success, reloads the element from the new segment and makes it current.
        /// It returns false when no segment is loaded or validation fails.
        /// </summary>
        private bool ChangeSegToArc()
        {
            if (_selSeg != null)
            {
                LineString newLineString = null;
                Polygon newPolygon = null;

                Arc arc = new Arc(_selSeg.StartPoint, _midPoint, _selSeg.EndPoint);
                SelectedSegment newSeg = new SelectedSegment(arc.StartPoint, arc.EndPoint, arc.MidPoint);
                newSeg.StartIndex = _selSeg.StartIndex;
                newSeg.EndIndex = _selSeg.EndIndex;

                if (_originalPoly != null)
                {
                    if (!ValidateProposedPolyGeom(newSeg, out newPolygon))
                    {
                        _validModifiedGeom = false;
                        return _validModifiedGeom;
                    }
                    _newPoly = newPolygon;
                }
                else if (_originalLineString != null)
                {
                    if (!ValidateProposedLineStringGeom(newSeg, out newLineString))
                    {
                        _validModifiedGeom = false;
                        return _validModifiedGeom;
                    }
                    _newLineString = newLineString;
                }

                _eb1.Element = Element.CreateElement(GeometryUtils.CreateLineString(newSeg), 0, 0d);
                _eb1.SetFidAndFclass(_feat);
                _selSeg = newSeg;

                _validModifiedGeom = true;
                return _validModifiedGeom;
            }

            return false;
        }

        /// <summary>
        /// Toolbar buttons added to the toolbar in MatrixForm_Load.
        /// </summary>
        protected Autodesk.Map.IM.Forms.ToolBarButton tbbNew = new ToolBarButton();

        protected Autodesk.Map.IM.Forms.ToolBarButton tbbSave = new ToolBarButton();

        protected Autodesk.Map.IM.Forms.ToolBarButton tbbCalculate = new ToolBarButton();

        protected Autodesk.Map.IM.Forms.ToolBarButton tbbElement1 = new ToolBarButton();

        protected Autodesk.Map.IM.Forms.ToolBarButton tbbPoint1 = new ToolBarButton();

        protected Autodesk.Map.IM.Forms.ToolBarButton tbbPoint2 = new ToolBarButton();

        /// <summary>
        /// Menu item that highlights element 1; its click handler is wired in the constructor and
        /// it is added to the View menu in MatrixForm_InitMenu.
        /// </summary>
        Autodesk.Map.IM.Forms.MenuItem menuViewHighlightElement1 = new Autodesk.Map.IM.Forms.MenuItem();
        Autodesk.Map.IM.Forms.MenuItem menuFileSaveIntersection1 = new Autodesk.Map.IM.Forms.MenuItem();
        Autodesk.Map.IM.Forms.MenuItem menuFileSaveIntersection2 = new Autodesk.Map.IM.Forms.MenuItem();

        Autodesk.Map.IM.Forms.MenuItem menuElements = new Autodesk.Map.IM.Forms.MenuItem();
        Autodesk.Map.IM.Forms.MenuItem menuElementsElement1 = new Autodesk.Map.IM.Forms.MenuItem();

        Autodesk.Map.IM.Forms.MenuItem ctxMenuElements = new Autodesk.Map.IM.Forms.MenuItem();
        Autodesk.Map.IM.Forms.MenuItem ctxMenuElementsElement1 = new Autodesk.Map.IM.Forms.MenuItem();
        Autodesk.Map.IM.Forms.MenuItem ctxMenuElementsPoint1 = new Autodesk.Map.IM.Forms.MenuItem();
        Autodesk.Map.IM.Forms.MenuItem ctxMenuElementsPoint2 = new Autodesk.Map.IM.Forms.MenuItem();
    }
}
