/*
 * Static builders of info tree nodes for a light and the features below it. The light node shows
 * the EL_LIGHT feature's user-friendly text and carries its FID. Each child builder passes a
 * feature class and a where-format to InfoTreeViewHelper.GetChildDataNodes. Luminaires and light
 * ropes are found by FID_LIGHT, and lamps by FID_LUMINAIRE. Callers can therefore chain light to
 * luminaires to lamps, and light to light ropes.
 */
using Autodesk.Map.IM.Data;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.API.Functions;
using BELDERIX.IM.CH.Electric.Properties;
using System.Collections.Generic;

namespace BELDERIX.IM.CH.Electric.DialogPlugins
{
	internal sealed class LightTreeView
	{
		public static TreeViewDataNode GetLightTreeViewDataNode(long lightFid, TBConnection connection, UserFriendlyStringConverterFactory userFriendlyStringConverterFactory)
		{
			var dataNode = new TreeViewDataNode();
			// The null-conditional gives null when the connection has no EL_LIGHT class, so that
			// case joins the missing-feature branch below.
			var lightFeature = connection.FeatureClasses["EL_LIGHT"]?.GetFeature(lightFid);
			if(lightFeature == null)
			{
				// An invalid node gets placeholder text but no FID, so it refers to no feature.
				dataNode.NodeText = Resources.LightTreeViewInvalidData;
				return dataNode;
			}

			dataNode.NodeText = lightFeature.ToUserFriendlyString(userFriendlyStringConverterFactory);
			dataNode.AddFid(lightFid);
			return dataNode;
		}

		public static IEnumerable<TreeViewDataNode> GetLuminaireDataNodes(long parentFid, TBConnection connection, UserFriendlyStringConverterFactory userFriendlyStringConverterFactory)
		{
			const string luminaireFeatureClass = "EL_LUMINAIRE";
			// {0} is the placeholder for the parent FID, so a light with FID 42 would give the
			// filter FID_LIGHT=42.
			const string luminaireWhereFormat = "FID_LIGHT={0}";

			return InfoTreeViewHelper.GetChildDataNodes(parentFid, luminaireFeatureClass, luminaireWhereFormat, connection, userFriendlyStringConverterFactory);
		}

		public static IEnumerable<TreeViewDataNode> GetLampsDataNodes(long parentFid, TBConnection connection, UserFriendlyStringConverterFactory userFriendlyStringConverterFactory)
		{
			const string lampFeatureClass = "EL_LAMP";
			const string lampWhereFormat = "FID_LUMINAIRE={0}";

			return InfoTreeViewHelper.GetChildDataNodes(parentFid, lampFeatureClass, lampWhereFormat, connection, userFriendlyStringConverterFactory);
		}

		public static IEnumerable<TreeViewDataNode> GetLightRopesDataNodes(long parentFid, TBConnection connection, UserFriendlyStringConverterFactory userFriendlyStringConverterFactory)
		{
			const string lightRopeFeatureClass = "EL_LIGHT_ROPE";
			const string lightRopeWhereFormat = "FID_LIGHT={0}";

			return InfoTreeViewHelper.GetChildDataNodes(parentFid, lightRopeFeatureClass, lightRopeWhereFormat, connection, userFriendlyStringConverterFactory);
		}
	}
}
