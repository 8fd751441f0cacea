/*
 * Exposes localized text as static string properties, each a one-line lookup that passes a fixed
 * key and the shared resourceCulture to ResourceManager.GetString. Nothing is cached in these
 * members, so every read runs a fresh lookup and the text returned follows whatever
 * resourceCulture holds at the moment of the read. Each key literal repeats its property name
 * character for character, casing included, and that literal is what ties a property to one
 * resource entry. The properties fall into groups by prefix: intersection captions, numbered
 * lblDef labels, topic names, topology captions, update-version texts and one version-graph text.
 */
namespace BELDERIX.IM.CH.LandCH.DataModel
{
	internal partial class DBResources
	{
		/// <summary>
		/// Renaming this property does not rename the resource. The string literal is the only link
		/// to the entry, so the name and the literal have to be changed together, and the literal
		/// has to keep matching the key stored in the resources.
		/// </summary>
		internal static string intersectionSO_Surface_Element_DPRIntersectionFeatureClassCaption => ResourceManager.GetString("intersectionSO_Surface_Element_DPRIntersectionFeatureClassCaption", resourceCulture);

		/// <summary>
		/// House_Entrance has four related keys in this group: the plain one here, a Pending one, a
		/// Pending caption and a plain caption. Each is its own entry, and none is built from
		/// another at run time.
		/// </summary>
		internal static string intersectionSO_Surface_Element_House_Entrance => ResourceManager.GetString("intersectionSO_Surface_Element_House_Entrance", resourceCulture);

		/// <summary>
		/// This key and the next spell surface with a lowercase s, while their neighbours use a
		/// capital S. The literal is passed exactly as written, so the entry read is the one stored
		/// under this spelling.
		/// </summary>
		internal static string intersectionSO_surface_Element_House_Entrance_Pending => ResourceManager.GetString("intersectionSO_surface_Element_House_Entrance_Pending", resourceCulture);

		/// <summary>
		/// This key sits between the two House_Entrance keys above and the capital-S caption below
		/// because the order of this list ignores letter case. The lowercase s does not move these
		/// keys to the end, and the order has no effect on lookups.
		/// </summary>
		internal static string intersectionSO_surface_Element_House_Entrance_PendingIntersectionFeatureClassCaption => ResourceManager.GetString("intersectionSO_surface_Element_House_Entrance_PendingIntersectionFeatureClassCaption", resourceCulture);

		/// <summary>
		/// The suffix IntersectionFeatureClassCaption makes this a separate key from House_Entrance
		/// above. Each property passes only its own literal, so the element text and its caption
		/// text can differ freely.
		/// </summary>
		internal static string intersectionSO_Surface_Element_House_EntranceIntersectionFeatureClassCaption => ResourceManager.GetString("intersectionSO_Surface_Element_House_EntranceIntersectionFeatureClassCaption", resourceCulture);

		/// <summary>
		/// Real_Estate repeats the four-key pattern of House_Entrance (plain, Pending, Pending
		/// caption, caption), here with a capital S in every key.
		/// </summary>
		internal static string intersectionSO_Surface_Element_Real_Estate => ResourceManager.GetString("intersectionSO_Surface_Element_Real_Estate", resourceCulture);

		internal static string intersectionSO_Surface_Element_Real_Estate_Pending => ResourceManager.GetString("intersectionSO_Surface_Element_Real_Estate_Pending", resourceCulture);

		/// <summary>
		/// In the pending caption keys, Pending comes before IntersectionFeatureClassCaption, not
		/// after it. A caller that wants the pending caption has to read this property, because no
		/// name is combined at run time.
		/// </summary>
		internal static string intersectionSO_Surface_Element_Real_Estate_PendingIntersectionFeatureClassCaption => ResourceManager.GetString("intersectionSO_Surface_Element_Real_Estate_PendingIntersectionFeatureClassCaption", resourceCulture);

