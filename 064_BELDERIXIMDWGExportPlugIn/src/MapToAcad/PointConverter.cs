/*
 * Converts one map point feature into either an AutoCAD block reference or a point entity on a
 * given layer, depending on whether the rule names an ObjectStyle. Both paths check the layer,
 * build the position through AcPointHelper with a flag telling whether the feature class has a Z
 * attribute, apply the rule's properties, and append the result to the database in the caller's
 * transaction. Any failure is logged with layer, class name and FID and returns null. Success
 * returns a list with exactly one id.
 */
using System.Collections.Generic;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Map.IM.Data;


using BELDERIX.API.Core.Logging;
using BELDERIX.AC.API.Entities;
using BELDERIX.IM.DWG.Export.Common.Config;
using BELDERIX.IM.DWG.Export.PlugIn.Helper;
using BELDERIX.IM.DWG.Export.PlugIn.StyleController;


namespace BELDERIX.IM.DWG.Export.PlugIn.MapToAcad
{
    internal static class PointConverter
    {
        internal static List<ObjectId> ConvertPointToLayer(AcLayer acLayer, Feature feature, FeatureClass featureClass,
            FeatureClassRule featureClassRule, int mapGeomDimension, Transaction transaction,
            BlockStyleController blockStyleController, ILogger logger)
        {
            // A null or empty ObjectStyle means there is no block to place, so a plain point is
            // written.
            if (string.IsNullOrEmpty(featureClassRule.ObjectStyle))
            {
                return ConvertPointToLayerAsPoint(acLayer, feature, featureClass, featureClassRule, mapGeomDimension, transaction, logger);
            }

            return ConvertPointToLayerAsBlock(acLayer, feature, featureClass, featureClassRule, mapGeomDimension, transaction, blockStyleController, logger);
        }

        /// <summary>
        /// When called directly with an empty ObjectStyle, ImportBlockStyle returns ObjectId.Null,
        /// and that id is still passed to SetBlockTableRecord.
        /// </summary>
        internal static List<ObjectId> ConvertPointToLayerAsBlock(AcLayer acLayer, Feature feature, FeatureClass featureClass,
            FeatureClassRule featureClassRule, int mapGeomDimension, Transaction transaction,
            BlockStyleController blockStyleController, ILogger logger)
        {
            var returnList = new List<ObjectId>();

            var hasZAttribute = false;

            // The flag only records that the feature class defines an attribute named "Z"; it does
            // not check whether this feature holds a value for it.
            if (featureClass.Attributes.Contains("Z"))
            {
                hasZAttribute = true;
            }

            // check layer id
            ObjectId layerId = acLayer.GetObjectId();
            if (!layerId.IsValid)
            {
                logger.WriteError(string.Format(BELDERIX.IM.DWG.Export.PlugIn.Properties.Resources.LayerNotFoundWithFid, acLayer.Name, featureClass.Name, feature.FID));
                return null;
            }


            Point3d point;

            // Any exception while building the position is caught and logged, and null is returned
            // before a block style is imported.
            try
            {
                // create acad 3d point
                point = AcPointHelper.GetPoint3dFromFeature(feature, mapGeomDimension, hasZAttribute);
            }
            catch
            {
                logger.WriteError(string.Format(BELDERIX.IM.DWG.Export.PlugIn.Properties.Resources.PointConverterErrorCreatingPoint, acLayer.Name, featureClass.Name, feature.FID));
                return null;
            }


            // create acad block
            var blockTypeId = ImportBlockStyle(featureClassRule, blockStyleController);
            var blockReference = new AcBlockReference(point);
            blockReference = ApplyPropertiesOnBlock(blockReference, feature, featureClassRule, layerId, blockTypeId);

            // save new acad point in db
            ObjectId pointId = blockReference.CreateAndAppendToDB(transaction);

            // The append reports failure as ObjectId.Null rather than by throwing; unlike the line
            // converter, this returns null rather than an empty list.
            if (pointId == ObjectId.Null)
            {
                logger.WriteError(string.Format(BELDERIX.IM.DWG.Export.PlugIn.Properties.Resources.PointConverterErrorCreatingPoint, acLayer.Name, featureClass.Name, feature.FID));
                return null;
            }

            returnList.Add(pointId);

            return returnList;
        }

