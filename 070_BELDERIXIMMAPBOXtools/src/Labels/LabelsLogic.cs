/*
 * Carries out label commands on an Autodesk Map IM document. Each public command asks the user to
 * pick a label feature on the map and, where needed, a line segment, baseline or direction, then
 * writes the result back into the label's attributes. Rotation commands turn a direction into an
 * angle in the connection's angle unit through ConvertAngle, and Rotate then stores it in the
 * ORIENTATION attribute and saves the feature. Picks are first checked against the map connection
 * and Members.Labels, and a pick from a non-label class shows a message and yields nothing.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.UnitSupport;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Map.MapLogic;
using Autodesk.Map.IM.Map.PromptResults;
using Autodesk.Map.IM.Math;
using Autodesk.Map.IM.PlaneGeometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.Gis.Map.Platform.Interop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using BELDERIX.IM.MAP.BOXtools.Properties;
using Point = Autodesk.Map.IM.Graphic.Point;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using MessageBox = System.Windows.MessageBox;

namespace BELDERIX.IM.MAP.BOXtools.Labels;

public class LabelsLogic
{
    /// <summary>
    /// Map document whose map, connection and dialogs every command in this class goes through.
    /// </summary>
    private Document doc;

    public LabelsLogic(Document doc)
    {
        this.doc = doc;
    }

    /// <summary>
    /// Picks a label, then a line segment, and rotates the label to the azimuth from the segment's
    /// start to its end; cancelling either pick, or picking the wrong kind of feature, leaves the
    /// label unchanged.
    /// </summary>
    public void AlignAtObject()
    {
        var fid = SelectLabelOrGetSelectedLabel();
        if (fid == null || fid <= 0) return;

        var segment = SelectLineSegment();
        if (segment != null)
        {
            var lPoint1 = new Point3D(segment.Start.X, segment.Start.Y, 0);
            var lPoint2 = new Point3D(segment.End.X, segment.End.Y, 0);
            Rotate(fid.Value, CalculateAngle(lPoint1, lPoint2));
        }
    }

    public void AlignWithBaseline()
    {
        var fid = SelectLabelOrGetSelectedLabel();
        if (fid == null || fid <= 0) return;
        MapPromptLineStringResult mapPromptLineStringResult = doc.Map.GetLineString(new MapPromptLineStringOptions(Resources.ChooseBaseline));
        if (mapPromptLineStringResult == null || mapPromptLineStringResult.LineString == null) return;
        // A drawn line with fewer than two points is ignored, and only its first two vertices set
        // the direction.
        if (mapPromptLineStringResult.LineString.Count <= 1) return;
        var lPoint1 = new Point3D(((Point)mapPromptLineStringResult.LineString[0]).X, ((Point)mapPromptLineStringResult.LineString[0]).Y, 0);
        var lPoint2 = new Point3D(((Point)mapPromptLineStringResult.LineString[1]).X, ((Point)mapPromptLineStringResult.LineString[1]).Y, 0);

        Rotate(fid.Value, CalculateAngle(lPoint1, lPoint2));
    }

    public void ChangeLabelAlignment(long fid, EditBasePoints.BasePoint label)
    {
        // Copies the base point's horizontal and vertical alignment into the label and saves it; a
        // null base point or a non-positive FID does nothing.
        if (label == null || fid <= 0) return;
        var feature = GetFeature(fid);
        feature.Attributes["HORIZONTAL_ALIGNMENT"].Value = label.horizonal;
        feature.Attributes["VERTICAL_ALIGNMENT"].Value = label.vertical;
        feature.FeatureClass.UpdateFeature(ref feature);
    }

    public void OpenInfo()
    {
        // Enumerating the iterator here is what opens the map selection prompt.
        var selFeatures = SelectMultipleLabelsOrGetSelectedLabels();
        var features = new FeatureList();
        foreach (var lFeature in selFeatures)
            if (lFeature is not null)
                features.Add(lFeature);

        doc.OpenDialog(features);
    }

    public void RotateLabel(long fid)
    {
        if (fid <= 0) return;
        // The rotation prompt is anchored at the label's point position, so a label without point
        // geometry is not rotated.
        var lGeometry = GetFeature(fid).Geometry as Point;
        if (lGeometry == null) return;

        // The angle from the map is treated as gons counted from zero and converted to the
        // connection's angle unit before it is stored.
        if (doc.Map.GetOrientation(Resources.ChooseRotation, lGeometry, out double lAngle))
        {
            MeasuringUnit unit = doc.Connection.GetUnit(MeasuringUnitType.Angle);
            Rotate(fid, ConvertAngle(lAngle, MeasuringUnit.Gons000, unit));
        }
    }
    public void RotateLabel(long fid, double orientation)
    {
        if (fid <= 0) return;

        MeasuringUnit unit = doc.Connection.GetUnit(MeasuringUnitType.Angle);
        Rotate(fid, ConvertAngle(orientation, MeasuringUnit.Gons000, unit));
    }

    /// <summary>
    /// Returns the FID of a label the user picks, or null when there is no connection, the map is
    /// not valid for Members.Labels, the pick is cancelled or the picked feature is not a label;
    /// only the last case shows a message.
    /// </summary>
    public long? SelectLabelOrGetSelectedLabel()
    {
        if (!doc.Map.IsConnected(true)) return null;
        if (!doc.Map.IsValid(Members.Labels)) return null;

        if (doc.Map.ChooseFeature(Resources.SelectLabel, out var feature, out var featureclass, out int _, out int _))
        {
            if (featureclass.Type == FeatureClassType.Label)
                return feature.FID;
            else
                MessageBox
                    .Show(Resources.SelectLabelFailed);
        }

        return null;
    }

    /// <summary>
    /// Lazy iterator: the selection prompt runs only when the result is enumerated, each
    /// enumeration prompts again, non-label features are dropped and nothing is yielded without a
    /// connection.
    /// </summary>
    public IEnumerable<Feature> SelectMultipleLabelsOrGetSelectedLabels()
    {
        if (doc.Map.IsConnected(true))
        {
            if (!doc.Map.IsValid(Members.Labels))
                yield break;
            var selFeatures = doc.Map.SelectFeatures(Resources.SelectLabel).FeatureList;

            foreach (Feature lFeature in selFeatures)
            {
                if (lFeature.FeatureClass.Type == FeatureClassType.Label)
                    yield return lFeature;
            }
        }
    }

    public void SetLabelDefinition(long fid)
    {
        var feature = GetFeature(fid);
    }

    /// <summary>
    /// The azimuth comes back in radians, hence Radians000 as the source unit for the conversion.
    /// </summary>
    private double CalculateAngle(Point3D pStart, Point3D pEnd)
    {
        var unit = doc.Connection.GetUnit(MeasuringUnitType.Angle);
        var dir = Calculations.Azimuth(pStart, pEnd);

        return ConvertAngle(dir, MeasuringUnit.Radians000, unit);
    }

    /// <summary>
    /// Converts by way of gons and folds the angle into a half turn, so a direction and its reverse
    /// give the same orientation.
    /// </summary>
    private double ConvertAngle(double angle, MeasuringUnit unitFrom, MeasuringUnit unitTo)
    {
        // Any source unit other than degrees or radians is taken to be gons already.
        switch (unitFrom)
        {
            case MeasuringUnit.DegreesClockWise:
            case MeasuringUnit.Degrees000:
                angle = Calculations.FromDegreesToGons(angle);
                break;

            case MeasuringUnit.RadiansClockWise:
            case MeasuringUnit.Radians000:
                angle = Calculations.FromRadiansToGons(angle);
                break;
        }

        // The remainder keeps the sign of a negative input, so -30 gons stays -30 and needs the
        // extra 400 to become 370.
        angle = angle % 400;
        if (angle < 0)
            angle = 400 + angle;

        // Folding into 0..200 makes opposite directions equal: 370 becomes 170, and an azimuth of
        // 250 gons becomes 50.
        if (angle > 200)
            angle = angle - 200;

        // Clockwise targets count back from a full turn: 50 gons gives 45 for Degrees000 and 315
        // for DegreesClockWise, while Gons000 and other units pass through unchanged.
        switch (unitTo)
        {
            case MeasuringUnit.GonsClockWise:
                angle = 400 - angle;
                break;

            case MeasuringUnit.Degrees000:
                angle = Calculations.FromGonsToDegrees(angle);
                break;

            case MeasuringUnit.DegreesClockWise:
                angle = 360 - Calculations.FromGonsToDegrees(angle);
                break;

            case MeasuringUnit.Radians000:
                angle = Calculations.FromGonsToRadians(angle);
                break;

            case MeasuringUnit.RadiansClockWise:
                angle = 2 * System.Math.PI - Calculations.FromGonsToRadians(angle);
                break;

            default:
                break;
        }

        return angle;
    }

    /// <summary>
    /// Loads one feature by FID through the connection's feature classes, or null when none has
    /// that FID.
    /// </summary>
    private Feature GetFeature(long fid) => doc.Connection.FeatureClasses.GetFeatures(new List<long> { fid }, true).ToFeatureList().FirstOrDefault();

    /// <summary>
    /// Reads the AutoCAD pick-first selection, finds the Map layer of the first selected object and
    /// returns the FID of the first feature selected on that layer, or null when nothing is
    /// preselected.
    /// </summary>
    private long? GetSelectedFeatureFID()
    {
        var acSelResult = Application.DocumentManager.MdiActiveDocument.Editor.SelectImplied();
        if (acSelResult.Value is not null)
        {
            var selResult = AcMapFeatureEntityService.GetSelection(acSelResult.Value);

            var lObjId = acSelResult.Value.OfType<SelectedObject>().FirstOrDefault()?.ObjectId;
            if (lObjId == null) return null;

            var lAcMapLayer = AcMapFeatureEntityService.GetLayer(lObjId.Value);

            var fReader = selResult.GetSelectedFeatures(lAcMapLayer, lAcMapLayer.FeatureClassName, false);

            if (fReader.ReadNext())
            {
                return fReader.GetInt64("FID");
            }
        }
        return null;
    }

    /// <summary>
    /// The feature is saved and the map focused again only when the ORIENTATION attribute could be
    /// set.
    /// </summary>
    private void Rotate(long fid, double angle)
    {
        if (fid <= 0) return;

        var feature = GetFeature(fid);
        if (feature.TrySetAttributeValue<double>("ORIENTATION", angle))
        {
            feature.FeatureClass.UpdateFeature(ref feature);
            doc.Map.SetFocus();
        }
    }

    /// <summary>
    /// Returns the segment between the two vertices reported by the pick, or null without a
    /// connection, on cancel, or when the feature is not a linestring.
    /// </summary>
    private LineSegment2D SelectLineSegment()
    {
        if (!doc.Map.IsConnected(true))
            return null;

        if (!doc.Map.IsValid(Members.Labels))
            return null;

        var acDoc = Application.DocumentManager.MdiActiveDocument;

        if (doc.Map.ChooseFeature(Resources.SelectSegment, out var feature, out var fc, out int idxStart, out int idxEnd))
        {

            if (fc.Type == FeatureClassType.Linestring)
            {
                var ls = (LineString)feature.Geometry;
                var segments = ls.ToLineSegments2D().ToList();
                var p1 = ls.GetVertexAt(idxStart).ToPoint2D();
                var p2 = ls.GetVertexAt(idxEnd).ToPoint2D();
                // Swapping makes p1 the vertex with the lower index, so the pair is in the line's
                // vertex order whichever way the pick reported it.
                if (idxStart > idxEnd)
                {
                    p2 = ls.GetVertexAt(idxStart).ToPoint2D();
                    p1 = ls.GetVertexAt(idxEnd).ToPoint2D();
                }

                try
                {
                    // A segment of the line that matches both vertices is returned as is;
                    // otherwise a new two-point line between them supplies the segment.
                    foreach (var item in segments)
                    {
                        if (item.Start.Equals(p1) & item.End.Equals(p2))
                        {
                            return item;
                        }
                    }
                    var cp1 = new LinePoint(p1.X, p1.Y);
                    var cp2 = new LinePoint(p2.X, p2.Y);
                    var segment = new LineString() { StartPoint = cp1, EndPoint = cp2 };
                    return segment.ToLineSegments2D().FirstOrDefault();
                }
                catch
                {
                }

                // When matching or building the segment throws, the line's first segment is used
                // instead.
                return segments.FirstOrDefault();
            }
            else
                MessageBox.Show(Resources.SelectSegmentFailed);
        }

        return null;
    }
}