		/// <summary>
		/// Like the House_Entrance caption, this key ends in IntersectionFeatureClassCaption
		/// directly after the element name, which is what tells the captions apart from the plain
		/// element keys.
		/// </summary>
		internal static string intersectionSO_Surface_Element_Real_EstateIntersectionFeatureClassCaption => ResourceManager.GetString("intersectionSO_Surface_Element_Real_EstateIntersectionFeatureClassCaption", resourceCulture);

		/// <summary>
		/// The lblDef labels start here. Each key is lblDef, a four-digit number and Name, with the
		/// number written into both the property name and the literal, so a label cannot be looked
		/// up by passing a number.
		/// </summary>
		internal static string lblDef1200Name => ResourceManager.GetString("lblDef1200Name", resourceCulture);

		internal static string lblDef1201Name => ResourceManager.GetString("lblDef1201Name", resourceCulture);

		internal static string lblDef1202Name => ResourceManager.GetString("lblDef1202Name", resourceCulture);

		internal static string lblDef1203Name => ResourceManager.GetString("lblDef1203Name", resourceCulture);

		internal static string lblDef1204Name => ResourceManager.GetString("lblDef1204Name", resourceCulture);

		/// <summary>
		/// In this list the numbering jumps from 1205 to 1217. Keys are written out one by one, so
		/// each label read through this class needs its own property and a matching resource entry.
		/// </summary>
		internal static string lblDef1205Name => ResourceManager.GetString("lblDef1205Name", resourceCulture);

		internal static string lblDef1217Name => ResourceManager.GetString("lblDef1217Name", resourceCulture);

		internal static string lblDef1218Name => ResourceManager.GetString("lblDef1218Name", resourceCulture);

		internal static string lblDef1219Name => ResourceManager.GetString("lblDef1219Name", resourceCulture);

		internal static string lblDef1220Name => ResourceManager.GetString("lblDef1220Name", resourceCulture);

		internal static string lblDef1221Name => ResourceManager.GetString("lblDef1221Name", resourceCulture);

		internal static string lblDef1222Name => ResourceManager.GetString("lblDef1222Name", resourceCulture);

		internal static string lblDef1223Name => ResourceManager.GetString("lblDef1223Name", resourceCulture);

		/// <summary>
		/// Every number in this series has four digits, so the text order of these keys matches
		/// their numeric order, unlike the updateVersion keys further down.
		/// </summary>
		internal static string lblDef1224Name => ResourceManager.GetString("lblDef1224Name", resourceCulture);

		internal static string lblDef1225Name => ResourceManager.GetString("lblDef1225Name", resourceCulture);

		internal static string lblDef1226Name => ResourceManager.GetString("lblDef1226Name", resourceCulture);

		internal static string lblDef1227Name => ResourceManager.GetString("lblDef1227Name", resourceCulture);

		internal static string lblDef1228Name => ResourceManager.GetString("lblDef1228Name", resourceCulture);

		internal static string lblDef1229Name => ResourceManager.GetString("lblDef1229Name", resourceCulture);

		internal static string lblDef1230Name => ResourceManager.GetString("lblDef1230Name", resourceCulture);

		internal static string lblDef1231Name => ResourceManager.GetString("lblDef1231Name", resourceCulture);

		internal static string lblDef1232Name => ResourceManager.GetString("lblDef1232Name", resourceCulture);

		internal static string lblDef1233Name => ResourceManager.GetString("lblDef1233Name", resourceCulture);

		internal static string lblDef1234Name => ResourceManager.GetString("lblDef1234Name", resourceCulture);

		internal static string lblDef1235Name => ResourceManager.GetString("lblDef1235Name", resourceCulture);

		internal static string lblDef1236Name => ResourceManager.GetString("lblDef1236Name", resourceCulture);

		internal static string lblDef1237Name => ResourceManager.GetString("lblDef1237Name", resourceCulture);

		internal static string lblDef1238Name => ResourceManager.GetString("lblDef1238Name", resourceCulture);

		internal static string lblDef1239Name => ResourceManager.GetString("lblDef1239Name", resourceCulture);

		internal static string lblDef1240Name => ResourceManager.GetString("lblDef1240Name", resourceCulture);

