/*
 * Creates extra copies of the cross sections of chosen segments, each copy placed in a grid that
 * starts at a map point the user digitizes. Each copy is tagged with the current user and a
 * running number, and can be labelled. A grid context-menu command fills the shared fields
 * selectedSegments, insertionPoint, displayDef and deleteExistingECS from a dialog, a point prompt
 * and the selected rows, then starts the progress bar. The progress bar's Execute handler reads
 * those fields and does all deletes, inserts and label writes in one transaction. The geometry
 * helpers build the affine transform that places each template instance.
 */
#region Using directives

using Autodesk.Gis.Map.Platform;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Doc.Templates;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data.UnitSupport;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.BackgroundTask;
using Autodesk.Map.IM.Forms.Interaction;
using Autodesk.Map.IM.Forms.StatusHandling;
using Autodesk.Map.IM.Forms.Toolbars;
using Autodesk.Map.IM.Forms.UserControls;
using Autodesk.Map.IM.Forms.UserControls.FeatureContainer;
using Autodesk.Map.IM.Forms.UserControls.GridView;
using Autodesk.Map.IM.Forms.UserControls.MenuAttributes;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.ImageResources.Desktop;
using Autodesk.Map.IM.Map;
using Autodesk.Map.IM.Map.PromptResults;
using Autodesk.Map.IM.Modules.Common;
using Autodesk.Map.IM.Modules.Common.API;
using Autodesk.Map.IM.Modules.Electric.Common;
using Autodesk.Map.IM.Modules.Electric.Common.API;
using Autodesk.Map.IM.PlaneGeometry;
using Autodesk.Map.IM.Templates;
using Autodesk.Map.IM.Templates.Data;
using BELDERIX.IM.CH.Electric.ExternalCrossSection.Controllers;
using BELDERIX.IM.CH.Electric.ExternalCrossSection.Properties;
using OSGeo.MapGuide;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;


#endregion

namespace BELDERIX.IM.CH.Electric.ExternalCrossSection
{
    public partial class ExternalCrossSection
    {
        #region Members

        /// <summary>
        /// The active IM Document
        /// </summary>
        protected Document document;

        /// <summary>
        /// IElectricHelper instance to show messages and report progress
        /// </summary>
        protected IElectricHelper electricHelper;

        /// <summary>
        /// Map point digitized as the grid origin; it is reset to null at the start of each
        /// CreateExternalCrossSections run and read by ProgressBar_Execute.
        /// </summary>
        private Point insertionPoint;

        /// <summary>
        /// Shared settings singleton that supplies the attribute names, the label definition ID
        /// list and the label layer name; it is loaded for the document in the constructor.
        /// </summary>
        private SettingsController settingsController;
        #endregion

        #region Properties

        /// <summary>
        /// IM Document
        /// </summary>
        public Document Document
        {
            get { return document; }
            set { document = value; }
        }

        /// <summary>
        /// Helper for message display and interrupt checking
        /// </summary>
        public IElectricHelper ElectricHelper
        {
            get { return electricHelper; }
            set { electricHelper = value; }
        }

        #endregion

        /// <summary>
        /// The Progress Bar dialog
        /// </summary>
        private ProgressBarTask progressBar = new ProgressBarTask();

        /// <summary>
        /// List for selected Segments
        /// </summary>
        private List<ISegment> selectedSegments = new List<ISegment>();

        /// <summary>
        /// Grid layout (direction, offsets, items per column or row, scale) filled by Populate from
        /// the dialog choice; its ID preselects the dialog entry on the next run.
        /// </summary>
        private ECSDisplayDef displayDef = new ECSDisplayDef(); 

        /// <summary>
        /// Dialog choice that decides whether this user's earlier external sections are deleted
        /// first (true) or kept, with new numbering continuing after their highest number (false).
        /// </summary>
        private bool deleteExistingECS = true;

        /// <summary>
        /// The initializer value is replaced in the constructor by the application's user name,
        /// which is written to and queried from the user attribute.
        /// </summary>
        private string currentUser = "BELDERIX";

        /// <summary>
        /// The Constructor
        /// </summary>
        public ExternalCrossSection(Document doc, IElectricHelper helper)
        {
            document = doc;
            // The user name is read here once, so every section created by this instance is tagged
            // with it and matched against it.
            currentUser = Document.ApplicationObject.Username;
            electricHelper = helper;
            settingsController = SettingsController.Instance;
            settingsController.LoadSettings(doc);

            // Subscribing here ties progressBar.Run in CreateExternalCrossSections to
            // ProgressBar_Execute, which does the actual work.
            progressBar.Execute += this.ProgressBar_Execute;
        }

        /// <summary>
        /// Shows exception
        /// </summary>
        /// <param name="exception">The exception</param>
        protected void ShowException(Exception exception)
        {
            // Only the exception message reaches the user; the stack trace is not shown.
            electricHelper.ShowMessageToUser(exception.Message, true, true);
        }

