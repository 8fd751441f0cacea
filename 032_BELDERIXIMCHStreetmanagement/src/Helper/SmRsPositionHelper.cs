using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Graphic;
using BELDERIX.IM.CH.Streetmanagement.Properties;
using DialogExtensions = BELDERIX.IM.CH.Streetmanagement.Functions.DialogExtensions;
using DialogResult = System.Windows.Forms.DialogResult;
using MessageBox = System.Windows.Forms.MessageBox;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;

namespace BELDERIX.IM.CH.Streetmanagement.Helper;

public static class SmRsPositionHelper
{
    public static long SelectFromMap(DialogPlugIn plugin, string featureClassName)
    {
        try
        {
            // Aus Auswahl übernehmen
            var feature = DialogExtensions.SelectFromMap(plugin, featureClassName);
            if (feature != null)
            {
                return feature.FID;
            }

            return 0;
        }
        catch (Exception)
        {
            return 0;
        }
    }


    #region CreateSignGeoms

    /// <summary>
    /// These are the class names treated as signs when child features of a position are filtered.
    /// </summary>
    private static List<string> singFeatureClassNames = new()
    {
        "SM_RS_FW_HINT_SIGN",
        "SM_RS_FW_SIGN_POST",
        "SM_RS_INFO_NOTES",
        "SM_RS_MIRROR",
        "SM_RS_NUMBER_PANEL",
        "SM_RS_SIGN",
        "SM_RS_SIGN_POST",
        "SM_RS_STREET_SIGN",
        "SM_RS_SUPPLEMENTS",
        "SM_RS_TOWN_SIGN",
    };


    /// <summary>
    /// Diese Methode erstellt alle Geometrien, welche nicht vorhanden sind,
    /// der Verkehrsschilder (<see cref="singFeatureClassNames" />), anhand der vorhandenen
    /// Position (<paramref name="signPositionFeature" />) und den definierten Abständen des
    /// Anbringungsmusters.
    /// </summary>
    /// <param name="document">Datenquelle</param>
    /// <param name="signPositionFeature">Position des Schilds</param>
    internal static void CreateSignGeoms(Document document, Feature signPositionFeature)
    {
        if (signPositionFeature.FeatureClass.Name != "SM_RS_POSITION")
        {
            return;
        }

        bool overwriteSignGeom = false;
        var numOfExistingSignGeoms = 0;
        ConcurrentDictionary<int, int> verticalIndicesHorizontalIndices = new();
        // Only child features whose class is in singFeatureClassNames are placed.
        var signFeatures = signPositionFeature.ChildFeatures
            .Where(elem => elem.IsSign())
            .ToList();

        foreach (var finalSign in signFeatures)
        {
            if (finalSign.Geometry != null)
            {
                numOfExistingSignGeoms++;
            }
        }

        // When geometry already exists, the user chooses. Yes overwrites, No fills only the
        // missing geometries, and Cancel aborts.
        if (numOfExistingSignGeoms > 0)
        {
            var dialogResult = MessageBox.Show(
                string.Format(BELDERIX.IM.CH.Streetmanagement.Properties.Resources.DlgRsPositionOverwriteGeomText, numOfExistingSignGeoms),
                BELDERIX.IM.CH.Streetmanagement.Properties.Resources.DlgRsPositionOverwriteGeomTitle, MessageBoxButtons.YesNoCancel);

            if (dialogResult == DialogResult.Cancel)
            {
                return;
            }

            overwriteSignGeom = dialogResult == DialogResult.Yes;
        }

        foreach (var signFeature in signFeatures)
        {
            if (!overwriteSignGeom && signFeature.Geometry != null)
            {
                verticalIndicesHorizontalIndices.AddOrUpdate(
                    (signFeature.Attributes["MOUNTING_ORDER"].ValueNullableInt ?? 0) - 1, 1,
                    (rowIndex, horizontalIndex) => horizontalIndex + 1);
                continue;
            }

            // A missing MOUNTING_ORDER counts as 0 and gives row -1. The counter per row numbers
            // signs from left to right, starting at 1.
            int verticalIndex = (signFeature.Attributes["MOUNTING_ORDER"].ValueNullableInt ?? 0) - 1;

            verticalIndicesHorizontalIndices.AddOrUpdate(verticalIndex, 1,
                (verticalIndex, horizontalIndex) => horizontalIndex + 1);
            // Rows are 3 units apart. The second sign in row 0 gets horizontalDelta 2*3+2 = 8.
            var verticalDelta = verticalIndex * 3;
            var horizontalDelta = verticalIndicesHorizontalIndices[verticalIndex] * 3 + 2;

            CreateSignGeom(signPositionFeature, signFeature, verticalDelta, horizontalDelta);
        }
    }