		internal static string lblDef1241Name => ResourceManager.GetString("lblDef1241Name", resourceCulture);

		internal static string lblDef1242Name => ResourceManager.GetString("lblDef1242Name", resourceCulture);

		internal static string lblDef1243Name => ResourceManager.GetString("lblDef1243Name", resourceCulture);

		internal static string lblDef1244Name => ResourceManager.GetString("lblDef1244Name", resourceCulture);

		internal static string lblDef1245Name => ResourceManager.GetString("lblDef1245Name", resourceCulture);

		internal static string lblDef1246Name => ResourceManager.GetString("lblDef1246Name", resourceCulture);

		internal static string lblDef1247Name => ResourceManager.GetString("lblDef1247Name", resourceCulture);

		internal static string lblDef1248Name => ResourceManager.GetString("lblDef1248Name", resourceCulture);

		/// <summary>
		/// Each property is static and internal, so it is read as DBResources.lblDef1249Name from
		/// anywhere in the same assembly, with no instance needed.
		/// </summary>
		internal static string lblDef1249Name => ResourceManager.GetString("lblDef1249Name", resourceCulture);

		internal static string lblDef1250Name => ResourceManager.GetString("lblDef1250Name", resourceCulture);

		internal static string lblDef1251Name => ResourceManager.GetString("lblDef1251Name", resourceCulture);

		internal static string lblDef1252Name => ResourceManager.GetString("lblDef1252Name", resourceCulture);

		internal static string lblDef1253Name => ResourceManager.GetString("lblDef1253Name", resourceCulture);

		internal static string lblDef1254Name => ResourceManager.GetString("lblDef1254Name", resourceCulture);

		internal static string lblDef1255Name => ResourceManager.GetString("lblDef1255Name", resourceCulture);

		internal static string lblDef1256Name => ResourceManager.GetString("lblDef1256Name", resourceCulture);

		internal static string lblDef1257Name => ResourceManager.GetString("lblDef1257Name", resourceCulture);

		internal static string lblDef1258Name => ResourceManager.GetString("lblDef1258Name", resourceCulture);

		internal static string lblDef1259Name => ResourceManager.GetString("lblDef1259Name", resourceCulture);

		internal static string lblDef1260Name => ResourceManager.GetString("lblDef1260Name", resourceCulture);

		internal static string lblDef1261Name => ResourceManager.GetString("lblDef1261Name", resourceCulture);

		internal static string lblDef1262Name => ResourceManager.GetString("lblDef1262Name", resourceCulture);

		internal static string lblDef1263Name => ResourceManager.GetString("lblDef1263Name", resourceCulture);

		internal static string lblDef1264Name => ResourceManager.GetString("lblDef1264Name", resourceCulture);

		internal static string lblDef1265Name => ResourceManager.GetString("lblDef1265Name", resourceCulture);

		internal static string lblDef1266Name => ResourceManager.GetString("lblDef1266Name", resourceCulture);

		internal static string lblDef1267Name => ResourceManager.GetString("lblDef1267Name", resourceCulture);

		internal static string lblDef1268Name => ResourceManager.GetString("lblDef1268Name", resourceCulture);

		internal static string lblDef1269Name => ResourceManager.GetString("lblDef1269Name", resourceCulture);

		internal static string lblDef1270Name => ResourceManager.GetString("lblDef1270Name", resourceCulture);

		internal static string lblDef1271Name => ResourceManager.GetString("lblDef1271Name", resourceCulture);

		internal static string lblDef1272Name => ResourceManager.GetString("lblDef1272Name", resourceCulture);

		internal static string lblDef1273Name => ResourceManager.GetString("lblDef1273Name", resourceCulture);

		internal static string lblDef1274Name => ResourceManager.GetString("lblDef1274Name", resourceCulture);

		/// <summary>
		/// In this list the series goes from 1274 straight to 1276.
		/// </summary>
		internal static string lblDef1276Name => ResourceManager.GetString("lblDef1276Name", resourceCulture);

