/*
 * Holds two per-record routines for section features that report failures to an optional
 * MultiExecutionHandler and return false instead of throwing. CalculateSlopeAndLengthResult writes
 * the total length and slope from the bottom elevations at both ends, and the pipe length and
 * slope from INPUT_Z and OUTPUT_Z. It sets each field to null when its inputs are missing.
 * CalculateIsVirtualAndUpdateWwLine copies a per-feature construction flag into ISVIRTUAL and
 * saves each feature through WW_LINE. Neither routine saves rec itself.
 */
using System;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.API.MultiExecution;
using BELDERIX.API.Core.Extensions;
using System.Windows;
using log4net;

namespace BELDERIX.IM.CH.Wastewater
{
    using BELDERIX.IM.CH.Wastewater.Functions;
    using BELDERIX.IM.CH.Wastewater.Properties;

    internal static class SectionCalculationHelpers
    {
        #region difference

        /// <summary>
        /// calculate slope and length
        /// </summary>
        /// <param name="rec"></param>
        /// <param name="logger"></param>
        /// <returns></returns>
        internal static bool CalculateSlopeAndLengthResult(Feature rec, MultiExecutionHandler multiExeHandler, ILog logger)
        {
            bool result = false;
            SectionFromToHandler sectionFromToHandler = new SectionFromToHandler(rec, logger);
            try
            {
                double inputZ;
                double outputZ;
                // The non-short-circuit & makes both reads run, so both out values are assigned
                // even when the first read fails.
                bool isValidInputZOutputZ = FeatureHelper.GetDoubleValue(rec, "INPUT_Z", out inputZ) & FeatureHelper.GetDoubleValue(rec, "OUTPUT_Z", out outputZ);
                // If either elevation is zero, both are zeroed. The valid flag is left unchanged,
                // so the effective length and slope still receive these zeros.
                if (inputZ.EqualsZero() || outputZ.EqualsZero())
                {
                    inputZ = 0;
                    outputZ = 0;
                }
                double totalLength = 0;
                double fromZ, toZ;
                // The & operator binds tighter than &&, so both bottom elevations are always read,
                // and the total length is computed only if both reads succeed.
                if (sectionFromToHandler.GetBottomElevation(SectionFromTo.From, out fromZ)
                    & sectionFromToHandler.GetBottomElevation(SectionFromTo.To, out toZ)
                    && sectionFromToHandler.GetVerticalLengthTotal(fromZ, toZ, out totalLength))
                {
                    rec.Attributes["TOTAL_LENGTH"].Value = totalLength;
                    double totalSlope;
                    if (sectionFromToHandler.GetVerticalSlopeTotal(fromZ, toZ, totalLength, out totalSlope))
                    {
                        rec.Attributes["TOTAL_SLOPE"].Value = totalSlope;
                    }
                    else
                    {
                        // Length was computed but slope was not, so only the slope is cleared.
                        rec.Attributes["TOTAL_SLOPE"].Value = null;
                    }
                }
                else
                {
                    rec.Attributes["TOTAL_LENGTH"].Value = null;
                    rec.Attributes["TOTAL_SLOPE"].Value = null;
                }

                double sectionLength = 0;
                // Pipe length needs valid INPUT_Z and OUTPUT_Z values; otherwise it is cleared.
                if (isValidInputZOutputZ && sectionFromToHandler.GetVerticalLengthEffectiv(inputZ, outputZ, out sectionLength))
                {
                    rec.Attributes["PIPE_LENGTH"].Value = sectionLength;
                }
                else
                {
                    rec.Attributes["PIPE_LENGTH"].Value = null;
                }

                double sectionSlope = 0;
                if (isValidInputZOutputZ && sectionFromToHandler.GetVerticalSlopeEffectiv(inputZ, outputZ, out sectionSlope))
                {
                    rec.Attributes["PIPE_SLOPE"].Value = sectionSlope;
                }
                else
                {
                    rec.Attributes["PIPE_SLOPE"].Value = null;
                }

                result = true;
            }
            catch (DivideByZeroException)
            {
                if (multiExeHandler != null)
                {
                    multiExeHandler.AddError(rec.FID, Resources.ErrorMessageDivideByZeroException);
                }
                return false;
            }
            catch (Exception ex)
            {
                if (multiExeHandler != null)
                {
                    multiExeHandler.AddError(rec.FID, ex.Message);
                }
                return false;
            }

            return result;
        }

        #endregion

        /// <summary>
        /// calculate isVirtual
        /// </summary>
        /// <param name="rec"></param>
        /// <param name="logger"></param>
        /// <returns></returns>
        internal static bool CalculateIsVirtualAndUpdateWwLine(Feature rec, MultiExecutionHandler multiExeHandler, ILog logger)
        {
            bool result = false;
            SectionFromToHandler sectionFromToHandler = new SectionFromToHandler(rec, logger);
            // A missing WW_LINE class throws here, outside the try, so the exception reaches the
            // caller instead of the handler.
            FeatureClass wwLineFC = rec.FeatureClass.Connection.FeatureClasses["WW_LINE"];
            if (wwLineFC == null)
            {
                throw new FeatureClassNotFoundException("WW_LINE");
            }

            try
            {
                // In each tuple, Item1 is the flag to store and Item2 is the geometry feature that
                // receives it.
                foreach (Tuple<bool, Feature> geomFeatureWithIsConstruction in sectionFromToHandler.GetAllGeomFeaturesWithIsConstructionValue())
                {
                    Feature wwLineOwnerFeature = geomFeatureWithIsConstruction.Item2;
                    Autodesk.Map.IM.Data.Attribute ownerFeatureIsVirtual = geomFeatureWithIsConstruction.Item2.Attributes["ISVIRTUAL"];
                    // Features without an ISVIRTUAL attribute are skipped.
                    if (wwLineOwnerFeature.Attributes["ISVIRTUAL"] != null)
                    {
                        wwLineOwnerFeature.Attributes["ISVIRTUAL"].Value = geomFeatureWithIsConstruction.Item1;
                        // Each feature is saved through the WW_LINE class, whatever class the
                        // feature came from.
                        wwLineFC.UpdateFeature(ref wwLineOwnerFeature);
                    }
                }
                result = true;
            }
            catch (FeatureClassNotFoundException notF)
            {
                if (multiExeHandler != null)
                {
                    multiExeHandler.AddError(notF.Message);
                }
                return false;
            }
            catch (Exception ex)
            {
                if (multiExeHandler != null)
                {
                    multiExeHandler.AddError(rec.FID, ex.Message);
                }
                return false;
            }

            return result;
        }
    }
}
