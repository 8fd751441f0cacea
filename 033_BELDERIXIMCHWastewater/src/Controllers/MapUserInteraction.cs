/*
 * Lets the user pick a feature on the map and classifies the pick for callers that accept only
 * certain wastewater feature classes. ChooseAllowedFeature records the raw selection in a
 * ChooseFeatureResult, then checks its class name against WW_POINT, WW_LINE and WW_SI_CO_COVER
 * according to the onlyPoints and includeCover flags. A valid cover is resolved to the feature it
 * belongs to, and any other valid pick is resolved through the utility feature class factory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.UserControls;
using Autodesk.Map.IM.Map;
using Autodesk.Map.IM.Modules.Common;
using Autodesk.Map.IM.PlaneGeometry;
using Autodesk.Map.IM.Utilities;

namespace BELDERIX.IM.CH.Wastewater.Controllers;

internal sealed class MapUserInteraction
{
    /// <summary>
    /// Callers must check HasUserCancelled and IsValidChoice before reading the resolved features,
    /// because each early return leaves the later fields unset.
    /// </summary>
    public ChooseFeatureResult ChooseAllowedFeature(Application application, MapLogic map, string chooseFeatureTitle, bool onlyPoints, bool includeCover, IEnumerable<string> allowedFeatureClasses)
    {
        var chooseFeatureResult = new ChooseFeatureResult(allowedFeatureClasses);

        map.WriteMessage(chooseFeatureTitle);
        // A false return means the user cancelled the prompt.
        if (!map.ChooseFeature(chooseFeatureTitle, out Feature? choosenFeature, out FeatureClass? chosenFeatureClass, out int firstPointIndex, out int secondPointIndex))
        {
            chooseFeatureResult.HasUserCancelled = true;
            return chooseFeatureResult;
        }

        chooseFeatureResult.ChosenFeature = choosenFeature;
        chooseFeatureResult.ChosenFeatureClass = chosenFeatureClass;
        chooseFeatureResult.FirstPointIndex = firstPointIndex;
        chooseFeatureResult.SecondPointIndex = secondPointIndex;

        bool isPointFeatureClass = IsPointFeatureClass(chosenFeatureClass);
        bool isCoverFeatureClass = includeCover && IsCoverFeatureClass(chosenFeatureClass);
        // For example, with onlyPoints true a WW_LINE pick is invalid. With onlyPoints false,
        // points and lines are accepted, and covers are accepted too when includeCover is set.
        bool isValidChoice = (onlyPoints && (isCoverFeatureClass || isPointFeatureClass)) || (!onlyPoints && (isCoverFeatureClass || isPointFeatureClass || IsLineFeatureClass(chosenFeatureClass)));

        chooseFeatureResult.IsValidChoice = isValidChoice;
        if (!isValidChoice)
        {
            return chooseFeatureResult;
        }

        // when a cover is chosen also provide the feature it belongs to
        if (isCoverFeatureClass)
        {
            long fidFeature = choosenFeature!.Attributes["FID_FEATURE"].ValueLong;
            // A zero or negative FID_FEATURE means the cover is not attached to anything, so no
            // lookup is made and the linked feature stays unset.
            if (fidFeature > 0)
            {
                // The lookup uses the active document's connection, not the map.
                Feature? chosenFidFeature = application.Documents.Active.Connection.FeatureClasses.GetFeatures(new long[] { fidFeature }, false).FirstOrDefault();
                chooseFeatureResult.ChosenFidFeature = chosenFidFeature;
                chooseFeatureResult.ChosenFidFeatureClass = chosenFidFeature?.FeatureClass;
            }
        }
        else
        {
            chooseFeatureResult.ChosenUtilityFeatureClass = UtilityFeatureClassFactory.GetInstance(choosenFeature!);
            // A point or line without a utility feature class returns with only the raw choice
            // filled in.
            if (!chooseFeatureResult.HasChosenUtilityFeatureClass)
            {
                return chooseFeatureResult;
            }

            chooseFeatureResult.AddChosenUtilityFeature(chooseFeatureResult.ChosenUtilityFeatureClass.GetUtilityFeaturesFromGeomFeatures(new FeatureList(choosenFeature!)));
        }

        return chooseFeatureResult;
    }

    private bool IsCoverFeatureClass(FeatureClass? chosenFeatureClass)
    {
        return HasEqualFeatureClassName(chosenFeatureClass, "WW_SI_CO_COVER");
    }

    private bool IsLineFeatureClass(FeatureClass? chosenFeatureClass)
    {
        return HasEqualFeatureClassName(chosenFeatureClass, "WW_LINE");
    }

    private bool IsPointFeatureClass(FeatureClass? chosenFeatureClass)
    {
        return HasEqualFeatureClassName(chosenFeatureClass, "WW_POINT");
    }

    /// <summary>
    /// Compares the class name exactly and case-sensitively; a null class never matches.
    /// </summary>
    private bool HasEqualFeatureClassName (FeatureClass? chosenFeatureClass, string wwPoint) => chosenFeatureClass is not null && wwPoint.Equals(chosenFeatureClass.Name);
}