		internal static string lblDef1277Name => ResourceManager.GetString("lblDef1277Name", resourceCulture);

		internal static string lblDef1278Name => ResourceManager.GetString("lblDef1278Name", resourceCulture);

		/// <summary>
		/// The list jumps here from 1278 to 1297, and it later skips 1303, 1323 to 1324 and 1327 to
		/// 1329.
		/// </summary>
		internal static string lblDef1297Name => ResourceManager.GetString("lblDef1297Name", resourceCulture);

		internal static string lblDef1298Name => ResourceManager.GetString("lblDef1298Name", resourceCulture);

		internal static string lblDef1299Name => ResourceManager.GetString("lblDef1299Name", resourceCulture);

		internal static string lblDef1300Name => ResourceManager.GetString("lblDef1300Name", resourceCulture);

		internal static string lblDef1301Name => ResourceManager.GetString("lblDef1301Name", resourceCulture);

		internal static string lblDef1302Name => ResourceManager.GetString("lblDef1302Name", resourceCulture);

		internal static string lblDef1304Name => ResourceManager.GetString("lblDef1304Name", resourceCulture);

		internal static string lblDef1305Name => ResourceManager.GetString("lblDef1305Name", resourceCulture);

		internal static string lblDef1306Name => ResourceManager.GetString("lblDef1306Name", resourceCulture);

		internal static string lblDef1307Name => ResourceManager.GetString("lblDef1307Name", resourceCulture);

		internal static string lblDef1308Name => ResourceManager.GetString("lblDef1308Name", resourceCulture);

		internal static string lblDef1309Name => ResourceManager.GetString("lblDef1309Name", resourceCulture);

		internal static string lblDef1310Name => ResourceManager.GetString("lblDef1310Name", resourceCulture);

		internal static string lblDef1311Name => ResourceManager.GetString("lblDef1311Name", resourceCulture);

		internal static string lblDef1312Name => ResourceManager.GetString("lblDef1312Name", resourceCulture);

		internal static string lblDef1313Name => ResourceManager.GetString("lblDef1313Name", resourceCulture);

		internal static string lblDef1314Name => ResourceManager.GetString("lblDef1314Name", resourceCulture);

		internal static string lblDef1315Name => ResourceManager.GetString("lblDef1315Name", resourceCulture);

		internal static string lblDef1316Name => ResourceManager.GetString("lblDef1316Name", resourceCulture);

		internal static string lblDef1317Name => ResourceManager.GetString("lblDef1317Name", resourceCulture);

		internal static string lblDef1318Name => ResourceManager.GetString("lblDef1318Name", resourceCulture);

		internal static string lblDef1319Name => ResourceManager.GetString("lblDef1319Name", resourceCulture);

		internal static string lblDef1320Name => ResourceManager.GetString("lblDef1320Name", resourceCulture);

		internal static string lblDef1321Name => ResourceManager.GetString("lblDef1321Name", resourceCulture);

		internal static string lblDef1322Name => ResourceManager.GetString("lblDef1322Name", resourceCulture);

		internal static string lblDef1325Name => ResourceManager.GetString("lblDef1325Name", resourceCulture);

		internal static string lblDef1326Name => ResourceManager.GetString("lblDef1326Name", resourceCulture);

		internal static string lblDef1330Name => ResourceManager.GetString("lblDef1330Name", resourceCulture);

		internal static string lblDef1331Name => ResourceManager.GetString("lblDef1331Name", resourceCulture);

		internal static string lblDef1332Name => ResourceManager.GetString("lblDef1332Name", resourceCulture);

		internal static string lblDef1333Name => ResourceManager.GetString("lblDef1333Name", resourceCulture);

		internal static string lblDef1334Name => ResourceManager.GetString("lblDef1334Name", resourceCulture);

		internal static string lblDef1335Name => ResourceManager.GetString("lblDef1335Name", resourceCulture);

		internal static string lblDef1336Name => ResourceManager.GetString("lblDef1336Name", resourceCulture);