        internal static List<ObjectId> ConvertPointToLayerAsPoint(AcLayer acLayer, Feature feature, FeatureClass featureClass,
            FeatureClassRule featureClassRule, int mapGeomDimension, Transaction transaction, ILogger logger)
        {
            var returnList = new List<ObjectId>();

            var hasZAttribute = false;

            if (featureClass.Attributes.Contains("Z"))
            {
                hasZAttribute = true;
            }

            // check layer id
            ObjectId layerId = acLayer.GetObjectId();
            if (!layerId.IsValid)
            {
                logger.WriteError(string.Format(BELDERIX.IM.DWG.Export.PlugIn.Properties.Resources.LayerNotFoundWithFid, acLayer.Name, featureClass.Name, feature.FID));
                return null;
            }


            AcPoint acPoint;

            try
            {
                // create acad 3d point
                acPoint = AcPointHelper.GetAcPointFromFeature(feature, mapGeomDimension, hasZAttribute);
            }
            catch
            {
                logger.WriteError(string.Format(BELDERIX.IM.DWG.Export.PlugIn.Properties.Resources.PointConverterErrorCreatingPoint, acLayer.Name, featureClass.Name, feature.FID));
                return null;
            }

            acPoint = ApplyPropertiesOnPoint(acPoint, featureClassRule, layerId);
            acPoint.SetLayerId(layerId);

            // save new acad point in db
            var objectId = acPoint.CreateAndAppendToDB(transaction);

            if (objectId == ObjectId.Null)
            {
                logger.WriteError(string.Format(BELDERIX.IM.DWG.Export.PlugIn.Properties.Resources.PointConverterErrorCreatingPoint, acLayer.Name, featureClass.Name, feature.FID));
                return null;
            }

            returnList.Add(objectId);

            return returnList;
        }

        /// <summary>
        /// When the rule leaves values unset, the defaults here are ByBlock (color index 0,
        /// linetype "ByBlock", LineWeight.ByBlock), where points and lines fall back to ByLayer.
        /// The rule's LineStyle is passed by name to SetLinetype and is not imported through a
        /// controller. A missing Scale gives a factor of 1.0.
        /// </summary>
        internal static AcBlockReference ApplyPropertiesOnBlock(AcBlockReference acBlockReference, Feature feature, FeatureClassRule featureClassRule, ObjectId layerId, ObjectId blockTypeId)
        {
            acBlockReference.SetLayerId(layerId);

            // Set blockTableRecord with the id
            acBlockReference.SetBlockTableRecord(blockTypeId);

            // Set acadShape color
            if (featureClassRule.ObjectColor != null)
            {
                acBlockReference.SetColor(featureClassRule.GetAcColor());
            }
            else
            {
                acBlockReference.SetColor(Color.FromColorIndex(ColorMethod.ByBlock, 0)); // ByBlock
            }


            // Set scale
            acBlockReference.SetScaleFactors(featureClassRule.Scale ?? 1.0);


            // Set line style
            if (!string.IsNullOrEmpty(featureClassRule.LineStyle))
            {
                acBlockReference.SetLinetype(featureClassRule.LineStyle);
            }
            else
            {
                //Set to default linetype
                acBlockReference.SetLinetype("ByBlock");
            }


            // Set line weight
            if (featureClassRule.LineWeight != null)
            {
                // GetValueOrDefault cannot fall back here, because the branch runs only when
                // LineWeight is not null.
                acBlockReference.SetLineWeight(featureClassRule.LineWeight.GetValueOrDefault());
            }
            else
            {
                acBlockReference.SetLineWeight(LineWeight.ByBlock);
            }


            // Set rotation in gon
            if (feature.Attributes.Contains("ORIENTATION") && !feature.Attributes["ORIENTATION"].IsDBNull)
            {
                acBlockReference.SetRotationGon(feature.Attributes["ORIENTATION"].ValueDouble);
            }

            return acBlockReference;
        }

        /// <summary>
        /// Only layer and color are set, with index 256 and ColorMethod.ByLayer as the color
        /// default; linetype, weight and scale are not touched for points.
        /// </summary>
        internal static AcPoint ApplyPropertiesOnPoint(AcPoint acPoint, FeatureClassRule featureClassRule, ObjectId layerId)
        {
            acPoint.SetLayerId(layerId);

            // Set object color
            if (featureClassRule.ObjectColor != null)
            {
                acPoint.SetColor(featureClassRule.GetAcColor());
            }
            else
            {
                acPoint.SetColor(Color.FromColorIndex(ColorMethod.ByLayer, 256)); // ByLayer
            }

            return acPoint;
        }

        /// <summary>
        /// ObjectId.Null is returned when the rule names no ObjectStyle; otherwise the controller
        /// returns the id for that style name.
        /// </summary>
        private static ObjectId ImportBlockStyle(FeatureClassRule featureClassRule, BlockStyleController blockStyleController)
        {
            if (!string.IsNullOrEmpty(featureClassRule.ObjectStyle))
            {
                return blockStyleController.GetOrImport(featureClassRule.ObjectStyle);
            }
            return ObjectId.Null;
        }
    }
}
