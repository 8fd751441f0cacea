/*
 * Converts one map label feature into an AutoCAD multiline text entity on a given layer.
 * ConvertLabelToLayer checks the layer, gets a text style through ImportTextStyle, computes the
 * insertion point, builds a LabelStyle with ApplyPropertiesLabelStyle, turns the feature
 * orientation from gon into radians and appends the text inside the caller's transaction. Every
 * failure is logged and returns null instead of a list. GetTextStyleId separately looks up a text
 * style by name in the drawing's text style table within its own transaction.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Map.IM.Data;
using BELDERIX.AC.API.AcUtils;
using BELDERIX.AC.API.Entities;
using BELDERIX.AC.API.Styles;
using BELDERIX.API.Core.Logging;
using BELDERIX.IM.DWG.Export.Common.Config;
using BELDERIX.IM.DWG.Export.PlugIn.Helper;
using BELDERIX.IM.DWG.Export.PlugIn.Properties;
using BELDERIX.IM.DWG.Export.PlugIn.StyleController;
using Autodesk.Map.IM.Math;

namespace BELDERIX.IM.DWG.Export.PlugIn.MapToAcad
{
	internal static class LabelConverter
	{

		/// <summary>
		/// On success the returned list holds exactly one id, the new text. It returns null after
		/// logging when the layer id is invalid, no text style is obtained, the point cannot be
		/// computed, or the entity is not created, so callers must handle null.
		/// </summary>
		internal static List<ObjectId> ConvertLabelToLayer(AcLayer acLayer, Feature feature, FeatureClass featureClass,
			FeatureClassRule featureClassRule, int mapGeomDimension, Transaction transaction,
			TextStyleController textStyleController, ILogger logger)
		{
			var createdObjects = new List<ObjectId>();

			// check for drape
			var drapedOr3D = false;
			// A "Z" attribute on the feature class marks the data as draped or 3D, and that flag
			// is passed to the point helper.
			if (featureClass.Attributes.Contains("Z"))
				drapedOr3D = true;

			var acLayerId = acLayer.GetObjectId();
			if (!acLayerId.IsValid)
			{
				logger.WriteError(string.Format(
					Resources.LayerNotFoundWithFid,
					acLayer.Name,
					featureClass.Name,
					feature.FID));
				return null;
			}

			// An empty ObjectStyle yields ObjectId.Null, so a rule without a style produces a
			// warning and no label.
			var textStyleId = ImportTextStyle(featureClassRule, textStyleController);
			if (textStyleId == ObjectId.Null)
			{
				logger.WriteWarning(string.Format(
					Resources.LabelConverterTextStyleNotFound,
					new object[]
					{
						acLayer.Name, featureClass.Name, feature.FID, featureClassRule.ObjectStyle
					}));

				return null;
			}

			Point3d mLabelPosition;
			// Any exception from point extraction is swallowed and reported as a label creation
			// error.
			try
			{
				mLabelPosition = AcPointHelper.GetPoint3dFromFeature(feature, mapGeomDimension, drapedOr3D);
			}
			catch
			{
				logger.WriteError(string.Format(
					Resources.LabelConverterErrorCreatingLabel,
					acLayer.Name, featureClass.Name, feature.FID));

				return null;
			}

			var labelStyle = ApplyPropertiesLabelStyle(new LabelStyle(), feature, featureClassRule, acLayerId,
				textStyleId);

			var mOrientationAcadRad = OrientationMapGonToAcadRad(feature.Attributes["ORIENTATION"].ValueDouble);

			var labelText = feature.Attributes["LABEL_TEXT"].ValueString;

			var acText = new AcMText(mLabelPosition, mOrientationAcadRad, labelText, labelStyle);
			var acTextId = acText.CreateAndAppendToDB(transaction);

			if (acTextId == ObjectId.Null)
			{
				logger.WriteError(string.Format(
							Resources.LabelConverterErrorCreatingLabel,
							acLayer.Name, featureClass.Name, feature.FID));

				return null;
			}

			createdObjects.Add(acTextId);

			return createdObjects;
		}

		internal static LabelStyle ApplyPropertiesLabelStyle(LabelStyle labelStyle, Feature feature, FeatureClassRule featureClassRule,
			ObjectId layerId, ObjectId textTypeId)
		{
			labelStyle.LayerId = layerId;
			labelStyle.TextStyleId = textTypeId;

			// A missing rule scale gives height 1, and a missing border gives a background scale
			// factor of 1.1.
			labelStyle.SetHeight(featureClassRule.Scale ?? 1);
			labelStyle.BackgroundScaleFactor = featureClassRule.ObjectBorder ?? 1.1;

			if (featureClassRule.ObjectColor.HasValue)
			{
				labelStyle.Color = featureClassRule.GetAcColor();
			}
			else
			{
				// ByLayer with index 256 makes the text take its layer's colour.
				labelStyle.Color = Color.FromColorIndex(ColorMethod.ByLayer, 256);
			}

			if (featureClassRule.ObjectBgColor.HasValue)
			{
				labelStyle.FrameFillColor = featureClassRule.GetAcBgColor();
				labelStyle.FrameFillColorUsed = true;
			}
			else
			{
				// The flag is cleared explicitly so a rule without a background colour never draws
				// a frame fill.
				labelStyle.FrameFillColorUsed = false;
			}
			
			var horizontalAlignment = feature.Attributes["HORIZONTAL_ALIGNMENT"].ValueString;
			var verticalAlignment = feature.Attributes["VERTICAL_ALIGNMENT"].ValueString;
			labelStyle.SetStyleAlignment(horizontalAlignment, verticalAlignment);

			return labelStyle;
		}

		private static double OrientationMapGonToAcadRad(double orientationMapGon)
		{
			// Example: ORIENTATION 0 gon becomes 100 gon, which is π/2 radians, and ORIENTATION
			// 100 gon becomes 0 radians.
			return Calculations.FromGonsToRadians(100 - orientationMapGon);
		}

		private static ObjectId GetTextStyleId(string textStyle, ILogger logger)
		{
			var trans = AcHelper.TM().StartTransaction();

			try
			{
				var textStyleRecordIds = (TextStyleTable)AcHelper.TM().GetObject(AcHelper.DB().TextStyleTableId, OpenMode.ForRead);
				// Has gives an early exit when the name is absent. The loop then returns the
				// matching record id using a case-insensitive name comparison.
				if (!textStyleRecordIds.Has(textStyle))
				{
					return ObjectId.Null;
				}

				var recordIdEnumerator = textStyleRecordIds.GetEnumerator();
				while (recordIdEnumerator.MoveNext())
				{
					var recordId = recordIdEnumerator.Current;

					var textStyleRecord = (SymbolTableRecord)trans.GetObject(recordId, OpenMode.ForRead);

					if (textStyle.Equals(textStyleRecord.Name, StringComparison.CurrentCultureIgnoreCase))
					{
						return recordId;
					}
				}
			}
			catch (Autodesk.AutoCAD.Runtime.Exception ex)
			{
				logger.WriteError(string.Format(
					Resources.LabelConverterErrorLoadingTextStyle,
					textStyle, ex.Message));
			}
			finally
			{
				// The transaction is disposed on every path, including the early returns inside
				// the try.
				trans.Dispose();
			}


			// Reached after an AutoCAD exception has been logged, or when no record name matched.
			return ObjectId.Null;
		}

		private static ObjectId ImportTextStyle(FeatureClassRule featureClassRule, TextStyleController textStyleController)
		{
			if (!string.IsNullOrEmpty(featureClassRule.ObjectStyle))
			{
				return textStyleController.GetOrImport(featureClassRule.ObjectStyle);
			}

			return ObjectId.Null;
		}
	}
}