		internal static string lblDef1337Name => ResourceManager.GetString("lblDef1337Name", resourceCulture);

		internal static string lblDef1338Name => ResourceManager.GetString("lblDef1338Name", resourceCulture);

		/// <summary>
		/// This is the last numbered label, and 1339 is the highest number in the series.
		/// </summary>
		internal static string lblDef1339Name => ResourceManager.GetString("lblDef1339Name", resourceCulture);

		/// <summary>
		/// Topic names begin here. Most keys carry the LM_ prefix, and the three without it
		/// (DISPLAY, DXF_GEOBAU, POS_FINDER) sit where text order puts them: two before the LM_
		/// keys and one after.
		/// </summary>
		internal static string topicDISPLAY => ResourceManager.GetString("topicDISPLAY", resourceCulture);

		internal static string topicDXF_GEOBAU => ResourceManager.GetString("topicDXF_GEOBAU", resourceCulture);

		internal static string topicLM_ADMINISTRATIVE => ResourceManager.GetString("topicLM_ADMINISTRATIVE", resourceCulture);

		internal static string topicLM_BUILDING => ResourceManager.GetString("topicLM_BUILDING", resourceCulture);

		internal static string topicLM_CONSTRUCTION => ResourceManager.GetString("topicLM_CONSTRUCTION", resourceCulture);

		internal static string topicLM_CONTROL_POINTS => ResourceManager.GetString("topicLM_CONTROL_POINTS", resourceCulture);

		internal static string topicLM_HEIGHTS => ResourceManager.GetString("topicLM_HEIGHTS", resourceCulture);

		internal static string topicLM_LAND_COVER => ResourceManager.GetString("topicLM_LAND_COVER", resourceCulture);

		internal static string topicLM_LAND_SLIDE => ResourceManager.GetString("topicLM_LAND_SLIDE", resourceCulture);

		internal static string topicLM_LOCATION => ResourceManager.GetString("topicLM_LOCATION", resourceCulture);

		internal static string topicLM_NAMES => ResourceManager.GetString("topicLM_NAMES", resourceCulture);

		internal static string topicLM_NUMBERING_DOMAIN => ResourceManager.GetString("topicLM_NUMBERING_DOMAIN", resourceCulture);

		internal static string topicLM_OWNERSHIP => ResourceManager.GetString("topicLM_OWNERSHIP", resourceCulture);

		internal static string topicLM_PIPELINES => ResourceManager.GetString("topicLM_PIPELINES", resourceCulture);

		internal static string topicLM_PLAN_REPARTITION => ResourceManager.GetString("topicLM_PLAN_REPARTITION", resourceCulture);

		internal static string topicLM_PLANNING => ResourceManager.GetString("topicLM_PLANNING", resourceCulture);

		internal static string topicLM_PUBLIC_OWNERSHIP => ResourceManager.GetString("topicLM_PUBLIC_OWNERSHIP", resourceCulture);

		internal static string topicLM_SERVITUDES => ResourceManager.GetString("topicLM_SERVITUDES", resourceCulture);

		internal static string topicLM_SINGLE_OBJECTS => ResourceManager.GetString("topicLM_SINGLE_OBJECTS", resourceCulture);

		/// <summary>
		/// Topic and topology keys are distinct, so topicLM_LAND_COVER above and
		/// topologyLM_LAND_COVERCaption below read two separate entries that may hold different
		/// text.
		/// </summary>
		internal static string topicLM_TOLERANCE_DEGREE => ResourceManager.GetString("topicLM_TOLERANCE_DEGREE", resourceCulture);

		internal static string topicLM_VIEWS => ResourceManager.GetString("topicLM_VIEWS", resourceCulture);

		internal static string topicPOS_FINDER => ResourceManager.GetString("topicPOS_FINDER", resourceCulture);

		/// <summary>
		/// The topology captions are eight keys, each under the LM_ prefix and ending in Caption.
		/// </summary>
		internal static string topologyLM_CANTONCaption => ResourceManager.GetString("topologyLM_CANTONCaption", resourceCulture);

