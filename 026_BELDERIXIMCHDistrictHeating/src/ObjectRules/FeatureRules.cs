/*
 * Feature rules that fill FID_NETWORK_AREA with the network area whose polygon geometry interacts
 * with a feature's geometry. The geometry rule stores the batch's geometry FIDs, class names and
 * FID_ATTR links in two instance dictionaries. The attribute rule then reads those dictionaries in
 * the same instance, so it finds nothing unless the geometry rule ran first. The after-insert rule
 * queries a feature's own geometry and saves the result, and the after-update rule copies a main
 * surface's area onto its site. All of them resolve the area through GetJoinGeomWithZone, which
 * may ask the user to choose.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DAL.Queries;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.FeatureRules;
using Autodesk.Map.IM.Forms.Serialized;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Functions;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.DistrictHeating;
using BELDERIX.IM.CH.DistrictHeating.Functions;
using BELDERIX.IM.CH.DistrictHeating.Model;
using global::BELDERIX.IM.CH.DistrictHeating.Properties;

namespace BELDERIX.IM.CH.DistrictHeating.ObjectRules
{
	public class FeatureRules : FeatureRulePlugIn
	{
		public enum FeatureRulesNames
		{
			GB_DH_SetNetworkArea_AI,
			GB_DH_SetNetworkArea_AU,
			GB_DH_SetNetworkArea_G_BI,
			GB_DH_SetNetworkArea_A_BI
		}

		/// <summary>
		/// Feature class holding the network area polygons; the next constant is the attribute that
		/// receives the chosen area's FID.
		/// </summary>
		private const string NETWORKAREATABLE = "DH_NETWORK_AREA";

		private const string NETWORKAREAATTRIBUTE = "FID_NETWORK_AREA";

		/// <summary>
		/// Collected geometry FIDs mapped to their feature class name. The geometry rule fills it,
		/// and the attribute rule removes each FID once it has been queried.
		/// </summary>
		private Dictionary<long, string> GeomFeatureList = new Dictionary<long, string>();

		/// <summary>
		/// Collected geometry FIDs mapped to the attribute feature FID in their FID_ATTR.
		/// </summary>
		private Dictionary<long, long> GeomAttrList = new Dictionary<long, long>();

		/// <summary>
		/// Reads the assembly's product name and looks up that product's title. Returns whether
		/// license activation for the assembly under that title and this module's name succeeds.
		/// </summary>
		public sealed override bool LicenseAvailable()
		{
			Assembly assembly = GetType().Assembly;
			string product = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
			string title = ProductManager.GetInstance().GetProductByName(product)?.Title;
			return LicenseManager.GetInstance().ActivateLicenseV4(assembly, title, Resources.genModulName, false, false);
		}

		/// <summary>
		/// Both dictionaries are cleared first, so each batch starts empty. Collection stops at the
		/// first feature whose geometry was not read, and features after it are not recorded.
		/// </summary>
		[BeforeInsertUpdateFeatureRuleDef(155, "GB_DH_SetNetworkArea_G_BI", "FCDescriptionSetPressureZoneGBI", RuleTriggerEvent.BeforeInsert, "1.00.01")]
		public void GB_DH_SetNetworkArea_G_BI(FeatureCancelEventArgs[] eventArgs, params string[] parameters)
		{
			GeomFeatureList.Clear();
			GeomAttrList.Clear();
			foreach (FeatureCancelEventArgs eventArg in eventArgs)
			{
				Feature feature = eventArg.Feature;
				if (feature.GeometryRead)
				{
					GeomFeatureList.Add(feature.FID, feature.FeatureClass.Name);
					// Only a non-null FID_ATTR links a geometry to an attribute feature; unlinked
					// geometries form the fallback set in the attribute rule.
					if (feature.Attributes.TryGet("FID_ATTR", out Attribute attribute) && !attribute.IsDBNull)
					{
						GeomAttrList[feature.FID] = attribute.ValueLong;
					}
					continue;
				}
				return;
			}
		}

		/// <summary>
		/// Every feature in the batch gets the area found for the collected geometries that belong
		/// to it: its own FID, or the geometries whose FID_ATTR names it. Where none belongs to it,
		/// the collected FIDs whose FID_ATTR names no feature are queried together, against the class
		/// of the last of them. The queried FIDs are dropped from the list.
		/// </summary>
		[BeforeInsertUpdateFeatureRuleDef(75, "GB_DH_SetNetworkArea_A_BI", "FCDescriptionSetNetworkAreaABI", RuleTriggerEvent.BeforeInsert, "1.00.01")]
		public void GB_DH_SetNetworkArea_A_BI(FeatureCancelEventArgs[] eventArgs, params string[] parameters)
		{
			foreach (Feature feature in eventArgs.Select((FeatureCancelEventArgs c) => c.Feature))
			{
				// Example: with 10 and 11 collected and 10 linked to 5, feature 5 gets [10].
				// Feature 7 matches neither, so it falls back to [11], the only unlinked FID.
				long[] geomFids = GeomFeatureList.Keys.Where(fid => fid == feature.FID || GeomAttrList.TryGetValue(fid, out long attrFid) && attrFid == feature.FID).ToArray();
				if (geomFids.Length == 0)
				{
					geomFids = GeomFeatureList.Keys.Where(fid => !GeomAttrList.ContainsKey(fid)).ToArray();
				}
				string geomClassName = string.Empty;
				foreach (KeyValuePair<long, string> geomFeature in GeomFeatureList)
				{
					if (!geomFids.Contains(geomFeature.Key))
					{
						continue;
					}
					geomClassName = geomFeature.Value;
				}
				// A queried geometry serves this feature only, so a later insert never queries it again.
				foreach (long fid in geomFids)
				{
					GeomFeatureList.Remove(fid);
				}
				if (geomFids.Length != 0 && !string.IsNullOrEmpty(geomClassName) && GetJoinGeomWithZone(NETWORKAREATABLE, geomClassName, geomFids, showSelector: true, out var zoneFid))
				{
					feature.Attributes[NETWORKAREAATTRIBUTE].Value = zoneFid;
				}
			}
		}

		/// <summary>
		/// Only features that have a FID_NETWORK_AREA attribute are handled, and the area is
		/// searched for the feature's own geometry. Because this runs after insert, the feature is
		/// written back with UpdateFeature.
		/// </summary>
		[AfterInsertUpdateFeatureRuleDef(75, "GB_DH_SetNetworkArea_AI", "FCDescriptionSetNetworkAreaAI", RuleTriggerEvent.AfterInsert, "1.00.01")]
		public void GB_DH_SetNetworkArea_AI(FeatureEventArgs[] eventArgs, params string[] parameters)
		{
			foreach (FeatureEventArgs eventArg in eventArgs)
			{
				Feature feature = eventArg.Feature;
				long[] geomFid = new long[1] { feature.FID };
				string name = feature.FeatureClass.Name;
				if (feature.Attributes.TryGet(NETWORKAREAATTRIBUTE, out Attribute _) && geomFid.Length != 0 && !string.IsNullOrEmpty(name) && GetJoinGeomWithZone(NETWORKAREATABLE, name, geomFid, showSelector: true, out var zoneFid))
				{
					feature.Attributes[NETWORKAREAATTRIBUTE].Value = zoneFid;
					eventArg.FeatureClass.UpdateFeature(ref feature);
				}
			}
		}

		[AfterInsertUpdateFeatureRuleDef(75, "GB_DH_SetNetworkArea_AU", "FCDescriptionSetNetworkAreaAU", RuleTriggerEvent.AfterUpdate, "1.00.01")]
		public void GB_DH_SetNetworkArea_AU(FeatureEventArgs[] eventArgs, params string[] parameters)
		{
			foreach (FeatureEventArgs eventArg in eventArgs)
			{
				Feature feature = eventArg.Feature;
				// Only a main surface with a FID_SITE attribute passes its area on. The DH_SITE
				// feature with that FID gets the area found for this surface's geometry and is
				// then saved.
				if (feature.Attributes.TryGet("IS_MAIN_SURFACE", out Attribute attribute) && attribute.ValueBool && feature.Attributes.TryGet("FID_SITE", out Attribute siteFidAttribute))
				{
					long siteFid = siteFidAttribute.ValueLong;
					FeatureClass featureClass = base.Connection.FeatureClasses["DH_SITE"];
					Feature siteFeature = featureClass.GetFeature(siteFid);
					if (GetJoinGeomWithZone(NETWORKAREATABLE, feature.FeatureClass.Name, new long[1] { feature.FID }, showSelector: true, out var zoneFid))
					{
						siteFeature.TrySetAttributeValue<long>(NETWORKAREAATTRIBUTE, zoneFid);
						featureClass.UpdateFeature(ref siteFeature);
					}
				}
			}
		}

		/// <summary>
		/// Returns true with zoneFid set when the search yields one area, whether it is found
		/// alone, shared by every hit or picked by the user. Otherwise returns false with zoneFid
		/// at -1, or at 0 after a caught exception.
		/// </summary>
		private bool GetJoinGeomWithZone(string polyTabName, string geomTabName, long[] geomFid, bool showSelector, out long zoneFid)
		{
			try
			{
				zoneFid = -1L;
				List<long> areaFids = new List<long>();
				FeatureClass featureClass = base.Connection.FeatureClasses[polyTabName];
				FeatureClass geomClass = base.Connection.FeatureClasses[geomTabName];
				if (featureClass == null)
				{
					return false;
				}
				// Only connections whose default dimension is 2 are searched; any other dimension
				// returns false without running a query.
				if (base.Connection.DefaultDimension == 2)
				{
					// The FID list becomes an IN condition split for the connection, with one
					// query per part. Each query joins the area and geometry tables on interacting
					// geometries and collects area primary keys, so the same area can appear
					// several times.
					foreach (Condition fidCondition in Condition.In(new QField(geomClass.Attributes.PrimaryKey), geomFid).Split(base.Connection))
					{
						if (featureClass?.Attributes?.Geometry == null || geomClass?.Attributes?.Geometry == null)
						{
							return false;
						}
						Condition condition = Condition.AnyInteract(new QField(featureClass.Attributes.Geometry), new QField(geomClass.Attributes.Geometry));
						foreach (Record record in new Query().Select(new QField(featureClass.Attributes.PrimaryKey)).From(new QTable(featureClass), new QTable(geomClass)).Where(fidCondition & condition)
							.Execute(base.Connection))
						{
							areaFids.Add(record.GetInt64(0).Value);
						}
					}
				}
				else
				{
					return false;
				}
				if (areaFids.Count == 1)
				{
					foreach (long areaFid in areaFids)
					{
						zoneFid = areaFid;
					}
					return true;
				}
				// Example: geometries 10 and 11 both inside area 3 yield [3, 3], which counts as
				// one area and returns 3. Hits [3, 4] differ, so they go to the selector or fail.
				if (areaFids.Count > 1)
				{
					bool singleArea = true;
					foreach (long areaFid in areaFids)
					{
						if (zoneFid == -1)
						{
							zoneFid = areaFid;
						}
						else if (zoneFid != areaFid)
						{
							singleArea = false;
						}
					}
					if (singleArea)
					{
						foreach (long areaFid in areaFids)
						{
							zoneFid = areaFid;
						}
						return true;
					}
					if (!singleArea && !showSelector)
					{
						return false;
					}
					if (!singleArea && showSelector)
					{
						// The selector lists each distinct area that can be read, keyed by FID and
						// showing its NAME. Cancelling, or a returned FID of -1, gives false.
						Dictionary<long, string> areaNames = new Dictionary<long, string>();
						foreach (long key in areaFids)
						{
							if (!areaNames.Keys.Contains(key))
							{
								Feature feature = featureClass.GetFeature(key);
								if (feature != null)
								{
									areaNames.Add(feature.FID, feature.Attributes["NAME"].ValueString);
								}
							}
						}
						DHDialogShowSelector areaSelector = new DHDialogShowSelector();
						if (areaSelector.Show(Resources.DHFeatureRulesNetworkAreaZoneSelection, Resources.DHFeatureRulesNetworkAreaMultipleZonesFoundMessage, areaNames) == DialogResult.OK)
						{
							if (areaSelector.returnFID != -1)
							{
								zoneFid = areaSelector.returnFID;
								return true;
							}
							return false;
						}
						return false;
					}
					return false;
				}
				return false;
			}
			catch
			{
				zoneFid = 0L;
				return false;
			}
		}
	}
}
