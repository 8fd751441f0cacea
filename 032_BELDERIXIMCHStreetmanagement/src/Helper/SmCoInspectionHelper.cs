/*
 * Derives a road condition value for an inspection feature and stores it in CONDITION_VALUE,
 * capped at 5, before saving the feature. SetConditionValue first requires NO_DAMAGE,
 * CONDITION_VALUE and CONDITION_ADJUSTED to exist as Double attributes. It then lets NO_DAMAGE = 1
 * force 0, and a filled CONDITION_ADJUSTED override any calculation. Only otherwise does
 * GetConditionValueCalculated run CalculateConditionValue over both attribute pair lists. Exactly
 * one list may give a positive total: both positive yields ToManyValues, neither yields
 * ValuesMissing, and in those cases nothing is written.
 */
using System;
using System.Collections.Generic;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.Streetmanagement.Helper;

internal sealed class SmCoInspectionHelper
{
    private int attributPairsBetDivisor = 10;

    /// <summary>
    /// Each entry is (extent attribute, severity attribute, weight). A pair adds extent times
    /// severity times weight to the total, which is then divided by attributPairsBetDivisor.
    /// </summary>
    private List<(string, string, int)> attributPairsBet = new()
    {
        ("ID2_DAM_EXT_SURFACE_SMOOTHNESS", "ID2_DAM_SEV_SURFACE_SMOOTHNESS", 1),
        ("ID2_DAM_EXT_WASTAGE", "ID2_DAM_SEV_WASTAGE", 2),
        ("ID2_DAM_EXT_EDGE_DAMAGE", "ID2_DAM_SEV_EDGE_DAMAGE", 1),
        ("ID2_DAM_EXT_VERTICAL_SLIDE", "ID2_DAM_SEV_VERTICAL_SLIDE", 3),
        ("ID2_DAM_EXT_CRACK_BREAK", "ID2_DAM_SEV_CRACK_BREAK", 2),
        ("ID2_DAM_EXT_PATCH", "ID2_DAM_SEV_PATCH", 1)
    };

    private int attributPairsBitDivisor = 10;

    /// <summary>
    /// This second pair set is summed the same way, and a feature may fill pairs from this set or
    /// from the other, but not from both.
    /// </summary>
    private List<(string, string, int)> attributPairsBit = new()
    {
        ("ID_DAM_EXT_SURFACE_SMOOTHNESS", "ID_DAM_SEV_SURFACE_SMOOTHNESS", 2),
        ("ID_DAM_EXT_COATING_DAMAGE", "ID_DAM_SEV_COATING_DAMAGE", 2),
        ("ID_DAM_EXT_COATING_DEFORMATION", "ID_DAM_SEV_COATING_DEFORMATION", 2),
        ("ID_DAM_EXT_STRUCTURAL_DAMAGE", "ID_DAM_SEV_STRUCTURAL_DAMAGE", 3),
        ("ID_DAM_EXT_PATCH", "ID_DAM_SEV_PATCH", 1)
    };


    internal CalculationResult SetConditionValue(Feature feature)
    {
        // Input
        if (feature == null)
        {
            return CalculationResult.Error;
        }

        if (!feature.Attributes.Contains("NO_DAMAGE") || feature.Attributes["NO_DAMAGE"].Type != DataType.Double)
        {
            return CalculationResult.Error;
        }

        if (!feature.Attributes.Contains("CONDITION_VALUE") || feature.Attributes["CONDITION_VALUE"].Type != DataType.Double)
        {
            return CalculationResult.Error;
        }

        if (!feature.Attributes.Contains("CONDITION_ADJUSTED") || feature.Attributes["CONDITION_ADJUSTED"].Type != DataType.Double)
        {
            return CalculationResult.Error;
        }

        // Spezialfälle werden abgehandelt
        if (!feature.Attributes["NO_DAMAGE"].IsDBNull && feature.Attributes["NO_DAMAGE"].ValueInt == 1)
        {
            // NO_DAMAGE = 1 is checked before CONDITION_ADJUSTED, so it beats both a manual
            // adjustment and the calculation.
            SetValue(feature, 0);
            return CalculationResult.Ok;
        }

        if (!feature.Attributes["CONDITION_ADJUSTED"].IsDBNull)
        {
            // A manual value is written as given, but SetValue still caps it, so 7.3 is stored as
            // 5.
            SetValue(feature, feature.Attributes["CONDITION_ADJUSTED"].ValueDouble);
            return CalculationResult.Ok;
        }

        // Normalfall die aus den Attributen berechneten Zustandswerte.
        var cvc = this.GetConditionValueCalculated(feature);
        // On ToManyValues or ValuesMissing the stored CONDITION_VALUE is left unchanged and only
        // the status is returned.
        if (cvc.Status == CalculationResult.Ok)
        {
            SetValue(feature, cvc.Value);
        }

        return cvc.Status;
    }


    internal (double Value, CalculationResult Status) GetConditionValueCalculated(Feature feature)
    {
        double condValue = 0;

        // Input
        if (feature == null)
        {
            return new(condValue, CalculationResult.Error);
        }

        // Berechnung
        var countBetApplied = CalculateConditionValue(feature, this.attributPairsBet, this.attributPairsBetDivisor);
        var countBitApplied = CalculateConditionValue(feature, this.attributPairsBit, this.attributPairsBitDivisor);

        // Output
        if (countBetApplied > 0 && countBitApplied > 0)
        {
            return new(condValue, CalculationResult.ToManyValues);
        }

        // This is true when exactly one total is positive, and adding both then returns that total
        // when the other is 0; for example, 1.2 + 0 gives 1.2 with Ok.
        if (countBetApplied > 0 ^ countBitApplied > 0)
        {
            return new(countBetApplied + countBitApplied, CalculationResult.Ok);
        }

        return new(condValue, CalculationResult.ValuesMissing);
    }


    /// <summary>
    /// Pairs whose attributes are missing or not numbers (Double, or Integer as the group values are
    /// written) are skipped. For example, the sums 2*3*1 + 1*2*2 = 10 give 10 / 10 = 1.
    /// </summary>
    private double CalculateConditionValue(Feature feature, List<(string, string, int)> attributPairs, int divisor)
    {
        // This guards the division below, and any such input counts as a zero total.
        if (feature == null || attributPairs == null || divisor == 0)
        {
            return 0;
        }

        double condValue = 0;
        foreach (var attributPair in attributPairs)
        {
            if (feature.Attributes.Contains(attributPair.Item1) && feature.Attributes[attributPair.Item1].Type is DataType.Double or DataType.Integer
                && feature.Attributes.Contains(attributPair.Item2) && feature.Attributes[attributPair.Item2].Type is DataType.Double or DataType.Integer)
            {
                condValue += feature.Attributes[attributPair.Item1].ValueDouble * feature.Attributes[attributPair.Item2].ValueDouble * attributPair.Item3;
            }
        }

        return condValue / divisor;
    }


    /// <summary>
    /// Only the upper bound is enforced, so values at or below 5, including 0 and negatives, are
    /// written unchanged, and UpdateFeature saves the change at once.
    /// </summary>
    private void SetValue(Feature feature, double value)
    {
        if (value > 5)
        {
            feature.Attributes["CONDITION_VALUE"].Value = 5d;
        }
        else
        {
            feature.Attributes["CONDITION_VALUE"].Value = value;
        }

        feature.FeatureClass.UpdateFeature(ref feature);
    }
}