		internal static string topologyLM_DISTRICTCaption => ResourceManager.GetString("topologyLM_DISTRICTCaption", resourceCulture);

		internal static string topologyLM_LAND_COVERCaption => ResourceManager.GetString("topologyLM_LAND_COVERCaption", resourceCulture);

		internal static string topologyLM_LOCAL_NAMECaption => ResourceManager.GetString("topologyLM_LOCAL_NAMECaption", resourceCulture);

		internal static string topologyLM_MUNICIPALITYCaption => ResourceManager.GetString("topologyLM_MUNICIPALITYCaption", resourceCulture);

		/// <summary>
		/// The key for PLAN is topologyLM_PLANCaption, with no separator before Caption, which is
		/// the same join used by every key in this group.
		/// </summary>
		internal static string topologyLM_PLANCaption => ResourceManager.GetString("topologyLM_PLANCaption", resourceCulture);

		internal static string topologyLM_REAL_ESTATECaption => ResourceManager.GetString("topologyLM_REAL_ESTATECaption", resourceCulture);

		internal static string topologyLM_TOLERANCECaption => ResourceManager.GetString("topologyLM_TOLERANCECaption", resourceCulture);

		/// <summary>
		/// The updateVersion keys hold three numbers separated by underscores and are listed in
		/// text order, not numeric order. For example, updateVersion1_0_10 through 1_0_17 come
		/// before 1_0_4, and 21_0_2 comes after 2_0_5 but before 3_0_0. A version is not
		/// necessarily next to its numeric neighbour here.
		/// </summary>
		internal static string updateVersion1_0_0 => ResourceManager.GetString("updateVersion1_0_0", resourceCulture);

		internal static string updateVersion1_0_10 => ResourceManager.GetString("updateVersion1_0_10", resourceCulture);

		internal static string updateVersion1_0_11 => ResourceManager.GetString("updateVersion1_0_11", resourceCulture);

		internal static string updateVersion1_0_12 => ResourceManager.GetString("updateVersion1_0_12", resourceCulture);

		/// <summary>
		/// 1_0_13 is not in this list, so the series goes from 1_0_12 to 1_0_14. Likewise, 1_0_1 to
		/// 1_0_3 and 1_0_8 do not appear among these keys.
		/// </summary>
		internal static string updateVersion1_0_14 => ResourceManager.GetString("updateVersion1_0_14", resourceCulture);

		internal static string updateVersion1_0_15 => ResourceManager.GetString("updateVersion1_0_15", resourceCulture);

		internal static string updateVersion1_0_16 => ResourceManager.GetString("updateVersion1_0_16", resourceCulture);

		internal static string updateVersion1_0_17 => ResourceManager.GetString("updateVersion1_0_17", resourceCulture);

		/// <summary>
		/// In text order the single-digit patch numbers follow the two-digit ones, which is why
		/// 1_0_4 appears here after 1_0_17.
		/// </summary>
		internal static string updateVersion1_0_4 => ResourceManager.GetString("updateVersion1_0_4", resourceCulture);

		internal static string updateVersion1_0_5 => ResourceManager.GetString("updateVersion1_0_5", resourceCulture);

		internal static string updateVersion1_0_6 => ResourceManager.GetString("updateVersion1_0_6", resourceCulture);

		internal static string updateVersion1_0_7 => ResourceManager.GetString("updateVersion1_0_7", resourceCulture);

		internal static string updateVersion1_0_9 => ResourceManager.GetString("updateVersion1_0_9", resourceCulture);

		internal static string updateVersion2_0_0 => ResourceManager.GetString("updateVersion2_0_0", resourceCulture);

		internal static string updateVersion2_0_1 => ResourceManager.GetString("updateVersion2_0_1", resourceCulture);

		internal static string updateVersion2_0_2 => ResourceManager.GetString("updateVersion2_0_2", resourceCulture);

		internal static string updateVersion2_0_3 => ResourceManager.GetString("updateVersion2_0_3", resourceCulture);