    /// <summary>
    /// Diese Methode erstellt die Geometrie des <paramref name="signFeature" /> anhand
    /// der Position der <paramref name="signPositionFeature" />, und dem definierten
    /// Anbringungsmuster über einen horizontalen und vertikalen Wert (<paramref name="verticalDelta" />,
    /// <paramref name="horizontalDelta" />)
    /// </summary>
    /// <param name="signPositionFeature">Position die als Mittelpunkt agiert.</param>
    /// <param name="signFeature">Verkehrsschild, dessen Geometrie erstellt werden soll.</param>
    /// <param name="verticalDelta">Vertikaler Abstand zum Mittelpunkt.</param>
    /// <param name="horizontalDelta">Horizontaler Abstand zum Mittelpunkt.</param>
    private static void CreateSignGeom(Feature signPositionFeature, Feature signFeature, int verticalDelta, int horizontalDelta)
    {
        // The offset is built before rotation: x plus the horizontal delta, y minus the vertical
        // delta. The sign stores the position ORIENTATION plus 100 gon.
        var centerPoint = (Point)signPositionFeature.Geometry;
        Point pointToRotate = new Point(centerPoint.X + horizontalDelta, centerPoint.Y - verticalDelta);
        // A null ORIENTATION fails on this cast.
        double angleInGon = signPositionFeature.Attributes["ORIENTATION"].ValueDouble + 100;

        Point geometry = RotatePoint(centerPoint, pointToRotate, angleInGon);

        signFeature.Attributes["ORIENTATION"].Value = angleInGon;
        signFeature.Geometry = geometry;
        signFeature.FeatureClass.UpdateFeature(ref signFeature);
    }


    /// <summary>
    /// Diese Methode rotiert einen Punkt <paramref name="pointToRotate" /> um den Mittelpunkt
    /// <paramref name="centerPoint" /> um einen Winkel <paramref name="angleInGon" />. </summary>
    /// <param name="centerPoint">Mittelpunkt um den rotiert wird.</param>
    /// <param name="pointToRotate">Zu rotierender Punkt.</param>
    /// <param name="angleInGon">Rotationswinkel in Gon.</param>
    /// <returns>Geometrie des rotierten Punktes.</returns>
    public static Point RotatePoint(Point centerPoint, Point pointToRotate, double angleInGon)
    {
        // Rotationswinkel in Bogenmass umrechnen
        double angleInRadians = angleInGon * Math.PI / 200;
        double cosTheta = Math.Cos(angleInRadians);
        double sinTheta = Math.Sin(angleInRadians);

        // Hilfskoordinater
        var auxPointX = pointToRotate.X - centerPoint.X;
        var auxPointY = pointToRotate.Y - centerPoint.Y;

        // Neue Koordinatendefinieren
        var rotatedX = (auxPointX * sinTheta - auxPointY * cosTheta);
        var rotatedY = (auxPointX * cosTheta + auxPointY * sinTheta);
        rotatedX += centerPoint.X;
        rotatedY += centerPoint.Y;

        return new Point(rotatedX, rotatedY);
    }


    private static bool IsSign(this Feature feature)
    {
        return singFeatureClassNames.Contains(feature.FeatureClass.Name);
    }

    #endregion
}