        /// <summary>
        /// Progress bar Execute
        /// Performs the window drawing
        /// </summary>
        /// <param name="sender">The object sending the event</param>
        /// <param name="e">Event arguments</param>
        private void ProgressBar_Execute(object sender, EventArgs e)
        {
            Transaction transaction = null;
            try
            {
                // The draw burst groups map redraws for all inserts in this block; the false
                // argument is passed as given.
                using (Document.Map.InitiateDrawBurst(false))
                {
                    Point tmpPt = new Point();
                    progressBar.ShowCancelButton = true;
                    progressBar.Max = selectedSegments.Count;
                    progressBar.Status = Resources.ProgressDeleting;
                    progressBar.Value = 0;
                    long currentUserMaxNumber = 0;

                    // The transaction is opened before the delete step, so deleted old sections
                    // and new inserts are committed or rolled back together.
                    transaction = (Transaction)Document.Connection.BeginTransaction();

                    if (deleteExistingECS)
                    {
                        DeleteCurrentUserExternalCrossSections();
                    }
                    else
                    {
                        // With deletion off, new numbers continue after this maximum; for example,
                        // an existing maximum of 4 makes the first new section number 5.
                        currentUserMaxNumber = GetCurrentUserExternalCrossSectionMaxNumber();
                    }

                    // A cancel pressed during deletion rolls back the deletes too; the finally
                    // block still disposes the transaction, unhighlights and closes the progress
                    // bar.
                    if (progressBar.Cancel)
                    {
                        transaction.Rollback();
                        return;
                    }

                    // Sorting by the left edge of each segment's bounds lays out the sections from
                    // west to east; segments without geometry sort first.
                    selectedSegments.Sort(CompareSegmentByXPosition);
                    long created = 0;
                    long nonCreated = 0;
                    foreach (ISegment segment in selectedSegments)
                    {
                        if (progressBar.Cancel)
                        {
                            transaction.Rollback();
                            return;
                        }

                        // Segments with no cross section, or no template, count as nonCreated so
                        // the progress value still advances by one per segment.
                        FeatureItemCollection<CrossSection> crossSections = segment.GetCrossSections();
                        // Skip segments without a cross section
                        if (crossSections == null || crossSections.Count == 0)
                        {
                            nonCreated++;
                            progressBar.Status = Resources.ProgressCreating;
                            progressBar.Value = created + nonCreated;
                            continue;
                        }

                        // Create resource
                        if (segment.Template == null)
                        {
                            electricHelper.ShowMessageToUser(string.Format(CultureInfo.InvariantCulture, Resources.SegmentHasNoTemplateAssigned, segment.FID), true, true);
                            nonCreated++;
                            progressBar.Status = Resources.ProgressCreating;
                            progressBar.Value = created + nonCreated;
                            continue;
                        }

                        progressBar.Status = Resources.ProgressCreating;

                        progressBar.Value = created + nonCreated;

                        // created is the count placed so far, so quotient picks the group (column
                        // or row) and modulus the slot in it. Example with Max 5 and created 7:
                        // quotient 1, modulus 2; for DOWN, X = origin X + 1 × OffsetGroup and Y =
                        // origin Y − 2 × OffsetObject. displayDef.Max must be non-zero, or DivRem
                        // throws and the catch rolls back.
                        long modulus = 0;
                        long quotient = Math.DivRem(created, displayDef.Max, out modulus);

                        // DOWN and UP stack items vertically and start each new group to the
                        // right; RIGHT stacks items horizontally and starts each new group below.
                        if (displayDef.Direction == ECSDisplayDef.ECSDirection.DOWN)
                        {
                            tmpPt.X = insertionPoint.X + (displayDef.OffsetGroup * quotient);
                            tmpPt.Y = insertionPoint.Y - (displayDef.OffsetObject * modulus);
                        }
                        else if (displayDef.Direction == ECSDisplayDef.ECSDirection.UP)
                        {
                            tmpPt.X = insertionPoint.X + (displayDef.OffsetGroup * quotient);
                            tmpPt.Y = insertionPoint.Y + (displayDef.OffsetObject * modulus);
                        }
                        else if (displayDef.Direction == ECSDisplayDef.ECSDirection.RIGHT)
                        {
                            tmpPt.X = insertionPoint.X + (displayDef.OffsetObject * modulus);
                            tmpPt.Y = insertionPoint.Y - (displayDef.OffsetGroup * quotient);
                        }
                        else
                        {
                            tmpPt.X = insertionPoint.X - (displayDef.OffsetObject * modulus);
                            tmpPt.Y = insertionPoint.Y - (displayDef.OffsetGroup * quotient);
                        }

                        // The increment comes after the position is computed, so the first section
                        // sits at the origin, yet its stored number is 1 plus the previous
                        // maximum.
                        created += 1;

                        // Every section is inserted at a fixed quarter-turn orientation with
                        // mirroring and segment snapping turned off; only position and scale
                        // change between segments.
                        MathOrientation orientation = new MathOrientation(Math.PI / 2, false);
                        AffineTransformation transformation = GetInsertAffineTransform(segment, tmpPt, orientation, false, displayDef.ScaleFactor, false, false);

                        CrossSection crossSection = NewCrossSection(segment, transformation, tmpPt.Z);
                        // The three tag attributes are written only when the origin feature class
                        // has all of them; otherwise the section is created untagged and is not
                        // matched by later delete or max-number queries.
                        if (crossSection.Feature.Attributes.Contains(settingsController.ATTRIBUTE_IS_EXTERNAL)
                            && crossSection.Feature.Attributes.Contains(settingsController.ATTRIBUTE_EXT_CS_NUMBER)
                            && crossSection.Feature.Attributes.Contains(settingsController.ATTRIBUTE_EXT_CS_USER))
                        {
                            crossSection.Feature.Attributes[settingsController.ATTRIBUTE_IS_EXTERNAL].Value = 1;
                            // Example: with a previous maximum of 4, the third section made in
                            // this run gets number 7.
                            crossSection.Feature.Attributes[settingsController.ATTRIBUTE_EXT_CS_NUMBER].Value = created + currentUserMaxNumber;
                            crossSection.Feature.Attributes[settingsController.ATTRIBUTE_EXT_CS_USER].Value = currentUser;
                            Feature feature = crossSection.Feature;
                            crossSection.FeatureClass.UpdateFeature(ref feature, false, false, false);
                        }

                        // LabelDefs is a comma-separated list of label definition IDs. Entries
                        // that do not parse as long, or definitions not attached to the label
                        // feature class, are skipped.
                        if (crossSection.FeatureClass.LabelFeatureClass != null
                            && crossSection.FeatureClass.LabelDefinitions != null
                            && crossSection.FeatureClass.LabelDefinitions.Count > 0
                            && !string.IsNullOrEmpty(settingsController.LabelDefs))
                        {
                            foreach (string defIdString in settingsController.LabelDefs.Split(new char[] { ',' }))
                            {
                                long defId = 0;
                                if (long.TryParse(defIdString, out defId))
                                {
                                    LabelDef labelDef = document.Connection.LabelDefs[defId];
                                    if (labelDef != null && crossSection.FeatureClass.LabelFeatureClass.LabelDefinitions.Contains(labelDef))
                                    {
                                        FeatureClass labelFeatureClass = crossSection.FeatureClass.LabelFeatureClass;
                                        // The cross section feature supplies both the parent
                                        // attributes and the anchor geometry for the label.
                                        Feature labelFeature = crossSection.Feature;
                                        string labelText = labelDef.GetLabelText(crossSection.Feature.FID);
                                        // Labels are created only for non-blank text after
                                        // trimming.
                                        if (labelText != null)
                                        {
                                            labelText = labelText.Trim();
                                        }
                                        if (!string.IsNullOrEmpty(labelText))
                                        {
                                            Feature labelAttrFeature = CreateLabel(labelFeatureClass, labelDef, labelFeature, labelFeature, labelText);
                                            if (labelAttrFeature != null)
                                            {
                                                // CreateLabel returns an unsaved feature, so it is
                                                // inserted here inside the open transaction.
                                                labelFeatureClass.InsertFeature(ref labelAttrFeature, false, false);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The message appears only when every selected segment was skipped; the
                    // transaction is still committed, keeping any deletes.
                    if (nonCreated == selectedSegments.Count)
                    {
                        // No segment requires an external cross section
                        electricHelper.ShowMessageToUser(Resources.NoExternalCrossSectionsRequired, true);
                    }
                    transaction.Commit();

                    // After commit, the first map layer whose feature class name ends with the
                    // configured label layer name is refreshed so the new labels show; other
                    // layers are left as they are.
                    if (!string.IsNullOrEmpty(settingsController.InternalLabelLayer))
                    {
                        foreach (MgLayerBase mgLayer in AcMapMap.GetCurrentMap().GetLayers())
                        {
                            if (mgLayer.FeatureClassName.EndsWith(settingsController.InternalLabelLayer))
                            {
                                mgLayer.ForceRefresh();
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                if (transaction != null)
                {
                    transaction.Rollback();
                }
                // Rolling back before rethrowing undoes partial deletes and inserts; the rethrown
                // exception leaves this handler unhandled here.
                throw;
            }
            finally
            {
                if (transaction != null)
                {
                    // Dispose runs on every path, including the cancel returns, after Commit or
                    // Rollback has already run.
                    transaction.Dispose();
                }
                // Unhighlight features
                electricHelper.UnhighlightFeatures();
                // Done runs even after an exception, so the progress dialog always closes.
                progressBar.Done();
            }
        }

        /// <summary>
        /// Build, insert and update a new cross section based on an insertionpoint
        /// </summary>
        /// <param name="segment">The segment on which the cross section must be inserted</param>
        /// <param name="trans">The <see cref="AffineTransformation"/> define the origin point and scale and mirror option</param>
        /// <param name="z">The Z elevation</param>
        /// <returns>Returns the cross section</returns>
        private CrossSection NewCrossSection(ISegment segment, AffineTransformation trans, double z)
        {
            #region Argument validation

            if (segment == null)
            {
                throw new ArgumentNullException("segment");
            }

            if (trans == null)
            {
                throw new ArgumentNullException("trans");
            }

            #endregion

            // The template plug-in is taken from the segment's connection; without feature-group
            // support, no template instance can be built.
            TBConnection connection = segment.FeatureClass.Connection;
            DocumentPlugIn documentPlugIn = connection.GetTemplatePlugIn();

            if ((documentPlugIn == null) || (!documentPlugIn.FeatureGroupAvailable))
            {
                throw new TemplateMetaTablesNotFoundException("Template meta tables not found or not loaded");
            }

            // The segment's template is instantiated, and Insert writes all its features into the
            // database already moved by the given transformation.
            TemplateInstance templateInstance = new TemplateInstance(documentPlugIn, segment.Template.ID.Value);
            AffineTransformation affTransf = trans;

            templateInstance.Insert(new GeometryTransformation(affTransf));

            FeatureClass fcOrigin = connection.FeatureClasses.Get("EL_CS_ORIGIN");
            FeatureClass fcDuct = connection.FeatureClasses.Get("EL_CS_DUCT");
            CrossSection resultObject = null;

            // Duct features are collected during the loop and removed afterward, because the
            // Features collection cannot change while it is being enumerated.
            List<FeatureGroupFeature> deleteFeatures = new List<FeatureGroupFeature>(templateInstance.FeatureGroup.Features.Count);

            foreach (FeatureGroupFeature fgFeature in templateInstance.FeatureGroup.Features)
            {
                // The origin feature becomes the returned cross section; if a template holds more
                // than one origin, the last one found wins.
                if (fgFeature.FeatureClassId == fcOrigin.ID)
                {
                    resultObject = CrossSection.Get(connection, fgFeature.FeatureFid);
                }

                if (fgFeature.FeatureClassId == fcDuct.ID)
                {
                    deleteFeatures.Add(fgFeature);
                }
            }

            // A template without an origin feature aborts the whole run through the caller's
            // catch, which rolls back.
            if (resultObject == null)
            {
                string message = string.Format("Invalid cross section template {0} wrong origin number", segment.Template.ID.Value);
                throw new InvalidCrossSectionTemplateException(message);
            }

            // Each duct is removed from the feature group and deleted from its class, so the copy
            // keeps the template's other features but no ducts.
            foreach (FeatureGroupFeature deleteFeature in deleteFeatures)
            {
                templateInstance.FeatureGroup.Features.Remove(deleteFeature);
                fcDuct.DeleteFeature(deleteFeature.FeatureFid);
            }

            // Links the copy to its segment and stores the transform's scale and mirror state
            // before sub-items are built; Update then saves these values.
            resultObject.SegmentFID = segment.FID;
            resultObject.Scale = trans.CalculateScale();
            resultObject.InitializePositionOrder(trans.IsMirror);
            resultObject.InitializeSubItems();
            resultObject.Z = z;
            resultObject.Update();

            return resultObject;
        }

        /// <summary>
        /// Gets the insert affine Transformation
        /// </summary>
        /// <param name="segment">Segment on wich the template insert</param>
        /// <param name="insertPoint">The insert point</param>
        /// <param name="orientation">The math orientation</param>
        /// <param name="autoMirror">Indicate if the template must be mirrored</param>
        /// <param name="scaleFactor">Initial Scale factor number</param>
        /// <param name="considerSegment">Indicate if segment must be taken into account</param>
        /// <param name="forceMirror">Indicate that template is Mirrored</param>
        /// <returns>Returns a AffineTransformation based on template orientation and TemplateApi Scale</returns>
        private AffineTransformation GetInsertAffineTransform(ISegment segment, Point insertPoint, MathOrientation orientation, bool autoMirror, double scaleFactor, bool considerSegment, bool forceMirror)
        {
            MathOrientation orientationAtPoint;

            // The base transform moves template coordinates to insertPoint and turns them to the
            // given orientation.
            AffineTransformation result = GeometryTransformation.ToFeatureGeometry(insertPoint, orientation).AffineTransformation;

            // Scaling is combined only when scaleFactor is not exactly 1; the scale is about
            // insertPoint, so the insertion point stays fixed.
            if (Math.Abs(scaleFactor - 1.0) > double.Epsilon)
            {
                //transform scale to affine
                GeometryTransformation transformation = GeometryTransformation.Scale(insertPoint, scaleFactor);
                result.CombineWith(transformation.AffineTransformation);
            }

            // The closest decoration point is computed on every call, but it is used only when
            // considerSegment is true.
            Point closestPoint = GetClosestPoint(segment as Segment, result, insertPoint, out orientationAtPoint);

            // Mirroring happens when it is forced, or when autoMirror is set and the orientation
            // is past π; the mirror line runs through insertPoint.
            if (forceMirror ||(autoMirror && orientation.Value > Math.PI))
            {
                Straight2D mirrorLine = GetMirrorLine(insertPoint, orientation);
                result.MirrorAt(mirrorLine);
            }
            
            if (considerSegment)
            { 
                if (closestPoint == insertPoint)
                {
                    return result;
                }
                // Moves the template so that its chosen decoration point lands on insertPoint, by
                // shifting along the vector from that point to insertPoint.
                result.TranslateBy(new Vector2D(closestPoint.ToPoint2D(), insertPoint.ToPoint2D()));
            }
            
            return result;
        }

        /// <summary>
        /// Get the line for the mirror treatment
        /// </summary>
        /// <param name="point">The origine point</param>
        /// <param name="templateOrientation">the template orientation</param>
        /// <returns>Returns a straight line for a mirror treatment</returns>
        private Straight2D GetMirrorLine(Point point, MathOrientation templateOrientation)
        {
            // Example: an orientation of 0 gives the unit vector (1, 0), which the quarter
            // clockwise turn makes (0, −1), a vertical line through the point.
            Vector2D vec = Vector2D.CreateNormalizedVector(templateOrientation.Value);
            vec.TurnByQuarterClockwise();

            return new Straight2D(point.ToPoint2D(), vec);
        }

        /// <summary>
        /// Output resulting point of inserted template relative to segment.
        /// </summary>
        /// <param name="segment">Segment to which the insertion will be appended.</param>
        /// <param name="affineTransformation">affine transformation to be applied to template decorationPoints.</param>
        /// <param name="insertPoint">Original insert point.</param>
        /// <param name="orientationAtPoint">Orientation of the segment at the given Point.</param>
        /// <returns>Closest affineTransformation point from insertion template relative to segment</returns>
        private Point GetClosestPoint(Segment segment, AffineTransformation affineTransformation, Point insertPoint, out MathOrientation orientationAtPoint)
        {
            // Decoration points are the template's candidate attachment points in template
            // coordinates; with none, insertPoint is returned unchanged.
            List<TemplateFeature> tempTemplateFeatures = CsTemplateHelper.GetDecorationPoints(segment.Template, segment.Connection);
            Point closestPoint = segment.GetClosestPoint(insertPoint);
            // The segment's orientation is reported to the caller through the out parameter before
            // any early return.
            MathOrientation segmentOrientationAtPoint = orientationAtPoint = segment.GetOrientationAtPoint(closestPoint);
            
            if (tempTemplateFeatures.Count == 0)
            {
                return insertPoint;
            }

            // Orientations above π are reversed, so the direction used is always in the upper
            // half-plane and both directions of a segment give the same result.
            if (segmentOrientationAtPoint.Value > Math.PI)
            {
                segmentOrientationAtPoint = segmentOrientationAtPoint.Reverse();
            }

            Vector2D segmentOrientationVector = Vector2D.CreateNormalizedVector(segmentOrientationAtPoint.Value);
            
            Vector2D vecCP = new Vector2D(closestPoint.ToPoint2D(), insertPoint.ToPoint2D());
            // A cross product of zero or less means insertPoint lies on the segment line or on the
            // clockwise side of its direction; the result is passed on as onRightSide.
            bool preferLeft = segmentOrientationVector.CrossProduct(vecCP) <= 0;

            // insertPoint is passed as the starting reference point, so decoration points are
            // judged against the insertion position rather than the point on the segment.
            TemplateFeature decPoint = GetClosestDecorationPoint(tempTemplateFeatures, affineTransformation, insertPoint, segmentOrientationAtPoint, preferLeft, segment.FeatureClass.Tolerance);
            if (decPoint != null)
            {
                // The chosen point is mapped through the unrotated transform, giving its real map
                // position.
                return new GeometryTransformation(affineTransformation).Transform(decPoint.RelativeGeometry as Point);
            }

            return insertPoint;
        }

        /// <summary>
        /// Return closest decoration point to segment.
        /// </summary>
        /// <param name="decorationPoints">collection of TemplateFeatures in internal coordinates.</param>
        /// <param name="affineTrans">the affine transformation to be applied to decoration points.</param>
        /// <param name="closestPoint">the closest point.</param>
        /// <param name="segmentOrientation">orientation of segment at closestPoint.</param>
        /// <param name="onRightSide">Denotes if the connector pin lies on the right side, when walking along the line towards the orientation.</param>
        /// <returns>Returns closest decoration point of template to segment</returns>
        private TemplateFeature GetClosestDecorationPoint(IEnumerable<TemplateFeature> decorationPoints, AffineTransformation affineTrans,
                                                             Point closestPoint, MathOrientation segmentOrientation, bool onRightSide, double tolerance)
        {
            // Transform orientation aligned with y and closest point to origin.
            var aligned = affineTrans.Clone();
            // Rotating the cloned transform about the reference point by π/2 minus the segment
            // orientation lines the segment direction up with +Y, so the side of a point can be
            // read from its X.
            aligned.RotateBy(closestPoint.ToPoint2D(), (Math.PI / 2.0) - segmentOrientation.Value);
            var generalTransform = new GeometryTransformation(aligned);

            TemplateFeature closestDecorationPoint = null;

            // The reference point is replaced each time a better candidate is found, so the result
            // is the most extreme point in one X direction: smallest X when onRightSide is true,
            // largest otherwise. Example: reference X 10, tolerance 0.01, candidates at X 8 then 9
            // with onRightSide true; 8 wins (10 − 8 > 0.01) and 9 is neither farther nor level.
            foreach (TemplateFeature decorationPoint in decorationPoints)
            {
                Point curPoint = generalTransform.Transform(decorationPoint.RelativeGeometry as Point);

                if ((onRightSide && closestPoint.X - curPoint.X > tolerance) || (!onRightSide && curPoint.X - closestPoint.X > tolerance))
                {
                    closestPoint = curPoint;
                    closestDecorationPoint = decorationPoint;
                }
                else if (Math.Abs(curPoint.X - closestPoint.X) < tolerance && CloserBottomThan(curPoint, closestPoint, aligned))
                {
                    closestPoint = curPoint;
                    closestDecorationPoint = decorationPoint;
                }
            }

            // Null when no candidate ever passed the reference point by more than the tolerance;
            // the caller then falls back to insertPoint.
            return closestDecorationPoint;
        }

        /// <summary>
        /// takes the transform and determines if the first point with this transform is lower than the second point with this transform.
        /// </summary>
        /// <param name="pt1">first point</param>
        /// <param name="pt2">second point</param>
        /// <param name="trans">the transform</param>
        /// <returns>Returns true if first point with this transform is lower than the second point with this transform</returns>
        private bool CloserBottomThan(Point pt1, Point pt2, AffineTransformation trans)
        {
            // Works on a clone, so the caller's transform is unchanged; both points go through the
            // reversed, quarter-turned copy before their Y values are compared.
            AffineTransformation transReversed = trans.Clone();
            transReversed.Reverse();
            transReversed.RotateBy(Math.PI / 2.0);

            GeometryTransformation genTrans = new GeometryTransformation(transReversed);
            Point transformedP1 = genTrans.Transform(pt1);
            Point transformedP2 = genTrans.Transform(pt2);

            return transformedP1.Y < transformedP2.Y;
        }

        /// <summary>
        /// Create label for a feature.
        /// </summary>
        /// <param name="fcLabel">label feature class</param>
        /// <param name="labelDef">label definition</param>
        /// <param name="fAttr">attribute feature</param>
        /// <param name="fGeom">geometry feature</param>
        /// <param name="labelText">label text</param>
        /// <returns>The label feature</returns>
        private Feature CreateLabel(FeatureClass fcLabel, LabelDef labelDef, Feature fAttr, Feature fGeom, string labelText)
        {
            // Only point, line string and polygon geometries get a position; any other geometry,
            // or none at all, returns null and no label is written.
            if (fGeom == null || fGeom.Geometry == null)
            {
                return null;
            }

            Point labelPosition = new Point();
            //positions
            if (fGeom.Geometry is Autodesk.Map.IM.Graphic.Point)
            {
                Autodesk.Map.IM.Graphic.Point ptPos = (Autodesk.Map.IM.Graphic.Point)fGeom.Geometry;

                // Example: a point at (100, 50) with offsets (2, −1) gives a label at (102, 49).
                // Line strings use their midpoint and polygons the centre of their bounds.
                labelPosition.X = ptPos.X + labelDef.RelativeOffsetX;
                labelPosition.Y = ptPos.Y + labelDef.RelativeOffsetY;
            }
            else if (fGeom.Geometry is Autodesk.Map.IM.Graphic.LineString)
            {
                Autodesk.Map.IM.Graphic.LineString line = (Autodesk.Map.IM.Graphic.LineString)fGeom.Geometry;

                labelPosition.X = line.MidPoint.X + labelDef.RelativeOffsetX;
                labelPosition.Y = line.MidPoint.Y + labelDef.RelativeOffsetY;
            }
            else if (fGeom.Geometry is Autodesk.Map.IM.Graphic.Polygon)
            {
                Autodesk.Map.IM.Graphic.Polygon polygon = (Autodesk.Map.IM.Graphic.Polygon)fGeom.Geometry;

                labelPosition.X = polygon.Bounds.CenterPoint.X + labelDef.RelativeOffsetX;
                labelPosition.Y = polygon.Bounds.CenterPoint.Y + labelDef.RelativeOffsetY;
            }
            else
            {
                return null;
            }

            Feature result = fcLabel.CreateFeature();
            result.Geometry = labelPosition;

            // The label links back to its parent through FID_PARENT and copies the definition's
            // orientation and alignment; the feature is not saved here.
            result.Attributes["LABEL_DEF_ID"].Value = labelDef.ID;
            result.Attributes["ORIENTATION"].Value = labelDef.Orientation;
            result.Attributes["FID_PARENT"].Value = fAttr.FID;
            result.Attributes["VERTICAL_ALIGNMENT"].Value = labelDef.VerticalAlignment;
            result.Attributes["HORIZONTAL_ALIGNMENT"].Value = labelDef.HorizontalAlignment;

            // Prefix and suffix are added to the already trimmed text, so any spaces they contain
            // are kept.
            if (!string.IsNullOrEmpty(labelDef.Prefix))
            {
                labelText = labelDef.Prefix + labelText;
            }
            if (!string.IsNullOrEmpty(labelDef.Suffix))
            {
                labelText = labelText + labelDef.Suffix;
            }

            result.Attributes["LABEL_TEXT"].Value = labelText;

            return result;
        }

        /// <summary>
        /// Compares the segments by current x position of the bounds
        /// </summary>
        /// <param name="s1">Segment 1 to compare</param>
        /// <param name="s2">Segment 2 to compare</param>
        /// <returns>Returns 0 if both segments have no geometry, +1 if only segment 2 has none or segment 1 is not smaller and -1 if segment 1 has none or is smaller</returns>
        private static int CompareSegmentByXPosition(ISegment s1, ISegment s2)
        {
            // Null segments and segments without geometry count as smaller than any segment with
            // geometry; two of them compare equal.
            if (s1 == null || s1.Geometry == null)
            {
                if (s2 == null || s2.Geometry == null)
                {
                    return 0;
                }
                return -1;
            }
            if (s2 == null || s2.Geometry == null)
                return 1;

            // Only the minimum X of the bounding boxes is compared.
            int compareResult = s1.Geometry.Bounds.MinX.CompareTo(s2.Geometry.Bounds.MinX);
            if (compareResult != 0)
                return compareResult;

            return 1;
        }

        /// <summary>
        /// Deletes all external cross sections of the current user
        /// </summary>
        private void DeleteCurrentUserExternalCrossSections()
        {
            FeatureClass fcOrigin = Document.Connection.FeatureClasses.Get("EL_CS_ORIGIN");
            // The user is matched case-insensitively by applying UPPER to both sides, and only
            // sections flagged as external are chosen; sections of other users are not touched.
            string crossSectionQuery = "{0} = 1 AND UPPER({1}) = UPPER('{2}')";
            long[] crossSectionIds = fcOrigin.GetFeatureIDs(string.Format(CultureInfo.InvariantCulture, crossSectionQuery,
                            SettingsController.Instance.ATTRIBUTE_IS_EXTERNAL,
                            SettingsController.Instance.ATTRIBUTE_EXT_CS_USER,
                            EscapeSqlLiteral(currentUser)));
            // All matching origin IDs are loaded at once and each cross section is deleted inside
            // the caller's transaction.
            FeatureItemCollection<CrossSection> crossSections = CrossSection.Get(Document.Connection, crossSectionIds);

            foreach (IFeatureItem crossSection in crossSections)
            {
                (crossSection as CrossSection).Delete(true);
            }
        }

        /// <summary>
        /// Gets the maximum number of external cross sections for the current user
        /// </summary>
        /// <returns>The maximum number</returns>
        private long GetCurrentUserExternalCrossSectionMaxNumber()
        {
            FeatureClass fcOrigin = Document.Connection.FeatureClasses.Get("EL_CS_ORIGIN");
            string crossSectionQuery = "{0} = 1 AND UPPER({1}) = UPPER('{2}')";
            long[] crossSectionIds = fcOrigin.GetFeatureIDs(string.Format(CultureInfo.InvariantCulture, crossSectionQuery,
                            SettingsController.Instance.ATTRIBUTE_IS_EXTERNAL,
                            SettingsController.Instance.ATTRIBUTE_EXT_CS_USER,
                            EscapeSqlLiteral(currentUser)));
            FeatureItemCollection<CrossSection> crossSections = CrossSection.Get(Document.Connection, crossSectionIds);

            // Starts at 0, so a user with no numbered sections gets numbers from 1; sections whose
            // number is null or missing are ignored.
            long maxNumber = 0;
            foreach (IFeatureItem crossSectionItem in crossSections)
            {
                CrossSection crossSection = crossSectionItem as CrossSection;
                if (crossSection.Feature.Attributes.Contains(SettingsController.Instance.ATTRIBUTE_EXT_CS_NUMBER)
                    && !crossSection.Feature.Attributes[SettingsController.Instance.ATTRIBUTE_EXT_CS_NUMBER].IsDBNull)
                {
                    long number = crossSection.Feature.Attributes[SettingsController.Instance.ATTRIBUTE_EXT_CS_NUMBER].ValueLong;
                    if (number > maxNumber)
                    {
                        maxNumber = number;
                    }
                }
            }

            return maxNumber;
        }

        /// <summary>
        /// Escapes a value for use inside a quoted SQL string literal
        /// </summary>
        /// <param name="value">The value</param>
        /// <returns>The escaped value</returns>
        private static string EscapeSqlLiteral(string value)
        {
            // Each single quote is doubled so the value stays inside the quoted literal; for
            // example, a'b becomes a''b.
            return value == null ? null : value.Replace("'", "''");
        }

        #region Commands

        /// <summary>
        /// Setzt alle Segmente in der Datenlayer-Baumansicht selektiert
        /// </summary>
        [FeatureContainerContextMenuItem("SelectAllSegments", "SelectAllSegments", "Segment", TBGridViewContextMenuItemState.Multivalue, GroupName = "20Selection", IconNameEnum = IconNames.SelectAllSegments, HideIfMapNotAvailable = true)]
        public void SelectAllSegmentS(object sender, MenuItemEventArgs args)
        {
            // Runs only when the helper's start checks pass and the menu was raised from the grid
            // view; any other argument type does nothing.
            if (electricHelper.CheckActionStartConditions(true)
                && args is TBGridViewContextMenuItemEventArgs)
            {
                // The ElectricExplorerCommand scope wraps the selection in one named explorer
                // command until it is disposed.
                using (new ElectricExplorerCommand(electricHelper.ElectricExplorer, Resources.SelectAllCommand, true))
                {
                    SelectAllSegments();
                }
            }
        }

        /// <summary>
        /// Creates external cross sections
        /// </summary>
        [FeatureContainerContextMenuItem("ExternalCrossSection", "ExternalCrossSection", "Segment", TBGridViewContextMenuItemState.Singlevalue, GroupName = "20CrossSection", IconNameEnum = IconNames.StreetPressure, HideIfMapNotAvailable = true)]
        public void CreateExternalCrossSections(object sender, MenuItemEventArgs args)
        {
            MapPromptStatus mapPromptStatus = default(MapPromptStatus);
            if (electricHelper.CheckActionStartConditions(true))
            {
                try
                {
                    if (args is TBGridViewContextMenuItemEventArgs)
                    {
                        // Shared state from an earlier run is cleared before the dialog, so
                        // ProgressBar_Execute sees only this run's segments and point.
                        selectedSegments.Clear();
                        insertionPoint = null;

                        ECSWinForm objForm = new ECSWinForm();
                        objForm.Document = Document;
                        objForm.SelectedId = displayDef.ID;
                        objForm.ShowDialog();
                        // The dialog signals cancel by setting SelectedId to −1; otherwise
                        // SelectedId is the display definition ID loaded into displayDef.
                        if (objForm.SelectedId == -1)
                        {
                            // User canceled
                            return;
                        }
                        deleteExistingECS = objForm.DeleteExistingECS;
                        displayDef.Populate((long)objForm.SelectedId, Document);

                        using (new ElectricExplorerCommand(electricHelper.ElectricExplorer, Resources.ExternalCrossSectionCommand12, true))
                        {
                            TBGridViewContextMenuItemEventArgs currentArgs = (TBGridViewContextMenuItemEventArgs) args;
                            // With no selected rows, nothing is prompted or created.
                            if (currentArgs.SelectedFeatures.Count > 0)
                            { 
                                insertionPoint = Document.Map.GetPoint(Resources.DigitizeOriginExternalCrossSection, ref mapPromptStatus);

                                // Cancelling the point prompt returns before segments are gathered
                                // or the progress bar runs.
                                if (mapPromptStatus == MapPromptStatus.Cancel || insertionPoint == null)
                                {
                                    return;
                                }

                                foreach (Feature segmentRow in currentArgs.SelectedFeatures)
                                {
                                    // Rows the electric fetcher cannot turn into a segment are
                                    // skipped without a message.
                                    ISegment segmentItem = FeatureItemFetcher.GetInstance(Document.Connection, "ElectricFeatureFetcher").GetFeatureItem<ISegment>(segmentRow);
                                    if (segmentItem != null)
                                    {
                                        selectedSegments.Add(segmentItem);
                                    }
                                }

                                // Run raises the Execute event handled by ProgressBar_Execute; any
                                // exception it rethrows is shown by the catch below.
                                progressBar.Run();
                            }
                                
                        }
                    }
                    else
                    {
                        // Menu arguments not from the grid view raise an exception, which the
                        // catch below shows to the user.
                        throw new Exception(string.Format(CultureInfo.InvariantCulture, "{0} is not supported", args.GetType()));
                    }
                }
                catch (Exception exc)
                {
                    ShowException(exc);
                }
                finally
                {
                    // Unhighlight features
                    electricHelper.UnhighlightFeatures();
                }
            }
        }

        #endregion
    }
}