		internal static string updateVersion2_0_4 => ResourceManager.GetString("updateVersion2_0_4", resourceCulture);

		internal static string updateVersion2_0_5 => ResourceManager.GetString("updateVersion2_0_5", resourceCulture);

		/// <summary>
		/// 21_0_2, 22_0_1, 24_0_1 and 25_0_0 sit between 2_0_5 and 3_0_0 because this list's text
		/// ordering places 2_ before 21.
		/// </summary>
		internal static string updateVersion21_0_2 => ResourceManager.GetString("updateVersion21_0_2", resourceCulture);

		internal static string updateVersion22_0_1 => ResourceManager.GetString("updateVersion22_0_1", resourceCulture);

		internal static string updateVersion24_0_1 => ResourceManager.GetString("updateVersion24_0_1", resourceCulture);

		internal static string updateVersion25_0_0 => ResourceManager.GetString("updateVersion25_0_0", resourceCulture);

		internal static string updateVersion3_0_0 => ResourceManager.GetString("updateVersion3_0_0", resourceCulture);

		internal static string updateVersion3_0_1 => ResourceManager.GetString("updateVersion3_0_1", resourceCulture);

		internal static string updateVersion3_0_2 => ResourceManager.GetString("updateVersion3_0_2", resourceCulture);

		internal static string updateVersion3_0_9 => ResourceManager.GetString("updateVersion3_0_9", resourceCulture);

		internal static string updateVersion4_0_0 => ResourceManager.GetString("updateVersion4_0_0", resourceCulture);

		internal static string updateVersion4_0_1 => ResourceManager.GetString("updateVersion4_0_1", resourceCulture);

		/// <summary>
		/// 4_0_10 sits between 4_0_1 and 4_0_3 for the same reason that 1_0_10 precedes 1_0_4.
		/// </summary>
		internal static string updateVersion4_0_10 => ResourceManager.GetString("updateVersion4_0_10", resourceCulture);

		internal static string updateVersion4_0_3 => ResourceManager.GetString("updateVersion4_0_3", resourceCulture);

		internal static string updateVersion4_0_4 => ResourceManager.GetString("updateVersion4_0_4", resourceCulture);

		internal static string updateVersion4_0_7 => ResourceManager.GetString("updateVersion4_0_7", resourceCulture);

		internal static string updateVersion5_0_0 => ResourceManager.GetString("updateVersion5_0_0", resourceCulture);

		internal static string updateVersion5_0_1 => ResourceManager.GetString("updateVersion5_0_1", resourceCulture);

		internal static string updateVersion6_0_0 => ResourceManager.GetString("updateVersion6_0_0", resourceCulture);

		internal static string updateVersion6_0_1 => ResourceManager.GetString("updateVersion6_0_1", resourceCulture);

		internal static string updateVersion6_0_2 => ResourceManager.GetString("updateVersion6_0_2", resourceCulture);

		internal static string updateVersion6_0_3 => ResourceManager.GetString("updateVersion6_0_3", resourceCulture);

		internal static string updateVersion7_0_0 => ResourceManager.GetString("updateVersion7_0_0", resourceCulture);

		internal static string updateVersion7_0_1 => ResourceManager.GetString("updateVersion7_0_1", resourceCulture);

		internal static string updateVersion7_0_2 => ResourceManager.GetString("updateVersion7_0_2", resourceCulture);

		internal static string updateVersion8_0_1 => ResourceManager.GetString("updateVersion8_0_1", resourceCulture);

		/// <summary>
		/// This key is last only by text order. Numerically, the largest update key in the list is
		/// 25_0_0.
		/// </summary>
		internal static string updateVersion9_0_0 => ResourceManager.GetString("updateVersion9_0_0", resourceCulture);

		/// <summary>
		/// This key has its own versionGraph prefix and is not part of the updateVersion series. It
		/// is read the same way, through one fixed literal.
		/// </summary>
		internal static string versionGraph2_9_2 => ResourceManager.GetString("versionGraph2_9_2", resourceCulture);
	}
}
