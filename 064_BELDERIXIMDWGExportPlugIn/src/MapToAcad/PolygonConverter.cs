using Autodesk.Map.IM.Data;
using BELDERIX.AC.API.Entities;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.DWG.Export.Common.Config;
using BELDERIX.IM.DWG.Export.PlugIn.Extensions;
using BELDERIX.IM.DWG.Export.PlugIn.Helper;
using BELDERIX.IM.DWG.Export.PlugIn.StyleController;
using BELDERIX.AC.API.AcUtils;
using ACs = Autodesk.AutoCAD.DatabaseServices;
using ACe = Autodesk.AutoCAD.Colors;
using Resources = BELDERIX.IM.DWG.Export.PlugIn.Properties.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using BELDERIX.API.Core.Logging;

namespace BELDERIX.IM.DWG.Export.PlugIn.MapToAcad
{
    /// <summary>
    /// Builds a polygon feature as its outline line plus, when the rule names a hatch style, a
    /// hatch bounded by that outline.
    /// </summary>
    static class PolygonConverter
    {
        /// <summary>
        /// Convert polygon features to a layer in AutoCAD.
        /// </summary>
        /// <param name="acLayer"></param>
        /// <param name="feature"></param>
        /// <param name="featureClassRule"></param>
        /// <param name="transaction"></param>
        /// <param name="lineStyleController"></param>
        /// <param name="mlineStyleController"></param>
        /// <param name="logger"></param>
        /// <returns></returns>
        internal static List<ACs.ObjectId> ConvertPolygonToLayer(AcLayer acLayer, Feature feature, FeatureClassRule featureClassRule,
            ACs.Transaction transaction, LineStyleController lineStyleController, MLineStyleController mlineStyleController, ILogger logger)
        {
            // Collects the hatch id first (if any) and then the outline id; callers store both
            // against the feature.
            List<ACs.ObjectId> hatchOut = new List<ACs.ObjectId>();

            var layerId = acLayer.GetObjectId();
            if (!layerId.IsValid)
            {
                logger.WriteError(string.Format(Resources.LayerNotFoundWithFid, acLayer.Name, featureClassRule.FeatureClassName, feature.FID));
                // Null, not an empty list, tells the caller nothing was exported for this feature.
                return null;
            }

            ACs.Hatch hatch = null;
            bool isHatchFilled = false;
            if (!string.IsNullOrEmpty(featureClassRule.HatchStyle))
            {
                isHatchFilled = true;
                // The hatch is created and appended before its boundary exists, because the
                // boundary must reference the outline's database id, which only exists after the
                // line conversion below.
                hatch = ApplyPropertiesOnHatch(new AcHatch(), featureClassRule, layerId).Create();
                ACs.ObjectId hatchId = AcEntityUtil.AppendToDatabase(hatch, transaction);
                hatchOut.Add(hatchId);
            }

            //get outline of polygon as line feature
            var lines = LineConverter.ConvertLineToLayer(acLayer, new List<Feature> { feature }, featureClassRule, transaction,
                lineStyleController, mlineStyleController, logger);
            // Exactly one outline entity is required to serve as the single external loop;
            // anything else aborts the feature and erases any already appended hatch.
            if (lines == null || lines.Count != 1)
            {
                if (hatch != null)
                    hatch.Erase();
                return null;
            }
            
            ACs.ObjectId lineId = lines.First();
            hatchOut.Add(lineId);

            if (isHatchFilled)
            {
                ACs.Hatch editHatch = hatch;
                ACs.ObjectIdCollection boundaryEntities = new ACs.ObjectIdCollection();
                boundaryEntities.Add(lineId);
                // Runs only when a hatch was created above, so hatch is non-null here.
                editHatch.SetBoundary(boundaryEntities, logger);
            }
            return hatchOut;
        }

        /// <summary>
        /// Applies the settings to an AcHatch entity.
        /// </summary>
        /// <param name="acHatch"></param>
        /// <param name="featureClassRule"></param>
        /// <param name="layerId"></param>
        /// <returns></returns>
        internal static AcHatch ApplyPropertiesOnHatch(AcHatch acHatch, FeatureClassRule featureClassRule, ACs.ObjectId layerId)
        {
            // Unset rule values fall back to ByLayer colour and linetype, no background and scale
            // 1.
            acHatch.SetLayerId(layerId);

            if (featureClassRule.HatchColor != null)
                acHatch.SetColor(featureClassRule.GetAcHatchColor());
            else
                acHatch.SetColor(ACe.Color.FromColorIndex(ACe.ColorMethod.ByLayer, 256));

            if (featureClassRule.HatchBgColor != null)
                acHatch.BackgroundColor = featureClassRule.GetAcHatchBgColor();
            else
                acHatch.BackgroundColor = ACe.Color.FromColorIndex(ACe.ColorMethod.None, 257);

            // A style ending in ".pat" is treated as a custom-defined pattern and the extension is
            // stripped, e.g. "brick.pat" becomes pattern name "brick"; otherwise the name is used
            // as a predefined pattern. HatchStyle must be non-null here.
            if (featureClassRule.HatchStyle.EndsWith(".pat", StringComparison.CurrentCultureIgnoreCase))
            {
                acHatch.PatternType = ACs.HatchPatternType.CustomDefined;
                acHatch.PatternName = featureClassRule.HatchStyle.Substring(0, featureClassRule.HatchStyle.Length - 4);
            }
            else
            {
                acHatch.PatternType = ACs.HatchPatternType.PreDefined;
                acHatch.PatternName = featureClassRule.HatchStyle;
            }
            acHatch.PatternScale = featureClassRule.HatchScale ?? 1;
            acHatch.LinetypeScale = featureClassRule.HatchLineScale ?? 1;
            acHatch.SetLineWeight(featureClassRule.HatchLineWeight ?? 1);
            if (!string.IsNullOrEmpty(featureClassRule.HatchLineStyle))
            {
                acHatch.Linetype = featureClassRule.HatchLineStyle;
            }
            else
                acHatch.Linetype = "ByLayer";
            return acHatch;
        }

        /// <summary>
        /// Deletes a database objekt on templateDrawing.
        /// Use only after clone of objekt!
        /// </summary>
        /// <param name="objectId">Object ID/Handle.</param>
        /// <param name="logger"></param>
        private static void DeleteDbObject(ACs.ObjectId objectId, ILogger logger)
        {
            // Opens its own locked document and transaction, so it must not be called with a
            // still-open object from another transaction.
            using (var docLock = AcHelper.Doc().LockDocument())
            using (var acTransaction = AcHelper.TM().StartTransaction())
            {
                try
                {
                    var acObject = AcHelper.TM().GetObject(objectId, ACs.OpenMode.ForWrite);
                    acObject.Erase();
                    acObject.Dispose();
                    acTransaction.Commit();
                }
                catch (Autodesk.AutoCAD.Runtime.Exception ex)
                {
                    logger.WriteError(string.Format(Resources.PolygonConverterErrorDeletingObject, ex.Message));
                }
            }
        }
    }
}
